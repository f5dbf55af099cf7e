using System.IO;

namespace B3.CoreKit
{
    public static class FileSystem
    {
        // Takes a Windows path (\ separators, from the current drive's root when it starts with \)
        // to this platform's absolute path.
        public static string MakeAbsoluteLocalPath(string path)
        {
            return Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
        }

        public static bool DoesFileExist(Url url)
        {
            return File.Exists(url.ToFileSystemPath());
        }
    }
}

// Program.cs imports these namespaces of the kit; nothing in this tool uses their classes.
namespace B3.CoreKit.IO
{
}

namespace B3.CoreKit.Logging
{
}
