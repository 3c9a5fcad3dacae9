using System.Windows.Forms;
using Cost.IDAL;

namespace Cost.HtmlInitDAL {
    /// <summary>
    /// 日期: 双击元素弹出日历, 选中的日期(yyyy-MM-dd)写入元素
    /// </summary>
    public class DataFormInit : IHtmlInit {

        public void DataInit(HtmlElement element, HtmlDocument hdoc) {
            // Each double click builds a new calendar in a drop-down at the cursor. Picking a date
            // writes it as yyyy-MM-dd and closes the drop-down.
            element.DoubleClick += delegate(object sender, HtmlElementEventArgs e) {
                MonthCalendar mc = new MonthCalendar();
                // Only one day can be selected, so de.Start is the chosen date.
                mc.MaxSelectionCount = 1;
                ToolStripDropDown dd = new ToolStripDropDown();
                dd.Items.Add(new ToolStripControlHost(mc));
                mc.DateSelected += delegate(object s, DateRangeEventArgs de) {
                    element.SetAttribute("value", de.Start.ToString("yyyy-MM-dd"));
                    dd.Close();
                };
                dd.Show(Cursor.Position);
            };
        }
    }
}
