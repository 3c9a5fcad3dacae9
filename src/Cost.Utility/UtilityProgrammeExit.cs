/*
 * Saves the item view settings first, then logs off the passport session.
 */
namespace Cost.Utility
{
    public class UtilityProgrammeExit
    {

        public static void PgExit()
        {
            UtilityItemView.SaveItvCfg();
            UtilityLogin.LoginOff();
        }

    }
}
