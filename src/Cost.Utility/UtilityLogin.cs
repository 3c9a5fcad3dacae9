/*
 * Tracks the passport login state and logs off on request unless offline mode is set. It also
 * checks the network either with a web request or with the Windows connection-state call. The
 * proxy and offline flags are plain shared properties with no logic here.
 */
using System;
using System.Net;
using UPassport.Client;
using Cost.Enum;
using Cost.Factory;
using System.Runtime.InteropServices;

namespace Cost.Utility
{
    public class UtilityLogin
    {
        public static bool UseProxy
        {
            get;
            set;
        }
        public static bool OffLog
        {
            get;
            set;
        }

        public static WebProxy oWebProxy { get; set; }
        /// <summary>
        /// 是否登录
        /// </summary>
        public static bool IsLogin
        {
            get
            {
                if (PassportService.Passport != null)
                    return true;
                else
                    return false;
            }
        }

        public static void LoginOff()
        {
            // When OffLog is set, the session is left open.
            if (IsLogin&&!OffLog)
            {
                PassportService.Logoff();
            }
        }
        public static string LoginName
        {
            get
            {
                if (IsLogin)
                {
                    return PassportService.Passport.AccountName;
                }
                else
                    return "无用户登录";
            }
        }



        public static bool TestNetConn(WebProxy oProxy)
        {
            try
            {
                Uri uri = new Uri("http://www.microsoft.com");
                WebRequest myWebRequest = WebRequest.Create(uri);
                // A null proxy leaves the request's default proxy in place.
                if (oProxy!=null)            
                    myWebRequest.Proxy = oProxy;
                myWebRequest.GetResponse();
                return true;
            }
            catch
            {
                // Any failure, such as a timeout, a DNS error or an HTTP error status, counts as
                // no connection.
                return false;
            }
        }


        private const int INTERNET_CONNECTION_MODEM = 1;
        private const int INTERNET_CONNECTION_LAN = 2;

        [DllImport("winInet.dll")]
        private static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);

        public static bool TestNetConn()
        {
            int Desc = 0;
            // Returns true when Windows reports an active modem or LAN connection; this does not
            // prove that a remote host can be reached.
            if (InternetGetConnectedState(ref Desc, 0))
                return true;
            else
                return false;
        }
    }
}
