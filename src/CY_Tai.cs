/*
 * Business-layer class for CY_Tai records, where nearly every method passes its arguments to one
 * shared DAL.CY_Tai instance and returns its result unchanged. A few methods do work of their own.
 * GetModelByCache keeps loaded models in DataCache. GetModelList fetches a DataSet through the DAL
 * and parses its first table column by column into models, and ListToDataTable turns models back
 * into an all-string table. The List<int> overload of UpdateTaiStatus chains these: it builds an
 * Id filter, loads the matching models and hands their TingBH/TaiBH pairs to the DAL's pair-based
 * status update.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using EVBEVO.Common;
namespace EVBEVO.BLL
{
	/// <summary>
	/// CY_Tai
	/// </summary>
	public class CY_Tai
	{
		/// <summary>
		/// Created with each CY_Tai business object and shared by all its methods; no other state
		/// is kept between calls.
		/// </summary>
		private readonly EVBEVO.DAL.CY_Tai dal = new EVBEVO.DAL.CY_Tai();
		public CY_Tai()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(long ID)
		{
			return dal.Exists(ID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(EVBEVO.Model.CY_Tai model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(EVBEVO.Model.CY_Tai model)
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
		public EVBEVO.Model.CY_Tai GetModel(long ID)
		{
			
			return dal.GetModel(ID);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public EVBEVO.Model.CY_Tai GetModelByCache(long ID)
		{
			
			// With ID 7 the key is "CY_TaiModel-7"; the prefix keeps these entries apart from
			// other types' cached models.
			string CacheKey = "CY_TaiModel-" + ID;
			object objModel = EVBEVO.Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				// Any exception while loading or caching is thrown on to the caller; only a missing
				// record gives null.
				try
				{
					objModel = dal.GetModel(ID);
					if (objModel != null)
					{
						// The cached copy expires ModelCache minutes after it is loaded, so a
						// setting of 10 gives a ten-minute lifetime; the zero TimeSpan is passed
						// as the last argument.
						int ModelCache = EVBEVO.Common.ConfigHelper.GetConfigInt("ModelCache");
						EVBEVO.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{throw;}
			}
			// On a cache hit the stored object is returned without querying the database, so
			// changes made after caching are not seen until the entry expires.
			return (EVBEVO.Model.CY_Tai)objModel;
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
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            return dal.GetList(Top, strWhere, filedOrder);
        }
        /// <summary>
        /// 获得前几行数据（添加了Team信息）
        /// </summary>
        public DataSet GetList1(int Top, string strWhere, string filedOrder)
        {
            // Same parameters as the three-argument GetList but routed to a separate DAL query,
            // GetList1.
            return dal.GetList1(Top, strWhere, filedOrder);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<EVBEVO.Model.CY_Tai> GetModelList(string strWhere)
		{
			// The rows returned here go straight into DataTableToList, so this query must supply
			// every column that method reads by name, or the indexer throws ArgumentException.
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将datatable转为list，以便于绑定转换
		/// </summary>
		public List<EVBEVO.Model.CY_Tai> DataTableToList(DataTable dt)
		{
			// Rows are parsed in this method rather than through a DAL mapper, and every row
			// produces a model; none are skipped.
			List<EVBEVO.Model.CY_Tai> modelList = new List<EVBEVO.Model.CY_Tai>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				EVBEVO.Model.CY_Tai model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new EVBEVO.Model.CY_Tai();
                    // A DBNull value turns into "" through ToString, so null columns leave the
                    // property at its default. Non-empty text that is not a number makes Parse
                    // throw FormatException and aborts the whole list.
                    if(dt.Rows[n]["ID"].ToString()!="")
                    {
                        model.ID=long.Parse(dt.Rows[n]["ID"].ToString());
                    }
                    if (dt.Rows[n]["HourFees"].ToString() != "")
                    {
                        // decimal.Parse uses the current culture, so the text form of the column
                        // value must match that culture's number format.
                        model.HourFees = decimal.Parse(dt.Rows[n]["HourFees"].ToString());
                    }
                    if (dt.Rows[n]["FeesPercent"].ToString() != "")
                    {
                        model.FeesPercent = decimal.Parse(dt.Rows[n]["FeesPercent"].ToString());
                    }
                    if (dt.Rows[n]["PersonFees"].ToString() != "")
                    {
                        model.PersonFees = decimal.Parse(dt.Rows[n]["PersonFees"].ToString());
                    }
                    if (dt.Rows[n]["FeesMoney"].ToString() != "")
                    {
                        model.FeesMoney = decimal.Parse(dt.Rows[n]["FeesMoney"].ToString());
                    }
                    if (dt.Rows[n]["MaxMoney"].ToString() != "")
                    {
                        model.MaxMoney = decimal.Parse(dt.Rows[n]["MaxMoney"].ToString());
                    }
                    if (dt.Rows[n]["MinCostMoney"].ToString() != "")
                    {
                        model.MinCostMoney = decimal.Parse(dt.Rows[n]["MinCostMoney"].ToString());
                    }
                    if (dt.Rows[n]["PerKnot"].ToString() != "")
                    {
                        model.PerKnot = decimal.Parse(dt.Rows[n]["PerKnot"].ToString());
                    }
					// Text columns are copied without checks; a DBNull here becomes an empty
					// string rather than null.
					model.TeamFlag=dt.Rows[n]["TeamFlag"].ToString();
					model.LockFlag=dt.Rows[n]["LockFlag"].ToString();
					model.Waiter=dt.Rows[n]["Waiter"].ToString();
					model.TingBH=dt.Rows[n]["TingBH"].ToString();
					model.Remark=dt.Rows[n]["Remark"].ToString();
					model.LSH=dt.Rows[n]["LSH"].ToString();
                    if (dt.Rows[n]["RoomFees"].ToString() != "")
                    {
                        model.RoomFees = decimal.Parse(dt.Rows[n]["RoomFees"].ToString());
                    }
                    if (dt.Rows[n]["floorid"].ToString() != "")
                    {
                        model.floorid = long.Parse(dt.Rows[n]["floorid"].ToString());
                    }
                    if (dt.Rows[n]["taiid"].ToString() != "")
                    {
                        model.taiid = long.Parse(dt.Rows[n]["taiid"].ToString());
                    }
					model.TaiProptery=dt.Rows[n]["TaiProptery"].ToString();
					model.TaiBH=dt.Rows[n]["TaiBH"].ToString();
					model.TaiName=dt.Rows[n]["TaiName"].ToString();
                    if (dt.Rows[n]["MaxPerson"].ToString() != "")
                    {
                        model.MaxPerson = int.Parse(dt.Rows[n]["MaxPerson"].ToString());
                    }
					model.Status=dt.Rows[n]["Status"].ToString();
                    if (dt.Rows[n]["StartTime"].ToString() != "")
                    {
                        // The date goes through its string form and back with DateTime.Parse, both
                        // using the current culture.
                        model.StartTime = DateTime.Parse(dt.Rows[n]["StartTime"].ToString());
                    }
                    if (dt.Rows[n]["EndTime"].ToString() != "")
                    {
                        model.EndTime = DateTime.Parse(dt.Rows[n]["EndTime"].ToString());
                    }
                    if (dt.Rows[n]["FeesType"].ToString() != "")
                    {
                        model.FeesType = int.Parse(dt.Rows[n]["FeesType"].ToString());
                    }
                    // bookflag is the only column with a fallback: a null or empty value sets
                    // BookFlag to 1 instead of leaving the default.
                    if (dt.Rows[n]["bookflag"].ToString() != "")
                    {
                        model.BookFlag = int.Parse(dt.Rows[n]["bookflag"].ToString());
                    }
                    else
                    {
                        model.BookFlag = 1;
                    }
					// The model is added even if some columns were empty, so the list has exactly
					// one entry per row.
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
			// Passes an empty filter to GetList(string); the result is whatever that DAL query
			// returns for an empty condition.
			return GetList("");
		}
        /// <summary>
        /// 获得厅预定的台
        /// </summary>
        public DataSet GetTing(string strWhere)
        {
            return dal.GetTing(strWhere);
        }
		/// <summary>
		/// ModelList 转换为DataTable
		/// </summary>
		public DataTable ListToDataTable(List<EVBEVO.Model.CY_Tai> modelList)
		{
			// A null or empty list gives a DataTable with no columns and no rows.
			DataTable dt = new DataTable();
			if (modelList!=null && modelList.Count > 0)
			{
				// Columns added by name alone get the string type, so every value below is stored
				// as text.
				dt.Columns.Add("ID");
				dt.Columns.Add("HourFees");
				dt.Columns.Add("FeesPercent");
				dt.Columns.Add("PersonFees");
				dt.Columns.Add("FeesMoney");
				dt.Columns.Add("MaxMoney");
				dt.Columns.Add("MinCostMoney");
				dt.Columns.Add("PerKnot");
				dt.Columns.Add("TeamFlag");
				dt.Columns.Add("LockFlag");
				dt.Columns.Add("Waiter");
				dt.Columns.Add("TingBH");
				dt.Columns.Add("Remark");
				dt.Columns.Add("LSH");
				dt.Columns.Add("RoomFees");
				dt.Columns.Add("floorid");
				dt.Columns.Add("taiid");
				// UpdateTime is written here but never read by DataTableToList, and there is no
				// bookflag column, so this table cannot be fed back into DataTableToList, which
				// reads bookflag by name.
				dt.Columns.Add("UpdateTime");
				dt.Columns.Add("TaiProptery");
				dt.Columns.Add("TaiBH");
				dt.Columns.Add("TaiName");
				dt.Columns.Add("MaxPerson");
				dt.Columns.Add("Status");
				dt.Columns.Add("StartTime");
				dt.Columns.Add("EndTime");
				dt.Columns.Add("FeesType");

				foreach (EVBEVO.Model.CY_Tai model in modelList)
				{
					DataRow dr = dt.NewRow();
					// Convert.ToString formats numbers and dates with the current culture.
					dr["ID"]=Convert.ToString(model.ID);
					dr["HourFees"]=Convert.ToString(model.HourFees);
					dr["FeesPercent"]=Convert.ToString(model.FeesPercent);
					dr["PersonFees"]=Convert.ToString(model.PersonFees);
					dr["FeesMoney"]=Convert.ToString(model.FeesMoney);
					dr["MaxMoney"]=Convert.ToString(model.MaxMoney);
					dr["MinCostMoney"]=Convert.ToString(model.MinCostMoney);
					dr["PerKnot"]=Convert.ToString(model.PerKnot);
					dr["TeamFlag"]=Convert.ToString(model.TeamFlag);
					dr["LockFlag"]=Convert.ToString(model.LockFlag);
					dr["Waiter"]=Convert.ToString(model.Waiter);
					dr["TingBH"]=Convert.ToString(model.TingBH);
					dr["Remark"]=Convert.ToString(model.Remark);
					dr["LSH"]=Convert.ToString(model.LSH);
					dr["RoomFees"]=Convert.ToString(model.RoomFees);
					dr["floorid"]=Convert.ToString(model.floorid);
					dr["taiid"]=Convert.ToString(model.taiid);
					dr["UpdateTime"]=Convert.ToString(model.UpdateTime);
					dr["TaiProptery"]=Convert.ToString(model.TaiProptery);
					dr["TaiBH"]=Convert.ToString(model.TaiBH);
					dr["TaiName"]=Convert.ToString(model.TaiName);
					dr["MaxPerson"]=Convert.ToString(model.MaxPerson);
					dr["Status"]=Convert.ToString(model.Status);
					dr["StartTime"]=Convert.ToString(model.StartTime);
					dr["EndTime"]=Convert.ToString(model.EndTime);
					dr["FeesType"]=Convert.ToString(model.FeesType);

					// Rows are appended in list order, so row n matches modelList[n].
					dt.Rows.Add(dr);
				}
			}
			return dt;
		}

        /// <summary>
        /// 获得厅和台的信息
        /// </summary>
        public DataSet GetListByTingBH(string tingId)
        {
            return dal.GetListByTingBH(tingId);
        }

        /// <summary>
        /// 是否存在记录
        /// </summary>
        public bool Exists(string TingBH, string TaiBH)
        {
            return dal.Exists(TingBH, TaiBH);
        }

        /// <summary>
        /// 根据厅编号获得最大的台编号
        /// </summary>
        public string getMaxBHbyTingBH(string TingBH)
        {
            return dal.getMaxBHbyTingBH(TingBH);
        }

        #endregion  BasicMethod

        #region 其他

        /// <summary>
        /// 更换台的状态
        /// </summary>
        public void UpdateTaiStatus(string TingBH, string TaiBH, int status)
        {
            dal.UpdateTaiStatus(TingBH, TaiBH, status);
        }

        /// <summary>
        /// 更新多个台的状态状态
        /// </summary>
        public void UpdateTaiStatus(List<string[]> strBH, int status)
        {
            // Each array in strBH is handed over as is; the List<int> overload below builds them
            // as { TingBH, TaiBH }.
            dal.UpdateTaiStatus(strBH, status);
        }

        /// <summary>
        /// 更新多个台的状态状态
        /// </summary>
        public void UpdateTaiStatus(List<int> taiIds, int status)
        {
            // A null or empty list returns at once without touching the database.
            if (taiIds != null && taiIds.Count > 0)
            {
                // The filter is built by hand: for ids 3 and 8 the builder holds " Id in('3','8',"
                // after the loop.
                StringBuilder strWhere = new StringBuilder(" Id in(");
                foreach (int taiId in taiIds)
                {
                    strWhere.Append("'" + taiId + "',");
                }
                // Substring drops the trailing comma before ")" is added, giving " Id
                // in('3','8')", which GetModelList then runs through the full row parsing above.
                List<EVBEVO.Model.CY_Tai> taiList = GetModelList(strWhere.ToString().Substring(0, strWhere.Length - 1) + ")");
                // Ids that match no record add no pair, and if none match the DAL update is not
                // called at all.
                if (taiList != null && taiList.Count > 0)
                {
                    List<string[]> taiArr = new List<string[]>();
                    foreach (EVBEVO.Model.CY_Tai tai in taiList)
                    {
                        // Only the two identifying fields are kept; the rest of each parsed model
                        // is discarded.
                        taiArr.Add(new string[] { tai.TingBH, tai.TaiBH });
                    }
                    // Calls the DAL pair overload directly, doing the same work as the
                    // List<string[]> overload above.
                    dal.UpdateTaiStatus(taiArr, status);
                }
            }
        }

        /// <summary>
        /// 清除台的状态
        /// </summary>
        public void ClearTaiStatus(string TingBH, string TaiBH)
        {
            dal.ClearTaiStatus(TingBH, TaiBH);
        }

        /// <summary>
        /// 清除多个台的状态
        /// </summary>
        public void ClearTaiStatus(List<int> taiIds)
        {
            // Unlike UpdateTaiStatus(List<int>), the ids go to the DAL unchanged, with no lookup
            // of TingBH/TaiBH here.
            dal.ClearTaiStatus(taiIds);
        }
       
        /// <summary>
        /// 台已定
        /// </summary>
        public void UpdateTaiDQ(string tingbh, string taibh)
        {
            dal.UpdateTaiDQ(tingbh, taibh);
        }
        
        /// <summary>
        /// 批量台已定
        /// </summary>
        public void UpdateTaiDQ(List<int> taiIds)
        {
            dal.UpdateTaiDQ(taiIds);
        }

        /// <summary>
        /// 查询台(返回datatable)
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetTaiBH(string strWhere)
        {
            return dal.GetTaiBHList(strWhere);
        }

        /// <summary>
        /// 修改台锁定标志
        /// </summary>
        /// <param name="tingbh"></param>
        /// <param name="taibh"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        public int LockTaiFlag(string tingbh, string taibh, string pos)
        {
            return dal.LockTaiFlag(tingbh, taibh, pos);
        }

        /// <summary>
        /// 取消锁定标志
        /// </summary>
        /// <param name="tingbh"></param>
        /// <param name="taibh"></param>
        /// <returns></returns>
        public void UnLock(string tingbh, string taibh)
        {
            dal.UnLock(tingbh, taibh);
        }

        /// <summary>
        /// 开流水
        /// </summary>
        public int CreateLSH(string ting, string tai, string pos, string fwy, string yxjl, int rs, string ydlsh, out string LSH)
        {
            // Both the int result and the out LSH value come straight from the DAL; this method
            // adds nothing to either.
            return dal.CreateLSH(ting, tai, pos, fwy, yxjl, rs, ydlsh, out LSH);
        }

        /// <summary>
        /// 更新流水号
        /// </summary>
        public int UpdateLSH(string ting, string tai, string lsh)
        {
            return dal.UpdateLSH(ting, tai, lsh);
        }

        /// <summary>
        /// 更新流水号和人数
        /// </summary>
        public List<string> UpdateLSHList(string ting, string tai, string lsh)
        {
            // Returns the DAL's list of strings as is.
            return dal.UpdateLSHList(ting, tai, lsh);
        }

        /// <summary>
        /// 更新台
        /// </summary>
        public bool UpdateTai(string ting, string tai, string Stime, string Waiter, decimal PerKnot, string lsh)
        {
            return dal.UpdateTai(ting, tai, Stime, Waiter, PerKnot, lsh);
        }

        /// <summary>
        /// 更新台
        /// </summary>
        public string UpdateTaiStr(string ting, string tai, string Stime, string Waiter, decimal PerKnot, string lsh)
        {
            // Same arguments as UpdateTai, but the DAL returns a string instead of a bool.
            return dal.UpdateTaiStr(ting, tai, Stime, Waiter, PerKnot, lsh);
        }

        /// <summary>
        /// 结台后更新
        /// </summary>
        public bool restai(string ting, string tai)
        {
            return dal.restai(ting, tai);
        }

        /// <summary>
        /// 翻台结账后更新
        /// </summary>
        /// <returns></returns>
        public string restaistr(string ting, string tai)
        {
            // String-returning counterpart of restai, with the same two arguments.
            return dal.restaistr(ting, tai);
        }

        /// <summary>
        /// 根据条件获取台
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable getTaiListByStrWhere(string strWhere)
        {
            return dal.getTaiListByStrWhere(strWhere);
        }

        /// <summary>
        /// 更新team
        /// </summary>
        /// <param name="Ids"></param>
        /// <param name="maxTeamFlag"></param>
        /// <returns></returns>
        public bool updateMaxTeamFlag(string Ids, string maxTeamFlag)
        {
            // Ids is one string; how it is split is up to the DAL.
            return dal.updateMaxTeamFlag(Ids, maxTeamFlag);
        }

        /// <summary>
        /// 获取所有台的team,以&lt;TingBH,台号列表&gt;
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> getTeamFlag()
        {
            return dal.getTeamFlag();
        }

        /// <summary>
        /// 结算更新台
        /// </summary>
        /// <param name="teamFlag"></param>
        /// <returns></returns>
        public bool JSYH(string teamFlag)
        {
            return dal.JSYH(teamFlag);
        }

        /// <summary>
        /// 获取台的状态
        /// </summary>
        /// <returns></returns>
        public int GetTaiStatus(string TingBH, string TaiBH)
        {
            // The DAL value is narrowed with Convert.ToInt16 and then widened to int: a null gives
            // 0, and a value above 32767 or below -32768 throws OverflowException.
            return Convert.ToInt16(dal.GetTaiStatus(TingBH, TaiBH));
        }
        #endregion
    }
}
