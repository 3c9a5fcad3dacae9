using System.Drawing;
using SourceGrid;

namespace Cost.Model
{
    //隔行变色的单元格视图
    public class CellBackColorAlternate : SourceGrid.Cells.Views.Cell
    {
        private Color _first;
        private Color _second;
        public CellBackColorAlternate(Color firstColor, Color secondColor)
        {
            _first = firstColor;
            _second = secondColor;
        }
        /// <summary>
        /// Even rows, including row 0, take the first color.
        /// </summary>
        protected override void PrepareView(CellContext context)
        {
            base.PrepareView(context);
            // Assigned after base.PrepareView, so this is the last BackColor set before drawing.
            BackColor = context.Position.Row % 2 == 0 ? _first : _second;
        }
    }
}
