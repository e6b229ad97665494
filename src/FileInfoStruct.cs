namespace SyncCopy
{
    /// <summary>
    /// The Tag of every tree node: what the node is and its path on disk.
    /// </summary>
    public struct FileInfoStruct
    {
        public fileType fileType;
        public string path;
    }

    public enum fileType
    {
        Folder,
        File
    }

    /// <summary>
    /// How a file's last write time compares with its counterpart's.
    /// </summary>
    public enum newOldInfo
    {
        None,
        Same,
        Old,
        New
    }
}
