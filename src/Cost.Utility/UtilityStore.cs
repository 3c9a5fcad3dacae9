/*
 * Resolves file locations and settings for the application. Most paths are a UtilityMySetting
 * value joined to the startup directory; the database path instead comes from the dbdll
 * appSettings entry of the executable's config. The class also loads each .dll in the folder named
 * by the fctn setting. It builds a list of distinct model assembly names from the menu
 * configuration. Both of these are cached after first use behind double-checked locks.
 */
using System;
using System.Linq;
using System.IO;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Cost.Enum;
namespace Cost.Utility
{
    public class UtilityStore
    {
        public static string getApplicationPath()
        {
            string sstr = Application.StartupPath;                  
            return sstr;
        }
        public static string getApplicationExe {
            get {
                return Application.ExecutablePath;
            }
        }
        /// <summary>
        /// Lists only the top level of the folder; subfolders are not searched.
        /// </summary>
        private static string[] allmodelpath
        {
            get
            {
                string s = UtilityMySetting.GetSettings("fctn");
                string sslbpath = Path.Combine(UtilityStore.getApplicationPath(),s);                
                return Directory.GetFiles(sslbpath);
            }
        }

        private static Assembly[] _allmodelassembly = null;
        private static readonly object locobj = new object();
        public static Assembly[] AllFctnAssembly
        {
            get
            {
                if (_allmodelassembly == null)
                {
                    lock (locobj)
                    {
                        if (_allmodelassembly == null)
                        {
                            // The extension test is a case-sensitive string comparison, so a file
                            // ending in .DLL is skipped. Each match is loaded from its full path
                            // with Assembly.LoadFile.
                            string[] s = allmodelpath;
                            var v = from model in s
                                                        where System.IO.Path.GetExtension(model) == ".dll"
                                                        select Assembly.LoadFile(model);                            
                            _allmodelassembly = v.ToArray();
                        }
                    }
                }              
                return _allmodelassembly;
            }
        }

        public static Assembly GetFctnAssembly(string asmbfulname)
       {
            // Takes an assembly name for the runtime loader to resolve, not a file path.
            Assembly asmb = Assembly.Load(asmbfulname);
            return asmb;
        }

        private static string[] _modellist = null;
        public static string[] ModelList
        {
            get
            {
                if (_modellist == null)
                {
                    lock (lochas)
                    {
                        if (_modellist == null)
                        {
                            IList contentlist = new ArrayList();
                            string smenu = UtilityMySetting.GetSettings("menucfg");
                            string xstr = UtilityHtmlOrXmlFace.GetSysreadStr(smenu);
                            TextReader tr = new StringReader(xstr);
                            XElement xele = XElement.Load(tr);
                            // getModelString acts as a seen-set over contentlist, so only the
                            // first fun element for each modelassembly passes. For example, A, B,
                            // A yields [A, B].
                            var xv = from ele in xele.Elements("fun")
                                     where getModelString(contentlist, ele.Attribute("modelassembly").Value) != null
                                     select ele.Attribute("modelassembly").Value;
                            _modellist = xv.ToArray();
                        }
                    }
                }
                return _modellist;
            }
            // Assigning null makes the next get rebuild the list from the menu configuration.
            set { _modellist = value; }
        }
        private static readonly object lochas = new object();
        /// <summary>
        /// Returns null for a value already in the list; otherwise it records the value and returns
        /// it. Because of this side effect, the query must be enumerated exactly once, which
        /// ToArray does.
        /// </summary>
        private static string getModelString(IList contentlsit,string value)
        {
            if (contentlsit.Contains(value))
            {
                return null;
            }
            else
            {
                contentlsit.Add(value);
                return value;
            }
             
        }      
                      
        public static string getDbpath()
        {
            // Throws NullReferenceException if appSettings has no dbdll entry.
            string dbname = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["dbdll"].Value;
            return dbname;
        }
        public static int ApplicationId
        {
            get {
                string sapid = UtilityMySetting.GetSettings("applictionid");
                // int.Parse throws FormatException if the setting is not a whole number.
                return int.Parse(sapid);
            }
        }
        public static string LoginUserXml
        {
            get
            {
                string xmlpath = UtilityMySetting.GetSettings("loginuser");
                string sslbpath = Path.Combine(UtilityStore.getApplicationPath(), xmlpath);
                return sslbpath;
            }
        }
        /// <summary>
        /// Maps each connection kind to a path. Any value not listed returns an empty string.
        /// </summary>
        public static string Getdbpt(ConnEnum conntype)
        {
            switch (conntype)
            {
                case ConnEnum.sysdbfile:
                    return SysDbPath;
                case ConnEnum.appcfg:
                    return Sysetting;
                case ConnEnum.assemblycfg:
                    return Sysread;
                case ConnEnum.defualt:
                    return getDbpath();
                default:
                    return "";
            }
        }
        public static string SysDbPath
        {
            get
            {
                string appslt = UtilityMySetting.GetSettings("sysdb");
                // Path.Combine returns the setting unchanged when it is already an absolute path,
                // so these settings may point outside the startup folder.
                appslt = Path.Combine(getApplicationPath(), appslt);
                return appslt;
            }
        }
        public static string Sysetting
        {
            get
            {
                string appslt = UtilityMySetting.GetSettings("sysetting");
                appslt = Path.Combine(getApplicationPath(), appslt);
                return appslt;
            }
        }
        public static string Sysread
        {
            get
            {
                string appslt = UtilityMySetting.GetSettings("sysread");
                appslt = Path.Combine(getApplicationPath(), appslt);
                return appslt;
            }
        }
        public static string getDbName()
        {
            string dbname = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["dbdll"].Value;
            // Keeps only the file name without directory or extension; for example, data\cost.mdb
            // gives cost.
            return Path.GetFileNameWithoutExtension(dbname);
        }
       
        public static string getAppConfig()
        {
            System.Configuration.Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // UtilityMySetting reads its encoded settings from the file at this path.
            return cfg.FilePath;
        }
        public static string getVersion()
        {
            string value = UtilityMySetting.GetSettings("version");
            return value;
        }
        public static string getBackupsfix()
        {
            string backupsfix = UtilityMySetting.GetSettings("backupsfix");
            return backupsfix;
        }
        public static string getPjsfix()
        {
            string pjsfix = UtilityMySetting.GetSettings("pjsfix");
            return pjsfix;
        }
       
        public static string getHelp() {
            string help = UtilityMySetting.GetSettings("help");
            return help;
        }
        public static string getSSWeb()
        {
            string ssweb = UtilityMySetting.GetSettings("ssweb");
            return ssweb;
        }
        public static string getAdvice()
        {
            string advice = UtilityMySetting.GetSettings("advice");
            return advice;
        }
        public static string getOrigdb(){
            string dbori = UtilityMySetting.GetSettings("origdb"); 
            string approot = getApplicationPath();              
                // Joined to the startup folder the same way as SysDbPath.
                string dbpath = Path.Combine(approot, dbori);
            return dbpath;
        }     
    }
}
