/*
 * Builds in-memory statistics for cost reports. It folds lists of financial, material, machine,
 * fixed-asset and labour documents into Hashtables and SortedLists keyed by supplier, account,
 * month and day. Callers first assign the document lists through the properties (including
 * Singlepaymentlist), then call one of the aggregation methods. Each method walks its lists, turns
 * every document date into a month key with getMonthFmt, and adds the amounts into three-slot or
 * seventeen-slot decimal arrays held in tables the caller passes in. The account and cash totals
 * are built in two matching layers, month and month-then-day, which setlevmoney then walks in key
 * order to write running balances into the third slot. Results are changed in place inside the
 * caller's tables, and getPeople keeps a per-instance cache of looked-up suppliers and
 * subcontractors in peoplehash.
 */
using System.Collections;
using System;
using Cost.Model.FixAssetsFctn;
using Cost.Model.MachineFctn;
using Cost.Model.MaterialFctn;
using Cost.Model.FinanceFctn;
using Cost.Model.Fctn;
using Cost.Model.ExtenFctn;
using Cost.Model.WorkerFctn;
using Cost.Model;
using Cost.IDAL;
using Cost.Factory;

namespace Cost.ModelFrm
{
    /// <summary>
    /// ItemView 的摘要说明。
    /// </summary>
    public class ItemView : ItemViewStat
	{
        /// <summary>
        /// Payment documents shared by the three supplier methods, AccountTotal and CaschTotal. The
        /// supplier methods scan the whole list and keep only entries whose spy_fkid equals the
        /// supplier's splr_id. It must be assigned before any of those methods runs, because a
        /// foreach over null throws NullReferenceException.
        /// </summary>
        private System.Collections.IList _singlepaymentlist;

        /// <summary>
        /// Plain accessor over _singlepaymentlist; the methods read the field and the property
        /// interchangeably, so setting either one feeds them all.
        /// </summary>
        public System.Collections.IList Singlepaymentlist
        {
            get { return _singlepaymentlist; }
            set { _singlepaymentlist = value; }
        }
        public ItemView()
		{
		}

        #region 暂定
        /// <summary>
        /// Opening-account records. AccountTotal uses them only to register their Account in
        /// accounthash, so an account with an opening record but no movements still appears there.
        /// </summary>
        public System.Collections.IList InitializeAccountList
        {
            get;
            set;
        }

        /// <summary>
        /// Deposit documents. AccountTotal books dtsp_money in the first slot of its arrays, while
        /// CaschTotal books it in the second.
        /// </summary>
        public System.Collections.IList DepositslipsList
        {
            get;
            set;
        }

        /// <summary>
        /// Slip documents. AccountTotal books spl_money in the second slot, while CaschTotal books
        /// it in the first.
        /// </summary>
        public System.Collections.IList SlipList
        {
            get;
            set;
        }

        /// <summary>
        /// Repayment documents. Both totals route srp_money by srp_rptype: the exact text "收款" goes
        /// to the first slot, and any other value goes to the second.
        /// </summary>
        public System.Collections.IList SinglerepayList
        {
            get;
            set;
        }

        /// <summary>
        /// Borrowing documents. Both totals route sbrw_money by sbrw_brwtype: the exact text "借入"
        /// goes to the first slot, and any other value goes to the second.
        /// </summary>
        public System.Collections.IList SingleborrowList
        {
            get;
            set;
        }

        /// <summary>
        /// Tax and fee documents. stf_money goes to the second slot in both totals and to slot 13
        /// in TotalProject.
        /// </summary>
        public System.Collections.IList SingletaxesfeesList
        {
            get;
            set;
        }

        /// <summary>
        /// otexps_paied feeds the second slot of the account and cash totals, and otexps_money
        /// feeds slot 12 of TotalProject. The supplier methods read each supplier's own
        /// Otherexpensess instead of this list.
        /// </summary>
        public System.Collections.IList OtherexpensesList
        {
            get;
            set;
        }

        /// <summary>
        /// Collections: sclct_money goes to the first slot in both totals and to slot 15 in
        /// TotalProject.
        /// </summary>
        public System.Collections.IList SinglecollectionList
        {
            get;
            set;
        }

        /// <summary>
        /// mtrrtf_paied goes to the first slot of the cash views, which raises the balance.
        /// mtrrtf_money goes to slot 9 of TotalProject and is subtracted in its cost total.
        /// </summary>
        public System.Collections.IList MaterialReturnFatherList
        {
            get;
            set;
        }

        /// <summary>
        /// mtrsgf_paied goes to the second slot of the cash views, and mtrsgf_money goes to slot 8
        /// of TotalProject.
        /// </summary>
        public System.Collections.IList MaterialStorageFatherList
        {
            get;
            set;
        }

        /// <summary>
        /// bwmcnf_paied goes to the second slot of the cash views, and bwmcnf_money goes to slot 11
        /// of TotalProject.
        /// </summary>
        public System.Collections.IList BrowMachineFatherList
        {
            get;
            set;
        }

        /// <summary>
        /// Read only by AccountTotal and CaschTotal, which use pcsfa_paied in the second slot.
        /// </summary>
        public System.Collections.IList PurchaseFixedAssetsList
        {
            get;
            set;
        }

        /// <summary>
        /// etdoc_alreadypay goes to the second slot of the cash views. TotalProject puts
        /// etdoc_money, net of the document's ExtenCharges, in slot 7.
        /// </summary>
        public System.Collections.IList ExtenDocumentList
        {
            get;
            set;
        }

        /// <summary>
        /// Wage advances: the second slot in CaschTotal, and slot 4 in TotalProject, where they are
        /// also subtracted from slot 6.
        /// </summary>
        public System.Collections.IList WorkerPayList
        {
            get;
            set;
        }

        /// <summary>
        /// CaschTotal uses the paid figure wkMsly_paidsly dated by wkMsly_paiddate. TotalProject
        /// uses the payable figure wkMsly_paysly dated by wkMsly_enddate.
        /// </summary>
        public System.Collections.IList WorkerMounthSalaryList
        {
            get;
            set;
        }

        /// <summary>
        /// Daily work records read only by TotalProject, where they are priced through the worker's
        /// day-salary ranges.
        /// </summary>
        public System.Collections.IList WorkerLoadList
        {
            get;
            set;
        }

        /// <summary>
        /// Worker charges read only by TotalProject: they go to slot 5 and are subtracted from slot
        /// 6.
        /// </summary>
        public System.Collections.IList WorkerChargeList
        {
            get;
            set;
        }

        /// <summary>
        /// Depreciation records read only by TotalProject, spread by day into slot 10.
        /// </summary>
        public System.Collections.IList DepreciationFixAstList
        {
            get;
            set;
        }

        /// <summary>
        /// Cache for getPeople, mapping a type string to a table of id string → looked-up object or
        /// null. It lives as long as this instance and nothing here clears it, so a record changed
        /// in the database is not re-read by the same ItemView.
        /// </summary>
        Hashtable peoplehash = new Hashtable();
        #endregion

        #region 供应商统计
        /// <summary>
        /// 先行供应商支付情况统计
        /// </summary>
        /// <param name="spl"></param>
        /// <param name="monthdv"></param>
        /// <param name="monthsp"></param>
        public void HashMonthdv(Supplier spl, Hashtable monthdv,Hashtable monthsp)
        {
            #region FixedAssets

            // Month-keyed supplier statistics. monthdv maps a month key to [amount, paid, still to
            // pay] summed over every supplier passed in across calls. monthsp maps the same key to
            // a table of supplier id → the same three sums for that supplier alone. Both tables
            // gain a month key in the same step, so monthsp[fmtdate] is read without a check
            // whenever monthdv already has the month. Example: a purchase of 500 with 200 paid and
            // 300 outstanding, plus a storage of 100 fully paid in the same month, gives
            // monthdv[month] = [600, 300, 300].
            IList list = spl.PurchaseFixedAssetss;
            foreach (PurchaseFixedAssets fa in list)
            {
                string fmtdate = getMonthFmt(fa.pcsfa_date);
                if (monthdv.ContainsKey(fmtdate))
                {
                    // Every value placed in monthdv is a decimal[3], so the cast cannot give null
                    // here and the month total is updated in place.
                    decimal[] ary = monthdv[fmtdate] as decimal[];
                    decimal money = fa.pcsfa_money;
                    decimal paied = fa.pcsfa_paied;
                    decimal willpay = fa.pcsfa_willpay;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                    // addSpl creates the supplier's entry if this month has none yet for it. It
                    // receives a fresh params array built from the three values, so the supplier
                    // entry never shares an array with the month total.
                    addSpl(monthsp[fmtdate] as Hashtable, spl, money, paied, willpay);
                }
                else
                {
                    // First document for this month. The month total and the supplier entry start
                    // from the same values, but the supplier entry is a Clone, so later additions
                    // to one do not show up in the other.
                    decimal[] ary = new decimal[3] { fa.pcsfa_money, fa.pcsfa_paied, fa.pcsfa_willpay };
                    monthdv.Add(fmtdate, ary);
                    Hashtable splmny = new Hashtable();
                    splmny.Add(spl.splr_id, ary.Clone());
                    monthsp.Add(fmtdate, splmny);
                }
            }
            #endregion

            #region BrowMachine

            // The same add-or-create pattern repeats for each document kind, with the same three
            // slots in the same order.
            list = spl.BrowMachineFathers;
            foreach (BrowMachineFather bwm in list)
            {
                string fmtdate = getMonthFmt(bwm.bwmcnf_date);
                if (monthdv.ContainsKey(fmtdate))
                {
                    decimal[] ary = monthdv[fmtdate] as decimal[];
                    decimal money = bwm.bwmcnf_money;
                    decimal paied = bwm.bwmcnf_paied;
                    decimal willpay = bwm.bwmcnf_willpay;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                    addSpl(monthsp[fmtdate] as Hashtable, spl, money, paied, willpay);
                }
                else
                {
                    decimal[] ary = new decimal[3] { bwm.bwmcnf_money, bwm.bwmcnf_paied, bwm.bwmcnf_willpay };
                    monthdv.Add(fmtdate, ary);
                    Hashtable splmny = new Hashtable();
                    splmny.Add(spl.splr_id, ary.Clone());
                    monthsp.Add(fmtdate, splmny);
                }
            }
            #endregion

            #region MaterialReturnFather

            list = spl.MaterialReturnFathers;
            foreach (MaterialReturnFather bwm in list)
            {
                string fmtdate = getMonthFmt(bwm.mtrrtf_date);
                if (monthdv.ContainsKey(fmtdate))
                {
                    decimal[] ary = monthdv[fmtdate] as decimal[];
                    // Returns are negated so they lower all three sums. A return of 80 with 80
                    // paid moves the month from [600, 300, 300] to [520, 220, 300].
                    decimal money = bwm.mtrrtf_money * -1;
                    decimal paied = bwm.mtrrtf_paied * -1;
                    decimal willpay = bwm.mtrrtf_willpay * -1;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                    addSpl(monthsp[fmtdate] as Hashtable, spl, money, paied, willpay);
                }
                else
                {
                    decimal[] ary = new decimal[3] { bwm.mtrrtf_money * -1, bwm.mtrrtf_paied * -1, bwm.mtrrtf_willpay * -1 };
                    monthdv.Add(fmtdate, ary);
                    Hashtable splmny = new Hashtable();
                    splmny.Add(spl.splr_id, ary.Clone());
                    monthsp.Add(fmtdate, splmny);
                }
            }
            #endregion

            #region MaterialStorageFather

            list = spl.MaterialStorageFathers;
            foreach (MaterialStorageFather bwm in list)
            {
                string fmtdate = getMonthFmt(bwm.mtrsgf_date);
                if (monthdv.ContainsKey(fmtdate))
                {
                    decimal[] ary = monthdv[fmtdate] as decimal[];
                    decimal money = bwm.mtrsgf_money;
                    decimal paied = bwm.mtrsgf_paied;
                    decimal willpay = bwm.mtrsgf_willpay;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                    addSpl(monthsp[fmtdate] as Hashtable, spl, money, paied, willpay);
                }
                else
                {
                    decimal[] ary = new decimal[3] { bwm.mtrsgf_money, bwm.mtrsgf_paied, bwm.mtrsgf_willpay };
                    monthdv.Add(fmtdate, ary);
                    Hashtable splmny = new Hashtable();
                    splmny.Add(spl.splr_id, ary.Clone());
                    monthsp.Add(fmtdate, splmny);
                }
            }
            #endregion

            #region  Singlepayment

            // Payments come from the shared _singlepaymentlist rather than from the supplier, and
            // only those whose spy_fkid matches this supplier count.
            foreach (Singlepayment spy in _singlepaymentlist)
            {
                if (spl.splr_id == spy.spy_fkid)
                {
                    string fmtdate = getMonthFmt(spy.spy_date);
                    if (monthdv.ContainsKey(fmtdate))
                    {
                        decimal[] ary = monthdv[fmtdate] as decimal[];
                        // A payment adds nothing to the amount, raises paid and lowers the
                        // outstanding sum by the same value. Paying 150 turns [600, 300, 300] into
                        // [600, 450, 150].
                        decimal money = 0;
                        decimal paied = spy.spy_money;
                        decimal willpay = paied * -1;
                        ary[0] += money; ary[1] += paied; ary[2] += willpay;
                        addSpl(monthsp[fmtdate] as Hashtable, spl, money, paied, willpay);
                    }
                    else
                    {
                        decimal[] ary = new decimal[3] { 0,spy.spy_money, spy.spy_money * -1 };
                        monthdv.Add(fmtdate, ary);
                        Hashtable splmny = new Hashtable();
                        splmny.Add(spl.splr_id, ary.Clone());
                        monthsp.Add(fmtdate, splmny);
                    }
                }
            }
            #endregion

            #region OtherexpensesList

            // Unlike payments, other expenses carry their own amount, paid and outstanding
            // figures, which are added unchanged.
            list = spl.Otherexpensess;
            foreach (Otherexpenses spy in list)
            {
                string fmtdate = getMonthFmt(spy.otexps_date);
                if (monthdv.ContainsKey(fmtdate))
                {
                    decimal[] ary = monthdv[fmtdate] as decimal[];
                    decimal money = spy.otexps_money;
                    decimal paied = spy.otexps_paied;
                    decimal willpay = spy.otexps_willpay;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                    addSpl(monthsp[fmtdate] as Hashtable, spl, money, paied, willpay);
                }
                else
                {
                    decimal[] ary = new decimal[3] { spy.otexps_money, spy.otexps_paied, spy.otexps_willpay };
                    monthdv.Add(fmtdate, ary);
                    Hashtable splmny = new Hashtable();
                    splmny.Add(spl.splr_id, ary.Clone());
                    monthsp.Add(fmtdate, splmny);
                }
            }
            #endregion
        }

        /// <summary>
        /// 供应商的金额统计方法
        /// </summary>
        /// <param name="spl"></param>
        public void SetSupMoney(Supplier spl, Hashtable monyhsh)
        {
            #region PurchaseFixedAssetss

            // Uses the same sources and signs as HashMonthdv, but every document of the supplier
            // collapses into one [amount, paid, still to pay] entry keyed by splr_id in monyhsh,
            // whatever its month. The first document found creates the entry. Later ones add to it
            // in place, including documents from repeated calls for the same supplier.
            IList list = spl.PurchaseFixedAssetss;
            foreach (PurchaseFixedAssets fa in list)
            {
                if (monyhsh.ContainsKey(spl.splr_id))
                {
                    decimal[] ary = monyhsh[spl.splr_id] as decimal[];
                    decimal money = fa.pcsfa_money;
                    decimal paied = fa.pcsfa_paied;
                    decimal willpay = fa.pcsfa_willpay;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                }
                else
                {
                    decimal[] ary = new decimal[3] { fa.pcsfa_money, fa.pcsfa_paied, fa.pcsfa_willpay };
                    // Stored without a Clone, since no second table shares this array.
                    monyhsh.Add(spl.splr_id, ary);
                }
            }
            #endregion

            #region BrowMachineFathers

            // Dates are not read in this method; only the amounts matter for the supplier's
            // overall entry.
            list = spl.BrowMachineFathers;
            foreach (BrowMachineFather bwm in list)
            {
                if (monyhsh.ContainsKey(spl.splr_id))
                {
                    decimal[] ary = monyhsh[spl.splr_id] as decimal[];
                    decimal money = bwm.bwmcnf_money;
                    decimal paied = bwm.bwmcnf_paied;
                    decimal willpay = bwm.bwmcnf_willpay;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                }
                else
                {
                    decimal[] ary = new decimal[3] { bwm.bwmcnf_money, bwm.bwmcnf_paied, bwm.bwmcnf_willpay };
                    monyhsh.Add(spl.splr_id, ary);
                }
            }
            #endregion

            #region MaterialReturnFather

            list = spl.MaterialReturnFathers;
            foreach (MaterialReturnFather bwm in list)
            {
                if (monyhsh.ContainsKey(spl.splr_id))
                {
                    decimal[] ary = monyhsh[spl.splr_id] as decimal[];
                    decimal money = bwm.mtrrtf_money * -1;
                    decimal paied = bwm.mtrrtf_paied * -1;
                    decimal willpay = bwm.mtrrtf_willpay * -1;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                }
                else
                {
                    decimal[] ary = new decimal[3] { bwm.mtrrtf_money * -1, bwm.mtrrtf_paied * -1, bwm.mtrrtf_willpay * -1 };
                    monyhsh.Add(spl.splr_id, ary);
                }
            }
            #endregion

            #region MaterialStorageFather

            list = spl.MaterialStorageFathers;
            foreach (MaterialStorageFather bwm in list)
            {
                if (monyhsh.ContainsKey(spl.splr_id))
                {
                    decimal[] ary = monyhsh[spl.splr_id] as decimal[];
                    decimal money = bwm.mtrsgf_money;
                    decimal paied = bwm.mtrsgf_paied;
                    decimal willpay = bwm.mtrsgf_willpay;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                }
                else
                {
                    decimal[] ary = new decimal[3] { bwm.mtrsgf_money, bwm.mtrsgf_paied, bwm.mtrsgf_willpay };
                    monyhsh.Add(spl.splr_id, ary);
                }
            }
            #endregion

            #region 

            // Same filter and sign rule as in HashMonthdv: each matching payment adds [0, amount,
            // −amount].
            foreach (Singlepayment spy in _singlepaymentlist)
            {
                if (spl.splr_id == spy.spy_fkid)
                {
                    string fmtdate = getMonthFmt(spy.spy_date);
                    if (monyhsh.ContainsKey(spl.splr_id))
                    {
                        decimal[] ary = monyhsh[spl.splr_id] as decimal[];
                        decimal money = 0;
                        decimal paied = spy.spy_money;
                        decimal willpay = paied * -1;
                        ary[0] += money; ary[1] += paied; ary[2] += willpay;
                    }
                    else
                    {
                        decimal[] ary = new decimal[3] { 0, spy.spy_money, spy.spy_money * -1 };
                        monyhsh.Add(spl.splr_id, ary);
                    }
                }
            }
            #endregion

            #region Otherexpenses

            list = spl.Otherexpensess;
            foreach (Otherexpenses spy in list)
            {
                string fmtdate = getMonthFmt(spy.otexps_date);
                if (monyhsh.ContainsKey(spl.splr_id))
                {
                    decimal[] ary = monyhsh[spl.splr_id] as decimal[];
                    decimal money = spy.otexps_money;
                    decimal paied = spy.otexps_paied;
                    decimal willpay = spy.otexps_willpay;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                }
                else
                {
                    decimal[] ary = new decimal[3] { spy.otexps_money, spy.otexps_paied, spy.otexps_willpay };
                    monyhsh.Add(spl.splr_id, ary);
                }
            }
            #endregion
        }

        public void SetSupMonthMoney(Supplier spl,Hashtable splhash, Hashtable splmonth)
        {
            #region FixedAssets

            // Per-supplier totals with a month breakdown. splhash maps splr_id to the supplier's
            // overall [amount, paid, still to pay]. splmonth maps splr_id to a table of month key
            // → the same sums for that month. Both tables receive the supplier key together, so
            // splmonth[spl.splr_id] exists whenever splhash has the supplier.
            IList list = spl.PurchaseFixedAssetss;
            foreach (PurchaseFixedAssets fa in list)
            {
                string fmtdate = getMonthFmt(fa.pcsfa_date);
                if (splhash.ContainsKey(spl.splr_id))
                {
                    decimal[] ary = splhash[spl.splr_id] as decimal[];
                    decimal money = fa.pcsfa_money;
                    decimal paied = fa.pcsfa_paied;
                    decimal willpay = fa.pcsfa_willpay;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                    // addMmony adds into the supplier's existing month entry, or creates one from
                    // the fresh params array, so the supplier total and the month entries never
                    // share arrays.
                    addMmony(splmonth[spl.splr_id] as Hashtable, fmtdate, money, paied, willpay);
                }
                else
                {
                    decimal[] ary = new decimal[3] { fa.pcsfa_money, fa.pcsfa_paied, fa.pcsfa_willpay};
                    splhash.Add(spl.splr_id, ary);
                    Hashtable mnyhsh = new Hashtable();
                    // The Clone keeps the first month's entry separate from the supplier total,
                    // which keeps growing as later documents arrive.
                    mnyhsh.Add(fmtdate, ary.Clone());
                    splmonth.Add(spl.splr_id, mnyhsh);
                }
            }
            #endregion

            #region BrowMachine

            list = spl.BrowMachineFathers;
            foreach (BrowMachineFather bwm in list)
            {
                string fmtdate = getMonthFmt(bwm.bwmcnf_date);
                if (splhash.ContainsKey(spl.splr_id))
                {
                    decimal[] ary = splhash[spl.splr_id] as decimal[];
                    decimal money = bwm.bwmcnf_money;
                    decimal paied = bwm.bwmcnf_paied;
                    decimal willpay = bwm.bwmcnf_willpay;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                    addMmony(splmonth[spl.splr_id] as Hashtable, fmtdate, money, paied, willpay);
                }
                else
                {
                    decimal[] ary = new decimal[3] { bwm.bwmcnf_money, bwm.bwmcnf_paied, bwm.bwmcnf_willpay };
                    splhash.Add(spl.splr_id, ary);
                    Hashtable mnyhsh = new Hashtable();
                    mnyhsh.Add(fmtdate, ary.Clone());
                    splmonth.Add(spl.splr_id, mnyhsh);
                }
            }
            #endregion

            #region MaterialReturnFather

            list = spl.MaterialReturnFathers;
            foreach (MaterialReturnFather bwm in list)
            {
                string fmtdate = getMonthFmt(bwm.mtrrtf_date);
                if (splhash.ContainsKey(spl.splr_id))
                {
                    decimal[] ary = splhash[spl.splr_id] as decimal[];
                    decimal money = bwm.mtrrtf_money * -1;
                    decimal paied = bwm.mtrrtf_paied * -1;
                    decimal willpay = bwm.mtrrtf_willpay * -1;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                    addMmony(splmonth[spl.splr_id] as Hashtable, fmtdate, money, paied, willpay);
                }
                else
                {
                    decimal[] ary = new decimal[3] { bwm.mtrrtf_money * -1, bwm.mtrrtf_paied * -1, bwm.mtrrtf_willpay * -1 };
                    splhash.Add(spl.splr_id, ary);
                    Hashtable mnyhsh = new Hashtable();
                    mnyhsh.Add(fmtdate, ary.Clone());
                    splmonth.Add(spl.splr_id, mnyhsh);
                }
            }
            #endregion

            #region MaterialStorageFather

            list = spl.MaterialStorageFathers;
            foreach (MaterialStorageFather bwm in list)
            {
                string fmtdate = getMonthFmt(bwm.mtrsgf_date);
                if (splhash.ContainsKey(spl.splr_id))
                {
                    decimal[] ary = splhash[spl.splr_id] as decimal[];
                    decimal money = bwm.mtrsgf_money;
                    decimal paied = bwm.mtrsgf_paied;
                    decimal willpay = bwm.mtrsgf_willpay;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                    addMmony(splmonth[spl.splr_id] as Hashtable, fmtdate, money, paied, willpay);
                }
                else
                {
                    decimal[] ary = new decimal[3] { bwm.mtrsgf_money, bwm.mtrsgf_paied, bwm.mtrsgf_willpay };
                    splhash.Add(spl.splr_id, ary);
                    Hashtable mnyhsh = new Hashtable();
                    mnyhsh.Add(fmtdate, ary.Clone());
                    splmonth.Add(spl.splr_id, mnyhsh);
                }
            }
            #endregion

            #region  Singlepayment

            // A payment of 150 adds [0, 150, −150] both to the supplier total and to the payment's
            // month.
            foreach (Singlepayment spy in _singlepaymentlist)
            {
                if (spl.splr_id == spy.spy_fkid)
                {
                    string fmtdate = getMonthFmt(spy.spy_date);
                    if (splhash.ContainsKey(spl.splr_id))
                    {
                        decimal[] ary = splhash[spl.splr_id] as decimal[];
                        decimal money = 0;
                        decimal paied = spy.spy_money;
                        decimal willpay = paied * -1;
                        ary[0] += money; ary[1] += paied; ary[2] += willpay;
                        addMmony(splmonth[spl.splr_id] as Hashtable, fmtdate, money, paied, willpay);
                    }
                    else
                    {
                        decimal[] ary = new decimal[3] { 0, spy.spy_money, spy.spy_money * -1 };
                        splhash.Add(spl.splr_id, ary);
                        Hashtable mnyhsh = new Hashtable();
                        mnyhsh.Add(fmtdate, ary.Clone());
                        splmonth.Add(spl.splr_id, mnyhsh);
                    }
                }
            }
            #endregion

            #region OtherexpensesList

            list = spl.Otherexpensess;
            foreach (Otherexpenses spy in list)
            {
                string fmtdate = getMonthFmt(spy.otexps_date);
                if (splhash.ContainsKey(spl.splr_id))
                {
                    decimal[] ary = splhash[spl.splr_id] as decimal[];
                    decimal money = spy.otexps_money;
                    decimal paied = spy.otexps_paied;
                    decimal willpay = spy.otexps_willpay;
                    ary[0] += money; ary[1] += paied; ary[2] += willpay;
                    addMmony(splmonth[spl.splr_id] as Hashtable, fmtdate, money, paied, willpay);
                }
                else
                {
                    decimal[] ary = new decimal[3] { spy.otexps_money, spy.otexps_paied, spy.otexps_willpay };
                    splhash.Add(spl.splr_id, ary);
                    Hashtable mnyhsh = new Hashtable();
                    mnyhsh.Add(fmtdate, ary.Clone());
                    splmonth.Add(spl.splr_id, mnyhsh);
                }
            }
            #endregion
        }
        

        #endregion

        /// <summary>
        /// Builds per-account cash tables. grid1hash maps acnt_id to a SortedList of month →
        /// [first, second, balance]. grid2hash maps acnt_id to a SortedList of month → a SortedList
        /// of date → the same three slots. accounthash collects the Account objects seen. Each
        /// document goes to addgrid1hash and addgrid2hash with the same account, month and date, so
        /// setlevmoney always finds a day table under every month row. Amounts passed as (x, 0)
        /// land in the first slot and (0, x) in the second. The balance is worked out only at the
        /// end.
        /// </summary>
        public void AccountTotal(Hashtable grid1hash, Hashtable grid2hash,Hashtable accounthash)
        {
            // Both grids start empty, so every call rebuilds them from the current lists.
            grid1hash.Clear();
            grid2hash.Clear();
            #region ExtenDocument

            // Every list property read here must be non-null, because a foreach over null throws
            // NullReferenceException.
            IList list = ExtenDocumentList;
            foreach (ExtenDocument spy in list)
            {   
                // The Account is read for its acnt_id inside addgrid1hash and addgrid2hash, so
                // each document needs one.
                Account act = spy.Account;
                string date = spy.etdoc_date;

                string month = getMonthFmt(date);
                //grid1
                addgrid1hash(grid1hash, accounthash, act, month, date, 0, spy.etdoc_alreadypay);
                //grid2
                addgrid2hash(grid2hash, act, month, date, 0, spy.etdoc_alreadypay);
            }
            #endregion

            #region  PurchaseFixedAssetsList
            list = PurchaseFixedAssetsList;
            foreach (PurchaseFixedAssets spy in list)
            {
                Account act = spy.Account;
                string date = spy.pcsfa_date;

                // Only the paid part of a purchase enters the cash view; its full amount and
                // outstanding part never touch account balances.
                string month = getMonthFmt(date);
                //grid1
                addgrid1hash(grid1hash, accounthash, act, month, date, 0, spy.pcsfa_paied);
                //grid2
                addgrid2hash(grid2hash, act, month, date, 0, spy.pcsfa_paied);
            }
            #endregion

            #region BrowMachineFatherList
            list = BrowMachineFatherList;
            foreach (BrowMachineFather spy in list)
            {
                Account act = spy.Account;
                string date = spy.bwmcnf_date;

                string month = getMonthFmt(date);
                //grid1
                addgrid1hash(grid1hash, accounthash, act, month, date, 0, spy.bwmcnf_paied);
                //grid2
                addgrid2hash(grid2hash, act, month, date, 0, spy.bwmcnf_paied);
            }
            #endregion

            #region MaterialStorageFatherList
            list = MaterialStorageFatherList;
            foreach (MaterialStorageFather spy in list)
            {
                Account act = spy.Account;
                string date = spy.mtrsgf_date;

                string month = getMonthFmt(date);
                //grid1
                addgrid1hash(grid1hash, accounthash, act, month, date, 0, spy.mtrsgf_paied);
                //grid2
                addgrid2hash(grid2hash, act, month, date, 0, spy.mtrsgf_paied);
            }
            #endregion

            #region MaterialReturnFatherList
            list = MaterialReturnFatherList;
            foreach (MaterialReturnFather spy in list)
            {
                Account act = spy.Account;
                string date = spy.mtrrtf_date;

                // Returns are booked as (paid, 0), the opposite slot from purchases, so they raise
                // the account's running balance.
                string month = getMonthFmt(date);
                //grid1
                addgrid1hash(grid1hash, accounthash, act, month, date, spy.mtrrtf_paied, 0);
                //grid2
                addgrid2hash(grid2hash, act, month, date, spy.mtrrtf_paied, 0);
            }
            #endregion

            #region SinglepaymentList

            list = Singlepaymentlist;
            foreach (Singlepayment spy in list)
            {
                Account act = spy.Account;
                string date = spy.spy_date;

                string month = getMonthFmt(date);
                //grid1
                addgrid1hash(grid1hash, accounthash, act, month, date, 0, spy.spy_money);
                //grid2
                addgrid2hash(grid2hash, act, month, date, 0, spy.spy_money);
            }
            #endregion

            #region SinglecollectionList

            list = SinglecollectionList;
            foreach (Singlecollection spy in list)
            {
                Account act = spy.Account;
                string date = spy.sclct_date;

                // Collections are booked as (money, 0) and raise the balance.
                string month = getMonthFmt(date);
                //grid1
                addgrid1hash(grid1hash, accounthash, act, month, date, spy.sclct_money, 0);
                //grid2
                addgrid2hash(grid2hash, act, month, date, spy.sclct_money, 0);
            }
            #endregion

            #region OtherexpensesList

            list = OtherexpensesList;
            foreach (Otherexpenses spy in list)
            {
                Account act = spy.Account;
                string date = spy.otexps_date;

                string month = getMonthFmt(date);
                //grid1
                addgrid1hash(grid1hash, accounthash, act, month, date, 0, spy.otexps_paied);
                //grid2
                addgrid2hash(grid2hash, act, month, date, 0, spy.otexps_paied);
            }
            #endregion

            #region SingletaxesfeesList

            list = SingletaxesfeesList;
            foreach (Singletaxesfees spy in list)
            {
                Account act = spy.Account;
                string date = spy.stf_date;

                string month = getMonthFmt(date);
                //grid1
                addgrid1hash(grid1hash, accounthash, act, month, date, 0, spy.stf_money);
                //grid2
                addgrid2hash(grid2hash, act, month, date, 0, spy.stf_money);
            }
            #endregion

            #region SingleborrowList

            list = SingleborrowList;
            foreach (Singleborrow spy in list)
            {
                Account act = spy.Account;
                string date = spy.sbrw_date;

                string month = getMonthFmt(date);
                // Only the exact string "借入" goes to the first slot. Any other sbrw_brwtype,
                // including null or empty, is booked in the second.
                if (spy.sbrw_brwtype == "借入")
                {
                    //grid1
                    addgrid1hash(grid1hash, accounthash, act, month, date, spy.sbrw_money, 0);
                    //grid2
                    addgrid2hash(grid2hash, act, month, date, spy.sbrw_money, 0);
                }
                else
                {
                    //grid1
                    addgrid1hash(grid1hash, accounthash, act, month, date, 0, spy.sbrw_money);
                    //grid2
                    addgrid2hash(grid2hash, act, month, date, 0, spy.sbrw_money);
                }
            }
            #endregion

            #region SinglerepayList

            list = SinglerepayList;
            foreach (Singlerepay spy in list)
            {
                Account act = spy.Account;
                string date = spy.srp_date;

                string month = getMonthFmt(date);
                // Only the exact string "收款" goes to the first slot; every other srp_rptype is
                // booked in the second.
                if (spy.srp_rptype == "收款")
                {
                    //grid1
                    addgrid1hash(grid1hash, accounthash, act, month, date, spy.srp_money, 0);
                    //grid2
                    addgrid2hash(grid2hash, act, month, date, spy.srp_money, 0);
                }
                else
                {
                    //grid1
                    addgrid1hash(grid1hash, accounthash, act, month, date, 0, spy.srp_money);
                    //grid2
                    addgrid2hash(grid2hash, act, month, date, 0, spy.srp_money);
                }
            }
            #endregion

            #region SlipList

            list = SlipList;
            foreach (Slip spy in list)
            {
                Account act = spy.Account;
                string date = spy.slp_date;

                string month = getMonthFmt(date);
                //grid1
                addgrid1hash(grid1hash, accounthash, act, month, date, 0, spy.spl_money);
                //grid2
                addgrid2hash(grid2hash, act, month, date, 0, spy.spl_money);
            }
            #endregion

            #region DepositslipsList

            list = DepositslipsList;
            foreach (Depositslips spy in list)
            {
                Account act = spy.Account;
                string date = spy.dtsp_date;

                // Deposits are booked as (money, 0) in this method.
                string month = getMonthFmt(date);
                //grid1
                addgrid1hash(grid1hash, accounthash, act, month, date, spy.dtsp_money, 0);
                //grid2
                addgrid2hash(grid2hash, act, month, date, spy.dtsp_money, 0);
            }
            #endregion

            #region 期初账户信息

            // Runs after all movements, so accounts that addgrid1hash already registered are
            // skipped by the ContainsKey check. An account with only an opening record ends up in
            // accounthash with no rows in either grid.
            foreach (InitializeAccount ia in InitializeAccountList)
            {
                Account act = ia.Account;
                if (!accounthash.ContainsKey(act.acnt_id))
                {
                    accounthash.Add(act.acnt_id, act);
                }
            }

            #endregion

            // Balances are computed only after everything has been summed, because each running
            // balance depends on the complete month and day totals in key order.
            setlevmoney(grid1hash, grid2hash);
        }


        /// <summary>
        /// Cash totals for all accounts together. grid1hash becomes month → [first, second,
        /// balance] and grid2hash becomes month → SortedList of date → the same slots. It reads the
        /// same lists as AccountTotal plus WorkerPayList and WorkerMounthSalaryList, ignores
        /// Account, and does not read InitializeAccountList. Month order, and so the running
        /// balance, follows whatever comparer the caller gave grid1hash. Day tables are created
        /// with CompareFactory.SortDateCompare.
        /// </summary>
        public void CaschTotal(System.Collections.SortedList grid1hash, System.Collections.SortedList grid2hash)
        {
            grid1hash.Clear();
            grid2hash.Clear();

            #region ExtenDocument

            IList list = ExtenDocumentList;
            foreach (ExtenDocument spy in list)
            {
                string date = spy.etdoc_date;
                string month = getMonthFmt(date);
                //grid1
                addgrid1sorthash(grid1hash, month, date , 0, spy.etdoc_alreadypay);
                //grid2
                addgrid2sorthash(grid2hash, month, date , 0, spy.etdoc_alreadypay);
            }
            #endregion

            #region  PurchaseFixedAssetsList
            list = PurchaseFixedAssetsList;
            foreach (PurchaseFixedAssets spy in list)
            {
                // As in AccountTotal, only the paid part of each purchase is counted.
                string date = spy.pcsfa_date;
                string month = getMonthFmt(date);
                //grid1
                addgrid1sorthash(grid1hash, month, date, 0, spy.pcsfa_paied);
                //grid2
                addgrid2sorthash(grid2hash, month, date, 0, spy.pcsfa_paied);
            }
            #endregion

            #region BrowMachineFatherList
            list = BrowMachineFatherList;
            foreach (BrowMachineFather spy in list)
            {
                string date = spy.bwmcnf_date;
                string month = getMonthFmt(date);
                //grid1
                addgrid1sorthash(grid1hash, month, date, 0, spy.bwmcnf_paied);
                //grid2
                addgrid2sorthash(grid2hash, month, date, 0, spy.bwmcnf_paied);
            }
            #endregion

            #region MaterialStorageFatherList
            list = MaterialStorageFatherList;
            foreach (MaterialStorageFather spy in list)
            {
                string date = spy.mtrsgf_date;
                string month = getMonthFmt(date);
                //grid1
                addgrid1sorthash(grid1hash, month, date, 0, spy.mtrsgf_paied);
                //grid2
                addgrid2sorthash(grid2hash, month, date, 0, spy.mtrsgf_paied);
            }
            #endregion

            #region MaterialReturnFatherList
            list = MaterialReturnFatherList;
            foreach (MaterialReturnFather spy in list)
            {
                string date = spy.mtrrtf_date;
                string month = getMonthFmt(date);
                //grid1
                addgrid1sorthash(grid1hash, month, date, spy.mtrrtf_paied, 0);
                //grid2
                addgrid2sorthash(grid2hash, month, date, spy.mtrrtf_paied, 0);
            }
            #endregion


            #region SinglepaymentList

            list = Singlepaymentlist;
            foreach (Singlepayment spy in list)
            {
                string date = spy.spy_date;
                string month = getMonthFmt(date);
                //grid1
                addgrid1sorthash(grid1hash, month, date, 0, spy.spy_money);
                //grid2
                addgrid2sorthash(grid2hash, month, date, 0, spy.spy_money);

            }
            #endregion

            #region SinglecollectionList

            list = SinglecollectionList;
            foreach (Singlecollection spy in list)
            {
                string date = spy.sclct_date;
                string month = getMonthFmt(date);
                //grid1
                addgrid1sorthash(grid1hash, month, date, spy.sclct_money, 0);
                //grid2
                addgrid2sorthash(grid2hash, month, date, spy.sclct_money, 0);
            }
            #endregion

            #region OtherexpensesList

            list = OtherexpensesList;
            foreach (Otherexpenses spy in list)
            {
                string date = spy.otexps_date;
                string month = getMonthFmt(date);
                //grid1
                addgrid1sorthash(grid1hash, month, date, 0, spy.otexps_paied);
                //grid2
                addgrid2sorthash(grid2hash, month, date, 0, spy.otexps_paied);
            }
            #endregion

            #region SingletaxesfeesList

            list = SingletaxesfeesList;
            foreach (Singletaxesfees spy in list)
            {
                string date = spy.stf_date;
                string month = getMonthFmt(date);
                //grid1
                addgrid1sorthash(grid1hash, month, date, 0, spy.stf_money);
                //grid2
                addgrid2sorthash(grid2hash, month, date, 0, spy.stf_money);
            }
            #endregion

            #region SingleborrowList

            list = SingleborrowList;
            foreach (Singleborrow spy in list)
            {
                 string date = spy.sbrw_date;
                string month = getMonthFmt(date);
                if (spy.sbrw_brwtype == "借入")
                {
                    //grid1
                    addgrid1sorthash(grid1hash, month, date, spy.sbrw_money, 0);
                    //grid2
                    addgrid2sorthash(grid2hash, month, date, spy.sbrw_money, 0);
                }
                else
                {
                    //grid1
                    addgrid1sorthash(grid1hash, month, date, 0, spy.sbrw_money);
                    //grid2
                    addgrid2sorthash(grid2hash, month, date, 0, spy.sbrw_money);
                }
            }
            #endregion

            #region SinglerepayList

            list = SinglerepayList;
            foreach (Singlerepay spy in list)
            {
                 string date = spy.srp_date;
                string month = getMonthFmt(date);
                if (spy.srp_rptype == "收款")
                {
                    //grid1
                    addgrid1sorthash(grid1hash, month, date, spy.srp_money, 0);
                    //grid2
                    addgrid2sorthash(grid2hash, month, date, spy.srp_money, 0);
                }
                else
                {
                    //grid1
                    addgrid1sorthash(grid1hash, month, date, 0, spy.srp_money);
                    //grid2
                    addgrid2sorthash(grid2hash, month, date, 0, spy.srp_money);
                }
            }
            #endregion

            #region SlipList
            list = SlipList;
            foreach (Slip spy in list)
            {
                // Slip amounts go to the first slot in this method.
                string date = spy.slp_date;
                string month = getMonthFmt(date);
                //grid1
                addgrid1sorthash(grid1hash, month, date, spy.spl_money, 0);
                //grid2
                addgrid2sorthash(grid2hash, month, date, spy.spl_money, 0);
            }
            #endregion

            #region DepositslipsList
            list = DepositslipsList;
            foreach (Depositslips spy in list)
            {
                // Deposit amounts go to the second slot in this method.
                string date = spy.dtsp_date;
                string month = getMonthFmt(date);
                //grid1
                addgrid1sorthash(grid1hash, month, date, 0, spy.dtsp_money);
                //grid2
                addgrid2sorthash(grid2hash, month, date, 0, spy.dtsp_money);
            }
            #endregion

            #region 工资借支
            list = WorkerPayList;
            foreach (WorkerPay spy in list)
            {
                // Wage advances count as outgoing cash on their wkpay_date.
                string date = spy.wkpay_date;
                string month = getMonthFmt(date);
                //grid1
                addgrid1sorthash(grid1hash, month, date, 0, spy.wkpay_money);
                //grid2
                addgrid2sorthash(grid2hash, month, date, 0, spy.wkpay_money);
            }
            #endregion

            #region 工资支付
            list = WorkerMounthSalaryList;
            foreach (WorkerMounthSalary spy in list)
            {
                // Salary payments are dated by wkMsly_paiddate and use the paid amount
                // wkMsly_paidsly, not the payable wkMsly_paysly that TotalProject uses.
                string date = spy.wkMsly_paiddate;
                string month = getMonthFmt(date);
                //grid1
                addgrid1sorthash(grid1hash, month, date, 0, spy.wkMsly_paidsly);
                //grid2
                addgrid2sorthash(grid2hash, month, date, 0, spy.wkMsly_paidsly);
            }
            #endregion


            // Resolves to the SortedList overload, which keeps one running balance across all
            // months instead of one per account.
            setlevmoney(grid1hash, grid2hash);
        }

        /// <summary>
        /// 获得月度格式
        /// </summary>
        /// <param name="datestr"></param>
        /// <returns></returns>
        public string getMonthFmt(string datestr)
        {
            // Any string containing "-" is parsed with DateTime.Parse under the current culture
            // and reformatted, so a yyyy-MM-dd value becomes its yyyy-MM month. A null string
            // throws NullReferenceException from IndexOf. A dashed string that DateTime.Parse
            // cannot read throws FormatException, which stops the whole aggregation.
            if (datestr.IndexOf("-") != -1)
            {
                return DateTime.Parse(datestr).ToString("yyyy-MM");
            }
            else
            {
                // Values with no dash pass through unchanged, so they group only with keys written
                // exactly the same way.
                return datestr;
            }
        }

        /// <summary>
        /// 往供应商金额的hash 表中添加顺序的数值
        /// </summary>
        /// <param name="spmny"></param>
        /// <param name="spl"></param>
        /// <param name="money"></param>
        private void addSpl(Hashtable spmny, Supplier spl, params decimal[] money)
        {
            // Adds the three sums for one supplier into a month's supplier table. An existing
            // entry is increased slot by slot; otherwise the params array itself becomes the
            // entry. Callers always pass three values, and fewer would throw
            // IndexOutOfRangeException below.
            if (spmny.ContainsKey(spl.splr_id))
            {
                decimal[] ary = spmny[spl.splr_id] as decimal[];
                ary[0] += money[0];
                ary[1] += money[1];
                ary[2] += money[2];
            }
            else
            {
                // Storing money directly is sound here because each params call with separate
                // values builds a new array.
                spmny.Add(spl.splr_id, money);
            }
        }

        /// <summary>
        /// Same add-or-create rule as addSpl, keyed by month string inside one supplier's month
        /// table. Callers pass exactly three values.
        /// </summary>
        private void addMmony(Hashtable spmny, string datestr, params decimal[] money)
        {
            if (spmny.ContainsKey(datestr))
            {
                decimal[] ary = spmny[datestr] as decimal[];
                ary[0] += money[0];
                ary[1] += money[1];
                ary[2] += money[2];
            }
            else
            {
                spmny.Add(datestr, money);
            }
        }

        /// <summary>
        /// Sums otexps_money over the list given as argument, which shadows the property of the
        /// same name. A null or empty list gives 0; entries of 120 and 30 give 150.
        /// </summary>
        public decimal getOtherTypeMoney(System.Collections.IList OtherexpensesList)
        {
            if (OtherexpensesList == null)
                return 0;
            decimal otctmoney = 0;
            if (OtherexpensesList.Count > 0)
            {
                foreach (Otherexpenses otr in OtherexpensesList)
                {
                    otctmoney = otctmoney + otr.otexps_money;
                }
                return otctmoney;
            }
            return 0;
        }

        /// <summary>
        /// Adds one document to its account's month row: the first two params values go to slots 0
        /// and 1, and slot 2 is left for setlevmoney. A new account gets a SortedList ordered by
        /// CompareFactory.SortDateCompare and is registered in accounthash in the same step.
        /// Hashtable.Add throws ArgumentException if that id is already in accounthash.
        /// </summary>
        private void addgrid1hash(Hashtable grid1hash, Hashtable accounthash, Account act, string month, string date, params decimal[] money)
        {
            int actid = act.acnt_id;
            //grid1
            if (grid1hash.ContainsKey(actid))
            {
                System.Collections.SortedList grid1slhash = grid1hash[actid] as System.Collections.SortedList;
                // SortedList.Contains tests keys, the same as the ContainsKey used in the other
                // helpers.
                if (grid1slhash.Contains(month))
                {
                    decimal[] mny = grid1slhash[month] as decimal[];
                    mny[0] += money[0];
                    mny[1] += money[1];
                }
                else
                {
                    // Three slots although only two are filled: the third holds the balance
                    // written later by setlevmoney.
                    decimal[] mny=new decimal[3];
                    mny[0] = money[0];
                    mny[1] = money[1];
                    grid1slhash.Add(month, mny);
                }
            }
            else
            {
                System.Collections.SortedList grid1slhash = new System.Collections.SortedList(Cost.Factory.CompareFactory.SortDateCompare());
                decimal[] mny=new decimal[3];
                mny[0] = money[0];
                mny[1] = money[1];
                grid1slhash.Add(month, mny);
                grid1hash.Add(actid, grid1slhash);
                accounthash.Add(actid, act);
            }
        }

        /// <summary>
        /// Builds the three-level day table, account → month → date → [first, second, balance],
        /// creating each missing level on the way down. It never touches accounthash and relies on
        /// addgrid1hash being called with the same account to register it.
        /// </summary>
        private void addgrid2hash(Hashtable grid2hash, Account act, string month, string date, params decimal[] money)
        {
            int actid = act.acnt_id;
            if (grid2hash.ContainsKey(actid))
            {
                System.Collections.SortedList grid2slhash = grid2hash[actid] as System.Collections.SortedList;
                if (grid2slhash.ContainsKey(month))
                {
                    System.Collections.SortedList tmpslhash = grid2slhash[month] as System.Collections.SortedList;
                    // Dates are keyed by the full string passed in, so two documents on the same
                    // day merge only when their date strings are identical.
                    if (tmpslhash.ContainsKey(date))
                    {
                        decimal[] tmpmny = tmpslhash[date] as decimal[];
                        tmpmny[0] += money[0];
                        tmpmny[1] += money[1];
                    }
                    else
                    {
                        decimal[] tmpmny=new decimal[3];
                        tmpmny[0] = money[0];
                        tmpmny[1] = money[1];
                        tmpslhash.Add(date, tmpmny);
                    }
                }
                else
                {
                    System.Collections.SortedList tmpslhash = new System.Collections.SortedList(Cost.Factory.CompareFactory.SortDateCompare());
                    decimal[] tmpmny=new decimal[3];
                    tmpmny[0] = money[0];
                    tmpmny[1] = money[1];
                    tmpslhash.Add(date, tmpmny);
                    grid2slhash.Add(month, tmpslhash);
                }
            }
            else
            {
                // Both new levels get the date comparer, so months and days under a new account
                // are ordered the same way as under existing ones.
                System.Collections.SortedList grid2slhash = new System.Collections.SortedList(Cost.Factory.CompareFactory.SortDateCompare());
                System.Collections.SortedList tmpslhash = new System.Collections.SortedList(Cost.Factory.CompareFactory.SortDateCompare());
                decimal[] tmpmny=new decimal[3];
                tmpmny[0] = money[0];
                tmpmny[1] = money[1];
                tmpslhash.Add(date, tmpmny);
                grid2slhash.Add(month, tmpslhash);
                grid2hash.Add(actid, grid2slhash);
            }
        }

        /// <summary>
        /// Fills the balance slot for each account separately. Months are walked in SortedList
        /// order; levmny carries the closing balance from one month to the next, and inside a month
        /// the day rows are chained through lastmoney. The last day of a month therefore ends on
        /// the same figure as the month row. Example: month A with days +100 and −30 gives days 100
        /// and 70 and a month balance of 70; month B with one day of −50 gives day 20 and a month
        /// balance of 20.
        /// </summary>
        private void setlevmoney(Hashtable grid1hash, Hashtable grid2hash)
        {
            #region 遍历grid1本币金额
            // Keys are read as int, matching the acnt_id that addgrid1hash stores.
            foreach (int k1 in grid1hash.Keys)
            {
                System.Collections.SortedList grid1slhash = grid1hash[k1] as System.Collections.SortedList;
                // Reset for each account, so a balance never runs from one account into another.
                decimal levmny = 0;
                int count = 0;
                foreach (string k2 in grid1slhash.Keys)
                {
                    // Assumes grid2hash holds this account and month. That holds when both grids
                    // are filled only through the paired addgrid1hash and addgrid2hash calls.
                    System.Collections.SortedList grid2slhash = grid2hash[k1] as System.Collections.SortedList;
                    System.Collections.SortedList tmpslhash = grid2slhash[k2] as System.Collections.SortedList;

                    decimal lastmoney = 0;
                    decimal[] grid = grid1slhash[k2] as decimal[];
                    // In the first month levmny is still 0, so the month row is its own net figure
                    // and its days chain from 0.
                    if (count == 0)
                    {
                        //grid1本币余额
                        grid[2] = grid[0] - grid[1] + levmny;
                        levmny = grid[2];
                        count++;

                        int cnt = 0;
                      
                        foreach (string data in tmpslhash.Keys)
                        {
                            decimal[] grid2 = tmpslhash[data] as decimal[];
                            if (cnt == 0)
                            {
                                //grid2本币余额
                                grid2[2] = grid2[0] - grid2[1];

                                lastmoney = grid2[2];
                                cnt++;
                            }
                            else
                            {
                                //grid2本币余额
                                grid2[2] = grid2[0] - grid2[1] + lastmoney;

                                lastmoney = grid2[2];
                            }
                        }
                    }
                    else
                    {
                        // In later months the days are computed before the month row, so the first
                        // day can start from levmny while it still holds the previous month's
                        // closing balance.
                        int cnt = 0;
                        foreach (string date in tmpslhash.Keys)
                        {
                            decimal[] grid2 = tmpslhash[date] as decimal[];
                            if (cnt == 0)
                            {
                                //grid2本币余额
                                grid2[2] = grid2[0] - grid2[1] + levmny;

                                lastmoney = grid2[2];
                                cnt++;
                            }
                            else
                            {
                                //grid2本币余额
                                grid2[2] = grid2[0] - grid2[1] + lastmoney;

                                lastmoney = grid2[2];
                            }
                        }

                        //grid1本币余额
                        grid[2] = grid[0] - grid[1] + levmny;
                        levmny = grid[2];
                      

                    }


                }
            }
            #endregion
        }
        /// <summary>
        /// Same as addgrid1hash without the account level: one SortedList of month → [first,
        /// second, balance] for all accounts together.
        /// </summary>
        private void addgrid1sorthash(System.Collections.SortedList grid1hash, string month, string date,  params decimal[] money)
        {
            if (grid1hash.ContainsKey(month))
            {
                decimal[] grid1mny = grid1hash[month] as decimal[];
                grid1mny[0] += money[0];
                grid1mny[1] += money[1];
            }
            else
            {
                decimal[] grid1mny= new decimal[3];
                grid1mny[0] = money[0];
                grid1mny[1] = money[1];
                grid1hash.Add(month, grid1mny);
            }
        }

        /// <summary>
        /// Builds month → date → [first, second, balance]. New day tables use
        /// CompareFactory.SortDateCompare, while the outer month list keeps the comparer the caller
        /// created it with.
        /// </summary>
        private void addgrid2sorthash(System.Collections.SortedList grid2hash, string month, string date,  params decimal[] money)
        {
            if (grid2hash.ContainsKey(month))
            {
                System.Collections.SortedList grid2slhash = grid2hash[month] as System.Collections.SortedList;

                if (grid2slhash.ContainsKey(date))
                {
                    decimal[] grid2mny = grid2slhash[date] as decimal[];
                    grid2mny[0] += money[0];
                    grid2mny[1] += money[1];
                }
                else
                {
                    decimal[] grid2mny = new decimal[3];
                    grid2mny[0] = money[0];
                    grid2mny[1] = money[1];
                    grid2slhash.Add(date, grid2mny);
                }
            }
            else
            {
                System.Collections.SortedList grid2slhash = new System.Collections.SortedList(Cost.Factory.CompareFactory.SortDateCompare());
                decimal[] grid2mny = new decimal[3];
                grid2mny[0] = money[0];
                grid2mny[1] = money[1];
                grid2slhash.Add(date, grid2mny);
                grid2hash.Add(month, grid2slhash);
            }
        }

        /// <summary>
        /// Running balance for CaschTotal. It applies the same first-month and later-month rules
        /// for day rows as the per-account overload, walking grid1hash in its key order.
        /// </summary>
        private void setlevmoney(System.Collections.SortedList grid1hash, System.Collections.SortedList grid2hash)
        {
            #region 遍历grid1本币金额
            int count = 0;

            // Declared outside the month loop, so the balance runs through every month in the list
            // rather than restarting.
            decimal levmny = 0;
            foreach (string k1 in grid1hash.Keys)
            {
                // Needs a matching month in grid2hash, which CaschTotal provides by feeding both
                // lists the same month keys.
                System.Collections.SortedList grid2slhash = grid2hash[k1] as System.Collections.SortedList;
                decimal lastmoney = 0;
                decimal[] grid = grid1hash[k1] as decimal[];
                
                if (count == 0)
                {
                //grid1本币余额
                    grid[2] = grid[0] - grid[1] + levmny;
                    levmny = grid[2];
                count++;

                int cnt = 0;
                
                foreach (string date in grid2slhash.Keys)
                {
                    decimal[] grid2 = grid2slhash[date] as decimal[];
                    if (cnt == 0)
                    {
                        //grid2本币余额
                        grid2[2] = grid2[0] - grid2[1] ;

                        lastmoney = grid2[2];
                        cnt++;
                    }
                    else
                    {
                        //grid2本币余额
                        grid2[2] = grid2[0] - grid2[1] + lastmoney;

                        lastmoney = grid2[2];
                    }
                }
                }

                else
                {
                    int cnt = 0;
                    foreach (string date in grid2slhash.Keys)
                    {
                        decimal[] grid2 = grid2slhash[date] as decimal[];
                        if (cnt == 0)
                        {
                            //grid2本币余额
                            grid2[2] = grid2[0] - grid2[1] + levmny;

                            lastmoney = grid2[2];
                            cnt++;
                        }
                        else
                        {
                            //grid2本币余额
                            grid2[2] = grid2[0] - grid2[1] + lastmoney;

                            lastmoney = grid2[2];
                        }
                    }

                    //grid1本币余额
                    grid[2] = grid[0] - grid[1] + levmny;
                    levmny = grid[2];
                }
            }
            #endregion
        }

        /// <summary>
        /// Returns one property of a supplier or subcontractor by id, querying the database at most
        /// once per type and id on this instance. A miss calls getPeopleobj and caches its result
        /// even when it is null. getPptval then picks the property named by prpty.
        /// </summary>
        public object getPeople(string id, string type, string prpty)
        {
            Hashtable hash;
            object obj;
            if (peoplehash.ContainsKey(type))
            {
                hash = peoplehash[type] as Hashtable;
                if (hash.ContainsKey(id))
                {
                    obj = hash[id];
                    return getPptval(prpty, type, obj);
                }
                else
                {
                    obj = getPeopleobj(id, type);
                    hash.Add(id, obj);
                    return getPptval(prpty, type, obj);
                }
            }
            else
            {
                hash = new Hashtable();
                obj = getPeopleobj(id, type);
                hash.Add(id, obj);
                peoplehash.Add(type, hash);
                return getPptval(prpty, type, obj);
            }
        }

        /// <summary>
        /// Fetches the record through DBFactory.CreateAction().ListQuery and returns the first row.
        /// It returns null when the id does not parse as a long, when no row matches, or when type
        /// is neither "供应商" nor "分包商".
        /// </summary>
        private object getPeopleobj(string id, string type)
        {
            IActionTemplate action = DBFactory.CreateAction();
            long numid;
            // Only the parsed numeric value, never the raw id text, is concatenated into the query
            // string.
            if (!long.TryParse(id, out numid))
                return null;

            switch (type)
            {
                case "供应商":
                    IList list = action.ListQuery("from Supplier where splr_id = " + numid);
                    if (list.Count > 0)
                    {
                        return list[0];
                    }
                    break;
                case "分包商":
                    // The "分包商" branch looks up ExtenMaster by etmst_id instead of Supplier by
                    // splr_id.
                    IList list1 = action.ListQuery("from ExtenMaster where etmst_id = " + numid);
                    if (list1.Count > 0)
                    {
                        return list1[0];
                    }
                    break;
                default: break;

            }
            return null;
        }

        /// <summary>
        /// prpty "编号" returns the number field and "名称" the name field; any other prpty returns an
        /// empty string. Every type other than "供应商" is cast to ExtenMaster, so obj must match the
        /// type given or the cast throws InvalidCastException.
        /// </summary>
        private object getPptval(string prpty, string type, object obj)
        {
            switch (prpty)
            {
                case "编号": 
                    if (type == "供应商")
                    {
                        Supplier spl = (Supplier)obj;
                        return spl.splr_num;
                    }
                    else
                    {
                        ExtenMaster em = (ExtenMaster)obj;
                        return em.etmst_num;
                    }
                case "名称": 
                    if (type == "供应商")
                    {
                        Supplier spl = (Supplier)obj;
                        return spl.splr_name;
                    }
                    else
                    {
                        ExtenMaster em = (ExtenMaster)obj;
                        return em.etmst_name;
                    }
                default: break;


            }
            return "";
        }
        #region 工资计算 日期格式必须为 yyyy-MM 或 yyyy-MM-dd

        /// <summary>
        /// 项目费用统计 日期格式必须为 yyyy-MM 或 yyyy-MM-dd
        /// </summary>
        /// <param name="grid1"></param>
        public void TotalProject(Hashtable grid1)
        {
            // Builds a per-month project cost table in grid1. Each month key maps to a 17-slot
            // array from getdecimalarray, and each section adds into fixed slots. The slots hold:
            // 0 workdays, 1 day-wage cost, 2 wlod_wkpay, 3 labour total, 4 advances, 5 worker
            // charges, 6 labour after 4 and 5, 7 subcontract net of charges, 8 material storage, 9
            // material returns, 10 depreciation, 11 machines, 12 other expenses, 13 taxes and
            // fees, 15 collections. Slots 14 and 16 are derived at the end. Clearing first makes
            // each call start over.
            grid1.Clear();

            #region 计算工资

            foreach (WorkerLoad wkl in WorkerLoadList)
            {
                string date = getMonthFmt(wkl.wlod_date);
                // The day rate comes from the worker's WorkerDaySalary range covering wlod_date.
                // No match gives 0, so those workdays still count in slot 0 but add no cost.
                decimal dySalay = getwkerdsly(wkl.Worker, wkl.wlod_date);
                // Example: a rate of 200 × 2.5 days = 500. With wlod_wkpay of 50, the month gets
                // +500 in slot 1, +50 in slot 2, and +550 in slots 3 and 6.
                decimal money = dySalay * wkl.wlod_wkday;
                decimal[] grid = getdecimalarray(grid1, date);
                grid[0] += wkl.wlod_wkday;
                grid[1] += money;
                grid[2] += wkl.wlod_wkpay;
                grid[3] += money + wkl.wlod_wkpay;
                grid[6] += money + wkl.wlod_wkpay;
            }

            foreach (WorkerMounthSalary wkl in WorkerMounthSalaryList)
            {
                // Monthly salaries are dated by their end date, so a salary period is booked
                // entirely in the month it ends.
                string date = getMonthFmt(wkl.wkMsly_enddate);
                decimal[] grid = getdecimalarray(grid1, date);
                grid[1] += wkl.wkMsly_paysly;
                grid[3] += wkl.wkMsly_paysly;
                grid[6] += wkl.wkMsly_paysly;
            }



            foreach (WorkerPay wkl in WorkerPayList)
            {
                string date = getMonthFmt(wkl.wkpay_date);
                decimal[] grid = getdecimalarray(grid1, date);
                // Advances are shown in slot 4 and subtracted only from slot 6. Slot 3, which
                // feeds the cost total, keeps the full labour cost.
                grid[4] += wkl.wkpay_money;
                grid[6] -= wkl.wkpay_money;

            }

            foreach (WorkerCharge wkl in WorkerChargeList)
            {
                string date = getMonthFmt(wkl.wkcng_date);
                decimal[] grid = getdecimalarray(grid1, date);
                // Charges lower slot 6 directly and lower the cost total through slot 5.
                grid[5] += wkl.wkcng_money;
                grid[6] -= wkl.wkcng_money;

            }
            #endregion

            #region 计算分包
            foreach (ExtenDocument etdoc in ExtenDocumentList)
            {
                string date = getMonthFmt(etdoc.etdoc_date);
                decimal[] grid = getdecimalarray(grid1, date);
                grid[7] += etdoc.etdoc_money;
                // Each subcontract document adds its amount minus the sum of its ExtenCharges:
                // 10000 with charges of 300 and 200 adds 9500.
                grid[7] -= getEtcharge(etdoc.ExtenCharges);
            }
            #endregion

            #region 材料

            foreach (MaterialStorageFather mtr in MaterialStorageFatherList)
            {
                string date = getMonthFmt(mtr.mtrsgf_date);
                decimal[] grid = getdecimalarray(grid1, date);
                grid[8] += mtr.mtrsgf_money;
            }

            foreach (MaterialReturnFather mtr in MaterialReturnFatherList)
            {
                string date = getMonthFmt(mtr.mtrrtf_date);
                decimal[] grid = getdecimalarray(grid1, date);
                // Returns are kept positive in slot 9 and subtracted only in the cost total.
                grid[9] += mtr.mtrrtf_money;
            }


            #endregion

            #region 计算固定资产折旧
            foreach (DepreciationFixAst dpfa in DepreciationFixAstList)
            {
                // Depreciation is spread by day between dptfa_indate and dptfa_outdate, both
                // parsed with DateTime.Parse, at dptfa_daydown per day.
                string date = getMonthFmt(dpfa.dptfa_indate);
                //具体到月

                DateTime indate = DateTime.Parse(dpfa.dptfa_indate);
                string outm = getMonthFmt(dpfa.dptfa_outdate);
                DateTime outdate = DateTime.Parse(dpfa.dptfa_outdate);
                // Same month: both end days count, so day 5 to day 20 is 16 days.
                if (date == outm)
                {
                    int day = outdate.Day - indate.Day + 1;

                    decimal[] grid = getdecimalarray(grid1, date);
                    grid[10] += dpfa.dptfa_daydown * day;
                }
                else
                {
                    // Different months: the start month gets the days from the start day to month
                    // end inclusive, so day 10 of a 30-day month gives 21. The end month gets
                    // outdate.Day days, and months in between receive nothing in slot 10.
                    int day = DateTime.DaysInMonth(indate.Year, indate.Month); int indt = indate.Day;
                    int influ = day - indt + 1;
                    decimal[] inday = getdecimalarray(grid1, date);
                    inday[10] += dpfa.dptfa_daydown * influ;

                    int day1 = DateTime.DaysInMonth(outdate.Year, outdate.Month); int outd = outdate.Day;
                    decimal[] outday = getdecimalarray(grid1, outm);
                    outday[10] += dpfa.dptfa_daydown * outd;



                }
            }
            #endregion

            #region 计算机械

            // Machines count at their full bwmcnf_money, not the paid part used by the cash views.
            foreach (BrowMachineFather mch in BrowMachineFatherList)
            {
                string date = getMonthFmt(mch.bwmcnf_date);
                decimal[] grid = getdecimalarray(grid1, date);
                grid[11] += mch.bwmcnf_money;
            }

            #endregion

            #region 计算其它费用
            foreach (Otherexpenses otctset in OtherexpensesList)
            {
                string date = getMonthFmt(otctset.otexps_date);
                decimal[] grid = getdecimalarray(grid1, date);
                grid[12] += otctset.otexps_money;
            }
            #endregion

            #region 计算其它财务
            foreach (Singletaxesfees stfset in SingletaxesfeesList)
            {
                string date = getMonthFmt(stfset.stf_date);
                decimal[] grid = getdecimalarray(grid1, date);
                grid[13] += stfset.stf_money;
            }
            #endregion

            #region 计算实际完成
            foreach (Singlecollection sctset in SinglecollectionList)
            {
                string date = getMonthFmt(sctset.sclct_date);
                decimal[] grid = getdecimalarray(grid1, date);
                grid[15] += sctset.sclct_money;
            }
            #endregion
            #region 成本合计
            // Runs after every section so the derived slots see all additions. Every value in
            // grid1 is an array made by getdecimalarray, after the Clear above.
            foreach (string k1 in grid1.Keys)
            {
                decimal[] grid = grid1[k1] as decimal[];
                // Cost total: labour (3) minus charges (5), plus subcontract (7), material net of
                // returns (8 − 9), depreciation (10), machines (11), other expenses (12) and taxes
                // (13). Slots 2, 4 and 6 are not added separately.
                grid[14] = grid[3] - grid[5] + grid[7] + grid[8] - grid[9] + grid[10] + grid[11] + grid[12] + grid[13];

                // Collections minus cost: 20000 collected against a cost of 18500 gives 1500.
                grid[16] = grid[15] - grid[14];
            }
            #endregion
        }


        /// <summary>
        /// Returns the month's array by reference so callers add to it in place. A missing month
        /// gets a new zeroed 17-slot array, which is stored before it is returned.
        /// </summary>
        private decimal[] getdecimalarray(Hashtable grid1, string date)
        {
            if (grid1.ContainsKey(date))
            {
                return grid1[date] as decimal[];
            }
            else
            {
                decimal[] tmpmny = new decimal[17];
                grid1.Add(date, tmpmny);
                return tmpmny;
            }


        }

        /// <summary>
        /// Parses wkdate once and returns wkDsly_sly from the first WorkerDaySalary, in list order,
        /// whose start and end dates enclose it, both ends inclusive. With overlapping ranges the
        /// earlier entry wins. A null or empty list, or no match, gives 0.
        /// </summary>
        private decimal getwkerdsly(Worker wker, object wkdate)
        {

            IList dslylist = wker.WorkerDaySalarys;
            if (dslylist == null)
                return 0;
            #region 遍历当前工人的日工资
            if (dslylist.Count > 0)
            {
                DateTime date = DateTime.Parse(wkdate.ToString());
                foreach (WorkerDaySalary wds in dslylist)
                {
                    object sttdate = wds.wkDsly_strtdate;
                    object enddate = wds.wkDsly_enddate;
                    DateTime sttDate = DateTime.Parse(sttdate.ToString());
                    DateTime endDate = DateTime.Parse(enddate.ToString());
                    if (sttDate.CompareTo(date) <= 0 && endDate.CompareTo(date) >= 0)
                    {
                        decimal dysly = wds.wkDsly_sly;
                        return dysly;
                    }
                }
                return 0;
            }
            else
            {
                return 0;
            }
            #endregion
        }

        /// <summary>
        /// Sum of etcng_money over the charges; a null or empty list gives 0.
        /// </summary>
        private decimal getEtcharge(IList etcgs)
        {
            if (etcgs == null)
                return 0;
            #region 计算分包扣量
            if (etcgs.Count > 0)
            {
                decimal etmny = 0;
                foreach (ExtenCharge etc in etcgs)
                {
                    etmny += etc.etcng_money;
                }
                return etmny;
            }
            else
            {
                return 0;
            }
            #endregion
        }
        #endregion


        /// <summary>
        /// Groups obj by its ToString() text in typehash, then by id as a string. A second object
        /// with the same text and id makes Hashtable.Add throw ArgumentException.
        /// </summary>
        public override void AddTypeHash(int id, object obj, Hashtable typehash)
        {
            string tp = obj.ToString();
            if (typehash.ContainsKey(tp))
            {
                System.Collections.Hashtable idhash = typehash[tp] as System.Collections.Hashtable;
                idhash.Add(id.ToString(), obj);
            }
            else
            {
                System.Collections.Hashtable idhash = new System.Collections.Hashtable();
                idhash.Add(id.ToString(), obj);
                typehash.Add(tp, idhash);
            }
        }
	} 
}
