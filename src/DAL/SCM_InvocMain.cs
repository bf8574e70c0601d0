/*
 * Purchase invoice access keyed by the string BillNo, which Insert writes itself instead of
 * leaving it to the database.
 */
namespace EVBEVO.DAL
{
	/// <summary>
	/// 数据访问类:SCM_InvocMain（采购发票，主键BillNo）
	/// </summary>
	public class SCM_InvocMain : BaseDAL<EVBEVO.Model.SCM_InvocMain>
	{
		public SCM_InvocMain() : base("SCM_InvocMain")
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(EVBEVO.Model.SCM_InvocMain model)
		{
			// True when the returning clause gave back the BillNo, that is, when a row was
			// inserted.
			return Insert(model) != null;
		}
		#endregion  BasicMethod
	}
}
