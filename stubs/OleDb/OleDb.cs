// Stand-in: Mono's System.Data.OleDb throws NotImplementedException, so these classes of the same
// names, compiled into the program, hand every call on to System.Data.Odbc. The connection string
// is therefore an ODBC one. Only the members that the program calls are here.
using System;
using System.Data;
using System.Data.Odbc;

namespace System.Data.OleDb {
	public class OleDbConnection : IDisposable {
		internal readonly OdbcConnection Odbc;

		public OleDbConnection(string A_strConnectionString) {
			Odbc = new OdbcConnection(A_strConnectionString);
		}
		public void Open() {
			Odbc.Open();
		}
		public void Close() {
			Odbc.Close();
		}
		public void Dispose() {
			Odbc.Dispose();
		}
	}

	public class OleDbCommand : IDisposable {
		private readonly OdbcCommand m_Command = new OdbcCommand();
		private OleDbConnection m_Connection;

		public OleDbConnection Connection {
			get { return m_Connection; }
			set { m_Connection = value; m_Command.Connection = value.Odbc; }
		}
		public string CommandText {
			get { return m_Command.CommandText; }
			set { m_Command.CommandText = value; }
		}
		public object ExecuteScalar() {
			return m_Command.ExecuteScalar();
		}
		public void Dispose() {
			m_Command.Dispose();
		}
	}

	public class OleDbDataAdapter : IDisposable {
		private readonly OdbcDataAdapter m_Adapter;

		public OleDbDataAdapter(string A_strSQL, OleDbConnection A_Connection) {
			m_Adapter = new OdbcDataAdapter(A_strSQL, A_Connection.Odbc);
		}
		public int Fill(DataTable A_Table) {
			return m_Adapter.Fill(A_Table);
		}
		public void Dispose() {
			m_Adapter.Dispose();
		}
	}
}
