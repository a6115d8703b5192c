// Stand-in for the Windows Script Host COM library: a shortcut is saved as a small text file
// naming its target, since .lnk files belong to the Windows shell.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string IconLocation { get; set; }
        int WindowStyle { get; set; }
        void Save();
    }

    public class WshShellClass
    {
        public object CreateShortcut(string pathLink) { return new Shortcut(pathLink); }

        private class Shortcut : IWshShortcut
        {
            public Shortcut(string fullName) { FullName = fullName; }
            public string FullName { get; }
            public string TargetPath { get; set; }
            public string WorkingDirectory { get; set; }
            public string IconLocation { get; set; }
            public int WindowStyle { get; set; }
            public void Save()
            {
                File.WriteAllText(FullName, "[InternetShortcut]\r\nURL=file:///" + TargetPath + "\r\nWorkingDirectory=" + WorkingDirectory + "\r\n");
            }
        }
    }
}
