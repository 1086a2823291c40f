using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The tests open forms and share the stand-ins' state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolriFen.Tests
{
    /// <summary>
    /// A fresh install folder holding the service exe and its .config, and a fresh state folder for
    /// the stand-ins of stubs/, which are put on PATH.
    /// </summary>
    public class Stage
    {
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
        public readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        public readonly string State = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public Stage()
        {
            foreach (string file in new[] { "GalroLorSecureScanUtilSvc.exe", "GalroLorSecureScanUtilSvc.exe.config" })
                File.Copy(Path.Combine(Stubs, file), Path.Combine(Dir, file));
            Environment.SetEnvironmentVariable("SOLRIFEN_STATE", State);
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(Stubs))
                Environment.SetEnvironmentVariable("PATH", Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        public string Read(string name) => File.Exists(Path.Combine(State, name)) ? File.ReadAllText(Path.Combine(State, name)) : "";

        /// <summary>The installer as the host joins it: a Context with each name=value and assemblypath.</summary>
        public SolriFen Installer(params string[] parameters)
        {
            var installer = new SolriFen { Context = new System.Configuration.Install.InstallContext() };
            foreach (string p in parameters)
                installer.Context.Parameters[p.Split('=')[0]] = p.Split('=')[1];
            installer.Context.Parameters["assemblypath"] = Path.Combine(Dir, "SolriFen.dll");
            return installer;
        }

        /// <summary>Clicks the button with that text on the first open form of type T once the message loop idles.</summary>
        public static void Answer<T>(string text) where T : Form
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                Application.Idle -= idle;
                form.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
            };
            Application.Idle += idle;
        }
    }
}
