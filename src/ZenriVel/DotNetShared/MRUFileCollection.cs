using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ZenriVel.DotNetShared
{
    /// <summary>
    /// The most recently opened files, newest first, as many as the Recent Files menu shows. It is
    /// kept in the shared settings file (SharedObjects).
    /// </summary>
    public class MRUFileCollection : ISharedCollection
    {
        private const int MaxFiles = 8;

        private readonly List<string> m_Files = new List<string>();

        public string XmlName
        {
            get { return "MRUFiles"; }
        }

        public int Count
        {
            get { return m_Files.Count; }
        }

        /// <summary>
        /// Puts the file at the top of the list. A file already listed (names compared without
        /// case, as Windows paths are) moves up rather than appearing twice; the oldest entry
        /// drops off a full list.
        /// </summary>
        public void AddFile(string fullPath)
        {
            m_Files.RemoveAll(f => string.Equals(f, fullPath, StringComparison.OrdinalIgnoreCase));
            m_Files.Insert(0, fullPath);
            if (m_Files.Count > MaxFiles)
            {
                m_Files.RemoveRange(MaxFiles, m_Files.Count - MaxFiles);
            }
        }

        /// <summary>Entry 0 is the newest.</summary>
        public string GetEntry(int index)
        {
            return m_Files[index];
        }

        /// <summary>
        /// Shortens a path to at most maxChars characters for a menu: the root stays, the folders
        /// next to it give way to "...", and as many of the last folders as fit stay with the file
        /// name ("C:\...\Shows\2018\song.lms"). A file name that alone is too long keeps its end.
        /// </summary>
        public string ShortenPathname(string path, int maxChars)
        {
            if (path.Length <= maxChars)
            {
                return path;
            }

            const string ellipsis = "...";
            char sep = path.LastIndexOf('\\') >= 0 ? '\\' : '/';
            int lastSep = path.LastIndexOf(sep);
            string root = path.Substring(0, path.IndexOf(sep) + 1);

            if (lastSep < 0 || root.Length + ellipsis.Length + (path.Length - lastSep) > maxChars)
            {
                return ellipsis + path.Substring(path.Length - (maxChars - ellipsis.Length));
            }

            // add whole folders before the file name while they fit
            int start = lastSep;
            while (start > root.Length)
            {
                int prev = path.LastIndexOf(sep, start - 1);
                if (prev < root.Length - 1 || root.Length + ellipsis.Length + (path.Length - prev) > maxChars)
                {
                    break;
                }
                start = prev;
            }

            return root + ellipsis + path.Substring(start);
        }

        public XElement ToXml()
        {
            return new XElement(XmlName, m_Files.Select(f => new XElement("File", f)));
        }

        public void FromXml(XElement element)
        {
            m_Files.Clear();
            if (element != null)
            {
                foreach (XElement file in element.Elements("File").Take(MaxFiles))
                {
                    m_Files.Add(file.Value);
                }
            }
        }
    }
}
