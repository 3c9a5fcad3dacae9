namespace Cost.Model
{
    /// <summary>
    /// Configuration strings for one item. All stay null until assigned, and none are checked here.
    /// </summary>
    public class MenuItemcfg
    {
        public string assembly;
        public string modelassembly;
        public string box;
        public string unbox;
        public string face;
        public string facetype;
        public string viewfrm;
        public string funname;
        public string funtext;
        public string itemname;
        public string itemtext;
    }
}
