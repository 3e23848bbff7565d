using System;
using System.Threading;
using System.Windows.Forms;

using SurroundVSTGui;
using zalbeLia;

namespace Example
{
    /// <summary>
    /// Plays the plug-in host's part: shows the surround panner editor in a window and refreshes
    /// it from its own thread. MockSurroundParameters stands in for the plug-in's parameters.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            MockSurroundParameters parameters = new MockSurroundParameters();
            parameters.NumInputs = 2;

            SurroundGui gui = new SurroundGui(parameters);
            gui.SetSurroundParameters();

            Form form = new Form();
            form.Text = "Surround panner";
            form.ClientSize = gui.Size;
            gui.Dock = DockStyle.Fill;
            form.Controls.Add(gui);

            // The host refreshes its editor from its own thread a few times a second, while the
            // window is open.
            System.Threading.Timer refresh = null;
            form.Shown += delegate { refresh = new System.Threading.Timer(delegate { gui.UpdateAll(); }, null, 0, 250); };
            form.FormClosing += delegate { refresh.Dispose(); };
            Application.Run(form);
        }
    }
}
