/*
 * Runs the installers of one assembly from the command line. The last argument is the assembly
 * path, and the earlier name=value arguments fill one Context that every installer shares, while
 * each installer gets its own fresh state Hashtable. If an Install fails, only the failing
 * installer is rolled back and the exit code is 1; otherwise it is 0.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SolriFenHost
{
    /// <summary>
    /// Does the host's part, as InstallUtil does: [/u] [/name=value ...] path/to/SolriFen.dll.
    /// Each installer marked [RunInstaller(true)] gets a Context with every name=value and
    /// assemblypath, then Install and Commit (Rollback when Install throws), or Uninstall with /u.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            // Adds a console listener so that Trace output written during the run appears on the
            // console.
            Trace.Listeners.Add(new ConsoleTraceListener());
            string assemblyPath = Path.GetFullPath(args.Last());
            var context = new InstallContext();
            foreach (string arg in args.Take(args.Length - 1).Where(a => a.Contains("=")))
            {
                int i = arg.IndexOf('=');
                // The key drops the first character, so "/mode1=SFTP" gives i = 6, key "mode1" and
                // value "SFTP".
                context.Parameters[arg.Substring(1, i - 1)] = arg.Substring(i + 1);
            }
            context.Parameters["assemblypath"] = assemblyPath;
            var types = Assembly.LoadFrom(assemblyPath).GetTypes()
                .Where(t => typeof(Installer).IsAssignableFrom(t) && t.GetCustomAttributes<RunInstallerAttribute>().Any(a => a.RunInstaller));
            foreach (Type type in types)
            {
                var installer = (Installer)Activator.CreateInstance(type);
                installer.Context = context;
                var state = new Hashtable();
                if (args.Contains("/u"))
                {
                    // With /u nothing catches an exception from Uninstall, so it ends the program.
                    installer.Uninstall(state);
                    continue;
                }
                try
                {
                    installer.Install(state);
                    installer.Commit(state);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(type.Name + ": " + e.Message);
                    installer.Rollback(state);
                    // Installers that ran before this one stay committed, and those after it never
                    // run.
                    return 1;
                }
            }
            return 0;
        }
    }
}
