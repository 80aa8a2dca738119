/*
 * Runs project commands through the main window's ribbon and orb items: new, save, save as, close,
 * reopening from the recent list, restoring from a backup mark, importing a scan, the lock check,
 * the settings, reinstalling the printer and the error list. Each test gets one ZBMainForm, built
 * after the software lock is plugged, and a temp work folder; Dispose removes both the work folder
 * and the project's own folder. Answer must be set up before the click that opens the dialogs,
 * because the click returns only once its modal dialogs have closed. Private fields and handlers
 * are reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelleTix;
using Xunit;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The commands around a project as the main window runs them: its ribbon and orb items are
    /// clicked, and the dialogs they open are answered from a timer. The CA lock is the software lock of
    /// TestMachine.
    /// </summary>
    public class ProjectTests : IDisposable
    {
        private const string Unit = TestMachine.Unit;
        private readonly string work = Path.Combine(Path.GetTempPath(), "fzb-prj-" + Guid.NewGuid().ToString("N"));
        private readonly ZBMainForm form;

        public ProjectTests()
        {
            // The lock is plugged before the form is built.
            TestMachine.PlugLock();
            Directory.CreateDirectory(work);
            ExeFolder.Prepare();
            form = new ZBMainForm(new string[0], new Start());
        }

        public void Dispose()
        {
            // SavePath is read before the form is disposed; it is empty when no project was ever
            // opened.
            string dir = form.CurrentPjInfo.SavePath;
            form.Dispose();
            if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
            Directory.Delete(work, true);
        }

        private T Item<T>(string name)
        {
            // The field is found whether it is public or not; a wrong name makes GetField return
            // null and the cast fails.
            return (T)typeof(ZBMainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        private void Click(string item)
        {
            Item<RibbonItem>(item).PerformClick();
        }

        /// <summary>
        /// Answers the next dialogs, one step each, from a timer; the captions of the dialogs seen are kept.
        /// A dialog no step can answer is closed after 20 s, so that the test fails instead of hanging.
        /// </summary>
        private static List<string> Answer(params Func<Form, bool>[] steps)
        {
            // The list is returned at once and filled later by the timer; callers read it only
            // after their click has returned.
            List<string> seen = new List<string>();
            DateTime until = DateTime.Now.AddSeconds(20);
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The last visible modal form is taken, which is the topmost dialog when dialogs
                // are nested.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // Steps are used in order: step n is tried on whatever dialog is open once n
                // dialogs have been answered, and a step that returns false is tried again on the
                // next tick.
                if (seen.Count < steps.Length && dialog != null && steps[seen.Count](dialog))
                {
                    seen.Add(dialog.Text);
                }
                else if (DateTime.Now > until && dialog != null)
                {
                    // After 20 s a dialog that no step answered is closed so that the click can
                    // return.
                    dialog.Close();
                }
                // The timer stops once every step has been used, or 30 s after the start in any
                // case.
                if (seen.Count == steps.Length || DateTime.Now > until.AddSeconds(10))
                {
                    timer.Dispose();
                }
            };
            timer.Start();
            return seen;
        }

        private static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        /// <summary>Presses the button with this text (a message box's buttons read Yes, No, OK...); null: the accept button.</summary>
        private static Func<Form, bool> Press(string text)
        {
            return f =>
            {
                // All nested buttons are searched for an enabled one with exactly this text; a
                // null text matches no button, so the dialog's AcceptButton is used.
                Button b = All(f).OfType<Button>().FirstOrDefault(x => x.Text == text && x.Enabled) ?? f.AcceptButton as Button;
                if (b == null)
                {
                    return false;
                }
                b.PerformClick();
                return true;
            };
        }

        /// <summary>Types a file name into a file dialog and accepts it.</summary>
        private static Func<Form, bool> ChooseFile(string file)
        {
            return f =>
            {
                // The first editable drop-down combo box in the dialog is taken as the file-name
                // box.
                ComboBox name = All(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name == null)
                {
                    return false;
                }
                name.Text = file;
                return Press(null)(f);
            };
        }

        private string NewProject()
        {
            // Clicking ribbonButton2 makes a new project, whose SavePath is its work folder.
            Click("ribbonButton2");
            return form.CurrentPjInfo.SavePath;
        }

        /// <summary>The first save of a new project asks for its file.</summary>
        private string FirstSave(string file)
        {
            // Answer is set up before the click, since the click blocks in the file dialog.
            List<string> seen = Answer(ChooseFile(file));
            Click("MenuItem_SaveProject");
            // Exactly one dialog, the file dialog, was answered.
            Assert.Single(seen);
            return file;
        }

        [Fact]
        public void New_FillsInTheLockUnit_AndMakesAWorkFolderWithItsBackupMark()
        {
            string dir = NewProject();

            Assert.Equal(Unit, form.ZBinfoTable.GetCellString("ZhaoBiaoDL"));
            // The work folder holds exactly one .FU backup mark.
            Assert.Single(Directory.GetFiles(dir, "*.FU"));
            Assert.Equal("正式", form.datalib.GetStringFromKey("BTest"));
            // A project that is open shows four ribbon tabs; after a close only one remains, as
            // the next test checks.
            Assert.Equal(4, form.ribbon1.Tabs.Count);
        }

        [Fact]
        public void SaveCloseAndOpenRecent_KeepTheValues()
        {
            string dir = NewProject();
            form.ZBinfoTable.SetCellString("BiaoDuanMC", "一标段");
            // 是 to saving the never-saved project, then its file dialog cancelled: the project stays open with its work
            List<string> cancelled = Answer(Press("Yes"), Press("Cancel"));
            Click("CloseProjrbMenuItem");
            // Both steps were used: the question and then the file dialog.
            Assert.Equal(2, cancelled.Count);
            Assert.True(Directory.Exists(dir), "the work folder went with a cancelled save");
            string file = FirstSave(Path.Combine(work, "p.FZB"));
            Assert.True(File.Exists(file));

            // The project has just been saved, so the close asks once whether to save, and the
            // answer is No.
            List<string> seen = Answer(Press("No"));
            Click("CloseProjrbMenuItem");

            Assert.Single(seen);
            // The close removes the work folder and empties the overview.
            Assert.False(Directory.Exists(dir));
            Assert.Single(form.ribbon1.Tabs);
            Assert.Equal("", form.ZBinfoTable.GetCellString("BiaoDuanMC"));

            // The first recent entry is the file just saved, and its Description holds the full
            // path.
            RibbonItem recent = Item<RibbonOrbMenuItem>("ReccentrbMenuItem").DropDownItems.Cast<RibbonItem>().First();
            Assert.Equal(file, ((RibbonDescriptionMenuItem)recent).Description);
            recent.PerformClick();

            Assert.Equal("一标段", form.ZBinfoTable.GetCellString("BiaoDuanMC"));
            Assert.Equal(Unit, form.ZBinfoTable.GetCellString("ZhaoBiaoDL"));
            // After the reopen the window title ends with the project's path in 【】.
            Assert.EndsWith("【" + file + "】", form.Text);
        }

        [Fact]
        public void SaveAs_WritesTheProjectUnderTheNewName()
        {
            NewProject();
            FirstSave(Path.Combine(work, "a.FZB"));
            string other = Path.Combine(work, "b.FZB");
            // exe\temp goes when a project closes: a save there is refused
            string temp = Path.Combine(form.exepath, "temp", "BadProj.FZB");
            // Two dialogs appear: the file dialog, given the temp path, and then the message that
            // refuses it.
            List<string> refused = Answer(ChooseFile(temp), Press("OK"));
            Click("SaveAsrbMenuItem");
            Assert.Equal(2, refused.Count);
            Assert.False(File.Exists(temp));

            List<string> seen = Answer(ChooseFile(other));
            Click("SaveAsrbMenuItem");

            Assert.Single(seen);
            Assert.True(File.Exists(other));
            Assert.Equal(other, form.CurrentPjInfo.RarProjectFile);
            // The new name becomes the current project file and goes to the top of the recent
            // list.
            Assert.Equal(other, form.recentfile[0]);
        }

        [Fact]
        public void Restore_OpensTheWorkFolderOfTheChosenBackupMark()
        {
            string dir = NewProject();
            form.ZBinfoTable.SetCellString("BiaoDuanMC", "恢复的标段");
            FirstSave(Path.Combine(work, "r.FZB"));
            // the open project's own mark: the project is open already and stays as it is
            List<string> own = Answer(ChooseFile(Directory.GetFiles(dir, "*.FU").Single().Replace('\\', '/')), Press("确定"), f => All(f).OfType<Button>().Any(b => b.Text == "OK") && Press("OK")(f));
            Click("RestoreProjrbMenuItem");
            Assert.Equal(3, own.Count);
            Assert.Equal(dir, form.CurrentPjInfo.SavePath);
            // A copy of the work folder under exepath\temp, with a new name, serves as a work
            // folder that another project left behind.
            string left = Path.Combine(form.exepath, "temp", "left" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(left);
            foreach (string f in Directory.GetFiles(dir))
            {
                File.Copy(f, Path.Combine(left, Path.GetFileName(f)));
            }
            string mark = Directory.GetFiles(left, "*.FU").Single();

            // the file dialog, the CA-lock check, then the question whether to save the open project
            List<string> seen = Answer(ChooseFile(mark), Press("确定"), Press("No"));
            Click("RestoreProjrbMenuItem");

            Assert.Equal(3, seen.Count);
            // The restored project works in the copied folder itself.
            Assert.Equal(left, form.CurrentPjInfo.SavePath);
            Assert.Equal("恢复的标段", form.ZBinfoTable.GetCellString("BiaoDuanMC"));
        }

        [Fact]
        public void ImportScan_OfAPdf_CopiesItAsTheSignaturePage()
        {
            string dir = NewProject();
            // saved first: the import's file dialog opens on the folder of the last dialog, which must exist
            FirstSave(Path.Combine(work, "s.FZB"));
            string pdf = Path.Combine(work, "scan.PDF");
            // The content only has to be copied unchanged; it is compared as text after the
            // import.
            File.WriteAllText(pdf, "%PDF-1.4");

            List<string> seen = Answer(ChooseFile(pdf), Press("OK"));
            // The import button's handler is called directly through reflection, with a null
            // sender.
            typeof(ZBMainForm).GetMethod("btn_importSignature_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

            Assert.Equal(2, seen.Count);
            Assert.Equal("%PDF-1.4", File.ReadAllText(dir + "\\signatureAttachment.pdf"));
        }

        [Fact]
        public void OpenAMissingFile_SaysSo_AndDropsItFromTheRecentList()
        {
            string file = Path.Combine(work, "gone.FZB");
            // The missing path is added to the recent list first, so that the test can see it
            // being dropped.
            form.recentfile.Add(file);

            List<string> seen = Answer(Press("OK"));

            Assert.False(ProjectManagement.LoadFromRarFile(form, file));
            Assert.Single(seen);
            Assert.DoesNotContain(file, form.recentfile);
            // No project is open after the failure, so SavePath stays empty.
            Assert.Equal("", form.CurrentPjInfo.SavePath);
        }

        [Fact]
        public void OpenAProjectSavedWithoutAGuid_GivesItOne_AndKeepsItsValues()
        {
            NewProject();
            form.ZBinfoTable.SetCellString("BiaoDuanMC", "旧版标段");
            string file = FirstSave(Path.Combine(work, "old.FZB"));
            Answer(Press("No"));
            Click("CloseProjrbMenuItem");
            // an older version wrote no Guid: unpack, drop it and pack again with the program's own Rar
            string dir = Path.Combine(work, "old");
            Directory.CreateDirectory(dir);
            // The saved package is unpacked with the program's own unpacking code.
            ProjectManagement.UnRarFile(file, dir);
            string lib = Path.Combine(dir, "变量库.xml");
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(lib);
            System.Xml.XmlNode guid = doc.SelectSingleNode("//Guid");
            // Only the first Guid element found anywhere in the document is removed.
            guid.ParentNode.RemoveChild(guid);
            doc.Save(lib);
            File.Delete(file);
            // The folder is packed again into dir through Encryp.RARsave, and the result is moved
            // back to the original path.
            Assert.True(Encryp.RARsave(form, dir, dir, "old.FZB"));
            File.Move(Path.Combine(dir, "old.FZB"), file);

            Assert.True(ProjectManagement.LoadFromRarFile(form, file));

            Assert.Equal("旧版标段", form.ZBinfoTable.GetCellString("BiaoDuanMC"));
            // Loading gives the project a new, non-empty Guid.
            Assert.False(string.IsNullOrEmpty(form.CurrentPjInfo.Guid));
        }

        [Fact]
        public void CheckLock_WritesTheLockUnitIntoTheProject()
        {
            NewProject();
            // The cell is cleared first so that the check has to write the unit again.
            form.ZBinfoTable.SetCellString("ZhaoBiaoDL", "");

            List<string> seen = Answer(Press("确定"));
            Click("CheckDogButton");

            Assert.Single(seen);
            Assert.Equal(Unit, form.ZBinfoTable.GetCellString("ZhaoBiaoDL"));
            // The unit reaches both the table cell and the DataLib key.
            Assert.Equal(Unit, form.datalib.GetStringFromKey("ZhaoBiaoDL"));
        }

        [Fact]
        public void Settings_KeepsTheAssistantChoiceInStepInfo_AndTheToolHelperButtonTurnsItOnAgain()
        {
            NewProject();
            string stepInfo = Path.Combine(form.exepath, "StepInfo.txt");
            // StepInfo.txt sits in the program folder and is seen by every test, so its lines are
            // kept here and written back after the check.
            string[] before = File.ReadAllLines(stepInfo);

            Answer(f =>
            {
                // The settings dialog's first check box is taken as the assistant choice and
                // unticked.
                CheckBox show = All(f).OfType<CheckBox>().FirstOrDefault();
                if (show == null)
                {
                    return false;
                }
                show.Checked = false;
                return Press("确定")(f);
            });
            Click("SettingRbMenuItem");

            string[] after = File.ReadAllLines(stepInfo);
            File.WriteAllLines(stepInfo, before);
            // Once the assistant is turned off, the file's first line holds 0.
            Assert.Equal("0", after[0]);
            Click("ToolHelperButton");
            Assert.True(Item<bool>("bShowAssistant"));
        }

        [Fact]
        public void ReInstallPrinter_WithoutThePrintersBatchFile_SaysSo()
        {
            List<string> seen = Answer(Press("OK"));
            // The item is enabled first so that the click reaches its handler.
            Item<RibbonItem>("ReInstallPrinter").Enabled = true;
            Click("ReInstallPrinter");

            Assert.Single(seen);
        }

        [Fact]
        public void ErrorList_ChecksTheProject_AndShowsItsFindings()
        {
            NewProject();
            // The project tab is made active so that the panel has bounds to click.
            form.ribbon1.ActiveTab = form.projectInfoTab;
            Rectangle r = Item<RibbonPanel>("Error1Panel").ContentBounds;
            // A left click at the centre of the panel's content bounds, delivered to the ribbon
            // through the protected OnMouseDown and OnMouseUp.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(Control).GetMethod("OnMouseDown", flags).Invoke(form.ribbon1, new object[] { e });
            typeof(Control).GetMethod("OnMouseUp", flags).Invoke(form.ribbon1, new object[] { e });

            // The error list switches the main tab to the check page.
            Assert.Same(form.CheckTab, form.MainTab.SelectedTab);
            // A new project has no 标段名称, so some result row pairs that name in column 2 with 为空！
            // in column 3.
            Assert.Contains(Enumerable.Range(0, form.CheckResultTable.RowCount),
                r => form.CheckResultTable.GetCellString(2, r) == "标段名称" && form.CheckResultTable.GetCellString(3, r) == "为空！");
        }
    }
}
