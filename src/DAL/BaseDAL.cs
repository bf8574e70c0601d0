/*
 * Generic table access that maps each public property of the model T to a same-named column and
 * treats the first property as the primary key. Each query is built as text from the table name, a
 * caller-supplied where string and positional $1, $2… placeholders, then sent through DbHelperSQL,
 * which binds the values in order. Reads return DataSets, or models through Select, First, the
 * overridable ToList and DataRowToModel. InsertSql and ToSqlText let subclasses either run an
 * insert or get its SQL text for a later transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
namespace EVBEVO.DAL
{
	/// <summary>
	/// 数据访问类共用的方法：表的列与模型的属性同名，模型的第一个属性是主键
	/// </summary>
	public abstract class BaseDAL<T> where T : class, new()
	{
		protected readonly string table;
		/// <summary>
		/// fields is read once per closed type T, and key and the column order of Insert and Update
		/// follow the order of this array.
		/// </summary>
		protected readonly PropertyInfo[] fields = typeof(T).GetProperties();
		protected BaseDAL(string tableName)
		{
			table = tableName;
		}
		protected string key
		{
			get { return fields[0].Name; }
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(object id)
		{
			// With key "ID" this counts rows matching "ID=$1", with id bound as $1.
			return Count(key + "=$1", id) > 0;
		}

		/// <summary>
		/// 增加一条数据，返回主键；空值的列取默认值
		/// </summary>
		protected object Insert(T model)
		{
			List<object> values = new List<object>();
			// The returning clause makes GetSingle hand back the key the database stored, whether
			// generated or given.
			string sql = InsertSql(model, values) + " returning " + key;
			return DbHelperSQL.GetSingle(sql, values.ToArray());
		}

		/// <summary>
		/// 增加一条数据的SQL（数字主键自增，不写；空值不写），值按顺序放入values
		/// </summary>
		protected string InsertSql(T model, List<object> values)
		{
			List<string> columns = new List<string>();
			foreach (PropertyInfo field in fields)
			{
				object value = field.GetValue(model);
				// Null properties are left out so the column default applies. A first (key)
				// property that is not a string is always left out so the database assigns it,
				// while a string key such as BillNo is written. Example: a CY_Leibie with BigCode
				// "B1", Name "x" and SmallCode null gives "insert into CY_Leibie(BigCode,Name)
				// values ($1,$2)".
				if (value == null || (field == fields[0] && !(value is string)))
				{
					continue;
				}
				columns.Add(field.Name);
				values.Add(value);
			}
			return "insert into " + table + "(" + string.Join(",", columns) + ") values ("
				+ string.Join(",", columns.Select((c, i) => "$" + (i + 1))) + ")";
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(T model)
		{
			// The key takes $1 and the other properties take $2 upward in array order, matching
			// values built from every property; for CY_Leibie this gives
			// "BigCode=$2,SmallCode=$3,Name=$4 … where ID=$1". Unlike Insert, null properties are
			// written as null.
			string set = string.Join(",", fields.Skip(1).Select((field, i) => field.Name + "=$" + (i + 2)));
			object[] values = fields.Select(field => field.GetValue(model)).ToArray();
			return DbHelperSQL.ExecuteSql("update " + table + " set " + set + " where " + key + "=$1", values) > 0;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(object id)
		{
			return DbHelperSQL.ExecuteSql("delete from " + table + " where " + key + "=$1", id) > 0;
		}

		/// <summary>
		/// 批量删除数据，主键以逗号分隔
		/// </summary>
		public bool DeleteList(string idlist)
		{
			// Comparing the key as text lets one text array match numeric and string keys alike,
			// so "12, 13" matches keys 12 and 13.
			return DbHelperSQL.ExecuteSql("delete from " + table + " where cast(" + key + " as text)=any($1)", (object)Keys(idlist)) > 0;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public T GetModel(object id)
		{
			return First(key + "=$1", id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public T DataRowToModel(DataRow row)
		{
			T model = new T();
			foreach (PropertyInfo field in fields)
			{
				// The row needs a column for every property, or the DataRow indexer throws. Extra
				// columns are ignored.
				object value = row[field.Name];
				if (field.PropertyType == typeof(string))
				{
					// A string property gets "" for a database null, since DBNull.ToString() is
					// empty.
					field.SetValue(model, value.ToString());
				}
				else if (value != DBNull.Value)
				{
					// Other types keep their default (null for nullable) on a database null;
					// otherwise the value is converted to the underlying type, for example a
					// bigint into int?.
					field.SetValue(model, Convert.ChangeType(value, Nullable.GetUnderlyingType(field.PropertyType) ?? field.PropertyType));
				}
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return Select(strWhere);
		}

		/// <summary>
		/// 获得前几行数据（Top为0时全部），filedList为空时全部列
		/// </summary>
		public DataSet GetList(int Top, string strWhere, string filedOrder, string filedList = "")
		{
			string sql = "select " + (string.IsNullOrEmpty(filedList) ? "*" : filedList) + " from " + table + Where(strWhere);
			if (!string.IsNullOrEmpty(filedOrder))
			{
				sql += " order by " + filedOrder;
			}
			// Top is bound as $1 only when it is positive; 0 or less returns every row.
			return Top > 0 ? DbHelperSQL.Query(sql + " limit $1", Top) : DbHelperSQL.Query(sql);
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			return Count(strWhere);
		}

		/// <summary>
		/// 分页获取数据列表：按orderby（为空时主键倒序）从1编号，取startIndex到endIndex
		/// </summary>
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			// Rows are numbered from 1 in the chosen order, and startIndex and endIndex are both
			// inclusive. With three rows and no order, the range 1..1 returns the row with the
			// largest key.
			string order = string.IsNullOrEmpty(orderby) ? key + " desc" : orderby;
			return DbHelperSQL.Query("select * from (select row_number() over (order by " + order + ") as Row, T.* from " + table + " T"
				+ Where(strWhere) + ") TT where TT.Row between $1 and $2", startIndex, endIndex);
		}

		#endregion  BasicMethod
		#region  共用

		protected int Count(string strWhere, params object[] values)
		{
			return Convert.ToInt32(DbHelperSQL.GetSingle("select count(1) from " + table + Where(strWhere), values));
		}

		/// <summary>
		/// 某列的最大值，没有时为""
		/// </summary>
		protected string Max(string column, string strWhere, params object[] values)
		{
			// Max over no rows or over only nulls gives null, which GetSingle passes on and
			// Convert.ToString turns into "". Text columns compare character by character, so "02"
			// beats "01".
			return Convert.ToString(DbHelperSQL.GetSingle("select max(" + column + ") from " + table + Where(strWhere), values));
		}

		protected DataSet Select(string strWhere, params object[] values)
		{
			return DbHelperSQL.Query("select * from " + table + Where(strWhere), values);
		}

		protected T First(string strWhere, params object[] values)
		{
			// Returns null when no row matches, and keeps only the first row when several match.
			return ToList(Select(strWhere, values).Tables[0]).FirstOrDefault();
		}

		/// <summary>
		/// DataTable转为对象实体列表
		/// </summary>
		protected virtual List<T> ToList(DataTable dt)
		{
			return dt.Rows.Cast<DataRow>().Select(DataRowToModel).ToList();
		}

		protected static string Where(string strWhere)
		{
			return string.IsNullOrEmpty(strWhere) ? "" : " where " + strWhere;
		}

		protected static string And(string condition, string strWhere)
		{
			// The caller's condition is wrapped in parentheses so an "or" inside it cannot bypass
			// condition: And("DelFlag=0", "a=1 or b=2") gives "DelFlag=0 and (a=1 or b=2)".
			return string.IsNullOrEmpty(strWhere) ? condition : condition + " and (" + strWhere + ")";
		}

		/// <summary>
		/// 以逗号分隔的主键，带单引号的（其中的'写成''）去掉引号
		/// </summary>
		protected static string[] Keys(string idlist)
		{
			// Each part is trimmed, then one surrounding pair of quotes is removed and '' is
			// turned back into ': "5, 'a''b'" gives "5" and "a'b". A lone "'" stays as is because
			// it is only one character long.
			return idlist.Split(',').Select(id => id.Trim()).Select(id => id.Length > 1 && id.StartsWith("'") && id.EndsWith("'")
				? id.Substring(1, id.Length - 2).Replace("''", "'") : id).ToArray();
		}

		/// <summary>
		/// 把参数$1、$2…换成加引号的值（'写成''），得到供调用方以后执行的SQL
		/// </summary>
		protected static string ToSqlText(string sql, params object[] values)
		{
			// $n is replaced by the n-th value, so a placeholder numbered past the values throws.
			// With the values (ting, tai, lsh), $3 becomes the quoted lsh.
			return Regex.Replace(sql, @"\$(\d+)", m => Quote(values[int.Parse(m.Groups[1].Value) - 1]));
		}

		private static string Quote(object value)
		{
			if (value == null)
			{
				return "null";
			}
			// A DateTime drops trailing zero fractions, and numbers use the invariant culture, so
			// decimal 12.5 prints as '12.5' whatever the local culture. Each ' inside the value is
			// doubled.
			string text = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF") : Convert.ToString(value, CultureInfo.InvariantCulture);
			return "'" + text.Replace("'", "''") + "'";
		}
		#endregion  共用
	}
}
