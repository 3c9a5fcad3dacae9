// stand-in for DevComponents DotNetBar: ButtonX, LabelX, the panels (PanelEx, ExpandablePanel) and the style types and
// enums the program sets; styles only hold their values.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ColorEx
    {
        public Color Color { get; set; }
        public byte Alpha { get; set; } = 255;
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class ItemStyle
    {
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public int GradientAngle { get; set; }
        public Font Font { get; set; }
        public StringAlignment Alignment { get; set; }
    }

    public class PanelEx : Panel
    {
        public ItemStyle Style { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
    }

    // a panel with a title; the program keeps it hidden, so only its values are held
    public class ExpandablePanel : PanelEx
    {
        public ItemStyle TitleStyle { get; } = new ItemStyle();
        public string TitleText { get; set; }
    }

    public class LabelX : Label
    {
    }

    // a push button; with SubItems it is a split button whose arrow part drops down the sub-items
    public class ButtonX : Button
    {
        const int ArrowWidth = 14;
        readonly ToolTip _tip = new ToolTip();
        ContextMenuStrip _menu;
        string _tooltip; eImagePosition _imagePosition; bool _onArrow;
        public ButtonX() { SubItems = new SubItemsCollection(Invalidate); }
        /// <summary>
        /// ColorTable and Style are only held here and the button keeps the plain WinForms look,
        /// unlike DotNetBar, where they set the colors and rendering style it paints with.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public SubItemsCollection SubItems { get; private set; }
        /// <summary>
        /// ImageFixedSize is only held in this stub, so the image is drawn at its own size, whereas
        /// DotNetBar scales the button image to this size.
        /// </summary>
        public Size ImageFixedSize { get; set; }
        public string Tooltip { get { return _tooltip; } set { _tooltip = value; _tip.SetToolTip(this, value); } }
        public eImagePosition ImagePosition
        {
            get { return _imagePosition; }
            set
            {
                _imagePosition = value;
                TextImageRelation = value == eImagePosition.Top ? TextImageRelation.ImageAboveText
                    : value == eImagePosition.Bottom ? TextImageRelation.TextAboveImage
                    : value == eImagePosition.Right ? TextImageRelation.TextBeforeImage : TextImageRelation.ImageBeforeText;
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            _onArrow = SubItems.Count > 0 && e.X >= Width - ArrowWidth;
            base.OnMouseDown(e);
        }
        protected override void OnClick(EventArgs e)
        {
            if (!_onArrow) { base.OnClick(e); return; }
            _onArrow = false;
            if (_menu == null) _menu = new ContextMenuStrip();
            _menu.Items.Clear();
            _menu.Items.AddRange(SubItems.ToMenu());
            _menu.Show(this, 0, Height);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (SubItems.Count == 0) return;
            int x = Width - ArrowWidth / 2, y = Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, Width - ArrowWidth, 4, Width - ArrowWidth, Height - 4);
            e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x - 3, y - 1), new Point(x + 4, y - 1), new Point(x, y + 3) });
        }
    }

    public enum eImagePosition { Left, Right, Top, Bottom }
    public enum eBorderType { None, SingleLine, RaisedInner }
    [Flags] public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8 }
    public enum eButtonColor { Office2007WithBackground, OrangeWithBackground }
    public enum eDotNetBarStyle { OfficeXP, Office2007 }
    public enum eColorSchemePart { None, PanelBorder, PanelText }
    public enum eTabStripStyle { OneNote, Office2007Dock }
    public enum eTabLayoutType { FixedWithNavigationBox, MultilineWithNavigationBox }
}
