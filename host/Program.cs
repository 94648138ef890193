/*
 * Runs one operation of the order service from the command line, or creates stored procedures for
 * a table. The first argument names an IOrderImpl method. Later arguments are either Name=Value
 * attributes or the path of an XML request. The ImplementationDataObject built from them goes to
 * that method on a new CashStarOrderService through reflection, and the result is written as XML.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using CashStar.DataAccess;
using MarsFramework.Cryptography;
using MarsFramework.Entities;
using MarsFramework.Interfaces;
using Obvifen.MMS.Entities.Order;
using Obvifen.MMS.Entities.Performance;

namespace CashStar.Host
{
    /// <summary>
    /// Does the MARS host's part: builds the ImplementationDataObject of one call, runs the named operation of
    /// CashStarOrderService and writes its result as XML on standard output (the log goes to standard error).
    /// </summary>
    public static class Program
    {
        private const string Usage = "usage: CashStar.Host.exe <Operation> [request.xml] [Name=Value ...]\n       CashStar.Host.exe procedures <Table>";

        public static int Main(string[] args)
        {
            // Only exactly two arguments select this mode. "procedures" with any other count falls
            // through to the method lookup, finds no such method and prints the usage.
            if (args.Length == 2 && args[0] == "procedures")
            {
                // The stored connection string is base64 AES ciphertext, decrypted with the key
                // and IV from appSettings.
                string connectionString = AESEncryptionDecryption.DecryptStringFromBytes_Aes(Convert.FromBase64String(ConfigurationManager.ConnectionStrings["CommerceFulfillment"].ConnectionString));
                var management = new SqlManagement { ConnectionString = connectionString };
                management.CreateStoredProcedures(new SqlConnectionStringBuilder(connectionString).InitialCatalog, args[1], "Config");
                Console.WriteLine("Created the procedures of Config.{0}.", args[1]);
                return 0;
            }
            // The lookup is by exact, case-sensitive name, so "submitorders" gives null, the usage
            // text and exit code 2.
            MethodInfo operation = args.Length > 0 ? typeof(IOrderImpl).GetMethod(args[0]) : null;
            if (operation == null)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            var data = new ImplementationDataObject
            {
                iEvent = new MMSEvent { EventID = Guid.NewGuid(), TransactionID = Guid.NewGuid(), ClientName = "CashStar.Host", StartDateTime = DateTime.Now, Mode = Mode.PreServiceCall },
                appData = new ApplicationData()
            };
            for (int i = 1; i < args.Length; i++)
            {
                int equals = args[i].IndexOf('=');
                // A '=' after the first character splits at its first occurrence, so "a=b=c" sets
                // attribute a to "b=c", and a repeated name keeps its last value. Anything else,
                // including text starting with '=', is opened as a file.
                if (equals > 0)
                {
                    data.appData.Attributes[args[i].Substring(0, equals)] = args[i].Substring(equals + 1);
                }
                else
                {
                    using (var reader = File.OpenText(args[i]))
                    {
                        // Each file is read as SubmitOrdersSearchOptions whatever the operation,
                        // and a later file replaces an earlier one.
                        data.MethodData = new XmlSerializer(typeof(SubmitOrdersSearchOptions)).Deserialize(reader);
                    }
                }
            }

            using (var service = new CashStarOrderService())
            {
                object result = operation.Invoke(service, new object[] { data });
                // The serializer is built for the result's runtime type, so that class name
                // becomes the root element.
                new XmlSerializer(result.GetType()).Serialize(Console.Out, result);
                Console.WriteLine();
            }
            return 0;
        }
    }
}
