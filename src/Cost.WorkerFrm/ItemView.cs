using System;
using System.Collections;
using Cost.Model;
using Cost.Model.WorkerFctn;

namespace Cost.WorkerFrm
{
    /// <summary>
    /// 工人工资统计
    /// </summary>
    public class ItemView : ItemViewStat
    {
        /// <summary>
        /// 工作量的工数合计
        /// </summary>
        public decimal getWorkDay(IList workerLoads)
        {
            decimal day = 0;
            foreach (WorkerLoad wkl in workerLoads)
                day += wkl.wlod_wkday;
            return day;
        }
        /// <summary>
        /// 工作量的日工折款合计(日工资 * 工数)
        /// </summary>
        public decimal getMenAll(IList workerLoads)
        {
            decimal money = 0;
            // Each load is priced at the day rate valid on its own date, and a date outside every
            // period adds 0. E.g. 1.5 days at 200 adds 300.
            foreach (WorkerLoad wkl in workerLoads)
                money += getwkerdsly(wkl.Worker, wkl.wlod_date) * wkl.wlod_wkday;
            return money;
        }
        /// <summary>
        /// 工作量的包工金额合计
        /// </summary>
        public decimal getWorkPay(IList workerLoads)
        {
            decimal pay = 0;
            foreach (WorkerLoad wkl in workerLoads)
                pay += wkl.wlod_wkpay;
            return pay;
        }
        /// <summary>
        /// 月工资合计, month 为 "yyyy-MM", null 为全部
        /// </summary>
        public decimal getwkmsdsly(Worker wk, string month)
        {
            decimal sly = 0;
            // Only the period's end date decides its month, so a period ending in the next month
            // counts there.
            foreach (WorkerMounthSalary wms in wk.WorkerMounthSalarys)
                if (isMonth(wms.wkMsly_enddate, month))
                    sly += wms.wkMsly_paysly;
            return sly;
        }
        /// <summary>
        /// 工人支款合计
        /// </summary>
        public decimal getPay(Worker wk, string month)
        {
            decimal pay = 0;
            foreach (WorkerPay wkp in wk.WorkerPays)
                if (isMonth(wkp.wkpay_date, month))
                    pay += wkp.wkpay_money;
            return pay;
        }
        /// <summary>
        /// 工人扣款合计
        /// </summary>
        public decimal getCharege(Worker wk, string month)
        {
            decimal crg = 0;
            foreach (WorkerCharge wkc in wk.WorkerCharges)
                if (isMonth(wkc.wkcng_date, month))
                    crg += wkc.wkcng_money;
            return crg;
        }
        private bool isMonth(object date, string month)
        {
            // A null month matches every date. Otherwise the "yyyy-MM" text must match exactly, so
            // a month must be zero-padded, e.g. "-03" rather than "-3".
            return month == null || DateTime.Parse(date.ToString()).ToString("yyyy-MM") == month;
        }
        /// <summary>
        /// 工人在该日期的日工资
        /// </summary>
        private decimal getwkerdsly(Worker wker, object wkdate)
        {
            DateTime date = DateTime.Parse(wkdate.ToString());
            // The first period containing the date wins; both bounds are inclusive.
            foreach (WorkerDaySalary wds in wker.WorkerDaySalarys)
            {
                if (DateTime.Parse(wds.wkDsly_strtdate.ToString()) <= date && DateTime.Parse(wds.wkDsly_enddate.ToString()) >= date)
                    return wds.wkDsly_sly;
            }
            return 0;
        }
    }
}
