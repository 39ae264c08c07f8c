// Stand-in for ComponentOne's licence check C1.Util.Licensing.LicenseHelper (vendor runtime
// licensing of the C1 controls). No vendor licence is to be had here, so the check always
// refuses: Validate answers "unlicensed" without showing anything or throwing.
// ShowAboutBox shows a plain message box.
using System;
using System.Windows.Forms;

namespace C1.Util.Licensing
{
    public static class LicenseHelper
    {
        /// <summary>
        /// Prüft die Lizenz des Steuerelementtyps; es gibt keine, also immer false.
        /// </summary>
        public static bool Validate(Type type, object instance)
        {
            return false;
        }

        public static void ShowAboutBox(object instance)
        {
            string name = instance == null ? "ComponentOne" : instance.GetType().Name;
            MessageBox.Show(name + "\r\nNicht lizenziert.", "Info");
        }
    }
}
