using System;

namespace Cost.BLL.frm
{
    /// <summary>
    /// 单据表格双击事件，sender为CellContext
    /// </summary>
    internal class GridxDbClickEvent : SourceGrid.Cells.Controllers.ControllerBase
    {
        public event EventHandler gridxdbclick;

        public override void OnDoubleClick(SourceGrid.CellContext sender, EventArgs e)
        {
            base.OnDoubleClick(sender, e);
            if (gridxdbclick != null)
                gridxdbclick(sender, e);
        }
    }
}
