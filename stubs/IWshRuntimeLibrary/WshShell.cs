// Stand-in for the Windows Script Host object model (a COM component of Windows, and there is no
// COM here): only what SolriFen calls. Save writes the shortcut's fields as text lines to its path.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string IconLocation { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new Shortcut(PathLink);
        }

        private class Shortcut : IWshShortcut
        {
            private readonly string m_Path;
            public string TargetPath { get; set; }
            public string IconLocation { get; set; }
            public string WorkingDirectory { get; set; }

            public Shortcut(string path)
            {
                m_Path = path;
            }

            public void Save()
            {
                Directory.CreateDirectory(Path.GetDirectoryName(m_Path));
                File.WriteAllLines(m_Path, new[] { "TargetPath=" + TargetPath, "IconLocation=" + IconLocation, "WorkingDirectory=" + WorkingDirectory });
            }
        }
    }
}
