using System.IO;
using Cost.Factory;
using Cost.Utility;

namespace Cost.Tests
{
    // 测试共用: 把项目数据库 (appSettings dbdll) 换成空模板 (origdb) 的新拷贝, 并让 NHibernate 重新打开
    public static class TestDb
    {
        public static void Reset()
        {
            DBFactory.CreateAction().SetSessionFactoryNull();
            string db = UtilityStore.getDbpath();
            File.Delete(db);
            File.Delete(db + "-journal");
            File.Copy(UtilityStore.getOrigdb(), db);
        }
    }
}
