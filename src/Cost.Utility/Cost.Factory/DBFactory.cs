/*
 * Creates data-access objects by reflection from two configured assemblies. "dbdal" supplies the
 * action and SQLite template classes under fixed names. "dbaccess" supplies box and unbox classes
 * whose full type names the caller chooses.
 */
using System.Reflection;
using Cost.Model;
using Cost.IDAL;
using Cost.Utility;

namespace Cost.Factory
{
///<summary>
///数据访问抽象工厂的实现<br/>
///在工厂中临时绑定类型<br/>
///并产生相应的对象<br/>
///</summary>

 	public sealed class DBFactory
	{
		static readonly string dbstr = UtilityMySetting.GetSettings("dbdal");
        /// <summary>
        /// Unlike dbstr, this is used only as an assembly name, and no namespace prefix is built
        /// from it.
        /// </summary>
        static readonly string dbaccstr = UtilityMySetting.GetSettings("dbaccess");
		///<summary>
		///实现对IActionTemplate类型的的创建<br/>
		///</summary>
		
		public static IActionTemplate CreateAction()
        {
            string ClassNamespace = dbstr + ".ActionTemplate";
            IActionTemplate actTemp = (IActionTemplate)Assembly.Load(dbstr).CreateInstance(ClassNamespace);
            return actTemp;
        }
		///<summary>
		///实现对IBox类型的的创建<br/>
		///</summary>
        public static IBox CreateBox(string boxclassname)
        {
            // boxclassname must be namespace-qualified because no prefix is prepended. An unknown
            // name makes CreateInstance return null, which this method returns.
            return (IBox)Assembly.Load(dbaccstr).CreateInstance(boxclassname);
        }
        ///<summary>
        ///实现对IUnBox类型的的创建<br/>
        ///</summary>
        public static IUnBox CreateUnBox(string unboxclassname)
        {
            return (IUnBox)Assembly.Load(dbaccstr).CreateInstance(unboxclassname);
        }
        public static IActionSqlite CreateActionSqlite()
        {
            string ClassNamespace = dbstr + ".ActionSqlite";
            IActionSqlite actit = (IActionSqlite)Assembly.Load(dbstr).CreateInstance(ClassNamespace);
            return actit;
        }
        public static ISqliteTemplate CreateSqliteTemplate()
        {
          string ClassNamespace = dbstr + ".SqliteTemplate";
          ISqliteTemplate sqtemp = (ISqliteTemplate)Assembly.Load(dbstr).CreateInstance(ClassNamespace);
          return sqtemp;
        }
	}

}
