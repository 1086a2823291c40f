/*
 * Edits the .config file of a service executable in a given folder. The constructor fixes the
 * folder path. The Load handler reads four app settings and one connection string into text boxes.
 * Save writes all five back and closes the form, while Cancel closes it without writing anything.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;

namespace SolriFen
{
    public partial class AppConfigForm : Form
    {
        public string m_Path = "";
        public string m_Exe = "GalroLorSecureScanUtilSvc.exe";
        /// <summary>
        /// Adds a trailing backslash when it is missing, so that m_Path + m_Exe is a full file
        /// path. For example, C:\Svc becomes C:\Svc\ before the executable name is appended.
        /// </summary>
        public AppConfigForm(string TargetPath)
        {
            InitializeComponent();
            if (TargetPath.EndsWith("\\"))
            {
                m_Path = TargetPath;
            }
            else
            {
                m_Path = TargetPath + "\\";
            }

        }

        private void AppConfigForm_Load(object sender, EventArgs e)
        {
            Trace.WriteLine("Path:" + m_Path);
            // OpenExeConfiguration takes the executable's path and works on the .config file that
            // sits beside it.
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(m_Path+ m_Exe);
            // A missing key or connection name leaves its box empty; Save adds it.
            txtAdminIP.Text = configuration.AppSettings.Settings["AdminIP"]?.Value;
            // The port box shows 5123 when FingerPort is missing or is not an integer. A stored
            // value of 6000 shows as 6000.
            int fingerPort = 5123;
            if (int.TryParse(configuration.AppSettings.Settings["FingerPort"]?.Value, out int port))
            {
                fingerPort = port;
            }
            txtPort.Text = fingerPort.ToString();
            txtFingerDBPath.Text = configuration.AppSettings.Settings["FingerDBPath"]?.Value;
            txtNoFingerPacket.Text = configuration.AppSettings.Settings["NOFINGERPACKET"]?.Value;
            txtDBString.Text = configuration.ConnectionStrings.ConnectionStrings["MSConnectionString"]?.ConnectionString;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(m_Path + m_Exe);
            // The assignments below set every value outright, replacing whatever Add leaves for a
            // key that already exists. These calls only make sure all four keys exist before their
            // indexers are used.
            configuration.AppSettings.Settings.Add("AdminIP", "");
            configuration.AppSettings.Settings.Add("FingerPort", "");
            configuration.AppSettings.Settings.Add("FingerDBPath", "");
            configuration.AppSettings.Settings.Add("NOFINGERPACKET", "");
            bool Added = false;
            // A connection string name may appear only once in the collection. The entry is
            // therefore added only when no existing name matches exactly, using case-sensitive
            // Equals.
            foreach (ConnectionStringSettings item in configuration.ConnectionStrings.ConnectionStrings)
            {
                if (item.Name.Equals("MSConnectionString"))
                {
                    Added = true;
                    break;
                }
            }
            if (Added == false)
            {
                configuration.ConnectionStrings.ConnectionStrings.Add(
                    new ConnectionStringSettings("MSConnectionString", "", "System.Data.SqlClient"));
            }
            configuration.AppSettings.Settings["AdminIP"].Value = txtAdminIP.Text;
            configuration.AppSettings.Settings["FingerPort"].Value = txtPort.Text;
            configuration.AppSettings.Settings["FingerDBPath"].Value = txtFingerDBPath.Text;
            configuration.AppSettings.Settings["NOFINGERPACKET"].Value = txtNoFingerPacket.Text;
            configuration.ConnectionStrings.ConnectionStrings["MSConnectionString"].ConnectionString = txtDBString.Text;
            // Modified mode writes back only the settings changed above.
            configuration.Save(ConfigurationSaveMode.Modified);
            this.Close();
        }
    }
}
