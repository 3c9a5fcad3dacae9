// 替身 (stand-in) for the SourceGrid library: cells, views and controllers (SourceGrid.Cells*).
using System.Collections.Generic;
using System.Drawing;

namespace SourceGrid.Cells
{
    public interface ICell
    {
        object Value { get; }
        int ColumnSpan { get; set; }
        Views.IView View { get; set; }
        void AddController(Controllers.IController controller);
        Grid.GridColumn Column { get; }
        Grid.GridRow Row { get; }
        Grid Grid { get; }
    }

    /// <summary>文本单元格</summary>
    public class Cell : ICell
    {
        int _span = 1;
        Views.IView _view;
        internal readonly List<Controllers.IController> Controllers = new List<Controllers.IController>();

        public Cell() : this(null) { }
        public Cell(object value) { Value = value; _view = Views.Cell.Default; }

        public object Value { get; set; }
        public int ColumnSpan
        {
            get { return _span; }
            set { _span = value < 1 ? 1 : value; if (Grid != null) Grid.Invalidate(); }
        }
        public Views.IView View
        {
            get { return _view; }
            set { _view = value; if (Grid != null) Grid.Invalidate(); }
        }
        public void AddController(Controllers.IController controller) { if (controller != null) Controllers.Add(controller); }
        public Grid.GridColumn Column { get; internal set; }
        public Grid.GridRow Row { get; internal set; }
        public Grid Grid { get; internal set; }
        internal virtual string DisplayText { get { return Value == null ? "" : Value.ToString(); } }
    }

    /// <summary>表头单元格 (默认 Views.Header 外观)</summary>
    public class Header : Cell
    {
        public Header(object value) : base(value) { View = Views.Header.Default; }
    }

    /// <summary>列表头: 设置 SortComparer 后单击排序其下的行</summary>
    public class ColumnHeader : Header
    {
        public ColumnHeader(object value) : base(value) { }
        public System.Collections.IComparer SortComparer { get; set; }
    }

    /// <summary>复选框单元格, Value 为 bool?</summary>
    public class CheckBox : Cell
    {
        public CheckBox(string caption, bool? checkValue) : base(checkValue) { Caption = caption; }
        public string Caption { get; set; }
        public bool Checked { get { return Value is bool && (bool)Value; } set { Value = value; if (Grid != null) Grid.Invalidate(); } }
        internal override string DisplayText { get { return Caption ?? ""; } }
    }
}

namespace SourceGrid.Cells.Views
{
    public interface IView { }

    /// <summary>普通单元格外观</summary>
    public class Cell : IView
    {
        internal static readonly Cell Default = new Cell();
        public Cell() { BackColor = Color.White; ForeColor = Color.Black; TextAlignment = DevAge.Drawing.ContentAlignment.MiddleLeft; }
        public DevAge.Drawing.ContentAlignment TextAlignment { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public Cell View { get { return this; } }
        /// <summary>绘制每个单元格之前调用 (子类可按行改变 BackColor 等)</summary>
        protected virtual void PrepareView(CellContext context) { }
        internal void Prepare(CellContext context) { PrepareView(context); }
    }

    /// <summary>表头外观</summary>
    public class Header : Cell
    {
        internal static new readonly Header Default = new Header();
        public Header() { BackColor = SystemColors.Control; TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter; }
    }
}

namespace SourceGrid.Cells.Controllers
{
    public interface IController { }

    /// <summary>单元格事件控制器: 表格在单击/双击单元格时调用</summary>
    public abstract class ControllerBase : IController
    {
        public virtual void OnClick(CellContext sender, System.EventArgs e) { }
        public virtual void OnDoubleClick(CellContext sender, System.EventArgs e) { }
    }
}
