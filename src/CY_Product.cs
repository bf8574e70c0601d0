/*
 * Fronts a private CY_Product data-layer object and passes most calls through unchanged, from
 * inserts and deletes to the product queries in the extension region. The logic kept here is a
 * per-ID model cache and two converters. DataTableToList parses a table's named columns into
 * models. ListToDataTable writes models into a table with the same column names, so
 * DataTableToList can read that table back. GetModelList chains the data layer's GetList into
 * DataTableToList.
 */
using System;
using System.Data;
using System.Collections.Generic;
using EVBEVO.Model;
namespace EVBEVO.BLL
{
	/// <summary>
	/// 业务逻辑类CY_Product 的摘要说明。
	/// </summary>
	public class CY_Product
	{
		private readonly EVBEVO.DAL.CY_Product dal=new EVBEVO.DAL.CY_Product();
		public CY_Product()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long  Add(EVBEVO.Model.CY_Product model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(EVBEVO.Model.CY_Product model)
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
        /// 软删除 删除一条数据
        /// </summary>
        public bool DeleteByCode(string code)
        {

            // Picks the record by code, unlike Delete(long), which takes the ID.
            return dal.DeleteByCode(code);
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
		public EVBEVO.Model.CY_Product GetModel(long ID)
		{
			
			return dal.GetModel(ID);
		}
        /// <summary>
        /// This overload and GetModelByCode both take a code, but they call two separate data-layer
        /// methods. A change to one does not affect the other.
        /// </summary>
        public EVBEVO.Model.CY_Product GetModel(string code)
        {

            return dal.GetModel(code);
        }
        public EVBEVO.Model.CY_Product GetModelByCode(string code)
        {

            return dal.GetModelByCode(code);
        }
		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public EVBEVO.Model.CY_Product GetModelByCache(long ID)
		{
			
			// The key is "CY_ProductModel-" plus the ID, for example "CY_ProductModel-42". A found
			// model stays until ModelCache minutes after it is stored. A missing ID is never
			// cached and is queried again on each call.
			string CacheKey = "CY_ProductModel-" + ID;
			object objModel = Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				try
				{
					objModel = dal.GetModel(ID);
					if (objModel != null)
					{
						int ModelCache = Common.ConfigHelper.GetConfigInt("ModelCache");
						// Absolute expiry from the moment of storing. TimeSpan.Zero means repeated
						// reads do not extend the entry.
						Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{throw;}
			}
			return (EVBEVO.Model.CY_Product)objModel;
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
		public DataSet GetList(int Top,string strWhere,string filedOrder,string filedList)
		{
			return dal.GetList(Top,strWhere,filedOrder,filedList);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<EVBEVO.Model.CY_Product> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is mapped, so the data layer's GetList must return at least one
			// table.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<EVBEVO.Model.CY_Product> DataTableToList(DataTable dt)
		{
			List<EVBEVO.Model.CY_Product> modelList = new List<EVBEVO.Model.CY_Product>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				EVBEVO.Model.CY_Product model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Every row becomes a model here, even one whose cells are all empty. In
					// CY_Leibie, by contrast, the data layer maps rows and null results are
					// dropped.
					model = new EVBEVO.Model.CY_Product();
					// A DBNull cell's ToString gives an empty string, so the property keeps its
					// default and no parse is attempted. Any other non-numeric text makes
					// long.Parse throw, which stops the whole conversion.
					if(dt.Rows[n]["ID"].ToString()!="")
					{
						model.ID=long.Parse(dt.Rows[n]["ID"].ToString());
					}
					// Text columns are copied as they are, and a DBNull cell becomes an empty
					// string rather than null.
					model.CFPrint1=dt.Rows[n]["CFPrint1"].ToString();
					model.CFPrint2=dt.Rows[n]["CFPrint2"].ToString();
					model.CFprint3=dt.Rows[n]["CFprint3"].ToString();
					model.CFPrint4=dt.Rows[n]["CFPrint4"].ToString();
					model.CFZDPrint=dt.Rows[n]["CFZDPrint"].ToString();
					model.ZCPrint=dt.Rows[n]["ZCPrint"].ToString();
					model.PCPrint=dt.Rows[n]["PCPrint"].ToString();
					if(dt.Rows[n]["LimiTime"].ToString()!="")
					{
						model.LimiTime=int.Parse(dt.Rows[n]["LimiTime"].ToString());
					}
					model.Marker=dt.Rows[n]["Marker"].ToString();
					model.Pic=dt.Rows[n]["Pic"].ToString();
					model.LBCode=dt.Rows[n]["LBCode"].ToString();
					model.Remark=dt.Rows[n]["Remark"].ToString();
					model.Memo=dt.Rows[n]["Memo"].ToString();
					if(dt.Rows[n]["goodsid"].ToString()!="")
					{
						model.goodsid=long.Parse(dt.Rows[n]["goodsid"].ToString());
					}
					if(dt.Rows[n]["PersonCount"].ToString()!="")
					{
						model.PersonCount=int.Parse(dt.Rows[n]["PersonCount"].ToString());
					}
					model.Code=dt.Rows[n]["Code"].ToString();
					model.CodeName=dt.Rows[n]["CodeName"].ToString();
					model.PYM=dt.Rows[n]["PYM"].ToString();
					if(dt.Rows[n]["MaxDiscount"].ToString()!="")
					{
						// decimal.Parse uses the current culture, so the decimal separator in the
						// cell text must match it. For example, "1,5" is read differently under a
						// comma-decimal culture than under a dot-decimal one.
						model.MaxDiscount=decimal.Parse(dt.Rows[n]["MaxDiscount"].ToString());
					}
					if(dt.Rows[n]["TBFlag"].ToString()!="")
					{
						model.TBFlag=int.Parse(dt.Rows[n]["TBFlag"].ToString());
					}
					if(dt.Rows[n]["CaclType"].ToString()!="")
					{
						model.CaclType=int.Parse(dt.Rows[n]["CaclType"].ToString());
					}
					model.MarkType=dt.Rows[n]["MarkType"].ToString();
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
		public DataTable ListToDataTable(List<EVBEVO.Model.CY_Product> modelList)
		{
			// With a null or empty list, the table comes back with no columns at all, not as an
			// empty table with the schema.
			DataTable dt = new DataTable();
			if (modelList != null && modelList.Count > 0)
			{
				// Columns are added without a type, so every value is stored as text.
				dt.Columns.Add("ID");
				dt.Columns.Add("CFPrint1");
				dt.Columns.Add("CFPrint2");
				dt.Columns.Add("CFprint3");
				dt.Columns.Add("CFPrint4");
				dt.Columns.Add("CFZDPrint");
				dt.Columns.Add("ZCPrint");
				dt.Columns.Add("PCPrint");
				dt.Columns.Add("LimiTime");
				dt.Columns.Add("Marker");
				dt.Columns.Add("Pic");
				dt.Columns.Add("LBCode");
				dt.Columns.Add("Remark");
				dt.Columns.Add("Memo");
				dt.Columns.Add("goodsid");
				dt.Columns.Add("PersonCount");
				dt.Columns.Add("Code");
				dt.Columns.Add("CodeName");
				dt.Columns.Add("PYM");
				dt.Columns.Add("MaxDiscount");
				dt.Columns.Add("TBFlag");
				dt.Columns.Add("CaclType");
				dt.Columns.Add("MarkType");
				foreach (EVBEVO.Model.CY_Product model in modelList)
				{
					DataRow dr = dt.NewRow();
					// Values are written with Convert.ToString under the current culture, the same
					// culture DataTableToList parses with. A table built here therefore reads back
					// into the same properties on the same settings.
					dr["ID"]=Convert.ToString(model.ID);
					dr["CFPrint1"]=Convert.ToString(model.CFPrint1);
					dr["CFPrint2"]=Convert.ToString(model.CFPrint2);
					dr["CFprint3"]=Convert.ToString(model.CFprint3);
					dr["CFPrint4"]=Convert.ToString(model.CFPrint4);
					dr["CFZDPrint"]=Convert.ToString(model.CFZDPrint);
					dr["ZCPrint"]=Convert.ToString(model.ZCPrint);
					dr["PCPrint"]=Convert.ToString(model.PCPrint);
					dr["LimiTime"]=Convert.ToString(model.LimiTime);
					dr["Marker"]=Convert.ToString(model.Marker);
					dr["Pic"]=Convert.ToString(model.Pic);
					dr["LBCode"]=Convert.ToString(model.LBCode);
					dr["Remark"]=Convert.ToString(model.Remark);
					dr["Memo"]=Convert.ToString(model.Memo);
					dr["goodsid"]=Convert.ToString(model.goodsid);
					dr["PersonCount"]=Convert.ToString(model.PersonCount);
					dr["Code"]=Convert.ToString(model.Code);
					dr["CodeName"]=Convert.ToString(model.CodeName);
					dr["PYM"]=Convert.ToString(model.PYM);
					dr["MaxDiscount"]=Convert.ToString(model.MaxDiscount);
					dr["TBFlag"]=Convert.ToString(model.TBFlag);
					dr["CaclType"]=Convert.ToString(model.CaclType);
					dr["MarkType"]=Convert.ToString(model.MarkType);
					dt.Rows.Add(dr);
				}
			}
			return dt;
		}

        #endregion  BasicMethod
        #region  ExtensionMethod

		public int  GetRecordCount(string strWhere)
		{
			return dal.GetRecordCount(strWhere);
		}

        public DataSet GetProductByLeiBie(string liebieId)
        {
            // The data-layer method is spelled GetProductByLieBie while this wrapper is
            // GetProductByLeiBie. A search for one name will not find the other.
            return dal.GetProductByLieBie(liebieId);
        }
        public DataSet GetProductByStrWhere(string strWhere)
        {
            return dal.GetProductByStrWhere(strWhere);
        }
        public DataSet GetDish(string smallCode)
        {
            return dal.GetDish(smallCode);
        }

        public DataSet GetProductListByLieBie(string liebieId)
        {
            return dal.GetProductListByLieBie(liebieId);
        }
        public DataTable GetTCList()
        {
            return dal.GetTCList();
        }
        public DataTable GetProductListByWhere(string strWhere)
        {
            return dal.GetProductListByWhere(strWhere);
        }
        public DataTable GetProductByInput(string strWhere) {
               return dal.GetProductByInput(strWhere);
        }
        public DataTable GetProductBySmallCode(string smallCode)
        {
            return dal.GetProductBySmallCode(smallCode);
        }
        /// <summary>
        /// The result is the data layer's string unchanged.
        /// </summary>
        public string getMaxCode(string lbcode) {
            return dal.getMaxCode(lbcode);
        }

        public void SetISDis(long id, int bz) {
            // No result is returned to the caller.
            dal.SetISDis(id, bz);
        }
#endregion ExtensionMethod
    }
}
