// Stand-in for Rar.exe, the RAR command-line packer, for the command lines the program uses:
//   Rar a "archive" *.* -r        pack every file under the working folder (not the archive itself)
//   Rar a "archive" "file" ...    pack the named files (wildcards allowed; -r also searches subfolders)
// The archive is a ZIP file (deflate) with paths relative to the working folder; an existing archive
// is updated. Exit code 0 on success, 1 on a wrong command line, 2 on an error.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Rar
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            List<string> names = new List<string>();
            bool recurse = false;
            foreach (string arg in args)
            {
                if (arg == "-r")
                {
                    recurse = true;
                }
                else if (arg.StartsWith("-"))
                {
                    Console.Error.WriteLine("Rar: unknown switch " + arg);
                    return 1;
                }
                else
                {
                    names.Add(arg.Replace('\\', '/'));
                }
            }
            if (names.Count < 3 || names[0] != "a")
            {
                Console.Error.WriteLine("usage: Rar a <archive> <files...> [-r]");
                return 1;
            }
            try
            {
                string archive = Path.GetFullPath(names[1]);
                string root = Directory.GetCurrentDirectory();
                SortedDictionary<string, string> files = new SortedDictionary<string, string>(StringComparer.Ordinal);
                for (int i = 2; i < names.Count; i++)
                {
                    string dir = Path.GetDirectoryName(names[i]);
                    string folder = Path.Combine(root, string.IsNullOrEmpty(dir) ? "." : dir);
                    string pattern = Path.GetFileName(names[i]);
                    if (pattern == "*.*")
                    {
                        pattern = "*";
                    }
                    foreach (string file in Directory.GetFiles(folder, pattern, recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                    {
                        string full = Path.GetFullPath(file);
                        if (full != archive)
                        {
                            files[RelativeName(root, full)] = full;
                        }
                    }
                }
                if (files.Count == 0)
                {
                    Console.Error.WriteLine("Rar: no files to pack");
                    return 2;
                }
                // Names are UTF-8, marked as such in the archive.
                using (ZipArchive zip = ZipFile.Open(archive, File.Exists(archive) ? ZipArchiveMode.Update : ZipArchiveMode.Create, Encoding.UTF8))
                {
                    foreach (KeyValuePair<string, string> item in files)
                    {
                        ZipArchiveEntry old = zip.Mode == ZipArchiveMode.Update ? zip.GetEntry(item.Key) : null;
                        if (old != null)
                        {
                            old.Delete();
                        }
                        ZipArchiveEntry entry = zip.CreateEntry(item.Key, CompressionLevel.Optimal);
                        entry.LastWriteTime = File.GetLastWriteTime(item.Value);
                        using (Stream output = entry.Open())
                        using (FileStream input = File.OpenRead(item.Value))
                        {
                            input.CopyTo(output);
                        }
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Rar: " + ex.Message);
                return 2;
            }
        }

        private static string RelativeName(string root, string full)
        {
            string prefix = root.TrimEnd('/') + "/";
            return full.StartsWith(prefix) ? full.Substring(prefix.Length) : Path.GetFileName(full);
        }
    }
}
