/*
 * Fixture data for the statistics screen tests. The constructor resets the test database and
 * saves, through one IActionTemplate, a linked set of master rows and two months of documents.
 * These cover subcontracts, materials, fixed assets, machines, other expenses, finance slips and
 * workers. Documents refer to the shared unit, accounts and suppliers by object reference, and
 * everything except the payment slips goes into one list saved in one call. The payment slips
 * follow in a second call. The static helpers only fill model objects, deriving unpaid amounts
 * where a document has one.
 */
using System.Collections;
using System.Linq;
using Cost.Factory;
using Cost.IDAL;
using Cost.Model.Fctn;
using Cost.Model.ExtenFctn;
using Cost.Model.MachineFctn;
using Cost.Model.FinanceFctn;
using Cost.Model.FixAssetsFctn;
using Cost.Model.MaterialFctn;
using Cost.Model.WorkerFctn;

namespace Cost.Tests
{
    /// <summary>
    /// 统计界面测试的数据: 项目库重置为模板后, 经 DBFactory.CreateAction() 存入 2011-01/02 两个月的单据。
    /// 支付方式 现金/支票、工资方式 按工作量/按月 取模板里的行。各界面的期望值在 StatScreenTests 里按这些数据手算。
    /// </summary>
    public class StatScreenTestData
    {
        /// <summary>
        /// xUnit builds this once per test class that names it in IClassFixture, so all statistics
        /// tests read the same data.
        /// </summary>
        public StatScreenTestData()
        {
            TestDb.Reset();
            IActionTemplate act = DBFactory.CreateAction();
            // Pay methods are the template's rows, looked up by name; First throws if no row has
            // that name.
            PayMethod cash = Pm(act, "现金"), chq = Pm(act, "支票");
            // Pay types are read once and picked by paytp_typ, so the workers refer to template
            // rows rather than new ones.
            IList pts = act.ListQuery("from PayType");
            PayType byload = pts.Cast<PayType>().First(p => p.paytp_typ == "按工作量");
            PayType bymonth = pts.Cast<PayType>().First(p => p.paytp_typ == "按月");
            // Collects every object except the payment slips for a single Save call.
            ArrayList all = new ArrayList();

            Unit u = new Unit { unit_name = "台" };
            Account a1 = new Account { acnt_num = "A1", acnt_bank = "工行" }, a2 = new Account { acnt_num = "A2", acnt_bank = "建行" };
            Supplier s1 = new Supplier { splr_num = "S01", splr_name = "甲供应" }, s2 = new Supplier { splr_num = "S02", splr_name = "乙供应" };
            // S03 gets no documents. The opening balances give A1 5000, A2 1000 and cash 5000,
            // which are the first balances in the account and cash statistics.
            all.AddRange(new object[] { u, a1, a2, s1, s2, new Supplier { splr_num = "S03", splr_name = "丙供应" },
                new InitializeAccount { Account = a1, inslza_money = 5000 }, new InitializeAccount { Account = a2, inslza_money = 1000 },
                new InitializeCasch { inslzcs_money = 5000 } });

            // 分包: 一分包 ED1; 二分包 ED2(扣款 EC1) ED3 和付款单 SP2 (付款单在最后存)
            ExtenType et = new ExtenType { ettype_name = "土方" };
            ExtenMaster e1 = new ExtenMaster { etmst_num = "E01", etmst_name = "一分包" }, e2 = new ExtenMaster { etmst_num = "E02", etmst_name = "二分包" };
            // ed2 is kept in a variable so the ExtenCharge below points at the same object;
            // through Ed its remaining amount is 2000 - 500 = 1500.
            ExtenDocument ed2 = Ed(e2, et, "ED2", "2011-01-10", 50, 40, 2000, 500, chq, a1);
            all.AddRange(new object[] { et, e1, e2, Ed(e1, et, "ED1", "2011-02-18", 20, 10, 200, 50, chq, a2), ed2,
                new ExtenCharge { ExtenDocument = ed2, etcng_num = "EC1", etcng_date = "2011-01-28", etcng_money = 100 },
                Ed(e2, et, "ED3", "2011-02-15", 10, 30, 300, 300, cash, null) });

            // 材料: 钢筋/水泥, 一号库/二号库
            MaterialType mt = new MaterialType { materialtype_name = "钢材" };
            // Both materials share one type and the unit 台; only 钢筋 has a specification.
            Material m1 = new Material { material_num = "M01", material_name = "钢筋", material_scfctn = "Φ12", MaterialType = mt, Unit = u };
            Material m2 = new Material { material_num = "M02", material_name = "水泥", MaterialType = mt, Unit = u };
            Storage st1 = new Storage { storage_name = "一号库" }, st2 = new Storage { storage_name = "二号库" };
            // The header totals agree with the lines: MS1 1000 = 600 + 400, split into 600 paid
            // and 400 unpaid. These father documents store the pay method as its id, while the
            // machine rentals hold the PayMethod object itself.
            MaterialStorageFather ms1 = new MaterialStorageFather { mtrsgf_num = "MS1", mtrsgf_date = "2011-01-05", mtrsgf_money = 1000, mtrsgf_paied = 600, mtrsgf_willpay = 400, mtrsgf_paymethod = chq.pmthd_id, Supplier = s1, Account = a1 };
            MaterialStorageFather ms2 = new MaterialStorageFather { mtrsgf_num = "MS2", mtrsgf_date = "2011-02-10", mtrsgf_money = 500, mtrsgf_paied = 500, mtrsgf_paymethod = cash.pmthd_id, Supplier = s2, Account = a2 };
            // 100 equals the single line of 2 at 50, split 40 paid and 60 unpaid.
            MaterialReturnFather mr1 = new MaterialReturnFather { mtrrtf_num = "MR1", mtrrtf_date = "2011-02-08", mtrrtf_money = 100, mtrrtf_paied = 40, mtrrtf_willpay = 60, mtrrtf_paymethod = chq.pmthd_id, Supplier = s1, Account = a1 };
            // Issue LB1 and breakage BK1 carry only counts on their lines, no money.
            MaterialLibraryFather lb1 = new MaterialLibraryFather { mtrlbrf_num = "LB1", mtrlbrf_date = "2011-02-01" };
            MaterialBrokenFather bk1 = new MaterialBrokenFather { mtrbrkf_num = "BK1", mtrbrkf_date = "2011-02-05" };
            // Stock of 钢筋 in 一号库 traced through these lines: 10 in, 2 returned, 3 issued, leaving
            // 5. 水泥 there is 20 - 5 - 1 = 14.
            all.AddRange(new object[] { mt, m1, m2, st1, st2, ms1, ms2, mr1, lb1, bk1,
                new MaterialStorageSon { MaterialStorageFather = ms1, Material = m1, Storage = st1, mtrsgson_count = 10, mtrsgson_price = 60, mtrsgson_money = 600 },
                new MaterialStorageSon { MaterialStorageFather = ms1, Material = m2, Storage = st1, mtrsgson_count = 20, mtrsgson_price = 20, mtrsgson_money = 400 },
                new MaterialStorageSon { MaterialStorageFather = ms2, Material = m1, Storage = st2, mtrsgson_count = 5, mtrsgson_price = 100, mtrsgson_money = 500 },
                new MaterialReturnSon { MaterialReturnFather = mr1, Material = m1, Storage = st1, mtrrtson_count = 2, mtrrtson_price = 50, mtrrtson_money = 100 },
                new MaterialLibrarySon { MaterialLibraryFather = lb1, Material = m1, Storage = st1, mtrlbrson_count = 3 },
                new MaterialLibrarySon { MaterialLibraryFather = lb1, Material = m2, Storage = st1, mtrlbrson_count = 5 },
                new MaterialBrokenSon { MaterialBrokenFather = bk1, Material = m2, Storage = st1, mtrbrkson_count = 1 } });

            // 固定资产: 空压机 无单据 (列在最前), 挖掘机 (购置 PF1, 折旧 D01 D02), 发电机 (PF2, D03)
            FixedAssets f1 = new FixedAssets { fixast_num = "F01", fixast_name = "挖掘机", Unit = u }, f2 = new FixedAssets { fixast_num = "F02", fixast_name = "发电机" };
            // F03 has no purchase or depreciation rows. F02 has no unit and PF2 is fully paid in
            // cash with no supplier or account.
            all.AddRange(new object[] { new FixedAssets { fixast_num = "F03", fixast_name = "空压机" }, f1, f2,
                new PurchaseFixedAssets { FixedAssets = f1, pcsfa_num = "PF1", pcsfa_date = "2011-01-20", pcsfa_count = 2, pcsfa_money = 3000, pcsfa_paied = 1000, pcsfa_willpay = 2000, pcsfa_paymethod = chq.pmthd_id, Supplier = s2, Account = a2 },
                new PurchaseFixedAssets { FixedAssets = f2, pcsfa_num = "PF2", pcsfa_date = "2011-02-02", pcsfa_count = 1, pcsfa_money = 1200, pcsfa_paied = 1200, pcsfa_paymethod = cash.pmthd_id },
                Dpt(f1, "D01", "2011-01-21", "2011-01-31", 10, 2, 110), Dpt(f1, "D02", "2011-02-01", "2011-02-10", 10, 2, 100),
                Dpt(f2, "D03", "2011-02-05", "2011-02-06", 5, 1, 10) });

            // 机械: 塔吊 (BM1 BM2), 搅拌机 (BM1), 压路机 未租
            Machine c1 = new Machine { machine_num = "MC01", machine_name = "塔吊", Unit = u }, c2 = new Machine { machine_num = "MC02", machine_name = "搅拌机" };
            BrowMachineFather bm1 = new BrowMachineFather { bwmcnf_num = "BM1", bwmcnf_date = "2011-01-15", bwmcnf_money = 800, bwmcnf_paied = 300, bwmcnf_willpay = 500, Supplier = s1, PayMethod = cash, Account = a1 };
            BrowMachineFather bm2 = new BrowMachineFather { bwmcnf_num = "BM2", bwmcnf_date = "2011-02-03", bwmcnf_money = 200, bwmcnf_paied = 200, Supplier = s2, PayMethod = chq, Account = a1 };
            // MC03 has no rental lines.
            all.AddRange(new object[] { c1, c2, new Machine { machine_num = "MC03", machine_name = "压路机" }, bm1, bm2,
                new BrowMachineSon { BrowMachineFather = bm1, Machine = c1, bwmcns_price = 100, bwmcns_count = 5, bwmcns_money = 500 },
                new BrowMachineSon { BrowMachineFather = bm1, Machine = c2, bwmcns_price = 150, bwmcns_count = 2, bwmcns_money = 300 },
                new BrowMachineSon { BrowMachineFather = bm2, Machine = c1, bwmcns_price = 40, bwmcns_count = 5, bwmcns_money = 200 } });

            // 其他支出与财务单据
            Otexpstype o1 = new Otexpstype { otexpstp_name = "办公" }, o2 = new Otexpstype { otexpstp_name = "招待" };
            // Oe derives the unpaid part, e.g. OE2 150 - 100 = 50, while OE1 and OE3 are paid in
            // full. RP2 carries the type 收款 and is paid in cash.
            all.AddRange(new object[] { o1, o2,
                Oe(o1, "OE1", "2011-02-12", 300, 300, cash, null, s1), Oe(o1, "OE2", "2011-01-25", 150, 100, chq, a2, s2), Oe(o2, "OE3", "2011-02-14", 80, 80, cash, null, null),
                new Singletaxesfees { stf_num = "TF1", stf_date = "2011-01-30", stf_money = 120, stf_paymethod = chq.pmthd_id, Account = a1 },
                new Singletaxesfees { stf_num = "TF2", stf_date = "2011-02-25", stf_money = 60, stf_paymethod = cash.pmthd_id },
                new Singlecollection { sclct_num = "SC1", sclct_date = "2011-01-31", sclct_money = 10000, sclct_paymethod = chq.pmthd_id, Account = a1 },
                new Singlecollection { sclct_num = "SC2", sclct_date = "2011-02-26", sclct_money = 5000, sclct_paymethod = cash.pmthd_id },
                new Singleborrow { sbrw_num = "BR1", sbrw_date = "2011-02-12", sbrw_money = 2000, sbrw_brwtype = "借入", sbrw_paymethod = chq.pmthd_id, Account = a2 },
                new Singlerepay { srp_num = "RP1", srp_date = "2011-02-22", srp_money = 500, srp_rptype = "还款", srp_paymethod = chq.pmthd_id, Account = a2 },
                new Singlerepay { srp_num = "RP2", srp_date = "2011-01-18", srp_money = 400, srp_rptype = "收款", srp_paymethod = cash.pmthd_id },
                new Slip { slp_num = "SL1", slp_date = "2011-02-01", spl_money = 1000, Account = a1 },
                new Depositslips { dtsp_num = "DP1", dtsp_date = "2011-01-28", dtsp_money = 300, Account = a2 } });

            // 工人: 王五 按工作量 (日工资 100), 赵六 按月
            Worker w1 = new Worker { wk_num = "W01", wk_name = "王五", PayType = byload }, w2 = new Worker { wk_num = "W02", wk_name = "赵六", PayType = bymonth };
            // 王五's loads add up to 3 + 2 + 4 = 9 days, which at day salary 100 is 900, with extra
            // pay 50 + 100. 赵六's two month rows give 3000 + 3100 = 6100 payable, of which 2500 +
            // 3100 is paid.
            all.AddRange(new object[] { w1, w2,
                new WorkerDaySalary { Worker = w1, wkDsly_strtdate = "2011-01-01", wkDsly_enddate = "2011-12-31", wkDsly_sly = 100 },
                new WorkerLoad { Worker = w1, wlod_date = "2011-01-10", wlod_wkday = 3, wlod_wkpay = 50 },
                new WorkerLoad { Worker = w1, wlod_date = "2011-01-20", wlod_wkday = 2 },
                new WorkerLoad { Worker = w1, wlod_date = "2011-02-05", wlod_wkday = 4, wlod_wkpay = 100 },
                new WorkerPay { Worker = w1, wkpay_num = "WP1", wkpay_date = "2011-01-25", wkpay_money = 200 },
                new WorkerCharge { Worker = w1, wkcng_date = "2011-02-10", wkcng_money = 30 },
                new WorkerMounthSalary { Worker = w2, wkMsly_num = "WS1", wkMsly_strtdate = "2011-01-01", wkMsly_enddate = "2011-01-31", wkMsly_paiddate = "2011-02-03", wkMsly_paysly = 3000, wkMsly_paidsly = 2500 },
                new WorkerMounthSalary { Worker = w2, wkMsly_num = "WS2", wkMsly_strtdate = "2011-02-01", wkMsly_enddate = "2011-02-28", wkMsly_paiddate = "2011-02-28", wkMsly_paysly = 3100, wkMsly_paidsly = 3100 },
                new WorkerPay { Worker = w2, wkpay_num = "WP2", wkpay_date = "2011-02-15", wkpay_money = 500 } });

            act.Save(all);
            // 付款单的 spy_fkid 是供应商/分包商的主键, 保存后才有
            act.Save(new ArrayList { Spy("SP1", "2011-02-20", "供应商", s1.splr_id, s1.splr_num, s1.splr_name, 250, chq, a1),
                Spy("SP2", "2011-02-21", "分包商", e2.etmst_id, e2.etmst_num, e2.etmst_name, 700, cash, null) });
        }

        static PayMethod Pm(IActionTemplate act, string name)
        {
            // Queries all PayMethod rows and takes the first whose pmthd_name matches.
            return act.ListQuery("from PayMethod").Cast<PayMethod>().First(p => p.pmthd_name == name);
        }

        static ExtenDocument Ed(ExtenMaster m, ExtenType t, string num, string date, decimal price, decimal count, decimal money, decimal paid, PayMethod pm, Account a)
        {
            // The document name is the number plus 项目, and etdoc_levpay is money minus paid, e.g.
            // ED3 300 - 300 = 0.
            return new ExtenDocument { ExtenMaster = m, ExtenType = t, etdoc_num = num, etdoc_name = num + "项目", etdoc_date = date, etdoc_price = price,
                etdoc_count = count, etdoc_money = money, etdoc_alreadypay = paid, etdoc_levpay = money - paid, PayMethod = pm, Account = a };
        }

        static Singlepayment Spy(string num, string date, string fktype, int fkid, string fknum, string fkname, decimal money, PayMethod pm, Account a)
        {
            // spy_fktype tells which kind of master spy_fkid refers to; the master's number and
            // name are copied in beside the id.
            return new Singlepayment { spy_num = num, spy_date = date, spy_fktype = fktype, spy_fkid = fkid, spy_fknum = fknum, spy_fkname = fkname, spy_money = money, PayMethod = pm, Account = a };
        }

        static DepreciationFixAst Dpt(FixedAssets f, string num, string indate, string outdate, decimal daydown, decimal count, decimal alldown)
        {
            // Values are stored as given; alldown is not computed from daydown and count.
            return new DepreciationFixAst { FixedAssets = f, dptfa_num = num, dptfa_indate = indate, dptfa_outdate = outdate, dptfa_daydown = daydown, dptfa_count = count, dptfa_alldown = alldown };
        }

        static Otherexpenses Oe(Otexpstype t, string num, string date, decimal money, decimal paid, PayMethod pm, Account a, Supplier s)
        {
            // otexps_willpay is money minus paid, and the person field is the same for every row.
            return new Otherexpenses { Otexpstype = t, otexps_num = num, otexps_date = date, otexps_money = money, otexps_paied = paid,
                otexps_willpay = money - paid, otexps_men = "张三", PayMethod = pm, Account = a, Supplier = s };
        }
    }
}
