/*
 * Shows two folder trees side by side, read from the path1 and path2 app settings, and copies
 * folders and files between them. configLoad builds each tree with a "ROOT" node, and
 * setFilesOnTreeView fills it from disk; every node's Tag holds a FileInfoStruct with the node's
 * type and full disk path. setFilesOnTreeView only adds entries it does not find, so the copy
 * actions rerun it on the target node to show new entries. A node is paired with the other tree by
 * searchTreeNode, which compares node FullPath and type. copyDirectory always overwrites, while
 * copyNewDirectory copies a file only when it is missing at the target or newer than it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text;
using System.Configuration;
using Microsoft.VisualBasic;

namespace SyncCopy
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Image indexes into each tree's ImageList; they only line up because frmMain_Load adds
        /// the Folder, FolderOpen and CSBlankFile icons in that order, before any extension icon is
        /// added.
        /// </summary>
        int CONST_ICON_INDEX_FOLDER= 0;
        int CONST_ICON_INDEX_FOLDER_OPEN = 1;
        int CONST_ICON_INDEX_CSBLANK_FILE = 2;
        string CONST_ICON_KEY_FOLDER = "Folder";
        string CONST_ICON_KEY_FOLDER_OPEN = "FolderOpen";
        string CONST_ICON_KEY_CSBLANK_FILE = "CSBlankFile";
        /// <summary>
        /// Used to split a path into its segments; RemoveEmptyEntries drops empty pieces from
        /// leading or doubled separators, so the last element is the final name, e.g. C:\src\docs
        /// gives {"C:", "src", "docs"} and "docs".
        /// </summary>
        string[] SPLIT_CHARACTOR = new string[] { Path.DirectorySeparatorChar.ToString() };

        /// <summary>
        /// Root folders of the left and right trees; configLoad reads these properties each time it
        /// rebuilds, so they must be set before it runs.
        /// </summary>
        public string strPath1 { get; set; }
        public string strPath2 { get; set; }

        Color NEW_FILE = Color.Aquamarine;
        Color OLD_FILE = Color.Red;
        Color SAME_DATE_FILE= Color.LimeGreen;

        ImageList ICON_LISTS = new ImageList();

        /// <summary>
        /// Shared between handlers: a click in either tree sets it, and the copy buttons overwrite
        /// it with the tree's SelectedNode. btnDelete removes it, and copyFromOneToAnother uses its
        /// TreeView to choose the copy direction.
        /// </summary>
        TreeNode selectedNode = null;

        /// <summary>
        /// Text of both root nodes. searchTreeNode pairs nodes by FullPath, which starts with this
        /// text, so both trees must use the same value or nothing can be paired.
        /// </summary>
        string CONST_ROOT_FOLDER_NAME = "ROOT";

        public frmMain()
        {
            InitializeComponent();
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
            // Opened as a modal dialog owned by this form; on Cancel the trees are left untouched,
            // otherwise both are rebuilt from the current strPath1 and strPath2.
            frmSetting frm = new frmSetting();
            frm.Owner = this; 
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            configLoad();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // A node already removed, by a delete or a reload, belongs to no tree any more.
            if (selectedNode == null || selectedNode.TreeView == null)
            {
                return;
            }

            // The first node of a tree is the configured root folder itself, so deleting it is
            // refused.
            if(selectedNode.TreeView.Nodes[0] == selectedNode)
            {
                showErrorMessage("ルートフォルダは削除できません。");
                return;
            }

            // The Tag is always a FileInfoStruct, set when configLoad or setFilesOnTreeView
            // created the node.
            FileInfoStruct fileInfo = (FileInfoStruct)selectedNode.Tag;
            try
            {
                if (fileInfo.fileType == fileType.Folder)
                {
                    // With AllDialogs the shell may show confirmation and progress dialogs; a
                    // cancel or an item that is gone shows an error and keeps the node.
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(fileInfo.path, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                }
                else
                {
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(fileInfo.path, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                }
            }
            catch (Exception ex)
            {
                showErrorMessage(ex.Message); return;
            }

            // The node is removed only after the delete returned without an exception, so the tree
            // keeps matching the disk; its child nodes go with it.
            selectedNode.Remove();
        }

        private void btnCopyFromLToR_Click(object sender, EventArgs e)
        {
            if (tv1.SelectedNode == null)
            {
                showErrorMessage("左のツリービューのノードが選択されていません。");
                return;
            }

            // The copy uses the tree's SelectedNode rather than the last clicked node. Because
            // nodeMouseHover also sets SelectedNode, this is the node the mouse last hovered over.
            // It is stored in the field because copyFromOneToAnother reads selectedNode.
            selectedNode = tv1.SelectedNode;
            copyFromOneToAnother();
        }

        private void btnCopyFromRToL_Click(object sender, EventArgs e)
        {
            if (tv2.SelectedNode == null)
            {
                showErrorMessage("右のツリービューのノードが選択されていません。");
                return;
            }

            // Same as the left button, mirrored: the selected right node decides the direction in
            // copyFromOneToAnother.
            selectedNode = tv2.SelectedNode;
            copyFromOneToAnother();

        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            frmInfo frm = new frmInfo();
            frm.ShowDialog();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Fallback icons so that all three image slots are filled even if loading the resource
            // icons throws; the error is shown and loading goes on.
            Icon icon1 = SystemIcons.Application;
            Icon icon2 = SystemIcons.Application;
            Icon icon3 = SystemIcons.Application;

            try
            {
                icon1 = Properties.Resources.Folder;
                icon2 = Properties.Resources.FolderOpen;
                icon3 = Properties.Resources.CSBlankFile;
            }
            catch (Exception ex)
            {
                showErrorMessage(ex.Message);
            }

            // Each tree gets its own ImageList because setFilesOnTreeView adds extension icons to
            // one tree's list only.
            tv1.ImageList = new ImageList();
            tv2.ImageList = new ImageList();

            tv1.ImageList.Images.Add(CONST_ICON_KEY_FOLDER, icon1);
            tv1.ImageList.Images.Add(CONST_ICON_KEY_FOLDER_OPEN, icon2);
            tv1.ImageList.Images.Add(CONST_ICON_KEY_CSBLANK_FILE, icon3);

            tv2.ImageList.Images.Add(CONST_ICON_KEY_FOLDER, icon1);
            tv2.ImageList.Images.Add(CONST_ICON_KEY_FOLDER_OPEN, icon2);
            tv2.ImageList.Images.Add(CONST_ICON_KEY_CSBLANK_FILE, icon3);

            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Trees are built at startup only when both settings are non-empty; otherwise both
            // stay empty until the settings dialog is confirmed.
            strPath1 = config.AppSettings.Settings["path1"].Value;
            strPath2 = config.AppSettings.Settings["path2"].Value;
            if(strPath1.Length >0 && strPath2.Length >0)
            {
                configLoad();
            }
        }

        private void configLoad()
        {
            // Each side is handled on its own: a missing folder shows an error and leaves that
            // tree as it was, while the other side is still rebuilt.
            if (!Directory.Exists(strPath1))
            {
                showErrorMessage("1番のディレクトリが存在しません。");
            }
            else
            {
                // Cleared first because setFilesOnTreeView only adds nodes. The root is filled
                // completely before it is attached to the tree.
                tv1.Nodes.Clear();
                TreeNode tnRoot = new TreeNode(CONST_ROOT_FOLDER_NAME);
                FileInfoStruct fileInfo = new FileInfoStruct();
                fileInfo.fileType = fileType.Folder;
                fileInfo.path = strPath1;
                tnRoot.Tag = fileInfo;
                tnRoot.ImageIndex = CONST_ICON_INDEX_FOLDER;
                tnRoot.SelectedImageIndex = CONST_ICON_INDEX_FOLDER_OPEN;
                setFilesOnTreeView(tv1, tnRoot, strPath1);

                tv1.Nodes.Add(tnRoot);
            }


            if (!Directory.Exists(strPath2))
            {
                showErrorMessage("2番のディレクトリが存在しません。");
            }
            else
            {
                tv2.Nodes.Clear();
                TreeNode tnRoot = new TreeNode(CONST_ROOT_FOLDER_NAME);
                FileInfoStruct fileInfo;
                fileInfo = new FileInfoStruct();
                fileInfo.fileType = fileType.Folder;
                fileInfo.path = strPath2;
                tnRoot.Tag = fileInfo;
                tnRoot.ImageIndex = CONST_ICON_INDEX_FOLDER;
                tnRoot.SelectedImageIndex = CONST_ICON_INDEX_FOLDER_OPEN;
                setFilesOnTreeView(tv2, tnRoot, strPath2);
                tv2.Nodes.Add(tnRoot);
            }
        }

        private void setFilesOnTreeView(TreeView tv, TreeNode tnRoot, string strPath)
        {
            bool isExist = false;
            TreeNode addedTreeNode = null;

            // Subfolders are handled first, then files, so folders are listed above files under
            // each node. An exception from reading the disk (e.g. access denied) is not caught
            // here and reaches the caller.
            string[] directories = Directory.GetDirectories(strPath);

            //ディレクトリの場合。再帰
            for (int i = 0; i < directories.Length; i++)
            {
                isExist = false;
                addedTreeNode = null;

                // Only the last path segment is used as the node text, e.g. C:\src\docs\img
                // becomes "img"; the full path goes into the Tag.
                string[] aryPath = directories[i].Split(SPLIT_CHARACTOR, StringSplitOptions.RemoveEmptyEntries);


                //パスが一致する場合は既に存在するので追加しない
                foreach (TreeNode tn in tnRoot.Nodes)
                {
                    // Children are matched by exact full path string, which makes a second call on
                    // a filled node add only entries that have appeared on disk since. Nodes for
                    // entries that vanished from disk are not removed here.
                    if (((FileInfoStruct)tn.Tag).path == directories[i])
                    {
                        isExist = true;
                        addedTreeNode = tn;
                        break;
                    }
                }

                if (!isExist && aryPath.Length > 0)
                {
                    addedTreeNode = new TreeNode(aryPath[aryPath.Length - 1]);
                    addedTreeNode.ImageIndex = CONST_ICON_INDEX_FOLDER;
                    addedTreeNode.SelectedImageIndex = CONST_ICON_INDEX_FOLDER_OPEN;
                    FileInfoStruct fileInfo;
                    fileInfo = new FileInfoStruct();
                    fileInfo.fileType = fileType.Folder;
                    fileInfo.path = directories[i];
                    addedTreeNode.Tag = fileInfo;
                    tnRoot.Nodes.Add(addedTreeNode);
                }

                // The recursion runs for both existing and new folder nodes, so new files deep
                // inside an already listed folder are picked up on a refresh.
                if (addedTreeNode != null)
                {
                    //再帰
                    setFilesOnTreeView(tv, addedTreeNode, directories[i]);
                }
            }


            //ファイルの場合

            string[] files = Directory.GetFiles(strPath);
            for (int i = 0; i < files.Length; i++)
            {
                isExist = false;
                addedTreeNode = null;

                //配下にあるノードのパスと完全一致
                foreach (TreeNode tn in tnRoot.Nodes)
                {
                    if (((FileInfoStruct)tn.Tag).path == files[i])
                    {
                        isExist = true;
                        addedTreeNode = tn;
                        break;
                    }
                }

                // A file that already has a node is skipped completely; its icon and text are not
                // updated.
                if (!isExist)
                {
                    addedTreeNode = new TreeNode(Path.GetFileName(files[i]));
                    FileInfoStruct fileInfo;
                    fileInfo = new FileInfoStruct();
                    fileInfo.fileType = fileType.File;
                    fileInfo.path = files[i];
                    addedTreeNode.Tag = fileInfo;

                    Icon icon = null;
                    string extention = Path.GetExtension(files[i]);

                    // Files without an extension share the blank-file icon. Other icons are keyed
                    // by extension and extracted once per tree from the first file seen with it,
                    // e.g. a.txt then b.txt: the ".txt" icon comes from a.txt and b.txt reuses it.
                    if (extention == string.Empty)
                    {
                        addedTreeNode.ImageKey = CONST_ICON_KEY_CSBLANK_FILE;
                        addedTreeNode.SelectedImageKey = CONST_ICON_KEY_CSBLANK_FILE;
                    }
                    else
                    {
                        if (tv.ImageList.Images[extention] == null)
                        {
                            //ファイルに関連付けされているアイコンを取得
                            icon = Icon.ExtractAssociatedIcon(files[i]);
                            //アイコンを登録する
                            tv.ImageList.Images.Add(extention, icon);
                        }

                        // File nodes pick their icon by key while folder nodes use the index
                        // constants; both refer to the same ImageList.
                        addedTreeNode.ImageKey = extention;
                        addedTreeNode.SelectedImageKey = extention;
                    }
                    tnRoot.Nodes.Add(addedTreeNode);


                }
            }
        }

        private void tv1_DragEnter(object sender, DragEventArgs e)
        {
            myDragEnter(sender, e);
        }
        private void tv1_DragDrop(object sender, DragEventArgs e)
        {
            myDragDrop(sender, e);
        }

        private void tv2_DragEnter(object sender, DragEventArgs e)
        {
            myDragEnter(sender, e);
        }
        private void tv2_DragDrop(object sender, DragEventArgs e)
        {
            myDragDrop(sender, e);
        }

        private void myDragEnter(object sender, DragEventArgs e)
        {
            // Only shell file drops get the Copy effect; any other data keeps the default effect,
            // so the drop is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }


        /// <summary>
        /// Only the first dropped item is handled, and only when it is a folder: it is copied into
        /// the folder of the node under the cursor and into the folder with the same node path in
        /// the other tree, and both nodes are then refreshed.
        /// </summary>
        private void myDragDrop(object sender, DragEventArgs e)
        {
            bool first = true;

            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                return;
            }

            foreach (string filename in (string[])e.Data.GetData(DataFormats.FileDrop))
            {
                // The sender check and the target lookup are done inside the loop, so when no node
                // is under the cursor every dropped item is skipped and first stays true.
                if (sender.GetType() != typeof(TreeView))
                {
                    continue;
                }

                TreeView tv = (TreeView)sender;

                //ドロップ先のノード
                TreeNode dstNode = tv.GetNodeAt(tv.PointToClient(Cursor.Position));
                if (dstNode == null)
                {
                    continue;
                }
                string dstPath = ((FileInfoStruct)dstNode.Tag).path;

                //複数個ドロップされても一個分しか反映されない
                if (!first)
                {
                    continue;
                }
                try
                {
                    // A dropped file (not a folder) falls through here without copying, but still
                    // marks the first item as used.
                    if (Directory.Exists(filename))
                    {
                        //ドロップされたのがディレクトリならコピー
                        copyDirectory(filename, dstPath);

                        //ドロップ先のノードを更新
                        setFilesOnTreeView(tv, dstNode, dstPath);

                        if (tv == tv1)
                        {

                            // The other tree is searched from its root for a node with the same
                            // FullPath, e.g. ROOT\work on the left pairs with ROOT\work on the
                            // right, so the dropped folder lands in both trees.
                            TreeNode sameTreeNode = searchTreeNode(tv2.Nodes[0], dstNode);
                            if (sameTreeNode != null)
                            {
                                copyDirectory(filename, ((FileInfoStruct)sameTreeNode.Tag).path);
                                setFilesOnTreeView(tv2, sameTreeNode, ((FileInfoStruct)sameTreeNode.Tag).path);
                            }
                            else
                            {
                                showErrorMessage("コピー先に該当するフォルダがありません。");
                            }
                        }
                        else
                        {
                            TreeNode sameTreeNode = searchTreeNode(tv1.Nodes[0], dstNode);
                            if (sameTreeNode != null)
                            {
                                copyDirectory(filename, ((FileInfoStruct)sameTreeNode.Tag).path);
                                setFilesOnTreeView(tv1, sameTreeNode, ((FileInfoStruct)sameTreeNode.Tag).path);
                            }
                            else
                            {
                                showErrorMessage("コピー先に該当するフォルダがありません。");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    showErrorMessage(ex.Message);
                }
                first = false;
            }
            // Reset after handling, because the drop effect has already been used.
            e.Effect = DragDropEffects.None;

        }

        private void copyDirectory(string strPath, string strDestinationPath)
        {
            // A source that is neither a folder nor a file is skipped silently.
            if (!Directory.Exists(strPath) && !File.Exists(strPath))
            {
                return;
            }
            try
            {
                //パスの場合
                if (Directory.Exists(strPath))
                {
                    // For a folder, a folder of the same last name is created under the target and
                    // filled recursively, e.g. C:\src\docs into D:\bak gives D:\bak\docs, and
                    // C:\src\docs\a.txt becomes D:\bak\docs\a.txt.
                    StringBuilder destDir = new StringBuilder(strDestinationPath);
                    //選択したフォルダは、トップなフォルダ
                    string[] aryPath = strPath.Split(SPLIT_CHARACTOR, StringSplitOptions.RemoveEmptyEntries);
                    string addDir = aryPath[(aryPath.Length - 1)];
                    // The separator check avoids a doubled separator when the target is a drive
                    // root, e.g. D:\ plus docs gives D:\docs.
                    if (destDir.ToString().EndsWith(@"\"))
                    {
                        destDir.Append(addDir);
                    }
                    else
                    {
                        destDir.Append(@"\" + addDir);
                    }

                    //存在しなければ、作る
                    if (!Directory.Exists(destDir.ToString()))
                    {
                        Directory.CreateDirectory(destDir.ToString());
                    }

                    //再帰
                    string[] directories = Directory.GetDirectories(strPath);// フォルダの一覧取得

                    for (int i = 0; i < directories.Length; i++)
                    {
                        // Each subfolder call catches its own errors, shows them and returns, so a
                        // failing subfolder is reported while the parent goes on copying its other
                        // entries.
                        copyDirectory(directories[i], destDir.ToString());
                    }


                    //ファイルのコピー
                    destDir.Append(@"\");
                    string[] files = Directory.GetFiles(strPath); //ファイルの一覧取得
                    for (int i = 0; i < files.Length; i++)
                    {
                        string strFile = Path.GetFileName(files[i]);
                        // Existing target files are overwritten whatever their dates; destDir
                        // already ends with the separator appended just above.
                        File.Copy(files[i], destDir + strFile, true);
                    }
                    return;
                }

                //ファイルの場合
                if (File.Exists(strPath))
                {
                    string strFile = Path.GetFileName(strPath);
                    StringBuilder destDir = new StringBuilder(strDestinationPath);
                    destDir.Append(@"\");
                    // A single file is copied straight into the target folder under its own name,
                    // overwriting any file there.
                    File.Copy(strPath, destDir + strFile, true);
                }
            }
            catch (Exception ex)
            {
                showErrorMessage(ex.Message);
                return;
            }
        }

        /// <summary>
        /// 相手のツリービューのノードを探索する
        /// </summary>
        /// <param name="tnRoot">ルートノードから探す場合はtv.Nods[0]</param>
        /// <param name="original">オリジナルのノード</param>
        private TreeNode searchTreeNode(TreeNode tnRoot, TreeNode original)
        {
            //該当したらノードを返す
            if (((FileInfoStruct)tnRoot.Tag).fileType == ((FileInfoStruct)original.Tag).fileType
                && tnRoot.FullPath == original.FullPath)
            {
                // Matching uses node type and FullPath, the chain of node texts from the root
                // joined by the tree's path separator, not the disk path. Because both roots are
                // named ROOT, ROOT\a\b in one tree pairs with ROOT\a\b in the other.
                return tnRoot;
            }

            

            // A depth-first search: each child is tested before its own children, file nodes are
            // not descended into, and the first match found is returned, or null if there is none.
            foreach (TreeNode tn in tnRoot.Nodes)
            {
                //該当したらノードを返す
                if (((FileInfoStruct)tn.Tag).fileType == ((FileInfoStruct)original.Tag).fileType
                    && tn.FullPath == original.FullPath)
                {
                    return tn;
                }

                //サブフォルダは再帰
                if (((FileInfoStruct)tn.Tag).fileType == fileType.Folder)
                {
                    TreeNode tnHit = searchTreeNode(tn, original);
                    if (tnHit != null)
                    {
                        return tnHit;
                    }
                }
            }
            return null;
        }

        private void tv1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Sets the node that the delete button acts on.
            selectedNode = e.Node;
        }

        private void tv1_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            nodeMouseHover(tv1, e);
        }

        private void tv2_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            selectedNode = e.Node;
        }

        private void tv2_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            nodeMouseHover(tv2, e);
        }

        /// <summary>
        /// Hovering selects the node, which changes what the copy and sync buttons act on, and sets
        /// the whole tree's tooltip to the hovered node's disk path.
        /// </summary>
        private void nodeMouseHover(TreeView sender, TreeNodeMouseHoverEventArgs e)
        {
            sender.SelectedNode = e.Node;
            FileInfoStruct fileInfo = (FileInfoStruct)e.Node.Tag;
            toolTip1.SetToolTip(sender, fileInfo.path);
        }

        /// <summary>
        /// Needs a non-null selectedNode and a root node in both trees. The destination is simply
        /// the tree that does not hold selectedNode.
        /// </summary>
        private void copyFromOneToAnother()
        {
            if (tv1.Nodes == null)
            {
                return;
            }

            if (tv2.Nodes == null)
            {
                return;
            }

            TreeView tvOriginal = selectedNode.TreeView;
            TreeView tvDestination = null;
            if (tvOriginal == tv1)
            {
                tvDestination = tv2;
            }
            else
            {
                tvDestination = tv1;
            }

            //ルートフォルダの場合、この下全てをコピーする
            if (tvOriginal.Nodes[0] == selectedNode)
            {
                TreeNode tnRootOriginal = tvOriginal.Nodes[0];
                TreeNode tnRootDestination = tvDestination.Nodes[0];
                string dstPath = ((FileInfoStruct)tnRootDestination.Tag).path;
                foreach (TreeNode tn in tnRootOriginal.Nodes)
                {
                    string orgFilePath = ((FileInfoStruct)tn.Tag).path;
                    copyDirectory(orgFilePath, dstPath);
                    setFilesOnTreeView(tvDestination, tnRootDestination, dstPath);
                }
            }
            else//それ以外
            {
                //選択した配下が、ルート名の時は、サブフォルダへのファイルコピー
                TreeNode tnOriginal = selectedNode.Parent;
                // For any other node, its parent is paired in the other tree and the selected item
                // is copied into that folder. E.g. selecting ROOT\a\b on the left finds ROOT\a on
                // the right and copies the left a\b into the right a folder.
                TreeNode tnDestination = searchTreeNode(tvDestination.Nodes[0], tnOriginal);
                if (tnDestination == null)
                {
                    showErrorMessage("コピー先にコピー元と一致するフォルダがありません。");
                    return;
                }

                string originalHitPath = ((FileInfoStruct)selectedNode.Tag).path;
                string destinationHitPath = ((FileInfoStruct)tnDestination.Tag).path;
                copyDirectory(originalHitPath, destinationHitPath);
                setFilesOnTreeView(tvDestination, tnDestination, destinationHitPath);
            }
        }


        /// <summary>
        /// Folder nodes are never compared. A file node is paired by FullPath in the given tree,
        /// and the last write times (UTC) of both files are compared: equal gives Same, older gives
        /// Old, newer gives New.
        /// </summary>
        private newOldInfo compareNodeDateHelper(TreeNode tn, TreeView tv, TreeNode oppositeNode)
        {
            //フォルダの場合は日付の比較はできない
            if (((FileInfoStruct)tn.Tag).fileType == fileType.Folder)
            {
                return newOldInfo.None;
            }

            // The match is assigned to the parameter, and no other code in this method reads it.
            TreeNode tnHit = searchTreeNode(tv.Nodes[0], tn);
            oppositeNode = tnHit;
            if (tnHit == null)
            {
                return newOldInfo.None;
            }

            DateTime originalLastWrited = File.GetLastWriteTimeUtc(((FileInfoStruct)tn.Tag).path);
            DateTime oppositeLastWrited = File.GetLastWriteTimeUtc(((FileInfoStruct)tnHit.Tag).path);


            if (originalLastWrited == oppositeLastWrited)
            {
                return newOldInfo.Same;
            }
            else if (originalLastWrited < oppositeLastWrited)
            {
                //originalが古い→赤色
                return newOldInfo.Old;
            }
            else
            {
                return newOldInfo.New;
            }
        }

        /// <summary>
        /// Compares the standard file with the opposite one by UTC last write time. A missing
        /// standard file gives None, and a missing opposite file counts as New. E.g. 10:05 against
        /// 10:00 gives New, and equal times give Same.
        /// </summary>
        private newOldInfo compareFileDateHelper(string standardFile, string oppositeFile)
        {
            if (!File.Exists(standardFile))
            {
                return newOldInfo.None;
            }

            if (!File.Exists(oppositeFile))
            {
                //見つからなかったので新規ファイル
                return newOldInfo.New;
            }

            DateTime originalLastWrited = File.GetLastWriteTimeUtc(standardFile);
            DateTime oppositeLastWrited = File.GetLastWriteTimeUtc(oppositeFile);

            if (originalLastWrited == oppositeLastWrited)
            {
                return newOldInfo.Same;
            }
            else if (originalLastWrited < oppositeLastWrited)
            {
                //originalが古い→赤色
                return newOldInfo.Old;
            }
            else
            {
                return newOldInfo.New;
            }
        }


        private void showErrorMessage( string msg, string title = "エラー")
        {
            // Modal error box with the hand icon; the title defaults to the error caption.
            System.Windows.Forms.MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void showInfoMessage(string msg, string title = "情報")
        {
            System.Windows.Forms.MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Two-way sync of the node selected in the left tree, by date: files go from left to right
        /// when they are newer or missing on the right, and then back from right to left the same
        /// way.
        /// </summary>
        private void btnOverwriteRightFromLeft_Click(object sender, EventArgs e)
        {
            TreeView tvOriginal = tv1;
            TreeView tvDestination = tv2;

            if (tv1.SelectedNode == null)
            {
                showErrorMessage("左のツリービューでファイルやフォルダが選択されていません。");
                return;
            }

            //ルートフォルダを選択した場合
            if (tvOriginal.Nodes[0] == tv1.SelectedNode)
            {
                TreeNode tnRootOriginal = tvOriginal.Nodes[0];
                TreeNode tnRootDestination = tvDestination.Nodes[0];
                string dstPath = ((FileInfoStruct)tnRootDestination.Tag).path;
                foreach (TreeNode tn in tnRootOriginal.Nodes)
                {
                    string orgFilePath = ((FileInfoStruct)tn.Tag).path;
                    copyNewDirectory(orgFilePath, dstPath);
                    setFilesOnTreeView(tvDestination, tnRootDestination, dstPath);
                }
                //逆方向も同期する
                dstPath = ((FileInfoStruct)tnRootOriginal.Tag).path;
                foreach (TreeNode tn in tnRootDestination.Nodes)
                {
                    string orgFilePath = ((FileInfoStruct)tn.Tag).path;
                    copyNewDirectory(orgFilePath, dstPath);
                    setFilesOnTreeView(tvOriginal, tnRootOriginal, dstPath);
                }



                return;
            }

            //サブフォルダの場合全部コピー
            TreeNode tnOriginal = tvOriginal.SelectedNode.Parent;
            TreeNode tnDestination = searchTreeNode(tvDestination.Nodes[0], tnOriginal);
            if (tnDestination == null)
            {
                showErrorMessage("コピー先にコピー元と一致するフォルダがありません。");
                return;
            }

            string originalHitPath = ((FileInfoStruct)tvOriginal.SelectedNode.Tag).path;
            string destinationHitPath = ((FileInfoStruct)tnDestination.Tag).path;
            copyNewDirectory(originalHitPath, destinationHitPath);
            setFilesOnTreeView(tvDestination, tnDestination, destinationHitPath);

            //同期を取ったノードを検索する
            TreeNode tnHit = searchTreeNode(tvDestination.Nodes[0], tvOriginal.SelectedNode);
            if (tnHit == null)
            {
                return;
            }

            string originalHitPath2 = ((FileInfoStruct)tnHit.Tag).path;
            string destinationHitPath2 = ((FileInfoStruct)tnOriginal.Tag).path;
            copyNewDirectory(originalHitPath2, destinationHitPath2);
            setFilesOnTreeView(tvOriginal, tnOriginal, destinationHitPath2);
        }

        //日付のチェックを行って、コピー先が新しければコピーしない
        private void copyNewDirectory(string strPath, string strDestinationPath)
        {
            // Same layout and error handling as copyDirectory: target folders are always created,
            // but a file is copied only when compareFileDateHelper says the source is New, i.e.
            // the target is missing or older.
            if (!Directory.Exists(strPath) && !File.Exists(strPath))
            {
                return;
            }
            try
            {
                //パスの場合
                if (Directory.Exists(strPath))
                {
                    StringBuilder destDir = new StringBuilder(strDestinationPath);
                    //選択したフォルダは、トップなフォルダ
                    string[] aryPath = strPath.Split(SPLIT_CHARACTOR, StringSplitOptions.RemoveEmptyEntries);
                    string addDir = aryPath[(aryPath.Length - 1)];
                    if (destDir.ToString().EndsWith(@"\"))
                    {
                        destDir.Append(addDir);
                    }
                    else
                    {
                        destDir.Append(@"\" + addDir);
                    }

                    //存在しなければ、作る
                    if (!Directory.Exists(destDir.ToString()))
                    {
                        Directory.CreateDirectory(destDir.ToString());
                    }

                    //再帰
                    string[] directories = Directory.GetDirectories(strPath);// フォルダの一覧取得

                    for (int i = 0; i < directories.Length; i++)
                    {
                        copyNewDirectory(directories[i], destDir.ToString());
                    }


                    //ファイルのコピー
                    destDir.Append(@"\");
                    string[] files = Directory.GetFiles(strPath); //ファイルの一覧取得
                    for (int i = 0; i < files.Length; i++)
                    {
                        string strFile = Path.GetFileName(files[i]);

                        //日付のチェック
                        string toFile = destDir + strFile;
                        // Same and Old both skip the copy, so a newer file at the target is never
                        // overwritten.
                        if (compareFileDateHelper(files[i], toFile) == newOldInfo.New)
                        {
                            File.Copy(files[i], destDir + strFile, true);
                        }
                    }
                    return;
                }

                //ファイルの場合
                if (File.Exists(strPath))
                {
                    string strFile = Path.GetFileName(strPath);
                    StringBuilder destDir = new StringBuilder(strDestinationPath);
                    destDir.Append(@"\");

                    //日付のチェック
                    string toFile = destDir + strFile;
                    if (compareFileDateHelper(strPath, toFile) == newOldInfo.New)
                    {
                        File.Copy(strPath, destDir + strFile, true);
                    }
                }
            }
            catch (Exception ex)
            {
                showErrorMessage(ex.Message); return;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Clearing here, and not only inside configLoad, means a folder that no longer exists
            // leaves its tree empty instead of showing stale nodes.
            tv1.Nodes.Clear();
            tv2.Nodes.Clear();
            configLoad();
        }
    }
}
