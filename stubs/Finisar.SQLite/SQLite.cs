// Stand-in for Finisar.SQLite, the old ADO.NET provider for SQLite files, with the members that
// TalleMex calls. It hands on to Mono.Data.Sqlite (Debian: libmono-sqlite4.0-cil, libsqlite3-0),
// which takes the same connection strings ("Data Source=<file>; Version=3").
using Mono.Data.Sqlite;

namespace Finisar.SQLite
{
	public class SQLiteConnection
	{
		internal readonly SqliteConnection connection;

		public SQLiteConnection(string connectionString)
		{
			connection = new SqliteConnection(connectionString);
		}

		public void Open()
		{
			connection.Open();
		}
	}

	public class SQLiteCommand
	{
		private readonly SqliteCommand command;

		public SQLiteCommand(string commandText, SQLiteConnection connection)
		{
			command = new SqliteCommand(commandText, connection.connection);
		}

		public SQLiteDataReader ExecuteReader()
		{
			return new SQLiteDataReader(command.ExecuteReader());
		}

		public int ExecuteNonQuery()
		{
			return command.ExecuteNonQuery();
		}

		public SQLiteParameter CreateParameter()
		{
			return new SQLiteParameter(command.CreateParameter());
		}

		public SQLiteParameterCollection Parameters { get { return new SQLiteParameterCollection(command); } }
	}

	public class SQLiteParameter
	{
		internal readonly SqliteParameter parameter;
		internal SQLiteParameter(SqliteParameter parameter) { this.parameter = parameter; }
		public string ParameterName { get { return parameter.ParameterName; } set { parameter.ParameterName = value; } }
		public object Value { get { return parameter.Value; } set { parameter.Value = value; } }
	}

	public class SQLiteParameterCollection
	{
		private readonly SqliteCommand command;
		internal SQLiteParameterCollection(SqliteCommand command) { this.command = command; }

		public void Add(SQLiteParameter parameter)
		{
			command.Parameters.Add(parameter.parameter);
		}
	}

	public class SQLiteDataReader
	{
		private readonly SqliteDataReader reader;

		internal SQLiteDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public bool Read()
		{
			return reader.Read();
		}

		public int GetInt32(int i)
		{
			return reader.GetInt32(i);
		}

		public string GetString(int i)
		{
			return reader.GetString(i);
		}

		public bool IsDBNull(int i)
		{
			return reader.IsDBNull(i);
		}

		public void Close()
		{
			reader.Close();
		}
	}
}
