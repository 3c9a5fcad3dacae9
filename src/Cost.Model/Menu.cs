using System.Collections.Generic;

namespace Cost.Model
{
    /// <summary>
    /// items stays null until assigned. Nothing here orders menus by position.
    /// </summary>
    public class Menu
    {
        public string image;
        public string name;
        public string text;
        public string type;
        public int position;
        public IList<MenuItem> items;
    }
}
