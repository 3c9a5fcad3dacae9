/*
 * Checks the upgrade that runs when a stored version differs from the read-only database's
 * DataBaseUpdate entry, together with project switching, all by driving MainFrm. Startup upgrades
 * the system and settings databases. Opening an older project file upgrades it and makes it the
 * open project. Creating a project over an existing file leaves both that file and the open
 * project alone. The private MainFrm handlers are called through reflection with a file path.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cost.Enum;
using Cost.Factory;
using Cost.IDAL;
using Cost.Model.Fctn;
using Cost.Utility;
using Xunit;

namespace Cost.Tests
{
    /// <summary>
    /// 数据库升级 (版本与只读库 DataBaseUpdate 不同时) 与项目切换: 经 MainFrm 启动、打开项目、新建项目
    /// </summary>
    public class DbUpdateTests
    {
        /// <summary>
        /// One shared SQLite template used to edit databases directly around the MainFrm calls.
        /// </summary>
        static readonly ISqliteTemplate st = DBFactory.CreateSqliteTemplate();

        /// <summary>
        /// Invokes a private MainFrm instance method that takes a single file-path argument.
        /// </summary>
        static void Act(MainFrm f, string method, string file)
        {
            typeof(MainFrm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { file });
        }

        static string Data(string file)
        {
            // Reads a SQL script from the source tree, relative to the test output folder.
            return File.ReadAllText(Path.Combine(Application.StartupPath, "../src/Cost/data/" + file));
        }

        [Fact]
        public void Start_UpdatesSystemAndSettingsDb_KeepsRows()
        {
            string key = UtilityMySetting.GetSettings("itvconfig"), row = UtilityHtmlOrXmlFace.GetSysettingStr(key);
            // Both the login-user and data databases are marked with an old version so that
            // opening MainFrm must run the upgrade; the settings row read just before must survive
            // it unchanged.
            st.ExecuteNoQuery("update Version set version_name = '0.9'", ConnEnum.LoginUser);
            st.ExecuteNoQuery("update Version set version_name = '0.9'", ConnEnum.Data);
            using (MainFrmTests.Open())
            {
                Assert.Equal(UtilityDBU.GetDbu("sysdb").dbu_version, BsnsFactory.CreateLoginUser().uVersion);
                Assert.Equal(UtilityDBU.GetDbu("sysetting").dbu_version, BsnsFactory.CreateCostNumber().sVersion);
                Assert.Equal(row, UtilityHtmlOrXmlFace.GetSysettingStr(key));
            }
        }

        [Fact]
        public void OpenProject_OlderVersionAndSchema_UpdatedWithRows_PjVersionReadsNewProject()
        {
            string shipped = UtilityStore.getDbpath(), pj = Path.Combine(Application.StartupPath, "old.cost");
            File.Delete(pj);
            // Builds an older project file: the project schema without its transaction wrapper and
            // without the splr_hpname column, version rows set to an old value, and one supplier
            // row.
            st.CreateNewDB(pj);
            Assert.True(st.ExecuteNoQuery(Data("project.sql").Replace("BEGIN TRANSACTION;", "").Replace("COMMIT;", "").Replace("  splr_hpname TEXT,\n", "") + Data("dbdll.sql").Replace("'1.0.0'", "'0.9'") +
                "INSERT INTO Supplier (splr_num, splr_name) VALUES ('S01', '甲');", ConnEnum.Sysnew));
            try
            {
                using (MainFrm f = MainFrmTests.Open())
                {
                    // 原项目的版本也与当前的不同: 连接仍指原项目时, 会读到它并把它拷到新项目上
                    st.ExecuteNoQuery("update ProjectInfo set pjif_version = 'x'", ConnEnum.UserProject);
                    // Opening the file must upgrade it to the project version from DataBaseUpdate
                    // and keep the supplier's data, with null in the added splr_hpname column.
                    Act(f, "openProjectFile", pj);
                    Assert.Equal(UtilityDBU.GetDbu("project").dbu_version, BsnsFactory.CreateProjectDAL().PjVersion);
                    Supplier s = DBFactory.CreateAction().List(typeof(Supplier)).Cast<Supplier>().Single();
                    Assert.Equal(new[] { "S01", "甲", null }, new[] { s.splr_num, s.splr_name, s.splr_hpname });
                    Assert.Equal("示例工程", UtilityMainFrm.PjName.Text);
                }
            }
            finally
            {
                // Restores the shipped path, clears the cached session factory and releases the
                // project connection so the file can be deleted.
                UtilityFileOpt.UpdateDbInConfig(shipped);
                DBFactory.CreateAction().SetSessionFactoryNull();
                st.ReleaseConn(ConnEnum.UserProject);
                File.Delete(pj);
            }
        }

        [Fact]
        public void NewProject_OverExistingFile_LeavesFileAndOpenProject()
        {
            string pj = Path.Combine(Application.StartupPath, "exists.cost"), db = UtilityStore.getDbpath();
            File.WriteAllText(pj, "keep");
            try
            {
                using (MainFrm f = MainFrmTests.Open())
                {
                    // newProject on an existing path must raise the prompt whose text Answer
                    // returns and then change nothing: the file keeps its content, the configured
                    // database path stays the same and the open project is still the sample one.
                    Assert.Equal("提示", MainFrmTests.Answer(() => Act(f, "newProject", pj)));
                    Assert.Equal("keep", File.ReadAllText(pj));
                    Assert.Equal(db, UtilityStore.getDbpath());
                    Assert.Equal("示例工程", BsnsFactory.CreateProjectDAL().GetPj().pjif_name);
                }
            }
            finally
            {
                File.Delete(pj);
            }
        }
    }
}
