/*
 * Checks the entity assemblies listed in UtilityStore.ModelList against the NHibernate session
 * factory. Every class declared in their embedded .hbm.xml mappings must have metadata and be
 * queryable against the template tables. Entity equality and hashing must follow the identifier.
 * Several groups of related entities, saved in one call, must load back through a fresh action
 * with references and child collections filled in. Each test starts from TestDb.Reset.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Cost.DBDAL;
using Cost.Factory;
using Cost.IDAL;
using Cost.Model.Fctn;
using Cost.Model.FinanceFctn;
using Cost.Model.FixAssetsFctn;
using Cost.Model.MaterialFctn;
using Cost.Model.WorkerFctn;
using Cost.Utility;
using Xunit;

namespace Cost.Tests
{
    // 实体程序集 (issue 5): 映射与往返 (保存父对象及其子对象和跨程序集引用, 在新会话里按统计界面的走法读回)
    public class EntityTests
    {
        /// <summary>
        /// Yields the namespace plus the class name for each class element in every embedded
        /// resource ending in .hbm.xml, using the mapping's namespace attribute as the prefix.
        /// </summary>
        static IEnumerable<string> MappedClasses(Assembly asm)
        {
            XNamespace ns = "urn:nhibernate-mapping-2.2";
            foreach (string res in asm.GetManifestResourceNames().Where(n => n.EndsWith(".hbm.xml")))
            {
                XElement map = XElement.Load(asm.GetManifestResourceStream(res));
                foreach (XElement c in map.Elements(ns + "class"))
                    yield return (string)map.Attribute("namespace") + "." + (string)c.Attribute("name");
            }
        }

        [Fact]
        public void SessionFactory_MapsEveryModelAssembly()
        {
            TestDb.Reset();
            // Reading the factory builds it, so a broken mapping fails here before any class is
            // checked.
            Assert.NotNull(Sessions.Factory); // 映射出错时 Sessions.Factory 抛出该异常
            // The seven configured model assemblies are compared after sorting, so the order of
            // the configured list does not matter.
            Assert.Equal(new[] { "Cost.Model.ExtenFctn", "Cost.Model.Fctn", "Cost.Model.FinanceFctn", "Cost.Model.FixAssetsFctn",
                "Cost.Model.MachineFctn", "Cost.Model.MaterialFctn", "Cost.Model.WorkerFctn" }, UtilityStore.ModelList.OrderBy(s => s));
            IActionTemplate iact = DBFactory.CreateAction();
            foreach (string asm in UtilityStore.ModelList)
            {
                // Every listed assembly must embed at least one class mapping.
                List<string> classes = MappedClasses(Assembly.Load(asm)).ToList();
                Assert.NotEmpty(classes);
                foreach (string cls in classes)
                {
                    // Metadata is looked up by the full class name taken from the mapping file.
                    Assert.NotNull(Sessions.Factory.GetClassMetadata(cls));
                    Assert.NotNull(iact.ListQuery("from " + cls)); // 查询不出错: 映射的列都在模板的表里
                }
            }
            iact.closeSession();
        }

        [Fact]
        public void Entities_EqualAndHashOnlyWithTheSameId()
        {
            TestDb.Reset();
            foreach (string asm in UtilityStore.ModelList)
                foreach (string cls in MappedClasses(Assembly.Load(asm)))
                {
                    // For each mapped class, two new instances get ids 1 and 2 through the
                    // property the factory names as the identifier: they must differ and both stay
                    // in a HashSet; once both ids are 1, they must be equal and hash alike.
                    System.Type t = Assembly.Load(asm).GetType(cls);
                    PropertyInfo id = t.GetProperty(Sessions.Factory.GetClassMetadata(cls).IdentifierPropertyName);
                    object a = System.Activator.CreateInstance(t), b = System.Activator.CreateInstance(t);
                    // The identifier is set with an int, so every mapped identifier property must
                    // accept one.
                    id.SetValue(a, 1, null);
                    id.SetValue(b, 2, null);
                    Assert.False(a.Equals(b), cls);
                    Assert.Equal(2, new HashSet<object> { a, b }.Count);
                    id.SetValue(b, 1, null);
                    Assert.True(a.Equals(b), cls);
                    Assert.Equal(a.GetHashCode(), b.GetHashCode());
                }
        }

        /// <summary>
        /// Saves all objects in one call, in the order given; each caller lists referenced objects
        /// before the objects that refer to them.
        /// </summary>
        static void SaveAll(params object[] objs) { DBFactory.CreateAction().Save(objs.ToList()); }

        [Fact]
        public void Material_SupplierStorageDocumentWithLines_RoundTrip()
        {
            TestDb.Reset();
            Unit unit = new Unit(); unit.unit_name = "吨";
            MaterialType mt = new MaterialType(); mt.materialtype_name = "钢材";
            Material m = new Material(); m.material_name = "螺纹钢"; m.Unit = unit; m.MaterialType = mt;
            Storage st = new Storage(); st.storage_name = "一号库";
            Account acc = new Account(); acc.acnt_bank = "工商银行";
            Supplier s = new Supplier(); s.splr_name = "甲公司";
            MaterialStorageFather doc = new MaterialStorageFather();
            doc.mtrsgf_num = "RK-1"; doc.mtrsgf_money = 300m; doc.Supplier = s; doc.Account = acc;
            // Two lines of one storage document share the material and the storage; their counts
            // of 2 and 1 must add up to 3 once read back.
            MaterialStorageSon l1 = new MaterialStorageSon(), l2 = new MaterialStorageSon();
            foreach (MaterialStorageSon l in new[] { l1, l2 }) { l.Material = m; l.Storage = st; l.MaterialStorageFather = doc; l.mtrsgson_price = 100m; }
            l1.mtrsgson_count = 2m; l2.mtrsgson_count = 1m;
            SaveAll(unit, mt, m, st, acc, s, doc, l1, l2);

            // The load goes through a new action and walks the graph: from the material to its
            // storage lines, then to the document with its account and supplier, and back to that
            // supplier's documents.
            IActionTemplate iact = DBFactory.CreateAction();
            Material got = (Material)iact.Load(typeof(Material), m.material_id);
            Assert.Equal("吨", got.Unit.unit_name);
            Assert.Equal("钢材", got.MaterialType.materialtype_name);
            List<MaterialStorageSon> lines = got.MaterialStorageSons.Cast<MaterialStorageSon>().ToList();
            Assert.Equal(3m, lines.Sum(l => l.mtrsgson_count));
            Assert.All(lines, l => Assert.Equal("一号库", l.Storage.storage_name));
            // The foreign-key columns mtrsgson_father and mtrsgf_supplier must hold the ids of the
            // saved parents, not only the object references.
            Assert.All(lines, l => Assert.Equal(doc.mtrsgf_id, l.mtrsgson_father));
            MaterialStorageFather gdoc = lines[0].MaterialStorageFather;
            Assert.Equal("工商银行", gdoc.Account.acnt_bank);
            Assert.Equal(s.splr_id, gdoc.mtrsgf_supplier);
            Assert.Equal(new[] { 300m }, gdoc.Supplier.MaterialStorageFathers.Cast<MaterialStorageFather>().Select(d => d.mtrsgf_money));
            iact.closeSession();
        }

        [Fact]
        public void Worker_DaySalariesAndLoads_RoundTrip()
        {
            TestDb.Reset();
            PayType pt = new PayType(); pt.paytp_typ = "日结";
            Worker w = new Worker(); w.wk_name = "张三"; w.PayType = pt;
            // One worker has two salary periods and two work-load entries; the loads of 1 and 0.5
            // days must add up to 1.5.
            WorkerDaySalary d1 = new WorkerDaySalary(), d2 = new WorkerDaySalary();
            d1.Worker = d2.Worker = w;
            d1.wkDsly_strtdate = "2024-01-01"; d1.wkDsly_enddate = "2024-06-30"; d1.wkDsly_sly = 200m;
            d2.wkDsly_strtdate = "2024-07-01"; d2.wkDsly_enddate = "2024-12-31"; d2.wkDsly_sly = 220m;
            WorkerLoad ld1 = new WorkerLoad(), ld2 = new WorkerLoad();
            ld1.Worker = ld2.Worker = w;
            ld1.wlod_date = "2024-03-02"; ld1.wlod_wkday = 1m;
            ld2.wlod_date = "2024-08-03"; ld2.wlod_wkday = 0.5m;
            SaveAll(pt, w, d1, d2, ld1, ld2);

            IActionTemplate iact = DBFactory.CreateAction();
            Worker got = (Worker)iact.Load(typeof(Worker), w.wk_id);
            Assert.Equal("日结", got.PayType.paytp_typ);
            Assert.Equal(pt.paytp_id, got.wk_paytype);
            Assert.Equal(new[] { 200m, 220m }, got.WorkerDaySalarys.Cast<WorkerDaySalary>().Select(d => d.wkDsly_sly).OrderBy(x => x));
            List<WorkerLoad> loads = got.WorkerLoads.Cast<WorkerLoad>().ToList();
            Assert.Equal(1.5m, loads.Sum(l => l.wlod_wkday));
            // Each load's Worker is the very object that was loaded, so the session gives back one
            // instance for that worker.
            Assert.All(loads, l => Assert.Same(got, l.Worker));
            iact.closeSession();
        }

        [Fact]
        public void FixedAsset_PurchaseAndDepreciation_RoundTrip()
        {
            TestDb.Reset();
            Unit unit = new Unit(); unit.unit_name = "台";
            Supplier s = new Supplier(); s.splr_name = "乙机械公司";
            Account acc = new Account(); acc.acnt_bank = "建设银行";
            FixedAssets fa = new FixedAssets(); fa.fixast_name = "搅拌机"; fa.Unit = unit;
            // One purchase refers to the supplier, the account and the asset; one depreciation
            // record also refers to the asset.
            PurchaseFixedAssets p = new PurchaseFixedAssets();
            p.pcsfa_count = 2m; p.pcsfa_money = 5000m; p.Supplier = s; p.Account = acc; p.FixedAssets = fa;
            DepreciationFixAst dp = new DepreciationFixAst(); dp.dptfa_alldown = 800m; dp.FixedAssets = fa;
            SaveAll(unit, s, acc, fa, p, dp);

            IActionTemplate iact = DBFactory.CreateAction();
            FixedAssets got = (FixedAssets)iact.Load(typeof(FixedAssets), fa.fixast_id);
            Assert.Equal("台", got.Unit.unit_name);
            Assert.Single(got.PurchaseFixedAssetss);
            PurchaseFixedAssets gp = (PurchaseFixedAssets)got.PurchaseFixedAssetss[0];
            Assert.Equal(5000m, gp.pcsfa_money);
            Assert.Equal("建设银行", gp.Account.acnt_bank);
            Assert.Equal(fa.fixast_id, gp.pcsfa_fixast);
            // The purchase reached through the asset and the one reached through its supplier's
            // collection must be the same object.
            Assert.Same(gp, gp.Supplier.PurchaseFixedAssetss[0]);
            Assert.Equal(new[] { 800m }, got.DepreciationFixAsts.Cast<DepreciationFixAst>().Select(d => d.dptfa_alldown));
            iact.closeSession();
        }

        [Fact]
        public void OtherExpensesType_Expenses_RoundTrip()
        {
            TestDb.Reset();
            Otexpstype t = new Otexpstype(); t.otexpstp_name = "运费";
            Supplier s = new Supplier(); s.splr_name = "丙物流";
            Account acc = new Account(); acc.acnt_bank = "农业银行";
            PayMethod pm = new PayMethod(); pm.pmthd_name = "现金";
            // Two expenses of 100 and 50 share a type, supplier, account and payment method, so
            // the type's collection sums to 150 and the supplier's collection holds both.
            Otherexpenses e1 = new Otherexpenses(), e2 = new Otherexpenses();
            foreach (Otherexpenses e in new[] { e1, e2 }) { e.Otexpstype = t; e.Supplier = s; e.Account = acc; e.PayMethod = pm; }
            e1.otexps_money = 100m; e2.otexps_money = 50m;
            SaveAll(t, s, acc, pm, e1, e2);

            IActionTemplate iact = DBFactory.CreateAction();
            Otexpstype got = (Otexpstype)iact.Load(typeof(Otexpstype), t.otexpstp_id);
            List<Otherexpenses> exps = got.Otherexpensess.Cast<Otherexpenses>().ToList();
            Assert.Equal(150m, exps.Sum(e => e.otexps_money));
            // 如 CaschStat: "支付供应商" + 供应商名 + 类型名 + "款项"
            Assert.All(exps, e => Assert.Equal("丙物流运费", e.Supplier.splr_name + e.Otexpstype.otexpstp_name));
            Assert.All(exps, e => Assert.Equal("现金", e.PayMethod.pmthd_name));
            Assert.Equal(2, exps[0].Supplier.Otherexpensess.Count);
            iact.closeSession();
        }
    }
}
