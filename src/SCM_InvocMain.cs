using System;
using System.Data;
using System.Collections.Generic;
using EVBEVO.Common;
namespace EVBEVO.BLL
{
	/// <summary>
	/// SCM_InvocMain
	/// </summary>
	public class SCM_InvocMain
	{
		private readonly EVBEVO.DAL.SCM_InvocMain dal=new EVBEVO.DAL.SCM_InvocMain();
		public SCM_InvocMain()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string BillNo)
		{
			return dal.Exists(BillNo);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(EVBEVO.Model.SCM_InvocMain model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(EVBEVO.Model.SCM_InvocMain model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string BillNo)
		{
			
			return dal.Delete(BillNo);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string BillNolist )
		{
			return dal.DeleteList(BillNolist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public EVBEVO.Model.SCM_InvocMain GetModel(string BillNo)
		{
			
			return dal.GetModel(BillNo);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public EVBEVO.Model.SCM_InvocMain GetModelByCache(string BillNo)
		{
			
			// Invoices are keyed by bill number rather than a numeric id. Bill numbers that differ
			// only in case or spacing give separate cache entries.
			string CacheKey = "SCM_InvocMainModel-" + BillNo;
			object objModel = EVBEVO.Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				try
				{
					// Loading errors are thrown on to the caller. A bill number
					// with no record is never cached, so each lookup queries again.
					objModel = dal.GetModel(BillNo);
					if (objModel != null)
					{
						int ModelCache = EVBEVO.Common.ConfigHelper.GetConfigInt("ModelCache");
						// The entry lives for the configured "ModelCache" minutes from the moment
						// it is stored. Update and Delete do not refresh it, so edits to an
						// invoice are not seen through this method until it expires.
						EVBEVO.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{throw;}
			}
			return (EVBEVO.Model.SCM_InvocMain)objModel;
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
		public List<EVBEVO.Model.SCM_InvocMain> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将datatable转为list，以便于绑定转换
		/// </summary>
		public List<EVBEVO.Model.SCM_InvocMain> DataTableToList(DataTable dt)
		{
			List<EVBEVO.Model.SCM_InvocMain> modelList = new List<EVBEVO.Model.SCM_InvocMain>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				EVBEVO.Model.SCM_InvocMain model;
				for (int n = 0; n < rowsCount; n++)
				{
					// The data layer does the row mapping. A null result skips the row instead of
					// adding a placeholder, so the count can be lower than the table's.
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
			// With an empty filter the whole invoice table is fetched, which may be large.
			return GetList("");
		}
        /// <summary>
        /// 获得满足条件的数据条数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }
        /// <summary>
        /// 按照指定的起始和结束位置获取一页数据
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
		#endregion  BasicMethod
	}
}
