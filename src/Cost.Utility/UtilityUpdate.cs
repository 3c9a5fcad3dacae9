/*
 * Finds the update folder and keeps the update and check flags as appSettings entries in the
 * application's config file. The flags are written by editing the config XML and read through
 * ConfigurationManager.
 */
using System;
using System.Linq;
using System.IO;

using Cost.Enum;
using System.Configuration;
using System.Xml.Linq;

namespace Cost.Utility
{
    public class UtilityUpdate
    {
        public static string getUpdatepath()
        {
            var updatedir = UtilityMySetting.GetSettings("update");
            var applicationpath = UtilityStore.getApplicationPath();
            return Path.Combine(applicationpath, updatedir);
        }

        public static void SetUpdateFlag()
        {
            // Stores today's date in yyyy-MM-dd form.
            UpdateApp("updateflag", DateTime.Now.ToString("yyyy-MM-dd"));
        }

        public static void UpdateApp(string key, string val)
        {
            var appconfigpath = UtilityStore.getAppConfig();
            var xmconfig = XElement.Load(appconfigpath);
            var appsetting = xmconfig.Element("appSettings");
            var saveele = from xitem in appsetting.Elements("add")
                          where xitem.Attribute("key").Value == key
                          select xitem;


            // First throws if no add element has this key; existing entries are changed and new
            // ones are never created.
            saveele.First().SetAttributeValue("value", val);
            xmconfig.Save(appconfigpath);

            // Without this refresh, later AppSettings reads such as CheckFlag would return the
            // value cached before the save.
            ConfigurationManager.RefreshSection("appSettings");

        }
        public static string CheckFlag
        {
            set
            {
                UpdateApp("checkflag", value);
            }
            get
            {
                // Returns null when the key is absent.
                var key = ConfigurationManager.AppSettings["checkflag"];
                return key;
            }
        }
        public static string GetUpdateFlag()
        {
            var key = ConfigurationManager.AppSettings["updateflag"];
            return key;
        }
    }


}
