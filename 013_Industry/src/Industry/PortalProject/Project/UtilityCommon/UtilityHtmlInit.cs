namespace Cost.Utility
{
    public class UtilityHtmlInit
    {
    }
}
