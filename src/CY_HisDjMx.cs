/*
 * Business-layer wrapper for CY_HisDjMx records, where each method hands its arguments to one
 * DAL.CY_HisDjMx instance and returns its result. GetModelByCache puts a cache in front of the
 * DAL's single-record lookup. GetModelList runs the DAL list query and passes its first table to
 * DataTableToList, which turns rows into models through the DAL's row mapper.
 */
using System;
using System.Data;
using System.Collections.Generic;
using EVBEVO.Common;
namespace EVBEVO.BLL
{
	/// <summary>
	/// CY_HisDjMx
	/// </summary>
	public class CY_HisDjMx
	{
		/// <summary>
		/// One DAL object per business object, created with it and used by every method, so nothing
		/// needs setting up before a call.
		/// </summary>
		private readonly EVBEVO.DAL.CY_HisDjMx dal=new EVBEVO.DAL.CY_HisDjMx();
		public CY_HisDjMx()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(EVBEVO.Model.CY_HisDjMx model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(EVBEVO.Model.CY_HisDjMx model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int id)
		{
			
			return dal.Delete(id);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string idlist )
		{
			return dal.DeleteList(idlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public EVBEVO.Model.CY_HisDjMx GetModel(int id)
		{
			
			return dal.GetModel(id);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public EVBEVO.Model.CY_HisDjMx GetModelByCache(int id)
		{
			
			// The key joins a fixed type prefix with the id, so id 42 maps to "CY_HisDjMxModel-42"
			// and different ids never share an entry.
			string CacheKey = "CY_HisDjMxModel-" + id;
			object objModel = EVBEVO.Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				try
				{
					// Failures while loading or caching are thrown on to the caller; only a missing
					// id gives null.
					objModel = dal.GetModel(id);
					if (objModel != null)
					{
						// The lifetime comes from the ModelCache setting in minutes; with 30, a
						// model loaded now is stored with an expiry 30 minutes later and a zero
						// TimeSpan.
						int ModelCache = EVBEVO.Common.ConfigHelper.GetConfigInt("ModelCache");
						EVBEVO.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{throw;}
			}
			// A null from a missing id passes through the cast as null.
			return (EVBEVO.Model.CY_HisDjMx)objModel;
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
		public List<EVBEVO.Model.CY_HisDjMx> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the returned DataSet is read, so the DAL query must yield at
			// least one table.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将datatable转为list，以便于绑定转换
		/// </summary>
		public List<EVBEVO.Model.CY_HisDjMx> DataTableToList(DataTable dt)
		{
			List<EVBEVO.Model.CY_HisDjMx> modelList = new List<EVBEVO.Model.CY_HisDjMx>();
			int rowsCount = dt.Rows.Count;
			// An empty table gives an empty list, never null.
			if (rowsCount > 0)
			{
				EVBEVO.Model.CY_HisDjMx model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Rows the mapper turns into null are skipped, so the list can be shorter than
					// the row count.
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
