/*
 * Static PostgreSQL gateway for the DAL classes. Each call reads the connection string, opens its
 * own connection, binds the given values as positional parameters and disposes the connection
 * before returning. Only ExecuteSqlTran groups statements, and it takes finished SQL text with no
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;
using EVBEVO.Common;
namespace EVBEVO.DAL
{
	/// <summary>
	/// 数据访问基础类：PostgreSQL代替SQL Server，SQL中的值用位置参数$1、$2…传入
	/// </summary>
	public static class DbHelperSQL
	{
		/// <summary>
		/// 数据库连接字符串，来自调用方App.config的ConnectionString
		/// </summary>
		public static string connectionString
		{
			// Read from appSettings on every access; a missing key yields null.
			get { return ConfigHelper.GetConfigString("ConnectionString"); }
		}

		private static NpgsqlCommand Command(NpgsqlConnection connection, string SQLString, object[] values)
		{
			NpgsqlCommand cmd = new NpgsqlCommand(SQLString, connection);
			foreach (object value in values)
			{
				// The parameters have no names, so Npgsql binds them to $1, $2… in list order. A
				// null value is sent as a database null.
				cmd.Parameters.Add(new NpgsqlParameter { Value = value ?? DBNull.Value });
			}
			return cmd;
		}

		/// <summary>
		/// 执行查询语句，返回DataSet
		/// </summary>
		public static DataSet Query(string SQLString, params object[] values)
		{
			using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
			{
				DataSet ds = new DataSet();
				// Fill opens and closes the connection itself, and fills a table named "ds" that
				// callers reach as Tables[0].
				new NpgsqlDataAdapter(Command(connection, SQLString, values)).Fill(ds, "ds");
				return ds;
			}
		}

		/// <summary>
		/// 执行SQL语句，返回影响的记录数
		/// </summary>
		public static int ExecuteSql(string SQLString, params object[] values)
		{
			using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
			{
				connection.Open();
				return Command(connection, SQLString, values).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 执行一条计算查询结果语句，返回查询结果（没有时为null）
		/// </summary>
		public static object GetSingle(string SQLString, params object[] values)
		{
			using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
			{
				connection.Open();
				object obj = Command(connection, SQLString, values).ExecuteScalar();
				// ExecuteScalar yields null when no row comes back and DBNull for a null value;
				// this method returns null for both.
				return obj == DBNull.Value ? null : obj;
			}
		}

		/// <summary>
		/// 执行多条SQL语句，实现数据库事务，返回影响的记录数
		/// </summary>
		public static int ExecuteSqlTran(List<string> SQLStringList)
		{
			using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
			{
				connection.Open();
				using (NpgsqlTransaction tx = connection.BeginTransaction())
				{
					int count = 0;
					foreach (string SQLString in SQLStringList)
					{
						// Statements run in list order inside the transaction and their row counts
						// are summed. An exception leaves the loop before Commit, so none of the
						// statements is committed.
						count += new NpgsqlCommand(SQLString, connection, tx).ExecuteNonQuery();
					}
					tx.Commit();
					return count;
				}
			}
		}
	}
}
