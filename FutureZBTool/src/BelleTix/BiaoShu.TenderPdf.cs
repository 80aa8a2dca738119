using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Color = System.Drawing.Color;
using AxCELL50Lib;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BelleTix
{
    public static partial class BiaoShu
    {
        /// <summary>
        /// 生成招标文件PDF。先检查招标文件模板中必填的书签是否都有值，缺少时把缺少的项目写入msg
        /// 并返回false；然后把变量库中的值填入Word模板的书签，把模板转换为PDF，再按招标文件目录
        /// 把各章（cell表格或Word文件）接在后面，写成pdfpath
        /// </summary>
        /// <param name="wordfile">工程目录中的Word模板副本</param>
        /// <param name="pdfpath">输出的PDF文件</param>
        /// <param name="TempCell">用来打开各章cll文件的表格</param>
        public static bool CreateZBFile(ZBMainForm Mform, ProjectInfo CurrentPjInfo, DataLib datalib, ZBInfo zbinfo_obj, TreeView PdfTree, TreeView NBiaoShuTV, string wordfile, string pdfpath, string exepath, AxCell TempCell, Color backcolor, ref string msg)
        {
            // Edits still in the open chapter grid go into the variable library first.
            CellLib.SaveNBiaoShuCell(Mform);

            msg = GetEmptyRequiredFields(datalib, Path.GetFileName(wordfile));
            if (msg != "")
            {
                return false;
            }

            MessageForm msgform = new MessageForm();
            msgform.SetBackColor(backcolor);
            msgform.Text = ZBMainForm.strcaption;
            try
            {
                msgform.Show();
                msgform.SetProgressBarVisible(true);
                msgform.SetProgressBarMaxValue(100);
                msgform.SetMessage("正在填写招标文件．．．．．．");
                msgform.SetProgreeBarValue(5);
                if (!WordLib.ComBinWords(Mform, wordfile, wordfile, msgform, ref msg))
                {
                    return false;
                }

                msgform.SetMessage("正在转换招标文件为PDF．．．．．．");
                string wordpdf = PDFConverter.Print(Mform, wordfile, Path.GetDirectoryName(pdfpath), msgform, false);
                if (string.IsNullOrEmpty(wordpdf) || !File.Exists(wordpdf))
                {
                    return false;
                }

                // The chapters come from the tender catalogue as 招标文件编制 loads it, whatever the
                // tree shows now: 保证金委托书 loads its own catalogue into the same tree.
                TreeView catalogue = new TreeView();
                LoadBiaoShuTree(Mform, catalogue);
                List<TreeNode> chapters = new List<TreeNode>();
                GetChapters(catalogue.Nodes, chapters);
                List<string> chapterpdfs = new List<string>();
                // The Word PDF and the output can have the same name, so the result is built in a
                // separate file first.
                string temppdf = Path.GetDirectoryName(pdfpath) + "\\" + Path.GetFileNameWithoutExtension(pdfpath) + "(temp).pdf";
                Document document = new Document(PageSize.A4);
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(temppdf, FileMode.Create));
                try
                {
                    document.Open();
                    PdfOutline root = writer.DirectContent.RootOutline;
                    PdfOutline fatheroutline = root;
                    PDFConverter.AddPDFFile(wordpdf, writer, document, ref fatheroutline, root, "", Path.GetFileNameWithoutExtension(wordfile));
                    string celldir = CellLib.GetCellDir(Mform);
                    for (int i = 0; i < chapters.Count; i++)
                    {
                        BiaoShuNodeInfo info = (BiaoShuNodeInfo)chapters[i].Tag;
                        msgform.SetMessage("正在生成：" + chapters[i].Text);
                        msgform.SetProgreeBarValue(50 + 50 * i / chapters.Count);
                        if (info.nodetype == "2")
                        {
                            // The Word file that opening the chapter in the tree makes in the
                            // project folder, converted as the other Word files are.
                            string chapterword = CurrentPjInfo.SavePath + "\\" + (File.Exists(exepath + "\\文字部分\\" + info.wordfile) ? info.wordfile : chapters[i].Text + ".doc");
                            if (!File.Exists(chapterword))
                                continue;
                            chapterpdfs.Add(PDFConverter.Print(Mform, chapterword, Path.GetDirectoryName(pdfpath), msgform, false));
                            PDFConverter.AddPDFFile(chapterpdfs[chapterpdfs.Count - 1], writer, document, ref fatheroutline, root, "", chapters[i].Text);
                            continue;
                        }
                        // 第二章 is the chapter of the project's evaluation method, filled as
                        // opening it in the tree fills it.
                        bool bpbbf = chapters[i].Text.Contains("第二章");
                        if (bpbbf)
                            SetPBBFCellFile(zbinfo_obj, ref info);
                        // A chapter that was never opened is taken from the template and filled
                        // from the variable library, as opening it would do.
                        string cellfile = celldir + "\\" + info.cellfile;
                        bool bmodel = !File.Exists(cellfile);
                        if (bmodel)
                            cellfile = exepath + "\\文字部分\\" + info.cellfile;
                        if (!File.Exists(cellfile))
                            continue;
                        TempCell.OpenFile(cellfile, null);
                        if (bmodel)
                            CellLib.FillFromDataLib(TempCell, info.cellfile, datalib);
                        if (bpbbf)
                        {
                            AdjustPBBFQFB(Mform, TempCell);
                            AdjustZBINFO(Mform, TempCell);
                        }
                        PDFConverter.CreatePDFFromCell("", root, document, writer, new AxCell[] { TempCell },
                            new string[] { chapters[i].Text }, new string[] { "" }, new int[] { Element.ALIGN_CENTER }, new int[] { 1 });
                        TempCell.closefile();
                    }
                }
                finally
                {
                    document.Close();
                    writer.Close();
                }
                // The Word PDF can be the output file under another spelling of its path, so it
                // goes before the result is copied in.
                if (File.Exists(wordpdf))
                    File.Delete(wordpdf);
                // The writer reads the imported pages when the document closes, so the chapters'
                // PDFs go only now.
                foreach (string chapterpdf in chapterpdfs)
                    File.Delete(chapterpdf);
                File.Copy(temppdf, pdfpath, true);
                File.Delete(temppdf);
                msgform.SetProgreeBarValue(100);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogType.Error, "生成招标文件PDF失败：" + ex.Message);
                MessageBox.Show("生成招标文件PDF失败：" + ex.Message, ZBMainForm.strcaption);
                return false;
            }
            finally
            {
                msgform.Close();
            }
        }

        /// <summary>
        /// 按评标办法（PBBF）选第二章的cll文件；PBBF不在0到7之间时info.cellfile不变
        /// </summary>
        public static void SetPBBFCellFile(ZBInfo zbinfo_obj, ref BiaoShuNodeInfo info)
        {
            if (zbinfo_obj.PBBF == 0)
            {
                info.cellfile = "经评审的最低投标价法.cll";
            }
            else if (zbinfo_obj.PBBF == 1)
            {
                info.cellfile = "综合评估法.cll";
            }
            else if (zbinfo_obj.PBBF == 2)
            {
                info.cellfile = "公开招标资格后审合理低价法.cll";
            }
            else if (zbinfo_obj.PBBF == 3)
            {
                info.cellfile = "公开招标资格后审经评审的最低投标价法.cll";
            }
            else if (zbinfo_obj.PBBF == 4)
            {
                info.cellfile = "公开招标资格后审综合评估法.cll";
            }
            else if (zbinfo_obj.PBBF == 5)
            {
                info.cellfile = "公开招标资格预审合理低价法.cll";
            }
            else if (zbinfo_obj.PBBF == 6)
            {
                info.cellfile = "公开招标资格预审经评审的最低投标价法.cll";
            }
            else if (zbinfo_obj.PBBF == 7)
            {
                info.cellfile = "公开招标资格预审综合评估法.cll";
            }
        }

        /// <summary>
        /// 配置表中该Word文件必填（不可为空）而变量库中没有值的项目，用"，"分隔；都有值时为空串
        /// </summary>
        private static string GetEmptyRequiredFields(DataLib datalib, string wordname)
        {
            List<string> names = new List<string>();
            foreach (MarkInfo mi in CellConfig.SearchRecord(null, null, null, null, wordname, null, null, null, null, null, null))
            {
                if (mi.nullable || string.IsNullOrEmpty(mi.variablename))
                    continue;
                if (string.IsNullOrEmpty(datalib.GetStringFromKey(mi.variablename)) && !names.Contains(mi.nodename))
                    names.Add(mi.nodename);
            }
            return string.Join("，", names.ToArray());
        }

        /// <summary>
        /// 按目录顺序找出由cell表格编写的章节（nodetype为"1"且有cll文件）和Word章节（nodetype为"2"）
        /// </summary>
        private static void GetChapters(TreeNodeCollection nodes, List<TreeNode> chapters)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag is BiaoShuNodeInfo)
                {
                    BiaoShuNodeInfo info = (BiaoShuNodeInfo)node.Tag;
                    if (info.nodetype == "1" && !string.IsNullOrEmpty(info.cellfile) || info.nodetype == "2")
                        chapters.Add(node);
                }
                GetChapters(node.Nodes, chapters);
            }
        }
    }
}
