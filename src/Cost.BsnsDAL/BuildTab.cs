/*
 * Builds and tracks a two-level tab interface on a DotNetBar TabControl, where each father tab
 * holds a nested son TabControl whose tabs host content controls. CreatFatherTab is the entry
 * point. It creates the father tab the first time a father name is used, then creates or reuses a
 * son tab through createSonTab and selects both. Two hashtables shared by all methods index the
 * father tabs by name and, for each father, its son tabs by name, and the ControlRemoved handlers
 * drop those entries. When a father's last son is removed, its name waits in ftname and the father
 * tab is removed on the next son selection change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cost.Utility;
using Cost.Model;
using System.Windows.Forms;
using Cost.IDAL;
using Cost.Model.Fctn;
using Cost.Model.WorkerFctn;
using Cost.Model.ExtenFctn;
using DevComponents.DotNetBar;
using System.Drawing;
using TabControl = DevComponents.DotNetBar.TabControl;


namespace Cost.BsnsDAL
{
    public class BuildTab :IBuildTab
    {
        /// <summary>
        /// Father TabItems keyed by father name. An entry is added only when a father is first
        /// created, and it is removed by tabControl_ControlRemoved or removeAllTab.
        /// </summary>
        private Hashtable hasFatherTab = new Hashtable();

        /// <summary>
        /// For each father name, a Hashtable of that father's son TabItems keyed by item name. It
        /// is created together with the hasFatherTab entry, so createSonTab can cast and use it
        /// without a check.
        /// </summary>
        private Hashtable hasFatherSonTab = new Hashtable();


        public DevComponents.DotNetBar.TabItem CurrentFatherTab { get; set; }

        public DevComponents.DotNetBar.TabItem CurrentSonTab { get; set; }

        /// <summary>
        /// Context menu for right-clicks on any tab. It is replaced on every CreatFatherTab call
        /// and is always set before any tab's MouseUp handler is attached.
        /// </summary>
        private ContextMenuStrip _cms;

        public void CreatFatherTab(Image img, ContextMenuStrip cms, Control contentctl, Control tabSControl, string itemName, string itemText, string fatherName,string fatherText)
        {
            _cms = cms;

            // The direct cast throws InvalidCastException unless the caller passes a DotNetBar
            // TabControl.
            TabControl tabControl = (TabControl)tabSControl;
            TabItem tabItem=null;

            this.setTablControlFatherSetting(tabControl);
            if (IsNewTab(fatherName, hasFatherTab))
            {
                tabItem = new TabItem();
                DevComponents.DotNetBar.TabControlPanel tcpnl = new DevComponents.DotNetBar.TabControlPanel();
                // This control is named later in setTabControlSonSetting as "tabControlSon" plus
                // fatherName, which is the name FindSonTablControl searches for when this father
                // is reused.
                TabControl tabControlSon = new DevComponents.DotNetBar.TabControl();
                tabControlSon.SelectedTabChanged += this.tabControlSon_SelectedTabChanged;
                tabItem.AttachedControl = tcpnl;
                tabItem.Name = fatherName;
                tabItem.Text = fatherText;
                tabItem.MouseUp += new MouseEventHandler(this.tabItem_MouseUp);
               //存储处理
                Hashtable sonName = new Hashtable();
                // Both tables get the father key here, before any son tab exists, because
                // createSonTab looks up the son table by fatherName.
                hasFatherSonTab.Add(fatherName, sonName);
                hasFatherTab.Add(fatherName, tabItem);


               tcpnl.Controls.Add(tabControlSon);
                tcpnl.Dock = DockStyle.Fill;
                tcpnl.Location = new Point(0, 26);
                tcpnl.Name = "tabPanel" + fatherName;
                tcpnl.Padding = new System.Windows.Forms.Padding(1);
                tcpnl.Size = new Size(256, 126);
                tcpnl.Style.BackColor1.Color = System.Drawing.Color.FromArgb(140, 181, 223);
                tcpnl.Style.BackColor2.Color = System.Drawing.Color.FromArgb(229, 238, 248);
                tcpnl.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                tcpnl.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
                tcpnl.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
                tcpnl.Style.GradientAngle = 90;
                tcpnl.TabItem = tabItem;
                // Subscribed each time a new father is created, on the outer control that receives
                // the father panel.
                tabControl.ControlRemoved += new ControlEventHandler(this.tabControl_ControlRemoved);
                tabControl.Controls.Add(tcpnl);
                tabControl.Tabs.Add(tabItem);
                // Styles the new son control and creates its first son tab.
                setTabControlSonSetting(img, contentctl, tabControlSon, itemName, itemText, fatherName);
            }
            else
            {
                // The father already exists, so only a son tab is added to it or reused.
                tabItem = (TabItem)hasFatherTab[fatherName];
                TabControl tabControlson = FindSonTablControl(tabItem);
                createSonTab(img,contentctl, tabControlson, itemName, itemText, fatherName);
                
            }

            // The father is selected in both branches, after its son tab has already been selected
            // inside it.
            tabControl.SelectedTab = tabItem;
            CurrentFatherTab = tabItem;
        }

        public DevComponents.DotNetBar.TabControl FindSonTablControl(TabItem tabitem)
        {
            // Find searches only the direct children of the father's panel. If no son control has
            // the expected name it returns an empty array, and [0] then throws
            // IndexOutOfRangeException.
            TabControl tabControlson = (TabControl)tabitem.AttachedControl.Controls.Find("tabControlSon" + tabitem.Name, false)[0];
            return tabControlson;
        }
        /// <summary>
        /// Name of a father whose son table became empty, set by tabControlSon_ControlRemoved. An
        /// empty string means nothing is pending.
        /// </summary>
        string ftname = "";
        /// <summary>
        /// 选项卡切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControlSon_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            if (e.NewTab != null && e.NewTab.AttachedControl != null)
            { 
                // Controls[0] is the content control: createSonTab parents it before the message
                // panel, and the reuse branch moves replacement content back to index 0.
                System.Windows.Forms.Control ctl= e.NewTab.AttachedControl.Controls[0];
                ctl.Focus();
            }
            
            // A pending father name is consumed on the next son selection change. The father tab
            // is taken out of the outer control's tabs, and ftname is cleared so this runs only
            // once.
            if (!String.IsNullOrEmpty(ftname))
            {
                TabItem tfather = hasFatherTab[ftname] as TabItem;
                // tfather.Parent is the tab strip, and the strip's parent control is the outer
                // TabControl.
                TabControl tabControl = ((Control)tfather.Parent).Parent as TabControl;
                tabControl.Tabs.Remove(tfather);
                ftname = "";
            }
        }

        private void tabControl_ControlRemoved(object sender, System.Windows.Forms.ControlEventArgs e)
        {
            TabControlPanel tcp = e.Control as TabControlPanel;
            string panelname = tcp.TabItem.Name;

            // The key is the part after the first underscore. With no underscore, IndexOf gives -1
            // and Substring(0) keeps the whole name, so "sales" stays "sales" while "p_sales"
            // becomes "sales".
            panelname = panelname.Substring(panelname.IndexOf('_') + 1);
            hasFatherTab.Remove(panelname);
            hasFatherSonTab.Remove(panelname);
        }

        private bool IsNewTab(string itemName,Hashtable hasTable)
        {
            if (hasTable.ContainsKey(itemName))
                return false;
            return true;
        }

        /// <summary>
        /// Only forgets the tracked tabs and removes nothing from the screen, so afterwards a
        /// father name already on screen is treated as new.
        /// </summary>
        public void removeAllTab()
        {
            hasFatherTab.Clear();
            hasFatherSonTab.Clear();
        }

        private void createSonTab(Image img,Control contentctl, TabControl tabControl, string itemName, string itemText,string FatherName)
        {
            DevComponents.DotNetBar.TabItem tabItem = null;
            // The tab is new when itemName is not yet in this father's son table. That table must
            // already exist, which CreatFatherTab ensures before calling here.
            if (this.IsNewTab(itemName, (Hashtable)hasFatherSonTab[FatherName]))
            {
                tabItem = new TabItem();
                TabControlPanel tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();

                // The panel and tab are added before the null check below, so a null contentctl
                // leaves an unnamed tab that is neither registered nor selected.
                tabControl.Controls.Add(tabControlPanel1);
                tabControl.Tabs.Add(tabItem);

                Control ctl = contentctl;
                if (ctl == null)
                    return;
                    
                // Parenting the content first makes it Controls[0] of the panel, which the focus
                // code and the content swap rely on; the CostPanel added next becomes the second
                // child.
                ctl.Parent = tabControlPanel1;

                CostPanel pnlmsg = new CostPanel();
                pnlmsg.Name = "pnlmsg" + itemName;
                pnlmsg.Parent = tabControlPanel1;

                tabItem.AttachedControl = tabControlPanel1;
                tabItem.Name = itemName;
                tabItem.Text = itemText;
                tabItem.MouseUp += new MouseEventHandler(this.tabItem_MouseUp);
                ((Hashtable)hasFatherSonTab[FatherName]).Add(tabItem.Name,tabItem);
                tabControlPanel1.Dock = DockStyle.Fill;
                tabControlPanel1.Name = "tabPanel"+itemName;
                tabControlPanel1.Text = itemText;
                tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
                tabControlPanel1.Size = new System.Drawing.Size(429, 258);
                tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
                tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
                tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
                tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
                tabControlPanel1.Style.GradientAngle = 90;
                tabControlPanel1.TabItem = tabItem;
            }
            else
            {
                // For an existing son tab, the panel keeps its old content unless
                // UtilityFaceForm.IsSelectNew is set.
                tabItem = (TabItem)((Hashtable)hasFatherSonTab[FatherName])[itemName];
                
                Control.ControlCollection cc= tabItem.AttachedControl.Controls;

                if (UtilityFaceForm.IsSelectNew)
                {
                    // RemoveAt(0) drops the old content and Add appends the new one. SetChildIndex
                    // then moves it back to index 0 so it stays ahead of the message panel.
                    cc.RemoveAt(0);
                    cc.Add(contentctl);
                    cc.SetChildIndex(contentctl, 0);

                }
            }
            tabControl.SelectedTab = tabItem;
            // Both selection and CurrentSonTab are updated for new and reused tabs alike, except
            // when a null contentctl caused the early return above.
            CurrentSonTab = tabItem;
 
        }

        private void tabItem_MouseUp(object sender, MouseEventArgs e)
        {
            var tabitem = (TabItem)sender;
            // Only clicks whose Y lies above the bottom of the tab strip count.
            int h = tabitem.Parent.Bottom;
            if (e.Y < h)
            {
                // On a right click the menu is first told which tab was clicked and then shown.
                // The cast requires _cms to be a TabItemContextMenuStrip.
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    ((TabItemContextMenuStrip)_cms).ActiveTabItem = tabitem;
                    _cms.Show(tabitem.Parent.Parent, new Point(e.X, e.Y));
                }
            }
        }

        private void setTabControlSonSetting(Image img, Control contentctl, TabControl tabControlSon,string itemName, string itemText, string FatherName)
        {
            // With auto-close on and close buttons shown, the user can close son tabs from the
            // strip.
            tabControlSon.AutoCloseTabs = true;
            tabControlSon.CanReorderTabs = true;
            tabControlSon.CloseButtonOnTabsVisible = true;
            tabControlSon.CloseButtonVisible = true;
           
            tabControlSon.ColorScheme.TabBackground2 = System.Drawing.Color.FromArgb(224, 224, 224);
            tabControlSon.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.White;
            tabControlSon.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlSon.Location = new System.Drawing.Point(1, 1);
            // Must stay in step with FindSonTablControl, which finds this control by the same
            // name.
            tabControlSon.Name = "tabControlSon" + FatherName;
            tabControlSon.SelectedTabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            tabControlSon.SelectedTabIndex = 0;
            tabControlSon.Size = new System.Drawing.Size(429, 281);
            tabControlSon.Style = eTabStripStyle.OneNote;
            tabControlSon.TabIndex = 0;
            tabControlSon.TabLayoutType = eTabLayoutType.MultilineWithNavigationBox;
            tabControlSon.Text = "tabControlSon" + FatherName;
            tabControlSon.ControlRemoved += tabControlSon_ControlRemoved;
            // The first son tab is created only after the son control is fully configured.
            createSonTab(img, contentctl, tabControlSon, itemName, itemText, FatherName);
        }

        private void tabControlSon_ControlRemoved(object sender, System.Windows.Forms.ControlEventArgs e)
        {
            TabControl tc = (TabControl)sender;
            // tc.Parent is the father's panel, and that panel's parent is the outer TabControl.
            // The method exits if it is null.
            TabControl tp = (TabControl)tc.Parent.Parent;
            if (tp == null)
                return;
            // The owning father is taken to be the outer control's selected tab, so this assumes
            // the son control being changed belongs to the father currently shown.
            string tpn = tp.SelectedTab.Name;

            TabControlPanel tcp = e.Control as TabControlPanel;
            string panelname = tcp.TabItem.Name;
            Hashtable hashtable = (Hashtable)hasFatherSonTab[tpn];
            hashtable.Remove(panelname);
            // When the last son is gone, the father name is queued in ftname; otherwise any queued
            // name is cleared.
            if (hashtable.Count == 0)
                ftname = tpn;
            else
                ftname = "";

        }

        /// <summary>
        /// Applies the Office2007Dock style and gradient colour blends to the outer control. It
        /// runs on every CreatFatherTab call.
        /// </summary>
        private void setTablControlFatherSetting(TabControl tabControl)
        {
            tabControl.Style = eTabStripStyle.Office2007Dock;
            tabControl.ColorScheme.TabBackground = System.Drawing.Color.FromArgb(251, 250, 251);
            tabControl.ColorScheme.TabBackground2 = System.Drawing.SystemColors.Control;

            tabControl.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
     
            tabControl.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            tabControl.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
            new BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});

        }
    }
}
