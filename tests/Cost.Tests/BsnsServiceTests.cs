/*
 * Exercises the business services built by BsnsFactory against the real database and config files
 * in the application folder, so each test can change state the next one would see. Each test
 * instance snapshots the config file and the project database in its constructor. Dispose writes
 * both back, refreshes the cached configuration sections, restores any changed numbering rule and
 * calls Reopen, so later tests build their sessions on the restored files. Tests that need a known
 * project call FreshProject first, seed rows through Save, then check results through the services
 * or a SourceGrid Grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Cost.DBDAL;
using Cost.Enum;
using Cost.Factory;
using Cost.IDAL;
using Cost.Model;
using Cost.Model.Fctn;
using Cost.Model.WorkerFctn;
using Cost.Utility;
using SourceGrid;
using Xunit;

namespace Cost.Tests
{
    // 业务服务 (Cost.BsnsDAL) 经 BsnsFactory 创建, 用 bin/ 下由随程序脚本建成的数据库
    public class BsnsServiceTests : IDisposable
    {
        static readonly string Bin = UtilityStore.getApplicationPath();
        readonly string _cfg = UtilityStore.getAppConfig();
        /// <summary>
        /// Byte snapshots taken per test instance; xUnit builds a new instance for each test, so
        /// each test starts from the files as the previous Dispose restored them.
        /// </summary>
        readonly byte[] _cfgBytes, _dbBytes;
        readonly string _db = UtilityStore.getDbpath();
        readonly List<string> _temp = new List<string>();
        /// <summary>
        /// Original costnumber settings row, set only by SetSupplierConnector; a non-null value
        /// tells Dispose to write it back.
        /// </summary>
        string _numberRow;

        public BsnsServiceTests() { _cfgBytes = File.ReadAllBytes(_cfg); _dbBytes = File.ReadAllBytes(_db); }

        public void Dispose()
        {
            File.WriteAllBytes(_cfg, _cfgBytes);
            File.WriteAllBytes(_db, _dbBytes);   // 随程序的项目库 (TestDb.Reset 会清空它)
            // Refreshed after the file is rewritten, otherwise ConfigurationManager keeps serving
            // values read before the restore, such as the project path that CreateNewProject
            // switched.
            ConfigurationManager.RefreshSection("appSettings");
            ConfigurationManager.RefreshSection("cost");
            if (_numberRow != null)
            {
                // Written back before ResetNumberCfg, so the cleared rule is read again from the
                // original row.
                UtilityHtmlOrXmlFace.UpdateSysettingStr(UtilityMySetting.GetSettings("costnumber"), _numberRow);
                ResetNumberCfg();
            }
            // Runs after the files are restored, so the next session is built on them and not on
            // the files the test left.
            Reopen();
            // Deletes each path that TempDir registered, removing whole folders recursively.
            foreach (string p in _temp)
                if (Directory.Exists(p)) Directory.Delete(p, true); else File.Delete(p);
        }

        // 配置或文件换了之后: NHibernate 重建, 缓存的项目库连接释放
        static void Reopen()
        {
            DBFactory.CreateAction().SetSessionFactoryNull();
            if (SysTmptConnFactory.FactoryConn != null) SysTmptConnFactory.ReleaseConn();
        }

        /// <summary>
        /// Runs TestDb.Reset and then Reopen, so no session or connection built before the reset is
        /// used afterwards.
        /// </summary>
        static void FreshProject()
        {
            TestDb.Reset();
            Reopen();
        }

        static void ResetNumberCfg()
        {
            // Clears the private static _costnumbercfg of UtilityCostNumber through reflection, so
            // the next rule lookup does not reuse the value held there; if the field were renamed,
            // GetField would return null and this line would throw.
            typeof(UtilityCostNumber).GetField("_costnumbercfg", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        static void Save(params object[] objs)
        {
            IActionTemplate act = DBFactory.CreateAction();
            foreach (object o in objs) act.Save(o);
        }

        /// <summary>
        /// Creates an empty folder under Bin, wiping one left by an earlier run, and registers it
        /// so Dispose deletes it.
        /// </summary>
        string TempDir(string name)
        {
            string d = Path.Combine(Bin, name);
            if (Directory.Exists(d)) Directory.Delete(d, true);
            Directory.CreateDirectory(d);
            _temp.Add(d);
            return d;
        }

        static Supplier Sup(string num, string name = "供应商") { return new Supplier { splr_num = num, splr_name = name }; }

        /// <summary>
        /// Builds a supplier number in the default rule's layout: Num("-", "041") gives
        /// GYS-yyMMdd-041 with today's date in place of yyMMdd, and Num("", "041") gives
        /// GYSyyMMdd041.
        /// </summary>
        static string Num(string conn, string inc, string date = null)
        {
            return string.Join(conn, "GYS", date ?? DateTime.Now.ToString("yyMMdd"), inc);
        }

        // 供应商编号规则的连接符 (设置库 costnumber 行; Dispose 还原)
        void SetSupplierConnector(string conn)
        {
            string key = UtilityMySetting.GetSettings("costnumber");
            _numberRow = UtilityHtmlOrXmlFace.GetSysettingStr(key);
            XElement x = XElement.Parse(_numberRow);
            // Picks the numitem whose value attribute is the Supplier type's full name and changes
            // its connstr; First throws if no such item exists.
            x.Elements("numitem").First(e => e.Attribute("value").Value == typeof(Supplier).FullName)
                .Element("connstr").SetAttributeValue("value", conn);
            UtilityHtmlOrXmlFace.UpdateSysettingStr(key, x.ToString());
            // The cached rule is cleared so that NextSupplierNumber reads the changed connector.
            ResetNumberCfg();
        }

        static string NextSupplierNumber()
        {
            // Asks a new numbering service instance for the next splr_num of Supplier.
            return BsnsFactory.CreateCostNumber().getNumberVal(typeof(Supplier), "splr_num");
        }

        [Fact]
        public void CostNumber_FirstSupplierNumber_IsTheRuleWithToday()
        {
            FreshProject();
            // On an empty project the increase part starts at 001, under the default connector
            // "-".
            Assert.Equal(Num("-", "001"), NextSupplierNumber());
        }

        [Theory]
        [InlineData("-")]
        [InlineData("")]
        public void CostNumber_NextNumber_FollowsHighestOfTodayUnderTheSameRule(string conn)
        {
            SetSupplierConnector(conn);
            FreshProject();
            // Worked case: among today's numbers under this rule the highest is 012, so 013 is
            // expected; the rows with 099, 050 and 077 would give a higher result if the other
            // date, fixed text or connector were counted, and the null and 0x9 numbers must be
            // skipped.
            Save(Sup(Num(conn, "005")), Sup(Num(conn, "012")), Sup(null),
                Sup(Num(conn, "099", "991231")),                        // 别的日期
                Sup("FBS" + conn + DateTime.Now.ToString("yyMMdd") + conn + "050"), // 别的固定文字
                Sup(Num(conn, "0x9")),                                   // 递增段不是数字
                Sup(Num(conn == "" ? "-" : "", "077")));                 // 别的连接符 (长度不同)
            Assert.Equal(Num(conn, "013"), NextSupplierNumber());
        }

        [Fact]
        public void CostNumber_NumberGrow_IncrementsTheIncreasePart()
        {
            // Needs no project data: the increase part of GYS-yyMMdd-041 is raised by one and
            // keeps its three-digit width.
            Assert.Equal(Num("-", "042"), BsnsFactory.CreateCostNumber().NumberGrow(typeof(Supplier), Num("-", "041")));
        }

        [Theory]
        [InlineData("-")]
        [InlineData("")]
        public void CostNumber_BeyondMax_WidensTheIncreaseAndSavesTheRule(string conn)
        {
            SetSupplierConnector(conn);
            FreshProject();
            // 999 fills the three-digit increase part, so the expected next number is 001000, six
            // digits wide.
            Save(Sup(Num(conn, "999")));
            Assert.Equal(Num(conn, "001000"), NextSupplierNumber());
            // The cache is cleared so that GetNumberModel reads the rule as stored, showing the
            // widened increase part was saved with the connector unchanged.
            ResetNumberCfg();
            Number saved = UtilityCostNumber.GetNumberModel(typeof(Supplier).FullName);
            Assert.Equal(conn, saved.connstr);
            Assert.Equal(new[] { "GYS", "yyMMdd", "001000" }, saved.regulars.Select(r => r.value));
        }

        [Fact]
        public void CostNumber_NumberGrow_BeyondMax_WidensTheRule()   // 克隆编号 (FrmSelect) 用新实例, 不先取 getNumberVal
        {
            SetSupplierConnector("-");
            Assert.Equal(Num("-", "001000"), BsnsFactory.CreateCostNumber().NumberGrow(typeof(Supplier), Num("-", "999")));
            ResetNumberCfg();
            // regulars[2] is the increase part, after the fixed text GYS and the date pattern, as
            // the three-element check in the previous test shows.
            Assert.Equal("001000", UtilityCostNumber.GetNumberModel(typeof(Supplier).FullName).regulars[2].value);
        }

        [Fact]
        public void LoginUser_AddUpdateListDelete()
        {
            ILoginUser lu = BsnsFactory.CreateLoginUser();
            // The quote in both name and password checks that such values are stored and read back
            // intact.
            const string name = "bsns'测试";
            try
            {
                lu.AddLoginUser(new LoginUser { username = name, password = "p'1" });
                Assert.Contains(lu.GetLoginList(), u => u.username == name && u.password == "p'1");
                // Adding an existing name replaces its password rather than adding a second row,
                // even when the add is repeated.
                lu.AddLoginUser(new LoginUser { username = name, password = "p2" });
                lu.AddLoginUser(new LoginUser { username = name, password = "p2" });
                Assert.Single(lu.GetLoginList(), u => u.username == name);
                Assert.Equal("p2", lu.GetLoginHashtable()[name]);
                Assert.True(lu.DelLoginUser(name));
                Assert.DoesNotContain(lu.GetLoginList(), u => u.username == name);
            }
            finally { lu.DelLoginUser(name); }
        }

        [Fact]
        public void Project_CreateNewProject_CopiesTemplatePointsConfigAndSavesInfo()
        {
            string dir = TempDir("bsnstest_new");
            // Creating a project also switches the configured database path to the new file;
            // Dispose undoes this by restoring the config bytes.
            BsnsFactory.CreateProjectDAL().CreateNewProject(new ProjectInfo { pjif_name = "新工程", pjif_unit = "单位" }, dir);
            string db = Path.Combine(dir, "新工程" + UtilityStore.getPjsfix());
            Assert.True(File.Exists(db));
            Assert.Equal(db, UtilityStore.getDbpath());
            IActionTemplate act = DBFactory.CreateAction();
            Assert.Empty(act.List(typeof(Supplier)));                   // 模板的表都在 (缺表时 List 返回 null)
            ProjectInfo pj = BsnsFactory.CreateProjectDAL().GetPj();
            // pjif_id 1 shows that the saved info is the first row in the new database.
            Assert.Equal(new[] { "1", "新工程", "单位" }, new[] { pj.pjif_id.ToString(), pj.pjif_name, pj.pjif_unit });
        }

        [Theory]
        [InlineData(null, true)]
        [InlineData("test", true)]   // 设置 testuser
        [InlineData("张三", false)]
        public void Project_OpenProject_FillsUserNameFromLogin(string user, bool filled)
        {
            FreshProject();
            Save(new ProjectInfo { pjif_name = "工程", pjif_username = user });
            IProject pd = BsnsFactory.CreateProjectDAL();
            ProjectInfo pj = pd.OpenProject(UtilityStore.getDbpath());
            // Null and "test" (the configured test user) are replaced by the current login name,
            // while a real name such as 张三 is kept.
            string expect = filled ? UtilityLogin.LoginName : user;
            Assert.Equal("工程", pj.pjif_name);
            Assert.Equal(expect, pj.pjif_username);
            // OpenProject also publishes the same instance as UtilityFileOpt.PjName.
            Assert.Same(pj, UtilityFileOpt.PjName);
            // After Reopen, GetPj reads from the database again, so the filled name must have been
            // saved and not only set on the object.
            Reopen();
            Assert.Equal(expect, pd.GetPj().pjif_username);
        }

        [Fact]
        public void FileOpt_BackUp_CopiesTheProjectIntoTheFolder()
        {
            FreshProject();
            Save(Sup("GYS-1"));
            string dir = TempDir("bsnstest_bak");
            // BackUp returns true and writes exactly one file: the database name, an underscore,
            // then the backup suffix at the end, with the same bytes as the project file.
            Assert.True(UtilityFileOpt.BackUp(dir));
            string bak = Directory.GetFiles(dir).Single();
            Assert.StartsWith(UtilityStore.getDbName() + "_", Path.GetFileName(bak));
            Assert.EndsWith(UtilityStore.getBackupsfix(), bak);
            Assert.Equal(File.ReadAllBytes(UtilityStore.getDbpath()), File.ReadAllBytes(bak));
        }

        [Fact]
        public void Dbu_GetDbuHash_HasTheShippedDatabases()
        {
            // Each shipped database is keyed by its own name and carries the running program's
            // version.
            Hashtable h = BsnsFactory.CreateDbu().GetDbuHash();
            foreach (string n in new[] { "sysdb", "sysetting", "project" })
            {
                Dbu d = (Dbu)h[n];
                Assert.Equal(n, d.dbu_dbname);
                Assert.Equal(UtilityStore.getVersion(), d.dbu_version);
            }
            Assert.Contains("CREATE TABLE ProjectInfo", ((Dbu)h["project"]).dbu_sqltext);
        }

        [Fact]
        public void Dbu_DataUpdate_Project_NewSchemaKeepsRowsAndWritesVersion()
        {
            FreshProject();
            Save(new ProjectInfo { pjif_name = "升级", pjif_version = "1.0.0" }, Sup("GYS-1"));
            IDbu idbu = BsnsFactory.CreateDbu();
            Dbu dbu = (Dbu)idbu.GetDbuHash()["project"];
            // Adds a column to the Supplier table in the project script and raises the version, so
            // DataUpdate has to change the schema and carry the existing rows over.
            dbu.dbu_sqltext = dbu.dbu_sqltext.Replace("splr_remark TEXT", "splr_remark TEXT, splr_extra TEXT");
            dbu.dbu_version = "9.9.9";
            Assert.True(idbu.DataUpdate(dbu, ConnEnum.UserProject));
            Assert.Equal("9.9.9", BsnsFactory.CreateProjectDAL().PjVersion);
            // sqlite_master holds each table's CREATE statement; the first row and column here is
            // the current SQL of the Supplier table.
            IList<string[]> sql = DBFactory.CreateSqliteTemplate()
                .SqlReaderGetString("select sql from sqlite_master where name='Supplier'", ConnEnum.UserProject, 0);
            Assert.Contains("splr_extra", sql[0][0]);
            Reopen();
            // Reopen drops the old session, so the row is read from the upgraded file: exactly one
            // supplier, GYS-1, is left.
            Assert.Equal("GYS-1", ((Supplier)DBFactory.CreateAction().List(typeof(Supplier)).Cast<object>().Single()).splr_num);
            Assert.False(File.Exists(Path.Combine(Bin, "ncetfxocm.log")));
        }

        [Fact]
        public void Dbu_DataUpdate_FailedStep_LeavesTheDatabaseAndReportsFalse()
        {
            FreshProject();
            Save(new ProjectInfo { pjif_name = "升级", pjif_version = "1.0.0" }, Sup("GYS-1"));
            IDbu idbu = BsnsFactory.CreateDbu();
            Dbu dbu = (Dbu)idbu.GetDbuHash()["project"];
            string script = dbu.dbu_sqltext;
            dbu.dbu_version = "9.9.9";
            dbu.dbu_sqltext = script + ";not a statement";                         // 升级脚本出错
            // Each failing DataUpdate returns false and must leave version, schema and rows as
            // they were, which the checks after the second attempt confirm.
            Assert.False(idbu.DataUpdate(dbu, ConnEnum.UserProject));
            dbu.dbu_sqltext = script.Replace("splr_hpname TEXT,", "");             // 新表少一列: 导入行失败
            Assert.False(idbu.DataUpdate(dbu, ConnEnum.UserProject));
            Assert.Equal("1.0.0", BsnsFactory.CreateProjectDAL().PjVersion);
            Reopen();
            Assert.Equal("GYS-1", ((Supplier)DBFactory.CreateAction().List(typeof(Supplier)).Cast<object>().Single()).splr_num);
            // The cached connection is released before the file is overwritten with text, so the
            // next DataUpdate opens the broken file itself.
            Reopen();
            File.WriteAllText(_db, "不是数据库");                                   // 读不出原库
            dbu.dbu_sqltext = script;
            Assert.False(idbu.DataUpdate(dbu, ConnEnum.UserProject));
            // The unreadable file is left as it was rather than replaced; Dispose later restores
            // the real database bytes.
            Assert.Equal("不是数据库", File.ReadAllText(_db));
            Assert.False(File.Exists(Path.Combine(Bin, "ncetfxocm.log")));
        }

        [Fact]
        public void Dbu_DataUpdate_SysDb_KeepsUsersAndWritesVersion()
        {
            // The system database is copied aside and put back in finally, because this test
            // changes its version and adds a user that no other cleanup removes.
            string sysdb = UtilityStore.SysDbPath, keep = sysdb + ".bsnstest";
            File.Copy(sysdb, keep, true);
            try
            {
                ILoginUser lu = BsnsFactory.CreateLoginUser();
                lu.AddLoginUser(new LoginUser { username = "bsnsdbu", password = "x" });
                Dbu dbu = (Dbu)BsnsFactory.CreateDbu().GetDbuHash()["sysdb"];
                dbu.dbu_version = "9.9.9";
                Assert.True(BsnsFactory.CreateDbu().DataUpdate(dbu, ConnEnum.sysdbfile));
                // The new version is read through the LoginUser service, and the added user keeps
                // its password after the upgrade.
                Assert.Equal("9.9.9", lu.uVersion);
                Assert.Equal("x", lu.GetLoginHashtable()["bsnsdbu"]);
            }
            finally
            {
                File.Copy(keep, sysdb, true);
                File.Delete(keep);
            }
        }

        [Fact]
        public void AutoBak_SettingsSavedAndReadBackFromConfig()
        {
            IAutoBak ab = BsnsFactory.CreateAutoBak();
            Assert.Equal(Path.Combine(Bin, "backup"), ab.GetAmbu().targetpath);   // 随程序的 "default"
            Assert.True(ab.SaveAmbuSetting(new AutoMatismBackUp { unlock = true, targetpath = "/tmp/bak", maxcount = 3, daybak = 2 }));
            // A new service instance reads the settings, so the values must come back from the
            // saved config rather than from the first instance.
            AutoMatismBackUp r = BsnsFactory.CreateAutoBak().GetAmbu();
            Assert.Equal(new object[] { true, "/tmp/bak", 3, 2 }, new object[] { r.unlock, r.targetpath, r.maxcount, r.daybak });
        }

        /// <summary>
        /// RowsCount 1 leaves only the header row; BingSourceGrid adds one row per record below it.
        /// </summary>
        static Grid NewGrid() { return new Grid { RowsCount = 1 }; }

        /// <summary>
        /// Maps a column's display name to its grid index through the column list BingSourceGrid
        /// returned, and returns that cell's value.
        /// </summary>
        static object Cell(Grid g, int row, string col, SortedList vc) { return g[row, UtilityItemView.getColPostion(col, vc)].Value; }

        [Fact]
        public void ItemView_BingSourceGrid_HeaderFromItemviewAndOneRowPerRecord()
        {
            FreshProject();
            PayType pt = new PayType { paytp_typ = "按天" };
            Save(pt);
            Save(new Worker { wk_num = "GR-1", wk_name = "张三", PayType = pt }, new Worker { wk_num = "GR-2", wk_name = "李四" });
            MenuItemcfg cfg = UtilityMenuCfg.getMenuItemcfg("labour", "worker");
            XElement cols = UtilityItemView.ItemViewCfg.Element(cfg.assembly).Element("coloumcollection");
            Grid g = NewGrid();
            SortedList objs = new SortedList();
            // The returned list maps column positions to ViewCol entries, and objs is filled with
            // the records in row order.
            SortedList vc = BsnsFactory.CreateItemView().BingSourceGrid(cols, cfg, g, null, objs);

            string[] names = cols.Elements("coloum").Select(c => c.Attribute("name").Value).ToArray();
            // Column 0 is an extra selection column, so data columns start at index 1, in the
            // order of the config's coloum elements.
            Assert.Equal(names.Length + 1, g.ColumnsCount);
            Assert.Equal(names, Enumerable.Range(1, names.Length).Select(i => g[0, i].Value.ToString()));
            Assert.False(g.Columns[UtilityItemView.getColPostion("主键", vc)].Visible);
            Assert.Equal(3, g.RowsCount);
            // Without a view type the first cell of each data row is a check box; compare the
            // select view in the last test.
            Assert.IsType<SourceGrid.Cells.CheckBox>(g[1, 0]);
            Assert.Equal(new object[] { "张三", "李四" }, new[] { Cell(g, 1, "工人姓名", vc), Cell(g, 2, "工人姓名", vc) });
            Assert.Equal("fk", ((ViewCol)vc[UtilityItemView.getColPostion("工资结算方式", vc)]).coltype);
            // An fk column shows a property of the referenced object, and a worker without a
            // PayType gives null rather than an error.
            Assert.Equal(new object[] { "按天", null }, new[] { Cell(g, 1, "工资结算方式", vc), Cell(g, 2, "工资结算方式", vc) });
            Assert.Equal(new[] { "张三", "李四" }, objs.Values.Cast<Worker>().Select(w => w.wk_name));
        }

        /// <summary>
        /// Builds a coloum element; the extra arguments are attribute name and value pairs, so an
        /// odd count throws on the missing value.
        /// </summary>
        static XElement Col(string name, string colum, params string[] attrs)
        {
            XElement x = new XElement("coloum", new XAttribute("name", name), new XAttribute("colum", colum));
            for (int i = 0; i < attrs.Length; i += 2) x.SetAttributeValue(attrs[i], attrs[i + 1]);
            return x;
        }

        [Fact]
        public void ItemView_BingSourceGrid_FkPathFixTotleAndMoneyColumns()
        {
            FreshProject();
            PayType pt = new PayType { paytp_typ = "按月" };
            Save(pt);
            Worker w = new Worker { wk_name = "王五", PayType = pt };
            Save(w);
            Save(new WorkerMounthSalary { Worker = w, wkMsly_paysly = 1200.5m, wkMsly_paidsly = 200m });
            Worker w2 = new Worker { wk_name = "赵六" };   // 无结算方式: 路径中间为空
            Save(w2);
            Save(new WorkerMounthSalary { Worker = w2, wkMsly_paysly = 100m, wkMsly_paidsly = 0m });
            // Worked case for row 1: 应付 is 1200.5 with distype money and shows as 1,200.50; 未付 is
            // a totle column that applies its express "-" to 应付 and 已付, giving 1200.5 - 200 =
            // 1000.5 without money formatting; 类别 is fix and shows its colum text 月工资 as is.
            XElement cols = new XElement("coloumcollection",
                Col("主键", "wkMsly_id", "coltype", "id", "visible", "false"),
                Col("结算方式", "Worker", "coltype", "fk", "value", "PayType.paytp_typ"),
                Col("应付", "wkMsly_paysly", "distype", "money"),
                Col("已付", "wkMsly_paidsly"),
                Col("未付", "wkMsly_paysly", "coltype", "totle", "express", "-", "value", "应付-已付"),
                Col("类别", "月工资", "coltype", "fix"));
            // cfg names the model namespace and the type to list, here WorkerMounthSalary, instead
            // of coming from a menu entry in the config.
            MenuItemcfg cfg = new MenuItemcfg { modelassembly = "Cost.Model.WorkerFctn", assembly = typeof(WorkerMounthSalary).FullName };
            Grid g = NewGrid();
            SortedList vc = BsnsFactory.CreateItemView().BingSourceGrid(cols, cfg, g, null, null);
            Assert.Equal(3, g.RowsCount);
            Assert.Equal(new object[] { "按月", "1,200.50", "1000.5", "月工资" },
                new[] { Cell(g, 1, "结算方式", vc), Cell(g, 1, "应付", vc), Cell(g, 1, "未付", vc), Cell(g, 1, "类别", vc) });
            // Row 2: the fk path Worker.PayType.paytp_typ stops at the null PayType and gives
            // null, and 100 - 0 gives 100.
            Assert.Equal(new object[] { null, "100" }, new[] { Cell(g, 2, "结算方式", vc), Cell(g, 2, "未付", vc) });
        }

        [Fact]
        public void ItemView_Filter_ShowsOnlyMatchingRecordsNumberedForSelect()
        {
            FreshProject();
            Save(Sup("GYS-1", "甲"), Sup("GYS-2", "乙"));
            MenuItemcfg cfg = UtilityMenuCfg.getMenuItemcfg("project", "supplier");
            IItemView iv = BsnsFactory.CreateItemView();
            // Filter is a column name and a quoted value; only the 乙 supplier passes, so there is
            // a single data row.
            iv.Filter = "splr_name,'乙'";
            iv.ViewType = "select";
            Grid g = NewGrid();
            SortedList vc = iv.BingSourceGrid(UtilityItemView.ItemViewCfg.Element(cfg.assembly).Element("coloumcollection"), cfg, g, null, null);
            Assert.Equal(2, g.RowsCount);
            Assert.Equal("乙", Cell(g, 1, "供应商名称", vc));
            // In select view the first cell is a plain cell holding the row number, 1 for the
            // first record, instead of a check box.
            Assert.IsType<SourceGrid.Cells.Cell>(g[1, 0]);
            Assert.Equal(1, g[1, 0].Value);
        }
    }
}
