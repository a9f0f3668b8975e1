// Stand-in for SQL Server Compact's connection (System.Data.SqlServerCe.SqlCeConnection): it opens when the
// database file that its connection string names exists. Commands and transactions are not served.
using System.Data;
using System.Data.Common;
using System.IO;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private ConnectionState mState = ConnectionState.Closed;

        public SqlCeConnection(string ConnectionString)
        {
            this.ConnectionString = ConnectionString;
        }

        public override string ConnectionString { get; set; }

        public override string Database
        {
            get { return string.Empty; }
        }

        public override string DataSource
        {
            get { return new DbConnectionStringBuilder { ConnectionString = ConnectionString }["Data Source"] as string; }
        }

        public override string ServerVersion
        {
            get { throw new NotSupportedException(); }
        }

        public override ConnectionState State
        {
            get { return mState; }
        }

        public override void Open()
        {
            if (!File.Exists(DataSource))
            {
                // A missing file gives InvalidOperationException in this stub, where SQL Server
                // Compact throws its own SqlCeException.
                throw new InvalidOperationException("The database file cannot be found: " + DataSource);
            }
            mState = ConnectionState.Open;
        }

        public override void Close()
        {
            mState = ConnectionState.Closed;
        }

        public override void ChangeDatabase(string DatabaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel IsolationLevel)
        {
            throw new NotSupportedException();
        }

        protected override DbCommand CreateDbCommand()
        {
            throw new NotSupportedException();
        }
    }
}
