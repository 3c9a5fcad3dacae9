using System.Windows.Forms;
using Cost.IDAL;
using Cost.Utility;

namespace Cost.HtmlInitDAL {
    /// <summary>
    /// 多实体外键选择: 双击元素打开 InitData 所指视图(itemview)的选择窗口
    /// </summary>
    public class FkMultFormInit : IHtmlInit {

        public void DataInit(HtmlElement element, HtmlDocument hdoc) {
            element.DoubleClick += delegate(object sender, HtmlElementEventArgs e) {
                // InitData is the section name that FrmSelectMult looks up in the item view
                // config.
                new FrmSelectMult(element, element.GetAttribute("InitData")).Show(UtilityFaceForm.mainFrm);
            };
        }
    }
}
