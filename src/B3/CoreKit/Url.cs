using System;

namespace B3.CoreKit
{
    // A file:// URL or a plain file system path.
    public class Url
    {
        private readonly string url;

        public Url(string url)
        {
            this.url = url;
        }

        public string ToFileSystemPath()
        {
            return url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
        }
    }
}
