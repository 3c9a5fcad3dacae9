/*
 * Tracks the last NHibernate session this object handed out, so that the next request can flush
 * and close it first. This keeps at most one of its sessions open unless UseOld is set.
 */
using NHibernate;

namespace Cost.DBDAL
{
    public class SessionOperator
    {
        private ISession OpenSessions;

        /// <summary>
        /// When true, GetSession opens a new session without closing the previous one, and the
        /// previous one is then no longer tracked.
        /// </summary>
        private bool _useOld=false;

        public bool UseOld
        {
            set { _useOld = value; }
            get { return _useOld; }
        }
        public ISession GetSession()
        {
            ISession session = null;

            if (!_useOld&&hasOpenSession())
            {
                //线程1和线程2同时打开两个session时候，会出现异常，
                //system.IOException:写入文件失败。
                //此方法会关闭线程1中打开的session
                OpenSessions.Flush();
                OpenSessions.Close();
            }

            // A new session is opened on every call, even when the tracked one is still open.
            session = Sessions.GetSession();
            OpenSessions = session;
           
            return session;
        }
        /// <summary>
        /// 关闭Session
        /// 防止在构造Session的线程中还有操作
        /// </summary>
        public void cSession()
        {
            // Flushes pending changes before closing, so work done outside a transaction, such as
            // a single SaveOrUpdate, is written.
            if (hasOpenSession())
            {
                OpenSessions.Flush();
                OpenSessions.Close();
            }
        }
        private bool hasOpenSession()
        {
            bool re=false;
            if (OpenSessions != null)
            {
                if (OpenSessions.IsOpen)
                {
                    re=true;
                }
                else
                {
                    re=false;
                }
            }
            return re;
        }
    }
}
