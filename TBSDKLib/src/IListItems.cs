namespace TBSDKLib
{
    /// <summary>
    /// The entries of a remote folder, as the FTP component's List call leaves them.
    /// </summary>
    public interface IListItems
    {
        int Count { get; }
        string Name(int index);
        long Size(int index);
        bool IsFolder(int index);
    }
}
