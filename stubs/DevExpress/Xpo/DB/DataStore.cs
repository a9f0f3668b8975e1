// Stand-in for DevExpress XPO's data stores (DevExpress.Xpo.DB.IDataStore, AutoCreateOption and the connection
// providers' GetConnectionString): the file databases that the program's configurations name (SQL Server CE's
// and Access's) are kept in a file of this stand-in's own XML format at that path, created with the database when
// missing; no database server is served.
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DevExpress.Xpo.DB
{
    public enum AutoCreateOption
    {
        DatabaseAndSchema
    }

    /// <summary>
    /// Tables are exchanged as Table elements: of Column elements for the schema, of Row elements (one child
    /// element a column, none for a null) for the data.
    /// </summary>
    public interface IDataStore
    {
        /// <summary>
        /// The rows of the tables.
        /// </summary>
        XElement[] SelectData(params string[] TableNames);

        /// <summary>
        /// Stores the rows, each replacing the row of its key.
        /// </summary>
        void ModifyData(params XElement[] Tables);

        /// <summary>
        /// Creates the missing tables and columns.
        /// </summary>
        void UpdateSchema(params XElement[] Tables);
    }

    public class MSSqlConnectionProvider
    {
        public static string GetConnectionString(string Server, string Database)
        {
            return ConnectionString("MSSqlServer", "Data Source", Server, "Initial Catalog", Database, "Integrated Security", "SSPI");
        }

        public static string GetConnectionString(string Server, string UserId, string Password, string Database)
        {
            return ConnectionString("MSSqlServer", "Data Source", Server, "Initial Catalog", Database, "User ID", UserId, "Password", Password);
        }

        internal static string ConnectionString(string Provider, params string[] KeysAndValues)
        {
            DbConnectionStringBuilder Builder = new DbConnectionStringBuilder();
            Builder["XpoProvider"] = Provider;
            for (int Index = 0; Index < KeysAndValues.Length; Index += 2)
            {
                Builder[KeysAndValues[Index]] = KeysAndValues[Index + 1] ?? string.Empty;
            }
            return Builder.ConnectionString;
        }
    }

    public class AccessConnectionProvider
    {
        public static string GetConnectionString(string Database)
        {
            return GetConnectionString(Database, "Admin", string.Empty);
        }

        public static string GetConnectionString(string Database, string UserId, string Password)
        {
            return MSSqlConnectionProvider.ConnectionString("MSAccess", "Provider", "Microsoft.Jet.OLEDB.4.0", "Mode", "Share Deny None",
                "Data Source", Database, "User ID", UserId, "Password", Password);
        }
    }

    /// <summary>
    /// Access opened for many users and threads: the same database file.
    /// </summary>
    public class AccessConnectionProviderMultiUserThreadSafe : AccessConnectionProvider
    {
    }

    /// <summary>
    /// A database in one XML file: root XpoDatabase, one Table element a table holding its Column and Row elements.
    /// The file is read for every request and written after every change, so that every data store on the same
    /// file sees the others' changes.
    /// </summary>
    internal class XmlFileDataStore : IDataStore
    {
        private readonly string mFileName;

        public XmlFileDataStore(string FileName)
        {
            mFileName = FileName;
            if (!File.Exists(mFileName))
            {
                new XDocument(new XElement("XpoDatabase")).Save(mFileName);
            }
        }

        /// <summary>
        /// Opens the data store that a connection string names.
        /// </summary>
        public static IDataStore Open(string ConnectionString)
        {
            DbConnectionStringBuilder Builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            object Provider;
            Builder.TryGetValue("XpoProvider", out Provider);
            if (("MSSqlServerCE".Equals(Provider) || "MSAccess".Equals(Provider)) && Builder.ContainsKey("Data Source"))
            {
                return new XmlFileDataStore((string)Builder["Data Source"]);
            }
            throw new NotSupportedException("No database server can be reached through this connection: " + ConnectionString);
        }

        public XElement[] SelectData(params string[] TableNames)
        {
            return XDocument.Load(mFileName).Root.Elements("Table")
                .Where(Table => TableNames.Contains((string)Table.Attribute("Name")))
                .Select(Table => new XElement("Table", Table.Attribute("Name"), Table.Elements("Row")))
                .ToArray();
        }

        public void ModifyData(params XElement[] Tables)
        {
            XDocument Database = XDocument.Load(mFileName);
            foreach (XElement Table in Tables)
            {
                string TableName = (string)Table.Attribute("Name");
                XElement Stored = FindTable(Database, TableName);
                if (Stored == null)
                {
                    throw new InvalidOperationException("The table '" + TableName + "' does not exist in " + mFileName);
                }
                string Key = (string)Stored.Elements("Column").First(Column => (bool?)Column.Attribute("Key") == true).Attribute("Name");
                foreach (XElement Row in Table.Elements("Row"))
                {
                    string KeyValue = (string)Row.Element(Key);
                    Stored.Elements("Row").Where(StoredRow => (string)StoredRow.Element(Key) == KeyValue).Remove();
                    Stored.Add(new XElement(Row));
                }
            }
            Database.Save(mFileName);
        }

        public void UpdateSchema(params XElement[] Tables)
        {
            XDocument Database = XDocument.Load(mFileName);
            bool Changed = false;
            foreach (XElement Table in Tables)
            {
                XElement Stored = FindTable(Database, (string)Table.Attribute("Name"));
                if (Stored == null)
                {
                    Stored = new XElement("Table", Table.Attribute("Name"));
                    Database.Root.Add(Stored);
                }
                foreach (XElement Column in Table.Elements("Column"))
                {
                    if (!Stored.Elements("Column").Any(StoredColumn => (string)StoredColumn.Attribute("Name") == (string)Column.Attribute("Name")))
                    {
                        // Columns stand before the rows.
                        XElement LastColumn = Stored.Elements("Column").LastOrDefault();
                        if (LastColumn != null)
                        {
                            LastColumn.AddAfterSelf(new XElement(Column));
                        }
                        else
                        {
                            Stored.AddFirst(new XElement(Column));
                        }
                        Changed = true;
                    }
                }
            }
            if (Changed)
            {
                Database.Save(mFileName);
            }
        }

        private static XElement FindTable(XDocument Database, string TableName)
        {
            return Database.Root.Elements("Table").FirstOrDefault(Table => (string)Table.Attribute("Name") == TableName);
        }
    }
}
