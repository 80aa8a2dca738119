/*
 * Converts the Word document at the `from` path to a PDF at the `to` path, and picks the method by
 * operating-system bitness. On 64-bit systems it needs ZBMainForm._dversion to be at least 12.0
 * and then calls ConverterServices. On 32-bit systems it drives a virtual-printer COM agent. If
 * that agent fails, it runs a printer reinstall script through ReInstallPrinter and calls Convert
 * again, and icount limits this to one repair-and-retry. When the final attempt finishes, eventX
 * is set so that a waiting thread can continue. CopyDirectory2 is a separate helper that copies a
 * folder's files, and optionally its subfolders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using CONVERTAGENTLib;
using PRINTERSETTINGSLib;
using Converter;
using System.Diagnostics;
namespace BelleTix
{
    public class ConvertDoc2Pdf : System.Windows.Forms.Form
    {
         
        /// <summary>
        /// Both conversion paths read the source and destination paths from these fields, so set
        /// them before calling Convert.
        /// </summary>
        public string from = "";
        public string to = "";
        public string strcaption = "";
        private System.ComponentModel.IContainer components;
        private ConverAgent ConvertEngine;
        private PrinterSetting PrinterSettings;
        /// <summary>
        /// eventX starts unsignaled, and Convert sets it at its end so another thread can wait
        /// until the conversion is done.
        /// </summary>
        public System.Threading.ManualResetEvent eventX = new System.Threading.ManualResetEvent(false);
        public string exepath = Path.GetDirectoryName(Application.ExecutablePath);
        public int iRet = 0;
        /// <summary>
        /// ReInstallPrinter increments icount, and Convert retries only while icount is below 1, so
        /// a conversion gets at most one repair and one retry.
        /// </summary>
        public int icount = 0;
        public ConvertDoc2Pdf()
        {
            InitializeComponent();
        }
        //--------------------------------------------------
        // 功 能：将DOC文件转换为PDF文件

        //---------------------------------------------------
        public void Convert()
        {
            bool Is64Bits = false;
            string str = null;
            // Bitness is detected by checking whether the formatted text contains "Bit64".
            str = string.Format("OSBits = {0}", OSVersionInfo.OSBits);
            if (!string.IsNullOrEmpty(str)
                && str.Contains("Bit64"))
            {
                Is64Bits = true;
            }
            if (Is64Bits)
            {
                try
                {
                    // For versions below 12.0, a message asks for Office 2007 or later and no
                    // conversion is attempted.
                    if (ZBMainForm._dversion < 12.0d)
                    {
                        MessageBox.Show("无法转换word文件，请使用Office2007及以上的版本！\n有关软件系统配置请参考帮助文档或致电客服人员!");
                    }
                    else
                    {
                        Converter.ConverterServices doc_file = new Converter.ConverterServices();
                        // Exceptions from this call are caught, so the method still goes on to set
                        // eventX.
                        short retValue = doc_file.convert(from,to);
                    }

                }
                catch (Exception)
                {

                }
            }
            else
            {
                // A result of 0 means success from both InitAgent and ConvertDoc, so this starting
                // value of -1 counts as failure until InitAgent returns 0.
                int print_flag = -1;
                try
                {
                    if (ConvertEngine == null)
                    {
                        ConvertEngine = new ConverAgentClass();
                        if (ConvertEngine == null)
                        {
                            if (icount < 1)
                            {
                                ReInstallPrinter();
                                Convert();
                                return;
                            }
                        }
                        // The agent is bound to the virtual printer by name, and the same name is
                        // then given to PrinterSettings.
                        print_flag = ConvertEngine.InitAgent("LanbeLorPrinter", 30000, "LanbeLor", "YOUR_LICENSE_KEY", 1);
                        PrinterSettings = new PrinterSettingClass();
                        PrinterSettings.PrinterName = "LanbeLorPrinter";
                    }
                    // A failed start leads to one repair and a new Convert call, and the return
                    // stops this call so that eventX is set only by the inner call.
                    if (print_flag != 0)
                    {

                        if (icount < 1)
                        {
                            ReInstallPrinter();
                            Convert();
                            return;
                        }
                    }
                }
                catch
                {
                }

                // The document is converted only after a successful start, and the conversion
                // result replaces print_flag for the check below.
                if (print_flag == 0)
                    print_flag = ConvertEngine.ConvertDoc(from, to);
                if (print_flag != 0)
                {
                        // A repair has already been tried at this point, so the user gets a
                        // message listing likely causes instead of another retry.
                        if (icount >= 1)
                        {
                            MessageBox.Show("出现该提示可能是以下几种情况：\n1.未安装smartprinter4\n2.如果已经安装，请重新运行SmartFaxTool.exe,某些杀毒软件会阻止该打印机运行\n3.打印机控件安装路径含有中文路径！");
                        }
                        else 
                        {
                            
                            ReInstallPrinter();
                            Convert();
                            return;
                        }
                }
                try
                {
                    // The agent is cleaned up after each attempt, whether it worked or not, and
                    // errors from the cleanup are ignored.
                    if (ConvertEngine != null)
                        ConvertEngine.CleanAgent();
                }
                catch { }
            }
            this.eventX.Set();
        }
        //安装打印机
        public bool ReInstallPrinter()
        {
            // The counter goes up before the repair, so even a failed or missing repair counts
            // toward the one-retry limit.
            icount++;
            MessageForm messageform = new MessageForm();
            messageform.Show();
            messageform.SetProgressBarMaxValue(100);
            messageform.SetProgreeBarValue(10);
            messageform.SetMessage("虚拟打印机不能正常工作，我们正在试图进行修复......");
            // The repair script is expected in a SmartPrinter folder under Program Files.
            string str = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\SmartPrinter\\ReInstallPrinter.bat";
            messageform.SetProgreeBarValue(30);
            try
            {
                if (File.Exists(str))
                {
                    ProcessStartInfo p;
                    p = new ProcessStartInfo();
                    p.FileName = str;
                    p.Arguments = "";
                    p.WindowStyle = ProcessWindowStyle.Hidden;
                    p.WorkingDirectory = Path.GetDirectoryName(str);
                    Process pr = new Process();
                    pr.StartInfo = p;
                    messageform.SetProgreeBarValue(35);
                    pr.Start();
                    // The method blocks until the script exits, so the retry in Convert runs
                    // against the reinstalled printer.
                    pr.WaitForExit();
                    pr.Close();

                    messageform.SetProgreeBarValue(100);
                    messageform.SetMessage("修复完成!");
                    messageform.Close();
                    messageform.Dispose();
                    return true; 
                }
                else
                {
                    // A missing script returns false, and Convert does not check this result
                    // before it retries.
                    messageform.ShowErrorMessage("在电脑上没有检测到虚拟打印机！");
                    messageform.Dispose();
                    return false;
                }

            }
            catch (System.Exception ex)
            {
                return false;
            }
        }

        //复制文件夹
        public   void CopyDirectory2(string   srcdir,   string   destdir,   bool   recursive)
        {
            // The destination is created before the source is checked, so a missing source throws
            // only after destdir already exists.
            if (!System.IO.Directory.Exists(destdir))
            {
                System.IO.Directory.CreateDirectory(destdir);
            }
           
            System.IO.DirectoryInfo dir_Scr = new System.IO.DirectoryInfo(srcdir);
            if (!dir_Scr.Exists)   
            {   
               throw   new  System.ArgumentException("source     dir     doesn't     exist     ->     " + srcdir);   
            }
          
            String dest;
            foreach (System.IO.FileInfo el in dir_Scr.GetFiles())
            {
                dest = System.IO.Path.Combine(destdir, el.Name);
                try
                {
                    el.CopyTo(dest,true);
                }
                catch (Exception ex)
                {
                }
            }   
            if (!recursive){  return;}
   
            foreach (System.IO.DirectoryInfo subdir in dir_Scr.GetDirectories())
            {  
                dest = System.IO.Path.Combine(destdir, subdir.Name);  
                // Each subfolder is copied by a recursive call into the matching path under
                // destdir, and that call creates the folder.
                CopyDirectory2(subdir.FullName, dest, recursive);  
            }
            dir_Scr = null;
        }   

        /// <summary>
        /// Frees the designer component container when it exists, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ConvertDoc2Pdf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 287);
            this.Name = "ConvertDoc2Pdf";
            this.Text = "ConvertDoc2Pdf";
            this.ResumeLayout(false);

        }
    }
}
