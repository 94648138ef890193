/*
 * Maps objects of type T to table rows through stored procedures named as CreateStoredProcedures
 * names them: schema Config, the simple type name as table name, suffix _v1. Each operation opens
 * its own connection, builds a StoredProcedure command, asks the server for its parameters with
 * DeriveParameters, fills them from T's public properties or the caller's filters by matching "@"
 * plus the name, and copies result columns into properties with the same name. Get and Delete pass
 * the key as @Id, and Update reads the stored row through Get to keep unchanged values.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using MarsFramework.Cryptography;

namespace CashStar.DataAccess
{
    /// <summary>
    /// The new() constraint lets Get and List create a T for each row they read.
    /// </summary>
    public class SqlStoredProcedureDataAccess<T> : IDataAccess<T> where T : class, new()
    {
        public SqlStoredProcedureDataAccess()
        {
            VersionNumber = 1;
            // The "CommerceFulfillment" connection string is read from configuration,
            // Base64-decoded, and passed to DecryptStringFromBytes_Aes; the returned string is
            // what every operation connects with.
            ConnectionString = AESEncryptionDecryption.DecryptStringFromBytes_Aes(Convert.FromBase64String(ConfigurationManager.ConnectionStrings["CommerceFulfillment"].ConnectionString));
            SchemaName = "Config";

            // Uses the type's simple name without namespace, so T must be named exactly like its
            // table.
            TableName = typeof(T).Name;
        }

        private string ConnectionString { get; set; }
        private string TableName { get; set; }
        private string SchemaName { get; set; }
        private short VersionNumber { get; set; }

        public void Delete(long id)
        {
            SqlConnection conn = null;
            SqlCommand cmd = null;
            try
            {
                string storedProcedureName = string.Format("{0}.Delete{1}_v{2}", SchemaName, TableName, VersionNumber);

                conn = new SqlConnection(ConnectionString);
                conn.Open();
                cmd = new SqlCommand(storedProcedureName, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // DeriveParameters asks the server for the procedure's parameters; the indexer on
                // the next line requires one named @Id, so the key column must be called Id.
                SqlCommandBuilder.DeriveParameters(cmd);
                cmd.Parameters["@Id"].Value = id;
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
        }

        public T Get(long id)
        {
            T item;
            item = default(T);
            SqlConnection conn = null;
            SqlCommand cmd = null;
            SqlDataReader reader = null;
            try
            {
                string storedProcedureName = string.Format("{0}.Get{1}ById_v{2}", SchemaName, TableName, VersionNumber);

                conn = new SqlConnection(ConnectionString);
                conn.Open();
                cmd = new SqlCommand(storedProcedureName, conn);
                cmd.CommandType = CommandType.StoredProcedure;

                SqlCommandBuilder.DeriveParameters(cmd);
                cmd.Parameters["@Id"].Value = id;

                reader = cmd.ExecuteReader();

                // Only the first row is read; when no row comes back item stays null, which is
                // what callers get.
                if (reader.Read())
                {
                    item = new T();

                    Type type = typeof(T);

                    // Columns are matched to properties by exact, case-sensitive name; NULL values
                    // and columns without a matching property are skipped and keep the property's
                    // default.
                    for (short i = 0; i < reader.FieldCount; i++)
                    {
                        PropertyInfo propertyInfo = type.GetProperty(reader.GetName(i));

                        if (!reader.IsDBNull(i) && propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, reader.GetValue(i), null);
                        }
                    }
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Dispose();
                }
            }

            return item;
        }

        public T Insert(T newItem)
        {
            SqlConnection conn = null;
            SqlCommand cmd = null;
            SqlDataReader reader = null;

            try
            {
                string storedProcedureName = string.Format("{0}.Insert{1}_v{2}", SchemaName, TableName, VersionNumber);

                conn = new SqlConnection(ConnectionString);
                conn.Open();
                cmd = new SqlCommand(storedProcedureName, conn);
                cmd.CommandType = CommandType.StoredProcedure;

                SqlCommandBuilder.DeriveParameters(cmd);
                // Every input parameter starts as DBNull so one with no matching non-null property
                // is still sent as NULL; a parameter whose Value stays null would not be supplied
                // at all.
                foreach (SqlParameter parameter in cmd.Parameters)
                {
                    if (parameter.Direction == ParameterDirection.Input)
                    {
                        parameter.Value = DBNull.Value;
                    }
                }

                Type type = typeof(T);
                foreach (PropertyInfo propertyInfo in type.GetProperties())
                {
                    if (cmd.Parameters.Contains("@" + propertyInfo.Name))
                    {
                        object value = propertyInfo.GetValue(newItem, null);
                        if (value != null)
                        {
                            var parameter = cmd.Parameters["@" + propertyInfo.Name];
                            // For boolean parameters the value goes through ToString and
                            // bool.TryParse: true gives "True" and parses to true, while any text
                            // that does not parse, such as "yes", becomes false.
                            if (parameter.DbType == DbType.Boolean)
                            {
                                bool temp = false;
                                bool.TryParse(value.ToString(), out temp);
                                parameter.Value = temp;
                            }
                            else
                            {
                                parameter.Value = value;
                            }
                        }
                    }
                }

                reader = cmd.ExecuteReader();

                // The first result row is copied back into newItem, so values set by the database,
                // such as the identity key, appear on the returned instance.
                if (reader.Read())
                {
                    for (short i = 0; i < reader.FieldCount; i++)
                    {
                        PropertyInfo propertyInfo = type.GetProperty(reader.GetName(i));

                        if (!reader.IsDBNull(i) && propertyInfo != null)
                        {
                            propertyInfo.SetValue(newItem, reader.GetValue(i), null);
                        }
                    }
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Dispose();
                }
            }

            return newItem;
        }

        public Collection<T> List(Dictionary<string, object> filters)
        {
            Collection<T> items = new Collection<T>();

            SqlConnection conn = null;
            SqlCommand cmd = null;
            SqlDataReader reader = null;

            try
            {
                string storedProcedureName = string.Format("{0}.Get{1}_v{2}", SchemaName, TableName, VersionNumber);

                conn = new SqlConnection(ConnectionString);
                conn.Open();
                cmd = new SqlCommand(storedProcedureName, conn);
                cmd.CommandType = CommandType.StoredProcedure;

                SqlCommandBuilder.DeriveParameters(cmd);

                foreach (SqlParameter parameter in cmd.Parameters)
                {
                    if (parameter.Direction == ParameterDirection.Input)
                    {
                        parameter.Value = DBNull.Value;
                    }
                }

                // Filter keys are column names without "@"; keys with no matching parameter are
                // ignored, and null values leave the parameter as DBNull, so that column is not
                // filtered.
                if (filters != null)
                {
                    foreach (KeyValuePair<string, object> keyValuePair in filters)
                    {
                        if (cmd.Parameters.Contains("@" + keyValuePair.Key))
                        {
                            if (keyValuePair.Value != null)
                                cmd.Parameters["@" + keyValuePair.Key].Value = keyValuePair.Value;
                        }
                    }
                }

                reader = cmd.ExecuteReader();

                // Each row becomes a new T; no rows give an empty collection, never null.
                while (reader.Read())
                {
                    T item = new T();

                    Type type = typeof(T);

                    for (short i = 0; i < reader.FieldCount; i++)
                    {
                        PropertyInfo propertyInfo = type.GetProperty(reader.GetName(i));

                        if (!reader.IsDBNull(i) && propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, reader.GetValue(i), null);
                        }
                    }

                    items.Add(item);
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Dispose();
                }
            }

            return items;
        }

        public void Update(T updatedItem, string[] modifiedPropertyNames)
        {
            SqlConnection conn = null;
            SqlCommand cmd = null;
            try
            {
                string storedProcedureName = string.Format("{0}.Update{1}_v{2}", SchemaName, TableName, VersionNumber);

                conn = new SqlConnection(ConnectionString);
                conn.Open();
                cmd = new SqlCommand(storedProcedureName, conn);
                cmd.CommandType = CommandType.StoredProcedure;

                SqlCommandBuilder.DeriveParameters(cmd);
                foreach (SqlParameter parameter in cmd.Parameters)
                {
                    if (parameter.Direction == ParameterDirection.Input)
                    {
                        parameter.Value = DBNull.Value;
                    }
                }

                Type type = typeof(T);
                // The properties that have not changed keep their stored values.
                PropertyInfo keyProperty = type.GetProperty("Id");
                // The stored row is read only when modifiedPropertyNames is given and T has an Id
                // property; Get opens a second connection while this one stays open, and a missing
                // row leaves storedItem null.
                T storedItem = (modifiedPropertyNames != null && keyProperty != null) ? this.Get(Convert.ToInt64(keyProperty.GetValue(updatedItem, null))) : null;

                foreach (PropertyInfo propertyInfo in type.GetProperties())
                {
                    if (cmd.Parameters.Contains("@" + propertyInfo.Name))
                    {
                        // With modifiedPropertyNames = { "Name" }, an updated Name "B" and a
                        // stored Amount of 5, @Name gets "B" and @Amount gets 5; when storedItem
                        // is null every value comes from updatedItem. Names match exactly and
                        // case-sensitively.
                        object value = propertyInfo.GetValue((storedItem != null && Array.IndexOf(modifiedPropertyNames, propertyInfo.Name) < 0) ? storedItem : updatedItem, null);

                        // A null property value leaves the parameter as DBNull, so that column is
                        // set to NULL.
                        if (value != null)
                        {
                            cmd.Parameters["@" + propertyInfo.Name].Value = value;
                        }
                    }
                }

                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
        }
    }
}
