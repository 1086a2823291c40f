/*
 * An installer that reads the mode1 and uilevel parameters on install. It may show a license
 * dialog, recreates a Start menu shortcut, creates working folders and adds an inbound firewall
 * rule for the service executable. It may also launch a manager program, then registers,
 * configures and starts a Windows service through sc.exe. Uninstall derives the same service name,
 * executable path and firewall rule from mode1, so both phases need the same mode1 value. Most
 * file steps swallow their own exceptions, so one failure does not stop the rest.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using System.ComponentModel;
using System.Configuration.Install;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IWshRuntimeLibrary;
using System.Text;
using File = System.IO.File;

namespace SolriFen
{
    [RunInstaller(true)]
    public partial class SolriFen : Installer
    {
        public SolriFen()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Writes the parameter counts and each key=value pair of the installer context to the
        /// trace output.
        /// </summary>
        private void writeContext()
        {
            Trace.WriteLine("ContextParameters");
            Trace.WriteLine("Count: " + Context.Parameters.Count.ToString());
            Trace.WriteLine("Keys: " + Context.Parameters.Keys.Count.ToString());
            Trace.WriteLine("Values: " + Context.Parameters.Values.Count.ToString());
            foreach (string key in Context.Parameters.Keys)
            {
                Trace.WriteLine("ContextKey[" + key + "]=" + Context.Parameters[key].ToString());
            }
        }
        #region Installer events
        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
        }
        protected override void OnBeforeInstall(IDictionary savedState)
        {
            base.OnBeforeInstall(savedState);
        }
        protected override void OnAfterUninstall(IDictionary savedState)
        {
            base.OnAfterUninstall(savedState);
        }
        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            base.OnBeforeUninstall(savedState);

        }
        #endregion
        public override void Install(IDictionary stateSaver)
        {
            string mode = "unknown mode";
            string uilevel = "5";
            int n_uilevel = 5;
            bool mivolix_mode = false;
            // A mode1 of "FTP2" sets mivolix_mode and is otherwise treated as FTP. Without mode1,
            // the text "unknown mode" flows into the firewall rule name and the FTP service name
            // is used.
            if (Context.Parameters.ContainsKey("mode1"))
            {
                mode = Context.Parameters["mode1"].ToString();
                if (mode.Equals("FTP2"))
                {
                    mivolix_mode = true;
                    mode = "FTP";
                }
            }
            // uilevel stays "5" when the parameter is absent.
            if (Context.Parameters.ContainsKey("uilevel"))
            {
                uilevel = Context.Parameters["uilevel"].ToString();
            }
            Trace.WriteLine("OnInstall :" + mode + ":" + uilevel);
            // On unparseable text, TryParse sets n_uilevel to 0. So "5" (the default), "0" or
            // "abc" all fall outside 1..3 and later launch the manager program, while "2" does
            // not.
            int.TryParse(uilevel, out n_uilevel);

            // In FTP2 mode, installation goes on only if the license dialog returns OK. Otherwise
            // the thrown InstallException fails this installer step. The dialog's owner window
            // comes from WindowWrapper.
            if (mivolix_mode)
            {
                var dialog = new MivolixLicenseForm();
                if (dialog.ShowDialog(new WindowWrapper()) != DialogResult.OK)
                {
                    throw new InstallException("라이선스 비동의!!");
                }
            }

            // The shortcut is handled in every mode. Any existing file is deleted and then
            // recreated. Failures in both steps are ignored, so installation continues even
            // without a shortcut.
            string linkPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu)
                        + "\\Programs" + "\\엡손 스캔 유틸리티" + ".lnk";
            FileInfo shortcutFileInfo = new FileInfo(linkPath);
            if (shortcutFileInfo.Exists)
            {
                try
                {
                    File.Delete(linkPath);
                }
                catch (Exception)
                {
                }
            }
            try
            {
                // WshShell comes from the Windows Script Host COM library. CreateShortcut only
                // builds the object, and nothing is written to disk until Save is called.
                WshShell shell = new WshShell();

                IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(shortcutFileInfo.FullName);

                var sb = new StringBuilder();
                sb.Append(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86));
                sb.Append("\\Mivolix Scan Utility\\MivolixScanUtilityMgr.exe");
                shortcut.TargetPath = sb.ToString();
                shortcut.IconLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Mivolix Scan Utility", "icon4.ico");
                shortcut.WorkingDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Mivolix Scan Utility");

                shortcut.Save();

            }
            catch (Exception)
            {
            }

            // assemblypath is the path of this installer's assembly, so execDir is the install
            // folder. The Logs folder is created inside it.
            string execDir = Path.GetDirectoryName(Context.Parameters["assemblypath"].ToString());
            string logDir = Path.Combine(execDir, "Logs");
            try
            {
                if (!Directory.Exists(logDir))
                {
                    Directory.CreateDirectory(logDir);
                }
            }
            catch (Exception)
            {
            }
            try
            {

                if (!Directory.Exists("C:\\Temp"))
                {
                    Directory.CreateDirectory("C:\\Temp");
                }
            }
            catch (Exception)
            {
            }
            if (mivolix_mode)
            {
                try
                {

                    if (!Directory.Exists("C:\\Mivolix Scan Utility"))
                    {
                        Directory.CreateDirectory("C:\\Mivolix Scan Utility");
                    }
                }
                catch (Exception)
                {
                }
            }
            // sPath starts as the shipped executable. In FTP2 mode that file and its config are
            // renamed, and sPath switches to the new name so the firewall rule and service use it.
            // Move failures are only traced.
            string sPath = Path.Combine(execDir, "GalroLorSecureScanUtilSvc.exe");
            string scanUtilPath = "ScanServerManager.exe";
            string ruleArgs = "";
            if (mivolix_mode)
            {
                String svcpath = Path.Combine(execDir, "MivolixScanUtilityService.exe");
                Trace.WriteLine("P1:" + sPath);
                Trace.WriteLine("P2:" + svcpath);
                scanUtilPath = "MivolixScanUtilityMgr.exe";
                try
                {
                    // File.Move fails when the destination exists, so any leftover target file and
                    // config from an earlier install are deleted first.
                    if (File.Exists(svcpath))
                    {
                        File.Delete(svcpath);
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    if (File.Exists(svcpath + ".config"))
                    {
                        File.Delete(svcpath + ".config");
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    File.Move(sPath, svcpath);
                    Trace.WriteLine("P Move OK");
                }
                catch (Exception e1)
                {
                    Trace.WriteLine("P Move Err:" + e1);
                }
                try
                {
                    File.Move(sPath + ".config", svcpath + ".config");
                    Trace.WriteLine("cfg Move OK");
                }
                catch (Exception e1)
                {
                    Trace.WriteLine("cfg Move Err:" + e1);
                }

                sPath = svcpath;
                ruleArgs = "advfirewall firewall add rule name=\"Mivolix Scan Utility\" dir=in program=\"" + sPath + "\" action=allow";
            }
            else
            {
                // Quotes are stripped from mode so the rule name stays a single quoted netsh
                // argument. For example, mode SFTP gives a name ending in "SFTP ScanUtility".
                ruleArgs = "advfirewall firewall add rule name=\"GalroLor " + mode.Replace("\"", "") + " ScanUtility\" dir=in program=\"" + sPath + "\" action=allow";
            }

            // WaitForExit makes the firewall step finish before the manager launch and service
            // registration begin.
            Process process = new Process();
            process.StartInfo.Arguments = ruleArgs;
            process.StartInfo.FileName = "netsh.exe";
            process.Start();
            process.WaitForExit();



            // Runs the manager program with -i from execDir and blocks until it closes, before the
            // service is registered.
            if (n_uilevel < 1 || n_uilevel > 3)
            {
                ProcessStartInfo startInfo = new
                ProcessStartInfo(scanUtilPath, "-i");
                Trace.WriteLine("Open ScanServerManager!");
                startInfo.WorkingDirectory = execDir;
                Process.Start(startInfo).WaitForExit();
            }
            // The defaults select the FTP service. FTP2 keeps option M=FTP but uses its own names,
            // SFTP switches both names and the option, and any other mode, including "unknown
            // mode", gets the FTP service.
            string myServiceName = "GalroLorSecureScanUtilSvc_FTP";
            string displayname = "GalroLorSecure FTP 스캔 유틸리티 서비스";
            string option = " M=FTP";
            if (mivolix_mode)
            {
                myServiceName = "Mivolix Scan Utility";
                displayname = "엡손 스캔 유틸리티";
            }
            else if (mode.Equals("SFTP"))
            {
                option = " M=SFTP";
                myServiceName = "GalroLorSecureScanUtilSvc_SFTP";
                displayname = "GalroLorSecure SFTP 스캔 유틸리티 서비스";
            }

            //서비스가 이미 등록되지 않았으면
            if (ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == myServiceName) == null)
            {
                // sc.exe needs the space after each "name=" token. The option sits inside the
                // binpath quotes, so it becomes part of the service command line; the executable's
                // path is quoted within them, so a path with spaces cannot be read as a shorter one.
                ProcessStartInfo startInfo = new
                ProcessStartInfo("sc.exe",
                    "create \"" + myServiceName + "\" displayname= \"" + displayname + "\" start= auto binpath= \"\\\"" + sPath + "\\\"" + option + "\"");
                // For example, with sPath C:\Svc Dir\x.exe in SFTP mode, the registered service
                // command line becomes "C:\Svc Dir\x.exe" M=SFTP.
                Trace.WriteLine("Install " + myServiceName + "!");
                startInfo.WorkingDirectory = execDir;
                Process.Start(startInfo).WaitForExit();

                // Sets recovery so sc.exe restarts the service 60000 ms after a failure. The
                // failure count resets after 86400 seconds without failures.
                startInfo = new
                        ProcessStartInfo("sc.exe",
                            "failure \"" + myServiceName + "\" actions= restart/60000 reset= 86400");
                Trace.WriteLine("Set service auto refresh!");
                startInfo.WorkingDirectory = execDir;
                Process.Start(startInfo).WaitForExit();

                //service start
                startInfo = new
                ProcessStartInfo("sc.exe",
                    "start \"" + myServiceName + "\"");
                Trace.WriteLine("service auto start!");
                startInfo.WorkingDirectory = execDir;
                Process.Start(startInfo).WaitForExit();

            }
            else
            {
                // An existing service of that name is left as it is. It is not updated with a new
                // path, option or recovery setting, and it is not started here.
                Trace.WriteLine(myServiceName + " already exists!");
            }

            base.Install(stateSaver);
        }
        /// <summary>
        /// Kills each process whose name starts with scanservermanager, in any letter case, and
        /// skips any that cannot be killed. It returns true once the process list has been walked,
        /// even if some kills failed, and false only when listing processes throws.
        /// </summary>
        public bool KillAllProcess()
        {
            bool isExited = false;
            try
            {
                Process[] processes = Process.GetProcesses();
                if (processes != null)
                {
                    foreach (Process p in processes)
                    {
                        string pname = p.ProcessName.ToLower();
                        try
                        {
                            if (pname.StartsWith("scanservermanager"))
                            {
                                p.Kill();
                                Trace.WriteLine("Uninstall", "프로세스 강제 종료 :" + p.ProcessName);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    isExited = true;
                }
            }
            catch (Exception)
            {

            }
            return isExited;

        }
        /// <summary>
        /// Supplies an owner window for dialogs shown during setup. The parameterless constructor
        /// picks the main window of the first msiexec process whose title equals a fixed string.
        /// Handle stays IntPtr.Zero when no process matches.
        /// </summary>
        public class WindowWrapper : IWin32Window
        {
            private IntPtr _hwnd;

            private IntPtr InstallerWindow()
            {
                IntPtr installerWindow = IntPtr.Zero;

                foreach (var process in Process.GetProcessesByName("msiexec"))
                {
                    if (process.MainWindowHandle != IntPtr.Zero && !string.IsNullOrEmpty(process.MainWindowTitle)
                         && process.MainWindowTitle.Equals("엡손 스캔 유틸리티"))
                    {
                        Trace.WriteLine("t FOUND!");
                        installerWindow = process.MainWindowHandle;
                        break;
                    }
                }

                return installerWindow;
            }

            public WindowWrapper()
            {
                _hwnd = InstallerWindow();
            }

            public WindowWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }

            public IntPtr Handle
            {
                get
                {
                    return _hwnd;
                }
            }

        }


        /// <summary>
        /// Must receive the same mode1 as Install to find the same service name, executable and
        /// firewall rule. In FTP2 mode it targets the renamed executable.
        /// </summary>
        public override void Uninstall(IDictionary savedState)
        {
            string mode = "unknown mode";
            bool mivolix_mode = false;
            if (Context.Parameters.ContainsKey("mode1"))
            {
                mode = Context.Parameters["mode1"].ToString();
                if (mode.Equals("FTP2"))
                {
                    mivolix_mode = true;
                    mode = "FTP";
                }
            }
            Trace.WriteLine("OnUnInstall :" + mode);

            // Processes are killed and given 500 ms to exit before the service and its files are
            // touched.
            KillAllProcess();
            Thread.Sleep(500);
            string execDir = Path.GetDirectoryName(Context.Parameters["assemblypath"].ToString());
            string sPath = Path.Combine(execDir, "GalroLorSecureScanUtilSvc.exe");
            string myServiceName = "GalroLorSecureScanUtilSvc_FTP";
            if (mivolix_mode)
            {
                myServiceName = "Mivolix Scan Utility";
                sPath = Path.Combine(execDir, "MivolixScanUtilityService.exe");
            }
            else if (mode.Equals("SFTP"))
            {
                myServiceName = "GalroLorSecureScanUtilSvc_SFTP";
            }
            try
            {
                // ServiceController.Stop only requests a stop and does not wait. The 2-second
                // sleep below gives the service time to end before the sc delete and the file
                // deletions.
                ServiceController oService = ServiceController.GetServices()
                            .FirstOrDefault(s => s.ServiceName == myServiceName);
                if (oService != null)
                {
                    if (oService.Status == ServiceControllerStatus.Running)
                    {
                        oService.Stop();
                    }
                    //오류방지
                    oService.Close();
                }
                //오류방지
                Thread.Sleep(2000);
            }
            catch (Exception)
            {
            }

            try
            {
                Process process = new Process();
                if (mivolix_mode)
                {
                    // Both the rule name and the program path must match, so only the rule Install
                    // added for this executable is removed.
                    process.StartInfo.Arguments = "advfirewall firewall delete rule name=\"Mivolix Scan Utility\" program=\"" + sPath + "\"";
                }
                else
                {
                    process.StartInfo.Arguments = "advfirewall firewall delete rule name=\"GalroLor " + mode.Replace("\"", "") + " ScanUtility\" program=\"" + sPath + "\"";
                }
                process.StartInfo.FileName = "netsh.exe";
                process.Start();
                process.WaitForExit();
            }
            catch (Exception)
            {
            }
            // sc delete runs whether or not the service was found, and its exit code is not
            // checked.
            ProcessStartInfo startInfo = new
               ProcessStartInfo("sc.exe",
               "delete \"" + myServiceName + "\"");
            startInfo.WorkingDirectory = execDir;
            Process.Start(startInfo).WaitForExit();

            try
            {
                if (File.Exists(sPath))
                {
                    File.Delete(sPath);
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (File.Exists(sPath + ".config"))
                {
                    File.Delete(sPath + ".config");
                }
            }
            catch (Exception)
            {
            }
            try
            {
                Trace.WriteLine("Clean :" + execDir);
                // Deletes the *.tmp files directly in execDir, then every subfolder with its
                // contents, including the Logs folder Install created. Each item that cannot be
                // deleted is skipped.
                var directory = new DirectoryInfo(execDir);

                foreach (var file in directory.GetFiles("*.tmp"))
                {
                    try
                    {
                        file.Delete();
                    }
                    catch (Exception)
                    {
                    }
                }


                foreach (var subDirectory in directory.GetDirectories())
                {
                    try
                    {
                        subDirectory.Delete(true);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception e1)
            {
                Trace.WriteLine("Clean #Err:" + e1);
            }
            // base.Uninstall runs only after all the cleanup above.
            base.Uninstall(savedState);
        }
        /// <summary>
        /// Adds no undo of its own for the shortcut, folders, firewall rule or service that Install
        /// created.
        /// </summary>
        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }
    }
}
