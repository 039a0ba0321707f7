/*
 * Maps between SQLite tables and classes by reflection: a table takes its class's name and its
 * columns take the class's public field names, with the primary key marked by ColumnAttribute.
 * Select reads a whole table into a typed list and reports the column names, which Update uses to
 * write a row back by key. FromDb and ToDb convert bools and arrays on the way in and out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Jalrinor.Datas.Sqlites.Orm.Attributes
{
	/// <summary>
	/// 表的列, IsPrimaryKey标记主键.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class ColumnAttribute : Attribute
	{
		public bool IsPrimaryKey;
	}
}

namespace Jalrinor.Datas.Sqlites.YxSqlite
{
	using Jalrinor.Datas.Sqlites.Orm.Attributes;

	/// <summary>
	/// Sqlite数据库: 表名即类名, 列名即公有字段名.
	/// </summary>
	public static class YxSqliteHelper
	{
		public static string GetConnectionString(string dbName)
		{
			// The database file sits in Application.persistentDataPath under the given name.
			return "Data Source=" + Path.Combine(Application.persistentDataPath, dbName) + ";Version=3";
		}

		public static SqliteConnection Open(string dbName)
		{
			// CreateDirectory does nothing when the folder already exists.
			Directory.CreateDirectory(Application.persistentDataPath);
			SqliteConnection connection = new SqliteConnection(GetConnectionString(dbName));
			connection.Open();
			return connection;
		}

		public static void Execute(SqliteConnection connection, string sql)
		{
			// The statement runs in its own transaction, which is committed only if
			// ExecuteNonQuery returns without throwing.
			using (SqliteTransaction transaction = connection.BeginTransaction())
			using (SqliteCommand command = new SqliteCommand(sql, connection, transaction))
			{
				command.ExecuteNonQuery();
				transaction.Commit();
			}
		}

		public static List<string> Tables(SqliteConnection connection)
		{
			List<string> tables = new List<string>();
			using (SqliteCommand command = new SqliteCommand("SELECT name FROM sqlite_master WHERE type='table'", connection))
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					tables.Add(reader.GetString(0));
				}
			}
			return tables;
		}

		/// <summary>
		/// 读整张表, 按列名填入同名字段; columns得到表的列名.
		/// </summary>
		public static IList Select(SqliteConnection connection, Type type, out string[] columns)
		{
			// Builds a List of the runtime type, so callers can cast the result to List<T>.
			IList rows = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
			using (SqliteCommand command = new SqliteCommand("SELECT * FROM " + type.Name + " ORDER BY rowid", connection))
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				columns = new string[reader.FieldCount];
				for (int i = 0; i < columns.Length; i++)
				{
					columns[i] = reader.GetName(i);
				}
				while (reader.Read())
				{
					object row = Activator.CreateInstance(type);
					for (int i = 0; i < columns.Length; i++)
					{
						// Columns with no matching public field, and NULL cells, are skipped, so
						// those fields keep the values the parameterless constructor gave them.
						FieldInfo field = type.GetField(columns[i]);
						if (field != null && !reader.IsDBNull(i))
						{
							field.SetValue(row, FromDb(reader.GetValue(i), field.FieldType));
						}
					}
					rows.Add(row);
				}
			}
			return rows;
		}

		/// <summary>
		/// 按主键写回一行的各列.
		/// </summary>
		public static void Update(SqliteConnection connection, object row, string[] columns)
		{
			Type type = row.GetType();
			FieldInfo key = GetKey(type);
			List<string> sets = new List<string>();
			using (SqliteCommand command = new SqliteCommand(connection))
			{
				foreach (string column in columns)
				{
					FieldInfo field = type.GetField(column);
					// The key column is left out of SET and used only in WHERE.
					if (field != null && field != key)
					{
						sets.Add(column + "=@" + column);
						command.Parameters.AddWithValue("@" + column, ToDb(field.GetValue(row)));
					}
				}
				command.Parameters.AddWithValue("@pk", key.GetValue(row));
				// Table and column names go into the SQL text directly; only values travel as
				// parameters.
				command.CommandText = "UPDATE " + type.Name + " SET " + string.Join(",", sets.ToArray()) + " WHERE " + key.Name + "=@pk";
				command.ExecuteNonQuery();
			}
		}

		public static FieldInfo GetKey(Type type)
		{
			foreach (FieldInfo field in type.GetFields())
			{
				ColumnAttribute column = (ColumnAttribute)Attribute.GetCustomAttribute(field, typeof(ColumnAttribute));
				if (column != null && column.IsPrimaryKey)
				{
					return field;
				}
			}
			// Returns null when no field is marked as the primary key.
			return null;
		}

		private static object FromDb(object value, Type type)
		{
			if (type == typeof(bool))
			{
				// SQLite has no bool type, so any nonzero integer reads as true.
				return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
			}
			if (type.IsArray)
			{
				string text = Convert.ToString(value, CultureInfo.InvariantCulture);
				// Arrays are stored as comma-separated text: "1,2,3" read into an int[] gives {1,
				// 2, 3}, and an empty string gives an empty array.
				string[] parts = text.Length == 0 ? new string[0] : text.Split(',');
				Array array = Array.CreateInstance(type.GetElementType(), parts.Length);
				for (int i = 0; i < parts.Length; i++)
				{
					array.SetValue(Convert.ChangeType(parts[i], type.GetElementType(), CultureInfo.InvariantCulture), i);
				}
				return array;
			}
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		private static object ToDb(object value)
		{
			// The inverse of FromDb: true becomes 1, {1, 2, 3} becomes "1,2,3", and null becomes
			// DBNull.
			if (value is bool)
			{
				return (bool)value ? 1 : 0;
			}
			if (value is Array)
			{
				List<string> parts = new List<string>();
				foreach (object o in (Array)value)
				{
					parts.Add(Convert.ToString(o, CultureInfo.InvariantCulture));
				}
				return string.Join(",", parts.ToArray());
			}
			return value ?? DBNull.Value;
		}
	}
}
