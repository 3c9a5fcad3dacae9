/*
 * Computes each party's amount, paid and unpaid totals for the payables report. It also holds the
 * payment and initial-payable lists that the form loads once and reads again for each detail view.
 * getSupMoney sums a supplier's document collections and its matching payments. getMasterMoney
 * sums a subcontractor's documents, their deductions through getEtcharge, and its payments through
 * getSinglepayment. Both return a three-element array (amount, paid, unpaid) or null when there is
 * nothing to report, and both need Singlepaymentlist set first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cost.Model;
using Cost.Model.Fctn;
using Cost.Model.ExtenFctn;
using Cost.Model.FixAssetsFctn;
using Cost.Model.MachineFctn;
using Cost.Model.MaterialFctn;
using Cost.Model.FinanceFctn;

namespace Cost.FinanceFrm
{
    public class ItemView: ItemViewStat
    {
        /// <summary>
        /// 初始应付款
        /// </summary>
        public IList InitializePaySingleList { get; set; }

        /// <summary>
        /// 付款单
        /// </summary>
        private IList _singlepaymentlist;

        /// <summary>
        /// Plain wrapper over _singlepaymentlist. getSupMoney and getSinglepayment iterate the
        /// field directly, so it must be non-null before they run.
        /// </summary>
        public IList Singlepaymentlist
        {
          get
          {
              return _singlepaymentlist;
          }
          set
          {
              _singlepaymentlist = value;
          }
        }

        /// <summary>
        /// Returns null when no document has a nonzero unpaid amount and no payment matches the
        /// supplier. Purchases, rentals, receipts and other expenses each add their own three
        /// figures.
        /// </summary>
        public decimal[] getSupMoney(Supplier spl)
        {

            decimal[] moneyarr = new decimal[3];
            bool nothingdue = true;
            //固定资产
            IList iciss = spl.PurchaseFixedAssetss;
            foreach (PurchaseFixedAssets pfa in iciss)
            {
                getMonthFmt(pfa.pcsfa_date);
                if (Math.Abs(pfa.pcsfa_willpay) > new decimal(0))
                {
                    nothingdue = false;
                    decimal p1 = pfa.pcsfa_money;
                    decimal p2 = pfa.pcsfa_paied;
                    decimal p3 = pfa.pcsfa_willpay;
                    moneyarr[0] += p1;
                    moneyarr[1] += p2;
                    moneyarr[2] += p3;
                }
            }
            //设备租赁父
            iciss = spl.BrowMachineFathers;
            foreach (BrowMachineFather bwmf in iciss)
            {
                getMonthFmt(bwmf.bwmcnf_date);
                if (Math.Abs(bwmf.bwmcnf_willpay) > new decimal(0))
                {
                    nothingdue = false;
                    decimal p1 = bwmf.bwmcnf_money;
                    decimal p2 = bwmf.bwmcnf_paied;
                    decimal p3 = bwmf.bwmcnf_willpay;
                    moneyarr[0] += p1;
                    moneyarr[1] += p2;
                    moneyarr[2] += p3;
                }
            }
            //材料退货
            iciss = spl.MaterialReturnFathers;
            foreach (MaterialReturnFather mrf in iciss)
            {
                getMonthFmt(mrf.mtrrtf_date);
                if (Math.Abs(mrf.mtrrtf_willpay) > new decimal(0))
                {
                    nothingdue = false;
                    // p1 is the negated return amount. Subtracting it from paid and adding it to
                    // unpaid moves the return from unpaid to paid. Example: willpay 200 gives p1 =
                    // -200, so paid rises by 200 and unpaid falls by 200.
                    decimal p1 =mrf.mtrrtf_willpay*new decimal(-1);
                    moneyarr[1] -= p1;
                    moneyarr[2] += p1;
                }
            }
            //材料入库
            iciss = spl.MaterialStorageFathers;
            foreach (MaterialStorageFather msf in iciss)
            {
                getMonthFmt(msf.mtrsgf_date);
                if (Math.Abs(msf.mtrsgf_willpay) > new decimal(0))
                {
                    nothingdue = false;
                    decimal p1 = msf.mtrsgf_money;
                    decimal p2 = msf.mtrsgf_paied;
                    decimal p3 = msf.mtrsgf_willpay;
                    moneyarr[0] += p1;
                    moneyarr[1] += p2;
                    moneyarr[2] += p3;
                }
            }
            //单次付款
            foreach (Singlepayment spy in this._singlepaymentlist)
            {
                if (spy.spy_fktype != "供应商")
                {
                    continue;
                }
                if (spl.splr_id == spy.spy_fkid)
                {
                    // Any matching payment counts, even one of zero, so a supplier with only
                    // payments still gets a row. The amount total is unchanged.
                    nothingdue = false;
                    getMonthFmt(spy.spy_date);
                    decimal p1 = new decimal(0);
                    decimal p2 = spy.spy_money;
                    decimal p3 = p2*new decimal(-1);
                    moneyarr[0] += p1;
                    moneyarr[1] += p2;
                    moneyarr[2] += p3;
                }
            }
            //其他支出
            iciss = spl.Otherexpensess;
            foreach (Otherexpenses oe in iciss)
            {
                getMonthFmt(oe.otexps_date);
                if (Math.Abs(oe.otexps_willpay) > new decimal(0))
                {
                    nothingdue = false;
                    decimal p1 = oe.otexps_money;
                    decimal p2 = oe.otexps_paied;
                    decimal p3 = oe.otexps_willpay;
                    moneyarr[0] += p1;
                    moneyarr[1] += p2;
                    moneyarr[2] += p3;
                }
            }
            if (nothingdue)
            {
                return null;
            }
            return moneyarr;
        }
                       
        
        /// <summary>
        /// 获取分包商的在资金
        /// </summary>
        /// <param name="emst"></param>
        /// <returns></returns>
        public decimal[] getMasterMoney(ExtenMaster emst)
        {
            decimal[] moneyarr = new decimal[3];
            bool nothingdue = true;
            // A null subcontractor, or one with no documents, gives null even if payments exist
            // for it.
            if (emst==null)
            {
                return null;
            }
            IList etdocs = emst.ExtenDocuments;
            if (etdocs.Count>0)
            {
                foreach (ExtenDocument etdc in etdocs)
                {
                    if (Math.Abs(etdc.etdoc_levpay)>new decimal(0))
                    {
                        nothingdue = false;
                        decimal p1 = etdc.etdoc_money;
                        decimal p2 = etdc.etdoc_levpay;
                        // The document's deductions count as paid and are taken off the remaining
                        // amount. Example: money 1000, alreadypay 300, levpay 700 and charges 50
                        // give 1000, 350 and 650.
                        decimal p3 = getEtcharge(etdc.ExtenCharges);
                        moneyarr[0] = moneyarr[0]+p1;
                        moneyarr[1] = moneyarr[1] + etdc.etdoc_alreadypay +p3;
                        moneyarr[2] = moneyarr[2] +(p2-p3);
                    }
                }
                decimal spy = getSinglepayment(emst);
                // Unlike getSupMoney, payments keep the party in the report only when their sum is
                // above zero. The sum is added to paid and taken from unpaid either way; for
                // example, 200 turns 350/650 into 550/450.
                if (spy > new decimal(0))
                {
                    nothingdue = false;
                }
                moneyarr[1] = moneyarr[1] + spy;
                moneyarr[2] = moneyarr[2] - spy;

                if (nothingdue)
                {
                    return  null;
                }
                return moneyarr;
            }
            return null;
        }


        /// <summary>
        /// 分包商付款合计
        /// </summary>
        /// <param name="emst"></param>
        /// <returns></returns>
        private decimal getSinglepayment(ExtenMaster emst)
        {
            // Sums the money of payments whose category is 分包商 and whose fkid equals the
            // subcontractor's id; a null subcontractor gives 0.
            if (emst == null)
                return decimal.Parse("0");
            decimal total = new decimal(0);
            foreach (Singlepayment spy in _singlepaymentlist)
            {
                if (spy.spy_fktype!="分包商")
                {
                    continue;
                }
                if (spy.spy_fkid == emst.etmst_id)
                {
                    total += spy.spy_money;
                }
            }

            return total;
        }

        /// <summary>
        /// 计算扣款
        /// </summary>
        /// <param name="etcgs"></param>
        /// <returns></returns>
        private decimal getEtcharge(IList etcgs)
        {
            // Sums the deductions' money. A null or empty list gives 0.
            if (etcgs == null)
                return decimal.Parse("0");
            if (etcgs.Count>0)
            {
                decimal result = new decimal(0);
                foreach (ExtenCharge ec in etcgs)
                {
                    result += ec.etcng_money;
                }
                return result;
            }
            return decimal.Parse("0");
        }

        public string getMonthFmt(string datestr)
        {
            // Formats a date string as year-month. DateTime.Parse throws FormatException on text
            // it cannot read and ArgumentNullException on null.
            return DateTime.Parse(datestr).ToString("yyyy-MM");

        }
    }
}
