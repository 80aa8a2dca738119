/*
 * Drives Microsoft Word through COM to check its version and to fill a template's bookmarks from
 * the project's data. ComBinWords copies the template to the output path and opens that copy. For
 * each bookmark it finds a MarkInfo record by template name and bookmark name, reads the current
 * value from datalib and the earlier value from backdatalib, then writes text or a check picture.
 * Both methods store the parsed Word version in ZBMainForm._dversion and refuse versions below 11.
 * Forced garbage collections run between the Word steps to release COM objects.
 */
using Microsoft.Office.Interop.Word;

using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace BelleTix
{
    public static class WordLib
    {
        #region Word文件处理

        /// <summary>
        /// 检测机器是否装了Word
        /// </summary>
        /// <returns></returns>
        public static bool CheckWordVersion(MessageForm mform)
        {
            object mt = System.Reflection.Missing.Value;
            Microsoft.Office.Interop.Word._Application objWordApp = null;
            try
            {
                objWordApp = new Microsoft.Office.Interop.Word.ApplicationClass();
                if (objWordApp == null)
                {
                    mform.ShowErrorMessage("您还没有安装office，请先安装Micosoft office2003(含）以上版本！");
                    mform.Dispose();
                    return false;
                }

                // Version is a string such as "11.0"; FuncLib.GetDouble turns it into the number
                // compared with 11, the version the messages tie to Office 2003.
                ZBMainForm._dversion = FuncLib.GetDouble(objWordApp.Version);
                if (ZBMainForm._dversion < 11)
                {
                    mform.ShowErrorMessage("您安装的Office版本过低，确保安装Micosoft 2003(含）以上版本！");
                    objWordApp.Quit(ref mt, ref mt, ref mt);
                    return false;
                }

                mform.SetMessage("正在检测Office Word安装情况，请稍候．．．．．．");
                mform.SetProgreeBarValue(70);
                System.Windows.Forms.Application.DoEvents();

                objWordApp.NormalTemplate.Saved = true;
                ZBMainForm.btestedoffice = true;
                objWordApp.Quit(ref mt, ref mt, ref mt);

                mform.SetProgreeBarValue(75);
                System.Windows.Forms.Application.DoEvents();
                // Forcing a collection and waiting for finalizers releases COM wrappers that are
                // no longer referenced, so they do not keep the quit Word instance alive.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                mform.SetProgreeBarValue(80);

                return true;
            }
            catch
            {
                mform.ShowErrorMessage("您还没有安装office，请先安装Micosoft office2003(含）以上版本！");
                mform.Dispose();
                return false;
            }

        }


        /// <summary>
        /// 生成word文件
        /// </summary>
        /// <param name="strfile">模板文件</param>
        /// <param name="output">输出文件</param>
        /// <param name="MainMessageForm">主消息窗口</param>
        /// <param name="msg">未填必填数据的节点名称</param>
        public static bool ComBinWords(ZBMainForm Mform, string strfile, string output, MessageForm MainMessageForm, ref string msg)
        {
            bool isright = true;
            string log = "";

            #region 建立可输出的PDF类型添加的文件


            try
            {
                // The template is copied over output only when the two paths differ. If strfile
                // does not exist, nothing is copied and Word later opens whatever is at output.
                if (File.Exists(strfile) && strfile != output)
                {
                    File.Copy(strfile, output, true);
                }

            }
            catch (Exception err)
            {
                Log.WriteLog("Warning:ComBinWords", err.Message);
                MainMessageForm.ShowErrorMessage("请先关闭所有word程序（否则可能造成数据丢失），然后点击确定按钮，继续生成！");
                Mform.KillDoc();
                try
                {
                    if (File.Exists(strfile) && strfile != output)
                    {
                        File.Copy(strfile, output, true);
                    }
                }
                catch (Exception err1)
                {
                    Log.WriteLog("Error:ComBinWords", err1.Message);
                    MainMessageForm.ShowErrorMessage("无法继续生成，请关闭程序后重新打开！");
                    // A second failure ends the method before Word is started.
                    return false;
                }


            }

            System.Threading.Thread.Sleep(100);

            string filename = Path.GetFileName(strfile);

            #endregion

            #region 补到Bookmark中

            object mt = System.Reflection.Missing.Value;
            Microsoft.Office.Interop.Word._Application objWordApp = null;

            try
            {
                objWordApp = new Microsoft.Office.Interop.Word.ApplicationClass();
                // Both early returns in this step hide Mform.MessageBar and reset it to 0 before
                // returning false.
                if (objWordApp == null)
                {
                    MessageBox.Show("初始化office对象失败，确保安装2003以上版本！", ZBMainForm.strcaption);
                    Log.WriteLog("Error", "ComBinWords:new Microsoft.Office.Interop.Word.Application");
                    Mform.MessageBar.Visible = false;
                    Mform.SetMessageBar(0);
                    return false;
                }
                ZBMainForm._dversion = FuncLib.GetDouble(objWordApp.Version);
                if (ZBMainForm._dversion < 11)
                {
                    MessageBox.Show("您安装的office版本过低，确保安装2003以上版本！", ZBMainForm.strcaption);
                    objWordApp.Quit(ref mt, ref mt, ref mt);
                    Mform.MessageBar.Visible = false;
                    Mform.SetMessageBar(0);
                    return false;
                }

            }
            catch (Exception err)
            {
                MessageBox.Show("初始化office对象失败，确保安装2003以上版本！", ZBMainForm.strcaption);
                Log.WriteLog("Error", "ComBinWords:new Microsoft.Office.Interop.Word.Application" + err.Message);
                // objWordApp is still null if the constructor itself threw, so Quit is called only
                // when an instance exists.
                if (objWordApp != null)
                    objWordApp.Quit(ref mt, ref mt, ref mt);
                Mform.MessageBar.Visible = false;
                Mform.SetMessageBar(0);
                return false;
            }

            Microsoft.Office.Interop.Word._Document objWordDoc = new Microsoft.Office.Interop.Word.DocumentClass();
            object isReadOnly = (object)false;
            object isVisible = (object)true;
            object objoutput = (object)output;

            string dirpath = Path.GetDirectoryName(strfile);
            string filenameonly = Path.GetFileNameWithoutExtension(strfile);

            string pdffilename = string.Format("{0}\\{1}.prn", dirpath, filenameonly);
            string ppdfilename = string.Format("{0}\\{1}.pdf", dirpath, filenameonly);



            objWordDoc = null;
            try
            {
            // The output copy, not the template, is opened read-write and visible, and every later
            // edit goes to that copy.
            objWordDoc = objWordApp.Documents.Open(ref objoutput, ref mt, ref isReadOnly, ref mt, ref mt, ref mt, ref mt, ref mt, ref mt,
                         ref mt, ref mt, ref isVisible, ref mt, ref mt, ref mt, ref mt);

            if (!MainMessageForm.Visible)
            {
                MainMessageForm.Show();
            }
            MainMessageForm.TopLevel = true;
            MainMessageForm.SetProgressBarVisible(true);
            // The bar's maximum is the bookmark count and ib advances by one per bookmark, so the
            // bar reaches its end on the last bookmark.
            MainMessageForm.SetProgressBarMaxValue(objWordDoc.Bookmarks.Count);
            MainMessageForm.SetProgreeBarValue(1);
            int ib = 0;
            Mform.MessageLB.Text = "保存模板内容";
            if (objWordDoc.Bookmarks != null && objWordDoc.Bookmarks.Count > 0)
            {
                foreach (Microsoft.Office.Interop.Word.Bookmark bm in objWordDoc.Bookmarks)
                {
                    ib++;
                    MainMessageForm.SetProgreeBarValue(ib);
                    MainMessageForm.SetMessage("正在保存模板内容，请稍候．．．．．．");
                    System.Windows.Forms.Application.DoEvents();

                    // Only the template's file name and the bookmark name are passed as filters.
                    // When several records match, only the first is used. A bookmark with no
                    // record, or with no current value, is left as it is in the template.
                    MarkInfo[] infos = CellConfig.SearchRecord(null, null, null, null, Path.GetFileName(strfile), bm.Name, null, null, null, null, null);
                    if (infos.Length == 0)
                    {
                        continue;
                    }
                    MarkInfo info = infos[0];
                    // vb is the earlier value from backdatalib. In 答疑文件 projects it decides
                    // whether text turns red (changed) or blue (unchanged).
                    Value vb = Mform.backdatalib.GetValueFromKey(info.variablename);
                    Value v = Mform.datalib.GetValueFromKey(info.variablename);

                    if (v == null)
                    {
                        continue;
                    }
                    if (info.valuetype == "string")
                    {
                        string strtext = v.str;
                        // A required empty value is logged but processing continues: the remaining
                        // bookmarks are still filled, and the empty one goes through the branches
                        // below.
                        if (info.nullable == false)
                        {
                            if (strtext == null || strtext == "")
                            {
                                isright = false;
                                log += info.nodename + ", ";
                            }
                        }
                        Range range = bm.Range;

                        //获取字体
                        string fontname;
                        if (range.Font.Name == null || range.Font.Name == "")
                        {
                            fontname = Mform.Font.FontFamily.Name;
                        }
                        else
                        {
                            fontname = range.Font.Name;
                        }
                        FontFamily family = new FontFamily(fontname);
                        Graphics gr = Graphics.FromHwnd(Mform.Handle);

                        // For these eleven names the value is written as is, without padding,
                        // whenever it is not the empty string.
                        if (info.variablename == "JPZQtyq1" || info.variablename == "JPZQtyq2" || info.variablename == "JPZQtyq3"
                            || info.variablename == "JPZQtyq4" || info.variablename == "JPZQtyq5" || info.variablename == "JPZQtyq6"
                            || info.variablename == "JPZQtyq7" || info.variablename == "JPZQtyq8" || info.variablename == "JPZQtyq9"
                            || info.variablename == "JPZQtyq10" || info.variablename == "JPZQtyq11")
                        {
                            if (strtext != "")
                            {
                                range.Text = strtext;

                                if (Mform.CurrentPjInfo.PjType == "答疑文件")
                                {
                                    // A missing earlier value counts as changed.
                                    if ((vb != null && vb.str != strtext) || vb == null)
                                    {
                                        System.Drawing.Color color = System.Drawing.Color.Red;
                                        ColorTranslator.ToWin32(color);

                                        // Word colours are BGR, so 255 is red and 0xff0000 is
                                        // blue. The continue skips the blue assignment below.
                                        range.Font.Color = (WdColor)255;
                                        continue;
                                    }
                                }

                                range.Font.Color = (WdColor)0xff0000;
                            }
                        }
                        else if (info.variablename == "bwtjyzx" || info.variablename == "bwtjyzx1" || info.variablename == "bwtjyzx2" || info.variablename == "AnBiaoBZYQ")
                        {
                            // These names are written unless the value is exactly "true"; in that
                            // case the template text stays.
                            if (strtext != "true")
                            {
                                range.Text = strtext;

                                if (Mform.CurrentPjInfo.PjType == "答疑文件")
                                {
                                    if ((vb != null && vb.str != strtext) || vb == null)
                                    {
                                        System.Drawing.Color color = System.Drawing.Color.Red;
                                        ColorTranslator.ToWin32(color);

                                        range.Font.Color = (WdColor)255;
                                        continue;
                                    }
                                }
                                range.Font.Color = (WdColor)0xff0000;
                            }
                        }
                        else if (strtext != null && strtext.Trim().Length != 0)
                        {
                            int i = 0;
                            if (range.Text != null)
                            {
                                i = range.Text.Length;
                            }
                            for (int j = System.Text.Encoding.Default.GetBytes(strtext).Length; j < i; j++)
                                strtext += " ";

                            range.Text = strtext;

                            if (Mform.CurrentPjInfo.PjType == "答疑文件")
                            {
                                // The padded text is trimmed of spaces before the comparison, so
                                // "AB" padded to 10 characters still matches an earlier "AB".
                                if ((vb != null && vb.str != strtext.Trim(' ')) || vb == null)
                                {

                                    System.Drawing.Color color = System.Drawing.Color.Red;
                                    ColorTranslator.ToWin32(color);

                                    range.Font.Color = (WdColor)255;
                                    continue;
                                }
                            }

                            range.Font.Color = (WdColor)0xff0000;
                        }
                        else if (info.variablename.Contains("Zytk"))
                        {
                            strtext = "无";
                            int len = range.Text.Length;
                            int iflag = 0;
                            for (int k = 2; k < len; k++)
                            {
                                if (iflag == 0)
                                {
                                    strtext += " ";
                                    iflag = 1;
                                }
                                else
                                {
                                    strtext = " " + strtext;
                                    iflag = 0;
                                }
                            }
                            range.Text = strtext;
                            // Unlike the branches above, a null earlier value leaves this text
                            // blue.
                            if (vb != null && (vb.str != null && vb.str != strtext.Trim(' ')) && Mform.CurrentPjInfo.PjType == "答疑文件")
                            {
                                System.Drawing.Color color = System.Drawing.Color.Red;
                                ColorTranslator.ToWin32(color);

                                range.Font.Color = (WdColor)255;
                            }
                            else
                            {
                                range.Font.Color = (WdColor)0xff0000;
                            }
                        }
                    }
                    else if (info.valuetype == "bool")
                    {
                        // For bool bookmarks, true inserts a check picture at the bookmark's start
                        // and false clears the bookmark text.
                        Range range = bm.Range;

                        if (v.str == "true")
                        {

                            // A non-empty range is cut to its first character, so the selection
                            // covers at most one character when the picture is added through it.
                            if (range.Start != range.End)
                            {
                                range.SetRange(range.Start, range.Start + 1);
                            }
                            range.Select();

                            object oz = false;
                            object ot = true;

                            string myflag1 = Mform.exepath + "\\Picture\\check.bmp";
                            // These marks get no picture, because clearing the path makes the
                            // File.Exists check below fail. hszhjsbpf is the one mark here that
                            // still receives Redcheck.bmp when its value changed, since the list
                            // below omits it.
                            if (info.markname == "cyejd" || info.markname == "xysgzzsj" || info.markname == "sgzzsjf" || info.markname == "Sgzzsjwz" || info.markname == "hszhjsbpf"
                                || info.markname == "kbry1zl" || info.markname == "kbry2zl" || info.markname == "kbry3zl" || info.markname == "IsAnBiao")
                            {
                                myflag1 = "";
                            }

                            if (vb != null && vb.str != null && Mform.CurrentPjInfo.PjType == "答疑文件")
                            {
                                // This branch runs only when v.str is "true", so a change here
                                // means the earlier value was "false".
                                if ((v.str == "true" && vb.str == "false") ||
                                    (v.str == "false" && vb.str == "true")   )
                                {
                                    if (info.markname == "cyejd" || info.markname == "xysgzzsj" || info.markname == "sgzzsjf" || info.markname == "Sgzzsjwz"
                                        || info.markname == "kbry1zl" || info.markname == "kbry2zl" || info.markname == "kbry3zl" || info.markname == "IsAnBiao")
                                    {
                                        // Listed marks show the change by colouring the bookmark
                                        // text red instead of using a picture.
                                        bm.Range.Font.Color = (WdColor)255;
                                    }
                                    else
                                    {
                                        myflag1 = Mform.exepath + "\\Picture\\Redcheck.bmp";
                                    }
                                }
                            }

                            if (File.Exists(myflag1))
                            {
                                objWordApp.Selection.InlineShapes.AddPicture(myflag1, ref oz, ref ot, ref mt);
                            }

                        }
                        else
                        {
                            range.Text = "";
                        }
                    }
                    else if (info.valuetype == "integer")
                    {
                        string strtext = v.str;
                        if (info.nullable == false)
                        {
                            if (strtext == null || strtext == "")
                            {
                                isright = false;
                                log += info.nodename + ", ";
                            }
                        }
                        Range range = bm.Range;

                        //获取字体
                        string fontname;
                        if (range.Font.Name == null || range.Font.Name == "")
                        {
                            fontname = Mform.Font.FontFamily.Name;
                        }
                        else
                        {
                            fontname = range.Font.Name;
                        }
                        FontFamily family = new FontFamily(fontname);
                        Graphics gr = Graphics.FromHwnd(Mform.Handle);

                        if (strtext != null && strtext.Trim().Length != 0)
                        {
                            int i = 0;
                            if (range.Text != null)
                            {
                                i = range.Text.Length;
                            }
                            for (int j = System.Text.Encoding.Default.GetBytes(strtext).Length; j < i; j++)
                                strtext += " ";

                            range.Text = strtext;

                            if (Mform.CurrentPjInfo.PjType == "答疑文件")
                            {
                                if ((vb != null && vb.str != strtext.Trim(' ')) || vb == null)
                                {
                                    System.Drawing.Color color = System.Drawing.Color.Red;
                                    ColorTranslator.ToWin32(color);

                                    range.Font.Color = (WdColor)255;
                                    continue;
                                }
                            }
                            range.Font.Color = (WdColor)0xff0000;
                        }

                    }
                }

            }


            objWordApp.Options.PrintBackground = true;
            objWordApp.Options.PrintBackgrounds = true;

            System.Windows.Forms.Application.DoEvents();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            System.Windows.Forms.Application.DoEvents();
            objWordApp.NormalTemplate.Saved = true;//保证word退出时不提示保留修改
            }
            catch
            {
                // Any exception while opening or filling closes the document without saving, then
                // quits Word, and rethrows to the caller. Each step has its own try, so one
                // failing does not skip the other.
                object noSave = false;
                try
                {
                    if (objWordDoc != null)
                        objWordDoc.Close(ref noSave, ref mt, ref mt);
                }
                catch { }
                try
                {
                    objWordApp.Quit(ref noSave, ref mt, ref mt);
                }
                catch { }
                throw;
            }

            // Save, Close and Quit each have a try that only shows the error, so a failure in one
            // still lets the later steps run and the method still returns isright.
            try
            {
                objWordDoc.Save();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }

            System.Windows.Forms.Application.DoEvents();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try
            {
                objWordDoc.Close(ref mt, ref mt, ref mt);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
            System.Windows.Forms.Application.DoEvents();
            System.GC.Collect();
            GC.WaitForPendingFinalizers();
            try
            {
                objWordApp.Quit(ref mt, ref mt, ref mt);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
            System.Threading.Thread.Sleep(100);

            Mform.CloseDoc();
            #endregion
            // msg is written only when a required value is missing; on success it keeps the
            // caller's value.
            if (!isright)
            {
                msg = log;
            }
            return isright;
        }

        #endregion
    }
}
