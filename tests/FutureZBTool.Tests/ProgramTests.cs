/*
 * Covers what the program needs before its steps: the variable store with its mark configuration,
 * and the start-up check. The DataLib and SearchRecord tests fill the static
 * CellConfig.clldictionary and clear it at start and end, since other tests see the same
 * dictionary. The start test runs the local ZBServers stub through mono on the port of
 * OnlineCheckUrl, closes dialogs from a timer, and calls Program.CheckZuJian once with the servers
 * up and once after killing them.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelleTix;
using Xunit;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The start of the program (Program.CheckZuJian), and the rules of the variable store (DataLib with
    /// Value and CellConfig/MarkInfo) that the steps rest on. WinForms parts: run under xvfb-run.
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
            // The tests key the dictionary by wordname plus markname, e.g. "a.doc" + "M1".
            return new MarkInfo
            {
                cllname = cll, cellindex = sheet, col = col, row = row, wordname = word, markname = mark,
                variablename = variable, nodename = node, valuetype = "string", tooltip = "", groupname = ""
            };
        }

        [Fact]
        public void DataLib_KeepsValuesAcrossSaveAndLoad_AndTakesTheDescriptionFromTheMarkConfig()
        {
            // The dictionary is cleared first because it is static and may still hold marks from
            // another test.
            CellConfig.clldictionary.Clear();
            CellConfig.clldictionary.Add("a.docM1", Mark("a.cll", 0, 3, 5, "a.doc", "M1", "BiaoDuanMC", "标段名称"));
            string file = Path.Combine(NewDir(), "变量库.xml");
            DataLib datalib = new DataLib(file);

            datalib.AddToDictionary("BiaoDuanMC", "一标段", "string");
            // Here the fourth argument gives the description; BiaoDuanMC has none and takes 标段名称
            // from the mark whose variablename matches it.
            datalib.AddToDictionary("XianJia", "100", "double", "限价");
            Assert.True(datalib.SaveValueDictionary());

            // A second instance on the same file reads the values back, so the check covers the
            // saved file rather than memory.
            DataLib loaded = new DataLib(file);
            loaded.LoadValueDictionary();
            Value v = loaded.GetValueFromKey("BiaoDuanMC");
            Assert.Equal("一标段", v.str);
            Assert.Equal("string", v.type);
            Assert.Equal("标段名称", v.shuoming);
            Assert.Equal("限价", loaded.GetValueFromKey("XianJia").shuoming);
            // An unknown key gives null, not an exception.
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

            // With only the file filter set, both a.cll marks match.
            Assert.Equal(2, CellConfig.SearchRecord("a.cll", null, null, null, null, null, null, null, null, null, null).Length);
            // Sheet "1", column "3" and row "5" are matched as text; only the second a.cll mark is
            // on sheet 1.
            MarkInfo[] one = CellConfig.SearchRecord("a.cll", "1", "3", "5", null, null, null, null, null, null, null);
            Assert.Equal("V2", Assert.Single(one).variablename);
            // The empty string is a filter too, not a skip: of the three marks only V2 has an
            // empty nodename, which this position filters on.
            Assert.Equal("V2", Assert.Single(CellConfig.SearchRecord(null, null, null, null, null, null, null, "", null, null, null)).variablename);
            // "01" is not equal to "1" as text, so no mark is found.
            Assert.Empty(CellConfig.SearchRecord(null, "01", null, null, null, null, null, null, null, null, null));
            CellConfig.clldictionary.Clear();
        }

        /// <summary>
        /// Start as Program.Main runs it: with the local servers answering the online check and the lock's
        /// driver files installed the main window may open; without an answer the refresh window says why
        /// and the program stops.
        /// </summary>
        [Fact]
        public void Start_PassesWithTheOnlineCheckAndTheDriver_AndStopsWhenTheCheckCannotBeReached()
        {
            ExeFolder.Prepare();
            TestMachine.InstallDriver();
            // The stub listens on the port of OnlineCheckUrl, so the program's own URL reaches it.
            int port = new Uri(ConfigurationManager.AppSettings["OnlineCheckUrl"]).Port;
            ProcessStartInfo si = new ProcessStartInfo("mono", "ZBServers.exe " + port);
            si.WorkingDirectory = TestMachine.Source("stubs/Servers/bin/Debug");
            si.UseShellExecute = false;
            // Standard output is redirected so that the test can wait for the stub's first line.
            si.RedirectStandardOutput = true;
            Process servers = Process.Start(si);
            string message = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Any modal dialog is closed; only a FrmRefresh has its MessageLabel text kept.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog is FrmRefresh)
                {
                    message = dialog.Controls["MessageLabel"].Text;
                }
                dialog?.Close();
            };
            timer.Start();
            try
            {
                // ReadLine blocks until the stub prints its ready line, so CheckZuJian does not
                // run before the port is open.
                Assert.StartsWith("ZBServers listening", servers.StandardOutput.ReadLine());
                using (Start start = new Start())
                {
                    Assert.True(Program.CheckZuJian(start));
                }
                // With the servers answering, no refresh window appeared.
                Assert.Null(message);

                servers.Kill();
                // The stub has fully exited before the second check, so the online check cannot
                // reach it.
                servers.WaitForExit();
                using (Start start = new Start())
                {
                    Assert.False(Program.CheckZuJian(start));
                }
                // The message names the URL that failed inside 无法连接到服务器（…）.
                Assert.StartsWith("无法连接到服务器（" + ConfigurationManager.AppSettings["OnlineCheckUrl"] + "）", message);
            }
            finally
            {
                timer.Dispose();
                // The stub is killed here too if an assert failed while it was still running.
                if (!servers.HasExited)
                {
                    servers.Kill();
                }
            }
        }
    }
}
