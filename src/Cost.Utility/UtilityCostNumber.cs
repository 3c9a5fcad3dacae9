/*
 * Loads, queries and rewrites a cached XML configuration of numbering schemes. Each scheme is a
 * numitem holding a connection string and a list of regular members. CostNumberCfg parses the text
 * stored under the key named by the costnumber setting once, and all callers share that tree.
 * GetNumberModel and GetNumList read from it. SaveNumber edits the cached tree in place, writes it
 * back under the same key, and drops the cache so the next read reparses the stored text.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Collections;
using Cost.Model;
using Cost.Factory;

using System.Collections.Generic;
namespace Cost.Utility
{
    public class UtilityCostNumber
    {        
        private static XElement _costnumbercfg = null;        
        private static readonly object locobj = new object();
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the tree is loaded, and
        /// the inner test stops two threads that both saw null from parsing it twice.
        /// </summary>
        public static XElement CostNumberCfg
        {
            get {
                if (_costnumbercfg == null)
                {
                    lock (locobj)
                    {
                        if (_costnumbercfg == null)
                        {
                            string keyname = UtilityMySetting.GetSettings("costnumber");
                            string xstr = UtilityHtmlOrXmlFace.GetSysettingStr(keyname);
                            TextReader tr = new StringReader(xstr);
                            _costnumbercfg = XElement.Load(tr);
                        }
                    }
                }
                return _costnumbercfg;
            }
        }
        public static Number GetNumberModel(string modelname)
        {
            // Matches on the value attribute. First throws InvalidOperationException when no
            // numitem has that value.
            var numitem = CostNumberCfg.Elements("numitem").Where(ele => ele.Attribute("value").Value == modelname).First();
            // A connstr element without a value attribute yields an empty string.
            string connstr = numitem.Element("connstr").Attribute("value") != null ? numitem.Element("connstr").Attribute("value").Value : "";
            Number numb = new Number{connstr = connstr,
                                                                    regulars = CreateRegular(numitem.Element("regular")) };
            return numb;
        }
        private static List<Regular> CreateRegular(XElement regularele)
        {
            // A member without a value attribute gets an empty value. A missing type attribute or
            // a non-integer position makes building the list throw.
            var regulars = from item in regularele.Elements("member")
                     select new Regular() { type = item.Attribute("type").Value, 
                                                                    position = int.Parse(item.Attribute("position").Value), 
                                                                    value = item.Attribute("value") != null ? item.Attribute("value").Value : ""};
            var regularlist = regulars.ToList();
            // Sorted with the comparer from CompareFactory, so callers get members in that order
            // rather than document order.
            regularlist.Sort(CompareFactory.RegularCompare());
            return regularlist;
        }
       
        public static void GetNumList(Hashtable hash)
        {
            var numitems = CostNumberCfg.Elements("numitem").GetEnumerator();
            while (numitems.MoveNext())
            {
                string[] s = new string[2];
                s[0] = numitems.Current.Attribute("value").Value;
                s[1] = numitems.Current.Attribute("group").Value;
                // Keys each entry by the name attribute and stores the pair [value, group].
                // Hashtable.Add throws ArgumentException if two numitems share a name or the name
                // is already in the table.
                hash.Add(numitems.Current.Attribute("name").Value, s);
            }
        }
        public static void SaveNumber(Number numb, string modelname)
        {
            XElement numbercfg = CostNumberCfg;
            var numitem = numbercfg.Elements("numitem").Where(ele => ele.Attribute("value").Value == modelname).First();

            string connstr = numb.connstr.ToString();
            numitem.Element("connstr").Attribute("value").Value = connstr;
            XElement regularele = numitem.Element("regular");
            // Existing members are removed and rebuilt from numb.regulars, so the saved list
            // matches the model's list exactly.
            regularele.RemoveNodes();
            foreach (Regular regular in numb.regulars)
            {
                XElement member = new XElement("member", new XAttribute("type", regular.type),
                                                                                    new XAttribute("position", regular.position),
                                                                                    new XAttribute("value", regular.value));
                regularele.Add(member);
            }

            {
                string keyname = UtilityMySetting.GetSettings("costnumber");
                string orggroup = numbercfg.ToString();
                UtilityHtmlOrXmlFace.UpdateSysettingStr(keyname, orggroup);
                // Clearing the cache forces the next CostNumberCfg read to reparse the stored
                // text.
                _costnumbercfg = null;
            }
        }
    }
}
