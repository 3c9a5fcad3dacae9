using System.Collections;
using Cost.Enum;
using Cost.Model;

namespace Cost.IDAL
{
    /// <summary>
    /// DataUpdate applies a Dbu to the ConnSource connection and returns a bool.
    /// </summary>
    public interface IDbu
    {
        Hashtable GetDbuHash();
        bool DataUpdate(Dbu dbu, ConnEnum ConnSource);
    }
}
