namespace Cost.IDAL
{
    /// <summary>
    /// Returns HTML text looked up by HTML name or by key name.
    /// </summary>
    public interface IHtmlFace
    {
        string GetHtml(string htmlName);
        string GetHtmlContent(string keyname);
        string GetHtmlModelContent(string keyname);
    }
}
