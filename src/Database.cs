using System;
using System.Reflection;
using Microsoft.Data.Sqlite;

using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Database
{
	public class Registry
	{
		// connection string of the cluster's database; a host program may set it
		public static String DefaultDatabase = "Data Source=peldebex.db";
	}

	public class Access : IDisposable
	{
		private SqliteConnection connection;

		public static Access NewAccess(String connectionString)
		{
			Access access = new Access();
			access.connection = new SqliteConnection(connectionString);
			access.connection.Open();
			return access;
		}

		// runs a SELECT whose one parameter is named @value
		public SqliteDataReader Select(String sql, Object value)
		{
			SqliteCommand command = connection.CreateCommand();
			command.CommandText = sql;
			command.Parameters.AddWithValue("@value", value);
			return command.ExecuteReader();
		}

		public void Dispose()
		{
			connection.Dispose();
		}
	}

	public class UserOps
	{
		public static UserShort UserFromEmailAddress(Access dba, String emailAddress)
		{
			using (SqliteDataReader reader = dba.Select("SELECT Id FROM User WHERE EmailAddress = @value", emailAddress))
			{
				if (!reader.Read()) return null;
				UserShort us = new UserShort();
				us.Id = reader.GetInt64(0);
				return us;
			}
		}
	}

	public class EntityDao<T> where T : new()
	{
		// reads the row of the table named after T, filling T's public properties from the columns of the same names
		public static T Read(Access dba, long id)
		{
			using (SqliteDataReader reader = dba.Select("SELECT * FROM " + typeof(T).Name + " WHERE Id = @value", id))
			{
				if (!reader.Read()) return default(T);
				T entity = new T();
				for (int i = 0; i < reader.FieldCount; i++)
				{
					PropertyInfo property = typeof(T).GetProperty(reader.GetName(i));
					if (property != null) property.SetValue(entity, reader.IsDBNull(i) ? null : Convert.ChangeType(reader.GetValue(i), property.PropertyType));
				}
				return entity;
			}
		}
	}
}
