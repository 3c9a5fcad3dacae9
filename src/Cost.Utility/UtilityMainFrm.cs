/*
 * Holds one shared status-bar label that other code sets and reads.
 */
using System.Windows.Forms;
using Cost.Enum;
using Cost.Model.Fctn;

namespace Cost.Utility
{
    public static class UtilityMainFrm
    {
        public static ToolStripStatusLabel PjName
        {
            get;
            set;
        }
    }
}
