/*
 * Dish table access with soft delete. The lookups by code and the list queries filter on
 * DelFlag=0, while the inherited key-based methods do not. Models returned by First are built by
 * the overridden ToList, which hands the table to EVBEVO.BLL.CY_Product.DataTableToList.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace EVBEVO.DAL
{
	/// <summary>
	/// 数据访问类:CY_Product（菜品），DelFlag为1的已软删除
	/// </summary>
	public class CY_Product : BaseDAL<EVBEVO.Model.CY_Product>
	{
		public CY_Product() : base("CY_Product")
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(EVBEVO.Model.CY_Product model)
		{
			return Convert.ToInt64(Insert(model));
		}

		/// <summary>
		/// 软删除 删除一条数据
		/// </summary>
		public bool DeleteByCode(string code)
		{
			// Marks every row with this code, so the rows stay in the table and still count for
			// getMaxCode.
			return DbHelperSQL.ExecuteSql("update CY_Product set DelFlag=1 where Code=$1", code) > 0;
		}

		/// <summary>
		/// 按编号得到一个对象实体
		/// </summary>
		public EVBEVO.Model.CY_Product GetModel(string code)
		{
			// A string argument selects this overload. Any other type, such as a long ID, falls to
			// the inherited GetModel(object) key lookup, which also returns soft-deleted dishes.
			return First("DelFlag=0 and Code=$1", code);
		}

		public EVBEVO.Model.CY_Product GetModelByCode(string code)
		{
			return GetModel(code);
		}

		protected override List<EVBEVO.Model.CY_Product> ToList(DataTable dt)
		{
			return new EVBEVO.BLL.CY_Product().DataTableToList(dt);
		}

		#endregion  BasicMethod
		#region  ExtensionMethod

		/// <summary>
		/// 大类下所有小类的菜品
		/// </summary>
		public DataSet GetProductByLieBie(string code)
		{
			// Only dishes filed under a small category of this big code are returned; a dish whose
			// LBCode is the big code itself is not.
			return Select("DelFlag=0 and LBCode in (select SmallCode from CY_Leibie where BigCode=$1 and Isnull(SmallCode,'')<>'')", code);
		}

		public DataSet GetProductListByLieBie(string code)
		{
			return GetProductByLieBie(code);
		}

		/// <summary>
		/// 小类的菜品
		/// </summary>
		public DataSet GetDish(string smallCode)
		{
			return Select("DelFlag=0 and LBCode=$1", smallCode);
		}

		public DataTable GetProductBySmallCode(string smallCode)
		{
			return GetDish(smallCode).Tables[0];
		}

		/// <summary>
		/// 符合条件的菜品
		/// </summary>
		public DataSet GetProductByStrWhere(string strWhere)
		{
			return Select(And("DelFlag=0", strWhere));
		}

		public DataTable GetProductListByWhere(string strWhere)
		{
			return GetProductByStrWhere(strWhere).Tables[0];
		}

		public DataTable GetProductByInput(string strWhere)
		{
			return GetProductByStrWhere(strWhere).Tables[0];
		}

		/// <summary>
		/// 套餐
		/// </summary>
		public DataTable GetTCList()
		{
			// MarkType is bound as a parameter, so only an exact text match counts.
			return Select("DelFlag=0 and MarkType=$1", "套餐").Tables[0];
		}

		/// <summary>
		/// 类别中最大的菜品编号（含已删除的）
		/// </summary>
		public string getMaxCode(string lbcode)
		{
			// There is no DelFlag filter, so a soft-deleted code still counts. Returns "" when the
			// category has no dishes.
			return Max("Code", "LBCode=$1", lbcode);
		}

		public void SetISDis(long id, int bz)
		{
			// bz is bound as $1 and id as $2, the reverse of the argument order.
			DbHelperSQL.ExecuteSql("update CY_Product set ISDis=$1 where ID=$2", bz, id);
		}
		#endregion  ExtensionMethod
	}
}
