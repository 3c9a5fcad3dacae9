using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TabControl = DevComponents.DotNetBar.TabControl;

namespace Cost.IDAL
{
    /// <summary>
    /// Two-level DotNetBar tabs (father and son), with the current tab of each level held in a
    /// property.
    /// </summary>
    public interface IBuildTab
    {
        TabItem CurrentFatherTab { get; set; }
        TabItem CurrentSonTab { get; set; }
        void CreatFatherTab(Image img, ContextMenuStrip cms, Control contentctl, Control tabSControl, string itemName, string itemText, string fatherName, string fatherText);
        TabControl FindSonTablControl(TabItem tabitem);
        void removeAllTab();
    }
}
