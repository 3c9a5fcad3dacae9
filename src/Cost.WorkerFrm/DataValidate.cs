/*
 * Checks that the period entered for a worker salary entry does not overlap another period for the
 * same worker. When the "content" table is marked multi-row, Validate first calls checkdoc to
 * compare against the other rows on the page. For an entry not yet saved, it then loads the worker
 * through the action template and compares against its stored day or month salary records. A clash
 * is reported through errmsg and valflag on the shared ValidateModel, and the offending input gets
 * focus; a passing entry leaves the model untouched.
 */
using System;
using System.Collections.Generic;
using Cost.IDAL;
using System.Windows.Forms;
using Cost.Model;
using Cost.Model.WorkerFctn;
using Cost.Factory;
using System.Reflection;

namespace Cost.WorkerFrm
{
    /// <summary>
    /// The caller passes the page, the element being validated (its value is read as the end date)
    /// and a model that receives the result.
    /// </summary>
    public class DataValidate:IValidate
    {
        public void Validate(HtmlDocument hdoc, HtmlElement hele, ValidateModel valimodel)
        {
            string mult = hdoc.All["content"].GetAttribute("mult");
            // A non-empty mult attribute marks a table with several entry rows. If checkdoc
            // returns false, on a clash or on a blank input, the database check below is skipped.
            if( mult!="")
            {
                if (!checkdoc(hdoc, hele, valimodel))
                    return;
            }
            //检查该条数据是不是已经存在
            string saveflag = hele.GetAttribute("saveflag");
            // A non-empty value in the element named by saveflag ends validation here without
            // touching valimodel.
            string res = hdoc.All[saveflag].GetAttribute("value");
            if (res != "")
            {
                return;
            }
            // getmultid maps the '|'-separated field names to this row's element ids; the first is
            // used as the start-date input and the second as the worker input.
            string[] filds = Cost.Utility.UtilityHtmlInit.getmultid(hele.GetAttribute("id"), hele.GetAttribute("field").Split('|'));
            HtmlElement datestartele = hdoc.All[filds[0]];
            HtmlElement workerele = hdoc.All[filds[1]];
            string fkVal = workerele.GetAttribute("fkVal");
            // The first comma-separated entry of fkVal names the attribute on the worker element
            // that carries the worker's key.
            string dbname = fkVal.Split(',')[0];
            string workid = workerele.GetAttribute(dbname);//要保存工人的ID
            string vstart = datestartele.GetAttribute("value");
            string vend=hele.GetAttribute("value");
            // Any blank input ends validation with no error, so an incomplete row passes.
            if (vstart == "" || vend == ""||workid=="")
                return;
            //日工还是月的工资统计
            string modelname = workerele.GetAttribute("InitData");
            string bllname = workerele.GetAttribute("InitModel");

            IActionTemplate action = DBFactory.CreateAction();
            try
            {
            // InitModel names an assembly and InitData a type in it; an instance is created only
            // to get the Type for action.Load. workid must parse as an int.
            Worker wkmodel = (Worker)action.Load(Assembly.Load(bllname).CreateInstance(modelname).GetType(), int.Parse(workid));

           // The finally block closes the session even when Load or DateTime.Parse throws.
           DateTime vsdate = DateTime.Parse(vstart);
            DateTime vedate = DateTime.Parse(vend);
            string period = hele.GetAttribute("flag");
            // A flag of "day" selects the day-salary records; any other value, including empty,
            // selects the month-salary records.
            if(period=="day")
            {
                System.Collections.IList wklist = wkmodel.WorkerDaySalarys;
                foreach(WorkerDaySalary wksly in wklist)
                {
                    object stdate = wksly.wkDsly_strtdate;
                    object endate = wksly.wkDsly_enddate;
                    DateTime stdate1 = DateTime.Parse(stdate.ToString());
                    DateTime endate2 = DateTime.Parse(endate.ToString());
                    // The first test fires when the existing record's range contains the new start
                    // date, so the start input gets the error.
                    if (stdate1.CompareTo(vsdate) <= 0 && endate2.CompareTo(vsdate) >= 0)
                    {
                        valimodel.errmsg = "开始时间与该工人已有记录有冲突";
                        valimodel.valflag = false;
                        datestartele.Focus();
                        return;
                    }

                    // The second test is a general overlap check (existing start ≤ new end and
                    // existing end ≥ new start). Take an existing record for days 5..10. A new
                    // entry for days 1..6 fails the first test (5 > 1) but passes this one (5 ≤ 6
                    // and 10 ≥ 1), so the end input gets the error. A new entry for days 12..20
                    // passes both tests, since 10 < 12.
                    if(stdate1.CompareTo(vedate)<=0&&endate2.CompareTo(vsdate)>=0)
                    {
                        valimodel.errmsg = "结束时间与该工人已有记录有冲突";
                        valimodel.valflag = false;
                        hele.Focus();
                        return;
                    }
               }
                
            }
            else
            {
              System.Collections.IList wklist = wkmodel.WorkerMounthSalarys;

              foreach (WorkerMounthSalary wksly in wklist)
              {
                  object stdate = wksly.wkMsly_strtdate;
                  object endate = wksly.wkMsly_enddate;
                  DateTime stdate1 = DateTime.Parse(stdate.ToString());
                  DateTime endate2 = DateTime.Parse(endate.ToString());
                  if (stdate1.CompareTo(vsdate) <= 0 && endate2.CompareTo(vsdate) >= 0)
                  {
                      valimodel.errmsg = "开始时间与该工人已有记录有冲突";
                      valimodel.valflag = false;
                      datestartele.Focus();
                      return;
                  }

                  if (stdate1.CompareTo(vedate) <= 0 && endate2.CompareTo(vsdate) >= 0)
                  {
                      valimodel.errmsg = "结束时间与该工人已有记录有冲突";
                      valimodel.valflag = false;
                      hele.Focus();
                      return;
                  }
              }
            }
            }
            finally
            {
            action.closeSession();
            }
    }
        /// <summary>
        /// 表格多行录入时，检查该工人在其他行的时间是否冲突
        /// </summary>
        /// <param name="valimodel"></param>
        private bool checkdoc(HtmlDocument hdoc, HtmlElement hele, ValidateModel valimodel)
        {
            // Reads the edited row's start, worker and end inputs the same way Validate does.
            // Returns false on a clash and also when start, end or the key attribute name is
            // blank. Returns true when no other row clashes.
            string id = hele.GetAttribute("id");
            string[] filds =hele.GetAttribute("field").Split('|');
            filds=Cost.Utility.UtilityHtmlInit.getmultid(id, filds);
            HtmlElement datestartele = hdoc.All[filds[0]];
            HtmlElement workerele = hdoc.All[filds[1]];
            string fkVal = workerele.GetAttribute("fkVal");
            string dbname = fkVal.Split(',')[0];
            string workid = workerele.GetAttribute(dbname);//要保存工人的ID
            string vstart = datestartele.GetAttribute("value");
            string vend = hele.GetAttribute("value");
            if (vstart == "" || vend == "" || dbname == "")
                return false;
            // The col attribute on each input's parent cell gives that column's index, used to
            // find the matching cells in every other row.
            string coltag=hele.Parent.GetAttribute("col");
            string coltag1=datestartele.Parent.GetAttribute("col");
            string coltag2 = workerele.Parent.GetAttribute("col");
            int iendtag = int.Parse(coltag);
            int istarttag = int.Parse(coltag1);
            int iidtag = int.Parse(coltag2);

            // The edited row's number is the text of the second child of its first cell and must
            // parse as an int.
            string rowtag = hele.Parent.Parent.FirstChild.Children[1].InnerText;
            int irowtag = int.Parse(rowtag);
            DateTime vsdate = DateTime.Parse(vstart);
            DateTime vedate = DateTime.Parse(vend);
            //循环当前工作量表所有行
            HtmlElement trow = hdoc.All["content"];
            HtmlElement ttbdoy=trow.FirstChild;
            int rowindex = 0;
            foreach(HtmlElement ttr in ttbdoy.Children)
            {
                // Index 0 is skipped as the header row. The row whose index equals the edited
                // row's number is also skipped, so the row is not compared with itself; this
                // relies on row numbers matching row positions.
                if(rowindex==0||rowindex==irowtag)
                {
                    rowindex++;
                    continue;
                }
                rowindex++;
                string rownum =ttr.FirstChild.Children[1].InnerText;

                string istartid = ttr.Children[istarttag].GetAttribute("eleid");
                string iendtagid = ttr.Children[iendtag].GetAttribute("eleid");
                string iid = ttr.Children[iidtag].GetAttribute("eleid");

                HtmlElement ihid = hdoc.All[iid];
                HtmlElement istart = hdoc.All[istartid];
                HtmlElement iend = hdoc.All[iendtagid];
                string vstart1=istart.GetAttribute("value");
                string vend1=iend.GetAttribute("value");
                string vid = ihid.GetAttribute(dbname);

                // Only complete rows with the same worker key are compared, using the same two
                // tests as Validate, and the message names the conflicting row's number.
                if (vstart1 != ""&&vend1!=""&&vid!=""&&vid==workid)
                {
                    DateTime dtstart = DateTime.Parse(vstart1);
                    DateTime dtenbd = DateTime.Parse(vend1);
                    if (dtstart.CompareTo(vsdate) <= 0 && dtenbd.CompareTo(vsdate) >= 0)
                    {
                        valimodel.errmsg = "开始时间与该工人在第"+rownum+"行已有记录有冲突";
                        valimodel.valflag = false;
                        datestartele.Focus();
                        return false;
                    }

                    if (dtstart.CompareTo(vedate) <= 0 && dtenbd.CompareTo(vsdate) >= 0)
                    {
                        valimodel.errmsg = "结束时间与该工人第" + rownum + "行已有记录有冲突";
                        valimodel.valflag = false;
                        hele.Focus();
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
