using System;
using System.Data;
using System.Collections.Generic;
using EVBEVO.Common;
namespace EVBEVO.BLL
{
	/// <summary>
	/// HY_DWDis
	/// </summary>
	public class HY_DWDis
	{
		private readonly EVBEVO.DAL.HY_DWDis dal=new EVBEVO.DAL.HY_DWDis();
		public HY_DWDis()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(EVBEVO.Model.HY_DWDis model)
		{
            return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(EVBEVO.Model.HY_DWDis model)
		{
            return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long ID)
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
		public EVBEVO.Model.HY_DWDis GetModel(long ID)
		{
			
			return dal.GetModel(ID);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public EVBEVO.Model.HY_DWDis GetModelByCache(long ID)
		{
			
			// Each contract-company discount id has its own cache entry. A missing id is never
			// cached.
			string CacheKey = "HY_DWDisModel-" + ID;
			object objModel = EVBEVO.Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				try
				{
					// Exceptions from the data layer or the cache are thrown on, so a database
					// failure is not taken for a missing record.
					objModel = dal.GetModel(ID);
					if (objModel != null)
					{
						int ModelCache = EVBEVO.Common.ConfigHelper.GetConfigInt("ModelCache");
						// The entry expires a fixed number of minutes after it is stored, taken
						// from the "ModelCache" setting. Edits made through Update or Delete are
						// not seen through this method until then.
						EVBEVO.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{throw;}
			}
			return (EVBEVO.Model.HY_DWDis)objModel;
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
		public List<EVBEVO.Model.HY_DWDis> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将datatable转为list，以便于绑定转换
		/// </summary>
		public List<EVBEVO.Model.HY_DWDis> DataTableToList(DataTable dt)
		{
			List<EVBEVO.Model.HY_DWDis> modelList = new List<EVBEVO.Model.HY_DWDis>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				EVBEVO.Model.HY_DWDis model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Rows that cannot be mapped come back null and are left out of the list.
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
            // The start and end positions are passed on unchanged. Their meaning, such as whether
            // they are inclusive or where counting starts, is set by the data layer.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
		#endregion  BasicMethod
        /// <summary>
        /// 获得最新的协议单位信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetNewDWDis()
        {
            return dal.GetNewDWDis();
        }
        /// <summary>
        /// 获得独立协议单位信息
        /// </summary>
        /// <param name="dwbh"></param>
        /// <returns></returns>
        public DataTable GetDWDisInfo(string dwbh)
        {
            // The unit number goes straight to the data layer with no null or empty check here.
            return dal.GetDWDisInfo(dwbh);
        }
	}
}
