/*
 * Pass-through business layer for CY_SYS_Department records over a private data-layer object. It
 * adds a per-ID model cache, conversions between DataTables and model lists, and a lookup by name.
 * getModelByName works in two steps: it queries by Name, then loads the full model through
 * GetModel using the value in the first column of the first row. GetList() and GetBindList()
 * return DataTables directly, unlike GetList(string), which returns a DataSet.
 */
using System;
using System.Data;
using System.Collections.Generic;
using EVBEVO.Model;
namespace EVBEVO.BLL
{
	/// <summary>
	/// 业务逻辑类CY_SYS_Department 的摘要说明。
	/// </summary>
	public class CY_SYS_Department
	{
		private readonly EVBEVO.DAL.CY_SYS_Department dal=new EVBEVO.DAL.CY_SYS_Department();
		public CY_SYS_Department()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int Id)
		{
			return dal.Exists(Id);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(EVBEVO.Model.CY_SYS_Department model)
        {
            return dal.Add(model);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(EVBEVO.Model.CY_SYS_Department model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int Id)
		{
			
			return dal.Delete(Id);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string Idlist )
		{
			return dal.DeleteList(Idlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public EVBEVO.Model.CY_SYS_Department GetModel(int Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public EVBEVO.Model.CY_SYS_Department GetModelByCache(int Id)
		{
			
			// The key is a fixed prefix plus the Id, for example "CY_SYS_DepartmentModel-3". Only
			// found models are stored, and they lapse ModelCache minutes after storing with no
			// sliding renewal.
			string CacheKey = "CY_SYS_DepartmentModel-" + Id;
			object objModel = Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				try
				{
					objModel = dal.GetModel(Id);
					if (objModel != null)
					{
						int ModelCache = Common.ConfigHelper.GetConfigInt("ModelCache");
						Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{throw;}
			}
			return (EVBEVO.Model.CY_SYS_Department)objModel;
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
		public List<EVBEVO.Model.CY_SYS_Department> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the DataSet is mapped.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<EVBEVO.Model.CY_SYS_Department> DataTableToList(DataTable dt)
		{
			List<EVBEVO.Model.CY_SYS_Department> modelList = new List<EVBEVO.Model.CY_SYS_Department>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				EVBEVO.Model.CY_SYS_Department model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new EVBEVO.Model.CY_SYS_Department();
					// Empty (DBNull) Id or ParentId cells leave the int default, 0. Non-numeric
					// text makes int.Parse throw.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=int.Parse(dt.Rows[n]["Id"].ToString());
					}
					model.Name=dt.Rows[n]["Name"].ToString();
					if(dt.Rows[n]["ParentId"].ToString()!="")
					{
						model.ParentId=int.Parse(dt.Rows[n]["ParentId"].ToString());
					}
					// Text columns are copied as they are, and DBNull becomes an empty string.
					model.Powers=dt.Rows[n]["Powers"].ToString();
					model.DepartmentCode=dt.Rows[n]["DepartmentCode"].ToString();
					model.DepartmentProptery=dt.Rows[n]["DepartmentProptery"].ToString();
					model.WarehouseName=dt.Rows[n]["WarehouseName"].ToString();
					model.Remark=dt.Rows[n]["Remark"].ToString();
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			return GetList("");
		}

        


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable ListToDataTable(List<EVBEVO.Model.CY_SYS_Department> modelList)
		{
			DataTable dt = new DataTable();
			// A null or empty list gives a table with no columns. The column names match those
			// DataTableToList reads.
			if (modelList != null && modelList.Count > 0)
			{
				dt.Columns.Add("Id");
				dt.Columns.Add("Name");
				dt.Columns.Add("ParentId");
				dt.Columns.Add("Powers");
				dt.Columns.Add("DepartmentCode");
				dt.Columns.Add("DepartmentProptery");
				dt.Columns.Add("WarehouseName");
				dt.Columns.Add("Remark");
				foreach (EVBEVO.Model.CY_SYS_Department model in modelList)
				{
					DataRow dr = dt.NewRow();
					dr["Id"]=Convert.ToString(model.Id);
					dr["Name"]=Convert.ToString(model.Name);
					dr["ParentId"]=Convert.ToString(model.ParentId);
					dr["Powers"]=Convert.ToString(model.Powers);
					dr["DepartmentCode"]=Convert.ToString(model.DepartmentCode);
					dr["DepartmentProptery"]=Convert.ToString(model.DepartmentProptery);
					dr["WarehouseName"]=Convert.ToString(model.WarehouseName);
					dr["Remark"]=Convert.ToString(model.Remark);
					dt.Rows.Add(dr);
				}
			}
			return dt;
		}


        /// <summary>
        /// Overload of Exists(int). Its three arguments go to the data layer unchanged, and the
        /// result depends on its check.
        /// </summary>
        public bool Exists( string  TingBH,int type, int  Id)
        {
            return dal.Exists(TingBH, type, Id);
        } 
		#endregion  BasicMethod
        #region  ExtensionMethod
        public EVBEVO.Model.CY_SYS_Department getModelByName(string name)
        {
            // A null name becomes empty and each quote is doubled, so A'B gives the condition
            // Name='A''B'.
            DataSet ds = dal.GetList(" Name='" + (name ?? "").Replace("'", "''") + "'");
            if (ds != null && ds.Tables.Count > 0)
            {
                // Uses the first cell of the first row as the key. If several rows share the name,
                // only the first is used. An empty first cell returns null, just as no rows do.
                if (ds.Tables[0].Rows.Count > 0 && !string.IsNullOrEmpty(Convert.ToString(ds.Tables[0].Rows[0][0])))
                {

                    // A second round trip, in which GetModel loads the full record. A first-cell
                    // value that does not convert to int makes Convert.ToInt32 throw.
                    return GetModel(Convert.ToInt32(ds.Tables[0].Rows[0][0]));
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

        }
        public DataTable GetList()
        {
            // Takes no condition and returns a DataTable, unlike GetList(string), which returns a
            // DataSet.
            return dal.GetList();
        }
        public DataTable GetBindList() {
            return dal.GetBindList();
        }
        #endregion  ExtensionMethod
	}
}
