/*
 * Keeps one shared SQLiteConnection to a database whose path is set at run time through ConnPath.
 * Changing the path releases the current connection, so the next FactoryConn read creates a
 * connection to the new file. FactoryConn is meant to be read after ConnPath has been set.
 */
using System;
using System.Data.SQLite;
using Cost.Utility;

namespace Cost.DBDAL
{
    public class SysnewConnFactory
    {
        private static readonly object lockObj = new object();
        public SysnewConnFactory()
        { 
        }

        private static SQLiteConnection _conn;
        private static string _connstr=null;

        public static string ConnPath
        {
            set
            {
                // Setting the same path again keeps the current connection, while a different path
                // releases it.
                if (_connstr == null || _connstr != value)
                {
                    _connstr = value;

                    ReleaseConn();
                }
            }
            get 
            {
                return _connstr;
            }
        }
        public static SQLiteConnection FactoryConn
        {
            get
            {
                if (_conn == null)
                {
                    lock (lockObj)
                    {
                        if (_conn == null)
                        {
                            try
                            {
                                _conn = new SQLiteConnection();

                                SQLiteConnectionStringBuilder csb = new SQLiteConnectionStringBuilder();
                                // Uses the path stored at the moment the connection is first
                                // created. A later path change reaches the connection only through
                                // the release in ConnPath.
                                csb.DataSource = _connstr;

                                _conn.ConnectionString = csb.ToString();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                return _conn;
            }
        }
        public static void ReleaseConn()
        {
            // Returns at once when no connection exists, so the ConnPath setter can call it before
            // any connection was made.
            if (_conn == null) return;
            _conn.Close();
            _conn.Dispose();
            _conn = null;
        }
    }
}
