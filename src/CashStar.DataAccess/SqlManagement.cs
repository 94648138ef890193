/*
 * Generates versioned Get-by-key, List, Delete, Insert and Update stored procedures for one table
 * by reading its columns through SMO and assembling T-SQL text. CreateStoredProcedures opens one
 * connection, finds the table by schema and name, builds the key WHERE clause and key parameter
 * declarations from the primary-key columns, and hands them with the column collection to each
 * private builder. Each builder first drops a procedure of the same name if one exists, then runs
 * CREATE PROCEDURE as a second command, so running again replaces the procedures. Names carry a
 * _v{version} suffix, for example DeleteOrder_v1 for a table named Order.
 */
using System;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Collections.Generic;


namespace CashStar.DataAccess
{
    public class SqlManagement
    {
        /// <summary>
        /// Must be set before CreateStoredProcedures is called; that method opens its own
        /// connection from this value and disposes it when it finishes or throws.
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Uses version 1, so every generated procedure name ends in _v1.
        /// </summary>
        public void CreateStoredProcedures(string databaseName, string tableName, string schema)
        {
            CreateStoredProcedures(databaseName, tableName, schema, 1);
        }

        /// <summary>
        /// When the table has no primary key, the Get-by-key and Delete procedures are not created,
        /// Update only drops any existing procedure, and Insert is created without the identity
        /// lookup; List and Insert are always attempted.
        /// </summary>
        public void CreateStoredProcedures(string databaseName, string tableName, string schema, short version)
        {
            SqlConnection conn = null;
            try
            {
                conn = new SqlConnection(ConnectionString);
                conn.Open();
                // SMO works over the already open connection through ServerConnection, and Refresh
                // loads the database metadata so Tables and Columns can be read.
                Database database = new Database(new Server(new ServerConnection(conn)), databaseName);
                database.Refresh();
                ColumnCollection fieldCollection = null;

                // The comparison is an exact, case-sensitive string match on both table name and
                // schema; fieldCollection stays null when nothing matches.
                foreach (Table table in database.Tables)
                {
                    if (table.Name == tableName && table.Schema == schema)
                    {
                        fieldCollection = table.Columns;
                    }

                }

                if (fieldCollection == null)
                {
                    // Thrown inside the try, so the finally block still disposes the connection.
                    throw new ArgumentException(string.Format("Table [{0}].[{1}] was not found in database {2}.", schema, tableName, databaseName));
                }

                // Deferred LINQ query: it is evaluated again at each use below (Count, foreach,
                // First, Select), always yielding the primary-key columns in table order.
                var keyFields = fieldCollection.Cast<Column>().Where(fld => fld.InPrimaryKey);
                // Columns usable as optional List filters: everything except key columns,
                // full-text indexed or sparse columns, and uniqueidentifier, text and ntext
                // columns.
                var filterFields = fieldCollection.Cast<Column>().Where(fld => fld.InPrimaryKey == false && fld.IsFullTextIndexed == false && fld.IsSparse == false && fld.DataType.Name != "uniqueidentifier" && fld.DataType.Name != "text" && fld.DataType.Name != "ntext");
                string keyFieldWhereClause = string.Empty;
                string keyFieldDeclaration = string.Empty;

                if (keyFields != null && keyFields.Count() > 0)
                {
                    // For key columns Id and Code this gives "Id = @Id AND Code = @Code"; the
                    // parameter names match the declarations built below.
                    keyFieldWhereClause = string.Join(" AND ", keyFields.Select(fld => string.Format("{0} = @{0}", fld.Name)));

                    // Builds a comma-separated parameter list, for example "@Id int, @Code
                    // nvarchar(50)"; the comma is added only once the string already holds a
                    // declaration.
                    foreach (Column keyField in keyFields)
                    {
                        if (!string.IsNullOrEmpty(keyFieldDeclaration))
                        {
                            keyFieldDeclaration += ", ";
                        }

                        // Matches char, varchar, nchar and nvarchar, which need a length; all
                        // other types go through TypeName.
                        if (keyField.DataType.Name.Contains("char"))
                        {
                            keyFieldDeclaration += string.Format("@{0} {1}({2})", keyField.Name, keyField.DataType.Name, MaximumLength(keyField.DataType));
                        }
                        else
                        {
                            keyFieldDeclaration += string.Format("@{0} {1}", keyField.Name, TypeName(keyField.DataType));
                        }
                    }

                    // Only the first key column's name is passed as keyFieldName, while the
                    // declaration and WHERE clause cover every key column.
                    CreateGetStoredProcedure(conn, schema, tableName, version, keyFields.First().Name, keyFieldDeclaration, keyFieldWhereClause, fieldCollection);
                }
                // Created even with no filter columns; the procedure then has no parameters and no
                // WHERE clause and returns every row.
                CreateListStoredProcedure(conn, schema, tableName, version, fieldCollection, filterFields.ToList());
                if (!string.IsNullOrEmpty(keyFieldWhereClause))
                {
                    CreateDeleteProcedure(conn, schema, tableName, version, keyFieldDeclaration, keyFieldWhereClause);
                }
                // FirstOrDefault gives null when there is no key, which makes the Insert builder
                // omit the SCOPE_IDENTITY lookup and final SELECT.
                CreateInsertStoredProcedure(conn, schema, tableName, version, keyFields.Select(fld => fld.Name).FirstOrDefault(), fieldCollection);
                // Called even without a key; the builder then drops any existing Update procedure
                // and skips the CREATE.
                CreateUpdateStoredProcedure(conn, schema, tableName, version, keyFieldDeclaration, keyFieldWhereClause, fieldCollection);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }

        }

        private void CreateDeleteProcedure(SqlConnection conn, string schema, string tableName, short version, string keyFieldDeclaration, string keyFieldWhereClause)
        {
            SqlCommand cmd = null;
            try
            {
                string procedureName = string.Format("Delete{0}_v{1}", tableName, version);
                StringBuilder sb = new StringBuilder();
                // Looks the procedure up in INFORMATION_SCHEMA.ROUTINES by schema and name so the
                // DROP runs only when it exists and a first run does not fail.
                sb.Append("if exists(select ROUTINE_NAME from INFORMATION_SCHEMA.ROUTINES ");
                sb.Append(" WHERE ROUTINE_SCHEMA = '");
                sb.Append(schema);
                sb.Append("' AND ROUTINE_NAME = '");
                sb.Append(procedureName);
                sb.Append("')\r\nBEGIN\r\nDROP PROCEDURE [");
                sb.Append(schema);
                sb.Append("].");
                sb.Append(procedureName);
                sb.Append("\r\nEND\r\n");

                // The DROP runs as its own command because CREATE PROCEDURE must be the first
                // statement in its batch; the first command is disposed here and the finally block
                // disposes the second.
                cmd = new SqlCommand(sb.ToString(), conn);
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                sb = new StringBuilder();
                sb.Append("CREATE PROCEDURE [");
                sb.Append(schema);
                sb.Append("].");
                sb.Append(procedureName);
                sb.Append("\r\n");
                sb.Append(keyFieldDeclaration);
                sb.Append("\r\nAS\r\n");
                sb.Append("DELETE [");
                sb.Append(schema);
                sb.Append("].[");
                sb.Append(tableName);
                sb.Append("]\r\nWHERE ");
                sb.Append(keyFieldWhereClause);
                sb.Append("\r\n");

                cmd = new SqlCommand(sb.ToString(), conn);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Produces a procedure that takes every key column as a parameter and selects all columns,
        /// by name and in table order, from the rows matching all keys.
        /// </summary>
        private void CreateGetStoredProcedure(SqlConnection conn, string schema, string tableName, short version, string keyFieldName, string keyFieldDeclaration, string keyFieldWhereClause, ColumnCollection fields)
        {
            StringBuilder sb = null;
            SqlCommand cmd = null;
            try
            {
                string procedureName = string.Format("Get{0}ById_v{1}", tableName, version);
                sb = new StringBuilder();
                sb.Append("if exists(select ROUTINE_NAME from INFORMATION_SCHEMA.ROUTINES ");
                sb.Append(" WHERE ROUTINE_SCHEMA = '");
                sb.Append(schema);
                sb.Append("' AND ROUTINE_NAME = '");
                sb.Append(procedureName);
                sb.Append("')\r\nBEGIN\r\n");
                sb.Append("DROP PROCEDURE [");
                sb.Append(schema);
                sb.Append("].");
                sb.Append(procedureName);
                sb.Append("\r\nEND\r\n");

                cmd = new SqlCommand(sb.ToString(), conn);
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                sb = new StringBuilder();
                sb.Append("CREATE PROCEDURE [");
                sb.Append(schema);
                sb.Append("].");
                sb.Append(procedureName);
                sb.Append("\r\n");
                sb.Append(keyFieldDeclaration);
                sb.Append("\r\nAS\r\n");
                sb.Append("SELECT ");

                // Bracketed column list, for example "[Id] , [Name] "; the comma goes before each
                // column after the first.
                for (short i = 0; i < fields.Count; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append("[");
                    sb.Append(fields[i].Name);
                    sb.Append("] ");
                }

                sb.Append("\r\nFROM [");
                sb.Append(schema);
                sb.Append("].[");
                sb.Append(tableName);
                sb.Append("]\r\nWHERE ");
                sb.Append(keyFieldWhereClause);
                sb.Append("\r\n");

                cmd = new SqlCommand(sb.ToString(), conn);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
        }

        private void CreateInsertStoredProcedure(SqlConnection conn, string schema, string tableName, short version, string keyFieldName, ColumnCollection fields)
        {
            StringBuilder sb = null;
            SqlCommand cmd = null;
            try
            {
                string procedureName = string.Format("Insert{0}_v{1}", tableName, version);
                sb = new StringBuilder();
                sb.Append("if exists(select ROUTINE_NAME from INFORMATION_SCHEMA.ROUTINES ");
                sb.Append(" WHERE ROUTINE_SCHEMA = '");
                sb.Append(schema);
                sb.Append("' AND ROUTINE_NAME = '");
                sb.Append(procedureName);
                sb.Append("')\r\nBEGIN\r\nDROP PROCEDURE ");
                sb.Append(schema);
                sb.Append(".");
                sb.Append(procedureName);
                sb.Append("\r\nEND\r\n");

                cmd = new SqlCommand(sb.ToString(), conn);
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                // With no columns only the DROP runs and no procedure is created.
                if (fields.Count > 0)
                {
                    sb = new StringBuilder();
                    sb.Append("CREATE PROCEDURE [");
                    sb.Append(schema);
                    sb.Append("].");
                    sb.Append(procedureName);
                    sb.Append("\r\n");

                    var secondPartSb = new StringBuilder();

                    // A single pass splits columns: non-key ones are appended to the parameter
                    // list in sb, key ones to the DECLARE block in secondPartSb, which is inserted
                    // after AS.
                    for (short i = 0; i < fields.Count; i++)
                    {
                        if (!fields[i].InPrimaryKey)
                        {
                            sb.Append("@");
                            sb.Append(fields[i].Name);
                            sb.Append(" ");
                            if (fields[i].DataType.Name.Contains("char"))
                            {
                                sb.Append(string.Format("{0}({1})", fields[i].DataType.Name, MaximumLength(fields[i].DataType)));
                            }
                            else
                            {
                                sb.Append(TypeName(fields[i].DataType));
                            }

                            // A comma is written only when a later non-key column exists, so key
                            // columns at the end of the table leave no trailing comma; the same
                            // test is used in the two loops below.
                            if (fields.Cast<Column>().Skip(i + 1).Any(fld => !fld.InPrimaryKey))
                            {
                                sb.Append(", ");
                            }
                        }
                        else
                        {
                           
                            // Key columns are declared as local variables rather than parameters,
                            // so callers supply only non-key values.
                            secondPartSb.Append("\r\nDECLARE @");
                            secondPartSb.Append(fields[i].Name);
                            secondPartSb.Append(" ");
                            if (fields[i].DataType.Name.Contains("char"))
                            {
                                secondPartSb.Append(string.Format("{0}({1})", fields[i].DataType.Name, MaximumLength(fields[i].DataType)));
                            }
                            else
                            {
                                secondPartSb.Append(TypeName(fields[i].DataType));
                            }
                        }
                    }

                    sb.Append("\r\nAS");
                    sb.Append(secondPartSb.ToString());
                    sb.Append("\r\nINSERT INTO [");
                    sb.Append(schema);
                    sb.Append("].[");
                    sb.Append(tableName);
                    sb.Append("]");
                    sb.Append(" (");

                    // The column list and the values list below filter and order columns the same
                    // way, so each value lines up with its column.
                    for (short i = 0; i < fields.Count; i++)
                    {
                        if (!fields[i].InPrimaryKey)
                        {
                            sb.Append("[");
                            sb.Append(fields[i].Name);
                            sb.Append("]");

                            if (fields.Cast<Column>().Skip(i + 1).Any(fld => !fld.InPrimaryKey))
                            {
                                sb.Append(", ");
                            }
                        }
                    }
                    sb.Append(")");
                    sb.Append("\r\nvalues (");
                    for (short i = 0; i < fields.Count; i++)
                    {
                        if (!fields[i].InPrimaryKey)
                        {
                            sb.Append("@");
                            sb.Append(fields[i].Name);

                            if (fields.Cast<Column>().Skip(i + 1).Any(fld => !fld.InPrimaryKey))
                            {
                                sb.Append(", ");
                            }
                        }
                    }

                    sb.Append(") ");
                    // SCOPE_IDENTITY() returns the last identity value inserted in the current
                    // scope; the SELECT then returns the inserted row as a result set.
                    if (!string.IsNullOrEmpty(keyFieldName))
                    {
                        sb.Append("\r\nselect @");
                        sb.Append(keyFieldName);
                        sb.Append(" = SCOPE_IDENTITY()\r\n");

                        sb.Append("SELECT * FROM [");
                        sb.Append(schema);
                        sb.Append("].[");
                        sb.Append(tableName);
                        sb.Append("]\r\nWHERE ");
                        sb.Append(keyFieldName);
                        sb.Append(" = @");
                        sb.Append(keyFieldName);
                    }

                    cmd = new SqlCommand(sb.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Produces a procedure with one optional parameter per filter column: a NULL parameter
        /// leaves that column unfiltered, so calling it with all NULLs returns every row.
        /// </summary>
        private void CreateListStoredProcedure(SqlConnection conn, string schema, string tableName, short version, ColumnCollection fields, List<Column> filterFields)
        {
            StringBuilder sb = null;
            SqlCommand cmd = null;
            try
            {
                string filterStatement = string.Empty;
                string filterDeclaration = string.Empty;
                if (filterFields != null && filterFields.Count > 0)
                {
                    foreach (var column in filterFields)
                    {
                        if (!string.IsNullOrEmpty(filterStatement))
                        {
                            filterStatement += " AND ";
                        }

                        // Character columns are wrapped in ISNULL on both sides, for example
                        // "ISNULL(Name, '') = ISNULL(@Name, ISNULL(Name, ''))"; with @Name NULL
                        // each side becomes ISNULL(Name, ''), so rows whose Name is NULL also
                        // match.
                        if (column.DataType.Name.Contains("char") || column.DataType.Name.Contains("text"))
                        {
                            filterStatement += string.Format("ISNULL({0}, '') = ISNULL(@{0}, ISNULL({0}, ''))", column.Name);
                        }
                        else
                        {
                            // Other types compare the column with the parameter, or with itself
                            // when the parameter is NULL, for example "Amount = ISNULL(@Amount,
                            // Amount) ".
                            filterStatement += string.Format("{0} = ISNULL(@{0}, {0}) ", column.Name);
                        }

                        if (!string.IsNullOrEmpty(filterDeclaration))
                        {
                            filterDeclaration += ", ";
                        }

                        // Declarations follow the same length and type rules as the key
                        // declarations, for example "@Name nvarchar(50), @Amount decimal(18, 2)".
                        if (column.DataType.Name.Contains("char") || column.DataType.Name.Contains("text"))
                        {
                            filterDeclaration += string.Format("@{0} {1}({2})", column.Name, column.DataType.Name, MaximumLength(column.DataType));
                        }
                        else
                        {
                            filterDeclaration += string.Format("@{0} {1}", column.Name, TypeName(column.DataType));
                        }
                    }
                }

                // Named Get{table}_v{version}, separate from the by-key Get{table}ById_v{version}
                // procedure.
                string procedureName = string.Format("Get{0}_v{1}", tableName, version);
                sb = new StringBuilder();
                sb.Append("if exists(select ROUTINE_NAME from INFORMATION_SCHEMA.ROUTINES ");
                sb.Append(" WHERE ROUTINE_SCHEMA = '");
                sb.Append(schema);
                sb.Append("' AND ROUTINE_NAME = '");
                sb.Append(procedureName);
                sb.Append("')\r\nBEGIN\r\nDROP PROCEDURE [");
                sb.Append(schema);
                sb.Append("].");
                sb.Append(procedureName);
                sb.Append("\r\nEND\r\n");

                cmd = new SqlCommand(sb.ToString(), conn);
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                sb = new StringBuilder();
                sb.Append("CREATE PROCEDURE [");
                sb.Append(schema);
                sb.Append("].");
                sb.Append(procedureName);
                sb.Append("\r\n");
                sb.Append(filterDeclaration);
                sb.Append("\r\nAS\r\nSELECT ");

                for (short i = 0; i < fields.Count; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append("[");
                    sb.Append(fields[i].Name);
                    sb.Append("] ");
                    // Each key column is followed by a constant column called keyName holding the
                    // key column's name, for example "[Id] , 'Id' AS keyName".
                    if (fields[i].InPrimaryKey)
                    {
                        sb.Append(", '");
                        sb.Append(fields[i].Name);
                        sb.Append("' AS keyName");
                    }
                }

                sb.Append("\r\nFROM [");
                sb.Append(schema);
                sb.Append("].[");
                sb.Append(tableName);
                sb.Append("] ");

                // The WHERE clause is written only when at least one filter column exists.
                if (!string.IsNullOrEmpty(filterStatement))
                {
                    sb.Append("\r\nWHERE ");
                    sb.Append(filterStatement);
                }
                sb.Append("\r\n");

                cmd = new SqlCommand(sb.ToString(), conn);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Produces a procedure that takes every column, key columns included, as a parameter, sets
        /// all non-key columns, and selects the row with the key WHERE clause.
        /// </summary>
        private void CreateUpdateStoredProcedure(SqlConnection conn, string schema, string tableName, short version, string keyFieldDeclaration, string keyFieldWhereClause, ColumnCollection fields)
        {
            StringBuilder sb = null;
            SqlCommand cmd = null;
            try
            {
                string procedureName = string.Format("Update{0}_v{1}", tableName, version);
                sb = new StringBuilder();
                sb.Append("if exists(select ROUTINE_NAME from INFORMATION_SCHEMA.ROUTINES ");
                sb.Append(" WHERE ROUTINE_SCHEMA = '");
                sb.Append(schema);
                sb.Append("' AND ROUTINE_NAME = '");
                sb.Append(procedureName);
                sb.Append("')\r\nBEGIN\r\nDROP PROCEDURE ");
                sb.Append(schema);
                sb.Append(".");
                sb.Append(procedureName);
                sb.Append("\r\nEND\r\n");

                cmd = new SqlCommand(sb.ToString(), conn);
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                // Without columns or a key WHERE clause only the DROP runs.
                if (fields.Count > 0 && !string.IsNullOrEmpty(keyFieldWhereClause))
                {
                    sb = new StringBuilder();
                    sb.Append("CREATE PROCEDURE [");
                    sb.Append(schema);
                    sb.Append("].");
                    sb.Append(procedureName);
                    sb.Append("\r\n");
                    for (short i = 0; i < fields.Count; i++)
                    {
                        sb.Append("@");
                        sb.Append(fields[i].Name);
                        sb.Append(" ");
                        if (fields[i].DataType.Name.Contains("char"))
                        {
                            sb.Append(string.Format("{0}({1})", fields[i].DataType.Name, MaximumLength(fields[i].DataType)));
                        }
                        else
                        {
                            sb.Append(TypeName(fields[i].DataType));
                        }

                        // Every column is a parameter here, so the separator depends only on
                        // position and not on key membership.
                        if (i < fields.Count - 1)
                        {
                            sb.Append(", ");
                        }
                    }

                    sb.Append("\r\nAS\r\nupdate [");
                    sb.Append(schema);
                    sb.Append("].[");
                    sb.Append(tableName);
                    sb.Append("]\r\nSET ");

                    // Key columns are left out of SET; they appear only as parameters used by the
                    // WHERE clause.
                    for (short i = 0; i < fields.Count; i++)
                    {
                        if (!fields[i].InPrimaryKey)
                        {
                            sb.Append("[");
                            sb.Append(fields[i].Name);
                            sb.Append("]=@");
                            sb.Append(fields[i].Name);

                            if (fields.Cast<Column>().Skip(i + 1).Any(fld => !fld.InPrimaryKey))
                            {
                                sb.Append(", ");
                            }
                        }
                    }

                    sb.Append("\r\nWHERE ");
                    sb.Append(keyFieldWhereClause);
                    sb.Append("\r\n");

                    cmd = new SqlCommand(sb.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
        }

        /// <summary>
        /// The length of a char type: max where SMO reports -1.
        /// </summary>
        private static string MaximumLength(DataType dataType)
        {
            // For nvarchar(50) this gives "50"; for nvarchar(max) SMO reports -1, which gives
            // "max".
            return dataType.MaximumLength == -1 ? "max" : dataType.MaximumLength.ToString();
        }

        /// <summary>
        /// The name of a type, with the precision and scale of decimal and numeric.
        /// </summary>
        private static string TypeName(DataType dataType)
        {
            // For a decimal with precision 18 and scale 2 this gives "decimal(18, 2)"; any other
            // type name is returned unchanged.
            return (dataType.Name == "decimal" || dataType.Name == "numeric") ? string.Format("{0}({1}, {2})", dataType.Name, dataType.NumericPrecision, dataType.NumericScale) : dataType.Name;
        }
    }
}
