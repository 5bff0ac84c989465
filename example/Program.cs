using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings.Settings;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Example
{
    /// <summary>The start: plays the studio's part for the nailboard module.</summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // Started with `debug`, the studio's debug mode is on and the board shows its DEBUG actions.
            RedPillMod.IsActive = args.Contains("debug");
            Application.EnableVisualStyles();
            FlexProject project = SampleProject.Create();
            FlexProject.CurrentProject = project;
            Singleton<EventProvider>.Instance.Register(NamedEvents.StudioEntitySaveAs, StudioWindow.OnSaveAs);
            StudioWindow window = new StudioWindow(project);
            window.Load += (s, e) => window.Open(project.Nailboards[0]);
            window.FormClosing += (s, e) => window.CloseDocument();
            Application.Run(window);
        }
    }
}
