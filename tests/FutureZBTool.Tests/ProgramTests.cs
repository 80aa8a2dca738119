using System;
using System.IO;
using System.Text;
using BelleTix;
using JingJiBiao;
using Xunit;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The program's own classes written for issue 9, through the jobs of their callers: the variable
    /// store (DataLib with Value and CellConfig/MarkInfo), the qualification-review step (ZGSC) and the
    /// older-format bill check (CallMethod). WinForms parts: run under xvfb-run.
    /// </summary>
    public class ProgramTests
    {
        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "prog_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static MarkInfo Mark(string cll, int sheet, int col, int row, string word, string mark, string variable, string node)
        {
            return new MarkInfo
            {
                cllname = cll, cellindex = sheet, col = col, row = row, wordname = word, markname = mark,
                variablename = variable, nodename = node, valuetype = "string", tooltip = "", groupname = ""
            };
        }

        [Fact]
        public void DataLib_KeepsValuesAcrossSaveAndLoad_AndTakesTheDescriptionFromTheMarkConfig()
        {
            CellConfig.clldictionary.Clear();
            CellConfig.clldictionary.Add("a.docM1", Mark("a.cll", 0, 3, 5, "a.doc", "M1", "BiaoDuanMC", "标段名称"));
            string file = Path.Combine(NewDir(), "变量库.xml");
            DataLib datalib = new DataLib(file);

            datalib.AddToDictionary("BiaoDuanMC", "一标段", "string");
            datalib.AddToDictionary("XianJia", "100", "double", "限价");
            Assert.True(datalib.SaveValueDictionary());

            DataLib loaded = new DataLib(file);
            loaded.LoadValueDictionary();
            Value v = loaded.GetValueFromKey("BiaoDuanMC");
            Assert.Equal("一标段", v.str);
            Assert.Equal("string", v.type);
            Assert.Equal("标段名称", v.shuoming);
            Assert.Equal("限价", loaded.GetValueFromKey("XianJia").shuoming);
            Assert.Null(loaded.GetValueFromKey("NoSuchKey"));
            CellConfig.clldictionary.Clear();
        }

        [Fact]
        public void SearchRecord_NullSkipsAFilter_AndNumbersMatchAsText()
        {
            CellConfig.clldictionary.Clear();
            CellConfig.clldictionary.Add("a.docM1", Mark("a.cll", 0, 3, 5, "a.doc", "M1", "V1", "n1"));
            CellConfig.clldictionary.Add("a.docM2", Mark("a.cll", 1, 3, 5, "a.doc", "M2", "V2", ""));
            CellConfig.clldictionary.Add("b.docM1", Mark("b.cll", 0, 4, 5, "b.doc", "M1", "V3", "n3"));

            Assert.Equal(2, CellConfig.SearchRecord("a.cll", null, null, null, null, null, null, null, null, null, null).Length);
            MarkInfo[] one = CellConfig.SearchRecord("a.cll", "1", "3", "5", null, null, null, null, null, null, null);
            Assert.Equal("V2", Assert.Single(one).variablename);
            Assert.Equal("V2", Assert.Single(CellConfig.SearchRecord(null, null, null, null, null, null, null, "", null, null, null)).variablename);
            Assert.Empty(CellConfig.SearchRecord(null, "01", null, null, null, null, null, null, null, null, null));
            CellConfig.clldictionary.Clear();
        }

        [Fact]
        public void ZGSC_SavesTheReviewTableIntoTheProject_AndLoadsItBack()
        {
            ExeFolder.Prepare();
            using (ZBMainForm form = new ZBMainForm(new string[0], new Start()))
            {
                CzcTable.CzcTable table = form.ZGPSTable;
                ProjectInfo pinfo = new ProjectInfo();
                pinfo.SavePath = NewDir();
                DataLib datalib = new DataLib(Path.Combine(pinfo.SavePath, "变量库.xml"));
                ZBInfo zbinfo = new ZBInfo();
                table.SetCellString("ShenChaFangShi", "预审");
                table.SetCellString("XMGLJG-ZYYQ", "具备相应资质");
                // A new form makes 营业执照, 资质证书 and 信用手册 (bits 1, 2, 8 = 11) must-select and selects all
                // four (15): only 安全生产许可证 (4) can be taken off.
                table.SetListBoxSelId("QYZZTJ-ZSCL", 11);

                Assert.True(ZGSC.SaveZGSCXML(pinfo, datalib, zbinfo, table, form.ZBinfoTable));

                Assert.Equal("具备相应资质", datalib.GetStringFromKey("XMGLJG-ZYYQ"));
                Assert.Equal("11", datalib.GetStringFromKey("QYZZTJ-ZSCL"));
                Assert.Equal(0, zbinfo.IsAllowZGYS);
                table.SetCellString("ShenChaFangShi", "后审");
                table.SetCellString("XMGLJG-ZYYQ", "");
                table.SetListBoxSelId("QYZZTJ-ZSCL", 15);

                Assert.True(ZGSC.LoadZGSC(table, pinfo.SavePath + "\\ZGSC.xml"));

                Assert.Equal("预审", table.GetCellString("ShenChaFangShi"));
                Assert.Equal("具备相应资质", table.GetCellString("XMGLJG-ZYYQ"));
                Assert.Equal(11, table.GetListBoxSelId("QYZZTJ-ZSCL"));
                Assert.False(ZGSC.LoadZGSC(table, pinfo.SavePath + "\\none.xml"));
            }
        }

        private const string ZbXml =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
            "<JingJiBiao BiaoDuanNO=\"B1\" Xmmc=\"测试工程\">\r\n" +
            "  <Gcxx Dwgcbh=\"01\" Dwgcmc=\"土建\"><Qdxm/></Gcxx>\r\n" +
            "  <Gcxx Dwgcbh=\"02\" Dwgcmc=\"安装\"><Qdxm/></Gcxx>\r\n" +
            "</JingJiBiao>\r\n";

        private static string Write(string dir, string name, string text)
        {
            string file = Path.Combine(dir, name);
            File.WriteAllText(file, text, Encoding.UTF8);
            return file;
        }

        private static string Report(string file)
        {
            return File.ReadAllText(Path.GetDirectoryName(file) + "\\Report.txt", Encoding.UTF8);
        }

        [Fact]
        public void OlderFormatCheck_ReportsAUnitMissingFromTheBid()
        {
            string dir = NewDir();
            string zb = Write(dir, "zb.xml", ZbXml);
            string tb = Write(dir, "tb.xml", ZbXml.Replace("  <Gcxx Dwgcbh=\"02\" Dwgcmc=\"安装\"><Qdxm/></Gcxx>\r\n", ""));
            CallMethod check = new CallMethod();

            Assert.Equal(1, check.ChkZbTbFile(zb, tb, null));

            string report = Report(tb);
            Assert.StartsWith("单位工程|编号|名称|不正确原因|错误值|期望值", report);
            Assert.Contains("02-安装|02|安装|缺少单位工程", report);
            Assert.Contains("投标文件没有通过符合性检查", report);
        }

        [Fact]
        public void OlderFormatCheck_PassesASoundTender_AndFailsOneWithARepeatedUnitNumber()
        {
            string dir = NewDir();
            string zb = Write(dir, "zb.xml", ZbXml);
            Assert.Equal(0, new CallMethod().ChkZbFile(zb, null));
            Assert.Contains("|招标文件工程项目数量:2", Report(zb));

            zb = Write(dir, "zb2.xml", ZbXml.Replace("Dwgcbh=\"02\"", "Dwgcbh=\"01\""));
            Assert.Equal(1, new CallMethod().ChkZbFile(zb, null));
            Assert.Contains("单位工程编号重复", Report(zb));
        }

        private class Numbers : ChkBase
        {
            public string Norm(string s)
            {
                GetNumValue(ref s);
                return s;
            }
        }

        [Fact]
        public void GetNumValue_WritesEqualNumbersAlike()
        {
            Numbers n = new Numbers();
            Assert.Equal(n.Norm("1.5"), n.Norm(" 01.50 "));
            Assert.Equal("3", n.Norm("3.000"));
            Assert.Equal("暂估", n.Norm(" 暂估 "));
            Assert.Null(n.Norm(null));
        }
    }
}
