/*
 * Builds and rolls over a round of 答疑 output for the project folder at CurrentPjInfo.SavePath.
 * To_DY_Edit switches the main form to the DY tab and points its file browser at the "答疑文件"
 * folder. InitMakeDY and CreateDYPDF both compare the "(2)" snapshots of 变量库.xml and ZBContent.xml
 * with the current files, write the differences to change.cll and load that file into a cell
 * control. CreateDYPDF then writes a dated PDF from that cell, an appended comparison PDF and the
 * DYRT2 text that OnUserAddChanged keeps in datalib. ChangeDyCiShu retakes the snapshots and
 * backups, so the next comparison measures only changes made after it runs.
 */
using System;
using System.Windows.Forms;
using CzcTable;
using System.IO;
using System.Drawing;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Security.Cryptography;
using AxCELL50Lib;
using Font = iTextSharp.text.Font;
using Color = System.Drawing.Color;

namespace BelleTix
{
    public static class DY
    {
        /// <summary>
        /// Enters the DY editing state. The panel is disabled and the tab state saved before
        /// switching, and the tab is added only when it is missing, so it never appears twice. The
        /// method always returns true.
        /// </summary>
        public static bool To_DY_Edit(ZBMainForm Mform)
        {
            Mform.EnablePanel(false);
            Mform.SaveMainTabState();
            if (!Mform.MainTab.Contains(Mform.DYTB))
                Mform.MainTab.TabPages.Add(Mform.DYTB);
            Mform.MainTab.SelectedTab = Mform.DYTB;
            // This is the same folder CreateDYPDF writes into, so the browser lists the generated
            // PDFs.
            string strDyFilePath = Mform.CurrentPjInfo.SavePath + "\\答疑文件";
            if (!System.IO.Directory.Exists(strDyFilePath))
                System.IO.Directory.CreateDirectory(strDyFilePath);
            // The check keeps GFModel from being added to OldDYGB a second time on repeated calls.
            if (!Mform.OldDYGB.Controls.Contains(Mform.GFModel))
                Mform.OldDYGB.Controls.Add(Mform.GFModel);
            // Sets the browser up as a read-only, one-level PDF list with its submit and side
            // panels hidden; UpdateItem reloads the listing after RootDirectory is set.
            Mform.GFModel.AllowFileFilters = "*.PDF";
            Mform.GFModel.DialogFilter = "模板文件(*.PDF)|*.PDF";
            Mform.GFModel.ReadOnly = true;
            Mform.GFModel.depthlimit = 1;
            Mform.GFModel.SubmitVisible = false;
            Mform.GFModel.LeftVisible = false;
            Mform.GFModel.RightTopVisible = false;
            Mform.GFModel.RootDirectory = strDyFilePath;
            Mform.GFModel.UpdateItem();
            Mform.InitMakeDy();
            // The state changes only after the tab and browser are ready, and SetStatePic then
            // shows SysState.DY.
            Mform.State_obj.CurrentState = SysState.DY;
            Mform.SetStatePic();
            return (true);
        }
        /// <summary>
        /// Stores the text on every change, so CreateDYPDF reads it from datalib under "DYRT2"
        /// rather than from the control.
        /// </summary>
        public static void OnUserAddChanged(ZBMainForm Mform, object sender, EventArgs e)
        {
            Mform.datalib.AddToDictionary("DYRT2", Mform.DYRT2.Text, "string");
        }
        public static bool InitMakeDY(ZBMainForm Mform, AxCell DYCell)
        {
            // The background colour is set before the try, so it applies even when the comparison
            // fails.
            DYCell.WndBkColor = ColorTranslator.ToWin32(Color.FromArgb(240, 248, 252));
            try
            {

                JingJiBiao.JingJiBiaoForm jjb = new JingJiBiao.JingJiBiaoForm();
                string str_changefile = Mform.CurrentPjInfo.SavePath + "\\change.cll";

                // Compares the "(2)" files, which ChangeDyCiShu copies from the current ones, with
                // the current files. Any exception from the comparison or the cell loading is only
                // logged, and the method still returns true.
                jjb.CompareXmlFile(Mform.CurrentPjInfo.SavePath + "\\变量库(2).xml",
                    Mform.CurrentPjInfo.SavePath + "\\变量库.xml",
                    Mform.CurrentPjInfo.SavePath + "\\ZBContent(2).xml",
                    Mform.CurrentPjInfo.SavePath + "\\ZBContent.xml",
                    str_changefile);
                jjb.Close();
                Log.WriteLog("INfo:", "JingJiBiao.JingJiBiaoForm 进行对比");
                // The cell is loaded only when the comparison actually produced change.cll.
                if (System.IO.File.Exists(str_changefile))
                {
                    Log.WriteLog("INfo:", "DYCell.OpenFile（" + str_changefile);
                    DYCell.OpenFile(str_changefile, null);
                    DYCell.closefile();
                }

            }
            catch (Exception ex)
            {
                BugTracking.LogException(ex);
            }

            return (true);
        }
        /// <summary>
        /// Writes the dated 答疑 PDF. It returns false after closing the document and showing the
        /// message when the file cannot be created or any later step throws.
        /// </summary>
        public static bool CreateDYPDF(ZBMainForm Mform)
        {

            //比较经济标
            JingJiBiao.JingJiBiaoForm jjb = new JingJiBiao.JingJiBiaoForm();
            // The comparison is repeated here outside any try, so an exception from it reaches the
            // caller instead of being logged as in InitMakeDY.
            string str_changefile = Mform.CurrentPjInfo.SavePath + "\\change.cll";
            jjb.CompareXmlFile(Mform.CurrentPjInfo.SavePath + "\\变量库(2).xml",
                Mform.CurrentPjInfo.SavePath + "\\变量库.xml",
                Mform.CurrentPjInfo.SavePath + "\\ZBContent(2).xml",
                Mform.CurrentPjInfo.SavePath + "\\ZBContent.xml",
                str_changefile);
            jjb.Close();
            Log.WriteLog("INfo:", "JingJiBiao.JingJiBiaoForm 进行对比");



            if (System.IO.File.Exists(str_changefile))
            {
                Mform.DYCell.OpenFile(str_changefile, null);
                Mform.DYCell.closefile();
            }
            Mform.ClosePDF();
            string strDyFilePath = Mform.CurrentPjInfo.SavePath + "\\答疑文件";
            if (!System.IO.Directory.Exists(strDyFilePath))
                System.IO.Directory.CreateDirectory(strDyFilePath);
            // The name carries FuncLib.GetStringFromDate(DateTime.Now), so runs that get the same
            // stamp target the same file, and that file is deleted first.
            string str_dy_pdfpath = strDyFilePath + "\\答疑(" + FuncLib.GetStringFromDate(DateTime.Now) + ").pdf";
            try
            {
                // A failed delete only shows a message; the FileStream opened with FileMode.Create
                // below then overwrites the file or throws into the catch that returns false.
                if (File.Exists(str_dy_pdfpath))
                    File.Delete(str_dy_pdfpath);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, ZBMainForm.strcaption);
            }
            // step 1: creation of a document-object
            Document document = new Document();
            document.SetPageSize(PageSize.A4);
            //define the writer
            PdfWriter pdfwriter;
            try
            {
                pdfwriter = PdfWriter.GetInstance(document, new FileStream(str_dy_pdfpath, FileMode.Create));
                document.Open();

            }
            catch (Exception ex)
            {
                document.Close();
                System.Windows.Forms.MessageBox.Show(ex.Message, ZBMainForm.strcaption);
                return false;
            }

            try
            {
                //define font for your text			
                string basedere = Directory.GetParent(FuncLib.SystemFolder()).ToString();

                Font gothic = new Font(BaseFont.CreateFont(basedere + "\\Fonts\\SimHei.TTF", BaseFont.IDENTITY_H, false), 16);
                PdfDestination pd = new PdfDestination(PdfDestination.FITH);
                PdfContentByte cb = pdfwriter.DirectContent;
                // The "答疑说明" bookmark and the appended PDF's bookmark are both attached to this
                // root outline.
                PdfOutline root = cb.RootOutline;

                document.NewPage();
                pd = new PdfDestination(PdfDestination.FITH);

                PdfContentByte contentbyte = cb.CreateTemplate(50, 50);
                PdfContentByte cbb = pdfwriter.DirectContent;

                BaseFont bfSongTi = BaseFont.CreateFont(basedere + "\\fonts\\SIMSUN.TTC,0", BaseFont.IDENTITY_H, false);
                Font f16b = new Font(bfSongTi, 16);
                Font f12 = new Font(bfSongTi, 12);

                BaseFont bfSongTiB = BaseFont.CreateFont(basedere + "\\fonts\\SIMSUN.TTC,0", BaseFont.IDENTITY_H, false);
                Font f11 = new Font(bfSongTiB, 11);
                Font f3 = new Font(bfSongTiB, 2);

                //write the heading
                Paragraph header = new Paragraph("答疑说明文件", f16b);
                header.Alignment = Element.ALIGN_CENTER;
                try
                {
                    document.Add(header);
                }
                catch
                {
                    document.Add(header);
                }

                // CreatePDFFromCell takes parallel arrays with one entry per cell: here the single
                // DYCell, sheet name "答疑汇总", an empty style, start page 1, and a page-count slot
                // left at zero.
                AxCell[] acell = new AxCell[1];
                acell[0] = Mform.DYCell;
                string[] ssht = { "答疑汇总" };
                string[] sty = { "" };
                int[] szongpage = new int[1];
                int[] sszpage = { (1) };
                PDFConverter.CreatePDFFromCell("", root, document, pdfwriter, acell,
                    ssht, sty, szongpage, sszpage);
                // Appends 工程量清单答疑.pdf under the bookmark "工程量清单对比结果"; ChangeDyCiShu deletes that
                // file at roll-over.
                PDFConverter.AddPDFFile(Mform.CurrentPjInfo.SavePath + "\\工程量清单答疑.pdf", pdfwriter, document, ref root, root, "", "工程量清单对比结果");
                document.NewPage();
                Paragraph p2 = new Paragraph("答疑说明", f12);
                p2.Alignment = Element.ALIGN_LEFT;
                pd = new PdfDestination(PdfDestination.FITH);
                PdfOutline oline3 = new PdfOutline(root, pd, p2);
                document.Add(p2);
                Mform.DYRT2.SelectAll();
                // The text comes from datalib, so it is the value last stored by OnUserAddChanged.
                Paragraph p3 = new Paragraph(Mform.datalib.GetStringFromKey("DYRT2"), f11);
                p3.Alignment = Element.ALIGN_LEFT;
                document.Add(p3);
                // The document is closed before the writer, and the browser is refreshed
                // afterwards so the new PDF is listed.
                document.Close();
                pdfwriter.Close();
                Mform.GFModel.UpdateItem();
                if (System.IO.File.Exists(str_dy_pdfpath))
                {
                    // The name is recorded only when the file exists; ChangeDyCiShu later moves
                    // this value into "以往答疑文件PDF".
                    Mform.datalib.AddToDictionary("当前答疑文件PDF", System.IO.Path.GetFileName(str_dy_pdfpath), "string");
                }

                return true;
            }
            catch (Exception ex)
            {
                document.Close();
                System.Windows.Forms.MessageBox.Show(ex.Message, ZBMainForm.strcaption);
                return false;
            }
        }
        /// <summary>
        /// Rolls the project over to the next round: it snapshots the two XML files, backs up the
        /// current 经济标 file, updates the PDF history and deletes this round's comparison outputs.
        /// It returns false at the first failing copy or delete, leaving the earlier steps done.
        /// </summary>
        public static bool ChangeDyCiShu(ZBMainForm Mform, ProjectInfo CurrentPjInfo, ZBInfo zbinfo_obj, DataLib datalib)
        {
            bool br = true;
            if (System.IO.File.Exists(CurrentPjInfo.SavePath + "\\变量库.xml"))
            {
                try
                {
                    // The copy overwrites the previous snapshot and becomes the baseline for the
                    // next comparison. When the source is missing, the copy is skipped and the
                    // older "(2)" file stays.
                    System.IO.File.Copy(CurrentPjInfo.SavePath + "\\变量库.xml", CurrentPjInfo.SavePath + "\\变量库(2).xml", true);
                    Log.WriteLog("Info:", "变量库已复制到变量库2");
                }
                catch (Exception ex)
                {
                    BugTracking.LogException(ex);
                    br = false;
                    return br;
                }
            }
            if (System.IO.File.Exists(CurrentPjInfo.SavePath + "\\ZBContent.xml"))
            {
                try
                {
                    System.IO.File.Copy(CurrentPjInfo.SavePath + "\\ZBContent.xml", CurrentPjInfo.SavePath + "\\ZBContent(2).xml", true);
                    Log.WriteLog("Info:", "ZBContent.xml复制到ZBContent2.xml");
                }
                catch (Exception ex)
                {
                    BugTracking.LogException(ex);
                    br = false;
                    return br;
                }
            }
            if (!System.IO.Directory.Exists(CurrentPjInfo.SavePath + "\\上次经济标"))
            {
                System.IO.Directory.CreateDirectory(CurrentPjInfo.SavePath + "\\上次经济标");
            }
            if (br)
            {
                //如果目标中上次经济标已存在的话，删除之
                string str_deletepath = CurrentPjInfo.SavePath + "\\上次经济标" + "\\" + datalib.GetStringFromKey("DYJingjibiaopath");
                try
                {
                    if (System.IO.File.Exists(str_deletepath))
                        System.IO.File.Delete(str_deletepath);
                }
                catch (Exception error)
                {
                    BugTracking.LogException(error);
                    br = false;
                    return br;
                }
            }
            string strZbJingjiName = datalib.GetStringFromKey("ZBJingjibiaopath");
            string strDestPath = CurrentPjInfo.SavePath + "\\上次经济标" + "\\" + strZbJingjiName;
            // ZBJingjibiaopath holds a file name relative to SavePath, and the backup keeps that
            // same name inside 上次经济标.
            string str_SourcePath = CurrentPjInfo.SavePath + "\\" + strZbJingjiName;
            if (System.IO.File.Exists(str_SourcePath))
            {
                try
                {
                    System.IO.File.Copy(str_SourcePath, strDestPath, true);
                    Log.WriteLog("Info:", str_SourcePath + "备份为上次经济标");
                }
                catch (Exception error)
                {
                    BugTracking.LogException(error);
                    br = false;
                    return br;
                }

                string strValue3 = strZbJingjiName;
                // Recording the backed-up name lets the next call delete this backup.
                datalib.AddToDictionary("DYJingjibiaopath", strValue3, "string");
                string val = datalib.GetStringFromKey("当前答疑文件PDF");
                string preval = datalib.GetStringFromKey("以往答疑文件PDF");
                // Appends the current PDF name to the comma-joined history, so "x.pdf" with
                // current "y.pdf" gives "x.pdf,y.pdf". Clearing the current key means a new PDF
                // must be made before the next roll-over records one.
                datalib.AddToDictionary("以往答疑文件PDF", preval + "," + val, "string");
                datalib.RemoveValueByKey("当前答疑文件PDF");
            }
            else
            {
                // By this point the snapshots have already been retaken and the old backup
                // deleted.
                System.Windows.Forms.MessageBox.Show("找不到当前经济标" + str_SourcePath);
                return false;
            }
            //删除比较文件
            try
            {
                // Deletes this round's comparison outputs; failures here are only logged and do
                // not change the returned result.
                if (System.IO.File.Exists(CurrentPjInfo.SavePath + "\\工程量清单答疑.pdf"))
                    System.IO.File.Delete(CurrentPjInfo.SavePath + "\\工程量清单答疑.pdf");
                if (System.IO.File.Exists(CurrentPjInfo.SavePath + "\\change.cll"))
                    System.IO.File.Delete(CurrentPjInfo.SavePath + "\\change.cll");
            }
            catch (Exception ex)
            {
                BugTracking.LogException(ex);
            }
            return br;
        }

    }
}
