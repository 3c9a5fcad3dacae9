/*
 * Rejects an end date that is earlier than the start date held in a partner element, writing the
 * error into the shared ValidateModel and focusing the checked field.
 */
using System;
using Cost.IDAL;
using Cost.Model;
using System.Windows.Forms;

namespace Cost.Validate
{
    public class DateValidate : IValidate
    {
        #region IValidate 成员

        public void Validate(HtmlDocument hdoc, HtmlElement hele, ValidateModel valimodel)
        {
            string compareid = hele.GetAttribute("compareid");
            if (compareid != "")
            {
                string val_id = hele.GetAttribute("id");
                // A suffix from the last dot of this id is carried over, so compareid "start" on
                // element "end.3" looks up "start.3"; ids without a dot use compareid unchanged.
                int startid = val_id.LastIndexOf(".");
                if (startid != -1)
                {
                    compareid += val_id.Substring(startid);
                }
                HtmlElement hstartdate = hdoc.All[compareid];
                string startdate = hstartdate.GetAttribute("value");
                string enddate = hele.GetAttribute("value");
                if (startdate != "" && enddate != "")
                {
                    DateTime dtStart = DateTime.Parse(startdate);
                    DateTime dtEnd=DateTime.Parse(enddate);
                    TimeSpan span=dtEnd.Subtract(dtStart);
                    // Days truncates toward zero, so an end less than a full day before the start
                    // gives 0 and is accepted.
                    if (span.Days < 0)
                    {
                        valimodel.errmsg = "开始日期不能大于结束日期";
                        valimodel.valflag = false;
                        hele.Focus();
                    }
                }
                
            }
        }

        #endregion
    }
}
