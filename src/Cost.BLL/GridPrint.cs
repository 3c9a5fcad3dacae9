using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Cost.Model;
using Cost.Utility;

namespace Cost.BLL
{
    /// <summary>
    /// 打印表格：按表格可见的行列画表，先预览
    /// </summary>
    public class GridPrint
    {
        private Font _titlefont;
        private Font _cellfont;
        private SourceGrid.Grid[] _grids;
        private int _gridindex;
        private int _rowindex;

        /// <param name="titlefont">工程名称字体，null为默认</param>
        /// <param name="cellfont">表格字体，null为默认</param>
        public GridPrint(Font titlefont, Font cellfont)
        {
            _cellfont = cellfont == null ? Control.DefaultFont : cellfont;
            _titlefont = titlefont == null ? new Font(_cellfont.FontFamily, 12f, FontStyle.Bold) : titlefont;
        }

        public void Print_Grids(Queue grids, CostPanel msgPanel, Form owner)
        {
            _grids = new SourceGrid.Grid[grids.Count];
            grids.CopyTo(_grids, 0);
            PrintDocument doc = new PrintDocument();
            doc.DocumentName = owner.Text;
            doc.BeginPrint += new PrintEventHandler(doc_BeginPrint);
            doc.PrintPage += new PrintPageEventHandler(doc_PrintPage);
            PrintPreviewDialog dlg = new PrintPreviewDialog();
            dlg.Document = doc;
            dlg.WindowState = FormWindowState.Maximized;
            dlg.ShowDialog(owner);
        }

        private void doc_BeginPrint(object sender, PrintEventArgs e)
        {
            _gridindex = 0;
            _rowindex = 0;
        }

        private void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle mb = e.MarginBounds;
            float y = mb.Top;
            StringFormat center = new StringFormat();
            center.Alignment = center.LineAlignment = StringAlignment.Center;
            StringFormat near = new StringFormat(StringFormatFlags.NoWrap);
            near.LineAlignment = StringAlignment.Center;
            near.Trimming = StringTrimming.EllipsisCharacter;
            if (UtilityPrint.printpjname && UtilityFileOpt.PjName != null)
            {
                float th = _titlefont.GetHeight(g) + 6;
                g.DrawString(UtilityFileOpt.PjName.pjif_name, _titlefont, Brushes.Black, new RectangleF(mb.Left, y, mb.Width, th), center);
                y += th;
            }
            while (_gridindex < _grids.Length)
            {
                SourceGrid.Grid grid = _grids[_gridindex];
                List<int> cols = new List<int>();
                float total = 0;
                for (int c = 0; c < grid.ColumnsCount; c++)
                {
                    if (grid.Columns[c].Visible)
                    {
                        cols.Add(c);
                        total += grid.Columns[c].Width;
                    }
                }
                float scale = total > mb.Width ? mb.Width / total : 1f;
                Font font = scale < 1f ? new Font(_cellfont.FontFamily, Math.Max(5f, _cellfont.Size * scale)) : _cellfont;
                float h = font.GetHeight(g) + 6;
                for (; _rowindex < grid.RowsCount; _rowindex++)
                {
                    int r = _rowindex;
                    if (!grid.Rows[r].Visible)
                        continue;
                    if (y + h > mb.Bottom)
                    {
                        e.HasMorePages = true;
                        return;
                    }
                    float x = mb.Left;
                    for (int i = 0; i < cols.Count; )
                    {
                        SourceGrid.Cells.ICell cell = grid[r, cols[i]];
                        float w = grid.Columns[cols[i]].Width * scale;
                        int j = i + 1;
                        //合并的单元格
                        while (cell != null && j < cols.Count && grid[r, cols[j]] == cell)
                        {
                            w += grid.Columns[cols[j]].Width * scale;
                            j++;
                        }
                        RectangleF rc = new RectangleF(x, y, w, h);
                        g.DrawRectangle(Pens.Black, rc.X, rc.Y, rc.Width, rc.Height);
                        if (cell != null && cell.Value != null)
                            g.DrawString(cell.Value.ToString(), font, Brushes.Black, rc, r < grid.FixedRows ? center : near);
                        x += w;
                        i = j;
                    }
                    y += h;
                }
                _gridindex++;
                _rowindex = 0;
                y += h;
            }
            e.HasMorePages = false;
        }
    }
}
