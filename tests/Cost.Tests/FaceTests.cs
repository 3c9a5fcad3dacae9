/*
 * Checks the entry screens driven by the menu configuration. Each menu item with a face attribute
 * must open its list in the main window with the configured column heads. Every shipped *face.html
 * page must bind writable properties of its entity, and its lookup, multi-lookup and numbering
 * references must point at entities that have menu items, list columns and numbering rules. A
 * double click on a statistics row must open the document page, and deleting a checked document
 * must delete its rows too. The static helpers read the menu and list-view XML that the tests
 * compare against.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Cost.BLL.frm;
using Cost.Factory;
using Cost.Model.Fctn;
using Cost.Model.MachineFctn;
using Cost.Utility;
using Xunit;
using Grid = SourceGrid.Grid;

namespace Cost.Tests
{
    /// <summary>
    /// 录入界面: 菜单中每个有 face 的项 (列表经主窗口打开), 随程序提供的每个 HTML 界面 (元素对应实体属性,
    /// fkform/fkmultform/burnnum 所指实体有菜单项、列表、编号规则), 统计界面双击单据, 删除单据连同明细行。
    /// </summary>
    public class FaceTests
    {
        /// <summary>
        /// Menu items under each fun element whose config child carries a face attribute.
        /// </summary>
        static IEnumerable<XElement> FaceItems
        {
            get { return UtilityMenuCfg.XMenu.Elements("fun").Elements("item").Where(i => i.Element("config").Attribute("face") != null); }
        }

        static string Cfg(XElement item, string attr)
        {
            return (string)item.Element("config").Attribute(attr);
        }

        static Type Entity(XElement item, string attr)
        {
            string cls = Cfg(item, attr);
            // The type is loaded from the model assembly named on the item's parent element; a
            // missing attribute gives null, and GetType with true throws when the configured class
            // is missing.
            return cls == null ? null : Assembly.Load(item.Parent.Attribute("modelassembly").Value).GetType(cls, true);
        }

        static IEnumerable<string> Heads(string entity)
        {
            // Display names of the columns configured in the list view for an entity, in their
            // configured order.
            return UtilityItemView.ItemViewCfg.Element(entity).Element("coloumcollection").Elements("coloum").Select(c => c.Attribute("name").Value);
        }

        static PropertyInfo Prop(Type t, string name)
        {
            // DeclaredOnly leaves out inherited properties, so a match must be declared on the
            // entity type itself.
            return t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        }

        [Fact]
        public void EveryFaceItem_OpensItsListThroughMainWindow()
        {
            using (MainFrm f = MainFrmTests.Open())
            {
                foreach (XElement item in FaceItems)
                {
                    string name = item.Attribute("name").Value;
                    // btnRaise opens the item as its menu button would; Screen then finds the form
                    // by item name under the tab control of the item's parent group.
                    UtilityFaceForm.btnRaise(name);
                    Form face = MainFrmTests.Screen(MainFrmTests.SonTabs(f, item.Parent.Attribute("name").Value), name);
                    Grid g = (Grid)face.Controls.Find("gridx", true).Single();
                    Assert.True(face is FrmItemFace && face.Visible, name);
                    // Grid column 0 is skipped, so the configured heads line up with columns 1
                    // onward; a RowsCount of 1 means the list shows only its header row.
                    Assert.Equal(Heads(Cfg(item, "assembly")), Enumerable.Range(1, g.ColumnsCount - 1).Select(c => g[0, c].Value.ToString()));
                    Assert.Equal(1, g.RowsCount);
                }
            }
        }

        [Fact]
        public void ShippedFaces_NameProperties_ReferencesHaveMenuItemListAndNumbering()
        {
            // The shipped *face.html pages and the face names in the menu must match exactly,
            // compared as sorted lists.
            string[] files = Directory.GetFiles(Path.Combine(Application.StartupPath, UtilityMySetting.GetSettings("htmlface")), "*face.html");
            Assert.Equal(files.Select(Path.GetFileNameWithoutExtension).OrderBy(s => s), FaceItems.Select(i => Cfg(i, "face")).OrderBy(s => s));
            XElement numbers = XElement.Parse(UtilityHtmlOrXmlFace.GetSysettingStr(UtilityMySetting.GetSettings("costnumber")));
            Func<string, bool> hasItem = cls => FaceItems.Any(i => Cfg(i, "assembly") == cls);
            foreach (XElement item in FaceItems)
            {
                XElement html = XElement.Parse(UtilityHtmlOrXmlFace.GetSysreadStr(Cfg(item, "face")));
                // Fields inside the content table bind to the facetype entity when one is
                // configured, otherwise to the head entity.
                Type head = Entity(item, "assembly"), row = Entity(item, "facetype") ?? head;
                // List-view columns other than the fix and totle kinds must name a property
                // declared on the head entity.
                foreach (XElement c in UtilityItemView.ItemViewCfg.Element(head.FullName).Element("coloumcollection").Elements("coloum"))
                    if ((string)c.Attribute("coltype") != "fix" && (string)c.Attribute("coltype") != "totle")
                        Assert.True(Prop(head, c.Attribute("colum").Value) != null, head.Name + ": " + c.Attribute("colum").Value);
                foreach (XElement el in html.Descendants())
                {
                    // Inside the content table an id carries a suffix after its last dot, which is
                    // cut off before the row property is looked up.
                    bool inrow = el.Ancestors("table").Any(t => (string)t.Attribute("id") == "content");
                    foreach (string key in new[] { (string)el.Attribute("id"), (string)el.Attribute("eleid") })
                    {
                        if (key == null || key == "content" || key == "addrow")
                            continue;
                        string prop = inrow ? key.Substring(0, key.LastIndexOf('.')) : key;
                        PropertyInfo p = Prop(inrow ? row : head, prop);
                        // Each bound key must name a writable property that is not a collection.
                        Assert.True(p != null && p.CanWrite && !typeof(IList).IsAssignableFrom(p.PropertyType), Cfg(item, "face") + ": " + key);
                    }
                    // An element with eleid must have, as its first child, the element whose id it
                    // names.
                    if (el.Attribute("eleid") != null)
                        Assert.Equal(el.Attribute("eleid").Value, (string)el.Elements().First().Attribute("id"));
                    string type = (string)el.Attribute("InitType"), data = (string)el.Attribute("InitData");
                    // For fkmultform, the InitData value names a list-view entry rather than a
                    // class, so no type is resolved for it.
                    Type target = data == null || type == "fkmultform" ? null : Assembly.Load(el.Attribute("InitModel").Value).GetType(data, true);
                    // A single lookup needs its entity to have a menu item, a 主键 column and the
                    // display column named by the second fkDis part among its list heads, and
                    // properties named by the third parts of fkDis and fkVal.
                    if (type == "fkform")
                    {
                        Assert.True(hasItem(data), data);
                        Assert.Contains("主键", Heads(data));
                        Assert.Contains(el.Attribute("fkDis").Value.Split(',')[1], Heads(data));
                        Assert.NotNull(Prop(target, el.Attribute("fkDis").Value.Split(',')[2]));
                        Assert.NotNull(Prop(target, el.Attribute("fkVal").Value.Split(',')[2]));
                    }
                    // Every column collection of a multi-lookup must name, after the comma in its
                    // type attribute, an entity that has a menu item.
                    if (type == "fkmultform")
                        foreach (XElement cc in UtilityItemView.ItemViewCfg.Element(data).Elements("coloumcollection"))
                            Assert.True(hasItem(cc.Attribute("type").Value.Split(',')[1]), data);
                    // A numbering field must match the value of one numitem in the costnumber
                    // settings.
                    if (type == "burnnum")
                        Assert.Contains(numbers.Elements("numitem"), n => n.Attribute("value").Value == data);
                }
            }
        }

        /// <summary>
        /// A supplier, a machine, two rental documents and three rows: two rows under BM1 and one
        /// under BM2.
        /// </summary>
        static object[] Rental()
        {
            Supplier s = new Supplier { splr_num = "S01", splr_name = "甲供应" };
            Machine m = new Machine { machine_num = "MC01", machine_name = "塔吊" };
            BrowMachineFather b1 = new BrowMachineFather { bwmcnf_num = "BM1", bwmcnf_date = "2011-01-15", Supplier = s };
            BrowMachineFather b2 = new BrowMachineFather { bwmcnf_num = "BM2", bwmcnf_date = "2011-02-03", Supplier = s };
            return new object[] { s, m, b1, b2, new BrowMachineSon { BrowMachineFather = b1, Machine = m, bwmcns_count = 1 },
                new BrowMachineSon { BrowMachineFather = b1, Machine = m, bwmcns_count = 2 }, new BrowMachineSon { BrowMachineFather = b2, Machine = m, bwmcns_count = 3 } };
        }

        [Fact]
        public void StatDocumentRow_DoubleClick_OpensDocumentFace()
        {
            using (MainFrm f = MainFrmTests.Open(Rental()))
            {
                UtilityFaceForm.btnRaise("MachineStat");
                Form stat = MainFrmTests.Screen(MainFrmTests.SonTabs(f, "machine"), "MachineStat");
                Grid g1 = (Grid)stat.Controls.Find("grid1", true)[0], g2 = (Grid)stat.Controls.Find("grid2", true)[0];
                MethodInfo click = typeof(Grid).GetMethod("CellClick", BindingFlags.NonPublic | BindingFlags.Instance);
                // CellClick is invoked by reflection: the first call, with false, clicks column 2
                // of the first data row in grid1; the second call, with true, is the double click
                // on the grid2 row whose column 4 reads BM1.
                click.Invoke(g1, new object[] { g1.FixedRows, 2, EventArgs.Empty, false });
                int r = Enumerable.Range(g2.FixedRows, g2.RowsCount - g2.FixedRows).First(i => g2[i, 4] != null && "BM1".Equals(g2[i, 4].Value));
                click.Invoke(g2, new object[] { r, 2, EventArgs.Empty, true });

                DevComponents.DotNetBar.TabControl son = MainFrmTests.SonTabs(f, "machine");
                // The document opens as the browmachinefather tab showing a WebBrowser page
                // instead of the list form, and no selected document is left on FrmItemFace.
                Assert.Equal("browmachinefather", son.SelectedTab.Name);
                Assert.Single(son.SelectedTab.AttachedControl.Controls.OfType<WebBrowser>());
                Assert.Empty(son.SelectedTab.AttachedControl.Controls.OfType<FrmItemFace>());
                Assert.Null(FrmItemFace.SelectDocument);
            }
        }

        [Fact]
        public void DeleteDocument_DeletesItsRows()
        {
            using (MainFrm f = MainFrmTests.Open(Rental()))
            {
                UtilityFaceForm.btnRaise("browmachinefather");
                FrmItemFace face = (FrmItemFace)MainFrmTests.Screen(MainFrmTests.SonTabs(f, "machine"), "browmachinefather");
                Grid g = (Grid)face.Controls.Find("gridx", true).Single();
                // The number column is the index of 单据编号 among the heads plus one, because grid
                // column 0 holds the check boxes.
                int nc = Heads("Cost.Model.MachineFctn.BrowMachineFather").ToList().IndexOf("单据编号") + 1;
                ((SourceGrid.Cells.CheckBox)g[Enumerable.Range(1, 2).Single(i => "BM1".Equals(g[i, nc].Value)), 0]).Checked = true;
                // Deleting the checked BM1 document also removes its two rows, which leaves only
                // BM2 and its single row with a count of 3.
                face.DeleteChecked();
                Assert.Equal(new[] { "BM2" }, DBFactory.CreateAction().List(typeof(BrowMachineFather)).Cast<BrowMachineFather>().Select(b => b.bwmcnf_num));
                Assert.Equal(new decimal[] { 3 }, DBFactory.CreateAction().List(typeof(BrowMachineSon)).Cast<BrowMachineSon>().Select(s => s.bwmcns_count));
            }
        }
    }
}
