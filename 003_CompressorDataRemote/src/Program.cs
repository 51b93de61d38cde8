using System;
using System.Windows.Forms;
using CompressorData.Remote.UserControls;

namespace CompressorData.Remote
{
    /// <summary>
    /// Starts the program: a window that hosts the setup control.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            SerialConfigControl control = new SerialConfigControl { Dock = DockStyle.Fill };
            Form window = new Form { ClientSize = control.Size };
            window.Controls.Add(control);
            Application.Run(window);
        }
    }
}
