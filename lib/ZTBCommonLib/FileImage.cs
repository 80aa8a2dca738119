/*
 * Static helpers for reading XML attribute values, normalizing text read from XML before comparing
 * it, making sure folders exist, deleting files or folder trees, writing Base64 content from XML
 * out to files, loading images and window icons, and telling files from folders. The class holds
 * no state of its own. Failures never reach the caller as exceptions: each method logs them
 * through LogClass (WriteException for context, then ExceptionLog) and returns false, null or -1.
 * Both Base64 writers create the target folder with GetDir before writing. ParseXmlBase64 calls
 * DelFileOrFolder to remove a partly written file when decoding fails.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ZTBCommonLib
{
    /// <summary>
    /// 文件、目录、图片和XML内容的常用操作
    /// </summary>
    public class FileImage
    {
        /// <summary>
        /// 获取XML节点的属性值
        /// </summary>
        /// <param name="desNode">目标节点</param>
        /// <param name="strAttrName">属性名（不区分大小写）</param>
        /// <returns>去掉首尾空白的属性值；节点为空或属性不存在时返回null</returns>
        public static string GetNodeAttriValue(XmlNode desNode, string strAttrName)
        {
            // A null node, or a node kind with no attribute collection such as a text node, gives
            // null rather than throwing.
            if (null == desNode || null == desNode.Attributes)
            {
                return null;
            }
            string strResult = null;
            foreach (XmlAttribute xmlatt in desNode.Attributes)
            {
                // Matching is on LocalName, so a prefixed attribute such as "x:id" also matches
                // "id", and the first match in document order wins; a null strAttrName never
                // matches and yields null.
                if (xmlatt.LocalName.Equals(strAttrName, StringComparison.CurrentCultureIgnoreCase))
                {
                    strResult = xmlatt.Value;
                    break;
                }
            }
            // An attribute that is present but empty stays "" and is not turned into null, so
            // callers can tell it apart from a missing attribute.
            if (!string.IsNullOrEmpty(strResult))
            {
                strResult = strResult.Trim();
            }
            return strResult;
        }

        /// <summary>
        /// 规整从XML读出的文本值，用于比较：null变为空串。
        /// bRemoveAllSpace为true时（名称、单位、编码等短字段）去掉其中所有的空白字符；
        /// 为false时（特征、工作内容等多行文本）只去掉首尾空白，并把换行统一为\n。
        /// </summary>
        public static void GetXmlValue(ref string strValue, bool bRemoveAllSpace = true)
        {
            if (string.IsNullOrEmpty(strValue))
            {
                // Null and empty both become "", so callers can compare with == without null
                // checks.
                strValue = "";
                return;
            }
            if (bRemoveAllSpace)
            {
                StringBuilder sb = new StringBuilder(strValue.Length);
                foreach (char c in strValue)
                {
                    if (!char.IsWhiteSpace(c))
                    {
                        sb.Append(c);
                    }
                }
                strValue = sb.ToString();
            }
            else
            {
                // "\r\n" must be replaced before lone '\r', otherwise each CRLF would turn into
                // "\n\n"; for example "a\r\nb\rc \r\n" becomes "a\nb\nc".
                strValue = strValue.Replace("\r\n", "\n").Replace('\r', '\n').Trim();
            }
        }

        /// <summary>
        /// 判断目录是否存在，不存在且bCreate为true时建立该目录
        /// </summary>
        /// <returns>目录存在（或已建立）返回true</returns>
        public static bool GetDir(string strDir, bool bCreate)
        {
            if (string.IsNullOrEmpty(strDir))
            {
                // An empty path counts as a missing folder even when bCreate is true.
                return false;
            }
            try
            {
                if (Directory.Exists(strDir))
                {
                    return true;
                }
                if (!bCreate)
                {
                    return false;
                }
                Directory.CreateDirectory(strDir);
                // CreateDirectory also creates any missing parent folders; the result comes from
                // checking again rather than being assumed.
                return Directory.Exists(strDir);
            }
            catch (Exception ex)
            {
                // Invalid characters, a denied path and similar errors are logged and return
                // false. The Base64 writers ignore this result, so such a failure only shows up
                // when the file itself is created.
                LogClass.WriteException("建立目录失败：" + strDir);
                LogClass.ExceptionLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除文件或目录（目录连同其中的内容），只读属性一并去掉
        /// </summary>
        /// <param name="bFile">true-删除文件，false-删除目录</param>
        /// <param name="strPath">文件或目录的路径</param>
        /// <param name="owner">提示框的父窗口</param>
        /// <param name="strCaption">提示框和日志的标题</param>
        /// <param name="bShowMsg">删除失败时是否弹出提示</param>
        /// <returns>删除后该路径不再存在返回true</returns>
        public static bool DelFileOrFolder(bool bFile, string strPath, IWin32Window owner = null, string strCaption = "", bool bShowMsg = false)
        {
            if (string.IsNullOrEmpty(strPath))
            {
                // An empty path is treated as already gone and reports success.
                return true;
            }
            try
            {
                if (bFile)
                {
                    if (File.Exists(strPath))
                    {
                        // Clearing attributes first removes a read-only flag, which would
                        // otherwise make File.Delete fail.
                        File.SetAttributes(strPath, FileAttributes.Normal);
                        File.Delete(strPath);
                    }
                    // A file that did not exist also returns true, because the result only asks
                    // whether the path is gone.
                    return !File.Exists(strPath);
                }
                if (Directory.Exists(strPath))
                {
                    // Recursive Directory.Delete fails on read-only files, so every file in the
                    // whole tree is reset first; the attributes of subfolders are left unchanged.
                    foreach (string strFile in Directory.GetFiles(strPath, "*", SearchOption.AllDirectories))
                    {
                        File.SetAttributes(strFile, FileAttributes.Normal);
                    }
                    Directory.Delete(strPath, true);
                }
                return !Directory.Exists(strPath);
            }
            catch (Exception ex)
            {
                // With the default empty caption, the logged line starts with the "：" separator.
                LogClass.WriteException(strCaption + "：删除" + (bFile ? "文件" : "目录") + "失败：" + strPath);
                LogClass.ExceptionLog(ex);
                if (bShowMsg)
                {
                    // The message box is shown only when bShowMsg is set, and owner may stay null.
                    MessageBox.Show(owner, "删除" + (bFile ? "文件" : "目录") + "失败：" + strPath + "\r\n" + ex.Message, strCaption);
                }
                return false;
            }
        }

        /// <summary>
        /// 把读取器当前所在元素中的Base64内容（文本或CDATA）解码后写入文件。
        /// 读取器不在该元素上时，向后读到该元素为止。
        /// </summary>
        /// <param name="reader">XML读取器</param>
        /// <param name="strElement">元素名（不区分大小写）</param>
        /// <param name="strOutFile">要生成的文件</param>
        /// <param name="strTitle">日志的标题</param>
        /// <returns>成功写出文件返回true</returns>
        public static bool ParseXmlBase64(XmlReader reader, string strElement, string strOutFile, string strTitle)
        {
            if (reader == null || string.IsNullOrEmpty(strOutFile))
            {
                // A null reader or an empty output path returns false without writing to the log.
                return false;
            }
            try
            {
                // The reader is advanced until it rests on a start element with a matching local
                // name (ignoring case); if it is already there, nothing is read. If the document
                // ends first, false is returned, no file is created and the reader is left at the
                // end.
                while (!(reader.NodeType == XmlNodeType.Element && reader.LocalName.Equals(strElement, StringComparison.CurrentCultureIgnoreCase)))
                {
                    if (!reader.Read())
                    {
                        LogClass.WriteException(strTitle + "：没有找到元素" + strElement);
                        return false;
                    }
                }
                // A bare file name has no folder part, so no folder is created and the file goes
                // to the current directory.
                string strDir = Path.GetDirectoryName(strOutFile);
                if (!string.IsNullOrEmpty(strDir))
                {
                    GetDir(strDir, true);
                }
                // A self-closing element such as <x/> has no content to decode, so a zero-length
                // file is written.
                if (reader.IsEmptyElement)
                {
                    File.WriteAllBytes(strOutFile, new byte[0]);
                    return true;
                }
                // Content is decoded in 64 KB chunks straight into the file, so a large embedded
                // file is never held in memory as one string. The loop stops when
                // ReadElementContentAsBase64 returns 0 at the end of the element.
                byte[] buffer = new byte[64 * 1024];
                using (FileStream fs = new FileStream(strOutFile, FileMode.Create, FileAccess.Write))
                {
                    int iRead;
                    while ((iRead = reader.ReadElementContentAsBase64(buffer, 0, buffer.Length)) > 0)
                    {
                        fs.Write(buffer, 0, iRead);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogClass.WriteException(strTitle + "：解析" + strElement + "生成文件失败：" + strOutFile);
                LogClass.ExceptionLog(ex);
                // The using block has already closed the stream, so the partly written file can be
                // deleted; no truncated output is left behind.
                DelFileOrFolder(true, strOutFile, null, strTitle, false);
                return false;
            }
        }

        /// <summary>
        /// 把Base64字符串解码后写入文件
        /// </summary>
        /// <returns>成功写出文件返回true</returns>
        public static bool ParseXmlBase64ByString(string strBase64, string strOutFile, string strTitle)
        {
            // Only null is rejected: an empty string decodes to zero bytes and produces an empty
            // file.
            if (strBase64 == null || string.IsNullOrEmpty(strOutFile))
            {
                return false;
            }
            try
            {
                // Decoding runs before the folder or file is touched, so invalid Base64 throws
                // FormatException and leaves nothing on disk.
                byte[] content = Convert.FromBase64String(strBase64.Trim());
                string strDir = Path.GetDirectoryName(strOutFile);
                if (!string.IsNullOrEmpty(strDir))
                {
                    GetDir(strDir, true);
                }
                File.WriteAllBytes(strOutFile, content);
                return true;
            }
            catch (Exception ex)
            {
                LogClass.WriteException(strTitle + "：Base64内容生成文件失败：" + strOutFile);
                LogClass.ExceptionLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 读取图片文件；图片读入内存，不占用文件
        /// </summary>
        /// <returns>文件不存在或不是图片时返回null</returns>
        public static Image GetImage(string strFile)
        {
            if (string.IsNullOrEmpty(strFile) || !File.Exists(strFile))
            {
                // A missing file returns null without logging; only unreadable or non-image files
                // are logged.
                return null;
            }
            try
            {
                // 图片使用期间流必须保持打开，所以这里不释放MemoryStream
                MemoryStream ms = new MemoryStream(File.ReadAllBytes(strFile));
                // Non-image data makes Image.FromStream throw, and that case is logged below and
                // returns null.
                return Image.FromStream(ms);
            }
            catch (Exception ex)
            {
                LogClass.WriteException("读取图片失败：" + strFile);
                LogClass.ExceptionLog(ex);
                return null;
            }
        }

        /// <summary>
        /// 用图标文件设置窗体的图标；文件不存在时不变
        /// </summary>
        public static bool SetIcon(string strIconFile, Form form)
        {
            if (form == null || string.IsNullOrEmpty(strIconFile) || !File.Exists(strIconFile))
            {
                return false;
            }
            try
            {
                // The Icon constructor reads the file immediately; a file that is not a valid icon
                // throws, and the form keeps its previous icon.
                form.Icon = new Icon(strIconFile);
                return true;
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 判断路径是文件还是目录
        /// </summary>
        /// <returns>0-文件，1-目录，-1-不存在</returns>
        public static int IsDir(string strPath)
        {
            if (string.IsNullOrEmpty(strPath))
            {
                return -1;
            }
            // The path is checked as a file first, then as a folder.
            if (File.Exists(strPath))
            {
                return 0;
            }
            if (Directory.Exists(strPath))
            {
                return 1;
            }
            // File.Exists and Directory.Exists return false, rather than throwing, for invalid
            // paths or paths without access, so those cases also give -1.
            return -1;
        }
    }
}
