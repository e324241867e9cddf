// Stand-in for the Jet database engine that the MediaMonkey player keeps its library in (an .mdb
// file), and for the two client libraries TalleMex opens it with: the OLE DB provider
// (System.Data.OleDb, "Provider = Microsoft.Jet.OLEDB.4.0", used by MediaMonkeyUtils) and DAO
// (used by AudioFileInfoMM), with the members that TalleMex calls. Neither exists on Mono, so the
// .mdb file here is an SQLite database with the player's tables, opened through Mono.Data.Sqlite.
// The given Jet SQL runs as written but for "SELECT TOP n", which becomes "LIMIT n"; integers
// come back as Jet's 32-bit Long (16-bit columns, declared SMALLINT, stay short).
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Jet
{
	internal static class Engine
	{
		internal static SqliteConnection Open(string file)
		{
			if (!System.IO.File.Exists(file))
				throw new System.IO.FileNotFoundException("Could not find file '" + file + "'.", file);
			SqliteConnection connection = new SqliteConnection("Data Source=" + file);
			connection.Open();
			return connection;
		}

		internal static SqliteCommand Command(string sql, SqliteConnection connection)
		{
			Match top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s+(.*?);?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (top.Success)
				sql = "SELECT " + top.Groups[2].Value + " LIMIT " + top.Groups[1].Value;
			return new SqliteCommand(sql, connection);
		}

		internal static object Value(object value)
		{
			return value is long ? (object)checked((int)(long)value) : value;
		}
	}
}

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		private readonly string dataSource;
		internal SqliteConnection connection;

		/// <summary>Takes "Provider = Microsoft.Jet.OLEDB.4.0; ...; data source = file".</summary>
		public OleDbConnection(string connectionString)
		{
			string provider = null;
			foreach (string part in connectionString.Split(';'))
			{
				string[] pair = part.Split(new char[] { '=' }, 2);
				if (pair.Length == 2 && pair[0].Trim().ToLowerInvariant() == "provider")
					provider = pair[1].Trim();
				else if (pair.Length == 2 && pair[0].Trim().ToLowerInvariant() == "data source")
					dataSource = pair[1].Trim();
			}
			if (provider == null || !provider.StartsWith("Microsoft.Jet.OLEDB.", StringComparison.OrdinalIgnoreCase))
				throw new ArgumentException("Only the Jet OLE DB provider is available: " + provider);
		}

		public void Open()
		{
			connection = Jet.Engine.Open(dataSource);
		}

		public void Close()
		{
			if (connection != null)
				connection.Close();
			connection = null;
		}
	}

	public class OleDbCommand
	{
		private readonly SqliteCommand command;

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			command = Jet.Engine.Command(cmdText, connection.connection);
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(command.ExecuteReader());
		}

		public int ExecuteNonQuery()
		{
			return command.ExecuteNonQuery();
		}
	}

	public class OleDbDataReader
	{
		private readonly SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public object this[string name] { get { return Jet.Engine.Value(reader[name]); } }
		public bool HasRows { get { return reader.HasRows; } }

		public bool Read()
		{
			return reader.Read();
		}

		public void Close()
		{
			reader.Close();
		}
	}
}

namespace DAO
{
	public enum RecordsetTypeEnum { dbOpenSnapshot = 4 }
	public enum RecordsetOptionEnum { dbForwardOnly = 256 }
	public enum LockTypeEnum { dbReadOnly = 4 }

	public class DBEngine
	{
		public Database OpenDatabase(string Name, object Options, object ReadOnly, object Connect)
		{
			try
			{
				return new Database(Jet.Engine.Open(Name));
			}
			catch (Exception e)
			{
				throw new COMException(e.Message);
			}
		}
	}

	public class DBEngineClass : DBEngine
	{
	}

	public class Database
	{
		private readonly SqliteConnection connection;

		internal Database(SqliteConnection connection)
		{
			this.connection = connection;
		}

		public Recordset OpenRecordset(string Name, object Type, object Options, object LockEdit)
		{
			try
			{
				return new Recordset(Jet.Engine.Command(Name, connection).ExecuteReader());
			}
			catch (SqliteException e)
			{
				throw new COMException(e.Message);
			}
		}
	}

	public class Recordset
	{
		private readonly SqliteDataReader reader;
		private bool eof;

		internal Recordset(SqliteDataReader reader)
		{
			this.reader = reader;
			eof = !reader.Read();
		}

		public bool EOF { get { return eof; } }
		public Fields Fields { get { return new Fields(this); } }

		public void MoveNext()
		{
			eof = !reader.Read();
		}

		/// <summary>A field of no current record (at EOF) raises error 3021, as DAO does.</summary>
		internal object Value(string name)
		{
			if (eof)
				throw new COMException("No current record.", 3021);
			return Jet.Engine.Value(reader[name]);
		}
	}

	public class Fields
	{
		private readonly Recordset recordset;
		internal Fields(Recordset recordset) { this.recordset = recordset; }
		public Field this[object Item] { get { return new Field(recordset, Item.ToString()); } }
	}

	public class Field
	{
		private readonly Recordset recordset;
		private readonly string name;
		internal Field(Recordset recordset, string name) { this.recordset = recordset; this.name = name; }
		public object Value { get { return recordset.Value(name); } }
	}
}
