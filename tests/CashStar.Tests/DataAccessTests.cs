/*
 * Sets up the CommerceFulfillment database for the tests and checks the stored procedures that
 * SqlManagement generates for Config tables, used through SqlStoredProcedureDataAccess. The static
 * Database class decrypts the connection string once and creates the Brand and Message procedures
 * at most once per process through a Lazy. It also offers Execute, for raw batches or procedure
 * calls, and CreateTable, which rebuilds a table with its procedures. Test constructors call
 * EnsureProcedures before any data access, so the procedures exist before a test runs its first
 * query.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using CashStar.DataAccess;
using MarsFramework.Cryptography;
using Xunit;

namespace CashStar.Tests
{
    /// <summary>
    /// The procedures of Config.Brand and Config.Message, created once on the SQL Server stand-in through SqlManagement.
    /// </summary>
    public static class Database
    {
        /// <summary>
        /// The configured value is Base64 text of encrypted bytes and is decoded and decrypted
        /// once, when the class is first used; a missing CommerceFulfillment entry makes the type
        /// initializer fail.
        /// </summary>
        public static readonly string ConnectionString = AESEncryptionDecryption.DecryptStringFromBytes_Aes(Convert.FromBase64String(ConfigurationManager.ConnectionStrings["CommerceFulfillment"].ConnectionString));

        /// <summary>
        /// Lazy in its default thread-safe mode runs this factory once even when test classes run
        /// in parallel; if the factory throws, every later access rethrows that same exception.
        /// </summary>
        private static readonly Lazy<bool> created = new Lazy<bool>(() =>
        {
            var management = new SqlManagement { ConnectionString = ConnectionString };
            management.CreateStoredProcedures("CommerceFulfillment", "Brand", "Config");
            management.CreateStoredProcedures("CommerceFulfillment", "Message", "Config");
            // Generating again drops the procedures that are there first.
            management.CreateStoredProcedures("CommerceFulfillment", "Brand", "Config");
            return true;
        });

        /// <summary>
        /// Reading Value runs the creation on the first call and does nothing afterwards; the
        /// discard exists only to force that read.
        /// </summary>
        public static void EnsureProcedures() => _ = created.Value;

        /// <summary>Runs a batch, or a procedure with its arguments, and reads the rows of what it returns.</summary>
        public static List<object[]> Execute(string sql, params SqlParameter[] arguments)
        {
            // Any argument makes sql a procedure name, and no arguments makes it a batch, so a
            // procedure without parameters is sent as text; only the first result set is read, and
            // a batch that returns no rows gives an empty list.
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(sql, connection) { CommandType = arguments.Length > 0 ? CommandType.StoredProcedure : CommandType.Text })
            {
                command.Parameters.AddRange(arguments);
                connection.Open();
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        // GetValues fills the row in column order and gives DBNull.Value, not
                        // null, for SQL NULLs.
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                    return rows;
                }
            }
        }

        /// <summary>Creates a table of schema Config anew, with its procedures.</summary>
        public static void CreateTable(string name, string columns)
        {
            // Dropping first makes the call repeatable, because a later run finds the table from
            // the run before and rebuilds it with the new columns.
            Execute($"IF EXISTS(SELECT 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = 'Config' AND TABLE_NAME = '{name}')\r\nBEGIN\r\nDROP TABLE [Config].[{name}]\r\nEND");
            Execute($"CREATE TABLE [Config].[{name}] ({columns})");
            // Runs after CREATE TABLE because the procedures take their parameters from the
            // table's columns.
            new SqlManagement { ConnectionString = ConnectionString }.CreateStoredProcedures("CommerceFulfillment", name, "Config");
        }
    }

    /// <summary>A row of Config.Tag, whose key is its last column.</summary>
    public class Tag
    {
        public string Label { get; set; }

        /// <summary>
        /// Declared after Label to match the table built in ProceduresOfTablesOfOtherShapes, where
        /// the identity key is the last column.
        /// </summary>
        public int Id { get; set; }
    }

    public class DataAccessTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test passes through here, but only
        /// the first does any work.
        /// </summary>
        public DataAccessTests() => Database.EnsureProcedures();

        [Fact]
        public void BrandRoundTripThroughGeneratedProcedures()
        {
            var access = new SqlStoredProcedureDataAccess<Entity.Brand>();
            string name = "Round trip " + Guid.NewGuid().ToString("N");

            // Insert returns the item carrying the identity value that the database assigned.
            Entity.Brand inserted = access.Insert(new Entity.Brand { Name = name, ServiceImplementationName = "CashStar", MerchantCode = "ROUNDTRIP" });
            Assert.True(inserted.Id > 0);

            Entity.Brand stored = access.Get(inserted.Id);
            Assert.Equal(name, stored.Name);
            Assert.Equal("ROUNDTRIP", stored.MerchantCode);
            Assert.Null(stored.APIKey);

            Assert.Equal(inserted.Id, Assert.Single(access.List(new Dictionary<string, object> { ["Name"] = name })).Id);
            // List(null) applies no filter, and the CashStarAPIDefault row must already be in
            // Config.Brand.
            Assert.Contains(access.List(null), b => b.Name == "CashStarAPIDefault");
            // Filters combine: the name matches, but the inserted row's ServiceImplementationName
            // is CashStar, not CashStarAPI, so no row is returned.
            Assert.Empty(access.List(new Dictionary<string, object> { ["Name"] = name, ["ServiceImplementationName"] = "CashStarAPI" }));

            // Only the named property changes: the others of the item are not read.
            access.Update(new Entity.Brand { Id = inserted.Id, MerchantCode = "CHANGED" }, new[] { "MerchantCode" });
            stored = access.Get(inserted.Id);
            Assert.Equal("CHANGED", stored.MerchantCode);
            Assert.Equal(name, stored.Name);

            access.Delete(inserted.Id);
            // Get of a deleted Id returns null rather than throwing.
            Assert.Null(access.Get(inserted.Id));
            Assert.DoesNotContain(access.List(null), b => b.Id == inserted.Id);
        }

        [Fact]
        public void ProceduresOfTablesOfOtherShapes()
        {
            // No key, and types whose declarations take no length, max, or a precision and scale.
            Database.CreateTable("Note", "Body nvarchar(max) NULL, Amount decimal(9,2) NULL, Remark ntext NULL");
            // The DBNull columns of each row are dropped before joining, so nvarchar(max) reads
            // "@Body nvarchar -1", decimal(9,2) reads "@Amount decimal 9 2", and ntext, with
            // neither length nor precision, reads "@Remark ntext".
            var parameters = Database.Execute("SELECT PARAMETER_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE FROM INFORMATION_SCHEMA.PARAMETERS WHERE SPECIFIC_SCHEMA = 'Config' AND SPECIFIC_NAME = 'InsertNote_v1' ORDER BY ORDINAL_POSITION")
                .Select(r => string.Join(" ", r.Where(v => !(v is DBNull)))).ToList();
            Assert.Equal(new[] { "@Body nvarchar -1", "@Amount decimal 9 2", "@Remark ntext" }, parameters);
            // ntext cannot be compared, so it is no filter of the list procedure.
            Assert.Equal(new object[] { "@Body", "@Amount" }, Database.Execute("SELECT PARAMETER_NAME FROM INFORMATION_SCHEMA.PARAMETERS WHERE SPECIFIC_SCHEMA = 'Config' AND SPECIFIC_NAME = 'GetNote_v1' ORDER BY ORDINAL_POSITION").Select(r => r[0]));

            Database.CreateTable("Tag", "Label nvarchar(20) NOT NULL, Id int IDENTITY(1,1) NOT NULL PRIMARY KEY");
            var tags = new SqlStoredProcedureDataAccess<Tag>();
            Tag tag = tags.Insert(new Tag { Label = "first" });
            // A null property list writes every non-key property, so Label changes.
            tags.Update(new Tag { Id = tag.Id, Label = "renamed" }, null);
            Assert.Equal("renamed", tags.Get(tag.Id).Label);

            // The whole key picks the row.
            Database.CreateTable("Pair", "A int NOT NULL, B int NOT NULL, Label nvarchar(20) NULL, PRIMARY KEY (A, B)");
            Database.Execute("INSERT INTO [Config].[Pair] VALUES (1, 1, 'one'), (1, 2, 'two')");
            // Both key parts are passed, and the procedure deletes only the row matching (1, 1).
            Database.Execute("Config.DeletePair_v1", new SqlParameter("@A", 1), new SqlParameter("@B", 1));
            Assert.Equal("two", Assert.Single(Database.Execute("SELECT Label FROM [Config].[Pair]"))[0]);
        }
    }
}
