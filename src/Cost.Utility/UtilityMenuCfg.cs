/*
 * Builds the menu model from an XML menu definition held in the store, which is loaded once and
 * shared. createMenu turns each fun element into a Menu and each item into a MenuItem, and calls
 * getMenuItemcfg for every item to fill in its configuration. getItemText does the reverse lookup,
 * from an assembly name to the item's text and config. Every lookup rescans the cached tree, and
 * missing required attributes surface as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cost.Factory;
using Cost.Model;
using System.Xml.Linq;
using System.IO;

namespace Cost.Utility
{
    public class UtilityMenuCfg
    {
        static XElement _xelement = null;
        static readonly object lockObj = new object();
        public static XElement XMenu
        {
            get
            {
                if (_xelement == null)
                {
                    lock (lockObj)
                    {
                        if (_xelement == null)
                        {
                            // The menucfg setting names the stored text, which GetSysreadStr reads
                            // from database2 before it is parsed.
                            var menustr = UtilityMySetting.GetSettings("menucfg");
                            var s = UtilityHtmlOrXmlFace.GetSysreadStr(menustr);
                            TextReader tr = new StringReader(s);
                            // Malformed XML throws here and leaves the cache null, so the next
                            // access tries again.
                            _xelement = XElement.Load(tr);

                        }
                    }

                }
                return UtilityMenuCfg._xelement;
            }

        }
        public static MenuItemcfg getMenuItemcfg(string funname, string itemname)
        {
            try
            {
                // The lookup takes the first fun with this name, that fun's first item named
                // itemname, and that item's first config child.
                var xm = XMenu;
                var funmenu = from ele in xm.Elements("fun")
                              where ele.Attribute("name").Value == funname
                              select ele;
                var itemmenu = from eleitem in funmenu.First().Elements("item")
                               where eleitem.Attribute("name").Value == itemname
                               select eleitem;
                var cfgmenu = from eleitemcfg in itemmenu.First().Elements("config")
                              select new MenuItemcfg
                                  {
                                      // Missing config attributes become empty strings, except
                                      // itemmodel, which stays null so that the fun's
                                      // modelassembly can fill it below.
                                      assembly = eleitemcfg.Attribute("assembly") != null ? eleitemcfg.Attribute("assembly").Value : ""
                             ,
                                      modelassembly = eleitemcfg.Attribute("itemmodel") != null ? eleitemcfg.Attribute("itemmodel").Value : null,
                                      box = eleitemcfg.Attribute("box") != null ? eleitemcfg.Attribute("box").Value : "",
                                      face = eleitemcfg.Attribute("face") != null ? eleitemcfg.Attribute("face").Value : "",
                                      facetype = eleitemcfg.Attribute("facetype") != null ? eleitemcfg.Attribute("facetype").Value : "",
                                      unbox = eleitemcfg.Attribute("unbox") != null ? eleitemcfg.Attribute("unbox").Value : "",
                                      viewfrm = eleitemcfg.Attribute("viewfrm") != null ? eleitemcfg.Attribute("viewfrm").Value : ""
                                  };
                var mcfg = cfgmenu.First();


                var topmenu = funmenu.First();

                if (mcfg.modelassembly == null)
                {
                    // If the fun has no modelassembly attribute either, this line throws and the
                    // exception is rewrapped below.
                    mcfg.modelassembly = topmenu.Attribute("modelassembly").Value;
                }
                mcfg.funname = funname;
                mcfg.funtext = topmenu.Attribute("text").Value;
                mcfg.itemname = itemname;

                return mcfg;
            }
            catch (Exception ex)
            {

                // A missing fun, item, config or required attribute ends up here; only the
                // original message is kept, and the original exception is not attached as the
                // inner exception.
                throw new Exception("menu config have no matching,please check config" +
                    "\r\n" + ex.Message);
            }

        }

        public static void getItemText(MenuItemcfg micf)
        {
            var xm = XMenu;
            // Every fun element must have a modelassembly attribute, or this scan throws.
            var funmenu = from ele in xm.Elements("fun")
                          where ele.Attribute("modelassembly").Value == micf.modelassembly
                          select ele;
            // The first search looks only inside the first fun whose modelassembly matches
            // micf.modelassembly.
            var itemmenu = from eleitem in funmenu.Take(1).Elements("item")
                           where eleitem.Element("config").Attribute("assembly").Value == micf.assembly
                           select eleitem;

            var itemtext = from eleitemcfg in itemmenu
                           select eleitemcfg;

            var itemall = xm.Elements("fun").Select(elefun => elefun)
                .Elements("item").Select(eleiTopfun => eleiTopfun);
            // The queries are lazy, so each Count call here and below runs the search again; if
            // nothing matches, the search widens to the items of every fun.
            if (itemtext.Count() < 1)
            {
                // Every item scanned must have a config child with an assembly attribute, or this
                // line throws.
                var itemmenu2 = itemall
                .Where(eleitem => eleitem.Element("config").Attribute("assembly").Value == micf.assembly);
                itemtext = from eleitemcfg in itemmenu2
                           select eleitemcfg;
            }
            // If nothing matches anywhere, micf is left unchanged.
            if (itemtext.Count() > 0)
            {
                var itemt = itemtext.First();
                micf.itemtext = itemt.Attribute("text").Value;
                micf.itemname = itemt.Attribute("name").Value;
                var cfg = itemt.Element("config");
                micf.box = cfg.Attribute("box") != null ? cfg.Attribute("box").Value : "";
                micf.face = cfg.Attribute("face") != null ? cfg.Attribute("face").Value : "";
                micf.facetype = cfg.Attribute("facetype") != null ? cfg.Attribute("facetype").Value : "";
                // Unlike getMenuItemcfg, this method does not change assembly, modelassembly or
                // viewfrm.
                micf.unbox = cfg.Attribute("unbox") != null ? cfg.Attribute("unbox").Value : "";
            }



        }

        public static IList<Menu> createMenu()
        {
            XElement xm = XMenu;
            IEnumerable<Menu> funmenu = from ele in xm.Elements("fun")
                                        select new Menu
                                        {
                                            // Each fun must have image, name and text attributes,
                                            // and a missing one throws NullReferenceException;
                                            // type defaults to an empty string and position to 0.
                                            image = ele.Attribute("image").Value,
                                            name = ele.Attribute("name").Value,
                                            text = ele.Attribute("text").Value,
                                            type = ele.Attribute("type") != null ? ele.Attribute("type").Value : "",
                                            position = ele.Attribute("position") != null ? int.Parse(ele.Attribute("position").Value) : 0,
                                            items = (from item in ele.Elements("item")
                                                     select new MenuItem
                                                     {
                                                         // Each item must have name, text, image, imagept,
                                                         // imagepdh and forecolor attributes; begingroup
                                                         // defaults to false and, when present, must parse as
                                                         // true or false.
                                                         name = item.Attribute("name").Value,
                                                         text = item.Attribute("text").Value,
                                                         iamge = item.Attribute("image").Value,
                                                         imagept = item.Attribute("imagept").Value,
                                                         imagepth = item.Attribute("imagepdh").Value, //水平显示图
                                                         forecolor = item.Attribute("forecolor").Value,
                                                         begingroup = item.Attribute("begingroup") != null ? bool.Parse(item.Attribute("begingroup").Value) : false, 
                                                         menuitemcfg = getMenuItemcfg(ele.Attribute("name").Value, item.Attribute("name").Value)
                                                     }).ToList()
                                        };
            List<Menu> menulist = funmenu.ToList();

            // List.Sort is not stable, so menus that the comparer treats as equal may change
            // order.
            menulist.Sort(Factory.CompareFactory.MenuCompare());

            return menulist;

        }
    }
}
