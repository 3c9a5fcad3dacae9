using System;
using System.Windows.Forms;

namespace Cost.IDAL
{
    /// <summary>
    /// Builds menus into both controls. The two delegates are passed through as handlers.
    /// </summary>
    public interface IMenuCreate
    {
        void CreateMenu(Control siderBar, Control menuBar, Delegate myevent, Delegate colpanevent);
    }
}
