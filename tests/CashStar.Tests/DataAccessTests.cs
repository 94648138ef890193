using System;
using System.Collections.Generic;
using System.Configuration;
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
        private static readonly Lazy<bool> created = new Lazy<bool>(() =>
        {
            var management = new SqlManagement
            {
                ConnectionString = AESEncryptionDecryption.DecryptStringFromBytes_Aes(Convert.FromBase64String(ConfigurationManager.ConnectionStrings["CommerceFulfillment"].ConnectionString))
            };
            management.CreateStoredProcedures("CommerceFulfillment", "Brand", "Config");
            management.CreateStoredProcedures("CommerceFulfillment", "Message", "Config");
            // Generating again drops the procedures that are there first.
            management.CreateStoredProcedures("CommerceFulfillment", "Brand", "Config");
            return true;
        });

        public static void EnsureProcedures() => _ = created.Value;
    }

    public class DataAccessTests
    {
        public DataAccessTests() => Database.EnsureProcedures();

        [Fact]
        public void BrandRoundTripThroughGeneratedProcedures()
        {
            var access = new SqlStoredProcedureDataAccess<Entity.Brand>();
            string name = "Round trip " + Guid.NewGuid().ToString("N");

            Entity.Brand inserted = access.Insert(new Entity.Brand { Name = name, ServiceImplementationName = "CashStar", MerchantCode = "ROUNDTRIP" });
            Assert.True(inserted.Id > 0);

            Entity.Brand stored = access.Get(inserted.Id);
            Assert.Equal(name, stored.Name);
            Assert.Equal("ROUNDTRIP", stored.MerchantCode);
            Assert.Null(stored.APIKey);

            Assert.Equal(inserted.Id, Assert.Single(access.List(new Dictionary<string, object> { ["Name"] = name })).Id);
            Assert.Contains(access.List(null), b => b.Name == "CashStarAPIDefault");
            Assert.Empty(access.List(new Dictionary<string, object> { ["Name"] = name, ["ServiceImplementationName"] = "CashStarAPI" }));

            stored.MerchantCode = "CHANGED";
            access.Update(stored, new[] { "MerchantCode" });
            Assert.Equal("CHANGED", access.Get(inserted.Id).MerchantCode);

            access.Delete(inserted.Id);
            Assert.Null(access.Get(inserted.Id));
            Assert.DoesNotContain(access.List(null), b => b.Id == inserted.Id);
        }
    }
}
