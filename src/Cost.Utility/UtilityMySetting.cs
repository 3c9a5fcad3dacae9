/*
 * Resolves named settings from an encoded block in the application's config file, and caches each
 * value after its first lookup.
 */
using System.Linq;
using System.IO;
using System.Xml.Linq;
using System.Collections;
namespace Cost.Utility
{
    public static class UtilityMySetting
    {
        static Hashtable keyval = new Hashtable();
        public static string GetSettings(string index)
        {
            if (keyval.ContainsKey(index))
            {
                return keyval[index].ToString();
            }
            else
            {
                return GetSettingValue(index);
            }          
        }   
        
        /// <summary>
        /// Each cache miss reloads the config file, passes the first child of mysettingdes through
        /// DecryptXml, parses the result and picks the add element whose key matches. First throws
        /// when the key is absent, and nothing is cached in that case.
        /// </summary>
        private static string GetSettingValue(string key)
        {
            string lpath = UtilityStore.getAppConfig();
            XElement xElement = XElement.Load(lpath);
            XElement xElement1 = xElement.Element("mysettingdes");
            var strMySetting = UtilityXmlDecrypt.DecryptXml(xElement1.FirstNode.ToString());
            var rdstr = new StringReader(strMySetting);
            xElement = XElement.Load(rdstr);
            var mysettings = from xitem in xElement.Elements("add")
                             where xitem.Attribute("key").Value == key
                             select xitem;
            string val = mysettings.First().Attribute("value").Value;
            keyval.Add(key, val);
            return val;
        }
    }
}
