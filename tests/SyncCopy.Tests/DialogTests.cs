/*
 * Tests the settings and info dialogs opened from frmMain's buttons. Each dialog is answered from
 * the timer callback in MainWindow.Click, and the test then checks the dialog's controls, the
 * saved config and the reloaded trees.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SyncCopy.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Fills both path boxes of the settings dialog and clicks the named button.
        /// </summary>
        static void Answer(Form dialog, string path1, string path2, string button)
        {
            MainWindow.Get<TextBox>(dialog, "txtPath1").Text = path1;
            MainWindow.Get<TextBox>(dialog, "txtPath2").Text = path2;
            MainWindow.Get<Button>(dialog, button).PerformClick();
        }

        [Fact]
        public void SettingSavesBothFoldersAndReloadsTheTrees()
        {
            // The default constructor shows the form at once on the two temporary folders.
            using (MainWindow w = new MainWindow())
            {
                string new1 = MainWindow.NewFolder();
                string new2 = MainWindow.NewFolder();
                MainWindow.Write(new1, "one.txt", "1");
                MainWindow.Write(new2, "two.txt", "2");
                string shown = null;

                // Cancel must show the current right path and change neither the tree root nor the
                // saved path1.
                w.Click("btnSetting", d => { shown = MainWindow.Get<TextBox>(d, "txtPath2").Text; Answer(d, new1, new2, "btnCancel"); });
                Assert.Equal(w.Right, shown);
                Assert.Equal(w.Left, ((FileInfoStruct)w.Tv1.Nodes[0].Tag).path);
                Assert.Equal(w.Left, MainWindow.Config().AppSettings.Settings["path1"].Value);

                // OK with two new folders reloads both trees from them. Closing the form and
                // showing a fresh one then proves new2 was saved to config.
                Assert.Equal(new[] { "設定" }, w.Click("btnSetting", d => Answer(d, new1, new2, "btnOK")));
                Assert.NotNull(MainWindow.Node(w.Tv1, @"ROOT\one.txt"));
                Assert.NotNull(MainWindow.Node(w.Tv2, @"ROOT\two.txt"));
                w.Form.Close();
                w.Show();
                Assert.Equal(new2, ((FileInfoStruct)w.Tv2.Nodes[0].Tag).path);

                string missing = Path.Combine(new1, "missing");
                // A missing folder on OK opens the settings dialog and then an error dialog, which
                // the answer closes. The left tree keeps new1.
                Assert.Equal(new[] { "設定", "エラー" }, w.Click("btnSetting", d => { if (d is frmSetting) Answer(d, missing, new2, "btnOK"); else d.Close(); }));
                Assert.Equal(new1, ((FileInfoStruct)w.Tv1.Nodes[0].Tag).path);
                Directory.Delete(new1, true);
                Directory.Delete(new2, true);
            }
        }

        [Fact]
        public void InfoShowsNameAndVersionAndOkClosesIt()
        {
            using (MainWindow w = new MainWindow())
            {
                string name = null, version = null;
                Assert.Equal(new[] { "情報" }, w.Click("btnInfo", d =>
                {
                    name = MainWindow.Get<Label>(d, "lblProductName").Text;
                    version = MainWindow.Get<Label>(d, "lblVersion").Text;
                    MainWindow.Get<Button>(d, "btnOK").PerformClick();
                }));
                // Contains is used because the label puts "Version " before the version text.
                Assembly program = typeof(frmMain).Assembly;
                Assert.Equal(program.GetCustomAttribute<AssemblyProductAttribute>().Product, name);
                Assert.Contains(program.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion, version);
            }
        }
    }
}
