using System.Windows.Forms;

namespace Cost.Model
{
    /// <summary>
    /// Adds no members, so it behaves exactly like Panel.
    /// </summary>
    public class CostPanel : Panel
    {
    }
}
