// Stand-in for System.Data.OleDb with the Jet provider: Mono's OleDb is not implemented and Jet is Windows only.
// It hands the game's SQL to SQLite (Mono.Data.Sqlite): the connection string's Data Source names the SQLite
// file, Jet's "SELECT TOP n ..." becomes "... LIMIT n", and the ? parameters bind by position, as OleDb binds
// them. Compiled into the game, it stands before the System.Data classes of the same names.
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SqliteConnection sqlite = new SqliteConnection();
        string connectionString;

        public string ConnectionString
        {
            get { return connectionString; }
            set
            {
                DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
                jet.ConnectionString = value;
                connectionString = value;
                sqlite.ConnectionString = "Data Source=" + jet["Data Source"] + ";FailIfMissing=True";
            }
        }

        public ConnectionState State
        {
            get { return sqlite.State; }
        }

        public void Open()
        {
            sqlite.Open();
        }

        public void Close()
        {
            sqlite.Close();
        }
    }

    public class OleDbParameterCollection
    {
        internal SqliteCommand sqlite;

        public void AddWithValue(string parameterName, object value)
        {
            sqlite.Parameters.Add(new SqliteParameter { Value = value });
        }
    }

    public class OleDbCommand
    {
        internal SqliteCommand sqlite;
        public OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            Match top = Regex.Match(cmdText, @"^\s*SELECT\s+TOP\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (top.Success)
                cmdText = "SELECT " + top.Groups[2].Value + " LIMIT " + top.Groups[1].Value;
            sqlite = new SqliteCommand(cmdText, connection.sqlite);
            Parameters.sqlite = sqlite;
        }
    }

    public class OleDbDataAdapter
    {
        SqliteDataAdapter sqlite;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            sqlite = new SqliteDataAdapter(selectCommand.sqlite);
        }

        // runs the command; the rows of a query go into a table of the DataSet
        public int Fill(DataSet dataSet)
        {
            return sqlite.Fill(dataSet);
        }
    }
}
