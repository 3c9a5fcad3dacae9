/*
 * Provides a right-click menu for DotNetBar tabs that closes the tab held in ActiveTabItem, every
 * tab, or the tabs to its left, to its right or other than it. Each click handler finds the owning
 * TabControl through the tab's parent's parent and copies the tabs to drop into a separate list.
 * It then hands that list to remove, which deletes the tabs, reselects ActiveTabItem and closes
 * the menu. ActiveTabItem is shared state and must be set before any item is clicked.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TabControl = DevComponents.DotNetBar.TabControl;

namespace Cost.Model
{
    public class TabItemContextMenuStrip : ContextMenuStrip
    {
        /// <summary>
        /// The tab the menu acts on. Its Parent must be a Control whose own Parent is a DotNetBar
        /// TabControl; otherwise the as cast in each handler yields null and reading Tabs throws.
        /// </summary>
        public TabItem ActiveTabItem { get; set; }

        private ToolStripMenuItem toolStripClose;
        private ToolStripMenuItem toolStripCloseOther;
        private ToolStripMenuItem toolStripCloseLeft;
        private ToolStripMenuItem toolStripCloseRight;  
        private ToolStripMenuItem toolStripCloseAll;
        public TabItemContextMenuStrip(System.ComponentModel.IContainer container)
            : base(container)
        {
            Init();
        }

        private void Init()
        {
            this.toolStripClose = new ToolStripMenuItem();
            this.toolStripCloseOther = new ToolStripMenuItem();
            this.toolStripCloseLeft = new ToolStripMenuItem();
            this.toolStripCloseRight = new ToolStripMenuItem();
            this.toolStripCloseAll = new ToolStripMenuItem();
            // Only Close, CloseAll and CloseOther sit at the top level. CloseLeft and CloseRight
            // are added further down as the drop-down of CloseOther, which still keeps its own
            // click handler.
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripClose,this.toolStripCloseAll,
            this.toolStripCloseOther});
            // 
            // toolStripClose
            // 
            this.toolStripClose.Name = "toolStripClose";
            this.toolStripClose.Size = new System.Drawing.Size(152, 22);
            this.toolStripClose.Text = "关闭标签";
            this.toolStripClose.Click += new System.EventHandler(this.toolStripClose_Click);
            // 
            // toolStripCloseAll
            // 
            this.toolStripCloseAll.Name = "toolStripCloseAll";
            this.toolStripCloseAll.Size = new System.Drawing.Size(152, 22);
            this.toolStripCloseAll.Text = "关闭所有标签";
            this.toolStripCloseAll.Click += new System.EventHandler(this.toolStripCloseAll_Click);
            // 
            // toolStripCloseOther
            // 
            this.toolStripCloseOther.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCloseLeft,
            this.toolStripCloseRight});
            this.toolStripCloseOther.Name = "toolStripCloseOther";
            this.toolStripCloseOther.Size = new System.Drawing.Size(152, 22);
            this.toolStripCloseOther.Text = "关闭其他标签";
            this.toolStripCloseOther.Click += new System.EventHandler(this.toolStripCloseOther_Click);
            // 
            // toolStripCloseLeft
            // 
            this.toolStripCloseLeft.Name = "toolStripCloseLeft";
            this.toolStripCloseLeft.Size = new System.Drawing.Size(152, 22);
            this.toolStripCloseLeft.Text = "关闭左侧标签";
            this.toolStripCloseLeft.Click += new System.EventHandler(this.toolStripCloseLeft_Click);
            // 
            // toolStripCloseRight
            // 
            this.toolStripCloseRight.Name = "toolStripCloseRight";
            this.toolStripCloseRight.Size = new System.Drawing.Size(152, 22);
            this.toolStripCloseRight.Text = "关闭右侧标签";
            this.Name = "tabitemmenustrip";
            this.Size = new System.Drawing.Size(153, 70);
            this.toolStripCloseRight.Click += new System.EventHandler(this.toolStripCloseRight_Click);
        }

        private void toolStripClose_Click(object sender, System.EventArgs e)
        {
            // Walks up two levels: the tab's Parent, cast to Control, has the TabControl as its
            // Parent.
            TabControl tabcontrolContent = ((Control)ActiveTabItem.Parent).Parent as TabControl;
            tabcontrolContent.Tabs.Remove(ActiveTabItem);
            tabcontrolContent.Refresh();
            // This handler does not go through remove, so it closes the menu itself.
            this.Close();
        }

        private void toolStripCloseAll_Click(object sender, System.EventArgs e)
        {
            TabControl tabcontrolContent = ((Control)ActiveTabItem.Parent).Parent as TabControl;
            TabsCollection tbcollection = tabcontrolContent.Tabs;
            // Tabs are copied into a separate list first, because removing from tbcollection while
            // enumerating it would change the collection under the loop.
            System.Collections.IList herelist = new System.Collections.ArrayList();

            foreach (TabItem item in tbcollection)
            {
                herelist.Add(item);
            }
            remove(herelist, tabcontrolContent);
        }

        private void toolStripCloseRight_Click(object sender, System.EventArgs e)
        {
            TabControl tabcontrolContent = ((Control)ActiveTabItem.Parent).Parent as TabControl;
            TabsCollection tbcollection = tabcontrolContent.Tabs;
            System.Collections.IList herelist = new System.Collections.ArrayList();

            // Scans from the last tab backwards and stops at the first tab whose Name equals the
            // active tab's Name. With tabs A,B,C,D and B active, it collects D, then C. If no name
            // matches, every tab is collected.
            for (int i = tbcollection.Count - 1; i >= 0; i--)
            {
                if (tbcollection[i].Name == ActiveTabItem.Name)
                {
                    break;
                }

                herelist.Add(tbcollection[i]);
            }


            remove(herelist, tabcontrolContent);
        }

        private void toolStripCloseLeft_Click(object sender, System.EventArgs e)
        {
            TabControl tabcontrolContent = ((Control)ActiveTabItem.Parent).Parent as TabControl;
            TabsCollection tbcollection = tabcontrolContent.Tabs;
            var tname = ActiveTabItem.Name;
            System.Collections.IList herelist = new System.Collections.ArrayList();

            // Collects tabs from the front until the first Name match. With A,B,C,D and C active,
            // it collects A and B.
            foreach (TabItem item in tbcollection)
            {
                if (item.Name == tname)
                {
                    break;
                }
                herelist.Add(item);
            }
            remove(herelist, tabcontrolContent);

        }

        private void toolStripCloseOther_Click(object sender, System.EventArgs e)
        {
            TabControl tabcontrolContent = ((Control)ActiveTabItem.Parent).Parent as TabControl;
            TabsCollection tbcollection = tabcontrolContent.Tabs;
            var tName = ActiveTabItem.Name;
            System.Collections.IList herelist = new System.Collections.ArrayList();

            foreach (TabItem item in tbcollection)
            {
                // Matching is by Name, not by reference, so any other tab sharing the active tab's
                // Name is kept too.
                if (item.Name != tName)
                {
                    herelist.Add(item);
                }
            }
            remove(herelist, tabcontrolContent);
        }

        /// <summary>
        /// Removes the listed tabs one at a time and refreshes the control after each removal. It
        /// then selects ActiveTabItem and closes the menu. Items are cast with as, so an entry that
        /// is not a TabItem is passed to Remove as null.
        /// </summary>
        private void remove(System.Collections.IList arraylist, TabControl tbctl)
        {
            TabsCollection tbcollection = tbctl.Tabs;
            foreach (object item in arraylist)
            {
                var tbitem = item as TabItem;
                tbcollection.Remove(tbitem);
                tbctl.Refresh();
            }

            // For the left, right and other commands, ActiveTabItem is still in the collection at
            // this point, so it becomes the selected tab again.
            tbctl.SelectedTab = ActiveTabItem;
            this.Close();
        }


    }
}
