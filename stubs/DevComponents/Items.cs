// stand-in for DevComponents DotNetBar: items (BaseItem, ButtonItem, SideBarPanelItem) and their hosts Bar and SideBar,
// drawn with plain WinForms (the Bar as a MenuStrip, the SideBar as header buttons over the open panel's buttons).
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class BaseItem : System.ComponentModel.Component
    {
        string _name, _text; bool _visible = true, _beginGroup;
        internal SubItemsCollection Owner;
        public BaseItem() { SubItems = new SubItemsCollection(Changed); }
        public string Name { get { return _name; } set { _name = value; Changed(); } }
        public string Text { get { return _text; } set { _text = value; Changed(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }
        public bool BeginGroup { get { return _beginGroup; } set { _beginGroup = value; Changed(); } }
        /// <summary>
        /// GlobalItem and GlobalName are only held in this stub, so changing one item leaves other
        /// items with the same GlobalName unchanged, unlike DotNetBar, which carries such changes
        /// across global items.
        /// </summary>
        public bool GlobalItem { get; set; }
        public string GlobalName { get; set; }
        public SubItemsCollection SubItems { get; private set; }
        public event EventHandler Click;
        public void RaiseClick() { OnClick(EventArgs.Empty); }
        protected virtual void OnClick(EventArgs e) { if (Click != null) Click(this, e); }
        internal void Changed() { if (Owner != null) Owner.Changed(); }
    }

    public class ButtonItem : BaseItem
    {
        public int ImagePaddingHorizontal { get; set; }
        public Color ForeColor { get; set; }
        public eImagePosition ImagePosition { get; set; }
    }

    public class SideBarPanelItem : BaseItem
    {
        /// <summary>
        /// Of these styles, SideBar.Build reads only BackgroundStyle.BackColor1,
        /// HeaderStyle.BackColor2 and HeaderStyle.ForeColor. The hot and side header styles have no
        /// effect in this stub, while DotNetBar paints headers with them.
        /// </summary>
        public ItemStyle BackgroundStyle { get; } = new ItemStyle();
        public ItemStyle HeaderHotStyle { get; } = new ItemStyle();
        public ItemStyle HeaderSideHotStyle { get; } = new ItemStyle();
        public ItemStyle HeaderSideStyle { get; } = new ItemStyle();
        public ItemStyle HeaderStyle { get; } = new ItemStyle();
        public bool FontBold { get; set; }
    }

    public class SubItemsCollection : Collection<BaseItem>
    {
        readonly Action _changed;
        internal SubItemsCollection(Action changed) { _changed = changed; }
        internal void Changed() { if (_changed != null) _changed(); }
        public void AddRange(BaseItem[] items) { foreach (var i in items) Add(i); }
        public BaseItem this[string name] { get { return this.FirstOrDefault(i => i.Name == name); } }
        public bool Contains(string name) { return this[name] != null; }
        protected override void InsertItem(int index, BaseItem item) { item.Owner = this; base.InsertItem(index, item); Changed(); }
        protected override void SetItem(int index, BaseItem item) { this[index].Owner = null; item.Owner = this; base.SetItem(index, item); Changed(); }
        protected override void RemoveItem(int index) { this[index].Owner = null; base.RemoveItem(index); Changed(); }
        protected override void ClearItems() { foreach (var i in this) i.Owner = null; base.ClearItems(); Changed(); }

        // the items as menu entries (Bar drop-downs, ButtonX split menu)
        internal ToolStripItem[] ToMenu()
        {
            var list = new System.Collections.Generic.List<ToolStripItem>();
            foreach (var item in this)
            {
                if (item.BeginGroup && list.Count > 0) list.Add(new ToolStripSeparator { Visible = item.Visible });
                var mi = new ToolStripMenuItem(item.Text) { Name = item.Name, Visible = item.Visible };
                var bi = item as ButtonItem;
                if (bi != null && !bi.ForeColor.IsEmpty) mi.ForeColor = bi.ForeColor;
                var it = item;
                mi.Click += (s, e) => it.RaiseClick();
                mi.DropDownItems.AddRange(item.SubItems.ToMenu());
                list.Add(mi);
            }
            return list.ToArray();
        }
    }

    // a control that rebuilds its look from an item collection, once per message-loop turn
    public abstract class ItemContainerControl : Control
    {
        bool _pending;
        internal void Changed()
        {
            if (!IsHandleCreated) { _pending = true; return; }
            if (_pending) return;
            _pending = true;
            BeginInvoke((MethodInvoker)Rebuild);
        }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); if (_pending) Rebuild(); }
        internal void Rebuild() { _pending = false; if (!IsDisposed) Build(); }
        protected abstract void Build();
    }

    public class Bar : ItemContainerControl
    {
        readonly MenuStrip _strip = new MenuStrip { Dock = DockStyle.Fill };
        public Bar() { Items = new SubItemsCollection(Changed); Controls.Add(_strip); Size = new Size(200, 25); }
        public SubItemsCollection Items { get; private set; }
        protected override void Build()
        {
            _strip.SuspendLayout();
            _strip.Items.Clear();
            _strip.Items.AddRange(Items.ToMenu());
            _strip.ResumeLayout();
        }
    }

    public class SideBar : ItemContainerControl
    {
        const int HeaderHeight = 26;
        SideBarPanelItem _expanded;
        public SideBar() { Panels = new SubItemsCollection(Changed); Size = new Size(150, 300); }
        public SubItemsCollection Panels { get; private set; }
        public SideBarPanelItem ExpandedPanel { get { return _expanded; } set { _expanded = value; Changed(); } }

        protected override void Build()
        {
            SuspendLayout();
            var old = Controls.Cast<Control>().ToArray();
            Controls.Clear();
            foreach (var c in old) c.Dispose();
            var panels = Panels.OfType<SideBarPanelItem>().Where(p => p.Visible).ToList();
            if (!panels.Contains(_expanded)) _expanded = panels.FirstOrDefault();
            // headers before the open panel stay at the top, those after it go to the bottom; its buttons fill the middle
            var heads = panels.Select((p, i) =>
            {
                var head = new Button { Text = p.Text, Height = HeaderHeight, FlatStyle = FlatStyle.Flat, TabStop = false,
                    Dock = i <= panels.IndexOf(_expanded) ? DockStyle.Top : DockStyle.Bottom };
                if (p.FontBold) head.Font = new Font(Font, FontStyle.Bold);
                if (!p.HeaderStyle.BackColor2.Color.IsEmpty) head.BackColor = p.HeaderStyle.BackColor2.Color;
                if (!p.HeaderStyle.ForeColor.Color.IsEmpty) head.ForeColor = p.HeaderStyle.ForeColor.Color;
                head.Click += (s, e) => { ExpandedPanel = p; p.RaiseClick(); };
                return head;
            }).ToList();
            // docking runs from the last child to the first: top headers go in reversed, bottom headers in order
            foreach (var h in heads.Where(h => h.Dock == DockStyle.Top).Reverse()) Controls.Add(h);
            foreach (var h in heads.Where(h => h.Dock == DockStyle.Bottom)) Controls.Add(h);
            if (_expanded != null)
            {
                var body = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
                if (!_expanded.BackgroundStyle.BackColor1.Color.IsEmpty) body.BackColor = _expanded.BackgroundStyle.BackColor1.Color;
                foreach (var item in _expanded.SubItems.Where(x => x.Visible))
                {
                    var b = new Button { Text = item.Text, Name = item.Name, Width = Width - 4, Height = 24, FlatStyle = FlatStyle.Flat,
                        TextAlign = ContentAlignment.MiddleLeft, Margin = new Padding(2, item.BeginGroup ? 8 : 1, 2, 1) };
                    b.FlatAppearance.BorderSize = 0;
                    var bi = item as ButtonItem;
                    if (bi != null && !bi.ForeColor.IsEmpty) b.ForeColor = bi.ForeColor;
                    var it = item;
                    b.Click += (s, e) => it.RaiseClick();
                    body.Controls.Add(b);
                }
                body.Resize += (s, e) => { foreach (Control c in body.Controls) c.Width = body.ClientSize.Width - 4; };
                Controls.Add(body);
                body.BringToFront();
            }
            ResumeLayout();
        }
    }
}
