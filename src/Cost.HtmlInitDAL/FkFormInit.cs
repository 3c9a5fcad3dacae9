using System.Windows.Forms;
using Cost.IDAL;
using Cost.Model;
using Cost.Utility;

namespace Cost.HtmlInitDAL {
    /// <summary>
    /// 外键选择: 双击元素打开 InitModel/InitData 所指实体的选择窗口
    /// </summary>
    public class FkFormInit : IHtmlInit {

        public void DataInit(HtmlElement element, HtmlDocument hdoc) {
            element.DoubleClick += delegate(object sender, HtmlElementEventArgs e) {
                // InitData fills assembly and InitModel fills modelassembly. The select window is
                // owned by the main form and writes its result back into this element.
                MenuItemcfg cfg = new MenuItemcfg() { assembly = element.GetAttribute("InitData"), modelassembly = element.GetAttribute("InitModel") };
                new FrmSelect(cfg, element).Show(UtilityFaceForm.mainFrm);
            };
        }
    }
}
