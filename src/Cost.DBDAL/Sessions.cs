/*
 * Holds the single NHibernate session factory for the main database, and next to it the lazily
 * created connection for the settings database. The factory is built once under a lock from the
 * configured driver, dialect and connection string, with the database path put into the string.
 * Its mappings come from each listed model assembly. SetConfig repoints the already built factory
 * to the current path, and SetNull forces a rebuild on next use. The connection holder hands out
 * one shared SQLiteConnection until ReleaseConn disposes it.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;
using Cost.Utility;
using System.Data.SQLite;
using System.Data.Common;

namespace Cost.DBDAL
{
    public class Sessions
    {
        private static ISessionFactory _factory;

        private static readonly object lockObj=new object();

        public Sessions()
        {
        }

        public static ISessionFactory Factory
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the factory exists.
                // The inner check stops a thread that waited on the lock from building a second
                // factory.
                if (_factory == null)
                {
                    lock (lockObj)
                    {
                        if (_factory == null)
                        {
                            try
                            {
                                Configuration Conf = new Configuration();
                                //加载数据库路径
                                string path = UtilityStore.getDbpath();

                                string connStr = UtilityMySetting.GetSettings("dbdriver");//from app.config
                                //将数据库路径填充到路径中       
                                connStr = connStr.Replace("mydbpath", path);

                                Conf.Properties["connection.connection_string"] = connStr;
                                Conf.Properties["connection.driver_class"] = UtilityMySetting.GetSettings("hibernate.connection.driver_class");
                                Conf.Properties["dialect"] = UtilityMySetting.GetSettings("hibernate.dialect");

                                string[] models = UtilityStore.ModelList;
                                // Each entry is an assembly name whose mappings are added, so
                                // classes from assemblies not listed here are not mapped.
                                for (int i = 0; i < models.Length; i++)
                                {
                                    Conf.AddAssembly(models[i]);
                                }
                                _factory = Conf.BuildSessionFactory();
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                        }
                    }
                }
                return _factory;
            }
        }
        /// <summary>
        /// Opens a new session on each call, and the caller is responsible for closing it.
        /// </summary>
        public static ISession GetSession()
        {
            return Factory.OpenSession();
        }
        /// <summary>
        /// Requires the factory to be built already, because _factory is cast and used directly. It
        /// reconfigures the existing connection provider with the recomputed connection string
        /// rather than rebuilding the factory, so the mappings stay as they are.
        /// </summary>
        public static void SetConfig()
        {
            string dbpath = UtilityStore.getDbpath();

            string connStr = UtilityMySetting.GetSettings("dbdriver");//from app.config
            //将数据库路径填充到路径中       
            connStr = connStr.Replace("mydbpath", dbpath);


            ((NHibernate.Engine.ISessionFactoryImplementor)_factory).ConnectionProvider.GetConnection().Close();
            ((NHibernate.Engine.ISessionFactoryImplementor)_factory).Settings.ConnectionProvider.Configure(new Dictionary<string, string> { { "connection.connection_string", connStr }, { "connection.driver_class", UtilityMySetting.GetSettings("hibernate.connection.driver_class") } });
            ((NHibernate.Engine.ISessionFactoryImplementor)_factory).ConnectionProvider.GetConnection().Close(); 
        }
        /// <summary>
        /// Only drops the reference. The next Factory read builds a new factory from the current
        /// settings and path.
        /// </summary>
        public static void SetNull()
        {
            _factory = null;
        }
    }

    public class SysettingConnFactory
    {
        private static SQLiteConnection _conn;
        private static readonly object lockObj = new object();
        public SysettingConnFactory()
        { 
        }


        /// <summary>
        /// Built lazily with double-checked locking, with DataSource taken from
        /// UtilityStore.Sysetting. Setup exceptions are swallowed, so the getter can return null or
        /// a connection whose connection string was never set.
        /// </summary>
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
                                string dbpath =UtilityStore.Sysetting;

                                _conn = new SQLiteConnection();

                                SQLiteConnectionStringBuilder csb = new SQLiteConnectionStringBuilder();
                                csb.DataSource = dbpath;

                                _conn.ConnectionString = csb.ToString();
                            }
                            catch(Exception)
                            {
                            }
                        }
                    }
                }
                return _conn;
            }
        }
        /// <summary>
        /// Expects the connection to exist. It is closed, disposed and cleared, so the next
        /// FactoryConn read builds a new one.
        /// </summary>
        public static void ReleaseConn()
        {
            _conn.Close();
            _conn.Dispose();
            _conn = null;
        }

    }
}
