// Stand-in for SQL Server: a command that hands the project's T-SQL to MariaDB. It wraps a
// MySqlCommand and rewrites CommandText (TSql.ToMariaDb) just before executing it.
using System;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Stubs.SqlServer
{
    public sealed class TSqlCommand : DbCommand
    {
        private readonly MySqlCommand _inner = new MySqlCommand();
        private string _text = string.Empty;

        public TSqlCommand() { }

        public TSqlCommand(string commandText, DbConnection connection = null)
        {
            CommandText = commandText;
            if (connection != null) DbConnection = connection;
        }

        /// <summary>The T-SQL as the caller wrote it; the rewritten text goes to MariaDB.</summary>
        public override string CommandText
        {
            get => _text;
            set => _text = value ?? string.Empty;
        }

        public override int CommandTimeout
        {
            get => _inner.CommandTimeout;
            set => _inner.CommandTimeout = value;
        }

        public override CommandType CommandType
        {
            get => _inner.CommandType;
            set => _inner.CommandType = value;
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get => _inner.UpdatedRowSource;
            set => _inner.UpdatedRowSource = value;
        }

        protected override DbConnection DbConnection
        {
            get => _inner.Connection;
            set => _inner.Connection = (MySqlConnection)value;
        }

        protected override DbParameterCollection DbParameterCollection => _inner.Parameters;

        protected override DbTransaction DbTransaction
        {
            get => _inner.Transaction;
            set => _inner.Transaction = (MySqlTransaction)value;
        }

        public override void Cancel() => _inner.Cancel();

        public override void Prepare()
        {
            Rewrite();
            _inner.Prepare();
        }

        protected override DbParameter CreateDbParameter() => _inner.CreateParameter();

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            Rewrite();
            return _inner.ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            Rewrite();
            return _inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            Rewrite();
            return _inner.ExecuteScalar();
        }

        private void Rewrite()
        {
            // Unlike SqlCommand, which sends CommandText unchanged, a Text command here runs the
            // TSql.ToMariaDb rewrite on MariaDB, redone before every execute or prepare. Other
            // command types pass the text unchanged.
            _inner.CommandText = _inner.CommandType == CommandType.Text ? TSql.ToMariaDb(_text) : _text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
