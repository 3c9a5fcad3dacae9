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
        public static XElement CostNumberCfg
        {
            get {
                if (_costnumbercfg == null)
                {
                    lock (locobj)
                    {
                        if (_costnumbercfg == null)
                        {
                            string neu = UtilityMySetting.GetSettings("costnumber");
                            string xstr = UtilityHtmlOrXmlFace.GetSysettingStr(neu);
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
            var vsv = CostNumberCfg.Elements("numitem").Where(ele => ele.Attribute("value").Value == modelname).First();
            string connstr = vsv.Element("connstr").Attribute("value") != null ? vsv.Element("connstr").Attribute("value").Value : "";
            Number numb = new Number{connstr = connstr,
                                                                    regulars = CreateRegular(vsv.Element("regular")) };
            return numb;
        }
        private static List<Regular> CreateRegular(XElement regularele)
        {
            var vsv = from item in regularele.Elements("member")
                     select new Regular() { type = item.Attribute("type").Value, 
                                                                    position = int.Parse(item.Attribute("position").Value), 
                                                                    value = item.Attribute("value") != null ? item.Attribute("value").Value : ""};
            var vvs = vsv.ToList();
            IComparer<Regular> retu = CompareFactory.ReqularCompare();
            vvs.Sort(retu);
            return vvs;
        }
       
        public static void GetNumList(Hashtable hash)
        {
            var vsv = CostNumberCfg.Elements("numitem").GetEnumerator();
            while (vsv.MoveNext())
            {
                string[] s = new string[2];
                s[0] = vsv.Current.Attribute("value").Value;
                s[1] = vsv.Current.Attribute("group").Value;
                hash.Add(vsv.Current.Attribute("name").Value, s);
            }
        }
        public static void SaveNumber(Number numb, string modelname)
        {
            XElement xstr = CostNumberCfg;
            var vsv = xstr.Elements("numitem").Where(ele => ele.Attribute("value").Value == modelname).First();

            string connstr = numb.connstr.ToString();
            vsv.Element("connstr").Attribute("value").Value = connstr;
            XElement xple = vsv.Element("regular");
            xple.RemoveNodes();
            foreach (Regular rgum in numb.regulars)
            {
                XElement xGurl = new XElement("member", new XAttribute("type", rgum.type),
                                                                                    new XAttribute("position", rgum.position),
                                                                                    new XAttribute("value", rgum.value));
                xple.Add(xGurl);
            }

            {
                string neu = UtilityMySetting.GetSettings("costnumber");
                string orggroup = xstr.ToString();
                UtilityHtmlOrXmlFace.UpdateSysettingStr(neu, orggroup);
                _costnumbercfg = null;
            }
        }
    }
}
