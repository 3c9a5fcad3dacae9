namespace Cost.Model
{
    /// <summary>
    /// valflag defaults to false and errmsg to null until set.
    /// </summary>
    public class ValidateModel
    {
        public string errmsg;
        public bool valflag;
    }
}
