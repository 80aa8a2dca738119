/*
 * Streams a bid file's XML, writes every FileName element found inside BiaoShu to disk as decoded
 * Base64, and mirrors the written files in a TreeNode hierarchy. Parser_nNTF tracks whether the
 * reader is inside BiaoShu by its depth. For each written file it calls AddFileNode, which builds
 * or reuses directory nodes through a per-call dictionary. Paths go through ParserNZF.SafePath and
 * LocalPath. On any failure, the added nodes and a newly created output directory are removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ViewBH
{
    /// <summary>
    /// 投标未加密文件(.nNTF)的解析。
    /// .nNTF 是一个 XML 文件：投标信息（XiangMuInfo、JingJiBiao@Qdgf 下的 TouBiaoXx、TBInfo，
    /// 2008清单和2013清单两种写法，由预览窗口的 DisplayJbxx 读取）和标书 BiaoShu。
    /// BiaoShu 中每个带 FileName 属性的元素是一个文件：FileName 是文件在标书中的相对路径
    /// （如 "投标函.pdf"、"施工组织设计附件\附件1.pdf"），元素内容是文件的 Base64 编码。
    /// </summary>
    public class ParserNtf
    {
        /// <summary>
        /// 把标书中的文件写到 strOutDir，并按文件在标书中的次序在 node 下加节点：
        /// 文件节点的 ToolTipText 是文件路径，目录节点没有 ToolTipText。
        /// 文件已损坏（不是 XML 或 Base64 无效）时返回 false，已写出的文件和已加的节点都去掉。
        /// </summary>
        public static bool Parser_nNTF(string strFile, string strOutDir, ref TreeNode node)
        {
            // A full path is used so every SafePath result starts with exactly this string, which
            // AddFileNode relies on when it cuts off the root.
            string root = Path.GetFullPath(ParserNZF.LocalPath(strOutDir));
            // Recorded so that rollback deletes the directory only when this call created it.
            bool bNewDir = !Directory.Exists(root);
            // Rollback trims node back to this many children.
            int iOldCount = node.Nodes.Count;
            XmlTextReader reader = null;
            try
            {
                Directory.CreateDirectory(root);
                reader = new XmlTextReader(ParserNZF.LocalPath(strFile));
                reader.XmlResolver = null;
                // -1 means the reader is outside BiaoShu. Otherwise it holds the depth of the
                // BiaoShu start tag, so its matching end tag can be recognised.
                int iBiaoShuDepth = -1;
                Dictionary<string, TreeNode> dirNodes = new Dictionary<string, TreeNode>(StringComparer.OrdinalIgnoreCase);
                // 读完一个文件的内容后读取器已在下一个节点上，这时不再 Read。
                bool bMoved = false;
                // ReadElementContentAsBase64 leaves the reader on the node after the element.
                // Calling Read then would skip that node, which may be the next file element or
                // the BiaoShu end tag.
                while (bMoved || reader.Read())
                {
                    bMoved = false;
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Depth == iBiaoShuDepth)
                    {
                        iBiaoShuDepth = -1;
                    }
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    if (iBiaoShuDepth < 0)
                    {
                        // An empty BiaoShu has no end tag, so it is never entered.
                        if (reader.LocalName.Equals("BiaoShu", StringComparison.CurrentCultureIgnoreCase) && !reader.IsEmptyElement)
                        {
                            iBiaoShuDepth = reader.Depth;
                        }
                        continue;
                    }
                    // Elements without FileName are skipped, but their child elements are still
                    // visited by the following reads.
                    string strName = reader.GetAttribute("FileName");
                    if (string.IsNullOrEmpty(strName))
                    {
                        continue;
                    }
                    string target = ParserNZF.SafePath(root, strName);
                    if (target == null)
                    {
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (FileStream output = new FileStream(target, FileMode.Create, FileAccess.Write))
                    {
                        byte[] buffer = new byte[4096];
                        int count;
                        // Decoding in chunks writes large attachments without holding the whole
                        // Base64 text in memory.
                        while ((count = reader.ReadElementContentAsBase64(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, count);
                        }
                        bMoved = true;
                    }
                    AddFileNode(node, dirNodes, root, target);
                }
                return true;
            }
            catch (Exception)
            {
                // The reader is closed and nulled here, so the finally block does not close it a
                // second time.
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                // dirNodes starts empty on every call, so every node added here hangs under a
                // top-level child added after iOldCount. Removing those children removes them all.
                while (node.Nodes.Count > iOldCount)
                {
                    node.Nodes.RemoveAt(node.Nodes.Count - 1);
                }
                if (bNewDir && Directory.Exists(root))
                {
                    Directory.Delete(root, true);
                }
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// 在 node 下加文件节点；文件在子目录中时先加（或找到）目录节点。
        /// </summary>
        private static void AddFileNode(TreeNode node, Dictionary<string, TreeNode> dirNodes, string root, string target)
        {
            TreeNode parent = node;
            string dir = root;
            // For root C:\out and target C:\out\施工组织设计附件\附件1.pdf, parts is {施工组织设计附件, 附件1.pdf}.
            // The loop adds one directory node, then the file node "附件1" is added with the full
            // path as its tooltip.
            string relative = target.Substring(root.Length).Trim(Path.DirectorySeparatorChar);
            string[] parts = relative.Split(Path.DirectorySeparatorChar);
            for (int i = 0; i < parts.Length - 1; i++)
            {
                dir = Path.Combine(dir, parts[i]);
                TreeNode dirNode;
                // Keyed by the full directory path, ignoring case, so files in the same folder
                // share one directory node.
                if (!dirNodes.TryGetValue(dir, out dirNode))
                {
                    dirNode = parent.Nodes.Add(parts[i]);
                    dirNodes[dir] = dirNode;
                }
                parent = dirNode;
            }
            // A FileName repeated in the bid overwrites the same file on disk and adds no second
            // node.
            foreach (TreeNode old in parent.Nodes)
            {
                if (target.Equals(old.ToolTipText))
                {
                    return;
                }
            }
            parent.Nodes.Add(Path.GetFileNameWithoutExtension(target)).ToolTipText = target;
        }
    }
}
