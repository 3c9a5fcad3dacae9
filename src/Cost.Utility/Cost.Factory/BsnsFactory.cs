/*
 * Builds business-layer objects by reflection. The assembly name comes from the "bsnsdal" setting.
 * Each factory method appends a fixed class name to it, loads that assembly, creates the type
 * through its parameterless constructor and casts the result to the matching interface. Every call
 * returns a new instance, and nothing is cached.
 */
using Cost.Model;
using System.Reflection;
using Cost.IDAL;
using Cost.Utility;
namespace Cost.Factory
{
    public class BsnsFactory
    {
        /// <summary>
        /// Read once, when the class is first used. It serves as both the assembly name and the
        /// namespace prefix, so the configured assembly must hold these types under a namespace
        /// equal to its own name.
        /// </summary>
        static readonly string bsnsstr = UtilityMySetting.GetSettings("bsnsdal");
        public static IMenuCreate CreateMenuClass()
        {
            string ClassNamespace = bsnsstr + ".MenuCreate";
            // CreateInstance returns null when no type has that name, and this method then returns
            // null. A type that exists but does not implement IMenuCreate makes the cast throw
            // InvalidCastException.
            IMenuCreate memcreate = (IMenuCreate)Assembly.Load(bsnsstr).CreateInstance(ClassNamespace);
            return memcreate;
        }


        public static IBuildTab CreateBuildTab()
        {
            string ClassNamespace = bsnsstr + ".BuildTab";
            IBuildTab btab = (IBuildTab)Assembly.Load(bsnsstr).CreateInstance(ClassNamespace);
            return btab;
        }


        public static IHtmlFace CreateHtmlFace()
        {
            string ClassNamespace = bsnsstr + ".HtmlFace";
            IHtmlFace hface = (IHtmlFace)Assembly.Load(bsnsstr).CreateInstance(ClassNamespace);
            return hface;

        }


        public static IItemView CreateItemView()
        {
            string ClassNamespace = bsnsstr + ".ItemView";
            IItemView iview = (IItemView)Assembly.Load(bsnsstr).CreateInstance(ClassNamespace);
            return iview;

        }


        public static ICostNumber CreateCostNumber()
        {
            string ClassNamespace = bsnsstr + ".CostNumber";
            ICostNumber costnumber = (ICostNumber)Assembly.Load(bsnsstr).CreateInstance(ClassNamespace);
            return costnumber;

        }


        public static IAutoBak CreateAutoBak()
        {
            // From here on the class names end in DAL; for example, the setting "B" gives the type
            // name "B.AutoBakDAL".
            string ClassNamespace = bsnsstr + ".AutoBakDAL";
            IAutoBak autobak = (IAutoBak)Assembly.Load(bsnsstr).CreateInstance(ClassNamespace);
            return autobak;

        }


        public static IProject CreateProjectDAL()
        {
            string ClassNamespace = bsnsstr + ".ProjectDAL";
            IProject proj = (IProject)Assembly.Load(bsnsstr).CreateInstance(ClassNamespace);
            return proj;

        }


        public static ILoginUser CreateLoginUser()
        {
            string ClassNamespace = bsnsstr + ".LoginUserDAL";
            ILoginUser user = (ILoginUser)Assembly.Load(bsnsstr).CreateInstance(ClassNamespace);
            return user;
        }


        public static IDbu CreateDbu()
        {
            string ClassNamespace = bsnsstr + ".DbuDAL";
            IDbu dbu = (IDbu)Assembly.Load(bsnsstr).CreateInstance(ClassNamespace);
            return dbu;

        }


        public static ITemplate CreateTmp()
        {
            string ClassNamespace = bsnsstr + ".TmpDAL";
            ITemplate tmp = (ITemplate)Assembly.Load(bsnsstr).CreateInstance(ClassNamespace);
            return tmp;

        }





    }
}
