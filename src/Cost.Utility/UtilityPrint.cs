/*
 * Holds a single static bool flag, printpjname, shared process-wide.
 */
using Cost.Model;


namespace Cost.Utility
{
    public class UtilityPrint
    {      
        public static bool printpjname
        {
            get;
            set;
        }              
    }
}
