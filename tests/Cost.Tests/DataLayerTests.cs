/*
 * Exercises the data layer through the factory calls it exposes. It reads the shipped settings and
 * decrypts an encrypted settings block, and switches the session factory between project files. It
 * also saves and loads entities, builds criteria queries, reads and writes the read-only and
 * settings databases through the SQLite template, copies rows between databases, and tries the
 * comparers from CompareFactory. Tests that write to the project database start from TestDb.Reset.
 * Tests that repoint the configured file or swap static state undo it in finally blocks, because
 * the factory and connections are shared statics that later tests reuse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Threading;
using System.Xml;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cost.DBDAL;
using Cost.Enum;
using Cost.Factory;
using Cost.IDAL;
using Cost.Model.Fctn;
using Cost.Model.MaterialFctn;
using Cost.Utility;
using Xunit;
using Menu = Cost.Model.Menu;
using Regular = Cost.Model.Regular;

namespace Cost.Tests
{
    // 数据层 (issue 3): 通过工厂创建的 Cost.DBDAL / Cost.Compare 对象, 数据库由随附脚本建成
    public class DataLayerTests
    {
        /// <summary>
        /// Builds an unsaved Supplier with only its name set; the tests read its splr_id after a
        /// save through the data layer, so the id is only meaningful once saved.
        /// </summary>
        static Supplier NewSupplier(string name) { Supplier s = new Supplier(); s.splr_name = name; return s; }

        [Fact]
        public void MySetting_ReadsShippedConfig()
        {
            // The shipped settings map the dbdal key to Cost.DBDAL, while an unknown key raises
            // InvalidOperationException instead of returning null.
            Assert.Equal("Cost.DBDAL", UtilityMySetting.GetSettings("dbdal"));
            Assert.Throws<InvalidOperationException>(() => UtilityMySetting.GetSettings("nosuchkey"));
        }

        [Fact]
        public void XmlDecrypt_SettingsEncryptedForThisMachinesKey()
        {
            // Builds the ciphertext as UtilityXmlDecrypt must read it: the whole settings element
            // is encrypted with a fresh AES session key, and that key is wrapped with the RSA key
            // held in the asyncKey container and tagged with that container name.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<mysetting><add key=\"dbdal\" value=\"Cost.DBDAL\" /></mysetting>");
            // 按 EncryptedXml 的做法: 会话密钥加密内容, 本机密钥容器 asyncKey 的 RSA 公钥加密会话密钥
            if (CryptoConfig.CreateFromName(EncryptedXml.XmlEncAES256Url) == null)   // Mono 的 CryptoConfig 没有 xmlenc 的算法名
                CryptoConfig.AddAlgorithm(typeof(AesManaged), EncryptedXml.XmlEncAES256Url);
            // A new random AES key is made on each run, and only its RSA-wrapped copy goes into
            // the document, so decrypting needs the private key from the named container.
            using (Aes session = Aes.Create())
            {
                EncryptedData ed = new EncryptedData { Type = EncryptedXml.XmlEncElementUrl, EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncAES256Url) };
                // EncryptKey with false selects PKCS#1 v1.5 padding, which matches the RSA15
                // method URL declared on the EncryptedKey; the provider opens or creates the
                // asyncKey container.
                EncryptedKey ek = new EncryptedKey { CipherData = new CipherData(EncryptedXml.EncryptKey(session.Key, new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "asyncKey" }), false)),
                    EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncRSA15Url) };
                ek.KeyInfo.AddClause(new KeyInfoName("asyncKey"));
                ed.KeyInfo.AddClause(new KeyInfoEncryptedKey(ek));
                // Passing false encrypts the whole element rather than only its content, matching
                // the XmlEncElementUrl type, so ReplaceElement then swaps the element itself for
                // the EncryptedData node.
                ed.CipherData.CipherValue = new EncryptedXml().EncryptData(doc.DocumentElement, session, false);
                EncryptedXml.ReplaceElement(doc.DocumentElement, ed, false);
            }
            // The plain value must be gone from the encrypted document, and decryption must give
            // back exactly the original element text.
            Assert.DoesNotContain("Cost.DBDAL", doc.OuterXml);
            Assert.Equal("<mysetting><add key=\"dbdal\" value=\"Cost.DBDAL\" /></mysetting>", UtilityXmlDecrypt.DecryptXml(doc.OuterXml));
        }

        [Fact]
        public void Sessions_SetConfig_MovesTheFactoryToTheConfiguredProject()
        {
            // Starts from the reset shipped database plus a fresh copy of the original template at
            // a second path, so both project files begin with the same empty tables.
            TestDb.Reset();
            string shipped = UtilityStore.getDbpath(), other = Path.Combine(UtilityStore.getApplicationPath(), "setconfig-test.cost");
            File.Copy(UtilityStore.getOrigdb(), other, true);
            try
            {
                // The shipped project is empty after the reset; the supplier saved after the
                // switch below must end up only in the copy.
                Assert.Empty(DBFactory.CreateAction().List(typeof(Supplier)));
                UtilityFileOpt.UpdateDbInConfig(other);
                // Each switch pairs UpdateDbInConfig with Sessions.SetConfig so that the next
                // action from DBFactory works on the newly configured file.
                Sessions.SetConfig();
                DBFactory.CreateAction().Save(NewSupplier("丙公司"));
                UtilityFileOpt.UpdateDbInConfig(shipped);
                Sessions.SetConfig();
                // Back on the shipped file the supplier is absent, and switching to the copy again
                // finds exactly that one row, so both switch directions reach the configured
                // database.
                Assert.Empty(DBFactory.CreateAction().List(typeof(Supplier)));
                UtilityFileOpt.UpdateDbInConfig(other);
                Sessions.SetConfig();
                Assert.Equal("丙公司", DBFactory.CreateAction().List(typeof(Supplier)).Cast<Supplier>().Single().splr_name);
            }
            finally
            {
                // Restores the shipped path and clears the cached session factory before the copy
                // is deleted, so later tests rebuild the factory against the shipped database.
                UtilityFileOpt.UpdateDbInConfig(shipped);
                DBFactory.CreateAction().SetSessionFactoryNull();
                File.Delete(other);
            }
        }

        [Fact]
        public void Sessions_FactoryThatCannotBeBuilt_ThrowsTheCause()
        {
            // _modellist is the private static field behind UtilityStore.ModelList; it is replaced
            // by reflection so the factory is built from an entity assembly that cannot be loaded.
            FieldInfo models = typeof(UtilityStore).GetField("_modellist", BindingFlags.NonPublic | BindingFlags.Static);
            string[] shipped = UtilityStore.ModelList;
            // Clearing the cached factory first makes the next read of Sessions.Factory build a
            // new one from the replaced list.
            DBFactory.CreateAction().SetSessionFactoryNull();
            models.SetValue(null, new[] { "Cost.Model.NoSuchAssembly" });   // 菜单配置指向不存在的实体程序集
            try
            {
                // Only checks that reading the factory throws; Record.Exception captures the
                // exception instead of letting it fail the test.
                Assert.NotNull(Record.Exception(() => Sessions.Factory));
            }
            finally
            {
                // Puts back the shipped list and clears the failed factory again so later tests
                // build it from the real assemblies.
                models.SetValue(null, shipped);
                DBFactory.CreateAction().SetSessionFactoryNull();
            }
        }

        [Fact]
        public void Action_SupplierWithDocuments_SaveListLoadUpdateDelete()
        {
            TestDb.Reset();
            Supplier s = NewSupplier("甲公司");
            Account acc = new Account(); acc.acnt_bank = "工商银行";
            // The storage document refers to both the supplier and the account, so all three
            // objects go into a single Save call.
            MaterialStorageFather doc = new MaterialStorageFather();
            doc.mtrsgf_num = "RK-001"; doc.Supplier = s; doc.Account = acc;
            IActionTemplate iact = DBFactory.CreateAction();
            iact.Save(new List<object> { s, acc, doc });
            Assert.Single(iact.List(typeof(Supplier)));

            // Reads go through a second action that is closed after each check, so they do not
            // share a session with the writes made through iact.
            IActionTemplate load = DBFactory.CreateAction();
            Supplier got = (Supplier)load.Load(typeof(Supplier), s.splr_id);
            Assert.Equal("甲公司", got.splr_name);
            // Loading the supplier also fills its MaterialStorageFathers collection with the one
            // document saved against it.
            Assert.Single(got.MaterialStorageFathers);
            MaterialStorageFather gotdoc = (MaterialStorageFather)got.MaterialStorageFathers[0];
            Assert.Equal("RK-001", gotdoc.mtrsgf_num);
            load.closeSession();

            // The object being changed was loaded by the reading session, which is now closed, and
            // it is written back through the writing action.
            got.splr_name = "乙公司";
            iact.Update(got);
            Assert.Equal("乙公司", ((Supplier)load.Load(typeof(Supplier), s.splr_id)).splr_name);
            load.closeSession();

            // The document goes in the list before the supplier it refers to; afterwards both
            // tables are empty and Load returns null for the old id instead of throwing.
            iact.Delete(new List<object> { gotdoc, got });
            Assert.Empty(iact.List(typeof(Supplier)));
            Assert.Empty(iact.List(typeof(MaterialStorageFather)));
            Assert.Null(load.Load(typeof(Supplier), s.splr_id));
            iact.closeSession(); load.closeSession();
        }

        /// <summary>
        /// Applies one restriction to a Supplier criteria query and returns the matching ids in
        /// ascending order, so assertions do not depend on the row order the database returns.
        /// </summary>
        static int[] Query(string prop, object value, EnurmSymble sym)
        {
            ICriteriaTemplate ct = DBFactory.CreateAction().CreateCriteria(typeof(Supplier));
            ct.AddExpression(prop, value, sym);
            return ct.List().Cast<Supplier>().Select(x => x.splr_id).OrderBy(i => i).ToArray();
        }

        [Fact]
        public void Criteria_EqualLikeIn()
        {
            TestDb.Reset();
            Supplier a = NewSupplier("甲建材公司"), b = NewSupplier("乙五金公司"), c = NewSupplier("丙商行");
            DBFactory.CreateAction().Save(new List<object> { a, b, c });
            // Equal matches only the exact name; Like takes the SQL wildcard pattern as given, so
            // only the two names containing 公司 match; In takes an object array of ids.
            Assert.Equal(new[] { b.splr_id }, Query("splr_name", "乙五金公司", EnurmSymble.Equal));
            Assert.Equal(new[] { a.splr_id, b.splr_id }, Query("splr_name", "%公司%", EnurmSymble.Like));
            Assert.Equal(new[] { a.splr_id, c.splr_id }, Query("splr_id", new object[] { a.splr_id, c.splr_id }, EnurmSymble.In));
            // 值先转换成属性的类型
            Assert.Equal(new[] { c.splr_id }, Query("splr_id", c.splr_id.ToString(), EnurmSymble.Equal));
        }

        [Fact]
        public void Criteria_RejectsBadArguments()
        {
            ICriteriaTemplate ct = DBFactory.CreateAction().CreateCriteria(typeof(Supplier));
            // A null value and an unknown property name both raise ArgumentNullException; a single
            // value for In, and text that cannot convert to the int id, raise ArgumentException.
            Assert.Throws<ArgumentNullException>(() => ct.AddExpression("splr_name", null, EnurmSymble.Equal));
            Assert.Throws<ArgumentNullException>(() => ct.AddExpression("splr_nosuch", "x", EnurmSymble.Equal));
            Assert.Throws<ArgumentException>(() => ct.AddExpression("splr_id", 1, EnurmSymble.In));
            Assert.Throws<ArgumentException>(() => ct.AddExpression("splr_id", "abc", EnurmSymble.Equal));
        }

        [Fact]
        public void HtmlOrXmlFace_ReadsPageFromReadDb()
        {
            // The page stored in the read-only database under supplierface mentions splr_name;
            // HasSysreadStr returns false for a name with no stored page instead of throwing.
            Assert.Contains("splr_name", UtilityHtmlOrXmlFace.GetSysreadStr("supplierface"));
            Assert.True(UtilityHtmlOrXmlFace.HasSysreadStr("supplierface"));
            Assert.False(UtilityHtmlOrXmlFace.HasSysreadStr("nosuchface"));
        }

        [Fact]
        public void HtmlOrXmlFace_UpdatesSettingInSettingsDb()
        {
            // The itvconfig setting holds the key of another settings row, which is read, changed
            // by appending an XML comment, and then written back.
            string key = UtilityMySetting.GetSettings("itvconfig");
            string old = UtilityHtmlOrXmlFace.GetSysettingStr(key);
            try
            {
                UtilityHtmlOrXmlFace.UpdateSysettingStr(key, old + "<!-- 测试 -->");
                Assert.Equal(old + "<!-- 测试 -->", UtilityHtmlOrXmlFace.GetSysettingStr(key));
            }
            finally
            {
                // The original text is written back in finally so a failed assertion leaves the
                // settings database unchanged; the last assertion checks the restore itself.
                UtilityHtmlOrXmlFace.UpdateSysettingStr(key, old);
            }
            Assert.Equal(old, UtilityHtmlOrXmlFace.GetSysettingStr(key));
        }

        [Fact]
        public void SqlReaderGetString_ReturnsColumnsInIndexOrder()
        {
            ISqliteTemplate sql = DBFactory.CreateSqliteTemplate();
            // The trailing integers are column indexes, and each row comes back as a string array
            // in the order they are given: asking for 2 and then 1 yields the page text first and
            // the name css second.
            IList<string[]> rows = sql.SqlReaderGetString("select * from HtmlOrXmlFace where hox_name = 'css'", ConnEnum.Sysread, 2, 1);
            Assert.Single(rows);
            Assert.Equal(new[] { (string)DBFactory.CreateActionSqlite().GetHtmlOrXmlFace("css", ConnEnum.Sysread), "css" }, rows[0]);
            // 列号超出列数: 返回 null
            Assert.Null(sql.SqlReaderGetString("select * from HtmlOrXmlFace", ConnEnum.Sysread, 1, 3));
            // 非文本列与空值照样读出; 查询出错: 返回 null
            Assert.Equal(new[] { "1", null }, sql.SqlReaderGetString("select 1, null", ConnEnum.Sysread, 0, 1).Single());
            // Querying an unknown table makes the query fail, and the call then returns null
            // instead of throwing.
            Assert.Null(sql.SqlReaderGetString("select * from NoSuchTable", ConnEnum.Sysread, 0));
        }

        [Fact]
        public void ExecuteNoQueryList_RollsBackOnBadStatement()
        {
            TestDb.Reset();
            ISqliteTemplate sql = DBFactory.CreateSqliteTemplate();
            // ExecuteNoQueryList runs its statements as one unit: when the second statement fails,
            // the call returns false and the first insert of that same list is rolled back.
            Assert.True(sql.ExecuteNoQueryList(new List<string> { "insert into Unit(unit_name) values('米')" }, ConnEnum.Systmpt));
            Assert.False(sql.ExecuteNoQueryList(new List<string> { "insert into Unit(unit_name) values('吨')", "insert into NoSuchTable values(1)" }, ConnEnum.Systmpt));
            // So only the row from the earlier successful call remains.
            Assert.Equal(new[] { "米" }, sql.SqlReaderGetString("select unit_name from Unit", ConnEnum.Systmpt, 0).Select(r => r[0]));
        }

        [Fact]
        public void TranslateData_CopiesRowsIntoNewDb()
        {
            // The supplier name contains an apostrophe and the cash amount has a fractional part,
            // so the copy checks both the quoting of text and the writing of decimals.
            TestDb.Reset();
            DBFactory.CreateAction().Save(NewSupplier("O'Neil 公司"));
            InitializeCasch cash = new InitializeCasch(); cash.inslzcs_money = 12.5m;
            DBFactory.CreateAction().Save(cash);
            ISqliteTemplate sql = DBFactory.CreateSqliteTemplate();
            // The current culture is saved here because the test switches to a culture that uses a
            // decimal comma, and it is restored in finally.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            string tmp = Path.Combine(UtilityStore.getApplicationPath(), "translate-test.db");
            File.Delete(tmp);
            sql.CreateNewDB(tmp);
            try
            {
                // 如 DbuDAL.DataUpdate: 先在新库建表, 再导入
                Func<ConnEnum, List<string>> schema = c => sql.SqlReaderGetString("select sql from sqlite_master where type='table' and name <> 'sqlite_sequence'", c, 0).Select(r => r[0]).ToList();
                // The new file first receives the template's table definitions, read from
                // sqlite_master, before any rows are copied; sqlite_sequence is left out because
                // SQLite maintains that table itself.
                Assert.True(sql.ExecuteNoQueryList(schema(ConnEnum.Systmpt), ConnEnum.Sysnew));
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");   // 小数点为逗号
                // Even under the comma culture, the copied amount must still read 12.5 in the new
                // database.
                Assert.True(sql.TranslateData(ConnEnum.Systmpt, ConnEnum.Sysnew));
                Assert.Equal(new[] { "O'Neil 公司" }, sql.SqlReaderGetString("select splr_name from Supplier", ConnEnum.Sysnew, 0).Select(r => r[0]));
                Assert.Equal("12.5", sql.SqlReaderGetString("select inslzcs_money from InitializeCasch", ConnEnum.Sysnew, 0).Single()[0]);
                // 目标库缺表: 插入失败, 报告 false
                Assert.False(sql.TranslateData(ConnEnum.Sysread, ConnEnum.Sysnew));

                // 二进制列 (只读库的导入模板) 原样拷贝
                sql.CreateNewDB(tmp + "2");
                // A second new file now stands behind Sysnew and receives the read-only database's
                // tables, so copying from Sysread succeeds this time.
                Assert.True(sql.ExecuteNoQueryList(schema(ConnEnum.Sysread), ConnEnum.Sysnew));
                Assert.True(sql.TranslateData(ConnEnum.Sysread, ConnEnum.Sysnew));
                // Blob columns are compared as hex text in a fixed order, so equal lists mean
                // every template's bytes arrived unchanged.
                string blobs = "select hex(tp_data) from template order by 1";
                Assert.Equal(sql.SqlReaderGetString(blobs, ConnEnum.Sysread, 0).Select(r => r[0]), sql.SqlReaderGetString(blobs, ConnEnum.Sysnew, 0).Select(r => r[0]));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                // The Sysnew connection is released first so the temporary files are no longer
                // held open when they are deleted.
                sql.ReleaseConn(ConnEnum.Sysnew);
                File.Delete(tmp);
                File.Delete(tmp + "2");
            }
        }

        [Fact]
        public void MenuAndRegularCompare_OrderByPosition()
        {
            // Both comparers sort ascending by the position field.
            List<Menu> menus = new List<Menu> { new Menu { position = 3 }, new Menu { position = 1 }, new Menu { position = 2 } };
            menus.Sort(CompareFactory.MenuCompare());
            Assert.Equal(new[] { 1, 2, 3 }, menus.Select(m => m.position));
            List<Regular> regs = new List<Regular> { new Regular { position = 2 }, new Regular { position = 0 }, new Regular { position = 1 } };
            regs.Sort(CompareFactory.RegularCompare());
            Assert.Equal(new[] { 0, 1, 2 }, regs.Select(r => r.position));
        }

        [Fact]
        public void SortDateCompare_OrdersByDateNonDateFirst()
        {
            // Keys are compared as dates: the one non-date key sorts first, and a month written
            // with one digit sorts before month 10, although plain string order would put it
            // after.
            SortedList sl = new SortedList(CompareFactory.SortDateCompare());
            sl.Add("2024-10-01", 1); sl.Add("2024-3-5", 2); sl.Add("期初", 0); sl.Add("2023-12-31", 3);
            Assert.Equal(new object[] { "期初", "2023-12-31", "2024-3-5", "2024-10-01" }, sl.Keys.Cast<object>());
        }

        [Fact]
        public void ListIntDESC_SortsDescending()
        {
            // ListIntDESC orders boxed ints from largest to smallest, here 9, 5, 2.
            ArrayList l = new ArrayList { 2, 9, 5 };
            l.Sort(CompareFactory.ListIntDESC());
            Assert.Equal(new object[] { 9, 5, 2 }, l.Cast<object>());
        }

        /// <summary>
        /// Subclass that exposes the grid's protected paint and mouse handlers, so a header click
        /// can be simulated without showing a window.
        /// </summary>
        class ClickGrid : SourceGrid.Grid
        {
            // 先画一次 (排出行列位置), 再单击第 col 列 (默认宽 60) 的表头
            public void ClickHeader(int col)
            {
                // Painting onto an off-screen bitmap lays out the row and column positions that
                // the click's hit test relies on.
                using (Bitmap bmp = new Bitmap(Width, Height))
                using (Graphics g = Graphics.FromImage(bmp))
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                // With 60-pixel columns, x = col * 60 + 30 is the middle of the column, for
                // example 90 for column 1; y = 3 falls inside the header row.
                OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, col * 60 + 30, 3, 0));
            }
        }

        [Fact]
        public void GridxCompare_KeepsTotalRowLastBothWays()
        {
            using (ClickGrid grid = new ClickGrid())
            {
                // The grid has no parent form; the size only needs to fit two columns and five
                // rows for painting.
                grid.Size = new Size(400, 300);
                grid.ColumnsCount = 2;
                grid.RowsCount = 5;
                SourceGrid.Cells.ColumnHeader head = new SourceGrid.Cells.ColumnHeader("金额");
                head.SortComparer = CompareFactory.GridxCompare();
                grid[0, 1] = head;
                // Three amount rows plus a total row that comes last: ascending by amount gives B,
                // C, A, descending gives A, C, B, and the total row must stay at the bottom either
                // way.
                object[,] data = { { "A", 30m }, { "B", 10m }, { "C", 20m }, { "合计", 60m } };
                for (int r = 0; r < 4; r++)
                {
                    grid[r + 1, 0] = new SourceGrid.Cells.Cell(data[r, 0]);
                    grid[r + 1, 1] = new SourceGrid.Cells.Cell(data[r, 1]);
                }
                // 如 ProjectStat: 排序前把方向告诉比较器
                grid.SortingRangeRows += delegate (object s, SourceGrid.SortRangeRowsEventArgs e) { ((IGridCompare)e.CellComparer).Asc = e.Ascending; };
                // The first click sorts ascending and the second reverses it; the SortingRangeRows
                // handler passes the direction to the comparer before each sort.
                grid.ClickHeader(1);
                Assert.Equal(new object[] { "B", "C", "A", "合计" }, Enumerable.Range(1, 4).Select(r => grid[r, 0].Value));
                grid.ClickHeader(1);
                Assert.Equal(new object[] { "A", "C", "B", "合计" }, Enumerable.Range(1, 4).Select(r => grid[r, 0].Value));
            }
        }
    }
}
