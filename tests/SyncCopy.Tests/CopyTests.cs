/*
 * Drives frmMain's copy, sync and drop handlers over two temporary folder trees, then checks the
 * files on disk and the nodes in the trees. Each test writes its files before Show, so the first
 * tree load sees them. It then selects a node and clicks a button through MainWindow.Click, which
 * returns the titles of any dialogs that opened. An empty list means no dialog appeared. A single
 * エラー title is the expected error.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SyncCopy.Tests
{
    public class CopyTests
    {
        [Fact]
        public void CopyLeftToRightOverwritesTheMatchingFolder()
        {
            // Passing false writes the paths to config without showing the form, so files can be
            // created first.
            using (MainWindow w = new MainWindow(false))
            {
                MainWindow.Write(w.Left, "a/b/y.txt", "new");
                MainWindow.Write(w.Left, "top.txt", "top");
                MainWindow.Write(w.Left, "only/inner/z.txt", "z");
                MainWindow.Write(w.Right, "a/b/y.txt", "old");
                w.Show();

                // With no selection, copying must show one error dialog and do nothing.
                w.Tv1.SelectedNode = null;
                Assert.Equal(new[] { "エラー" }, w.Click("btnCopyFromLToR"));
                // only\inner exists only on the left, so it has no matching right folder and must
                // be refused with no folder created.
                w.Tv1.SelectedNode = MainWindow.Node(w.Tv1, @"ROOT\only\inner");
                Assert.Equal(new[] { "エラー" }, w.Click("btnCopyFromLToR"));
                Assert.False(Directory.Exists(Path.Combine(w.Right, "inner")));

                // Selecting a\b copies just that subtree into the right a\b and overwrites y.txt.
                // top.txt lies outside the selection and must stay uncopied.
                w.Tv1.SelectedNode = MainWindow.Node(w.Tv1, @"ROOT\a\b");
                Assert.Empty(w.Click("btnCopyFromLToR"));
                Assert.Equal("new", File.ReadAllText(Path.Combine(w.Right, "a/b/y.txt")));
                Assert.False(File.Exists(Path.Combine(w.Right, "top.txt")));

                // Selecting the root copies the whole left tree, creates only\inner on the right,
                // and the right tree must show the new node.
                w.Tv1.SelectedNode = w.Tv1.Nodes[0];
                Assert.Empty(w.Click("btnCopyFromLToR"));
                Assert.Equal("top", File.ReadAllText(Path.Combine(w.Right, "top.txt")));
                Assert.Equal("z", File.ReadAllText(Path.Combine(w.Right, "only/inner/z.txt")));
                Assert.NotNull(MainWindow.Node(w.Tv2, @"ROOT\only\inner\z.txt"));
            }
        }

        [Fact]
        public void CopyRightToLeftCopiesEverythingUnderTheRoot()
        {
            using (MainWindow w = new MainWindow(false))
            {
                MainWindow.Write(w.Right, "c/d.txt", "right");
                MainWindow.Write(w.Right, "c/e.txt", "e");
                MainWindow.Write(w.Left, "c/d.txt", "left");
                w.Show();

                // Copying from the right root overwrites the left c/d.txt and adds c/e.txt to the
                // left tree.
                w.Tv2.SelectedNode = w.Tv2.Nodes[0];
                Assert.Empty(w.Click("btnCopyFromRToL"));

                Assert.Equal("right", File.ReadAllText(Path.Combine(w.Left, "c/d.txt")));
                Assert.NotNull(MainWindow.Node(w.Tv1, @"ROOT\c\e.txt"));
            }
        }

        [Fact]
        public void SyncCopiesBothWaysAndOnlyAStrictlyNewerFileWins()
        {
            using (MainWindow w = new MainWindow(false))
            {
                // Times are set explicitly so the outcome does not depend on write order. new.txt
                // is an hour newer on the left, same.txt is equal, and old.txt is an hour older on
                // the left.
                DateTime now = DateTime.UtcNow;
                Stamp(MainWindow.Write(w.Left, "s/new.txt", "L"), now);
                Stamp(MainWindow.Write(w.Right, "s/new.txt", "R"), now.AddHours(-1));
                Stamp(MainWindow.Write(w.Left, "s/same.txt", "L"), now);
                Stamp(MainWindow.Write(w.Right, "s/same.txt", "R"), now);
                Stamp(MainWindow.Write(w.Left, "s/old.txt", "L"), now.AddHours(-1));
                Stamp(MainWindow.Write(w.Right, "s/old.txt", "R"), now);
                MainWindow.Write(w.Left, "s/leftonly.txt", "L");
                MainWindow.Write(w.Right, "s/rightonly.txt", "R");
                MainWindow.Write(w.Right, "top.txt", "R");
                w.Show();

                w.Tv1.SelectedNode = null;
                Assert.Equal(new[] { "エラー" }, w.Click("btnOverwriteRightFromLeft"));
                // Syncing s moves new.txt right and old.txt left, and copies each one-sided file
                // across. same.txt keeps different content on each side, because equal times copy
                // nothing.
                w.Tv1.SelectedNode = MainWindow.Node(w.Tv1, @"ROOT\s");
                Assert.Empty(w.Click("btnOverwriteRightFromLeft"));

                Assert.Equal("L", File.ReadAllText(Path.Combine(w.Right, "s/new.txt")));
                Assert.Equal("R", File.ReadAllText(Path.Combine(w.Right, "s/same.txt")));
                Assert.Equal("L", File.ReadAllText(Path.Combine(w.Left, "s/same.txt")));
                Assert.Equal("R", File.ReadAllText(Path.Combine(w.Left, "s/old.txt")));
                Assert.Equal("L", File.ReadAllText(Path.Combine(w.Right, "s/leftonly.txt")));
                Assert.Equal("R", File.ReadAllText(Path.Combine(w.Left, "s/rightonly.txt")));
                Assert.NotNull(MainWindow.Node(w.Tv1, @"ROOT\s\rightonly.txt"));
                // top.txt sits outside the selected s folder, so it must not reach the left yet.
                Assert.False(File.Exists(Path.Combine(w.Left, "top.txt")));

                // Syncing from the root also pulls the right-only top.txt into the left folder and
                // tree.
                w.Tv1.SelectedNode = w.Tv1.Nodes[0];
                Assert.Empty(w.Click("btnOverwriteRightFromLeft"));
                Assert.Equal("R", File.ReadAllText(Path.Combine(w.Left, "top.txt")));
                Assert.NotNull(MainWindow.Node(w.Tv1, @"ROOT\top.txt"));
            }
        }

        [Fact]
        public void DroppedFolderGoesIntoTheNodeAndTheMatchingFolderOfTheOtherTree()
        {
            using (MainWindow w = new MainWindow(false))
            {
                // The source folder lies outside both trees. dropped is its pkg subfolder and file
                // is a lone f.txt.
                string source = MainWindow.NewFolder();
                string dropped = Path.GetDirectoryName(MainWindow.Write(source, "pkg/p.txt", "p"));
                string file = MainWindow.Write(source, "f.txt", "f");
                Directory.CreateDirectory(Path.Combine(w.Left, "d"));
                Directory.CreateDirectory(Path.Combine(w.Right, "d"));
                w.Show();
                w.Tv1.ExpandAll();

                // Dropping pkg onto the left d folder is expected to copy it into d on both sides.
                Drop(w, w.Tv1, MainWindow.Node(w.Tv1, @"ROOT\d"), dropped);
                // Dropping a single file onto the right root must show no dialog and leave no
                // f.txt on the right.
                Drop(w, w.Tv2, w.Tv2.Nodes[0], file);
                // Dropping pkg onto the right root is expected to place it under both roots.
                Drop(w, w.Tv2, w.Tv2.Nodes[0], dropped);
                // The source is deleted before the checks, so the files read below must be
                // independent copies.
                Directory.Delete(source, true);

                Assert.Equal("p", File.ReadAllText(Path.Combine(w.Left, "d/pkg/p.txt")));
                Assert.Equal("p", File.ReadAllText(Path.Combine(w.Right, "d/pkg/p.txt")));
                Assert.True(File.Exists(Path.Combine(w.Left, "pkg/p.txt")));
                Assert.True(File.Exists(Path.Combine(w.Right, "pkg/p.txt")));
                Assert.False(File.Exists(Path.Combine(w.Right, "f.txt")));
                Assert.NotNull(MainWindow.Node(w.Tv2, @"ROOT\d\pkg\p.txt"));
                Assert.NotNull(MainWindow.Node(w.Tv1, @"ROOT\pkg\p.txt"));
            }
        }

        /// <summary>
        /// Sets the UTC last write time that the sync comparison reads.
        /// </summary>
        static void Stamp(string path, DateTime time)
        {
            File.SetLastWriteTimeUtc(path, time);
        }

        /// <summary>
        /// Moves the real cursor to the node's center and pumps messages. It then calls the tree's
        /// private DragDrop handler with screen coordinates for that same point, so a handler that
        /// locates its target by position finds this node.
        /// </summary>
        static void Drop(MainWindow w, TreeView tv, TreeNode node, string path)
        {
            Rectangle bounds = node.Bounds;
            Cursor.Position = tv.PointToScreen(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
            Application.DoEvents();
            // FileDrop data holds an array of paths, here with one entry.
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { path });
            DragEventArgs e = new DragEventArgs(data, 0, Cursor.Position.X, Cursor.Position.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            Assert.Empty(w.WithDialogs(() => w.Call(tv.Name + "_DragDrop", tv, e)));
        }
    }
}
