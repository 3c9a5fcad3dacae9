/*
 * Reads and writes named HTML or XML text through the SQLite action object from DBFactory. Shipped
 * content is read from database2, and editable settings are read from and written to database1.
 * Four stylesheet and script texts are loaded once into a shared table, and GetjsCss then serves
 * them from memory.
 */
using System;
using Cost.Factory;
using System.IO;
using System.Collections;

using Cost.IDAL;
namespace Cost.Utility
{
    public class UtilityHtmlOrXmlFace
    {
        public  static string GetSysreadStr(string keyname)
        {
            var str = DBFactory.CreateActionSqlite().GetHtmlOrXmlFace(keyname, Enum.ConnEnum.database2);
            // A null result from the store throws here instead of being returned.
            return str.ToString();
        }

        public static string GetSysettingStr(string keyname)
        {
            var str = DBFactory.CreateActionSqlite().GetHtmlOrXmlFace(keyname, Enum.ConnEnum.database1);
            return str.ToString();
        }

        public static bool HasSysreadStr(string keyname)
        {
            bool blhas = DBFactory.CreateActionSqlite().HasHtmlOrXmlFace(keyname, Enum.ConnEnum.database2);
            return blhas;
        }
        public static void GetTemplate(string keyname, FileStream fs)
        {
            DBFactory.CreateActionSqlite().GetTemplate(fs,keyname, Enum.ConnEnum.database2);
        }

        public static void UpdateSysettingStr(string keyname, string content)
        {
            // Writes go only to database1, so GetSysettingStr sees the change and GetSysreadStr
            // does not.
            DBFactory.CreateActionSqlite().Update(keyname, content, Enum.ConnEnum.database1);
        }
        /// <summary>
        /// Setting this field to null makes the next GetjsCss call reload all four texts.
        /// </summary>
        public static Hashtable _jscsshash = null;
        static readonly object locobj = new object();
        private static Hashtable JsCss
        {
            get
            {
                if (_jscsshash == null)
                {
                    lock (locobj)
                    {
                        if (_jscsshash == null)
                        {
                            // The table is assigned to the field only after all four entries are
                            // added, so the unlocked null check never hands out a partly filled
                            // table.
                            Hashtable jscsshash = new Hashtable();
                            var conf = DBFactory.CreateActionSqlite();
                            object csstxt = conf.GetHtmlOrXmlFace("css", Enum.ConnEnum.database2);
                            jscsshash.Add("css", csstxt.ToString());

                            object jstxt = conf.GetHtmlOrXmlFace("jsme", Enum.ConnEnum.database2);
                            jscsshash.Add("jsme", jstxt.ToString());

                            object nicejstxt = conf.GetHtmlOrXmlFace("nicejs", Enum.ConnEnum.database2);
                            jscsshash.Add("nicejs", nicejstxt.ToString());

                            object modelcsstxt = conf.GetHtmlOrXmlFace("modelcss", Enum.ConnEnum.database2);
                            jscsshash.Add("modelcss", modelcsstxt.ToString());
                            _jscsshash = jscsshash;
                        }
                    }
                }
                return _jscsshash; 
            }
        }

        public static string GetjsCss(string keyname)
        {
            // Only css, jsme, nicejs and modelcss are stored; any other key yields null, and
            // ToString then throws.
            var str = JsCss[keyname];
            return str.ToString();
        }
    }
}
