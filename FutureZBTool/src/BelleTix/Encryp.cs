/*
 * Packs a project folder into an archive with an external archiver and wraps the archive, its
 * signature and the lock's certificates into an XML file, then files the result under the
 * application's project folder. CreateNZF, CreateKZJ and CreateDYF all run the same gate before
 * writing: a lock device ID must be readable, the signing and encryption certificates must be read
 * and must differ, the file is signed with SignFile and checked again with VerifyFileSignPKCS1,
 * and an operator number is read from the lock. Only then is the XML written, with the file
 * content streamed in as Base64. Progress goes to the shared FinalMake.mform, and failures are
 * reported with message boxes rather than exceptions. The form itself is a fixed "file check
 * failed" dialog whose two buttons close it with OK or Cancel.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Timers;
using System.IO;
using System.Runtime.InteropServices;
using Encrypt;
using Encrypt.Helper;
using Encrypt.Enums;
using Encrypt.GlobalInformation;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using System.Web;
using System.Net.Security;
using ZTBCommonLib;
namespace BelleTix
{
    public partial class Encryp : Form
    {
        /// <summary>
        /// Win32 last error of the calling thread; HandError calls it when it meets CRYPT_E_SYSTEM.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern uint GetLastError();

        /// <summary>
        /// Win32 shell open; the builders pass the verb "open" and show command 1, a normal window,
        /// to open the output folder and to start the viewer with the new file as its parameter.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        //ShowWindow参数
        public static extern int ShellExecute(IntPtr hwnd, StringBuilder lpszOp, StringBuilder lpszFile, StringBuilder lpszParams, StringBuilder lpszDir, int FsShowCmd);




        /// <summary>
        /// 注册到证书中心
        /// </summary>
        /// <returns></returns>
        [DllImport("HD_CertIECtrl.dll", EntryPoint = "HD_RegisterAllCertToIE")]
        private static extern bool HD_RegisterAllCertToIE();

        /// <summary>
        /// 删除CA证书
        /// </summary>
        /// <returns></returns>
        [DllImport("HD_CertIECtrl.dll", EntryPoint = "HD_DeleteAllCertFrIE")]
        private static extern bool HD_DeleteAllCertFrIE();

        /// <summary>
        /// 检查是否存在证书
        /// </summary>
        /// <returns></returns>
        [DllImport("HD_CertIECtrl.dll", EntryPoint = "HD_CheckKeyCertFrIE")]
        private static extern bool HD_CheckKeyCertFrIE();


        /// <summary>
        /// 文件检查成功返回值
        /// </summary>
        public const int CRYPT_OK = 0;

        /// <summary>
        /// 系统错误
        /// </summary>
        public const int CRYPT_E_SYSTEM = 0x0E000001;

        /// <summary>
        /// 用户取消操作
        /// </summary>
        public const int CRYPT_E_CANCEL = 0x0E000002;

        /// <summary>
        /// 证书无效
        /// </summary>
        public const int CRYPT_E_INVALIDCERT = 0x0E000013;

        /// <summary>
        /// 内存不足
        /// </summary>
        public const int CRYPT_E_MEMORY = 0x0E000014;

        /// <summary>
        /// 文件错误
        /// </summary>
        public const int CRYPT_E_FILE = 0x0E000015;
        /// <summary>
        /// Builds the designer controls; the dialog's text and its OK and Cancel results all come
        /// from InitializeComponent.
        /// </summary>
        public Encryp(ProjectInfo pinfo, ZBMainForm p_mform)
        {
            InitializeComponent();
        }

        //读取设备唯一编号
        public static string GetDeviceID()
        {
            // Stays null when the COM call returns nothing or any step throws, so callers test the
            // result with IsNullOrEmpty.
            string strDevID = null;
            try
            {
                // Resolves a COM type from a fixed class ID and creates it late-bound; if the
                // component is not registered, the failure lands in the catch below and null is
                // returned.
                Type t = LockCom.GetTypeFromCLSID(new Guid("E5C44C76-610A-4C1F-9083-6CE933E3DC1D"));
                object o = Activator.CreateInstance(t);
                // WebGetKeySn is invoked by reflection with no arguments; the boxed result is cast
                // to string, so a non-string result also throws and ends in the catch.
                object ResultMessage = o.GetType().InvokeMember("WebGetKeySn", System.Reflection.BindingFlags.InvokeMethod, null, o, null);
                if (ResultMessage != null)
                {
                    strDevID = ((string)ResultMessage);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not shown, so a missing lock is seen by callers only as a
                // null return.
                LogClass.ExceptionLog(ex);
            }

            return strDevID;
        }

        //获取签名公钥
        public static string GetSignCer()
        {
            // Starts as empty text, and empty text is what callers compare against to detect that
            // no signing certificate was read.
            string signbase64 = "";
            //读取锁中签名证书
            try
            {
                // GetSignCert selects the signing certificate through the shared
                // StaticVariables.intPtr; content is read only after a successful selection, so a
                // false return leaves the result empty without any message.
                if (CA_Helper.GetSignCert(null, null, null, StaticVariables.intPtr))
                {
                    signbase64 = CA_Helper.GetSignCertInfo(SignCertInfoType.CONTENT);
                }
            }
            catch (Exception ex)
            {
                LogClass.WriteLog(CA_Helper.GetLastError());
                // On an exception the CA helper's last error is logged and the user is told no
                // lock was found; the method still returns empty text.
                MessageBox.Show("没有检测到CA加密锁，请与示例软件公司联系（QQ: 10000000, 电话: 13800000000）");
            }
            return signbase64;
        }

        //获取OpNo
        public static string GetOpNo()
        {
            try
            {
                string strOpNo = "";
                //从锁中获取
                strOpNo = GetDeviceID();

                // Logged on every call, including a null ID from GetDeviceID, which becomes empty
                // text in the concatenation.
                LogClass.WriteLog("获取的设备ID为：" + strOpNo);
                return strOpNo;
            }
            catch (Exception ex)
            {
                // GetDeviceID already catches its own exceptions, so this path only covers
                // failures in logging; it returns null just like a missing ID.
                LogClass.ExceptionLog(ex);
                return null;
            }
        }

        //获取加密公钥
        public static string GetEncryptCer()
        {
            // Unlike GetSignCer this starts as null, so when no encryption certificate is selected
            // the return value is null rather than empty text.
            string signbase64 = null;
            ////读取锁中加密证书
            try
            {
                // SelectEncryptCert uses the same shared handle as the signing calls; the
                // certificate content is read only after a successful selection.
                if (CA_Helper.SelectEncryptCert(null, null, null, Encrypt.GlobalInformation.StaticVariables.intPtr))
                {
                    signbase64 = CA_Helper.GetEncryptCertInfo(SignCertInfoType.CONTENT);
                }
            }
            catch (Exception ex)
            {
                // The helper's last error is read once for the message box and read again for the
                // log.
                string Caerror = CA_Helper.GetLastError();
                LogClass.WriteLog(CA_Helper.GetLastError());
                MessageBox.Show(Caerror + "，请与示例软件公司联系（QQ: 10000000, 电话: 13800000000）");
            }

            return signbase64;
        }

        //获取单位名称
        public static string GetUnitName()
        {
            // Returned as null when the signing certificate cannot be selected or reading it
            // throws.
            string info = null;

            try
            {
                if (CA_Helper.GetSignCert(null, null, null, Encrypt.GlobalInformation.StaticVariables.intPtr))
                {
                    // The unit name is taken from the signing certificate, not from the encryption
                    // certificate.
                    info = CA_Helper.GetSignCertInfo(SignCertInfoType.UNITNAME);
                }
            }
            catch (Exception ex)
            {
                LogClass.WriteLog(CA_Helper.GetLastError());
                MessageBox.Show("没有检测到CA加密锁，请与示例软件公司联系（QQ: 10000000, 电话: 13800000000）");
            }

            return info;

        }

        //错误返回值
        static string HandError(int err)
        {
            // CRYPT_OK, CRYPT_E_CANCEL, CRYPT_E_FILE and any unlisted code all give empty text, so
            // an empty result by itself does not mean success.
            string errorString = "";

            switch (err)
            {
                // System errors map to the constant's own name rather than to a translated text.
                case CRYPT_E_SYSTEM:
                    {
                        GetLastError();
                        errorString = "CRYPT_E_SYSTEM";
                        break;
                    }
                case CRYPT_E_INVALIDCERT:
                    {
                        errorString = "加密证书无效";
                        break;
                    }
                case CRYPT_E_MEMORY:
                    {
                        errorString = "内存不够";
                        break;
                    }

                // Cancellation yields empty text, the same as an unknown code.
                case CRYPT_E_CANCEL:
                    {
                        break;
                    }
            }
            return errorString;

        }

        //文件签名
        public static string SignFile(string strfile, string signbase64)
        {
            // A null or empty certificate argument makes the method read the signing certificate
            // from the lock itself; CreateNZF, CreateKZJ and CreateDYF all pass null and rely on
            // this.
            if (string.IsNullOrEmpty(signbase64))
            {
                signbase64 = GetSignCer();
            }
            // Empty text here means the lock read failed; the user is told and null is returned,
            // which every caller treats as a signing failure.
            if (signbase64 == "")
            {
                MessageBox.Show("签名证书不能为空", ZBMainForm.strcaption);
                return null;
            }
            string signVar = "";
            try
            {
                // The CA helper hashes the file with SHA-1 and signs it in PKCS#1 form; the
                // certificate argument is not passed here and is used only for the check below.
                signVar = CA_Helper.SignFilePKCS1(strfile, HashType.SHA1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(CA_Helper.GetLastError(), ZBMainForm.strcaption);
                return null;
            }
            // The new signature is verified against the certificate before it is returned, so a
            // non-null result has already passed one verification; on failure the message comes
            // from VerifyFileSignPKCS1 and null is returned.
            if (!VerifyFileSignPKCS1(signVar, strfile, signbase64))
            {
                return null;
            }

            return signVar;
        }

        public static string GetCurrentTime()
        {
            // Local time on a 24-hour clock with no time zone; it fills the CreateData element of
            // every builder.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 压缩文件夹
        /// </summary>
        /// <param name="Mform"></param>
        /// <param name="patch">待压缩文件所在路径</param>
        /// <param name="rarPatch">压缩包路径</param>
        /// <param name="rarName">压缩包名称</param>
        /// <returns></returns>
        public static bool RARsave(ZBMainForm Mform, string patch, string rarPatch, string rarName)
        {
            try
            {
                //格式化：Rar.exe a d:/mysend.zip d:/send/*.*  -r

                Directory.SetCurrentDirectory(patch);
                // The current directory is first switched to the source folder; an existing
                // archive at the target path is deleted so the archiver creates a fresh archive
                // instead of adding to the old one.
                if (File.Exists(rarPatch + "\\" + rarName))
                {
                    File.Delete(rarPatch + "\\" + rarName);
                }
                //压缩包所有文件目录
                if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "\\Rar.exe") == false)
                {
                    // The archiver must sit next to the application executable; without it the
                    // method returns false before anything is run.
                    MessageBox.Show(Path.GetDirectoryName(Application.ExecutablePath) + "\\Rar.exe不存在");
                    return false;
                }
                // Adds every file under the working directory, recursively, to the quoted target
                // path, so paths containing spaces are kept intact.
                string cmd = " a    \"" + rarPatch + "\\" + rarName + "\"  *.*  -r";

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\Rar.exe";
                startInfo.Arguments = cmd;
                //不显示dos框
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // The working directory is the source folder, so the relative *.* pattern and the
                // paths stored in the archive are relative to it.
                startInfo.WorkingDirectory = patch;
                Process compile = new Process();
                compile.StartInfo = startInfo;
              
                compile.Start();

                // Blocks the calling thread until the archiver process exits.
                compile.WaitForExit();
   
                compile.Close();
                // Restores the current directory to the main form's exepath, undoing the switch
                // made at the start.
                Directory.SetCurrentDirectory(Mform.exepath);
            }
            catch (Exception e)
            {
                // Any IO or process-start exception is shown to the user and turned into false.
                MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }

        //压缩(指定范围)
        public static bool RARsave(ZBMainForm Mform, string patch, string rarPatch, string rarName, MessageForm ms, int istart, int imax)
        {
            try
            {
                //格式化：Rar.exe a d:/mysend.zip d:/send/*.*  -r

                Directory.SetCurrentDirectory(patch);
                if (File.Exists(rarPatch + "\\" + rarName))
                {
                    File.Delete(rarPatch + "\\" + rarName);
                }
                //压缩包所有文件目录
                if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "\\Rar.exe") == false)
                {
                    MessageBox.Show(Path.GetDirectoryName(Application.ExecutablePath) + "\\Rar.exe不存在");
                    return false;
                }
                string cmd = " a    \"" + rarPatch + "\\" + rarName + "\"  *.*  -r";

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\Rar.exe";
                startInfo.Arguments = cmd;
                //不显示dos框
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.WorkingDirectory = patch;
                Process compile = new Process();
                compile.StartInfo = startInfo;
               
                compile.Start();
               
                // Polls every 200 ms instead of waiting, and each poll moves the bar one step from
                // istart up to imax - 1; for example, with istart 10, imax 20 and a one-second run
                // the bar shows 10 to 14 and then jumps to 20.
                while (!compile.HasExited)
                {
                    if (ms != null && istart < imax)
                    {
                        ms.SetProgreeBarValue(istart);
                        istart++;
                    }
                    System.Threading.Thread.Sleep(200);
                }
                if (ms != null)
                {
                    // The bar is always set to imax once the archiver exits, even when polling
                    // never reached it.
                    ms.SetProgreeBarValue(imax);
                }

                compile.Close();
                Directory.SetCurrentDirectory(Mform.exepath);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 压缩单个文件
        /// </summary>
        /// <param name="Mform"></param>
        /// <param name="strfrom">源文件</param>
        /// <param name="rarName">压缩包名称</param>
        /// <returns></returns>
        public static bool RARFile(ZBMainForm Mform, string strfrom, string rarName)
        {
            try
            {
                //格式化：Rar.exe a d:/mysend.zip d:/send/*.*  -r

                Directory.SetCurrentDirectory(Path.GetDirectoryName(strfrom));
                // A relative rarName is resolved against the source folder that was just made
                // current.
                if (File.Exists(rarName))
                {
                    File.Delete(rarName);
                }
                //压缩包所有文件目录
                if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "\\Rar.exe") == false)
                {
                    MessageBox.Show(Path.GetDirectoryName(Application.ExecutablePath) + "\\Rar.exe不存在");
                    return false;
                }
                // Only file names are passed and the working directory is the source folder, so
                // the archive is written beside the source file under rarName's file name; for
                // example, source C:\a\b.xml with rarName b.rar gives C:\a\b.rar.
                string cmd = " a    \"" + Path.GetFileName(rarName) + "\"  \"" + Path.GetFileName(strfrom) + "\"";

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\Rar.exe";
                startInfo.Arguments = cmd;
                //不显示dos框
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.WorkingDirectory = Path.GetDirectoryName(strfrom);
                Process compile = new Process();
                compile.StartInfo = startInfo;
                compile.Start();

                compile.WaitForExit();
                compile.Close();
                Directory.SetCurrentDirectory(Mform.exepath);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the signed ZBFile XML at strNZF from the archive strrar, copies it into
        /// exepath\工程文件 under a folder and file named section name plus section code, opens that
        /// folder and the viewer, and removes SavePath\temp. Returns false only when a check before
        /// writing fails.
        /// </summary>
        public static bool CreateNZF(ZBMainForm Mform, string strNZF, string strrar, ZBInfo zbxx, IntPtr Handle)
        {
            #region 签名部分
        
            //获取2011版加密文件的加密数据
            try
            {
                // An empty device ID stops the build before any certificate work; the catch covers
                // exceptions thrown outside GetDeviceID's own handler.
                if (string.IsNullOrEmpty(GetDeviceID()))
                {
                    MessageBox.Show("注册证书到证书库失败，请与示例软件公司联系（QQ:10000000 10000001)");
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ",重装交易中心驱动！");
                return false;
            }
            // The progress values 65, 68, 70 and 75 are set in this order on the shared
            // FinalMake.mform; Refresh forces a repaint before the next long step.
            FinalMake.mform.SetProgreeBarValue(65); // 对标书进行数字签名
            FinalMake.mform.Refresh();
            //读取锁中签名证书
            string signbase64 = GetSignCer();//读取签名证书
            // GetSignCer returns empty text on failure, which this comparison catches.
            if (signbase64 == "")
            {
                MessageBox.Show("无法从锁中获取到签名证书！");
                return false;
            }
            string encryptsignbase64 = GetEncryptCer();//读取加密证书
            if (encryptsignbase64 == "")
            {
                MessageBox.Show("无法从锁中获取到加密证书！");
                return false;
            }
            FinalMake.mform.SetProgreeBarValue(68); // 对标书进行数字签名
            FinalMake.mform.Refresh();
            // Identical content means the lock supplied the same certificate for both roles, and
            // the build stops.
            if (signbase64 == encryptsignbase64)
            {
                MessageBox.Show("签名和加密证书不能相同");
                return false;
            }
            //对文件进行签名
            string signVar = SignFile(strrar, null);//指定签名证书
            // SignFile has already verified the signature and shown its own message on failure, so
            // this second message comes after it.
            if (signVar == null || signVar == "")
            {
                MessageBox.Show("无法签名,确保锁已经插上！", "网上招标文件制作工具");
                return false;
            }
            //对签名本身回检
            if (VerifyFileSignPKCS1(signVar, strrar, signbase64) == false)
            {
                MessageBox.Show(CA_Helper.GetLastError(), "南京市网上投标文件制作工具");
                return false;
            }
            // The project's Guid becomes the ZBGuid element, so an empty Guid stops the build
            // before any output file is created.
            if (Mform.CurrentPjInfo.Guid == null || Mform.CurrentPjInfo.Guid.Length == 0)
            {
                MessageBox.Show("获取到的32位唯一标识(Pinfo.Guid)不符合要求：" + Mform.CurrentPjInfo.Guid);
                return false;
            }
            //从锁中获取－非发售文件不需要验证
            string strOpNo = GetOpNo();
            // The operator number is the lock device ID read again through GetOpNo; it is written
            // as UserIdentifier.
            if (strOpNo == null || strOpNo == "")
            {
                MessageBox.Show("无法获取到加密锁号！", ZBMainForm.strcaption);
                return false;
            }
            # endregion



            FinalMake.mform.SetProgreeBarValue(70);
            FinalMake.mform.Refresh();

            // Creates or overwrites strNZF as UTF-8; from here to the copy step no exception is
            // caught, so an IO failure propagates to the caller.
            XmlTextWriter w = new XmlTextWriter(strNZF, Encoding.UTF8);

            int count = 0;
            // The archive is read in 300-byte blocks; WriteBase64 carries leftover bytes across
            // calls, so the element holds one continuous Base64 text of the whole file.
            int chunk = 300;
            byte[] bytes = new byte[chunk];

            w.WriteStartDocument();
            w.WriteStartElement("ZBFile");

            w.WriteStartElement("ZBGuid");
            w.WriteString(Mform.CurrentPjInfo.Guid);
            w.WriteEndElement();


            w.WriteStartElement("UserIdentifier");
            w.WriteString(strOpNo);
            w.WriteEndElement();

            w.WriteStartElement("ZBFileContent");
            //缓冲区
            FileStream stream = new FileStream(strrar, FileMode.Open);
            // Seeking to the end and then back leaves the position at byte 0 before reading
            // starts.
            stream.Seek(0, SeekOrigin.End);
            stream.Seek(0, SeekOrigin.Begin);
            BinaryReader r = new BinaryReader(stream);
            // The loop ends after the first short read: a 700-byte file is read as 300, 300 and
            // 100 bytes, while a 600-byte file needs a third read that returns 0 and writes
            // nothing.
            do
            {
                count = r.Read(bytes, 0, chunk);
                w.WriteBase64(bytes, 0, count);
            } while (count >= chunk);
            // Closing the reader also closes the underlying FileStream and releases the archive.
            r.Close();
            w.WriteEndElement();

            // Both public certificates are embedded, so the file carries the keys needed to check
            // its signature.
            w.WriteStartElement("ZBRPublicKey");
            w.WriteString(signbase64);
            w.WriteEndElement();

            w.WriteStartElement("ZBREncryptPublicKey");
            w.WriteString(encryptsignbase64);
            w.WriteEndElement();

            // The signature covers the archive file strrar, not this XML document.
            w.WriteStartElement("ZBFileDigitalSignal");
            w.WriteString(signVar);
            w.WriteEndElement();

            w.WriteStartElement("BiaoDuanNo");
            w.WriteString(Mform.zbinfo_obj.BiaoDuanBM);
            w.WriteEndElement();

            w.WriteStartElement("BiaoDuanName");
            w.WriteString(Mform.zbinfo_obj.BiaoDuanMC);
            w.WriteEndElement();

            w.WriteStartElement("UnitName");
            w.WriteString(Mform.zbinfo_obj.ZhaoBiaoDL);
            w.WriteEndElement();

            w.WriteStartElement("SoftName");
            w.WriteString("示例");
            w.WriteEndElement();

            w.WriteStartElement("CreateData");
            w.WriteString(GetCurrentTime());
            w.WriteEndElement();

            // Records the MAC address text returned by FuncLib for the building machine.
            w.WriteStartElement("MachineKey");
            w.WriteString(FuncLib.GetMacAddress());
            w.WriteEndElement();

            w.WriteStartElement("Version");

            // PBBF 0 or 1 always writes version 4.0; any other PBBF value writes whatever version
            // zbxx carries.
            if (Mform.zbinfo_obj.PBBF == 0 || Mform.zbinfo_obj.PBBF == 1)
            {
                w.WriteString("4.0");
            }
            else
            {
                w.WriteString(zbxx.Version);
            }
            w.WriteEndElement();   

            w.WriteEndElement();
            w.WriteEndDocument();
            // Flush and Close complete the document on disk before the File.Exists check below
            // copies it.
            w.Flush();
            w.Close();
            FinalMake.mform.SetProgreeBarValue(75);
            FinalMake.mform.Refresh();
            //生成文件以后将隐藏的招标文件文件夹显示出来
            if (!Directory.Exists(Mform.CurrentPjInfo.SavePath + "\\招标文件"))
            {
                Directory.CreateDirectory(Mform.CurrentPjInfo.SavePath + "\\招标文件");
            }


            //把生成的文件拷贝到工程目录下面            
            if (!Directory.Exists(Mform.exepath + "\\工程文件"))
            {
                Directory.CreateDirectory(Mform.exepath + "\\工程文件");
            }
            //复制nzf
            if (File.Exists(strNZF))
            {
                // The output folder and file both use section name followed by section code; for
                // name X and code 01 the file is exepath\工程文件\X01\X01.NZF.
                string savePath = Mform.exepath + "\\工程文件" + "\\" + Mform.zbinfo_obj.BiaoDuanMC + Mform.zbinfo_obj.BiaoDuanBM;
                if (!Directory.Exists(savePath))
                {
                    Directory.CreateDirectory(savePath);
                }
                string savefilepath = savePath + "\\" + Mform.zbinfo_obj.BiaoDuanMC + Mform.zbinfo_obj.BiaoDuanBM + ".NZF";
                try
                {
                    // The copy overwrites an earlier build of the same section, and strNZF is
                    // deleted only after the copy succeeds; a failure is logged and shown, but the
                    // method carries on and still returns true.
                    File.Copy(strNZF, savefilepath, true);
                    File.Delete(strNZF);//删除网上的文件
                }
                catch (Exception ex)
                {
                    Log.WriteLog("Error", ex.Message + strNZF);
                    MessageBox.Show(ex.Message, ZBMainForm.strcaption);
                }
                //打开文件目录
                try
                {
                    // The first call opens the output folder in the shell; the second starts the
                    // viewer executable in exepath with the copied file's path as its parameter.
                    ShellExecute(Handle, new StringBuilder("open"), new StringBuilder(savePath), new StringBuilder(""), new StringBuilder(""), 1);
                    ShellExecute(Handle, new StringBuilder("open"), new StringBuilder(Mform.exepath + "\\ViewnNTF.exe"), new StringBuilder(savefilepath), new StringBuilder(""), 1);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("Error", "善后工作:ShellExecute" + ex.Message);
                    MessageBox.Show(ex.Message, ZBMainForm.strcaption);
                }
            }
            //删除temp目录


            try
            {
                //删除临时文件夹
                if (Directory.Exists(Mform.CurrentPjInfo.SavePath + "\\temp"))
                {
                    // The current directory is first moved to SavePath so the process does not
                    // hold temp as its working directory, which would block the recursive delete
                    // on Windows.
                    Directory.SetCurrentDirectory(Mform.CurrentPjInfo.SavePath);
                    Directory.Delete(Mform.CurrentPjInfo.SavePath + "\\temp", true);
                }
            }
            catch (Exception ex)
            {
                // A cleanup failure is logged and shown but does not change the true result.
                Log.WriteLog("Error", "善后工作:Directory.delete temp" + ex.Message);
                MessageBox.Show(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Runs the same checks as CreateNZF, but signs the XML input strKZJxml itself and writes a
        /// BDFile document to strNBF, which is copied with the .NBF extension; nothing is opened or
        /// cleaned up afterwards. It returns nothing, so callers learn of a failure only through
        /// the message boxes.
        /// </summary>
        public static void CreateKZJ(ZBMainForm Mform, string strKZJxml, string strNBF, ZBInfo zbxx)
        {
            #region 签名部分
            //获取2011版加密文件的加密数据
            try
            {
                if (string.IsNullOrEmpty(GetDeviceID()))
                {
                    MessageBox.Show("注册证书到证书库失败，请与示例软件公司联系（QQ:10000000 10000001)");
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ",重装交易中心驱动！");
                return;
            }
            //读取锁中签名证书
            string signbase64 = GetSignCer();//读取签名证书
            if (signbase64 == "")
            {
                MessageBox.Show("无法从锁中获取到签名证书！");
                return;
            }
            string encryptsignbase64 = GetEncryptCer();//读取加密证书
            if (encryptsignbase64 == "")
            {
                MessageBox.Show("无法从锁中获取到加密证书！");
                return;
            }
            // The encryption certificate is still read and compared here, although only the
            // signing certificate is written below.
            if (signbase64 == encryptsignbase64)
            {
                MessageBox.Show("签名和加密证书不能相同");
                return;
            }

            //对文件进行签名
            string signVar = SignFile(strKZJxml, null);//指定签名证书
            // Only null is tested, since SignFile reports each of its failures as null.
            if (signVar == null)
            {
                MessageBox.Show("无法签名,确保锁已经插上！");
                return;
            }
            //对签名本身回检
            if (VerifyFileSignPKCS1(signVar, strKZJxml, signbase64) == false)
            {
                MessageBox.Show(CA_Helper.GetLastError(), "南京市网上投标文件制作工具");
                return;
            }
            //从锁中获取－非发售文件不需要验证

            string strOpNo = GetOpNo();
            if (strOpNo == null || strOpNo == "")
            {
                MessageBox.Show("无法获取到加密锁号！");
                return;
            }

            # endregion

            XmlTextWriter w = new XmlTextWriter(strNBF, Encoding.UTF8);

            int count = 0;
            int chunk = 300;
            byte[] bytes = new byte[chunk];

            w.WriteStartDocument();
            {
                w.WriteStartElement("BDFile");
                w.WriteStartElement("BDGuid");
                //目标文件－密文
                string Bdguid = Guid.NewGuid().ToString();
                if (Bdguid == null || Bdguid.Length == 0)
                {
                    MessageBox.Show("获取到的32位唯一标识不符合要求：" + Bdguid);
                    w.Close(); //如果过程中途退出了，应该将文件删除
                    return;
                }
                w.WriteString(Bdguid);
                w.WriteEndElement();

                w.WriteStartElement("UserIdentifier");
                w.WriteString(strOpNo);
                w.WriteEndElement();

                w.WriteStartElement("BDFileContent");
                //缓冲区
                FileStream stream = new FileStream(strKZJxml, FileMode.Open);
                stream.Seek(0, SeekOrigin.End);
                stream.Seek(0, SeekOrigin.Begin);
                BinaryReader r = new BinaryReader(stream);
                do
                {
                    count = r.Read(bytes, 0, chunk);
                    w.WriteBase64(bytes, 0, count);
                } while (count >= chunk);
                r.Close();
                w.WriteEndElement();

                w.WriteStartElement("ZBRPublicKey");
                w.WriteString(signbase64);
                w.WriteEndElement();

                w.WriteStartElement("BDFileDigitalSignal");
                w.WriteString(signVar);
                w.WriteEndElement();

                w.WriteStartElement("BiaoDuanNo");
                w.WriteString(Mform.zbinfo_obj.BiaoDuanBM);
                w.WriteEndElement();

                w.WriteStartElement("BiaoDuanName");
                w.WriteString(Mform.zbinfo_obj.BiaoDuanMC);
                w.WriteEndElement();

                w.WriteStartElement("UnitName");
                w.WriteString(Mform.zbinfo_obj.ZhaoBiaoDL);
                w.WriteEndElement();

                w.WriteStartElement("SoftName");
                w.WriteString("示例");
                w.WriteEndElement();

                w.WriteStartElement("CreateData");
                w.WriteString(GetCurrentTime());
                w.WriteEndElement();

                w.WriteStartElement("MachineKey");
                w.WriteString(FuncLib.GetMacAddress());
                w.WriteEndElement();

                w.WriteStartElement("Version");
                // Version is always 4.0 here, with no PBBF rule.
                w.WriteString("4.0");
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndDocument();
            w.Flush();//注意flush-对于Xml文件来说
            w.Close();
            if (!Directory.Exists(Mform.exepath + "\\工程文件"))
            {
                Directory.CreateDirectory(Mform.exepath + "\\工程文件");
            }
            //复制nzf文件
            if (File.Exists(strNBF))
            {
                string savePath = Mform.exepath + "\\工程文件" + "\\" + Mform.zbinfo_obj.BiaoDuanMC + Mform.zbinfo_obj.BiaoDuanBM;
                if (!Directory.Exists(savePath))
                {
                    Directory.CreateDirectory(savePath);
                }
                try
                {
                    // The copy is named section name plus section code with the .NBF extension and
                    // overwrites an earlier file; on failure the message is shown and strNBF stays
                    // in place.
                    File.Copy(strNBF, savePath  + "\\"+ Mform.zbinfo_obj.BiaoDuanMC + Mform.zbinfo_obj.BiaoDuanBM+ ".NBF", true);
                    File.Delete(strNBF);//删除网上的文件
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, ZBMainForm.strcaption);
                }
            }
        }

        /// <summary>
        /// Like CreateNZF, but writes a DYFile document with a new random GUID, an AllowUpLoad flag
        /// and both certificates, and saves it as section code followed by 答疑文件 and a date text,
        /// with the .NCF extension. Errors from the copy and the shell calls are caught without any
        /// message.
        /// </summary>
        public static bool CreateDYF(ZBMainForm Mform, string strDY, string strrar, ZBInfo zbxx, IntPtr Handle)
        {
            #region 签名部分
            //获取2011版加密文件的加密数据
           
            try
            {
                if (string.IsNullOrEmpty(GetDeviceID()))
                {
                    MessageBox.Show("注册证书到证书库失败，请与示例软件公司联系（QQ:10000000 10000001)");
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ",重装交易中心驱动！");
                return false;
            }
            FinalMake.mform.SetProgreeBarValue(65); // 对标书进行数字签名
            FinalMake.mform.Refresh();
            //读取锁中签名证书
            string signbase64 = GetSignCer();//读取签名证书
            if (signbase64 == "")
            {
                MessageBox.Show("无法从锁中获取到签名证书！", ZBMainForm.strcaption);
                return false;
            }
            string encryptsignbase64 = GetEncryptCer();//读取加密证书
            if (encryptsignbase64 == "")
            {
                MessageBox.Show("无法从锁中获取到加密证书！", ZBMainForm.strcaption);
                return false;
            }

            FinalMake.mform.SetProgreeBarValue(68); // 对标书进行数字签名
            FinalMake.mform.Refresh();
            if (signbase64 == encryptsignbase64)
            {
                MessageBox.Show("签名和加密证书不能相同", ZBMainForm.strcaption);
                return false;
            }
            //对文件进行签名
            string signVar = SignFile(strrar, null);//指定签名证书
            if (signVar == null)
            {
                MessageBox.Show("无法签名,确保锁已经插上！");
                return false;
            }
            //对签名本身回检
            if (VerifyFileSignPKCS1(signVar, strrar, signbase64) == false)
            {
                MessageBox.Show(CA_Helper.GetLastError(), "南京市网上投标文件制作工具");
                return false;
            }
            if (Mform.CurrentPjInfo.Guid == null || Mform.CurrentPjInfo.Guid.Length == 0)
            {
                MessageBox.Show("获取到的32位唯一标识(Pinfo.Guid)不符合要求：" + Mform.CurrentPjInfo.Guid);
                return false;
            }
            //从锁中获取－非发售文件不需要验证
            string strOpNo = GetOpNo();
            if (strOpNo == null || strOpNo == "")
            {
                MessageBox.Show("无法获取到加密锁号！", ZBMainForm.strcaption);
                return false;
            }

            # endregion

            XmlTextWriter w = new XmlTextWriter(strDY, Encoding.UTF8);

            int count = 0;
            int chunk = 300;
            byte[] bytes = new byte[chunk];

            w.WriteStartDocument();
            {
                w.WriteStartElement("DYFile");
                // Progress 70 is set after the root element has been opened, inside the writing
                // block.
                FinalMake.mform.SetProgreeBarValue(70); // 对标书进行数字签名
                FinalMake.mform.Refresh();
                w.WriteStartElement("DYGuid");
                //目标文件－密文
                string Bdguid = Guid.NewGuid().ToString();
                if (Bdguid == null || Bdguid.Length == 0)
                {
                    MessageBox.Show("获取到的32位唯一标识不符合要求：" + Bdguid);
                    w.Close(); //如果过程中途退出了，应该将文件删除
                    return false;
                }
                w.WriteString(Bdguid);
                w.WriteEndElement();

                w.WriteStartElement("UserIdentifier");
                w.WriteString(strOpNo);
                w.WriteEndElement();

                w.WriteStartElement("DYFileContent");
                //缓冲区
                FileStream stream = new FileStream(strrar, FileMode.Open);
                stream.Seek(0, SeekOrigin.End);
                stream.Seek(0, SeekOrigin.Begin);
                BinaryReader r = new BinaryReader(stream);
                do
                {
                    count = r.Read(bytes, 0, chunk);
                    w.WriteBase64(bytes, 0, count);
                } while (count >= chunk);
                r.Close();
                w.WriteEndElement();

                // Here the signature comes before the certificates, the reverse of the ZBFile
                // order.
                w.WriteStartElement("DYFileDigitalSignal");
                w.WriteString(signVar);
                w.WriteEndElement();

                w.WriteStartElement("ZBRPublicKey");
                w.WriteString(signbase64);
                w.WriteEndElement();

                w.WriteStartElement("ZBREncryptPublicKey");
                w.WriteString(encryptsignbase64);
                w.WriteEndElement();

                w.WriteStartElement("BiaoDuanNo");
                w.WriteString(Mform.zbinfo_obj.BiaoDuanBM);
                w.WriteEndElement();

                w.WriteStartElement("BiaoDuanName");
                w.WriteString(Mform.zbinfo_obj.BiaoDuanMC);
                w.WriteEndElement();

                w.WriteStartElement("UnitName");
                w.WriteString(Mform.zbinfo_obj.ZhaoBiaoDL);
                w.WriteEndElement();

                w.WriteStartElement("SoftName");
                w.WriteString("示例");
                w.WriteEndElement();

                // AllowUpLoad is always written as "0".
                w.WriteStartElement("AllowUpLoad");
                w.WriteString("0");
                w.WriteEndElement();

                w.WriteStartElement("CreateData");
                w.WriteString(GetCurrentTime());
                w.WriteEndElement();

                w.WriteStartElement("MachineKey");
                w.WriteString(FuncLib.GetMacAddress());
                w.WriteEndElement();      

                w.WriteStartElement("Version");

                if (Mform.zbinfo_obj.PBBF == 0 || Mform.zbinfo_obj.PBBF == 1)
                {
                    w.WriteString("4.0");
                }
                else
                {
                    w.WriteString(zbxx.Version);
                }
                w.WriteEndElement();  
            }
            w.WriteEndElement();
            w.WriteEndDocument();
            w.Flush();//注意flush-对于Xml文件来说
            w.Close();

            //生成文件以后将隐藏的招标文件文件夹显示出来
            if (!Directory.Exists(Mform.CurrentPjInfo.SavePath + "\\招标文件"))
            {
                Directory.CreateDirectory(Mform.CurrentPjInfo.SavePath + "\\招标文件");
            }


            //把生成的文件拷贝到工程目录下面
            if (!Directory.Exists(Mform.exepath + "\\工程文件"))
            {
                Directory.CreateDirectory(Mform.exepath + "\\工程文件");
            }
            //复制nzf文件
            if (File.Exists(strDY))
            {
                string savePath = Mform.exepath + "\\工程文件" + "\\" + Mform.zbinfo_obj.BiaoDuanMC + Mform.zbinfo_obj.BiaoDuanBM;
                if (!Directory.Exists(savePath))
                {
                    Directory.CreateDirectory(savePath);
                }
                // The date text from FuncLib.GetStringFromDate is part of the name, so builds with
                // different date texts do not overwrite each other, while a repeated text
                // overwrites the earlier file.
                string savefilepath = savePath + "\\" + Mform.zbinfo_obj.BiaoDuanBM + "答疑文件(" + FuncLib.GetStringFromDate(DateTime.Now) + ").NCF";
                try
                {
                    // Exceptions from this copy and from the shell calls below are caught and
                    // ignored, so the method goes on to cleanup and returns true.
                    File.Copy(strDY, savefilepath, true);
                    File.Delete(strDY);//删除网上的文件
                }
                catch (Exception ex)
                {
                }
                //打开文件目录
                try
                {
                    ShellExecute(Handle, new StringBuilder("open"), new StringBuilder(savePath), new StringBuilder(""), new StringBuilder(""), 1);
                    ShellExecute(Handle, new StringBuilder("open"), new StringBuilder(Mform.exepath + "\\ViewnNTF.exe"), new StringBuilder(savefilepath), new StringBuilder(""), 1);
                }
                catch (Exception ex)
                {
                }
            }
            // Progress reaches 75 only after the copy and shell calls, unlike CreateNZF, which
            // sets it before them.
            FinalMake.mform.SetProgreeBarValue(75); // 对标书进行数字签名
            FinalMake.mform.Refresh();
            //删除temp目录
            try
            {
                //删除临时文件夹
                if (Directory.Exists(Mform.CurrentPjInfo.SavePath + "\\temp"))
                {
                    // Same ordering as in CreateNZF: leave temp as the working directory before
                    // deleting it recursively.
                    Directory.SetCurrentDirectory(Mform.CurrentPjInfo.SavePath);
                    Directory.Delete(Mform.CurrentPjInfo.SavePath + "\\temp", true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Uses the lock device ID to choose the message: with no readable ID the text is prefixed
        /// with a no-lock notice, otherwise the user is asked to check whether the lock has
        /// expired.
        /// </summary>
        public static void ShowErrorInfo(string strCheckInfo, string strCaption)
        {
            if (string.IsNullOrEmpty(GetDeviceID()))
            {
                MessageBox.Show("没有检测到CA锁，" + strCheckInfo, strCaption);
                return;
            }
            MessageBox.Show(strCheckInfo + "\r\n请检查加密锁是否已过期！", strCaption);
        }

        /// <summary>
        /// Returns "HD" when the ProgID-based component yields a device ID, otherwise "HT" when the
        /// class-ID component used by GetDeviceID yields a key number, otherwise empty text.
        /// Nothing is caught here, so COM failures propagate to the caller.
        /// </summary>
        internal static string IsHtOrHd()
        {
            string LockType = "";
            Type t = LockCom.GetTypeFromProgID("HD_GETDEVID_JH.HDGetID");
            // A null type skips straight to the second check.
            if (t != null)
            {
                object o = Activator.CreateInstance(t);
                // The result is cast directly to string, so a non-string return throws to the
                // caller.
                string ResultMessage = (string)t.InvokeMember("HD_GetDeviceID", System.Reflection.BindingFlags.InvokeMethod, null, o, null);
                if (!string.IsNullOrEmpty(ResultMessage))
                {
                    LockType = "HD";
                }
            }
            if (string.IsNullOrEmpty(LockType))
            {
                // Uses the same class ID and method as GetDeviceID, but without its exception
                // handling.
                t = LockCom.GetTypeFromCLSID(new Guid("e5c44c76-610a-4c1f-9083-6ce933e3dc1d"));
                object o = Activator.CreateInstance(t);
                object ResultMessage = o.GetType().InvokeMember("WebGetKeySn", System.Reflection.BindingFlags.InvokeMethod, null, o, null);
                if (ResultMessage != null)
                {
                    if (!string.IsNullOrEmpty((string)ResultMessage))
                    {
                        LockType = "HT";
                    }
                }
            }
            return LockType;
        }

        /// <summary>
        /// Returns true only when the CA helper confirms signVar as a SHA-1 PKCS#1 signature over
        /// the file at filepath under certificate signbase64. A plain false result shows no
        /// message, while an exception logs every input and the helper's error and then shows that
        /// error.
        /// </summary>
        public static bool VerifyFileSignPKCS1(string signVar, string filepath, string signbase64)
        {
            bool verifyResult = false;
            try
            {
                verifyResult = CA_Helper.VerifyFileSignaturePKCS1(signVar, filepath, HashType.SHA1, signbase64);
            }
            catch (Exception ex)
            {
                string ErrMsg = CA_Helper.GetLastError();
                LogClass.WriteLog("FileVerify校验原文件地址：" + filepath);
                LogClass.WriteLog("FileVerify校验签名公钥证书内容：" + signbase64);
                LogClass.WriteLog("FileVerify校验签名值：" + signVar);
                // Always logs False here, because the exception leaves verifyResult at its initial
                // value.
                LogClass.WriteLog("FileVerify校验结果为：" + verifyResult.ToString());
                LogClass.WriteLog("FileVerify校验失败原因" + ErrMsg);
                MessageBox.Show(ErrMsg, ZBMainForm.strcaption);
            }
            return verifyResult;
        }
    }
}
