/*
 * Declares one call that takes a temporary path and a name and returns nothing.
 */
namespace Cost.IDAL
{
    public interface ITemplate
    {
        void SaveDataFromTmp(string tmppath, string name);
    }
}
