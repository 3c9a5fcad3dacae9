namespace Cost.Model
{
    /// <summary>
    /// Pairs display text with an integer value. These default to null and 0.
    /// </summary>
    public class CmbxBindClass
    {
        public string display { get; set; }
        public int valueint { get; set; }
    }
}
