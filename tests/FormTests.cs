/*
 * Drives the WinForms dialogs in process. AppConfigForm is checked as it reads and writes the
 * service's .config in a Stage folder. MivolixLicenseForm is checked for the DialogResult of a
 * click scheduled through Stage.Answer, and ClickOnPointTool against a real button and the cursor.
 * Pump runs the messages of the forms shown on the test thread.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SolriFen.Tests
{
    public class FormTests
    {
        /// <summary>
        /// Searches child controls recursively; Single fails the test when the name matches no
        /// control or more than one.
        /// </summary>
        static Control Find(Form form, string name) => form.Controls.Find(name, true).Single();

        [Fact]
        public void AppConfigFormShowsTheConfigAndSavesEdits()
        {
            var stage = new Stage();
            string config = Path.Combine(stage.Dir, "GalroLorSecureScanUtilSvc.exe.config");
            using (var form = new AppConfigForm(stage.Dir))
            {
                form.Show();
                // These are the values of the .config that Stage copies into the folder, listed in
                // the order of the five boxes.
                Assert.Equal(new[] { "127.0.0.1", "5123", @"C:\Temp\FingerDB", "0", "Data Source=localhost;Initial Catalog=FingerDB;Integrated Security=True" },
                    new[] { "txtAdminIP", "txtPort", "txtFingerDBPath", "txtNoFingerPacket", "txtDBString" }.Select(n => Find(form, n).Text));
                Find(form, "txtAdminIP").Text = "10.1.2.3";
                Find(form, "txtDBString").Text = "Data Source=db2";
                ((Button)Find(form, "btnSave")).PerformClick();
                // Save leaves the form hidden, and the file then holds both edits and the
                // untouched port.
                Assert.False(form.Visible);
            }
            string saved = File.ReadAllText(config);
            Assert.Contains("value=\"10.1.2.3\"", saved);
            Assert.Contains("connectionString=\"Data Source=db2\"", saved);
            Assert.Contains("value=\"5123\"", saved);

            // A trailing slash on the folder must still find the same .config, which now holds the
            // saved address.
            using (var form = new AppConfigForm(stage.Dir + "/"))
            {
                form.Show();
                Assert.Equal("10.1.2.3", Find(form, "txtAdminIP").Text);
                Find(form, "txtAdminIP").Text = "10.9.9.9";
                ((Button)Find(form, "btnCancel")).PerformClick();
                Assert.False(form.Visible);
            }
            Assert.Equal(saved, File.ReadAllText(config));
        }

        [Fact]
        public void AppConfigFormOpensAConfigThatLacksSettingsAndSavesThem()
        {
            var stage = new Stage();
            string config = Path.Combine(stage.Dir, "GalroLorSecureScanUtilSvc.exe.config");
            // The config holds only AdminIP, so the missing settings show as empty boxes and Save
            // must add the connection string.
            File.WriteAllText(config, "<configuration><appSettings><add key=\"AdminIP\" value=\"10.0.0.1\" /></appSettings></configuration>");
            using (var form = new AppConfigForm(stage.Dir))
            {
                form.Show();
                Assert.Equal(new[] { "10.0.0.1", "", "" }, new[] { "txtAdminIP", "txtFingerDBPath", "txtDBString" }.Select(n => Find(form, n).Text));
                Find(form, "txtDBString").Text = "Data Source=db3";
                ((Button)Find(form, "btnSave")).PerformClick();
            }
            Assert.Contains("connectionString=\"Data Source=db3\"", File.ReadAllText(config));
        }

        [Theory]
        [InlineData("동의", DialogResult.OK)]
        [InlineData("비동의", DialogResult.Cancel)]
        public void LicenseFormGivesOkOnlyForConsent(string button, DialogResult expected)
        {
            // Registered before ShowDialog, which blocks; the idle handler clicks the button once
            // the modal dialog is visible.
            Stage.Answer<MivolixLicenseForm>(button);
            using (var form = new MivolixLicenseForm())
                Assert.Equal(expected, form.ShowDialog());
        }

        [Fact]
        public void ClickOnPointClicksTheButtonAndPutsTheCursorBack()
        {
            // The Manual position fixes where the form sits, and (60, 70) falls inside the button,
            // which spans x 50 to 170 and y 60 to 100.
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100), ClientSize = new Size(300, 200) })
            {
                var button = new Button { Location = new Point(50, 60), Size = new Size(120, 40) };
                int clicks = 0;
                button.Click += (s, e) => clicks++;
                form.Controls.Add(button);
                form.Show();
                Pump(500);
                // A known start position away from the button lets the last assert see whether the
                // cursor is put back.
                Cursor.Position = new Point(10, 10);
                new ClickOnPointTool().ClickOnPoint(form.Handle, new Point(60, 70));
                Pump(1000);
                Assert.Equal(1, clicks);
                Assert.Equal(new Point(10, 10), Cursor.Position);
            }
        }

        static void Pump(int ms)
        {
            // Calls DoEvents every 10 ms until ms milliseconds pass, so shown forms paint and
            // clicks get handled.
            for (var end = System.DateTime.Now.AddMilliseconds(ms); System.DateTime.Now < end; System.Threading.Thread.Sleep(10))
                Application.DoEvents();
        }
    }
}
