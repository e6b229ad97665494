/*
 * Edits the owning main window's two folder paths: on load it copies them from the owner, and on
 * OK it saves both to the executable's appSettings and writes them back to the owner.
 */
using System;
using System.Windows.Forms;
using System.Configuration;

namespace SyncCopy
{
    public partial class frmSetting : Form
    {
        public frmSetting()
        {
            InitializeComponent();
        }

        private void frmSetting_Load(object sender, EventArgs e)
        {
            // Owner must be a frmMain before the dialog is shown, or this cast or the reads below
            // throw.
            frmMain owner = (frmMain)Owner;
            txtPath1.Text = owner.strPath1;
            txtPath2.Text = owner.strPath2;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Saved into the same appSettings keys that frmMain_Load reads at the next start.
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Both keys must already exist in appSettings, since the indexer yields no element for
            // an absent key.
            config.AppSettings.Settings["path1"].Value = txtPath1.Text;
            config.AppSettings.Settings["path2"].Value = txtPath2.Text;
            config.Save();

            frmMain owner = (frmMain)Owner;
            owner.strPath1 = txtPath1.Text;
            owner.strPath2 = txtPath2.Text;
            // Setting DialogResult closes the modal dialog and reports OK to the caller of
            // ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
