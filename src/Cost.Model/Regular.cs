namespace Cost.Model
{
    /// <summary>
    /// Nothing here validates type, position or value.
    /// </summary>
    public class Regular
    {
        public string type;
        public int position;
        public string value;
    }
}
