// Stand-in for the studio's file services (host, not here): names, paths, access checks and the
// nailboard template file.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.IO
{
    public enum FILE_SYSTEM { Default }

    public static class FlexIOBase
    {
        public static FILE_SYSTEM GetFileSystem(string path) => FILE_SYSTEM.Default;

        /// <summary>False for an empty name or one with a character the file system refuses.</summary>
        public static bool IsValidFileName(string name, FILE_SYSTEM fileSystem)
            => !string.IsNullOrEmpty(name) && name.IndexOfAny(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) < 0
               && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;

        public static bool FileExists(string path) => !string.IsNullOrEmpty(path) && File.Exists(path);

        public static string BuildPath(string folder, string name) => Path.Combine(folder ?? string.Empty, name);

        /// <summary>The base name, else the base name with the first free number, among the folder's files of the extension.</summary>
        public static string GetUniqueName(string folder, string baseName, string extension)
        {
            string name = baseName;
            for (int i = 1; File.Exists(BuildPath(folder, name + "." + extension)); i++) name = baseName + i;
            return name;
        }
    }

    public static class IOUtils
    {
        /// <summary>Whether the current project's folder can be read and written; else the reason.</summary>
        public static bool HpdCanReadWrite(out string faultMessage)
        {
            faultMessage = null;
            string folder = FlexProject.CurrentProject?.Location;
            try
            {
                string probe = Path.Combine(folder, ".access");
                File.WriteAllText(probe, string.Empty);
                File.ReadAllText(probe);
                File.Delete(probe);
                return true;
            }
            catch (Exception e)
            {
                faultMessage = string.Format(Common.LrsSystem.LRS.Instance["Studio", "ProjectNotWritable", "ProjectNotWritable"], folder, e.Message);
                return false;
            }
        }
    }
}

namespace QUADATO.Harness.Core.Serialization.Managers
{
    public static class FileManager
    {
        /// <summary>Whether a marker file can be made beside the path; the marker is removed again.</summary>
        public static bool CanCreateAccessMarkerFile(string path)
        {
            try
            {
                string marker = path + ".lock";
                File.WriteAllText(marker, string.Empty);
                File.Delete(marker);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

namespace QUADATO.Harness.Core.IO
{
    public static class FlexIO
    {
        /// <summary>Shows the dialog over the given window and answers its result.</summary>
        public static DialogResult Browse(CommonDialog dialog, IWin32Window owner) => dialog.ShowDialog(owner);
    }
}

namespace QUADATO.Harness.AppCore.Command
{
    public static class FlexNailboardTemplate
    {
        /// <summary>Writes the board's content to the template file; false when it cannot be written.</summary>
        public static bool SaveNailboardTemplate(FlexNailboard board, string path)
        {
            try
            {
                File.WriteAllLines(path, board.GetOrganizerOccurrences().Select(o => $"{o.Type}\t{o.Name}"));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
