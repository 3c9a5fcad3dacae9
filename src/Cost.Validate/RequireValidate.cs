/*
 * Enforces required fields: an element whose isNull attribute holds any value other than "true"
 * must have non-whitespace content that is not just its watermark.
 */
using System;
using Cost.IDAL;
using Cost.Model;
using System.Windows.Forms;

namespace Cost.Validate
{
    /// <summary>
    /// 必须填写的验证
    /// </summary>
    public class RequireValidate:IValidate
    {
        #region IValidate 成员

        public void Validate(HtmlDocument hdoc, HtmlElement hele, ValidateModel valimodel)
        {
            string isNull = hele.GetAttribute("isNull");
            if (isNull != "" && isNull != "true")
            {
                string erhead = hele.GetAttribute("erhead");
                string eleval = hele.GetAttribute("value");
                string ecue = hele.GetAttribute("cue");
                // Input made only of whitespace, such as "   ", counts as empty.
                if (eleval == "" || eleval.Trim().Length == 0)
                {
                    valimodel.errmsg = erhead + "不能为空";
                    valimodel.valflag = false;
                    hele.Focus();
                    // Returning here keeps the first error message from being rewritten by the
                    // watermark check.
                    return;
                }
                if (!string.IsNullOrEmpty(ecue)) //加入水印你不能输入水印同样的信息
                {
                    string isCue = hele.GetAttribute("iscue");
                    // The watermark counts as empty only while iscue is "yes", so typing the same
                    // text as the cue with iscue unset passes.
                    if (eleval == ecue && isCue == "yes")
                    {
                        valimodel.errmsg = erhead + "不能为空";
                        valimodel.valflag = false;
                        hele.Focus();
                    }
                }
            }
        }

        #endregion
    }
}
