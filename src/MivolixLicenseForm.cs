using System.Windows.Forms;

namespace SolriFen
{
    /// <summary>
    /// The licence consent dialog of FTP2 mode: 동의 ends it with DialogResult.OK, while 비동의 and
    /// closing the window end it with Cancel, which aborts the install.
    /// </summary>
    public partial class MivolixLicenseForm : Form
    {
        public MivolixLicenseForm()
        {
            InitializeComponent();
        }
    }
}
