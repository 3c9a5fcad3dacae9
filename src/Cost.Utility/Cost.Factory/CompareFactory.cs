/*
 * Supplies sorting comparers by reflection from the assembly named in the "comparedal" setting,
 * one method per comparer class. Each call creates a fresh instance of the type named by cmpstr
 * plus a fixed class name.
 */
using Cost.Utility;
using System.Reflection;
using Cost.Model;
using System.Collections;
using System.Collections.Generic;
namespace Cost.Factory
{
    public class CompareFactory
    {
        static readonly string cmpstr = UtilityMySetting.GetSettings("comparedal");
        public static IComparer ListIntDESC()
        {
            string ClassNamespace = cmpstr + ".ListIntDESC";
            IComparer lstinteger = (IComparer)Assembly.Load(cmpstr).CreateInstance(ClassNamespace);
            return lstinteger;
        }


        public static IComparer GridxCompare()
        {
            string ClassNamespace = cmpstr + ".GridxCompare";
            IComparer gridx = (IComparer)Assembly.Load(cmpstr).CreateInstance(ClassNamespace);
            return gridx;
        }


        /// <summary>
        /// Typed as IComparer&lt;Regular&gt;, so it fits List&lt;Regular&gt;.Sort. The non-generic
        /// IComparer results suit ArrayList.Sort or Array.Sort. A missing type makes CreateInstance
        /// return null, and that null is returned here.
        /// </summary>
        public static IComparer<Regular> RegularCompare()
        {
            string ClassNamespace = cmpstr + ".RegularCompare";
            IComparer<Regular> rc = (IComparer<Regular>)Assembly.Load(cmpstr).CreateInstance(ClassNamespace);
            return rc;
        }


        public static IComparer SortDateCompare()
        {
            string ClassNamespace = cmpstr + ".SortDateCompare";
            IComparer sdc = (IComparer)Assembly.Load(cmpstr).CreateInstance(ClassNamespace);
            return sdc;
        }

        public static IComparer<Menu> MenuCompare()
        {
            string ClassNamespace = cmpstr + ".MenuCompare";
            IComparer<Menu> cmenu = (IComparer<Menu>)Assembly.Load(cmpstr).CreateInstance(ClassNamespace);
            return cmenu;

        }


    }
}
