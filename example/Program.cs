// Stands in for the host, Visual Studio 2008: it creates the registry key that an
// installed Visual Studio 2008 holds, then opens the add-in's settings dialog.
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace RunVistaGadget25
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\VisualStudio\\9.0").Close();
            Application.Run(new GadgetSettings());
        }
    }
}
