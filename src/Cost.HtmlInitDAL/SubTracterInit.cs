using System;
using System.Windows.Forms;
using Cost.IDAL;
using Cost.Utility;

namespace Cost.HtmlInitDAL {
    /// <summary>
    /// 减数: field="被减数|减数", 两者改变时元素值 = 被减数 - 减数
    /// </summary>
    public class SubTracterInit : IHtmlInit {

        public void DataInit(HtmlElement element, HtmlDocument hdoc) {
            // filds[0] names the minuend element and filds[1] names the subtrahend element.
            string[] filds = UtilityHtmlInit.getmultid(element.GetAttribute("id"), element.GetAttribute("field").Split('|'));
            HtmlElement minuend = hdoc.All[filds[0]];
            HtmlElement subtrahend = hdoc.All[filds[1]];
            EventHandler sub = delegate(object sender, EventArgs e) {
                decimal a, b;
                // If either value fails to parse, the result is left as it was. "0.##" drops
                // trailing zeros, so 12.5 - 2 shows "10.5" and 10 - 4 shows "6".
                if (decimal.TryParse(minuend.GetAttribute("value"), out a) && decimal.TryParse(subtrahend.GetAttribute("value"), out b))
                    element.SetAttribute("value", (a - b).ToString("0.##"));
            };
            minuend.AttachEventHandler("onchange", sub);
            subtrahend.AttachEventHandler("onchange", sub);
        }
    }
}
