using Cost.Model;

namespace Cost.IDAL
{
    /// <summary>
    /// Reads the AutoMatismBackUp settings and saves them, reporting success as a bool.
    /// </summary>
    public interface IAutoBak
    {
        AutoMatismBackUp GetAmbu();
        bool SaveAmbuSetting(AutoMatismBackUp ambu);
    }
}
