using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelleTix;
using Xunit;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The steps of the 制作标书, 附件 and 答疑说明文件 tabs, each on a project made by 新建 on the real main
    /// window, through the program's own code. WinForms parts: run under xvfb-run.
    /// </summary>
    public class StepTests
    {
        private static ZBMainForm NewProject()
        {
            ExeFolder.Prepare();
            ZBMainForm form = new ZBMainForm(new string[0], new Start());
            ProjectManagement.NewProject(form, ref form.CurrentPjInfo, ref form.datalib, ref form.zbinfo_obj, ref form.State_obj, form.exepath);
            return form;
        }

        /// <summary>项目概况的必填项，像用户填写后离开这一步</summary>
        private static void FillOverview(ZBMainForm form)
        {
            form.ZBinfoTable.SetCellString("BiaoDuanMC", "一号楼施工");
            form.ZBinfoTable.SetCellString("BiaoDuanBM", "BD2026-001");
            form.ZBinfoTable.SetCellString("JianSheDW", "南京测试建设单位");
            form.ZBinfoTable.SetCellString("XianJia", "1234.5");
            form.ZBinfoTable.SetCellString("Jhgq", "365");
            form.ZBinfoTable.SetCellString("BZR", "张三");
            form.ZBinfoTable.SetCellString("BZR_ShangGangZheng", "SG-12345");
            form.ZBinfoTable.SetCellString("KaiBiaoPlace", "南京市公共资源交易中心六合分中心");
            XMGKOP.SaveFromGUI2DB(form.ZBinfoTable, form.zbinfo_obj, form.datalib);
        }

        [Fact]
        public void TenderText_BecomesAPdfInTheSigningFolder()
        {
            using (ZBMainForm form = NewProject())
            {
                FillOverview(form);
                BiaoShu.To_BIAOSHU_Edit(form);
                string msg = "";
                string doc = form.CurrentPjInfo.SavePath + "\\公开招标资格后审合理低价法.doc";
                File.Copy(form.exepath + "\\文字部分\\公开招标资格后审合理低价法.doc", doc, true);
                JingJiBiao.MessageForm mf = new JingJiBiao.MessageForm();
                Assert.True(WordLib.ComBinWords(form, doc, doc, mf, ref msg), "cbw " + msg);
                string pdf = PDFConverter.Print(form, doc, form.CurrentPjInfo.SavePath, mf, false);
                Assert.True(File.Exists(pdf), "print " + pdf);
                bool ok = BiaoShu.CreateBiaoShuPDF(form, form.CurrentPjInfo, form.datalib, form.zbinfo_obj, form.exepath, form.backcolor, form.PdfTree, form.NBiaoShuTV, ref msg);
                Assert.True(ok, msg);
            }
        }
    }
}
