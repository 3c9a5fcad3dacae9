/*
 * Serves two lazily parsed XML configurations, plus small helpers. ItvCfg holds per-assembly
 * options stored under the itvconfig setting. The stretch and smpsearch helpers read those
 * options, ChangeItvCfg edits them in memory, and SaveItvCfg writes the whole tree back.
 * ItemViewCfg is read through GetSysreadStr and is only loaded here, never saved. The remaining
 * helpers look up columns in a SortedList keyed by integer position, and normalise numeric text.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using Cost.Model;
namespace Cost.Utility
{
    public class UtilityItemView
    {
        private static XElement _itemviewcfg = null;
        private static XElement _itvcfg = null;
        private static readonly object locobj = new object();
        /// <summary>
        /// Parsed on first access and then kept. Edits made by ChangeItvCfg are therefore seen by
        /// later reads before SaveItvCfg stores them.
        /// </summary>
        public static XElement ItvCfg
        {
            get
            {
                if (_itvcfg == null)
                {
                    string xml = UtilityMySetting.GetSettings("itvconfig");
                    string xstr = UtilityHtmlOrXmlFace.GetSysettingStr(xml);
                    TextReader tr = new StringReader(xstr);
                    _itvcfg = XElement.Load(tr);
                }
                return _itvcfg;
            }            
        }
        public static XElement ItemViewCfg
        {
            get
            {
                if (_itemviewcfg == null)
                {
                    lock (locobj)
                    {
                        if (_itemviewcfg == null)
                        {
                            string xml = UtilityMySetting.GetSettings("itemview");
                            string xstr = UtilityHtmlOrXmlFace.GetSysreadStr(xml);
                            TextReader tr = new StringReader(xstr);
                            _itemviewcfg = XElement.Load(tr);
                        }
                    }
                }              
                
                return _itemviewcfg;
            }
        }
        /// <summary>
        /// Values must be ViewCol and keys must be ints. Returns the key of the first column whose
        /// name equals colName, and First throws if none matches.
        /// </summary>
        public static int getColPostion(string colName, SortedList viewHash)
        {
            var v = from object key in viewHash.Keys
                    where ((ViewCol)viewHash[key]).name == colName
                    select (int)key;
            return v.First();
        }
        public static string getDisType(int key, SortedList viewHash)
        {
            // A missing key gives null here, so reading distype then throws
            // NullReferenceException.
            ViewCol v = (ViewCol)viewHash[key];
            return v.distype;
        }
        /// <summary>
        /// Defaults to true. It becomes false only when a stretch element exists and its text is
        /// not exactly "true"; for example, "false" and "True" both give false.
        /// </summary>
        public static bool getStretchState(string assemblyname)
        {
            bool bst = true;
            XElement xiteminterface = UtilityItemView.ItvCfg.Element(assemblyname);
            if (xiteminterface != null)
            {
                XElement xestretch = xiteminterface.Element("stretch");
                if (xestretch != null)
                {
                    bst = xestretch.Value == "true";
                }
            }
            return bst;
        }
        /// <summary>
        /// Returns null when the assembly has no element or no smpsearch child.
        /// </summary>
        public static string getSmpSearchColname(string assemblyname)
        {
            string colname = null;
            XElement xiteminterface = UtilityItemView.ItvCfg.Element(assemblyname);
            if (xiteminterface != null)
            {
                XElement xesmpsearch = xiteminterface.Element("smpsearch");
                if (xesmpsearch != null)
                {
                    colname = xesmpsearch.Value;
                }
            }
            return colname;
        }
        static StringBuilder strbd = new StringBuilder();
        static Regex rex = new Regex(@"^\-?\d+(\.\d+)?$");
        /// <summary>
        /// Removes every comma and hands the result back through outstr even when the test fails.
        /// The pattern accepts an optional minus sign, digits and an optional fractional part. For
        /// example, "1,234.5" gives "1234.5" and true, while "-.5", "+3" and "1e3" give false.
        /// </summary>
        public static bool judgeNum(string val,ref string outstr)
        {
            // The shared builder is emptied first so that text from the previous call does not
            // carry over.
            strbd.Remove(0,strbd.Length);
            strbd.Append(val);
            strbd.Replace(",","");
            outstr = strbd.ToString();
            return rex.IsMatch(outstr);
        }
        public static void ChangeItvCfg(string assemblyname, string labsearch)
        {
            XElement xiteminterface = UtilityItemView.ItvCfg.Element(assemblyname);
            if (xiteminterface != null)
            {
                XElement xesmpsearch = xiteminterface.Element("smpsearch");
                if (xesmpsearch != null)
                {
                    // Only an existing smpsearch element is changed. Nothing is created when it is
                    // absent.
                    xesmpsearch.SetValue(labsearch);
                }
            }
        }
        public static void SaveItvCfg()
        {
            string xml = UtilityMySetting.GetSettings("itvconfig");
            string orggroup = ItvCfg.ToString();
            UtilityHtmlOrXmlFace.UpdateSysettingStr(xml, orggroup);                     
        }
    }
}
