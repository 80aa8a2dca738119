/*
 * Runs the startup online check. GetHttpInfo reads the OnlineCheckUrl app setting, requests that
 * address and returns true only on HTTP 200. Every failure writes its reason into MessageLabel and
 * returns false, so the caller can show this form as the explanation; its only button closes it.
 */
using System;
using System.Configuration;
using System.Net;
using System.Windows.Forms;

namespace BelleTix
{
    /// <summary>
    /// 启动时的在线检测：访问配置项OnlineCheckUrl所指的服务器，连不上时用本窗口说明原因
    /// </summary>
    public partial class FrmRefresh : Form
    {
        public FrmRefresh()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 服务器应答HTTP 200时返回true；否则把原因写到窗口上并返回false
        /// </summary>
        public bool GetHttpInfo()
        {
            string url = ConfigurationManager.AppSettings["OnlineCheckUrl"];
            if (string.IsNullOrEmpty(url))
            {
                this.MessageLabel.Text = "没有配置在线检测地址（OnlineCheckUrl），程序无法启动。";
                return false;
            }
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                // Ten seconds, in milliseconds; a slower request throws and ends in the catch.
                req.Timeout = 10000;
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp.StatusCode == HttpStatusCode.OK)
                    {
                        return true;
                    }
                    // Reached only for a non-200 success status; an error status such as 404 makes
                    // GetResponse throw, and the catch reports it instead.
                    this.MessageLabel.Text = "在线检测失败：" + (int)resp.StatusCode + " " + resp.StatusDescription;
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.MessageLabel.Text = "无法连接到服务器（" + url + "），请检查网络后重新启动程序。\r\n" + ex.Message;
                return false;
            }
        }

        private void OKBt_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
