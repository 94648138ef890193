// Stand-in for SQL Server Management Objects (SMO): the package cannot be restored for net48 here.
// Only the members that CashStar.DataAccess.SqlManagement calls. Database.Refresh reads the tables and
// columns of the named database through the given connection with plain INFORMATION_SCHEMA queries.
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        public ServerConnection(SqlConnection sqlConnection) { SqlConnectionObject = sqlConnection; }

        public SqlConnection SqlConnectionObject { get; }
    }
}

namespace Microsoft.SqlServer.Management.Smo
{
    using Microsoft.SqlServer.Management.Common;

    public class Server
    {
        public Server(ServerConnection serverConnection) { ConnectionContext = serverConnection; }

        public ServerConnection ConnectionContext { get; }
    }

    public class Database
    {
        private readonly List<Table> tables = new List<Table>();

        public Database(Server server, string name) { Parent = server; Name = name; }

        public Server Parent { get; }

        public string Name { get; }

        /// <summary>
        /// Tables stays empty until Refresh is called in this stub, unlike SMO, which loads the
        /// collection when it is first read.
        /// </summary>
        public IEnumerable<Table> Tables => tables;

        public void Refresh()
        {
            tables.Clear();
            var byName = new Dictionary<string, Table>();
            string prefix = "[" + Name.Replace("]", "]]") + "].INFORMATION_SCHEMA.";
            Query(prefix + "TABLES WHERE TABLE_TYPE = 'BASE TABLE' ORDER BY TABLE_SCHEMA, TABLE_NAME", r =>
            {
                var table = new Table(r.GetString(0), r.GetString(1));
                byName[table.Schema + "." + table.Name] = table;
                tables.Add(table);
            });
            var keys = new HashSet<string>();
            Query(prefix + "KEY_COLUMN_USAGE k JOIN " + prefix + "TABLE_CONSTRAINTS c ON c.CONSTRAINT_SCHEMA = k.CONSTRAINT_SCHEMA AND c.CONSTRAINT_NAME = k.CONSTRAINT_NAME WHERE c.CONSTRAINT_TYPE = 'PRIMARY KEY'",
                r => keys.Add(r.GetString(0) + "." + r.GetString(1) + "." + r.GetString(2)), "k.TABLE_SCHEMA, k.TABLE_NAME, k.COLUMN_NAME");
            Query(prefix + "COLUMNS ORDER BY TABLE_SCHEMA, TABLE_NAME, ORDINAL_POSITION", r =>
            {
                if (!byName.TryGetValue(r.GetString(0) + "." + r.GetString(1), out Table table)) return;
                var column = new Column(r.GetString(2), new DataType(r.GetString(3), r.IsDBNull(4) ? 0 : System.Convert.ToInt32(r.GetValue(4)), r.IsDBNull(5) ? 0 : System.Convert.ToInt32(r.GetValue(5)), r.IsDBNull(6) ? 0 : System.Convert.ToInt32(r.GetValue(6))));
                column.InPrimaryKey = keys.Contains(table.Schema + "." + table.Name + "." + column.Name);
                table.Columns.Add(column);
            }, "TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE");
        }

        private void Query(string from, System.Action<SqlDataReader> row, string columns = "TABLE_SCHEMA, TABLE_NAME")
        {
            using (var cmd = new SqlCommand("SELECT " + columns + " FROM " + from, Parent.ConnectionContext.SqlConnectionObject))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read()) row(reader);
            }
        }
    }

    public class Table
    {
        public Table(string schema, string name) { Schema = schema; Name = name; }

        public string Schema { get; }

        public string Name { get; }

        public ColumnCollection Columns { get; } = new ColumnCollection();
    }

    public class ColumnCollection : IEnumerable
    {
        private readonly List<Column> columns = new List<Column>();

        public int Count => columns.Count;

        public Column this[int index] => columns[index];

        internal void Add(Column column) => columns.Add(column);

        public IEnumerator GetEnumerator() => columns.GetEnumerator();
    }

    public class Column
    {
        public Column(string name, DataType dataType) { Name = name; DataType = dataType; }

        public string Name { get; }

        public DataType DataType { get; }

        public bool InPrimaryKey { get; internal set; }

        /// <summary>
        /// Always false in this stub, unlike SMO, which reports whether the column has a full-text
        /// index.
        /// </summary>
        public bool IsFullTextIndexed => false;

        /// <summary>
        /// Always false in this stub, unlike SMO, which reports whether the column is declared
        /// sparse.
        /// </summary>
        public bool IsSparse => false;
    }

    public class DataType
    {
        public DataType(string name, int maximumLength, int numericPrecision, int numericScale) { Name = name; MaximumLength = maximumLength; NumericPrecision = numericPrecision; NumericScale = numericScale; }

        public string Name { get; }

        /// <summary>The maximum length in characters.</summary>
        public int MaximumLength { get; }

        public int NumericPrecision { get; }

        public int NumericScale { get; }
    }
}
