/*
 * Opens the 委托书 editing tab and produces its PDF. To_WTS_Edit copies the directory XML from the
 * program's 文字部分 folder into the project folder on first use, then loads the tree from the project
 * copy. CreateWTSPDF copies and fills the Word template through WordLib.ComBinWords and converts
 * the filled document with PDFConverter.Print. It then moves the PDF into the project's 签章文件
 * folder and stores the PDF's file name in datalib.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.XPath;

namespace BelleTix
{
    /// <summary>
    /// 委托书相关
    /// </summary> 
    public static class WTS
    {
        #region 界面切换
        /// <summary>
        /// 切换到委托书编辑界面
        /// </summary>
        /// <returns></returns>
        public static bool To_WTS_Edit(ZBMainForm Mform)
        {
            Mform.EnablePanel(false);

            Mform.SaveMainTabState();

            if (!Mform.MainTab.Contains(Mform.NBiaoShuTab))
            {
                Mform.MainTab.TabPages.Add(Mform.NBiaoShuTab);//投标保证金
            }

            Mform.MainTab.SelectedTab = Mform.NBiaoShuTab;
            Mform.ContentTab.SplitterDistance = 1;

            string dest_xml_name = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("委托书目录XML");
            string src_xml_name = Mform.exepath + "\\文字部分\\" + Mform.datalib.GetStringFromKey("委托书目录XML");

            // The project copy is made only when it is missing, so an existing project copy is
            // never replaced by the installed one.
            if (!File.Exists(dest_xml_name))
            {
                if (File.Exists(src_xml_name))
                {
                    File.Copy(src_xml_name, dest_xml_name, true);
                }
                else
                {
                    MessageBox.Show(src_xml_name + "不存在,请卸载后重新安装！", ZBMainForm.strcaption);
                    return false;
                }
            }

            // The tree is always loaded from the project copy, never from the installed source.
            FuncLib.LoadTreeViewFormXml(ref Mform.NBiaoShuTV, dest_xml_name);
            Mform.NBiaoShuTV.SelectedNode = Mform.NBiaoShuTV.TopNode;
            Mform.NBiaoShuTV.ExpandAll();

            Mform.State_obj.CurrentState = SysState.WTS;
            Mform.SetStatePic();
            return true;
        }
 
        /// <summary>
        /// 合并word并转换成PDF格式
        /// </summary>
        /// <returns></returns>
        public static bool CreateWTSPDF(ZBMainForm Mform, ProjectInfo CurrentPjInfo, DataLib datalib, ref string msg)
        {
            // One template name serves both as the installed source under 文字部分 and as the filled
            // copy in the project save folder.
            string filename = datalib.GetStringFromKey("保证金委托书MODEL");


            string filename0 =Mform.exepath + "\\文字部分\\" + filename;
            string outputfilename = Mform.CurrentPjInfo.SavePath + "\\" + filename;

            MessageForm MainMessageForm = new MessageForm();

            MainMessageForm.SetBackColor(Mform.backcolor);
            MainMessageForm.Text = ZBMainForm.strcaption;

            if (File.Exists(filename0))
            {
                // ComBinWords also returns false when the template copy fails twice or Word cannot
                // start; msg then keeps the value passed in. When a required field is missing, msg
                // lists node names, each followed by ", ".
                if (!WordLib.ComBinWords(Mform, filename0, outputfilename, MainMessageForm, ref msg))
                {
                    MessageBox.Show(msg + "，不能为空");
                    MainMessageForm.Close();
                    MainMessageForm.Dispose();
                    return false;
                }
            }
            else
            {
                MessageBox.Show(filename0 + "不存在",ZBMainForm.strcaption);
                return false;
            }

   
            DateTime datet11 = DateTime.Now;


            #region PDF转换

            string OutputFileDir = Path.GetDirectoryName(outputfilename);



            // The filled document's own folder is given as the output directory, and the returned
            // path is checked for existence below.
            string pdfname = PDFConverter.Print(Mform, outputfilename, OutputFileDir, MainMessageForm, false);

        
            DateTime datet34 = DateTime.Now;
      

            MainMessageForm.Close();
            MainMessageForm.Dispose();


            if (!File.Exists(pdfname))
            {
                return false;
            }

            string newpdfname = CurrentPjInfo.SavePath + "\\签章文件\\" + Path.GetFileName(pdfname);

            // Copy then delete moves the PDF into 签章文件, overwriting any earlier file of that name.
            // The folder must already exist, since File.Copy does not create directories.
            if (pdfname != newpdfname)
            {
                File.Copy(pdfname, newpdfname, true);
                File.Delete(pdfname);
            }
            // Only the file name is stored, not its folder.
            datalib.AddToDictionary("保证金委托书PDF", Path.GetFileName(newpdfname), "string");
            #endregion
            return true;
        }
 
        #endregion
    }
}
