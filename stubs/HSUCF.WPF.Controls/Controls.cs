// Stand-in for the host's HSUCF.WPF.Controls: the message box writes its text to the console (no dialog);
// the combo box and button are the plain WPF controls.
using System;
using System.Windows;
using System.Windows.Controls;

namespace HSUCF.WPF.Controls
{
    public static class HsMessageBox
    {
        public static void Show(string message, bool isInfo)
        {
            Console.WriteLine(message);
        }

        public static void Show(Window owner, string message, bool isInfo)
        {
            Console.WriteLine(message);
        }
    }

    public class HsComboBox : ComboBox
    {
    }

    public class HsButton : Button
    {
    }
}
