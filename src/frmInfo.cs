/*
 * Fills an about dialog with the application's product name and version when it is built.
 */
using System.Windows.Forms;

namespace SyncCopy
{
    public partial class frmInfo : Form
    {
        public frmInfo()
        {
            InitializeComponent();
            lblProductName.Text = Application.ProductName;
            lblVersion.Text = "Version " + Application.ProductVersion;
        }
    }
}
