namespace Cost.Model
{
    /// <summary>
    /// Backup settings held as plain public fields. Nothing here checks maxcount or daybak.
    /// </summary>
    public class AutoMatismBackUp
    {
        public bool unlock;
        public string targetpath;
        public int maxcount;
        public int daybak;
    }
}
