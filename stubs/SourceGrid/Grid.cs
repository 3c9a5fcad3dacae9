// 替身 (stand-in) for the SourceGrid library: the Grid control (GridVirtual merged in), its rows, columns, selection and sorting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid.Cells;

namespace SourceGrid
{
    public enum GridSelectionMode { Cell, Row, Column }
    public enum CellOptimizeMode { Both, ForRows, ForColumns }
    [Flags]
    public enum AutoSizeMode { None = 0, EnableAutoSize = 1, EnableStretch = 2, Default = 3, MinimumSize = 4, EnableSmartFill = 8 }

    public struct Position
    {
        public Position(int row, int column) { Row = row; Column = column; }
        public int Row { get; private set; }
        public int Column { get; private set; }
    }

    public struct Range
    {
        public Range(Position start, Position end) { Start = start; End = end; }
        public Position Start { get; private set; }
        public Position End { get; private set; }
    }

    /// <summary>传给控制器的单元格上下文</summary>
    public struct CellContext
    {
        public CellContext(Grid grid, Position position, ICell cell) { Grid = grid; Position = position; Cell = cell; }
        public readonly Grid Grid;
        public readonly Position Position;
        public readonly ICell Cell;
        public Range CellRange
        {
            get { return new Range(Position, new Position(Position.Row, Position.Column + (Cell == null ? 1 : Cell.ColumnSpan) - 1)); }
        }
    }

    public class RangeRegion
    {
        readonly int[] _rows;
        internal RangeRegion(int[] rows) { _rows = rows; }
        public int[] GetRowsIndex() { return (int[])_rows.Clone(); }
    }

    public class SortRangeRowsEventArgs : EventArgs
    {
        public SortRangeRowsEventArgs(Range range, int keyColumn, bool ascending, IComparer cellComparer)
        { Range = range; KeyColumn = keyColumn; Ascending = ascending; CellComparer = cellComparer; }
        public Range Range { get; private set; }
        public int KeyColumn { get; private set; }
        public bool Ascending { get; private set; }
        public IComparer CellComparer { get; private set; }
    }

    public delegate void SortRangeRowsEventHandler(object sender, SortRangeRowsEventArgs e);

    public class RowInfo
    {
        internal readonly Grid Owner;
        internal int index, height;
        bool _visible = true;
        internal RowInfo(Grid owner) { Owner = owner; height = owner.DefaultRowHeight; }
        public int Index { get { return index; } }
        public bool Visible { get { return _visible; } set { _visible = value; Owner.Invalidate(); } }
        public int Height { get { return height; } set { height = value; Owner.Invalidate(); } }
    }

    public class ColumnInfo
    {
        internal readonly Grid Owner;
        internal int index, width, baseWidth = 60;
        bool _visible = true;
        internal ColumnInfo(Grid owner) { Owner = owner; width = baseWidth; AutoSizeMode = AutoSizeMode.Default; }
        public int Index { get { return index; } }
        public bool Visible { get { return _visible; } set { _visible = value; Owner.Relayout(); } }
        public int Width { get { return width; } set { width = baseWidth = value; Owner.Relayout(); } }
        public AutoSizeMode AutoSizeMode { get; set; }
    }

    /// <summary>表格控件: 行列单元格, 表头, 固定行列, 合并列, 隐藏行列, 排序, 选择, 滚动</summary>
    public class Grid : UserControl
    {
        public class GridRow : RowInfo
        {
            internal readonly List<Cell> Cells = new List<Cell>();
            internal GridRow(Grid g) : base(g) { for (int i = 0; i < g.ColumnsCount; i++) Cells.Add(null); }
        }

        public class GridColumn : ColumnInfo { internal GridColumn(Grid g) : base(g) { } }

        public class GridRows : IEnumerable
        {
            readonly Grid _g;
            internal readonly List<GridRow> List = new List<GridRow>();
            internal GridRows(Grid g) { _g = g; }
            public int Count { get { return List.Count; } }
            public GridRow this[int index] { get { return List[index]; } }
            public void Insert(int index) { List.Insert(index, new GridRow(_g)); _g.Renumber(); }
            public void Clear() { while (List.Count > 0) _g.RemoveRow(List.Count - 1); _g.Renumber(); }
            public int IndexOf(RowInfo row) { return List.IndexOf(row as GridRow); }
            public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
        }

        public class GridColumns : IEnumerable
        {
            internal readonly List<GridColumn> List = new List<GridColumn>();
            public int Count { get { return List.Count; } }
            public GridColumn this[int index] { get { return List[index]; } }
            public bool IsColumnVisible(int column) { return List[column].Visible; }
            public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
        }

        /// <summary>
        /// MaxSpan is set but never read here. Owner scans every column to the left of the asked
        /// one for a spanning cell, whereas SourceGrid uses MaxSpan to bound that search.
        /// </summary>
        public static int MaxSpan { get; set; }

        readonly GridRows _rows;
        readonly GridColumns _cols = new GridColumns();
        readonly HScrollBar _hs = new HScrollBar();
        readonly VScrollBar _vs = new VScrollBar();
        int _fixedRows, _fixedCols, _fw, _fh;
        int[] _x = { 0 }, _y = { 0 };
        Rectangle _view;
        bool _stretch, _sortAsc;
        Cells.ColumnHeader _sortHeader;
        Position _focus = new Position(-1, -1);

        static Grid() { MaxSpan = 20; }

        public Grid()
        {
            _rows = new GridRows(this);
            Selection = new global::SourceGrid.Selection.SelectionBase(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            _hs.Visible = _vs.Visible = false;
            _hs.ValueChanged += delegate { Invalidate(); };
            _vs.ValueChanged += delegate { Invalidate(); };
            Controls.Add(_hs);
            Controls.Add(_vs);
        }

        internal int DefaultRowHeight { get { return Font.Height + 6; } }

        public GridRows Rows { get { return _rows; } }
        public GridColumns Columns { get { return _cols; } }
        public global::SourceGrid.Selection.SelectionBase Selection { get; private set; }
        public GridSelectionMode SelectionMode { get { return Selection.SelectionMode; } set { Selection.SelectionMode = value; } }
        public CellOptimizeMode OptimizeMode { get; set; }
        public string ToolTipText { get; set; }
        public int FixedRows { get { return _fixedRows; } set { _fixedRows = value; Invalidate(); } }
        public int FixedColumns { get { return _fixedCols; } set { _fixedCols = value; Invalidate(); } }
        public bool AutoStretchColumnsToFitWidth { get { return _stretch; } set { _stretch = value; Relayout(); } }
        public event SortRangeRowsEventHandler SortingRangeRows;
        public event SortRangeRowsEventHandler SortedRangeRows;

        public int RowsCount
        {
            get { return _rows.List.Count; }
            set
            {
                while (_rows.List.Count < value) _rows.List.Add(new GridRow(this));
                while (_rows.List.Count > Math.Max(0, value)) RemoveRow(_rows.List.Count - 1);
                Renumber();
            }
        }

        public int ColumnsCount
        {
            get { return _cols.List.Count; }
            set
            {
                while (_cols.List.Count < value) { _cols.List.Add(new GridColumn(this)); foreach (GridRow r in _rows.List) r.Cells.Add(null); }
                while (_cols.List.Count > Math.Max(0, value))
                {
                    int last = _cols.List.Count - 1;
                    foreach (GridRow r in _rows.List) { Unbind(r.Cells[last]); r.Cells.RemoveAt(last); }
                    _cols.List[last].index = -1;
                    _cols.List.RemoveAt(last);
                }
                Renumber();
            }
        }

        /// <summary>get: 该位置的单元格, 或合并覆盖它的单元格, 否则 null; set: 放置 (替换原有单元格)</summary>
        public ICell this[int row, int col]
        {
            get { int oc; return Owner(row, col, out oc); }
            set
            {
                GridRow r = _rows.List[row];
                Unbind(r.Cells[col]);
                Cell c = (Cell)value;
                if (c != null) { c.Grid = this; c.Row = r; c.Column = _cols.List[col]; }
                r.Cells[col] = c;
                Invalidate();
            }
        }

        internal Cell Owner(int row, int col, out int oc)
        {
            List<Cell> cells = _rows.List[row].Cells;
            for (oc = 0; oc < col; oc++)
            {
                Cell x = cells[oc];
                if (x != null && oc + x.ColumnSpan > col) return x;
            }
            return cells[col];
        }

        static void Unbind(Cell c) { if (c != null) { c.Grid = null; c.Row = null; c.Column = null; } }

        internal void RemoveRow(int i)
        {
            foreach (Cell c in _rows.List[i].Cells) Unbind(c);
            _rows.List[i].index = -1;
            _rows.List.RemoveAt(i);
            Selection.Clear();
        }

        internal void Renumber()
        {
            for (int i = 0; i < _rows.List.Count; i++) _rows.List[i].index = i;
            for (int i = 0; i < _cols.List.Count; i++) _cols.List[i].index = i;
            Relayout();
        }

        internal void Relayout() { Stretch(); Invalidate(); }

        /// <summary>按内容计算列宽和行高, 然后按需拉伸</summary>
        public void AutoSizeCells()
        {
            int nc = ColumnsCount;
            int[] w = new int[nc];
            foreach (GridRow r in _rows.List)
            {
                int h = DefaultRowHeight;
                for (int c = 0; c < nc; c++)
                {
                    Cell cell = r.Cells[c];
                    if (cell == null) continue;
                    Cells.Views.Cell v = cell.View as Cells.Views.Cell;
                    Size s = TextRenderer.MeasureText(cell.DisplayText, v != null && v.Font != null ? v.Font : Font);
                    h = Math.Max(h, s.Height + 6);
                    if (cell.ColumnSpan <= 1) w[c] = Math.Max(w[c], s.Width + 8 + (cell is Cells.CheckBox ? 18 : 0) + (cell is Cells.ColumnHeader ? 12 : 0));
                }
                r.height = h;
            }
            for (int c = 0; c < nc; c++)
            {
                ColumnInfo col = _cols.List[c];
                if ((col.AutoSizeMode & SourceGrid.AutoSizeMode.EnableAutoSize) != 0
                    && (col.AutoSizeMode & SourceGrid.AutoSizeMode.MinimumSize) == 0)
                    col.baseWidth = Math.Max(w[c], 20);
            }
            Relayout();
        }

        void Stretch()
        {
            int total = 0, height = 0;
            List<ColumnInfo> fill = new List<ColumnInfo>();
            foreach (RowInfo r in _rows.List) if (r.Visible) height += r.height;
            foreach (ColumnInfo c in _cols.List)
            {
                c.width = c.baseWidth;
                if (!c.Visible) continue;
                total += c.width;
                if ((c.AutoSizeMode & SourceGrid.AutoSizeMode.EnableSmartFill) != 0
                    || (_stretch && (c.AutoSizeMode & SourceGrid.AutoSizeMode.EnableStretch) != 0)) fill.Add(c);
            }
            int extra = ClientSize.Width - (height > ClientSize.Height ? _vs.Width : 0) - total;
            for (int i = 0; extra > 0 && i < fill.Count; i++)
                fill[i].width += extra / fill.Count + (i == fill.Count - 1 ? extra % fill.Count : 0);
        }

        void UpdateLayout()
        {
            int nc = ColumnsCount, nr = RowsCount;
            _x = new int[nc + 1];
            _y = new int[nr + 1];
            for (int c = 0; c < nc; c++) _x[c + 1] = _x[c] + (_cols.List[c].Visible ? _cols.List[c].width : 0);
            for (int r = 0; r < nr; r++) _y[r + 1] = _y[r] + (_rows.List[r].Visible ? _rows.List[r].height : 0);
            _fw = _x[Math.Min(_fixedCols, nc)];
            _fh = _y[Math.Min(_fixedRows, nr)];
            int cw = ClientSize.Width, ch = ClientSize.Height;
            bool hv = false, vv = false;
            for (int k = 0; k < 2; k++)
            {
                vv = _y[nr] > ch - (hv ? _hs.Height : 0);
                hv = _x[nc] > cw - (vv ? _vs.Width : 0);
            }
            int vw = cw - (vv ? _vs.Width : 0), vh = ch - (hv ? _hs.Height : 0);
            SetBar(_vs, vv, _y[nr] - _fh, vh - _fh, new Rectangle(vw, 0, _vs.Width, vh), DefaultRowHeight);
            SetBar(_hs, hv, _x[nc] - _fw, vw - _fw, new Rectangle(0, vh, vw, _hs.Height), 20);
            _view = new Rectangle(0, 0, vw, vh);
        }

        static void SetBar(ScrollBar b, bool show, int content, int page, Rectangle bounds, int small)
        {
            if (!show) { if (b.Value != 0) b.Value = 0; if (b.Visible) b.Visible = false; return; }
            page = Math.Max(1, page);
            if (b.Maximum != content - 1) b.Maximum = Math.Max(0, content - 1);
            if (b.LargeChange != page) b.LargeChange = page;
            b.SmallChange = small;
            int max = Math.Max(0, content - page);
            if (b.Value > max) b.Value = max;
            if (b.Bounds != bounds) b.Bounds = bounds;
            if (!b.Visible) b.Visible = true;
        }

        int ColX(int c) { return _x[c] - (c >= _fixedCols && _hs.Visible ? _hs.Value : 0); }
        int RowY(int r) { return _y[r] - (r >= _fixedRows && _vs.Visible ? _vs.Value : 0); }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Relayout(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            UpdateLayout();
            Graphics g = e.Graphics;
            int nr = RowsCount, nc = ColumnsCount, fr = Math.Min(_fixedRows, nr), fc = Math.Min(_fixedCols, nc);
            for (int pass = 0; pass < 4; pass++) // 先画滚动区域, 最后画固定的行列
            {
                bool fixR = pass >= 2, fixC = (pass & 1) == 1;
                int top = fixR ? 0 : _fh, bottom = fixR ? Math.Min(_fh, _view.Bottom) : _view.Bottom, left = fixC ? 0 : _fw;
                g.SetClip(Rectangle.FromLTRB(left, top, _view.Right, bottom));
                for (int r = fixR ? 0 : fr; r < (fixR ? fr : nr); r++)
                {
                    int y = RowY(r), h = _y[r + 1] - _y[r];
                    if (h == 0 || y + h <= top) continue;
                    if (y >= bottom) break;
                    int last = -1;
                    for (int c = fixC ? 0 : fc; c < (fixC ? fc : nc); c++)
                    {
                        int x = ColX(c);
                        if (_x[c + 1] == _x[c] || x + _x[c + 1] - _x[c] <= left) continue;
                        if (x >= _view.Right) break;
                        int oc;
                        Cell cell = Owner(r, c, out oc);
                        if (cell == null || oc == last || (oc < fc && !fixC)) continue;
                        last = oc;
                        int ec = Math.Min(nc, oc + cell.ColumnSpan);
                        int right = ec > fc && oc < fc ? Math.Max(_fw, _x[ec] - (_hs.Visible ? _hs.Value : 0)) : _x[ec] - _x[oc] + ColX(oc);
                        DrawCell(g, cell, r, oc, Rectangle.FromLTRB(ColX(oc), y, right, y + h));
                    }
                }
            }
            g.ResetClip();
        }

        void DrawCell(Graphics g, Cell cell, int r, int c, Rectangle rc)
        {
            Cells.Views.Cell view = cell.View as Cells.Views.Cell ?? Cells.Views.Cell.Default;
            view.Prepare(new CellContext(this, new Position(r, c), cell));
            bool header = view is Cells.Views.Header;
            using (SolidBrush b = new SolidBrush(view.BackColor)) g.FillRectangle(b, rc);
            if (!header && Selection.IsSelected(r, c))
                using (SolidBrush b = new SolidBrush(Color.FromArgb(70, SystemColors.Highlight))) g.FillRectangle(b, rc);
            if (header)
            {
                g.DrawLine(SystemPens.ControlLightLight, rc.Left, rc.Top, rc.Right - 1, rc.Top);
                g.DrawLine(SystemPens.ControlLightLight, rc.Left, rc.Top, rc.Left, rc.Bottom - 1);
            }
            Pen line = header ? SystemPens.ControlDark : Pens.Gainsboro;
            g.DrawLine(line, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Bottom - 1);
            g.DrawLine(line, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom - 1);
            Rectangle tr = Rectangle.Inflate(rc, -3, -1);
            Cells.CheckBox chk = cell as Cells.CheckBox;
            if (chk != null)
            {
                Rectangle box = new Rectangle(tr.Left, tr.Top + (tr.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(g, box, chk.Checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                tr = Rectangle.FromLTRB(box.Right + 3, tr.Top, tr.Right, tr.Bottom);
            }
            if (cell == _sortHeader)
            {
                int ax = tr.Right - 8, ay = tr.Top + tr.Height / 2;
                g.FillPolygon(SystemBrushes.ControlDarkDark, _sortAsc
                    ? new[] { new Point(ax - 4, ay + 2), new Point(ax + 4, ay + 2), new Point(ax, ay - 3) }
                    : new[] { new Point(ax - 4, ay - 2), new Point(ax + 4, ay - 2), new Point(ax, ay + 3) });
                tr.Width -= 12;
            }
            int a = (int)view.TextAlignment;
            TextFormatFlags f = TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis
                | (a / 3 == 0 ? TextFormatFlags.Top : a / 3 == 1 ? TextFormatFlags.VerticalCenter : TextFormatFlags.Bottom)
                | (a % 3 == 0 ? TextFormatFlags.Left : a % 3 == 1 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Right);
            TextRenderer.DrawText(g, cell.DisplayText, view.Font ?? Font, tr, view.ForeColor, f);
            int bw = Selection.Border.Width;
            if (bw > 0 && _focus.Row == r && _focus.Column == c)
                using (Pen p = new Pen(SystemColors.Highlight, bw)) g.DrawRectangle(p, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
        }

        static int Find(int[] edges, int v, int fixedN, int fixedSize, int scroll)
        {
            bool fix = v < fixedSize;
            int lv = fix ? v : v + scroll;
            for (int i = fix ? 0 : fixedN; i < (fix ? fixedN : edges.Length - 1); i++)
                if (lv >= edges[i] && lv < edges[i + 1]) return i;
            return -1;
        }

        bool HitTest(Point p, out int r, out int c)
        {
            r = Find(_y, p.Y, Math.Min(_fixedRows, _y.Length - 1), _fh, _vs.Visible ? _vs.Value : 0);
            c = Find(_x, p.X, Math.Min(_fixedCols, _x.Length - 1), _fw, _hs.Visible ? _hs.Value : 0);
            return _view.Contains(p) && r >= 0 && c >= 0 && r < RowsCount && c < ColumnsCount;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            int r, c, oc;
            if (e.Button != MouseButtons.Left || !HitTest(e.Location, out r, out c)) return;
            Owner(r, c, out oc);
            _focus = new Position(r, oc);
            if (r >= _fixedRows) Selection.Click(r, oc, ModifierKeys);
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int r, c;
            if (e.Button == MouseButtons.Left && HitTest(e.Location, out r, out c)) CellClick(r, c, e, false);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int r, c;
            if (e.Button == MouseButtons.Left && HitTest(e.Location, out r, out c)) CellClick(r, c, e, true);
        }

        void CellClick(int r, int c, EventArgs e, bool dbl)
        {
            int oc;
            Cell cell = Owner(r, c, out oc);
            if (cell == null) return;
            if (!dbl)
            {
                Cells.CheckBox chk = cell as Cells.CheckBox;
                if (chk != null) chk.Checked = !chk.Checked;
                Cells.ColumnHeader h = cell as Cells.ColumnHeader;
                if (h != null && h.SortComparer != null) SortByHeader(h, r, oc);
            }
            CellContext ctx = new CellContext(this, new Position(r, oc), cell);
            foreach (Cells.Controllers.IController ic in cell.Controllers.ToArray())
            {
                Cells.Controllers.ControllerBase cb = ic as Cells.Controllers.ControllerBase;
                if (cb == null) continue;
                if (dbl) cb.OnDoubleClick(ctx, e); else cb.OnClick(ctx, e);
            }
        }

        /// <summary>单击列表头: 用表头的 SortComparer 排序表头下面的所有行 (比较 ICell), 每次单击切换升降序</summary>
        void SortByHeader(Cells.ColumnHeader h, int hr, int col)
        {
            bool asc = !(_sortHeader == h && _sortAsc);
            _sortHeader = h;
            _sortAsc = asc;
            int from = hr + 1, n = RowsCount - from;
            SortRangeRowsEventArgs e = new SortRangeRowsEventArgs(
                new Range(new Position(from, 0), new Position(RowsCount - 1, ColumnsCount - 1)), col, asc, h.SortComparer);
            if (SortingRangeRows != null) SortingRangeRows(this, e);
            if (n > 1)
            {
                ICell[] keys = new ICell[n];
                GridRow[] objs = new GridRow[n];
                for (int i = 0; i < n; i++) { keys[i] = this[from + i, col]; objs[i] = _rows.List[from + i]; }
                Array.Sort(keys, objs, h.SortComparer);
                if (!asc) Array.Reverse(objs);
                for (int i = 0; i < n; i++) _rows.List[from + i] = objs[i];
                Renumber();
            }
            if (SortedRangeRows != null) SortedRangeRows(this, e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!_vs.Visible) return;
            int v = _vs.Value - e.Delta / 120 * 3 * DefaultRowHeight;
            _vs.Value = Math.Max(0, Math.Min(v, _vs.Maximum - _vs.LargeChange + 1));
        }
    }
}

namespace SourceGrid.Selection
{
    /// <summary>表格的选择 (按位置记录选中的行, 列, 单元格)</summary>
    public class SelectionBase
    {
        readonly Grid _grid;
        readonly HashSet<int> _rows = new HashSet<int>(), _cols = new HashSet<int>();
        readonly HashSet<long> _cells = new HashSet<long>();
        DevAge.Drawing.RectangleBorder _border = new DevAge.Drawing.RectangleBorder(1);

        internal SelectionBase(Grid grid) { _grid = grid; EnableMultiSelection = true; }

        public DevAge.Drawing.RectangleBorder Border { get { return _border; } set { _border = value; _grid.Invalidate(); } }
        public bool EnableMultiSelection { get; set; }
        public GridSelectionMode SelectionMode { get; set; }

        public RangeRegion GetSelectionRegion()
        {
            SortedSet<int> rows = new SortedSet<int>(_rows);
            foreach (long k in _cells) rows.Add((int)(k >> 32));
            if (_cols.Count > 0) for (int r = _grid.FixedRows; r < _grid.RowsCount; r++) rows.Add(r);
            rows.RemoveWhere(r => r < 0 || r >= _grid.RowsCount);
            return new RangeRegion(new List<int>(rows).ToArray());
        }

        public void SelectRow(int row, bool select)
        {
            if (select) _rows.Add(row); else _rows.Remove(row);
            _grid.Invalidate();
        }

        internal bool IsSelected(int r, int c) { return _rows.Contains(r) || _cols.Contains(c) || _cells.Contains(((long)r << 32) | (uint)c); }

        internal void Clear() { _rows.Clear(); _cols.Clear(); _cells.Clear(); }

        internal void Click(int r, int c, Keys mods)
        {
            bool ctrl = EnableMultiSelection && (mods & Keys.Control) != 0;
            if (!ctrl) Clear();
            if (SelectionMode == GridSelectionMode.Row) Toggle(_rows, r, ctrl);
            else if (SelectionMode == GridSelectionMode.Column) Toggle(_cols, c, ctrl);
            else Toggle(_cells, ((long)r << 32) | (uint)c, ctrl);
        }

        static void Toggle<T>(HashSet<T> s, T v, bool ctrl) { if (!(ctrl && s.Remove(v))) s.Add(v); }
    }
}
