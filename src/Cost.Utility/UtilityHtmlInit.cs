/*
 * Appends the id's last dot-suffix to each field name: id "a.b.3" with fields x and y gives "x.3"
 * and "y.3". An id with no dot returns the same array instance.
 */
namespace Cost.Utility
{
    public class UtilityHtmlInit
    {
        public static string[] getmultid(string id, string[] fields)
        {
            int startid = id.LastIndexOf(".");
            if (startid == -1) return fields;
            string[] mids = new string[fields.Length];
            for (int i = 0; i < fields.Length; i++)
                mids[i] = fields[i] + id.Substring(startid);
            return mids;
        }
    }
}
