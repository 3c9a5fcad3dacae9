/*
 * Checks a non-empty element value against the regular expression in its pattern attribute and
 * reports a failure through the ValidateModel.
 */
using Cost.IDAL;
using Cost.Model;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Cost.Validate
{
    public class PatternValidate : IValidate
    {
        #region IValidate 成员

        public void Validate(HtmlDocument hdoc, HtmlElement hele, ValidateModel valimodel)
        {
            string pattern = hele.GetAttribute("pattern");
            if (pattern != "")
            {
                string value = hele.GetAttribute("value");
                // Empty values pass this check.
                if (value != "")
                {
                    Regex reg = new Regex(pattern);
                    // Match is unanchored, so the pattern \d+ accepts "ab1"; a whole-value check
                    // needs ^ and $ in the pattern itself.
                    Match match = reg.Match(value);
                    if (!match.Success)
                    {
                        // A custom errMsg replaces the default format message, and both are
                        // prefixed with erhead.
                        string errMsg = hele.GetAttribute("errMsg");
                        string erhead = hele.GetAttribute("erhead");
                        if (errMsg == "")
                        {
                            valimodel.errmsg = erhead+"格式不正确";
                        }
                        else
                        {
                            valimodel.errmsg = erhead + errMsg;
                        }
                        valimodel.valflag = false;
                        hele.Focus();
                    }
                }
            }
        }

        #endregion
    }
}
