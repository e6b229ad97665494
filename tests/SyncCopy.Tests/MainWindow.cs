/*
 * Shows frmMain on two fresh temporary folders that it writes into the test executable's
 * appSettings as path1 and path2. It reaches the form's private controls and handlers by
 * reflection. WithDialogs runs an action while a timer watches Application.OpenForms, so modal
 * dialogs the action opens are recorded and answered instead of blocking the test. Dispose closes
 * the form and deletes both folders. Parallel runs are disabled because all tests share one config
 * file and the UI thread's open forms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyncCopy.Tests
{
    /// <summary>
    /// frmMain shown on two temporary folders set as path1/path2, driven through its own
    /// controls and handlers.
    /// </summary>
    public class MainWindow : IDisposable
    {
        /// <summary>
        /// Private instance members, matching designer control fields and event handlers.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Each instance gets its own empty temporary folders.
        /// </summary>
        public readonly string Left = NewFolder();
        public readonly string Right = NewFolder();
        public frmMain Form;

        /// <summary>
        /// Paths are written to config before any Show, because the form reads them when it loads.
        /// </summary>
        public MainWindow(bool show = true)
        {
            SetPaths(Left, Right);
            if (show)
            {
                Show();
            }
        }

        public static string NewFolder()
        {
            // The "N" format gives a 32-digit hex GUID without hyphens as a unique folder name.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static Configuration Config()
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }

        public static void SetPaths(string path1, string path2)
        {
            Configuration config = Config();
            // Removing first leaves each key holding only the new value.
            config.AppSettings.Settings.Remove("path1");
            config.AppSettings.Settings.Remove("path2");
            config.AppSettings.Settings.Add("path1", path1);
            config.AppSettings.Settings.Add("path2", path2);
            config.Save(ConfigurationSaveMode.Modified);
        }

        public void Show()
        {
            Form = new frmMain();
            Form.Show();
            // DoEvents lets the form finish loading and painting before the test reads its trees.
            Application.DoEvents();
        }

        public TreeView Tv1 { get { return Get<TreeView>("tv1"); } }
        public TreeView Tv2 { get { return Get<TreeView>("tv2"); } }

        public T Get<T>(string field)
        {
            return Get<T>(Form, field);
        }

        public static T Get<T>(object owner, string field)
        {
            // Reads a private field by exact name and casts it to T.
            return (T)owner.GetType().GetField(field, Private).GetValue(owner);
        }

        public void Call(string method, params object[] args)
        {
            // Exceptions thrown by the handler surface wrapped in TargetInvocationException.
            typeof(frmMain).GetMethod(method, Private).Invoke(Form, args);
        }

        /// <summary>Clicks a button; dialogs it opens are passed to answer, or closed.</summary>
        public List<string> Click(string button, Action<Form> answer = null)
        {
            return WithDialogs(() => Get<Button>(button).PerformClick(), answer);
        }

        public List<string> WithDialogs(Action act, Action<Form> answer = null)
        {
            List<string> titles = new List<string>();
            List<Form> seen = new List<Form>();
            int ticks = 0;
            // A Windows Forms timer ticks on the UI thread, and a modal dialog's message loop
            // keeps pumping. Ticks therefore fire while act is blocked inside ShowDialog.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The collection is copied because closing a dialog during the loop changes
                // Application.OpenForms.
                foreach (Form dialog in new ArrayList(Application.OpenForms))
                {
                    // Skips the main window and any hidden form.
                    if (dialog == Form || !dialog.Visible)
                    {
                        continue;
                    }
                    // A dialog is recorded and answered only the first time it is seen. Without an
                    // answer it is closed.
                    if (!seen.Contains(dialog))
                    {
                        seen.Add(dialog);
                        titles.Add(dialog.Text);
                        (answer ?? (d => d.Close()))(dialog);
                    }
                    else if (++ticks > 20)
                    {
                        // An answer that did not close its dialog fails the test instead of hanging it.
                        titles.Add(dialog.Text + " (not closed)");
                        // ticks is shared by all dialogs and never reset. The 21st re-sighting in
                        // total, about two seconds at 100 ms, triggers this.
                        dialog.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                // Disposing after act returns stops any later tick from touching forms.
                timer.Dispose();
            }
            return titles;
        }

        /// <summary>Clicks a node with the mouse, as tv_NodeMouseClick sees it.</summary>
        public void ClickNode(TreeView tv, TreeNode node)
        {
            // Simulates a single left click at (0, 0) on the node.
            Call(tv.Name + "_NodeMouseClick", tv, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        public static TreeNode Node(TreeView tv, string fullPath)
        {
            // Matches TreeNode.FullPath with backslashes, such as ROOT\sub\deep\a.txt. It searches
            // depth-first and returns the first match, or null.
            return Find(tv.Nodes, fullPath);
        }

        static TreeNode Find(TreeNodeCollection nodes, string fullPath)
        {
            foreach (TreeNode tn in nodes)
            {
                TreeNode found = tn.FullPath == fullPath ? tn : Find(tn.Nodes, fullPath);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static string Write(string folder, string file, string text)
        {
            string path = Path.Combine(folder, file);
            // Creates intermediate folders so nested relative paths like a/b/y.txt can be written.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        public void Dispose()
        {
            // Form is null if Show was never called, and may already be disposed by a test.
            if (Form != null && !Form.IsDisposed)
            {
                Form.Close();
                Form.Dispose();
            }
            Directory.Delete(Left, true);
            Directory.Delete(Right, true);
        }
    }
}
