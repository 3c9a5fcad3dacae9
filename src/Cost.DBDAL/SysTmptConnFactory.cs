/*
 * Keeps one shared SQLiteConnection to the database at UtilityStore.getDbpath(), the same path the
 * NHibernate session factory uses. It creates the connection lazily on first request and drops it
 * on release. Callers open and close it, and ReleaseConn disposes it so the next request builds a
 * fresh one.
 */
using System;
using System.Data.SQLite;
using Cost.Utility;

namespace Cost.DBDAL
{
    public class SysTmptConnFactory
    {
        private static readonly object lockObj = new object();
        public SysTmptConnFactory()
        { 
        }

        private static SQLiteConnection _conn;
        public static SQLiteConnection FactoryConn
        {
            get
            {
                // Double-checked locking ensures only one connection is created. Setup exceptions
                // are swallowed, so null can come back.
                if (_conn == null)
                {
                    lock (lockObj)
                    {
                        if (_conn == null)
                        {
                            try
                            {
                                string dbpath =UtilityStore.getDbpath();

                                _conn = new SQLiteConnection();

                                SQLiteConnectionStringBuilder csb = new SQLiteConnectionStringBuilder();
                                csb.DataSource = dbpath;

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
            // Returns at once when no connection exists, so repeated calls do nothing.
            if (_conn == null) return;
            _conn.Close();
            _conn.Dispose();
            _conn = null;
        }
    }
}
