namespace Cost.Model
{
    /// <summary>
    /// menuitemcfg and every string stay null until assigned. Nothing here checks them.
    /// </summary>
    public class MenuItem
    {
        public string name;
        public string text;
        public string iamge;
        public string imagept;
        public string imagepth;
        public string forecolor;
        public bool begingroup;
        public MenuItemcfg menuitemcfg;
    }
}
