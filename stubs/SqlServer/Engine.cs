// SQL Server stand-in, the SQL half: runs the T-SQL that this project sends on an in-memory SQLite
// database, translated only where the two differ. Schemas are attached SQLite databases; the
// INFORMATION_SCHEMA views are tables of their own, filled from SQLite's catalog, and stored
// procedures are kept in INFORMATION_SCHEMA.ROUTINES and PARAMETERS and run when they are called.
using System.Data;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public enum ColumnType { Int, SmallInt, BigInt, NVarChar }

public class ResultSet
{
    public List<string> Names = new();
    public List<ColumnType> Types = new();
    public List<object[]> Rows = new();
}

/// <summary>What one statement gave: a result set, or the count of the rows it touched.</summary>
public record StatementResult(ResultSet Rows, int Count);

public class SqlException(int number, string message) : Exception(message)
{
    public int Number { get; } = number;
}

public class Engine
{
    private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
    private static readonly Regex StatementStart = new(@"^\s*(CREATE|INSERT|SELECT|UPDATE|DELETE|DECLARE|DROP|IF)\b", RegexOptions.IgnoreCase);
    private static readonly Regex ProcedureParameter = new(@"@(\w+)\s+(\w+)(?:\s*\(\s*(\d+|max)\s*(?:,\s*(\d+)\s*)?\))?", RegexOptions.IgnoreCase);
    private static readonly Dictionary<string, short> ManagedTypes = new(StringComparer.OrdinalIgnoreCase)
    {
        ["bigint"] = 0, ["char"] = 3, ["int"] = 8, ["nchar"] = 10, ["nvarchar"] = 12, ["smallint"] = 16, ["varchar"] = 22,
    };

    private readonly SqliteConnection db = new("Data Source=:memory:");

    public Engine()
    {
        db.Open();
        Exec("ATTACH DATABASE ':memory:' AS INFORMATION_SCHEMA");
        const string name = "nvarchar(128) COLLATE NOCASE";
        Exec($"CREATE TABLE INFORMATION_SCHEMA.TABLES (TABLE_SCHEMA {name}, TABLE_NAME {name}, TABLE_TYPE {name})");
        Exec($"CREATE TABLE INFORMATION_SCHEMA.COLUMNS (TABLE_SCHEMA {name}, TABLE_NAME {name}, COLUMN_NAME {name}, ORDINAL_POSITION int, DATA_TYPE {name}, CHARACTER_MAXIMUM_LENGTH int, NUMERIC_PRECISION int, NUMERIC_SCALE int, IS_NULLABLE varchar(3))");
        Exec($"CREATE TABLE INFORMATION_SCHEMA.TABLE_CONSTRAINTS (CONSTRAINT_SCHEMA {name}, CONSTRAINT_NAME {name}, TABLE_SCHEMA {name}, TABLE_NAME {name}, CONSTRAINT_TYPE varchar(11))");
        Exec($"CREATE TABLE INFORMATION_SCHEMA.KEY_COLUMN_USAGE (CONSTRAINT_SCHEMA {name}, CONSTRAINT_NAME {name}, TABLE_SCHEMA {name}, TABLE_NAME {name}, COLUMN_NAME {name}, ORDINAL_POSITION int)");
        Exec($"CREATE TABLE INFORMATION_SCHEMA.ROUTINES (ROUTINE_SCHEMA {name}, ROUTINE_NAME {name}, ROUTINE_TYPE varchar(9), ROUTINE_DEFINITION nvarchar(4000))");
        Exec($"CREATE TABLE INFORMATION_SCHEMA.PARAMETERS (SPECIFIC_SCHEMA {name}, SPECIFIC_NAME {name}, ORDINAL_POSITION int, PARAMETER_NAME {name}, DATA_TYPE {name}, CHARACTER_MAXIMUM_LENGTH int, NUMERIC_PRECISION int, NUMERIC_SCALE int)");
    }

    /// <summary>Runs a script: batches separated by lines that hold only GO.</summary>
    public void RunScript(string script)
    {
        foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.IgnoreCase | RegexOptions.Multiline))
        {
            if (batch.Trim().Length > 0) ExecuteBatch(batch);
        }
    }

    public List<StatementResult> ExecuteBatch(string sql)
    {
        sql = sql.Trim();
        var results = new List<StatementResult>();
        // The whole batch must be one CREATE PROCEDURE, as in SQL Server, but the body is only
        // stored here, so its syntax errors surface when the procedure runs, not when it is
        // created.
        Match create = Regex.Match(sql, @"^CREATE\s+PROC(?:EDURE)?\s+(?<name>[^\s(]+)(?<parameters>.*?)\bAS\b(?<body>.*)$", Options);
        if (create.Success)
        {
            CreateProcedure(create.Groups["name"].Value, create.Groups["parameters"].Value, create.Groups["body"].Value);
            results.Add(new StatementResult(null, 0));
            return results;
        }
        Match condition = Regex.Match(sql, @"^IF\s+EXISTS\s*\((?<query>.*)\)\s*BEGIN\b(?<then>.*)\bEND;?$", Options);
        if (condition.Success)
        {
            if (Query(condition.Groups["query"].Value, new()).Rows.Count > 0) results.AddRange(ExecuteBatch(condition.Groups["then"].Value));
            return results;
        }
        return ExecuteStatements(sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
    }

    public List<StatementResult> ExecuteProcedure(string procedureName, Dictionary<string, object> arguments)
    {
        string[] parts = procedureName.Replace("[", "").Replace("]", "").Split('.');
        string name = parts[^1];
        string schema = parts.Length > 1 ? parts[^2] : "dbo";
        var variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { ["procedure_name"] = name, ["procedure_schema"] = schema };
        if (schema.Equals("sys", StringComparison.OrdinalIgnoreCase) && name.Equals("sp_procedure_params_100_managed", StringComparison.OrdinalIgnoreCase))
        {
            return new List<StatementResult> { new(ProcedureParameters(arguments), 0) };
        }
        ResultSet routine = Query("SELECT ROUTINE_DEFINITION FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_SCHEMA = @procedure_schema AND ROUTINE_NAME = @procedure_name", variables);
        if (routine.Rows.Count == 0) throw new SqlException(2812, $"Could not find stored procedure '{procedureName}'.");
        foreach (object[] parameter in Query("SELECT PARAMETER_NAME FROM INFORMATION_SCHEMA.PARAMETERS WHERE SPECIFIC_SCHEMA = @procedure_schema AND SPECIFIC_NAME = @procedure_name", variables).Rows)
        {
            string parameterName = ((string)parameter[0]).TrimStart('@');
            // A parameter with no argument becomes null, and declared defaults are never read,
            // unlike SQL Server, which uses the default or raises error 201.
            variables[parameterName] = arguments.TryGetValue(parameterName, out object value) ? value : null;
        }
        return ExecuteStatements((string)routine.Rows[0][0], variables);
    }

    /// <summary>sys.sp_procedure_params_100_managed: the parameters of a kept procedure, as SqlCommandBuilder.DeriveParameters reads them.</summary>
    private ResultSet ProcedureParameters(Dictionary<string, object> arguments)
    {
        var variables = new Dictionary<string, object>
        {
            ["procedure_name"] = arguments.GetValueOrDefault("procedure_name"),
            ["procedure_schema"] = arguments.GetValueOrDefault("procedure_schema") ?? "dbo",
        };
        ResultSet parameters = Query("SELECT PARAMETER_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.PARAMETERS WHERE SPECIFIC_SCHEMA = @procedure_schema AND SPECIFIC_NAME = @procedure_name ORDER BY ORDINAL_POSITION", variables);
        var result = new ResultSet
        {
            Names = { "PARAMETER_NAME", "PARAMETER_TYPE", "MANAGED_DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH" },
            Types = { ColumnType.NVarChar, ColumnType.SmallInt, ColumnType.SmallInt, ColumnType.Int },
        };
        foreach (object[] row in parameters.Rows)
        {
            // Every parameter is reported as an input one, even one declared OUTPUT, unlike SQL
            // Server, which marks OUTPUT parameters as such.
            result.Rows.Add(new[] { row[0], (short)1, ManagedTypes.GetValueOrDefault((string)row[1], (short)12), row[2] });
        }
        return result;
    }

    private void CreateProcedure(string fullName, string parameterList, string body)
    {
        string[] parts = fullName.Replace("[", "").Replace("]", "").Split('.');
        var variables = new Dictionary<string, object> { ["schema"] = parts.Length > 1 ? parts[^2] : "dbo", ["name"] = parts[^1], ["body"] = body.Trim() };
        if (Query("SELECT 1 FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_SCHEMA = @schema AND ROUTINE_NAME = @name", variables).Rows.Count > 0)
        {
            throw new SqlException(2714, $"There is already an object named '{parts[^1]}' in the database.");
        }
        Run("INSERT INTO INFORMATION_SCHEMA.ROUTINES VALUES (@schema, @name, 'PROCEDURE', @body)", variables);
        int position = 0;
        foreach (Match parameter in ProcedureParameter.Matches(parameterList))
        {
            variables["position"] = ++position;
            variables["parameter"] = "@" + parameter.Groups[1].Value;
            SetType(variables, parameter.Groups[2].Value.ToLowerInvariant(), parameter.Groups[3], parameter.Groups[4]);
            Run("INSERT INTO INFORMATION_SCHEMA.PARAMETERS VALUES (@schema, @name, @position, @parameter, @type, @length, @precision, @scale)", variables);
        }
    }

    private List<StatementResult> ExecuteStatements(string sql, Dictionary<string, object> variables)
    {
        var statements = new List<string>();
        foreach (string line in sql.Replace("\r\n", "\n").Split('\n'))
        {
            string text = line.Trim();
            if (text.Length == 0 || text.StartsWith("--")) continue;
            // A new statement starts only on a line beginning with a StatementStart keyword, so
            // two statements on one line run as one, though T-SQL needs no line break between
            // them.
            if (statements.Count == 0 || StatementStart.IsMatch(text)) statements.Add(text);
            else statements[^1] += "\n" + text;
        }
        var results = new List<StatementResult>();
        foreach (string statement in statements)
        {
            results.Add(ExecuteStatement(statement.TrimEnd(';'), variables));
        }
        return results;
    }

    private StatementResult ExecuteStatement(string statement, Dictionary<string, object> variables)
    {
        Match match;
        if ((match = Regex.Match(statement, @"^DECLARE\s+@(\w+)", Options)).Success)
        {
            // The declared type and any initializer are ignored and the variable starts as null,
            // unlike SQL Server, which assigns DECLARE @x int = 5.
            variables[match.Groups[1].Value] = null;
            return new StatementResult(null, -1);
        }
        if ((match = Regex.Match(statement, @"^SELECT\s+@(\w+)\s*=(.*)$", Options)).Success)
        {
            ResultSet value = Query("SELECT " + match.Groups[2].Value, variables);
            // The first row's value is kept and no rows give null, unlike SQL Server, which keeps
            // the last row's value and leaves the variable unchanged when no row comes back.
            variables[match.Groups[1].Value] = value.Rows.Count > 0 ? value.Rows[0][0] : null;
            return new StatementResult(null, value.Rows.Count);
        }
        if ((match = Regex.Match(statement, @"^CREATE\s+SCHEMA\s+\[?(\w+)\]?$", Options)).Success)
        {
            Run($"ATTACH DATABASE ':memory:' AS [{match.Groups[1].Value}]");
            return new StatementResult(null, -1);
        }
        if ((match = Regex.Match(statement, @"^DROP\s+PROC(?:EDURE)?\s+(\S+)$", Options)).Success)
        {
            string[] parts = match.Groups[1].Value.Replace("[", "").Replace("]", "").Split('.');
            var names = new Dictionary<string, object> { ["schema"] = parts.Length > 1 ? parts[^2] : "dbo", ["name"] = parts[^1] };
            if (Run("DELETE FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_SCHEMA = @schema AND ROUTINE_NAME = @name", names) == 0)
            {
                throw new SqlException(3701, $"Cannot drop the procedure '{match.Groups[1].Value}', because it does not exist or you do not have permission.");
            }
            Run("DELETE FROM INFORMATION_SCHEMA.PARAMETERS WHERE SPECIFIC_SCHEMA = @schema AND SPECIFIC_NAME = @name", names);
            return new StatementResult(null, -1);
        }
        if (Regex.IsMatch(statement, @"^SELECT\b", Options))
        {
            return new StatementResult(Query(statement, variables), 0);
        }
        return new StatementResult(null, Run(statement, variables));
    }

    /// <summary>T-SQL to SQLite, only where the two differ.</summary>
    private string Translate(string sql)
    {
        sql = Regex.Replace(sql, @"(\[[^\]]+\]|\w+)\.(?=\[?(INFORMATION_SCHEMA|sys)\]?\.)", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
        // last_insert_rowid gives the last row inserted on the connection in any scope, unlike
        // SCOPE_IDENTITY, which is null when the current scope has inserted nothing.
        sql = Regex.Replace(sql, @"\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"^\s*DELETE\s+(?!FROM\b)", "DELETE FROM ", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"(?<![\w'])N'", "'");
        if (Regex.IsMatch(sql, @"^\s*CREATE\s+TABLE\b", RegexOptions.IgnoreCase))
        {
            // The IDENTITY seed and increment are dropped, so keys start at 1 and step by 1 even
            // where SQL Server would begin at the given seed.
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\b(n?(?:var)?char\s*\(\s*\d+\s*\))", "$1 COLLATE NOCASE", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\(\s*max\s*\)", "(-1)", RegexOptions.IgnoreCase); // SQLite takes only numbers; the catalog reads -1 as max
        }
        if (sql.Contains("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)) RefreshCatalog();
        return sql;
    }

    private SqliteCommand Command(string sql, Dictionary<string, object> variables)
    {
        var command = db.CreateCommand();
        command.CommandText = Translate(sql);
        if (variables != null)
        {
            foreach (var variable in variables) command.Parameters.AddWithValue("@" + variable.Key, variable.Value ?? DBNull.Value);
        }
        return command;
    }

    private int Run(string sql, Dictionary<string, object> variables = null)
    {
        try
        {
            using var command = Command(sql, variables);
            return command.ExecuteNonQuery();
        }
        catch (SqliteException e)
        {
            // Every SQLite error, constraint failures included, becomes number 102, which SQL
            // Server uses for syntax errors.
            throw new SqlException(102, e.Message);
        }
    }

    private ResultSet Query(string sql, Dictionary<string, object> variables)
    {
        try
        {
            using var command = Command(sql, variables);
            using var reader = command.ExecuteReader();
            var result = new ResultSet();
            var declared = new string[reader.FieldCount];
            for (int i = 0; i < reader.FieldCount; i++)
            {
                result.Names.Add(reader.GetName(i));
                declared[i] = reader.GetDataTypeName(i);
            }
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                result.Rows.Add(row);
            }
            for (int i = 0; i < declared.Length; i++) result.Types.Add(TypeOf(declared[i], result.Rows.Select(r => r[i])));
            return result;
        }
        catch (SqliteException e)
        {
            throw new SqlException(102, e.Message);
        }
    }

    /// <summary>The column's type from its declared type, else from its values.</summary>
    private static ColumnType TypeOf(string declared, IEnumerable<object> values)
    {
        string type = (declared ?? "").ToLowerInvariant();
        if (type.Contains("char") || type.Contains("text") || type.Contains("clob")) return ColumnType.NVarChar;
        if (type.StartsWith("bigint")) return ColumnType.BigInt;
        if (type.StartsWith("smallint") || type.StartsWith("tinyint")) return ColumnType.SmallInt;
        if (type.StartsWith("int")) return ColumnType.Int;
        object value = values.FirstOrDefault(v => v is not DBNull);
        return value switch
        {
            long when values.All(v => v is DBNull || (v is long n && n >= int.MinValue && n <= int.MaxValue)) => ColumnType.Int,
            long => ColumnType.BigInt,
            _ => ColumnType.NVarChar,
        };
    }

    /// <summary>Fills the INFORMATION_SCHEMA tables from SQLite's catalog of the attached schemas.</summary>
    private void RefreshCatalog()
    {
        foreach (string table in new[] { "TABLES", "COLUMNS", "TABLE_CONSTRAINTS", "KEY_COLUMN_USAGE" })
        {
            Exec($"DELETE FROM INFORMATION_SCHEMA.{table}");
        }
        // Tables in main, where an unqualified CREATE TABLE puts them, never reach the catalog,
        // unlike SQL Server, which files them under dbo.
        foreach (string schema in Strings("SELECT name FROM pragma_database_list WHERE name NOT IN ('main', 'temp', 'INFORMATION_SCHEMA')"))
        {
            foreach (string table in Strings($"SELECT name FROM [{schema}].sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%'"))
            {
                var values = new Dictionary<string, object> { ["schema"] = schema, ["table"] = table, ["key"] = "PK_" + table };
                Exec("INSERT INTO INFORMATION_SCHEMA.TABLES VALUES (@schema, @table, 'BASE TABLE')", values);
                using var command = db.CreateCommand();
                command.CommandText = $"SELECT cid, name, type, [notnull], pk FROM pragma_table_info(@table, @schema)";
                command.Parameters.AddWithValue("@table", table);
                command.Parameters.AddWithValue("@schema", schema);
                using var reader = command.ExecuteReader();
                bool hasKey = false;
                while (reader.Read())
                {
                    Match type = Regex.Match(reader.GetString(2), @"^(\w+)\s*(?:\(\s*(-?\d+|max)\s*(?:,\s*(\d+)\s*)?\))?");
                    values["position"] = reader.GetInt32(0) + 1;
                    values["column"] = reader.GetString(1);
                    SetType(values, type.Groups[1].Value.ToLowerInvariant() == "integer" ? "int" : type.Groups[1].Value.ToLowerInvariant(), type.Groups[2], type.Groups[3]);
                    values["nullable"] = reader.GetInt32(3) == 0 && reader.GetInt32(4) == 0 ? "YES" : "NO";
                    Exec("INSERT INTO INFORMATION_SCHEMA.COLUMNS VALUES (@schema, @table, @column, @position, @type, @length, @precision, @scale, @nullable)", values);
                    if (reader.GetInt32(4) > 0)
                    {
                        hasKey = true;
                        values["keyPosition"] = reader.GetInt32(4);
                        Exec("INSERT INTO INFORMATION_SCHEMA.KEY_COLUMN_USAGE VALUES (@schema, @key, @schema, @table, @column, @keyPosition)", values);
                    }
                }
                if (hasKey) Exec("INSERT INTO INFORMATION_SCHEMA.TABLE_CONSTRAINTS VALUES (@schema, @key, @schema, @table, 'PRIMARY KEY')", values);
            }
        }
    }

    /// <summary>A declared type as the catalog keeps it: a length (-1 for max), or the precision and scale of decimal and numeric.</summary>
    private static void SetType(Dictionary<string, object> values, string type, Group size, Group scale)
    {
        bool numeric = type is "decimal" or "numeric";
        values["type"] = type;
        values["length"] = numeric ? null : int.TryParse(size.Value, out int length) ? length : size.Success ? -1 : null;
        // Only decimal and numeric get a precision and scale, so int columns show null there,
        // unlike SQL Server, which gives int a precision of 10 and a scale of 0.
        values["precision"] = numeric ? int.TryParse(size.Value, out int precision) ? precision : 18 : null;
        values["scale"] = numeric ? int.TryParse(scale.Value, out int digits) ? digits : 0 : null;
    }

    private void Exec(string sql, Dictionary<string, object> values = null)
    {
        using var command = db.CreateCommand();
        command.CommandText = sql;
        foreach (var value in values ?? new()) command.Parameters.AddWithValue("@" + value.Key, value.Value ?? DBNull.Value);
        command.ExecuteNonQuery();
    }

    private List<string> Strings(string sql)
    {
        using var command = db.CreateCommand();
        command.CommandText = sql;
        using var reader = command.ExecuteReader();
        var list = new List<string>();
        while (reader.Read()) list.Add(reader.GetString(0));
        return list;
    }
}
