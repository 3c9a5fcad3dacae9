/*
 * Test helpers for the project database. TestDb.Reset clears the session factory, deletes the
 * database and its journal file, and copies in the empty template. ShippedProject runs once as an
 * assembly fixture: it copies the database aside before the tests and restores it afterwards.
 */
using System;
using System.IO;
using Cost.Factory;
using Cost.Utility;
using Xunit;

[assembly: AssemblyFixture(typeof(Cost.Tests.ShippedProject))]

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

    // 测试前保存程序打开的项目数据库, 全部测试后还原, 程序仍能打开它
    public sealed class ShippedProject : IDisposable
    {
        readonly string db = UtilityStore.getDbpath();

        public ShippedProject()
        {
            // Overwriting lets a leftover .keep from an earlier run be replaced without error.
            File.Copy(db, db + ".keep", true);
        }

        public void Dispose()
        {
            DBFactory.CreateAction().SetSessionFactoryNull();
            File.Copy(db + ".keep", db, true);
            File.Delete(db + ".keep");
        }
    }
}
