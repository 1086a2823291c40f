/*
 * Runs the SolriFen installer against a fresh Stage and checks what the programs on PATH recorded
 * in the state folder: the rules file, the manager's command line and one record per service. The
 * tests cover SFTP, default FTP and consented FTP2 installs, an FTP2 install refused at the
 * licence dialog, and an SFTP uninstall.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace SolriFen.Tests
{
    public class InstallerTests
    {
        static readonly string Shortcut = Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu) + "\\Programs\\엡손 스캔 유틸리티.lnk";

        [Fact]
        public void SftpInstallSetsUpEverythingOnce()
        {
            var stage = new Stage();
            // The shortcut path is shared by all runs, so the old file is removed first and the
            // checks below see only this install's write.
            File.Delete(Shortcut);
            stage.Installer("mode1=SFTP", "uilevel=5").Install(new Hashtable());

            string exe = Path.Combine(stage.Dir, "GalroLorSecureScanUtilSvc.exe");
            Assert.True(Directory.Exists(Path.Combine(stage.Dir, "Logs")));
            Assert.Contains("TargetPath=", File.ReadAllText(Shortcut));
            Assert.Contains("MivolixScanUtilityMgr.exe", File.ReadAllText(Shortcut));
            // Each rule is one line of tab-separated fields naming the service exe.
            Assert.Equal("name=GalroLor SFTP ScanUtility\tdir=in\tprogram=" + exe + "\taction=allow\n", stage.Read("rules"));
            Assert.Equal("ScanServerManager.exe -i " + stage.Dir + "\n", stage.Read("manager"));
            string service = stage.Read("services/GalroLorSecureScanUtilSvc_SFTP");
            // The service starts Running, with the exe quoted and the mode given as M=SFTP after
            // it in binpath.
            Assert.Equal("status=Running\ndisplayname=GalroLorSecure SFTP 스캔 유틸리티 서비스\nstart=auto\nbinpath=\"" + exe + "\" M=SFTP\nactions=restart/60000\nreset=86400\n", service);

            // Installing again must neither add a second service record nor change this one.
            stage.Installer("mode1=SFTP", "uilevel=5").Install(new Hashtable());
            Assert.Single(Directory.GetFiles(Path.Combine(stage.State, "services")));
            Assert.Equal(service, stage.Read("services/GalroLorSecureScanUtilSvc_SFTP"));
        }

        [Fact]
        public void InstallWithoutModeTakesFtpAndQuietUiRunsNoManager()
        {
            var stage = new Stage();
            stage.Installer("uilevel=2").Install(new Hashtable());

            // Without mode1 the rule is named for an unknown mode, yet the service is set up for
            // FTP.
            Assert.StartsWith("name=GalroLor unknown mode ScanUtility\t", stage.Read("rules"));
            Assert.Contains("binpath=\"" + Path.Combine(stage.Dir, "GalroLorSecureScanUtilSvc.exe") + "\" M=FTP\n", stage.Read("services/GalroLorSecureScanUtilSvc_FTP"));
            // uilevel=2, unlike uilevel=5 above, starts no manager, so its file is never written
            // and Read gives "".
            Assert.Equal("", stage.Read("manager"));
        }

        [Fact]
        public void Ftp2InstallAfterConsentMovesTheServiceToItsOtherName()
        {
            var stage = new Stage();
            // Install shows the licence dialog modally, so the click is scheduled first.
            Stage.Answer<MivolixLicenseForm>("동의");
            stage.Installer("mode1=FTP2", "uilevel=5").Install(new Hashtable());

            string exe = Path.Combine(stage.Dir, "MivolixScanUtilityService.exe");
            // The service exe and its .config are renamed: the new names exist and the old exe is
            // gone.
            Assert.True(File.Exists(exe) && File.Exists(exe + ".config"));
            Assert.False(File.Exists(Path.Combine(stage.Dir, "GalroLorSecureScanUtilSvc.exe")));
            Assert.Equal("name=Mivolix Scan Utility\tdir=in\tprogram=" + exe + "\taction=allow\n", stage.Read("rules"));
            Assert.Equal("MivolixScanUtilityMgr.exe -i " + stage.Dir + "\n", stage.Read("manager"));
            Assert.Contains("binpath=\"" + exe + "\" M=FTP\n", stage.Read("services/Mivolix Scan Utility"));
        }

        [Fact]
        public void Ftp2InstallWithoutConsentThrowsAndChangesNothing()
        {
            var stage = new Stage();
            Stage.Answer<MivolixLicenseForm>("비동의");
            // Refusal throws before anything is set up: no rule, no service folder, and the exe
            // keeps its old name.
            Assert.Throws<InstallException>(() => stage.Installer("mode1=FTP2").Install(new Hashtable()));

            Assert.Equal("", stage.Read("rules"));
            Assert.False(Directory.Exists(Path.Combine(stage.State, "services")));
            Assert.True(File.Exists(Path.Combine(stage.Dir, "GalroLorSecureScanUtilSvc.exe")));
            Assert.False(File.Exists(Path.Combine(stage.Dir, "MivolixScanUtilityService.exe")));
        }

        [Fact]
        public void UninstallTakesTheSftpInstallDown()
        {
            var stage = new Stage();
            stage.Installer("mode1=SFTP", "uilevel=2").Install(new Hashtable());
            // A manager process is running when uninstall starts, and uninstall must end it within
            // 5 seconds.
            var manager = Process.Start(new ProcessStartInfo(Path.Combine(Stage.Stubs, "ScanServerManager.exe")) { UseShellExecute = false });
            // An extra file and folder check that uninstall empties the whole install folder, not
            // only the files it put there.
            File.WriteAllText(Path.Combine(stage.Dir, "a.tmp"), "");
            Directory.CreateDirectory(Path.Combine(stage.Dir, "sub"));

            stage.Installer("mode1=SFTP").Uninstall(new Hashtable());

            Assert.True(manager.WaitForExit(5000));
            Assert.Empty(Directory.GetFiles(Path.Combine(stage.State, "services")));
            Assert.Equal("", stage.Read("rules"));
            Assert.Empty(Directory.GetFileSystemEntries(stage.Dir));
        }
    }
}
