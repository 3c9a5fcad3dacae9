/*
 * Swaps what fills a host container between an embedded WebBrowser and an embedded Form, and can
 * also restore a companion Panel. Each method reads the outgoing control's parent before detaching
 * it, because that parent is the host the incoming control is then attached to. The overloads that
 * take a Panel clear the host first, so only the incoming control and the panel remain in it.
 */
using System.Windows.Forms;

namespace Cost.Utility
{
    public class UtilityContent
    {
        /// <summary>
        /// The outgoing form is closed only after the browser has been attached to the host. The
        /// browser is not docked here, so its layout comes from its own settings.
        /// </summary>
        public static void ShowBrowser(WebBrowser webb, Form currentControl)
        {
            Control cobobj = currentControl.Parent;
            currentControl.Parent = null;
            webb.Parent = cobobj;
            currentControl.Close();
            webb.Focus();
        }
        public static void ShowBrowser(WebBrowser webb, Panel pnl, Form currentControl)
        {
            Control cobobj = currentControl.Parent;
            currentControl.Parent = null;
            cobobj.Controls.Clear();
            webb.Parent = cobobj;
            pnl.Parent = cobobj;
            currentControl.Close();
            webb.Focus();
        }
        /// <summary>
        /// Unlike the Form overloads, the outgoing browser is only detached. It is not closed.
        /// </summary>
        public static void ShowBrowser(WebBrowser webb, Panel pnl, WebBrowser currentControl)
        {
            Control cobobj = currentControl.Parent;
            currentControl.Parent = null;
            cobobj.Controls.Clear();
            webb.Parent = cobobj;
            pnl.Parent = cobobj;
            webb.Focus();
        }
        public static void ShowFrmView(WebBrowser webb, Form frmview)
        {
            Control cobobj = webb.Parent;
            webb.Parent = null;
            frmview.Dock = DockStyle.Fill;
            frmview.FormBorderStyle = FormBorderStyle.None;
            // A Form must stop being top-level before it can be given a parent. Setting Parent
            // first would throw.
            frmview.TopLevel = false;
            frmview.Parent = cobobj;
            frmview.Focus();
        }
        public static void ShowFrmView(WebBrowser webb, Panel pnl, Form frmview)
        {
            Control cobobj = webb.Parent;
            webb.Parent = null;
            cobobj.Controls.Clear();
            frmview.Dock = DockStyle.Fill;
            frmview.FormBorderStyle = FormBorderStyle.None;
            frmview.TopLevel = false;
            frmview.Parent = cobobj;
            pnl.Parent = cobobj;
            frmview.Focus();
        }
    }
}
