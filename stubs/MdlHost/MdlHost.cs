// Host example for setup panels (a stand-in for the host's setup pages):
//   MdlHost <panel DLL> [<parameters file> [<seconds>]]
// creates each IMdlPlugin of the DLL, shows its control in a window, loads it with the parameter
// string from the file, and when the window is closed, or after the seconds, prints each panel's
// saved string on its own line.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MdlContracts;

namespace MdlHostExample
{
    internal static class MdlHost
    {
        [STAThread]
        private static void Main(string[] args)
        {
            var panels = Assembly.LoadFrom(args[0]).GetExportedTypes()
                .Where(t => !t.IsAbstract && typeof(IMdlPlugin).IsAssignableFrom(t))
                .Select(t => (IMdlPlugin)Activator.CreateInstance(t)).ToList();
            var form = new Form { Text = Path.GetFileName(args[0]), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            var layout = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
            form.Controls.Add(layout);
            foreach (var panel in panels)
            {
                panel.OnPanelLoad(args.Length > 1 ? File.ReadAllText(args[1]).Trim() : string.Empty);
                var control = panel.GetControl();
                control.Location = new System.Drawing.Point(0, 0);
                layout.Controls.Add(control);
            }
            if (args.Length > 2)
            {
                var timer = new Timer { Interval = Math.Max(1, int.Parse(args[2]) * 1000) };
                timer.Tick += (s, e) => form.Close();
                timer.Start();
            }
            Application.Run(form);
            foreach (var panel in panels)
            {
                Console.WriteLine(panel.OnPanelSave());
                panel.Dispose();
            }
        }
    }
}
