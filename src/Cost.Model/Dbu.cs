namespace Cost.Model
{
    /// <summary>
    /// Plain holder of three strings. Nothing here checks or parses them.
    /// </summary>
    public class Dbu
    {
        public string dbu_dbname;
        public string dbu_version;
        public string dbu_sqltext;
    }
}
