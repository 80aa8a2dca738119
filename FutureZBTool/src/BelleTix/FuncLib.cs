/*
 * Static helpers for the Windows Forms tool: lenient number parsing and formatting, file and
 * folder copying, timestamp text, a busy flag, culture codes and network adapter MAC lookup. The
 * central pair saves a TreeView whose tags are BiaoShuNodeInfo to XML and loads it back.
 * SaveTreeView2Xml and SaveTreeNodes2xml walk the tree depth first and share one running counter
 * to name elements. LoadTreeViewFormXml and LoadTreeNodeFromXml rebuild the nodes from attributes
 * alone. GetZlYq decodes bit-flag attributes of a tender XML file into a comma-terminated code
 * list stored in a DataLib, and OpenClFileInOuter opens a timestamped copy of a file in an
 * external viewer. The static fields are shared by all callers: ixinhao is the flag SetDistinct
 * raises and LeaveDistinct clears, so those two are called in pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;
using System.Globalization;

namespace BelleTix
{
    static class FuncLib
    {
        /// <summary>
        /// Folder of the running executable, set once when the class is first used; CreateWordFile
        /// finds its blank template beneath it.
        /// </summary>
        public static string exepath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// Busy flag for SetDistinct and LeaveDistinct: 0 means free and 1 means a caller holds it.
        /// Being static, it is one flag for the whole process.
        /// </summary>
        public static int ixinhao = 0;
        /// <summary>
        /// Win32 shell launch used by OpenClFileInOuter; the StringBuilder arguments are marshaled
        /// as strings, and the last argument is the window show command.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int ShellExecute(IntPtr hwnd, StringBuilder lpszOp, StringBuilder lpszFile, StringBuilder lpszParams, StringBuilder lpszDir, int FsShowCmd);

        [DllImport("HD_CertIECtrl.dll")]
        public static extern bool HD_RegisterAllCertToIE();
        [DllImport("HD_CertIECtrl.dll")]
        public static extern bool HD_DeleteAllCertFrIE();
        [DllImport("HD_CertIECtrl.dll")]
        public static extern bool HD_CheckKeyCertFrIE();
        /// <summary>
        /// Lenient integer parse. Convert.ToInt32 turns null into 0, and text it rejects, such as
        /// "abc", "3.5" or "99999999999" (too large for int), is caught, so the result is 0. A
        /// caller cannot tell a real "0" from a failed parse.
        /// </summary>
        public static int GetInt(string str)
        {
            int val = 0;
            try
            {
                val = Convert.ToInt32(str);
            }
            catch
            { 
            }
            return val;
        }
        /// <summary>
        /// Formats with exactly 13 decimals, then strips trailing zeros and, when only the point is
        /// left, the point itself. For 2.5 the text "2.5000000000000" loses twelve zeros and stops
        /// at '5'. For 10.0 the thirteen zeros and the point go, and the loop stops before the
        /// integer zeros, giving "10". Digits past the 13th decimal are rounded away by the format.
        /// </summary>
        public static string FloatToStr(double dv)
        {
            string strbool = String.Format("{0:F13}", dv);
            // Walks back from the end. Each removal shortens the string, and i only decreases, so
            // i always indexes the current last character.
            for (int i = strbool.Length - 1; i >= 0; i--)
            {
                char lastchar = strbool[i];
                if (lastchar == '0')
                {
                    strbool = strbool.Remove(i, 1);
                }
                else if (lastchar == '.')
                {
                    strbool = strbool.Remove(i, 1);
                    // Stopping here keeps the zeros to the left of the point, which belong to the
                    // integer part.
                    break;
                }
                else
                    break;
            }
            return strbool;
        }

        /// <summary>
        /// Parses with Double.Parse under the current culture, so the decimal separator follows the
        /// machine's settings. Null or unparseable text is caught and gives 0, the same result as
        /// StrToDouble.
        /// </summary>
        public static double GetDouble(string str)
        {
            double val = 0;
            try
            {
                val = Double.Parse(str);
            }
             catch
             {
             }
            return val;
        }

        /// <summary>
        /// Joins the text of the listed files, in array order, into one output file. Inputs that do
        /// not exist are skipped without notice. I/O errors are not caught here, so the result is
        /// true whenever the method returns at all.
        /// </summary>
        public static bool CombinTxt(string[] strlinkfile, string stroutput)
        {
            // Deleting first makes AppendText start from an empty file instead of adding to the
            // previous output.
            if (File.Exists(stroutput))
            {
                File.Delete(stroutput);
            }
            FileInfo finfoout = new FileInfo(stroutput);
            // AppendText creates the file and writes UTF-8. The written text is only certain to
            // reach disk once the writer is closed at the end.
            StreamWriter swopen = finfoout.AppendText();
            for (int j = 0; j < strlinkfile.Length; j++)
            {
                if (File.Exists(strlinkfile[j]))
                {
                    FileInfo finfo = new FileInfo(strlinkfile[j]);
                    // Each input is read whole as UTF-8 and written unchanged, with no separator
                    // between files, so a file lacking a final newline runs straight into the
                    // next.
                    StreamReader stream = finfo.OpenText();

                    swopen.Write(stream.ReadToEnd());
                    stream.Close();
                }
            }
            swopen.Close();
            return true;
        }

        /// <summary>
        /// 将树保存到Xml 文件
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="strfile"></param>
        public static void SaveTreeView2Xml(ref TreeView tv,string strfile)
        {
            //将表树保存到xml文件中
            XmlTextWriter xmlw = new XmlTextWriter(strfile, System.Text.Encoding.UTF8);
            // Writes a declaration and a single Root element. LoadTreeViewFormXml relies on this
            // shape: it takes the first child as the declaration and its next sibling as Root.
            xmlw.WriteStartDocument();
            xmlw.WriteStartElement("Root");
            // One counter numbers every element in the file, top level and nested alike, in
            // depth-first order. Two top nodes with one child each give Item0, node1, Item2,
            // node3. The numbers only keep names distinct, because the loader ignores element
            // names.
            int ipos = 0;
            for (int i = 0; i < tv.Nodes.Count; i++)
            {
                TreeNode tn = tv.Nodes[i];
                xmlw.WriteStartElement("Item" + ipos.ToString());
                ipos++;
                // These attribute names must match the names the loaders look up. The cell file is
                // stored under "cllfile" on both sides, so a rename has to change writer and
                // readers together.
                xmlw.WriteAttributeString("text", tn.Text);
                xmlw.WriteAttributeString("tiptext", tn.ToolTipText);
                if (tn.Tag != null)
                {
                    // The cast throws InvalidCastException when a tag of another type is attached.
                    // An untagged node is saved with text and tip only, and reloads with a newly
                    // constructed BiaoShuNodeInfo that gets no fields from the file.
                    BiaoShuNodeInfo nodeinfo =(BiaoShuNodeInfo)tn.Tag;
                    xmlw.WriteAttributeString("id", nodeinfo.id);
                    
                    xmlw.WriteAttributeString("cllfile",nodeinfo.cellfile);
                    xmlw.WriteAttributeString("wordmarkname", nodeinfo.wordmarkname);
                    xmlw.WriteAttributeString("wordfile", nodeinfo.wordfile);

                    xmlw.WriteAttributeString("nodetype", nodeinfo.nodetype);

                    
                    xmlw.WriteAttributeString("deleteable", nodeinfo.deleteable);
                    xmlw.WriteAttributeString("isautocreated", nodeinfo.isautocreated);
                    xmlw.WriteAttributeString("strcreatestarttime", nodeinfo.strcreatestarttime);
                    xmlw.WriteAttributeString("strcreateendtime", nodeinfo.strcreateendtime);

                }
                // Children are written inside this element before it is closed, so nesting in the
                // XML mirrors the tree. ipos is passed by ref, so numbering carries on after the
                // subtree.
                SaveTreeNodes2xml(ref tn, ref xmlw,ref ipos);
                xmlw.WriteEndElement();
            }
            // Closing Root and the document, then closing the writer, completes and flushes the
            // file.
            xmlw.WriteEndElement();
            xmlw.WriteEndDocument();
            xmlw.Close(); 
        }
        /// <summary>
        /// Recursive worker for SaveTreeView2Xml. It writes each child of node as a "node&lt;n&gt;"
        /// element with the same attributes as a top-level item, then recurses into that child
        /// before closing it. icount is shared by reference, so every element in the file gets its
        /// own number.
        /// </summary>
        public static void SaveTreeNodes2xml(ref TreeNode node, ref XmlTextWriter xmlw, ref int icount)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                TreeNode tn = node.Nodes[i];
                xmlw.WriteStartElement("node" + icount.ToString());
                icount++;
                xmlw.WriteAttributeString("text", tn.Text);
                xmlw.WriteAttributeString("tiptext", tn.ToolTipText);
                 if (tn.Tag != null)
                {
                    BiaoShuNodeInfo nodeinfo = (BiaoShuNodeInfo)tn.Tag;
                    xmlw.WriteAttributeString("id", nodeinfo.id);
                    xmlw.WriteAttributeString("cllfile", nodeinfo.cellfile);
                    xmlw.WriteAttributeString("wordmarkname", nodeinfo.wordmarkname);
                    xmlw.WriteAttributeString("wordfile", nodeinfo.wordfile);
                    xmlw.WriteAttributeString("nodetype", nodeinfo.nodetype);
                    xmlw.WriteAttributeString("deleteable", nodeinfo.deleteable);
                    xmlw.WriteAttributeString("isautocreated", nodeinfo.isautocreated);
                    xmlw.WriteAttributeString("strcreatestarttime", nodeinfo.strcreatestarttime);
                    xmlw.WriteAttributeString("strcreateendtime", nodeinfo.strcreateendtime);

                }
                // Recursion depth equals the depth of the tree.
                SaveTreeNodes2xml(ref tn, ref xmlw, ref icount);
                xmlw.WriteEndElement();
            }
        }
        /// <summary>
        /// 从xml文件中加载树节点
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="strfile"></param>
        public static void LoadTreeViewFormXml(ref TreeView tv, string strfile)
        {
            // A missing file returns here, before the tree is touched.
            if (!File.Exists(strfile))
                return;
            // The tree is cleared before loading, so an error while loading leaves it empty or
            // partly filled. The selection goes first, so clearing selects no other node: under
            // Mono each node would be selected in turn, and selecting 第六章 remakes its Word file.
            tv.SelectedNode = null;
            tv.Nodes.Clear();
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, Load fetches no external DTD or entity that the file refers to.
            xmldoc.XmlResolver = null;
            if (File.Exists(strfile))
            {
                // An XmlException from malformed content propagates to the caller.
                xmldoc.Load(strfile);
            }

            // The file is expected to start with a declaration, as SaveTreeView2Xml writes it.
            // FirstChild is that declaration, and NextSibling moves on to Root.
            XmlNode  xmlnode = xmldoc.FirstChild;
            xmlnode = xmlnode.NextSibling;
            // Each child element of Root becomes a top-level tree node. Element names are not
            // checked; only attributes are read.
            for (int i = 0; i < xmlnode.ChildNodes.Count;i++ )
            {
                 XmlNode daxmlnode = xmlnode.ChildNodes[i];

                 XmlNode textxmlnode = daxmlnode.Attributes.GetNamedItem("text");
                 // An element without a text attribute is skipped together with all its
                 // descendants.
                 if (textxmlnode != null)
                 {
                     // Name is set to the caption too, so key lookups on the collection find nodes
                     // by caption; equal captions give equal keys.
                     TreeNode  node = tv.Nodes.Add(textxmlnode.Value);
                     node.Name = textxmlnode.Value;
                     // Each attribute is copied only when present. An absent one leaves the
                     // matching field as the constructor set it.
                     BiaoShuNodeInfo nodeinfo = new BiaoShuNodeInfo();
                     XmlNode tiptextxmlnode = daxmlnode.Attributes.GetNamedItem("tiptext");
                     if (tiptextxmlnode != null)
                     {
                         node.ToolTipText = tiptextxmlnode.Value;
                     }
                     XmlNode xmlnode1 = daxmlnode.Attributes.GetNamedItem("id");
                     if (xmlnode1 != null)
                     {
                         nodeinfo.id = xmlnode1.Value;
                     }
                     XmlNode nodetypexmlnode = daxmlnode.Attributes.GetNamedItem("nodetype");
                     if (nodetypexmlnode != null) 
                     {
                         nodeinfo.nodetype = nodetypexmlnode.Value;
                     }
                     XmlNode cellfilexmlnode = daxmlnode.Attributes.GetNamedItem("cllfile");
                     if (cellfilexmlnode != null)
                     {
                         nodeinfo.cellfile = cellfilexmlnode.Value;
                     }
                     XmlNode wordmarkname = daxmlnode.Attributes.GetNamedItem("wordmarkname");
                     if (wordmarkname != null)
                     {
                         nodeinfo.wordmarkname = wordmarkname.Value;
                     }
                     XmlNode wordfile = daxmlnode.Attributes.GetNamedItem("wordfile");
                     if (wordfile != null)
                     {
                         nodeinfo.wordfile = wordfile.Value;
                     }
                     XmlNode deleteablexml = daxmlnode.Attributes.GetNamedItem("deleteable");
                     if (deleteablexml != null)
                     {
                         nodeinfo.deleteable = deleteablexml.Value;
                     }
                     XmlNode isauxmlnode = daxmlnode.Attributes.GetNamedItem("isautocreated");
                     if (isauxmlnode != null)
                     {
                         nodeinfo.isautocreated = isauxmlnode.Value;
                     }
                     XmlNode starttime = daxmlnode.Attributes.GetNamedItem("strcreatestarttime");
                     if (starttime != null)
                     {
                         nodeinfo.strcreatestarttime = starttime.Value;
                     }
                     XmlNode endtime = daxmlnode.Attributes.GetNamedItem("strcreateendtime");
                     if (endtime != null)
                     {
                         nodeinfo.strcreateendtime = endtime.Value;
                     }

                    // The writer never stores a separate text value in the tag, so it is rebuilt
                    // from the caption.
                    nodeinfo.text=textxmlnode.Value;
                    node.Tag = nodeinfo;
                    // The tag is attached before recursing, so the parent is complete before its
                    // children are added under it.
                    LoadTreeNodeFromXml(ref daxmlnode,ref node);
                 }
            }
        }
        /// <summary>
        /// 从xml中加载树节点信息
        /// </summary>
        public static void LoadTreeNodeFromXml(ref XmlNode xmnode, ref TreeNode node)
        {
            // Recursive worker with the same attribute mapping as the top level. It is applied to
            // every child element of xmnode and adds each new node under node. Elements without a
            // text attribute are skipped with their subtrees.
            for (int i = 0; i < xmnode.ChildNodes.Count; i++)
            {
                XmlNode daxmlnode = xmnode.ChildNodes[i];

                XmlNode textxmlnode = daxmlnode.Attributes.GetNamedItem("text");
                if (textxmlnode != null)
                {
                    TreeNode subnode = node.Nodes.Add(textxmlnode.Value);
                    subnode.Name = textxmlnode.Value;
                    BiaoShuNodeInfo nodeinfo = new BiaoShuNodeInfo();
                    XmlNode tiptextxmlnode = daxmlnode.Attributes.GetNamedItem("tiptext");
                    if (tiptextxmlnode != null)
                    {
                        subnode.ToolTipText = tiptextxmlnode.Value;
                    }
                    XmlNode xmlnode1 = daxmlnode.Attributes.GetNamedItem("id");
                    if (xmlnode1 != null)
                    {
                        nodeinfo.id = xmlnode1.Value;
                    }
                    XmlNode nodetypexmlnode = daxmlnode.Attributes.GetNamedItem("nodetype");
                    if (nodetypexmlnode != null)
                    {
                        nodeinfo.nodetype = nodetypexmlnode.Value;
                    }
                    XmlNode cellfilexmlnode = daxmlnode.Attributes.GetNamedItem("cllfile");
                    if (cellfilexmlnode != null)
                    {
                        nodeinfo.cellfile = cellfilexmlnode.Value;
                    }
                    XmlNode wordmarkname = daxmlnode.Attributes.GetNamedItem("wordmarkname");
                    if (wordmarkname != null)
                    {
                        nodeinfo.wordmarkname = wordmarkname.Value;
                    }
                    XmlNode wordfile = daxmlnode.Attributes.GetNamedItem("wordfile");
                    if (wordfile != null)
                    {
                        nodeinfo.wordfile = wordfile.Value;
                    }
                    XmlNode deleteablexml = daxmlnode.Attributes.GetNamedItem("deleteable");
                    if (deleteablexml != null)
                    {
                        nodeinfo.deleteable = deleteablexml.Value;
                    }
                    XmlNode isauxmlnode = daxmlnode.Attributes.GetNamedItem("isautocreated");
                    if (isauxmlnode != null)
                    {
                        nodeinfo.isautocreated = isauxmlnode.Value;
                    }
                    XmlNode starttime = daxmlnode.Attributes.GetNamedItem("strcreatestarttime");
                    if (starttime != null)
                    {
                        nodeinfo.strcreatestarttime = starttime.Value;
                    }
                    XmlNode endtime = daxmlnode.Attributes.GetNamedItem("strcreateendtime");
                    if (endtime != null)
                    {
                        nodeinfo.strcreateendtime = endtime.Value;
                    }

                    nodeinfo.text = textxmlnode.Value;
                    subnode.Tag = nodeinfo;
                    // Recursion depth equals the depth of the saved tree.
                    LoadTreeNodeFromXml(ref daxmlnode, ref subnode);
                }
            }
        }
        /// <summary>
        /// 拷贝文件夹下 文件
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        public static void CopyDirectory(string from, string to)
        {
            // Flat copy: only files directly inside from are copied, not subfolders. A missing
            // source ends the call quietly. So does a from string equal to to, but paths written
            // differently that name the same folder pass this plain string compare.
            if (!Directory.Exists(from))
                return;
            if (from == to)
            {
                return;
            }
            // The pattern "*.*" matches every file, including files without an extension.
            string[] strsubdirs = Directory.GetFiles(from, "*.*");
            if (!Directory.Exists(to))
                Directory.CreateDirectory(to);
            // Any failure, such as a locked target, ends the loop. Files already copied stay,
            // later files are not copied, and the caller is not told.
            try
            {
                for (int i = 0; i < strsubdirs.Length; i++)
                {
                    // Target files are overwritten. Paths are built with a backslash separator.
                    File.Copy(from + "\\" + Path.GetFileName(strsubdirs[i]), to + "\\" + Path.GetFileName(strsubdirs[i]), true);
                }
            }
            catch
            {

            }
        }

        public static void CopyDirectory2(string srcdir, string destdir, bool recursive)
        {
            // The destination is created before the source is checked. A missing source therefore
            // still leaves an empty destdir behind when the ArgumentException is thrown.
            if (!Directory.Exists(destdir))
            {
                Directory.CreateDirectory(destdir);
            }
            DirectoryInfo di = new DirectoryInfo(srcdir);
            if (!di.Exists)
            {
                throw new ArgumentException("source     dir     doesn't     exist     ->     " + srcdir);
            }

            // Files are copied first, each replacing any file of the same name in destdir. Errors
            // here propagate to the caller.
            FileInfo[] fis = di.GetFiles();
            string path;
            //先将文件拷贝过去
            foreach (FileInfo fi in fis)
            {
                path = Path.Combine(destdir, fi.Name);
                fi.CopyTo(path, true);
            }
            // With recursive false, only the top-level files are copied.
            if (recursive == false)
                return;

            // Each subfolder is mirrored under destdir by a recursive call, which creates the
            // matching folder before copying into it.
            DirectoryInfo[] dis = di.GetDirectories();
            foreach (DirectoryInfo d in dis)
            {
                path = Path.Combine(destdir, d.Name);
                CopyDirectory2(d.FullName, path, recursive);
            }
            di = null;
        }

        /// <summary>
        /// Same behaviour as GetDouble: Double.Parse under the current culture, with every failure,
        /// null included, turned into 0.0.
        /// </summary>
        public static double StrToDouble(string strin)
        {
            double value = 0.0;
            try
            {
                value = Double.Parse(strin);
            }
            catch
            {
            }
            return value;
        }


        /// <summary>
        /// Fixed absolute tolerance of 1e-14. 0.1 + 0.2 and 0.3 differ by about 5.6e-17 and compare
        /// equal. Near 1e6, adjacent doubles lie about 1.2e-10 apart, so only identical values pass
        /// there. The test gives the same answer with d1 and d2 swapped.
        /// </summary>
        public static bool CompareDouble(double d1, double d2)
        {
            if (Math.Abs(d1 - d2) < 1e-14)
                return true;
            return false;
        }
        #region  获取时间的字符串
        /// <summary>
        /// 得到当前符合时间 2011-12-21T08:45:36
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentTime()
        {
            // Local time with no offset. 'T' is not a format specifier and is copied as it stands.
            // ':' is the current culture's time separator.
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
           
        }
        #endregion
        #region 前面是一套模式
        /// <summary>
        /// 读取API的函数，具有排除同时访问的功能
        /// </summary>
        /// <returns>该函数被访问则返回真，否则返回假</returns>
        public static bool SetDistinct()
        {
            // The first caller finds 0, raises the flag and gets true. Every later call gets false
            // until LeaveDistinct resets it. A caller goes ahead only on true and then calls
            // LeaveDistinct when done.
            if (ixinhao == 0)
            {
                ixinhao++;
                return true;
            }
            else
                return false;
        }
        #endregion
        /// <summary>
        /// 该函数使ixinhao恢复为0
        /// </summary>
        public static bool LeaveDistinct()
        {
            // Resets with no check and always reports true. It belongs only after a SetDistinct
            // that returned true; called at any other time, it would free a flag another caller
            // holds.
            ixinhao = 0;
            return true;
        }

        /// <summary>
        /// 创建空的World文件
        /// </summary>
        /// <param name="path"></param>
        public static bool CreateWordFile(string path)
        {
            try
            {
                // A locked file makes Delete throw, which skips the copy, so the old file stays in
                // place.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                // The blank template is looked up under the executable's folder; the copy
                // overwrites the target.
                File.Copy(exepath + "\\文字部分\\空文件.doc", path,true);
            }
            catch (Exception)
            {
            }
            // True is returned even when the delete or the copy failed, so only the file's
            // presence shows success.
            return true;
        }
        /// <summary>
        /// 从字典中获取参数值 界面信息接口
        /// </summary>
        /// <param name="vdic"></param>
        /// <param name="strkey"></param>
        /// <returns></returns>
        public static string GetValueFromDictionary(Dictionary<string, string> vdic, string strkey)
        {
            string val;
            // On a missing key TryGetValue sets val to null, and that null is returned. A null
            // dictionary or null key throws.
            vdic.TryGetValue(strkey, out val);
            return val;
        }
        
        #region  [DllImport("Iphlpapi.dll")]
        /// <summary>
        /// SendARP resolves an IPv4 destination to a hardware address. inet_addr converts dotted
        /// text into the address integer SendARP takes.
        /// </summary>
        [DllImport("Iphlpapi.dll")]
        private static extern int SendARP(Int32 dest,Int32 host,ref UInt64 mac,ref IntPtr length);
        [DllImport("Ws2_32.dll")]
        private static extern Int32 inet_addr(string ip);
        #endregion
        #region 旧的代码
        [STAThread]
        /// <summary>
        /// 获取Mac地址
        /// </summary>
        /// <returns></returns>
        public static string GetMacAddress()
        {
            // The host's first resolved address is looked up before the try, so a failure here
            // propagates instead of showing the message box.
            Int32 ldest = inet_addr(System.Net.Dns.GetHostByName(System.Net.Dns.GetHostName()).AddressList[0].ToString());
            string mac_dest = "";
            try
            {
                Log.WriteLog("Message:", "GetMacAddress()------------Start");
                // Six is the buffer length in bytes for the hardware address, which is written
                // into the low bytes of macinfo.
                int g = 6;
                UInt64 macinfo = new UInt64();
                IntPtr len = new IntPtr(g);
                SendARP(ldest, 0, ref macinfo, ref len);
                string TmpMac = "";
                int sub = 1;
                long mac_value = 0;
                long mac_sj = (long)macinfo;
                // Converts macinfo to hex starting from the lowest nibble, two nibbles per byte:
                // the low nibble comes first and the high nibble is prefixed to it. Each finished
                // pair is appended with a leading dash, so the lowest byte comes first. For
                // 0x0B0A: A, then 0 gives "0A" and "-0A"; B is left over and added as "-0B";
                // trimming gives "0A-0B".
                while (mac_sj > 0)
                {
                    mac_value = mac_sj % 16;
                    mac_sj /= 16;
                    if (mac_value > 9)
                    {
                        if (mac_value == 10)
                            TmpMac = "A" + TmpMac;
                        if (mac_value == 11)
                            TmpMac = "B" + TmpMac;
                        if (mac_value == 12)
                            TmpMac = "C" + TmpMac;
                        if (mac_value == 13)
                            TmpMac = "D" + TmpMac;
                        if (mac_value == 14)
                            TmpMac = "E" + TmpMac;
                        if (mac_value == 15)
                            TmpMac = "F" + TmpMac;

                    }
                    else
                    {
                        TmpMac = mac_value.ToString() + TmpMac;
                    }
                    // Every second nibble completes a byte.
                    if (sub % 2 == 0)
                    {
                        mac_dest = mac_dest + "-" + TmpMac;
                        TmpMac = "";
                    }
                    sub++;
                }
                // A leftover single digit is the low nibble of the top byte, so a 0 is put before
                // it.
                if (TmpMac != "")
                    mac_dest = mac_dest + "-0" + TmpMac;
                if (string.IsNullOrEmpty(mac_dest))
                {
                    MessageBox.Show("无法获取网卡地址");
                    return "";
                }
            }
            catch (Exception err)
            {
                // The failure is logged and shown, and whatever was built so far is still returned
                // below.
                Log.WriteLog("Error:", "无法获取网卡地址：" + err.Message);
                MessageBox.Show("无法获取网卡地址：" + err.Message);
            }
            // Trims the dashes at either end; hex letters are upper case.
            return mac_dest.Trim(new char[] { '-' });
        }

        #endregion
        #region
        /// <summary>
        /// 获得网卡地址
        /// </summary>
        /// <returns></returns>
        public static string GetMacAddress1()
        {
            // Asks WMI for network adapter configurations and returns the MAC of the first one
            // with IP enabled. Colons become dashes and letters are lowered, unlike GetMacAddress,
            // which gives upper case. With no enabled adapter the result is "". An exception on
            // the WMI path falls back to HardInfo.MACAdress.GetMacAddress. Only when that also
            // throws is the first error logged and shown.
            string strResult = "";
            System.Management.ManagementClass mc = null;
            System.Management.ManagementObjectCollection moc = null;
            try
            {
                //获取网卡硬件地址		
                Log.WriteLog("Message:", "GetMacAddress()------------Start");
                mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
                if (mc == null)
                {
                    MessageBox.Show("无法获取网卡地址");
                    return "";
                }
                moc = mc.GetInstances();
                if (moc != null)
                {
                    foreach (System.Management.ManagementObject mo in moc)
                    {
                        // The cast throws when the property is missing or null, which sends
                        // control to the fallback in the catch.
                        if ((bool)mo["IPEnabled"] == true)
                        {
                            strResult = mo["MacAddress"].ToString();
                            strResult = strResult.Replace(':', '-').ToLower();
                            // Only the first enabled adapter counts, in the order WMI enumerates
                            // them.
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                try
                {
                    strResult = HardInfo.MACAdress.GetMacAddress();
                }
                catch (Exception)
                {
                    Log.WriteLog("Error:", "无法获取网卡地址：" + err.Message);
                    MessageBox.Show("无法获取网卡地址：" + err.Message);
                }
            }

            return strResult;
        }
        #endregion
        /// <summary>
        /// 把路径中的"\\"换成本机的目录分隔符：GDI+直接按原样读文件（Image.FromFile）
        /// </summary>
        public static string LocalPath(string path)
        {
            // On Windows the separator is already '\\', so the path comes back unchanged.
            // Elsewhere "img\\a.png" becomes "img/a.png". Forward slashes already present are left
            // alone.
            return path.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }
        /// <summary>
        /// 系统目录（其上一级是Windows目录，字体在其Fonts下）；Mono下取不到时用%WINDIR%\\system32
        /// </summary>
        public static string SystemFolder()
        {
            // An empty result falls back to WINDIR. If that variable is unset too, concatenating
            // null gives just "\\system32".
            string str = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
            if (str == "")
            {
                str = System.Environment.GetEnvironmentVariable("WINDIR") + "\\system32";
            }
            return str;
        }
        /// <summary>
        /// 获取日期时间字符串，如2009年2月24日8时5分3秒
        /// </summary>
        /// <param name="dtime"></param>
        /// <returns></returns>
        public static string GetStringFromDate(DateTime dtime)
        {
            // Fields are not zero-padded and hours use the 24-hour clock, so 14:07 shows as 14时7分.
            // The text has no characters that are invalid in file names, which lets
            // OpenClFileInOuter put it into one.
            return dtime.Year.ToString() + "年" + dtime.Month + "月" + dtime.Day + "日"+ dtime.Hour + "时"+ dtime.Minute + "分"+ dtime.Second + "秒";
        }
        /// <summary>
        /// 获取语种代号
        /// </summary>
        /// <returns></returns>
        public static string GetCultureInfo()
        {
            try
            {
                // Uses InstalledUICulture, the operating system's install language, not the user's
                // current UI culture. Hyphen and underscore spellings of a name map to the same
                // code. Any other culture, even a close one such as en-GB or zh-HK, gives "".
                switch (CultureInfo.InstalledUICulture.Name)
                {
                    case "zh-CN":
                        return "CHS";
                    case "zh-TW":
                        return "CHT";
                    case "cs-CZ":
                        return "CSY";
                    case "de-DE":
                        return "DEU";
                    case "el-GR":
                        return "ELL";
                    case "en-US":
                        return "ENU";
                    case "es-ES":
                        return "ESN";
                    case "fr-FR":
                        return "FRA";
                    case "hu-HU":
                        return "HUN";
                    case "it-IT":
                        return "ITA";
                    case "ja-JP":
                        return "JPN";
                    case "ko-KR":
                        return "KOR";
                    case "nl-NL":
                        return "NLD";
                    case "pl-PL":
                        return "PLK";
                    case "pt-BR":
                        return "PTB";
                    case "pt-PT":
                        return "PTG";
                    case "ru-RU":
                        return "RUS";
                    case "sv-SE":
                        return "SVE";
                    case "tr-TR":
                        return "TRK";
                    case "zh_CN":
                        return "CHS";
                    case "zh_TW":
                        return "CHT";
                    case "cs_CZ":
                        return "CSY";
                    case "de_DE":
                        return "DEU";
                    case "el_GR":
                        return "ELL";
                    case "en_US":
                        return "ENU";
                    case "es_ES":
                        return "ESN";
                    case "fr_FR":
                        return "FRA";
                    case "hu_HU":
                        return "HUN";
                    case "it_IT":
                        return "ITA";
                    case "ja_JP":
                        return "JPN";
                    case "ko_KR":
                        return "KOR";
                    case "nl_NL":
                        return "NLD";
                    case "pl_PL":
                        return "PLK";
                    case "pt_BR":
                        return "PTB";
                    case "pt_PT":
                        return "PTG";
                    case "ru_RU":
                        return "RUS";
                    case "sv_SE":
                        return "SVE";
                    case "tr_TR":
                        return "TRK";
                    default:
                        return "";
                }
            }
            catch (Exception)
            {
 
            }
            return "";
        }
        public static void AddAttributeToNode(XmlDocument xdoc,XmlNode node, string strattrname,string attvalue)
        {
            // Creates an attribute with no namespace and sets it on node, replacing any attribute
            // of the same name. node must be an element owned by xdoc. An attribute created by
            // another document makes SetNamedItem throw, and a node type without attributes has
            // null Attributes.
            XmlNode cInfoNode = xdoc.CreateNode(System.Xml.XmlNodeType.Attribute,strattrname, null);
            cInfoNode.Value = attvalue;
            node.Attributes.SetNamedItem(cInfoNode);
        }


        /// <summary>
        /// 获取资质要求
        /// </summary>
        /// <param name="datalib"></param>
        /// <param name="zbfile"></param>
        public static void GetZlYq(DataLib datalib, string zbfile)
        {
            // A missing file returns before anything is stored in datalib.
            if (!File.Exists(zbfile))
                return;
            // Collects codes, each followed by a comma, from several sections in the order they
            // are visited. Attributes handled by an empty branch add nothing. A code reached from
            // two sections, such as A301 or B501, is added each time.
            string strzlyq = "";
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            // Load errors, and FormatException from Convert.ToInt32 on non-numeric values below,
            // propagate out of this method.
            xmldoc.Load(zbfile);
            //资质序列
            XmlNode zzxl = xmldoc.SelectSingleNode("//ZGHSPS/ZiZhi");
            if (zzxl != null)
            {
                foreach (XmlAttribute att in zzxl.Attributes)
                {
                    if (att.LocalName == "CLYQ")
                    {
                    }
                    else if (att.LocalName == "ZXKCL")
                    {
                        // The value is a bit set. The inner loop finds the smallest i with ik <
                        // 2^i, and i-- makes that the index of the highest set bit; that bit's
                        // code is added and the bit removed, so codes come out from high bit to
                        // low. For ik = 5: i stops at 3, becomes 2, adds A005, and ik becomes 1;
                        // then i stops at 1, becomes 0, adds A002, and ik becomes 0.
                        int ik = Convert.ToInt32(att.Value);
                        do
                        {
                            int i;
                            // The bound of 32 covers every positive int, since 2^31 is above
                            // int.MaxValue.
                            for (i = 0; i < 32; i++)
                            {
                                if (ik < Math.Pow(2, i))
                                {
                                    break;
                                }
                                continue;
                            }
                            // For ik = 0 the loop stops at i = 0 and i becomes -1, so no code is
                            // added. The subtraction casts 2^-1 = 0.5 to 0, ik stays 0, and the
                            // do-while ends after one pass.
                            i--;
                            if (i >= 0)
                            {
                                switch (i)
                                {
                                    case 0:
                                        strzlyq += "A002,";
                                        break;
                                    case 1:
                                        strzlyq += "A004,";
                                        break;
                                    case 2:
                                        strzlyq += "A005,";
                                        break;
                                    case 3:
                                        strzlyq += "A003,";
                                        break;
                                    // Bits above 3 match no case. They are still subtracted, so
                                    // they are used up without adding a code.
                                    default:
                                        break;
                                }
                            }
                            ik -= (int)Math.Pow(2, i);
                        } while (ik > 0);
                    }
                    else if (att.LocalName == "TBRKCL")
                    {
                    }

                }
            }
            //项目经理资格
            XmlNode xmjlzg = xmldoc.SelectSingleNode("//XMGLJG/XMJLZG");
            if (xmjlzg != null)
            {
                foreach (XmlAttribute att in xmjlzg.Attributes)
                {
                    if (att.LocalName == "CLYQ")
                    {
                    }
                    else if (att.LocalName == "ZXKCL")
                    {
                        // Same highest-bit decoding; here only bit 0 has a code.
                        int ik = Convert.ToInt32(att.Value);
                        do
                        {
                            int i;
                            for (i = 0; i < 32; i++)
                            {
                                if (ik < Math.Pow(2, i))
                                {
                                    break;
                                }
                                continue;
                            }
                            i--;
                            if (i >= 0)
                            {
                                switch (i)
                                {
                                    case 0:
                                        strzlyq += "A101,";
                                        break;                                    
                                    default:
                                        break;
                                }
                            }
                            ik -= (int)Math.Pow(2, i);
                        } while (ik > 0);
                    }
                    else if (att.LocalName == "TBRKCL")
                    {
                        // Same decoding, with codes for bits 0 to 3.
                        int ik = Convert.ToInt32(att.Value);
                        do
                        {
                            int i;
                            for (i = 0; i < 32; i++)
                            {
                                if (ik < Math.Pow(2, i))
                                {
                                    break;
                                }
                                continue;
                            }
                            i--;
                            if (i >= 0)
                            {
                                switch (i)
                                {
                                    case 0:
                                        strzlyq += "B101,";
                                        break;
                                    case 1:
                                        strzlyq += "B102,";
                                        break;
                                    case 2:
                                        strzlyq += "B103,";
                                        break;
                                    case 3:
                                        strzlyq += "B104,";
                                        break;
                                    default:
                                        break;
                                }
                            }
                            ik -= (int)Math.Pow(2, i);
                        } while (ik > 0);
                    }
                    else if (att.LocalName == "QTCLMC")
                    {
                        // Any non-empty value other than 无 adds B199 once.
                        if (att.Value != null && att.Value != "" && att.Value!="无")
                        {
                            strzlyq += "B199,";
                        }
                    }
                }
            }

            //项目管理机构其他资格
            XmlNode xmjlzgqt = xmldoc.SelectSingleNode("//XMGLJG/XMGLJGZC");
            if (xmjlzgqt != null)
            {
                foreach (XmlAttribute att in xmjlzgqt.Attributes)
                {
                    if (att.LocalName == "CLYQ")
                    {
                    }
                    else if (att.LocalName == "ZXKCL")
                    {
                    }
                    else if (att.LocalName == "TBRKCL")
                    {
                        // Same decoding, with codes for bits 0 and 1.
                        int ik = Convert.ToInt32(att.Value);
                        do
                        {
                            int i;
                            for (i = 0; i < 32; i++)
                            {
                                if (ik < Math.Pow(2, i))
                                {
                                    break;
                                }
                                continue;
                            }
                            i--;
                            if (i >= 0)
                            {
                                switch (i)
                                {
                                    case 0:
                                        strzlyq += "B801,";
                                        break;
                                    case 1:
                                        strzlyq += "B802,";
                                        break;
                                    default:
                                        break;
                                }
                            }
                            ik -= (int)Math.Pow(2, i);
                        } while (ik > 0);
                    }
                    else if (att.LocalName == "QTCLMC")
                    {
                    }
                }
            }
            //业绩
            XmlNode yjpssxnr = xmldoc.SelectSingleNode("//ZGHSPS/YeJi");
            // Holds the last QTCLMC value seen; it is read only inside this loop.
            string strqitayq = "";
            if (yjpssxnr != null)
            {
                foreach (XmlAttribute att in yjpssxnr.Attributes)
                {
                    if (att.LocalName == "LSXMYQ")
                    {
                    }
                    else if (att.LocalName == "NFYQ")
                    {
                    }
                    else if (att.LocalName == "ZXKCL")
                    {
                        // Same decoding, with codes for bits 0 to 2.
                        int ik = Convert.ToInt32(att.Value);
                        do
                        {
                            int i;
                            for (i = 0; i < 32; i++)
                            {
                                if (ik < Math.Pow(2, i))
                                {
                                    break;
                                }
                                continue;
                            }
                            i--;
                            if (i >= 0)
                            {
                                switch (i)
                                {
                                    case 0:
                                        strzlyq += "A301,";
                                        break;
                                    case 1:
                                        strzlyq += "A401,";
                                        break;
                                    case 2:
                                        strzlyq += "A501,";
                                        break;
                                    default:
                                        break;
                                }
                            }
                            ik -= (int)Math.Pow(2, i);
                        } while (ik > 0);
                  }
                    else if (att.LocalName == "TBRKCL")
                    {
                        // Bits are decoded and removed but map to no code, so this attribute adds
                        // nothing.
                        int ik = Convert.ToInt32(att.Value);
                        do
                        {
                            int i;
                            for (i = 0; i < 32; i++)
                            {
                                if (ik < Math.Pow(2, i))
                                    break;
                                continue;
                            }
                            i--;
                            ik -= (int)Math.Pow(2, i);
                        } while (ik > 0);
                    }
                    else if (att.LocalName == "QTCLMC")
                    {
                        strqitayq = att.Value;
                        if (strqitayq != null && strqitayq != "" && strqitayq != "无")
                        {
                            strzlyq += "B501,";
                        }
                    }
                }
            }
            //财务
            XmlNode cwqk = xmldoc.SelectSingleNode("//ZGHSPS/CaiWu");
            if (cwqk != null)
            {
                foreach (XmlAttribute att in cwqk.Attributes)
                {
                    if (att.LocalName == "NFYQ")
                    {
                    }
                    else if (att.LocalName == "ZXKCL")
                    {
                    }
                    else if (att.LocalName == "TBRKCL")
                    {
                        // Same decoding; only bit 0 has a code.
                        int ik = Convert.ToInt32(att.Value);
                        do
                        {
                            int i;
                            for (i = 0; i < 32; i++)
                            {
                                if (ik < Math.Pow(2, i))
                                {
                                    break;
                                }
                                continue;
                            }
                            i--;
                            if (i >= 0)
                            {
                                switch (i)
                                {
                                    case 0:
                                        strzlyq += "B901,";
                                        break;
                                    default:
                                        break;
                                }
                            }
                            ik -= (int)Math.Pow(2, i);
                        } while (ik > 0);                      
                    }
                }
            }
            //信誉
            XmlNode xinyu = xmldoc.SelectSingleNode("//ZGHSPS/XinYu");
            // Every branch is empty, so XinYu attributes are visited but add nothing. The same
            // holds for QTYQ below.
            if (xinyu != null)
            {
                foreach (XmlAttribute att in xinyu.Attributes)
                {
                    if (att.LocalName == "YQNR")
                    {
                    }
                    else if (att.LocalName == "CLYQ")
                    {
                    }
                    else if (att.LocalName == "ZXKCL")
                    {
                    }
                    else if (att.LocalName == "TBRKCL")
                    {
                    }
                }
            }
            //其他要求
            XmlNode qtyq = xmldoc.SelectSingleNode("//ZGHSPS/QTYQ");
            if (qtyq != null)
            {
                foreach (XmlAttribute att in qtyq.Attributes)
                {
                    if (att.LocalName == "YQNR")
                    {
                    }
                    else if (att.LocalName == "CLYQ")
                    {
                    }
                    else if (att.LocalName == "ZXKCL")
                    {
                    }
                    else if (att.LocalName == "TBRKCL")
                    {
                    }
                }
            }
            // A second YeJi section under a different parent. Its ZXKCL codes are the same as in
            // the first YeJi section.
            XmlNode yjpsq = xmldoc.SelectSingleNode("//YJYQPS/YeJi");
            if (yjpsq != null)
            {
                foreach (XmlAttribute att in yjpsq.Attributes)
                {
                    if (att.LocalName == "LSXMYQ")
                    {
                    }
                    else if (att.LocalName == "NFYQ")
                    {
                    }
                    else if (att.LocalName == "ZXKCL")
                    {
                        int ik = Convert.ToInt32(att.Value);
                        do
                        {
                            int i;
                            for (i = 0; i < 32; i++)
                            {
                                if (ik < Math.Pow(2, i))
                                {
                                    break;
                                }
                                continue;
                            }
                            i--;
                            if (i >= 0)
                            {
                                switch (i)
                                {
                                    case 0:
                                        strzlyq += "A301,";
                                        break;
                                    case 1:
                                        strzlyq += "A401,";
                                        break;
                                    case 2:
                                        strzlyq += "A501,";
                                        break;
                                    default:
                                        break;
                                }
                            }
                            ik -= (int)Math.Pow(2, i);
                        } while (ik > 0);
                    }
                    else if (att.LocalName == "TBRKCL")
                    {
                        // Same decoding; only bit 0 has a code.
                        int ik = Convert.ToInt32(att.Value);
                        do
                        {
                            int i;
                            for (i = 0; i < 32; i++)
                            {
                                if (ik < Math.Pow(2, i))
                                {
                                    break;
                                }
                                continue;
                            }
                            i--;
                            if (i >= 0)
                            {
                                switch (i)
                                {
                                    case 0:
                                        strzlyq += "B501,";
                                        break;                                  
                                    default:
                                        break;
                                }
                            }
                            ik -= (int)Math.Pow(2, i);
                        } while (ik > 0);
                    }
                    else if (att.LocalName == "QTCLMC")
                    {
                        string strqtyj = att.Value;
                        if (strqtyj != null && strqtyj != "" && strqtyj !="无")
                        {
                            strzlyq += "B501,";
                        }
                    }
                }
            }
            // The whole list, trailing comma included, is stored under XinXiKuReQuireMent. An
            // empty string is stored when nothing matched.
            datalib.AddToDictionary("XinXiKuReQuireMent", strzlyq, "string");
        }
        public static void OpenClFileInOuter(ZBMainForm  Mform,string  strfile)
        {
            // Copies the file into a Preview folder beside the executable under a timestamped name
            // and opens the copy in ViewnNTF.exe, so the viewer works on the copy. For example,
            // plan.cll becomes Preview\plan(<GetStringFromDate text>).cll. Two calls in the same
            // second give the same name, and the second copy overwrites the first.
            string zbfilepath=Path.Combine(Mform.exepath, "Preview");
            if (!Directory.Exists(zbfilepath))
            {
                Directory.CreateDirectory(zbfilepath);
            }
            string outfile = Path.Combine(zbfilepath, Path.GetFileNameWithoutExtension(strfile) + "("+GetStringFromDate(DateTime.Now) + ")" + Path.GetExtension(strfile));
            
            try
            {
                // The copy overwrites any file of that name. A failure, such as the source being
                // held by another program, shows a message. Execution then goes on to the launch
                // below without trying the copy again.
                File.Copy(strfile,outfile,true);
            }
            catch (Exception)
            {
                MessageBox.Show("文件" + strfile + "已经被打开，请先关闭，然后点确定！", ZBMainForm.strcaption);
            }
            // Starts the viewer with the copy's path as its argument. 1 is the normal-window show
            // command, and the return value is not used.
            FuncLib.ShellExecute(Mform.Handle, new StringBuilder("open"), new StringBuilder(Mform.exepath + "\\ViewnNTF.exe"), new StringBuilder(outfile), new StringBuilder(), 1);

        }
    }
}
