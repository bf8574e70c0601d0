/*
 * Seeds one hall, one small category with two dishes and two free tables in that hall, opens table
 * 01 with CreateLSH, then prints the returned serial number, that table's status and the dishes
 * filed under the category.
 */
using System;
using System.Data;
using EVBEVO.BLL;
namespace EVBEVO.Example
{
	/// <summary>
	/// 示例：加一个厅、一个类别、两个菜品和两个台，开一个台
	/// </summary>
	public class Program
	{
		public static void Main()
		{
			// The MMddHHmmss timestamp gives different hall, category and dish codes to runs made
			// a second or more apart.
			string ting = DateTime.Now.ToString("MMddHHmmss");
			string small = "L" + ting;
			new CY_SYS_Department().Add(new EVBEVO.Model.CY_SYS_Department { Name = "大厅" + ting, DepartmentCode = ting });
			new CY_Leibie().Add(new EVBEVO.Model.CY_Leibie { BigCode = "B" + ting, SmallCode = small, Name = "热菜" });

			CY_Product dishes = new CY_Product();
			dishes.Add(new EVBEVO.Model.CY_Product { LBCode = small, Code = small + "01", CodeName = "宫保鸡丁" });
			dishes.Add(new EVBEVO.Model.CY_Product { LBCode = small, Code = small + "02", CodeName = "麻婆豆腐" });

			CY_Tai tables = new CY_Tai();
			tables.Add(new EVBEVO.Model.CY_Tai { TingBH = ting, TaiBH = "01", TaiName = "1号台", Status = "0" });
			tables.Add(new EVBEVO.Model.CY_Tai { TingBH = ting, TaiBH = "02", TaiName = "2号台", Status = "0" });
			string lsh;
			tables.CreateLSH(ting, "01", "pos1", "王", "", 4, "", out lsh);

			Console.WriteLine("流水号: " + lsh);
			Console.WriteLine("1号台状态: " + tables.GetTaiStatus(ting, "01"));
			foreach (DataRow row in dishes.GetProductBySmallCode(small).Rows)
			{
				Console.WriteLine(row["Code"] + " " + row["CodeName"]);
			}
		}
	}
}
