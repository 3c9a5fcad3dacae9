/*
 * Maps each ConnEnum value to the single shared SQLiteConnection kept by its holder class, and
 * lets callers drop that connection. The connections are handed out as they are, and callers open
 * and close them around each use. ReleaseConnection disposes a connection, so the next
 * CreateConnection for that value builds a new one.
 */
using System.Data.SQLite;
using Cost.Utility;
using Cost.Enum;

namespace Cost.DBDAL
{
    public class ConnFactory
    {
        /// <summary>
        /// 创建新数据库临时连接（用于新数据揭取保存）
        /// </summary>
        /// <param name="conntype"></param>
        /// <returns></returns>
        public static SQLiteConnection CreateConnection(ConnEnum conntype)
        {
            switch (conntype)
            {
                case ConnEnum.Sysuser:
                    return SysuserConnFactory.FactoryConn;
                case ConnEnum.Sysetting:
                    return SysettingConnFactory.FactoryConn;
                case ConnEnum.Sysread:
                    return SysreadConnFactory.FactoryConn;
                case ConnEnum.Systmpt:
                    return SysTmptConnFactory.FactoryConn;
                case ConnEnum.Sysnew:
                    return SysnewConnFactory.FactoryConn;
                // Values not listed fall back to the SysTmpt connection. That connection points at
                // the same database path the NHibernate session factory uses.
                default:
                    return SysTmptConnFactory.FactoryConn;
            }
        }

        /// <summary>
        /// 释放连接
        /// </summary>
        /// <param name="conntype"></param>
        public static void ReleaseConnection(ConnEnum conntype)
        {
            switch (conntype)
            {
                case ConnEnum.Sysuser:
                    SysuserConnFactory.ReleaseConn();
                    break;
                case ConnEnum.Sysetting:
                    SysettingConnFactory.ReleaseConn();
                    break;
                case ConnEnum.Sysread:
                    SysreadConnFactory.ReleaseConn();
                    break;
                case ConnEnum.Systmpt:
                    SysTmptConnFactory.ReleaseConn();
                    break;
                case ConnEnum.Sysnew:
                    SysnewConnFactory.ReleaseConn();
                    break;
                // Values not listed release nothing here, even though CreateConnection sends them
                // to SysTmpt.
                default:
                    break;
            }
        }
    }
}
