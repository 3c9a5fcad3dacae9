using System;
using SourceGrid;
using SourceGrid.Cells.Controllers;

namespace Cost.Model
{
    //单元格单击事件, sender 为 CellContext
    public class Grid1CellClickEvent : ControllerBase
    {
        public event EventHandler grid1clck;
        /// <summary>
        /// sender is the CellContext, so handlers cast it back. Without subscribers only the base
        /// click runs.
        /// </summary>
        public override void OnClick(CellContext sender, EventArgs e)
        {
            base.OnClick(sender, e);
            if (grid1clck != null)
                grid1clck(sender, e);
        }
    }
}
