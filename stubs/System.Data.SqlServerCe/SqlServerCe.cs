// Stand-in for SQL Server Compact 3.5's ADO.NET provider (System.Data.SqlServerCe), which does not
// exist on Mono/Linux. LINQ to SQL asks DbProviderFactories for the invariant
// "System.Data.SqlServerCe.3.5" when the database file ends in .sdf; these classes answer over
// Mono.Data.Sqlite, and the .sdf file is an SQLite file. Inside a TransactionScope every connection
// enlisted in the transaction runs on one shared SQLite connection and transaction, which commits or
// rolls back with the scope; outside one each statement commits on its own. See shared/DESIGN.md.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Transactions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection() { return new SqlCeConnection(); }
        public override DbCommand CreateCommand() { return new SqlCeCommand(); }
        /// <summary>
        /// Gives a SqliteParameter, where SQL Server Compact's factory gives a SqlCeParameter.
        /// </summary>
        public override DbParameter CreateParameter() { return new SqliteParameter(); }
    }

    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString = "";
        internal readonly SqliteConnection Inner = new SqliteConnection();
        private SharedTransaction shared;

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? "";
                // Enlist=N: SQLite connections enlisted in one TransactionScope lock each other.
                Inner.ConnectionString = connectionString + ";Enlist=N";
            }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        /// <summary>
        /// Reports the SQLite engine's version, not a SQL Server Compact version.
        /// </summary>
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }

        /// <summary>The SQLite connection that statements run on: while enlisted, the transaction's shared one.</summary>
        internal SqliteConnection Sqlite { get { return shared != null && shared.Connection.State == ConnectionState.Open ? shared.Connection : Inner; } }

        // LINQ to SQL enlists the connection when it opens inside a TransactionScope.
        public override void EnlistTransaction(System.Transactions.Transaction transaction)
        {
            // Statements of every connection enlisted in one transaction with the same connection
            // string then run on a single shared SQLite connection, instead of each connection
            // keeping its own session as with SQL Server Compact.
            shared = transaction == null ? null : SharedTransaction.For(transaction, Inner.ConnectionString);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // The requested isolation level is ignored and SQLite's default used, whereas SQL
            // Server Compact's BeginTransaction applies the level asked for.
            return new SqlCeTransaction(this, Inner.BeginTransaction());
        }

        protected override DbCommand CreateDbCommand() { return new SqlCeCommand { Connection = this }; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// One SQLite connection and transaction for all the connections enlisted in one transaction
    /// (two SQLite connections writing in open transactions lock each other); a volatile enlistment
    /// commits or rolls it back with the transaction, and closes it.
    /// </summary>
    internal sealed class SharedTransaction : IEnlistmentNotification
    {
        private static readonly Dictionary<string, SharedTransaction> open = new Dictionary<string, SharedTransaction>();

        private readonly string key;
        internal readonly SqliteConnection Connection;
        private readonly SqliteTransaction transaction;

        private SharedTransaction(string key, string connectionString)
        {
            this.key = key;
            Connection = new SqliteConnection(connectionString);
            Connection.Open();
            transaction = Connection.BeginTransaction();
        }

        internal static SharedTransaction For(System.Transactions.Transaction transaction, string connectionString)
        {
            string key = transaction.TransactionInformation.LocalIdentifier + "|" + connectionString;
            SharedTransaction shared;
            lock (open)
                open.TryGetValue(key, out shared);
            if (shared == null)
            {
                // Begun outside the lock: it waits while another transaction writes.
                shared = new SharedTransaction(key, connectionString);
                transaction.EnlistVolatile(shared, EnlistmentOptions.None);
                lock (open)
                    open.Add(key, shared);
            }
            return shared;
        }

        public void Prepare(PreparingEnlistment preparingEnlistment) { preparingEnlistment.Prepared(); }

        public void Commit(Enlistment enlistment)
        {
            try { transaction.Commit(); }
            finally { End(enlistment); }
        }

        public void Rollback(Enlistment enlistment)
        {
            try { transaction.Rollback(); }
            finally { End(enlistment); }
        }

        public void InDoubt(Enlistment enlistment) { End(enlistment); }

        private void End(Enlistment enlistment)
        {
            lock (open)
                open.Remove(key);
            Connection.Dispose();
            enlistment.Done();
        }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;
        internal readonly SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    public sealed class SqlCeCommand : DbCommand
    {
        private static readonly Regex Top = new Regex(@"SELECT\s+TOP\s*\(([^)]+)\)\s*", RegexOptions.IgnoreCase);
        private static readonly Regex Identity = new Regex(@"CONVERT\s*\(\s*Decimal\s*\(\s*\d+\s*,\s*\d+\s*\)\s*,\s*@@IDENTITY\s*\)|@@IDENTITY", RegexOptions.IgnoreCase);

        private readonly SqliteCommand inner = new SqliteCommand();
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;
        private string commandText;

        public override string CommandText
        {
            get { return commandText; }
            set
            {
                commandText = value;
                // The command runs the rewritten SQLite text while CommandText still returns the
                // text as set; SQL Server Compact runs the text unchanged.
                inner.CommandText = value == null ? null : Rewrite(value);
            }
        }

        /// <summary>SQL Server Compact's dialect, as LINQ to SQL writes it, turned into SQLite's.</summary>
        internal static string Rewrite(string sql)
        {
            // Worked through: SELECT TOP (1) [t0].[A] FROM [dbo].[T] AS [t0] loses [dbo]., the
            // scan runs to the end of the text since no closing bracket or semicolon sits at depth
            // 0, and the result is SELECT [t0].[A] FROM [T] AS [t0] LIMIT 1; inside a subquery the
            // scan stops at its closing bracket, so LIMIT lands inside it.
            sql = sql.Replace("[dbo].", "");
            sql = Identity.Replace(sql, "last_insert_rowid()");
            Match m;
            while ((m = Top.Match(sql)).Success)
            {
                int end = m.Index + m.Length, depth = 0;
                for (; end < sql.Length; end++)
                {
                    if (sql[end] == '(') depth++;
                    else if (sql[end] == ')' && depth-- == 0) break;
                    else if (sql[end] == ';' && depth == 0) break;
                }
                string limit = " LIMIT " + m.Groups[1].Value.Trim();
                sql = sql.Substring(0, m.Index) + "SELECT " + sql.Substring(m.Index + m.Length, end - m.Index - m.Length)
                    + limit + sql.Substring(end);
            }
            return sql;
        }

        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get { return inner.DesignTimeVisible; } set { inner.DesignTimeVisible = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set
            {
                connection = (SqlCeConnection)value;
                inner.Connection = connection == null ? null : connection.Inner;
            }
        }

        /// <summary>The inner command, on the connection's shared SQLite connection while it is enlisted.</summary>
        private SqliteCommand Sqlite
        {
            get
            {
                if (connection != null && transaction == null && inner.Connection != connection.Sqlite)
                    inner.Connection = connection.Sqlite;
                return inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set
            {
                transaction = (SqlCeTransaction)value;
                inner.Transaction = transaction == null ? null : transaction.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        public override void Cancel() { inner.Cancel(); }
        public override void Prepare() { inner.Prepare(); }
        public override int ExecuteNonQuery() { return Sqlite.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Sqlite.ExecuteScalar(); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return new SqlCeDataReader(Sqlite.ExecuteReader(behavior));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>LINQ to SQL reads through this exact type name in SQL Server Compact mode.</summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly DbDataReader inner;

        internal SqlCeDataReader(DbDataReader inner) { this.inner = inner; }

        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override object this[int ordinal] { get { return inner[ordinal]; } }
        public override object this[string name] { get { return inner[name]; } }
        /// <summary>
        /// The numeric and boolean getters convert whatever SQLite stored, where SQL Server
        /// Compact's reader throws InvalidCastException when the column's type does not match the
        /// getter.
        /// </summary>
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(inner.GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override byte GetByte(int ordinal) { return inner.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return inner.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return inner.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(inner.GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(inner.GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override Collections.IEnumerator GetEnumerator() { return inner.GetEnumerator(); }
        public override Type GetFieldType(int ordinal) { return inner.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(inner.GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(inner.GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(inner.GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(inner.GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
        public override string GetString(int ordinal) { return inner.GetString(ordinal); }
        public override object GetValue(int ordinal) { return inner.GetValue(ordinal); }
        public override int GetValues(object[] values) { return inner.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool Read() { return inner.Read(); }
        public override void Close() { inner.Close(); }
    }
}
