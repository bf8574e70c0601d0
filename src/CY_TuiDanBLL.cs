/*
 * Business layer for CY_TuiDanModel records, built on a private CY_TuiDan data-layer object.
 * Writes, deletes and queries are forwarded unchanged. Add passes back the data layer's long
 * result and Add1 its string result. GetModelByCache keeps single models in Common.DataCache.
 * DataTableToList and ListToDataTable convert between tables and model lists using the same 25
 * column names in both directions.
 */
using System;
using System.Data;
using System.Collections.Generic;
using EVBEVO.Model;
namespace EVBEVO.BLL
{
	/// <summary>
	/// 业务逻辑类CY_TuiDan 的摘要说明。
	/// </summary>
	public class CY_TuiDanBLL
	{
		private readonly EVBEVO.DAL.CY_TuiDan dal=new EVBEVO.DAL.CY_TuiDan();
		public CY_TuiDanBLL()
		{}
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long  Add(EVBEVO.Model.CY_TuiDanModel model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public string  Add1(EVBEVO.Model.CY_TuiDanModel model)
        {
            // Sends the same model type as Add to a different data-layer method, which returns a
            // string rather than a long.
            return dal.Add1(model);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(EVBEVO.Model.CY_TuiDanModel model)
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
		public EVBEVO.Model.CY_TuiDanModel GetModel(long ID)
		{
			
			return dal.GetModel(ID);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public EVBEVO.Model.CY_TuiDanModel GetModelByCache(long ID)
		{
			
			// The key is "CY_TuiDanModel-" plus the ID, for example "CY_TuiDanModel-15", so each
			// record has its own entry.
			string CacheKey = "CY_TuiDanModel-" + ID;
			object objModel = Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				try
				{
					objModel = dal.GetModel(ID);
					// Null results are not cached, so an unknown ID queries the data layer on
					// every call.
					if (objModel != null)
					{
						int ModelCache = Common.ConfigHelper.GetConfigInt("ModelCache");
						// With a ModelCache setting of 10, the entry lapses 10 minutes after
						// storing. TimeSpan.Zero means reads do not extend it.
						Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{throw;}
			}
			return (EVBEVO.Model.CY_TuiDanModel)objModel;
		}

        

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
		public List<EVBEVO.Model.CY_TuiDanModel> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is mapped, so the data layer must return at least one table.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<EVBEVO.Model.CY_TuiDanModel> DataTableToList(DataTable dt)
		{
			List<EVBEVO.Model.CY_TuiDanModel> modelList = new List<EVBEVO.Model.CY_TuiDanModel>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				EVBEVO.Model.CY_TuiDanModel model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new EVBEVO.Model.CY_TuiDanModel();
					// An empty (DBNull) cell leaves ID at its default. Any non-numeric text makes
					// long.Parse throw and ends the whole conversion.
					if(dt.Rows[n]["ID"].ToString()!="")
					{
						model.ID=long.Parse(dt.Rows[n]["ID"].ToString());
					}
					model.LSH=dt.Rows[n]["LSH"].ToString();
					model.TingBH=dt.Rows[n]["TingBH"].ToString();
					model.TingName=dt.Rows[n]["TingName"].ToString();
					model.TaiBH=dt.Rows[n]["TaiBH"].ToString();
					model.TaiName=dt.Rows[n]["TaiName"].ToString();
					if(dt.Rows[n]["JDSJ"].ToString()!="")
					{
						// DateTime.Parse reads the cell text under the current culture. An empty
						// cell leaves JDSJ at its default, while text in an unrecognized format
						// throws.
						model.JDSJ=DateTime.Parse(dt.Rows[n]["JDSJ"].ToString());
					}
					model.JDPerson=dt.Rows[n]["JDPerson"].ToString();
					model.Code=dt.Rows[n]["Code"].ToString();
					model.CodeName=dt.Rows[n]["CodeName"].ToString();
					model.Units=dt.Rows[n]["Units"].ToString();
					if(dt.Rows[n]["OldCnt"].ToString()!="")
					{
						// OldCnt, Cnt, Price, HYPrice and PriceTotal are each parsed only when the
						// cell is non-empty. PriceTotal is taken as stored and is not recomputed
						// from Cnt and Price.
						model.OldCnt=decimal.Parse(dt.Rows[n]["OldCnt"].ToString());
					}
					if(dt.Rows[n]["Cnt"].ToString()!="")
					{
						model.Cnt=decimal.Parse(dt.Rows[n]["Cnt"].ToString());
					}
					if(dt.Rows[n]["Price"].ToString()!="")
					{
						model.Price=decimal.Parse(dt.Rows[n]["Price"].ToString());
					}
					if(dt.Rows[n]["HYPrice"].ToString()!="")
					{
						model.HYPrice=decimal.Parse(dt.Rows[n]["HYPrice"].ToString());
					}
					if(dt.Rows[n]["PriceTotal"].ToString()!="")
					{
						model.PriceTotal=decimal.Parse(dt.Rows[n]["PriceTotal"].ToString());
					}
					// Text columns are copied as they are, and a DBNull cell becomes an empty
					// string.
					model.Remark=dt.Rows[n]["Remark"].ToString();
					model.OperPerson=dt.Rows[n]["OperPerson"].ToString();
					model.CheckPerson=dt.Rows[n]["CheckPerson"].ToString();
					if(dt.Rows[n]["TDSJ"].ToString()!="")
					{
						model.TDSJ=DateTime.Parse(dt.Rows[n]["TDSJ"].ToString());
					}
					// ReID is parsed as a long under the same empty-cell rule as ID.
					if(dt.Rows[n]["ReID"].ToString()!="")
					{
						model.ReID=long.Parse(dt.Rows[n]["ReID"].ToString());
					}
					model.Remark1=dt.Rows[n]["Remark1"].ToString();
					model.Remark2=dt.Rows[n]["Remark2"].ToString();
					model.Remark3=dt.Rows[n]["Remark3"].ToString();
					model.Remark4=dt.Rows[n]["Remark4"].ToString();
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
			// Goes through this class's own GetList(string), not the data layer directly.
			return GetList("");
		}

        


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable ListToDataTable(List<EVBEVO.Model.CY_TuiDanModel> modelList)
		{
			DataTable dt = new DataTable();
			// With a null or empty list, the returned table has no columns at all.
			if (modelList != null && modelList.Count > 0)
			{
				// Columns are added without a type, so every cell holds text. These are the same
				// 25 names DataTableToList reads.
				dt.Columns.Add("ID");
				dt.Columns.Add("LSH");
				dt.Columns.Add("TingBH");
				dt.Columns.Add("TingName");
				dt.Columns.Add("TaiBH");
				dt.Columns.Add("TaiName");
				dt.Columns.Add("JDSJ");
				dt.Columns.Add("JDPerson");
				dt.Columns.Add("Code");
				dt.Columns.Add("CodeName");
				dt.Columns.Add("Units");
				dt.Columns.Add("OldCnt");
				dt.Columns.Add("Cnt");
				dt.Columns.Add("Price");
				dt.Columns.Add("HYPrice");
				dt.Columns.Add("PriceTotal");
				dt.Columns.Add("Remark");
				dt.Columns.Add("OperPerson");
				dt.Columns.Add("CheckPerson");
				dt.Columns.Add("TDSJ");
				dt.Columns.Add("ReID");
				dt.Columns.Add("Remark1");
				dt.Columns.Add("Remark2");
				dt.Columns.Add("Remark3");
				dt.Columns.Add("Remark4");
				foreach (EVBEVO.Model.CY_TuiDanModel model in modelList)
				{
					DataRow dr = dt.NewRow();
					dr["ID"]=Convert.ToString(model.ID);
					dr["LSH"]=Convert.ToString(model.LSH);
					dr["TingBH"]=Convert.ToString(model.TingBH);
					dr["TingName"]=Convert.ToString(model.TingName);
					dr["TaiBH"]=Convert.ToString(model.TaiBH);
					dr["TaiName"]=Convert.ToString(model.TaiName);
					// Dates and decimals are written with Convert.ToString under the current
					// culture, the culture DataTableToList parses with. A table made here
					// therefore reads back correctly under the same settings.
					dr["JDSJ"]=Convert.ToString(model.JDSJ);
					dr["JDPerson"]=Convert.ToString(model.JDPerson);
					dr["Code"]=Convert.ToString(model.Code);
					dr["CodeName"]=Convert.ToString(model.CodeName);
					dr["Units"]=Convert.ToString(model.Units);
					dr["OldCnt"]=Convert.ToString(model.OldCnt);
					dr["Cnt"]=Convert.ToString(model.Cnt);
					dr["Price"]=Convert.ToString(model.Price);
					dr["HYPrice"]=Convert.ToString(model.HYPrice);
					dr["PriceTotal"]=Convert.ToString(model.PriceTotal);
					dr["Remark"]=Convert.ToString(model.Remark);
					dr["OperPerson"]=Convert.ToString(model.OperPerson);
					dr["CheckPerson"]=Convert.ToString(model.CheckPerson);
					dr["TDSJ"]=Convert.ToString(model.TDSJ);
					dr["ReID"]=Convert.ToString(model.ReID);
					dr["Remark1"]=Convert.ToString(model.Remark1);
					dr["Remark2"]=Convert.ToString(model.Remark2);
					dr["Remark3"]=Convert.ToString(model.Remark3);
					dr["Remark4"]=Convert.ToString(model.Remark4);
					dt.Rows.Add(dr);
				}
			}
			return dt;
		}

		#endregion  BasicMethod
	}
}
