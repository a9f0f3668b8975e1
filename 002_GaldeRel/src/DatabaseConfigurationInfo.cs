/*
 * Holds the settings for one database connection: type, server, database name or file path,
 * credentials and port. Settings are saved as XmlSerializer output encrypted by Encryption, and
 * read back by decrypting and picking XML elements by name, so both sides must use the same key
 * and IV. GetConnectionString builds a provider-specific string from the type, and
 * GetNewConnection wraps that string in the matching ADO.NET connection. TestDatabaseConfiguration
 * either opens that connection or, on request, lets XPO create the database and schema. Each
 * instance method forwards to a static overload that takes the object explicitly.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using CRM_Solution_Manager;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using Xpo = DevExpress.Xpo;
using DatabaseInfo = CRM_Solution_Manager.DatabaseInfo;

[Serializable]
public class DatabaseConfigurationInfo
{
    #region Members

    /// <summary>
    /// Selects the branch taken in every switch below. Any type other than SQLServer, MSAccess and
    /// SQLServerCE gives an empty connection string, a null connection and DatabaseNotSupported.
    /// </summary>
    DatabaseInfo.eDatabaseType mDatabaseType;
    String mServerName;
    /// <summary>
    /// For MSAccess and SQLServerCE this holds the database file path rather than a name, because
    /// the file-path constructor stores the path here.
    /// </summary>
    String mDatabaseName;
    String mUserName;
    String mPassword;
    /// <summary>
    /// Set only by the port constructor or the PortNumber property; otherwise it keeps the default
    /// 0.
    /// </summary>
    Int32 mPortNumber;

    #endregion

    #region Constructor

    /// <summary>
    /// XmlSerializer in SaveAsConfigFile needs this parameterless constructor. It writes each
    /// public read/write property as an element of the same name, and those names are what
    /// GetDatabaseConfigurationInfo searches for, so renaming a property changes what can be
    /// loaded.
    /// </summary>
    public DatabaseConfigurationInfo()
    {
    }

    public DatabaseConfigurationInfo(DatabaseInfo.eDatabaseType DatabaseType,
        string ServerName, String DatabaseName, String UserName, String Password)
    {
        this.mDatabaseType = DatabaseType;
        this.mServerName = ServerName;
        this.mDatabaseName = DatabaseName;
        this.mUserName = UserName;
        this.mPassword = Password;
    }

    /// <summary>
    /// Form for file-based databases: the path goes into DatabaseName and ServerName stays null,
    /// which the MSAccess and SQLServerCE branches never read.
    /// </summary>
    public DatabaseConfigurationInfo(DatabaseInfo.eDatabaseType DatabaseType,
        String DatabaseFilePath, String UserName, String Password)
    {
        this.mDatabaseType = DatabaseType;
        this.mDatabaseName = DatabaseFilePath;
        this.mUserName = UserName;
        this.mPassword = Password;
    }

    public DatabaseConfigurationInfo(DatabaseInfo.eDatabaseType DatabaseType,
        string ServerName, Int32 PortNumber, String DatabaseName, String UserName, String Password)
    {
        this.mDatabaseType = DatabaseType;
        this.mServerName = ServerName;
        this.mPortNumber = PortNumber;
        this.mDatabaseName = DatabaseName;
        this.mUserName = UserName;
        this.mPassword = Password;
    }

    #endregion

    #region Properties

    public DatabaseInfo.eDatabaseType DatabaseType
    {
        get { return this.mDatabaseType; }
        set { this.mDatabaseType = value; }
    }

    public String ServerName
    {
        get { return this.mServerName; }
        set { this.mServerName = value; }
    }

    public String DatabaseName
    {
        get { return this.mDatabaseName; }
        set { this.mDatabaseName = value; }
    }

    public String UserName
    {
        get { return this.mUserName; }
        set { this.mUserName = value; }
    }

    public String Password
    {
        get { return this.mPassword; }
        set { this.mPassword = value; }
    }

    public Int32 PortNumber
    {
        get { return this.mPortNumber; }
        set { this.mPortNumber = value; }
    }
    #endregion

    #region Methods

    public void SaveAsConfigFile(String FilePath, bool Overwrite, Byte[] EncryptionKey, Byte[] EncryptionIV)
    {
        SaveAsConfigFile(this, FilePath, Overwrite, EncryptionKey, EncryptionIV);
    }
    /// <summary>
    /// Returns without writing anything when the file already exists and Overwrite is false.
    /// Otherwise it creates the missing folder, serializes the object by its runtime type into
    /// memory, rewinds the stream so reading starts at the first byte, encrypts the whole XML text
    /// and writes it, replacing any older file.
    /// </summary>
    public static void SaveAsConfigFile(DatabaseConfigurationInfo DatabaseConfigurationInfo, String FilePath,
        bool Overwrite, Byte[] EncryptionKey, Byte[] EncryptionIV)
    {
        // Does the file exist and overwrite isn't allowed - then exit
        if(File.Exists(FilePath) && !Overwrite) return;

        // Get the FileInfo
        FileInfo Fi = new FileInfo(FilePath);

        // DIrectory not present then create it
        if (!Directory.Exists(Fi.DirectoryName))
            Directory.CreateDirectory(Fi.DirectoryName);

        // Create the XmlSerializer to be used
        var Xs = new XmlSerializer(DatabaseConfigurationInfo.GetType());

        // Create the memory stream
        using (var Ms = new System.IO.MemoryStream())
        {
            // Serialize the object into the memory stream
            Xs.Serialize(Ms, DatabaseConfigurationInfo);

            // Move position to beginning
            Ms.Position = 0;

            // Create StreamReader from which to get the Xml string
            var Sr = new System.IO.StreamReader(Ms);

            // Get the Xml in text format
            String Xml = Sr.ReadToEnd();

            // Encrypt the string
            var X = new Encryption(EncryptionKey, EncryptionIV);
            // Encrypt pads to 16-byte blocks and returns Base64. For example, 300 UTF-8 bytes of
            // XML become 304 encrypted bytes and a 408-character file.
            Xml = X.Encrypt(Xml);

            // Save the string to a file
            File.WriteAllText(Fi.FullName, Xml);
        }
    }

    /// <summary>
    /// Returns null when the path is null, empty or names no existing file. Otherwise it decrypts
    /// the file, trims any '\0' characters, parses the XML, and copies each property from the first
    /// element with that name anywhere in the tree. A missing element leaves that property at its
    /// default value.
    /// </summary>
    public static DatabaseConfigurationInfo GetDatabaseConfigurationInfo(String ConfigFilePath, 
        Byte[] EncryptionKey, Byte[] EncryptionIV)
    {
        if (!string.IsNullOrEmpty(ConfigFilePath) && File.Exists(ConfigFilePath))
        {
            // First load the Xml
            String Data = File.ReadAllText(ConfigFilePath);

            // Decrypt it
            Encryption X = new Encryption(EncryptionKey, EncryptionIV);
            Data = X.Decrypt(Data);

            // Remove Trailing Characters
            Data = Data.Trim('\0');

            // Create the DatabaseConfigurationInfo
            DatabaseConfigurationInfo Dci = new DatabaseConfigurationInfo();

            // Now parse the XML
            XDocument Xd = XDocument.Parse(Data, LoadOptions.SetBaseUri);

            // DatabaseType
            XElement Xe = Xd.Descendants("DatabaseType").Select(ElementTemp => ElementTemp).FirstOrDefault();
            if (Xe != null) 
            {
                // Verify
                string DatabaseType = Xe.Value;
                // The stored text "SQLServer2008" is accepted as SQLServer. Any other text must
                // match an eDatabaseType member name, or Enum.Parse throws and the whole load
                // fails with that exception.
                if (DatabaseType == "SQLServer2008")
                {
                    Dci.DatabaseType = CRM_Solution_Manager.DatabaseInfo.eDatabaseType.SQLServer;
                }
                else
                {
                    Dci.DatabaseType = (DatabaseInfo.eDatabaseType)Enum.Parse(typeof(DatabaseInfo.eDatabaseType), Xe.Value);
                }

            }

            Xe = Xd.Descendants("ServerName").Select(ElementTemp => ElementTemp).FirstOrDefault();
            if(Xe!=null)
            {
                // An element that is present but empty sets an empty string rather than null; the
                // IsNullOrEmpty checks in TestDatabaseConfiguration treat both the same.
                Dci.ServerName = Xe.Value;
            }

            Xe = Xd.Descendants("DatabaseName").Select(ElementTemp => ElementTemp).FirstOrDefault();
            if(Xe!=null)
            {
                Dci.DatabaseName = Xe.Value;
            }

            Xe = Xd.Descendants("UserName").Select(ElementTemp => ElementTemp).FirstOrDefault();
            if(Xe!=null)
            {
                Dci.UserName = Xe.Value;
            }

            Xe = Xd.Descendants("Password").Select(ElementTemp => ElementTemp).FirstOrDefault();
            if(Xe!=null)
            {
                Dci.Password = Xe.Value;
            }

            // Return
            return Dci;
        }
        // Failed
        return null;
    }

    // Database Configuration is correct and a session can be created in it
    public DatabaseInfo.eTestConnectionResult TestDatabaseConfiguration(Boolean CreateDatabaseIfNotPresent = false)
    {
        return TestDatabaseConfiguration(this, CreateDatabaseIfNotPresent);
    }

    // Database Configuration is correct and a session can be created in it
    public static DatabaseInfo.eTestConnectionResult TestDatabaseConfiguration(DatabaseConfigurationInfo DatabaseConfiguration, Boolean CreateDatabaseIfNotPresent = false)
    {
        // Make sure it isn'st null
        if (DatabaseConfiguration == null) throw new Exception("The DatabaseConfigurationInfo must not be empty");

        // What is the database type
        switch (DatabaseConfiguration.DatabaseType)
        {
            // Any type without its own case is reported as unsupported before any connection is
            // attempted.
            default:
                return DatabaseInfo.eTestConnectionResult.DatabaseNotSupported;
            // MSAccess needs only a file path. It then jumps into the shared SQLServerCE block,
            // skipping the server-name check.
            case CRM_Solution_Manager.DatabaseInfo.eDatabaseType.MSAccess:
                string DatabaseName = DatabaseConfiguration.DatabaseName;
                if (String.IsNullOrEmpty(DatabaseName)) return DatabaseInfo.eTestConnectionResult.DatabaseNotPresent;
                goto case CRM_Solution_Manager.DatabaseInfo.eDatabaseType.SQLServerCE;
            case CRM_Solution_Manager.DatabaseInfo.eDatabaseType.SQLServer:
                // Make sure the server is not empty
                if (string.IsNullOrEmpty(DatabaseConfiguration.ServerName)) return DatabaseInfo.eTestConnectionResult.ServerNotPresent;
                // Database Name is Empty
                if (string.IsNullOrEmpty(DatabaseConfiguration.DatabaseName)) return DatabaseInfo.eTestConnectionResult.DatabaseNotPresent;
                // SQL Server with both names set, MSAccess with a path, and SQLServerCE with no
                // checks at all reach the same test block below.
                goto case CRM_Solution_Manager.DatabaseInfo.eDatabaseType.SQLServerCE;
            case CRM_Solution_Manager.DatabaseInfo.eDatabaseType.SQLServerCE:
                // Result stays Success unless one of the two recognised exception messages changes
                // it. An unrecognised exception returns GeneralError at once.
                DatabaseInfo.eTestConnectionResult Result = DatabaseInfo.eTestConnectionResult.Success;
                // Verification
                try
                {
                    // Create the database if needed
                    if (CreateDatabaseIfNotPresent)
                    {
                        // Create a new XPO ReflectionDictionary
                        XPDictionary XpoDictionary = new ReflectionDictionary();

                        // Create a new DataStore/DataLayer/UnitOfWork of this database.
                        string SqlClientConnectionString = DatabaseConfiguration.GetConnectionString(false);
                        IDataStore DataStore;

                        // AutoCreateOption.DatabaseAndSchema lets XPO create a missing database
                        // and the tables it is told about. The connection string used here is the
                        // ThreadSafe = false variant.
                        DataStore = DevExpress.Xpo.XpoDefault.GetConnectionProvider(SqlClientConnectionString,
                            DevExpress.Xpo.DB.AutoCreateOption.DatabaseAndSchema);
                        
                        // Registers the persistent classes found in the executing assembly, so the
                        // data layer knows which tables to build.
                        XpoDictionary.GetDataStoreSchema( new System.Reflection.Assembly[] { System.Reflection.Assembly.GetExecutingAssembly() } );
                        IDataLayer DataLayer = new SimpleDataLayer(XpoDictionary,DataStore);
                        UnitOfWork UnitOfWork = new UnitOfWork(DataLayer);
                        // Creating the object type records and committing them sends work to the
                        // store. Without these two calls nothing would reach the database, and
                        // nothing would be created or tested.
                        UnitOfWork.CreateObjectTypeRecords();
                        UnitOfWork.CommitChanges();
                    }
                    else
                    {
                        // Get the connection object
                        System.Data.IDbConnection Connection = DatabaseConfigurationInfo.GetNewConnection(DatabaseConfiguration);
                        // The finally block disposes the connection even when Open throws. The
                        // exception still propagates to the outer catch, which turns it into a
                        // result code.
                        try{
                            // Open the connection
                            Connection.Open();
                        }
                        finally{
                            // Close it and dispose it
                            if (Connection != null) Connection.Dispose();
                        }
                    }
                }
                catch (Exception E)
                {
                    // Some database configuration data was wrong or the user has no rights
                    if(E.Message.StartsWith(" "))
                    {
                        // Only the start of the exception message is compared, so this mapping
                        // depends on the exact wording the provider uses. A message beginning with
                        // a space maps to DatabaseNotPresent.
                        Result = DatabaseInfo.eTestConnectionResult.DatabaseNotPresent;
                    }
                    else if(E.Message.StartsWith("Unable to open database."))
                    {
                        // A message starting with "Unable to open database." maps to
                        // AuthenticationError. Every other message bypasses Result and returns
                        // GeneralError directly.
                        Result = DatabaseInfo.eTestConnectionResult.AuthenticationError;
                    }
                    else
                        return DatabaseInfo.eTestConnectionResult.GeneralError;
                }
                return Result;
        }
    }

    public System.Data.IDbConnection GetNewConnection()
    {
        return GetNewConnection(this);
    }
    /// <summary>
    /// Builds the ThreadSafe = false connection string and wraps it in the connection class for the
    /// type, without opening it. The caller owns the returned connection and must dispose it.
    /// Unsupported types return null.
    /// </summary>
    public static System.Data.IDbConnection GetNewConnection(DatabaseConfigurationInfo DatabaseConfigurationInfo)
    {
        String ConnectionString = GetConnectionString(DatabaseConfigurationInfo, false);

        switch (DatabaseConfigurationInfo.DatabaseType)
        {
            case CRM_Solution_Manager.DatabaseInfo.eDatabaseType.SQLServer:
                return new System.Data.SqlClient.SqlConnection(ConnectionString);
            case CRM_Solution_Manager.DatabaseInfo.eDatabaseType.MSAccess:
                return new OleDbConnection(ConnectionString);
            case CRM_Solution_Manager.DatabaseInfo.eDatabaseType.SQLServerCE:
                return new System.Data.SqlServerCe.SqlCeConnection(ConnectionString);
            default:
                return null;
        }
    }

    public String GetConnectionString(bool ThreadSafe)
    {
        return GetConnectionString(this, ThreadSafe);
    }
    /// <summary>
    /// ThreadSafe matters only for MSAccess; the SQL Server and SQLServerCE branches ignore it. Any
    /// type without a case returns the initial empty string.
    /// </summary>
    public static String GetConnectionString(DatabaseConfigurationInfo DatabaseConfigurationInfo, bool ThreadSafe)
    {
        String ConnectionString = "";
        switch (DatabaseConfigurationInfo.DatabaseType)
        {
            case CRM_Solution_Manager.DatabaseInfo.eDatabaseType.SQLServer:
                // With no database name, the string is built by hand at server level. No user name
                // gives Integrated Security=True; otherwise User ID and Pwd are appended as given.
                // For example, server "HOST" and user "sa" yield "Data Source=HOST;User ID =
                // sa;Pwd = " followed by the password.
                if (string.IsNullOrEmpty(DatabaseConfigurationInfo.DatabaseName))
                {
                    if (string.IsNullOrEmpty(DatabaseConfigurationInfo.UserName))
                        ConnectionString = @"Data Source=" + DatabaseConfigurationInfo.ServerName + @";Integrated Security=True";
                    else
                        ConnectionString = @"Data Source=" + DatabaseConfigurationInfo.ServerName + @";User ID = " + DatabaseConfigurationInfo.UserName + @";Pwd = " + DatabaseConfigurationInfo.Password;
                }
                else
                {
                    // With a database name set, XPO's MSSqlConnectionProvider builds the string.
                    // Whether a user name is set chooses the overload, and the password is passed
                    // only in the overload that takes credentials.
                    if (string.IsNullOrEmpty(DatabaseConfigurationInfo.UserName))
                        ConnectionString = DevExpress.Xpo.DB.MSSqlConnectionProvider.GetConnectionString(DatabaseConfigurationInfo.ServerName,
                            DatabaseConfigurationInfo.DatabaseName);
                    else
                        ConnectionString = DevExpress.Xpo.DB.MSSqlConnectionProvider.GetConnectionString(DatabaseConfigurationInfo.ServerName,
                            DatabaseConfigurationInfo.UserName, DatabaseConfigurationInfo.Password,
                            DatabaseConfigurationInfo.DatabaseName);
                }
                break;
            case CRM_Solution_Manager.DatabaseInfo.eDatabaseType.MSAccess:
                // The file path comes from DatabaseName. ThreadSafe picks the multi-user
                // thread-safe provider's format over the plain one. Credentials are added only
                // when a user name is set, whatever the password holds.
                if (String.IsNullOrEmpty(DatabaseConfigurationInfo.UserName))
                {
                    if (ThreadSafe)
                        ConnectionString = Xpo.DB.AccessConnectionProviderMultiUserThreadSafe.GetConnectionString(DatabaseConfigurationInfo.DatabaseName);
                    else
                        ConnectionString = Xpo.DB.AccessConnectionProvider.GetConnectionString(DatabaseConfigurationInfo.DatabaseName);
                }
                else
                {
                    if (ThreadSafe)
                        ConnectionString = Xpo.DB.AccessConnectionProviderMultiUserThreadSafe.GetConnectionString(DatabaseConfigurationInfo.DatabaseName, DatabaseConfigurationInfo.UserName, DatabaseConfigurationInfo.Password);
                    else
                        ConnectionString = Xpo.DB.AccessConnectionProvider.GetConnectionString(DatabaseConfigurationInfo.DatabaseName, DatabaseConfigurationInfo.UserName, DatabaseConfigurationInfo.Password);
                }
                break;
            case CRM_Solution_Manager.DatabaseInfo.eDatabaseType.SQLServerCE:
                // Data Source is the file path from DatabaseName, and a Password part is inserted
                // only when a password is set. Both variants start with XpoProvider=MSSqlServerCE
                // and keep Encrypt Database=False.
                if (string.IsNullOrEmpty(DatabaseConfigurationInfo.Password))
                    ConnectionString = string.Format("XpoProvider=MSSqlServerCE;Data Source={0};Encrypt Database=False;File Mode=Read Write;Persist Security Info=False;Max Database Size=4091;Max Buffer Size=1024;",
                        DatabaseConfigurationInfo.DatabaseName);
                else
                    ConnectionString = string.Format("XpoProvider=MSSqlServerCE;Data Source={0};Encrypt Database=False;File Mode=Read Write;Password={1};Persist Security Info=False;Max Database Size=4091;Max Buffer Size=1024;",
                        DatabaseConfigurationInfo.DatabaseName, DatabaseConfigurationInfo.Password);
                break;
        }

        return ConnectionString;
    }

    #endregion
}
