/*
 * Wraps a private CY_Leibie data-layer object and forwards most calls to it unchanged. This class
 * adds two things of its own. GetModelByCache keeps single models in Common.DataCache. GetBig and
 * GetSmall build WHERE conditions over BigCode and SmallCode, and BigExists and SmallExists turn
 * those results into a true or false answer. List calls either return the data layer's DataSet or
 * map its first table to models through the data layer's row mapper.
 */
using System;
using System.Data;
using System.Collections.Generic;
using EVBEVO.Model;
namespace EVBEVO.BLL
{
	/// <summary>
	/// 业务逻辑类CY_Leibie 的摘要说明。
	/// </summary>
	public class CY_Leibie
	{
		private readonly EVBEVO.DAL.CY_Leibie dal=new EVBEVO.DAL.CY_Leibie();
		public CY_Leibie()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(EVBEVO.Model.CY_Leibie model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(EVBEVO.Model.CY_Leibie model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			return dal.Delete(ID);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string IDlist )
		{
			return dal.DeleteList(IDlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public EVBEVO.Model.CY_Leibie GetModel(int ID)
		{
			
			return dal.GetModel(ID);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public EVBEVO.Model.CY_Leibie GetModelByCache(int ID)
		{
			
			// The key is a fixed prefix plus the ID, so ID 7 gives "CY_LeibieModel-7" and each
			// record has its own cache entry.
			string CacheKey = "CY_LeibieModel-" + ID;
			object objModel = Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				try
				{
					objModel = dal.GetModel(ID);
					// Only found models are stored, so an ID with no record goes to the data layer
					// again on every call.
					if (objModel != null)
					{
						int ModelCache = Common.ConfigHelper.GetConfigInt("ModelCache");
						// Expiry is absolute. With a ModelCache setting of 30, the entry lapses 30
						// minutes after it is stored, and TimeSpan.Zero means reads do not extend
						// it.
						Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{throw;}
			}
			return (EVBEVO.Model.CY_Leibie)objModel;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			return dal.GetList(Top,strWhere,filedOrder);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<EVBEVO.Model.CY_Leibie> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the returned DataSet is mapped.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<EVBEVO.Model.CY_Leibie> DataTableToList(DataTable dt)
		{
			List<EVBEVO.Model.CY_Leibie> modelList = new List<EVBEVO.Model.CY_Leibie>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				EVBEVO.Model.CY_Leibie model;
				for (int n = 0; n < rowsCount; n++)
				{
					// The data layer does the row mapping. Rows it maps to null are dropped, so
					// the list can be shorter than the table.
					model = dal.DataRowToModel(dt.Rows[n]);
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Goes through this class's own GetList(string), so a change there also changes this
			// method.
			return GetList("");
		}

        


		#endregion  BasicMethod
        #region  ExtensionMethod

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int  GetRecordCount(string strWhere)
		{
			return dal.GetRecordCount(strWhere);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			return dal.GetListByPage( strWhere,  orderby,  startIndex,  endIndex);
		}

		public DataSet GetDishType()
		{
			return dal.GetDishType();
		}

        public bool BigExists(string code)
        {
            // True only when GetBig returns a non-null table with at least one row.
            DataTable dt = GetBig(code);

            if (dt != null && dt.Rows.Count > 0)
            {

                return true;
            }
            else
            {
                return false;
            }
        }

        public DataTable GetBig(string code)
        {
            // Matches rows whose BigCode equals code and whose SmallCode is NULL or empty. A null
            // code is treated as empty. Each single quote is doubled so it stays inside the SQL
            // literal, so A'1 becomes 'A''1'.
            return dal.GetList("  BigCode='" + (code ?? "").Replace("'", "''") + "' and Isnull(SmallCode,'')=''").Tables[0];
        }

        public bool SmallExists(string bigCode, string smallCode)
        {
            DataTable dt = GetSmall(bigCode, smallCode);

            if (dt != null && dt.Rows.Count > 0)
            {

                return true;
            }
            else
            {
                return false;
            }
        }

        public DataTable GetSmall(string bigCode, string smallCode)
        {
            // Both codes must match and SmallCode must be non-empty, so no row that GetBig finds
            // can appear here. Quotes are doubled as in GetBig.
            return dal.GetList("  BigCode='" + (bigCode ?? "").Replace("'", "''") + "' and SmallCode='" + (smallCode ?? "").Replace("'", "''") + "' and Isnull(SmallCode,'')!=''").Tables[0];
        }

        public string GetMaxDLCode() 
        {
            return dal.GetMaxDLCode();
        }
        public string GetMaxXLCode()
        {
            return dal.GetMaxXLCode();
        }
		#endregion  ExtensionMethod
	}
}
