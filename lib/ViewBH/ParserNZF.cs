/*
 * Extracts the ZIP archive held as Base64 inside tender (ZBFileContent) or Q&A (DYFileContent) XML
 * files, and extracts plain archive files. ParserNZBFile streams the Base64 content of the first
 * matching element into memory, then hands it to UnPack. UnRarFile opens a file and hands it to
 * UnPack as well. UnPack writes every entry under the output directory through SafePath. SafePath
 * drops path segments that could leave that directory, and LocalPath converts backslash-joined
 * paths to the local separator. ParserNtf reuses SafePath and LocalPath.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml;

namespace ViewBH
{
    /// <summary>
    /// 招标文件(.NZF)、答疑文件(.NCF)的解析。
    /// 这两种文件由招标文件制作工具的 Encryp.CreateNZF / CreateDYF 写出：根元素 ZBFile（答疑为 DYFile），
    /// 其中 ZBFileContent（答疑为 DYFileContent）是压缩包 ZB.rar 的 Base64 编码；压缩包由 Rar.exe 在
    /// temp 目录下打包 "*.* -r" 得到（内含 PBZB.xml 和招标文件的各个文件）。本工具的 Rar.exe 写出的是 ZIP 格式。
    /// </summary>
    public class ParserNZF
    {
        /// <summary>
        /// 把招标（答疑）文件中的压缩包解开到 strOutDir。文件已损坏（不是 XML、没有文件内容、
        /// Base64 或压缩包无效）时返回 false，strInfo 给出原因。
        /// </summary>
        public static bool ParserNZBFile(string strFile, string strOutDir, ref string strInfo)
        {
            strInfo = "正在解析文件．．．．．．";
            // Holds the decoded archive bytes until the XML has been read completely and closed.
            MemoryStream rar = new MemoryStream();
            bool bFound = false;
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(LocalPath(strFile));
                // With no resolver, the reader does not fetch external DTDs or entities referenced
                // by the file.
                reader.XmlResolver = null;
                // The loop stops after the first content element. Any later ZBFileContent or
                // DYFileContent is ignored.
                while (!bFound && reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element &&
                        (reader.LocalName.Equals("ZBFileContent", StringComparison.CurrentCultureIgnoreCase) ||
                         reader.LocalName.Equals("DYFileContent", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        byte[] buffer = new byte[4096];
                        int count;
                        // Decodes in 4096-byte chunks, so the whole Base64 text is never held as
                        // one string. A return of 0 means the element has been read through.
                        while ((count = reader.ReadElementContentAsBase64(buffer, 0, buffer.Length)) > 0)
                        {
                            rar.Write(buffer, 0, count);
                        }
                        bFound = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Malformed XML and invalid Base64 both end up here. The message carries the
                // reader's own error text.
                strInfo = "文件已损坏，无法解析：" + ex.Message;
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            // No content element, or an empty one, counts as a missing tender file rather than a
            // damaged archive.
            if (!bFound || rar.Length == 0)
            {
                strInfo = "文件中没有招标文件内容：" + strFile;
                return false;
            }
            // Rewinds the stream after writing, so the archive reader starts at its first byte.
            rar.Position = 0;
            if (!UnPack(rar, strOutDir))
            {
                strInfo = "文件中的压缩包已损坏：" + strFile;
                return false;
            }
            strInfo = "文件解析完成：" + strFile;
            return true;
        }

        /// <summary>
        /// 把压缩包 strRarFile 解到 strOutDir（保留其中的目录）。压缩包不存在或已损坏时返回 false。
        /// </summary>
        public static bool UnRarFile(string strRarFile, string strOutDir)
        {
            string strLocal = LocalPath(strRarFile);
            if (!File.Exists(strLocal))
            {
                return false;
            }
            using (FileStream fs = new FileStream(strLocal, FileMode.Open, FileAccess.Read))
            {
                return UnPack(fs, strOutDir);
            }
        }

        private static bool UnPack(Stream stream, string strOutDir)
        {
            try
            {
                // Any failure while reading the archive, or writing an entry, returns false.
                // Entries already written before the failure stay on disk.
                using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Read))
                {
                    string root = Path.GetFullPath(LocalPath(strOutDir));
                    Directory.CreateDirectory(root);
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        // A null path means the entry name had no usable segments, so the entry is
                        // skipped.
                        string target = SafePath(root, entry.FullName);
                        if (target == null)
                        {
                            continue;
                        }
                        // Names ending in a separator are directory entries and produce only a
                        // directory.
                        if (entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\"))
                        {
                            Directory.CreateDirectory(target);
                            continue;
                        }
                        // Creates the parent directories, because an archive need not list the
                        // folders of its files.
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        using (Stream input = entry.Open())
                        using (FileStream output = new FileStream(target, FileMode.Create, FileAccess.Write))
                        {
                            input.CopyTo(output);
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 包内路径（"\" 或 "/" 分隔）在 root 下的位置；去掉 "."、".." 和空段，所以不会落到 root 以外。
        /// 没有可用的段时返回 null。
        /// </summary>
        internal static string SafePath(string root, string strName)
        {
            string path = root;
            bool bAny = false;
            // Both separators split the name and empty segments are dropped. For example
            // "..\a\..\b.txt" keeps "a" and "b.txt" and gives root\a\b.txt.
            foreach (string part in strName.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // A segment containing ':' is dropped, so a drive letter cannot turn the result
                // into an absolute path.
                if (part == "." || part == ".." || part.IndexOf(':') >= 0)
                {
                    continue;
                }
                path = Path.Combine(path, part);
                bAny = true;
            }
            return bAny ? path : null;
        }

        /// <summary>
        /// 调用方用 "\" 拼路径；在 "/" 分隔的系统上换成本地分隔符。
        /// </summary>
        internal static string LocalPath(string strPath)
        {
            // Only the separator is changed. On Windows the path comes back unchanged.
            return strPath.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
