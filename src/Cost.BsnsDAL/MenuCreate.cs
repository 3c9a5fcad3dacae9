/*
 * Builds the side bar and the top menu bar from the menu list returned by
 * UtilityMenuCfg.createMenu, which is loaded once and cached in _menu for both builders. Each
 * menu's type decides where it goes. "left" appears only in the side bar, "none" only in the top
 * bar and visible, "top" only in the top bar but hidden, and any other type in both but hidden on
 * top. Sub-items become ButtonItems through createitems, are registered with
 * UtilityFaceForm.btnAdd under their item name, and get the caller's click delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Cost.IDAL;
using Cost.Utility;
using Cost.Model;
using MenuItem = Cost.Model.MenuItem;


namespace Cost.BsnsDAL
{
    public class MenuCreate : IMenuCreate
    {

        private IList<Cost.Model.Menu> _menu;

        /// <summary>
        /// The side bar is built before the menu bar. Both casts throw unless the controls are a
        /// SideBar and a Bar.
        /// </summary>
        public void CreateMenu(Control siderBar, Control menuBar, Delegate myevent, Delegate colpanevent)
        {
            SideBar sideBar = (SideBar)siderBar;
            CreateDoNetBar(sideBar, myevent, colpanevent);
            Bar menuBar1 = (Bar)menuBar;
            CreateDoNetMenuBar(menuBar1, myevent);
            menuBar.Refresh();
            siderBar.Refresh();
        }

        private void CreateDoNetMenuBar(Bar Bar, Delegate myevent)
        {
            if (_menu == null)
                _menu = Cost.Utility.UtilityMenuCfg.createMenu();


            //读取配置

            var enumerator = _menu.GetEnumerator();
            // Each new entry goes in front of the last two items the bar had at the start. With
            // items A, B, C, the first entry goes to index 1 (A, X, B, C) and the next to index 2
            // (A, X, Y, B, C). The bar needs at least two items, or the index is negative and
            // Insert throws.
            int i = Bar.Items.Count;
            while (enumerator.MoveNext())
            {
                var buttonItem = new ButtonItem();
                Cost.Model.Menu menu = enumerator.Current;
                if (menu.type == "left")
                    continue;
                if(menu.type != "none")
                    buttonItem.Visible=false;
                buttonItem.ImagePaddingHorizontal = 8;
                buttonItem.Name = "top_" + menu.name;
                buttonItem.Text = menu.text;
                UtilityFaceForm.AddNameList(buttonItem.Name);

                var menuitems = menu.items;
                var items = createitems(menuitems, "top");
                while(items.MoveNext()){
                    var item=(ButtonItem)items.Current;
                    string name=item.Name;
                    // The key is the text after the first underscore of "top_" plus the item name,
                    // which is the item name itself. The side bar passes the same key for the same
                    // item.
                    UtilityFaceForm.btnAdd(name.Substring(name.IndexOf('_') + 1), item);
                    // The cast throws InvalidCastException unless myevent is an EventHandler.
                    item.Click += (EventHandler)(myevent);
                    buttonItem.SubItems.Add(item);

                }
                Bar.Items.Insert(i-2, buttonItem);
                // i grows only for inserted entries, because skipped "left" menus continue before
                // reaching this line.
                i++;
            }

        }

        private void CreateDoNetBar(SideBar siderBar, Delegate myevent, Delegate colspanevent)
        {
            if (_menu == null)
                _menu = Cost.Utility.UtilityMenuCfg.createMenu();


            //读取配置
            var enumerator = _menu.GetEnumerator();


            while (enumerator.MoveNext())
            {
                var panel = new SideBarPanelItem();
                Cost.Model.Menu menu = enumerator.Current;
                if(menu.type=="none" || menu.type=="top")
                    continue;
                // Clicking a panel header raises colspanevent, which must also be an EventHandler.
                panel.Click += (EventHandler)(colspanevent);
                SetBarPanelItem(panel);
                panel.Name = menu.name;
                panel.Text = menu.text;
                // Side-bar sub-item names get the "left" prefix.
                CreateItem(panel, menu.items,myevent, "left");
                siderBar.Panels.Add(panel);
            }
            
        }

        private void SetBarPanelItem(SideBarPanelItem sbpi)
        {
            sbpi.BackgroundStyle.BackColor1.Color = System.Drawing.Color.FromArgb(232, 232, 232);
            sbpi.BackgroundStyle.BackColor2.Color = System.Drawing.Color.White;
            sbpi.BackgroundStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            sbpi.BackgroundStyle.BorderColor.Color = System.Drawing.Color.FromArgb(81, 100, 136);
            sbpi.FontBold = true;
            sbpi.HeaderHotStyle.BackColor1.Color = System.Drawing.Color.FromArgb(210, 224, 252);
            sbpi.HeaderHotStyle.BackColor2.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            sbpi.HeaderHotStyle.GradientAngle = 90;
            sbpi.HeaderSideHotStyle.BackColor1.Color = System.Drawing.Color.FromArgb(210, 224, 252);
            sbpi.HeaderSideHotStyle.BackColor2.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            sbpi.HeaderSideHotStyle.GradientAngle = 90;
            sbpi.HeaderSideStyle.BackColor1.Color = System.Drawing.Color.FromArgb(226, 235, 253);
            sbpi.HeaderSideStyle.BackColor2.Color = System.Drawing.Color.FromArgb(175, 190, 218);
            sbpi.HeaderSideStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            sbpi.HeaderSideStyle.BorderColor.Color = System.Drawing.Color.FromArgb(81, 100, 136);
            sbpi.HeaderSideStyle.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            sbpi.HeaderSideStyle.GradientAngle = 90;
            sbpi.HeaderStyle.BackColor1.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            sbpi.HeaderStyle.BackColor2.Color = System.Drawing.Color.FromArgb(210, 224, 252);
            sbpi.HeaderStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            sbpi.HeaderStyle.BorderColor.Color = System.Drawing.Color.FromArgb(81, 100, 136);
            sbpi.HeaderStyle.BorderSide = DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Top;
            sbpi.HeaderStyle.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold);
            sbpi.HeaderStyle.ForeColor.Color = System.Drawing.Color.FromArgb(69, 84, 115);
            sbpi.HeaderStyle.GradientAngle = 90;
        }   

        private void CreateItem(SideBarPanelItem dbpi, IList<MenuItem> menuitems,Delegate myevent,string pix)
        {
            var enumerator = createitems(menuitems, pix);
            while (enumerator.MoveNext())
            {
                var menuItem = (ButtonItem)enumerator.Current;
                // Side-bar buttons drop the group separator that createitems copied from
                // begingroup, while top-bar buttons keep it.
                menuItem.BeginGroup = false;
                var name = menuItem.Name;
                UtilityFaceForm.btnAdd(name.Substring(name.IndexOf('_') + 1), menuItem);
                menuItem.Click += (EventHandler)(myevent);
                dbpi.SubItems.Add(menuItem);

            }
        }

        private Color createcolor(string colorstr)
        {
            // Expects "r,g,b" and ignores extra parts. Fewer than three parts throw
            // IndexOutOfRangeException, non-numbers throw FormatException, and values outside 0 to
            // 255 make FromArgb throw ArgumentException.
            string[] colors=colorstr.Split(new char[]{','});
            return Color.FromArgb(int.Parse(colors[0]),int.Parse(colors[1]),int.Parse(colors[2]));
        }

        private eImagePosition createImgpst(string pststr)
        {
            // Matching is case-sensitive. "left" and any other value, including null, give Left.
            switch(pststr){
                case "right":
                    return eImagePosition.Right;
                case "top":
                    return eImagePosition.Top;
                case "bottom":
                    return eImagePosition.Bottom;
            }
            return eImagePosition.Left;
        }

        private IEnumerator createitems(IList<MenuItem> menuitems,string pix )
        {
            // The query is lazy, so ButtonItems are built while the caller walks the returned
            // enumerator. Parse errors in imagepth or forecolor therefore surface inside the
            // caller's loop.
            var items = from item in menuitems
                        select new ButtonItem()
                        {
                            // The pix prefix ("top" or "left") keeps the names of the two bars
                            // apart; callers strip it again before btnAdd.
                            Name = pix + "_" + item.name,
                            Text = item.text,
                            ImagePaddingHorizontal = int.Parse(item.imagepth),
                            ForeColor = createcolor(item.forecolor),
                            GlobalName = item.iamge,
                            ImagePosition = createImgpst(item.imagept),
                            BeginGroup = item.begingroup
                        };
             
            return items.GetEnumerator();


        }
    }
}
