/*
 * Tests frmMain's tree loading, refresh, delete, hover tooltip and close through the MainWindow
 * harness. Files are created before Show so the initial load sees them, and later disk changes
 * test refresh and delete.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SyncCopy.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void BothTreesShowRootWithFoldersAndFiles()
        {
            using (MainWindow w = new MainWindow(false))
            {
                // The trees are expected to have a ROOT node whose Tag path is the folder. A file
                // node's ImageKey is its extension, like .cs, or CSBlankFile when it has none.
                MainWindow.Write(w.Left, "sub/deep/a.txt", "a");
                MainWindow.Write(w.Left, "noext", "n");
                MainWindow.Write(w.Right, "r.cs", "r");
                w.Show();

                TreeNode file = MainWindow.Node(w.Tv1, @"ROOT\sub\deep\a.txt");
                Assert.Equal(Path.Combine(w.Left, "sub/deep/a.txt"), ((FileInfoStruct)file.Tag).path);
                Assert.Equal(fileType.Folder, ((FileInfoStruct)MainWindow.Node(w.Tv1, @"ROOT\sub").Tag).fileType);
                Assert.Equal("CSBlankFile", MainWindow.Node(w.Tv1, @"ROOT\noext").ImageKey);
                Assert.Equal(".cs", MainWindow.Node(w.Tv2, @"ROOT\r.cs").ImageKey);
                Assert.Equal(w.Right, ((FileInfoStruct)w.Tv2.Nodes[0].Tag).path);
            }
        }

        [Fact]
        public void EmptyPathsLoadNothing()
        {
            using (MainWindow w = new MainWindow(false))
            {
                // Empty paths must load no nodes and open no dialog. WithDialogs records and
                // closes any dialog rather than blocking the test.
                MainWindow.SetPaths("", "");
                Assert.Empty(w.WithDialogs(w.Show));
                Assert.Empty(w.Tv1.Nodes);
                Assert.Empty(w.Tv2.Nodes);
            }
        }

        [Fact]
        public void RefreshShowsNewFilesAndDropsDeletedOnes()
        {
            using (MainWindow w = new MainWindow(false))
            {
                string old = MainWindow.Write(w.Left, "old.txt", "o");
                w.Show();
                // Both disk changes happen after the load, so only the refresh can reveal them.
                File.Delete(old);
                MainWindow.Write(w.Right, "sub/new.txt", "n");

                w.Click("btnRefresh");

                Assert.Null(MainWindow.Node(w.Tv1, @"ROOT\old.txt"));
                Assert.NotNull(MainWindow.Node(w.Tv2, @"ROOT\sub\new.txt"));
            }
        }

        [Fact]
        public void DeleteRemovesAClickedFileAndFolderButRefusesRootAndAMissingItem()
        {
            using (MainWindow w = new MainWindow(false))
            {
                string file = MainWindow.Write(w.Left, "f.txt", "f");
                string folder = Path.GetDirectoryName(MainWindow.Write(w.Right, @"dir/x.txt", "x"));
                string gone = MainWindow.Write(w.Left, "gone.txt", "g");
                w.Show();
                File.Delete(gone);

                // ClickNode selects the node as the handler sees it. The first delete removes
                // f.txt. The second delete right after must also show no dialog.
                w.ClickNode(w.Tv1, MainWindow.Node(w.Tv1, @"ROOT\f.txt"));
                Assert.Empty(w.Click("btnDelete"));
                Assert.Empty(w.Click("btnDelete"));
                // Deleting a folder node removes the folder with its contents.
                w.ClickNode(w.Tv2, MainWindow.Node(w.Tv2, @"ROOT\dir"));
                Assert.Empty(w.Click("btnDelete"));
                // The root node is refused with an error, and the right folder must still exist.
                w.ClickNode(w.Tv2, w.Tv2.Nodes[0]);
                Assert.Equal(new[] { "エラー" }, w.Click("btnDelete"));
                // gone.txt was removed on disk after loading, so deleting its node shows an error
                // and keeps the node.
                w.ClickNode(w.Tv1, MainWindow.Node(w.Tv1, @"ROOT\gone.txt"));
                Assert.Equal(new[] { "エラー" }, w.Click("btnDelete"));

                Assert.False(File.Exists(file));
                Assert.False(Directory.Exists(folder));
                Assert.Null(MainWindow.Node(w.Tv1, @"ROOT\f.txt"));
                Assert.NotNull(MainWindow.Node(w.Tv1, @"ROOT\gone.txt"));
                Assert.Empty(w.Tv2.Nodes[0].Nodes);
                Assert.True(Directory.Exists(w.Right));
            }
        }

        [Fact]
        public void HoverMakesThePathTheTooltipAndTheNodeTheSelection()
        {
            using (MainWindow w = new MainWindow(false))
            {
                string path = MainWindow.Write(w.Right, "h.txt", "h");
                w.Show();
                TreeNode node = MainWindow.Node(w.Tv2, @"ROOT\h.txt");

                // Calls the hover handler directly, without moving the mouse.
                w.Call("tv2_NodeMouseHover", w.Tv2, new TreeNodeMouseHoverEventArgs(node));

                Assert.Equal(path, w.Get<ToolTip>("toolTip1").GetToolTip(w.Tv2));
                Assert.Same(node, w.Tv2.SelectedNode);
            }
        }

        [Fact]
        public void CloseClosesTheWindow()
        {
            using (MainWindow w = new MainWindow())
            {
                w.Click("btnClose");
                // Either a disposed or a hidden form counts as closed.
                Assert.True(w.Form.IsDisposed || !w.Form.Visible);
            }
        }
    }
}
