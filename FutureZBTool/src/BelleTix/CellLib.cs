/*
 * Keeps the cell control and the variable library in step. Loading a file first saves the one
 * already open, copies the template into the project folder when needed, opens the file and pushes
 * library values into the mapped cells. Edit, checkbox, button, dropdown and paste events write
 * cell values back through StoreCellValue. The static cellfilepath is the state every step checks:
 * while it is empty, writes reach only the control, and nothing is looked up or saved.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AxCELL50Lib;

namespace BelleTix
{
    /// <summary>
    /// 招标文件编制中的cell表格（NBiaoShuCell）：打开、保存，以及单元格与变量库之间的同步。
    /// 单元格与变量的对应关系来自配置表（CellConfig）：cll文件名、页号、列、行与变量名
    /// </summary>
    public static class CellLib
    {
        /// <summary>
        /// 当前在NBiaoShuCell中打开的cll文件（工程目录下的副本），空串表示没有打开
        /// </summary>
        public static string cellfilepath = "";

        /// <summary>
        /// 单元格正处于编辑状态
        /// </summary>
        public static bool bediting = false;

        /// <summary>
        /// 在NBiaoShuCell中打开一个cll文件。先保存当前打开的文件；工程目录下没有该文件时从
        /// 程序的"文字部分"目录复制一份；打开后把变量库中的值填入对应的单元格
        /// </summary>
        public static bool NBiaoShuCellLoadFile(ZBMainForm Mform, string cellfile)
        {
            // The save happens before cellfile is checked, so even an empty request flushes the
            // current file. That path also stays recorded when false is returned.
            SaveNBiaoShuCell(Mform);
            if (string.IsNullOrEmpty(cellfile))
                return false;
            string strdir = GetCellDir(Mform);
            if (!Directory.Exists(strdir))
                Directory.CreateDirectory(strdir);
            string strfile = strdir + "\\" + cellfile;
            if (!File.Exists(strfile))
            {
                string strmodel = Mform.exepath + "\\文字部分\\" + cellfile;
                if (!File.Exists(strmodel))
                {
                    MessageBox.Show(strmodel + "不存在", ZBMainForm.strcaption);
                    return false;
                }
                // The template is copied only when the project has no copy yet, so edits already
                // in the project are never overwritten.
                File.Copy(strmodel, strfile, true);
            }
            // The tab page may have been removed from the tab control. It is added back only when
            // absent, which avoids a duplicate page.
            if (!Mform.NBiaoShuMainTab.TabPages.Contains(Mform.CellTB))
            {
                Mform.NBiaoShuMainTab.TabPages.Add(Mform.CellTB);
            }
            Mform.NBiaoShuMainTab.SelectedTab = Mform.CellTB;
            Mform.NBiaoShuCell.OpenFile(strfile, null);
            Mform.BiaoShuSetCellStyle(Mform.NBiaoShuCell);
            // The path is recorded only after OpenFile, so later saves and variable lookups go to
            // the new file.
            cellfilepath = strfile;
            bediting = false;

            // Filling runs after the open, so library values replace what the file held. A
            // variable with no entry (null) leaves its cell as it was.
            FillFromDataLib(Mform.NBiaoShuCell, cellfile, Mform.datalib);
            return true;
        }

        /// <summary>
        /// 招标文件各章cll文件在工程中的目录
        /// </summary>
        internal static string GetCellDir(ZBMainForm Mform)
        {
            // With an empty BiaoShuType the files sit directly in the project's SavePath.
            // Otherwise they sit in a subfolder named after the type.
            if (string.IsNullOrEmpty(Mform.BiaoShuType))
                return Mform.CurrentPjInfo.SavePath;
            return Mform.CurrentPjInfo.SavePath + "\\" + Mform.BiaoShuType;
        }

        /// <summary>
        /// 把变量库中的值填入cll文件中配置了变量的单元格
        /// </summary>
        internal static void FillFromDataLib(AxCell cell, string cellfile, DataLib datalib)
        {
            // Only the file name is given as a criterion, so every record for this file is
            // visited.
            foreach (MarkInfo mi in CellConfig.SearchRecord(cellfile, null, null, null, null, null, null, null, null, null, null))
            {
                if (string.IsNullOrEmpty(mi.variablename))
                    continue;
                string value = datalib.GetStringFromKey(mi.variablename);
                if (value == null)
                    continue;
                // The record's cellindex is passed where StoreCellValue passes the sheet number.
                cell.SetCellString(mi.col, mi.row, mi.cellindex, value);
                if (mi.badjustheight)
                    AdjustRowHeight(cell, mi.row, mi.cellindex);
            }
        }

        /// <summary>
        /// 把当前打开的cll文件中有变量的单元格写回变量库，并保存文件
        /// </summary>
        public static void SaveNBiaoShuCell(ZBMainForm Mform)
        {
            if (string.IsNullOrEmpty(cellfilepath))
                return;
            // The project folder is gone once the project has been closed; nothing is left to save.
            if (!Directory.Exists(Path.GetDirectoryName(cellfilepath)))
            {
                // Clearing the path makes later saves and edits skip the library until another
                // file is loaded.
                cellfilepath = "";
                return;
            }
            // Every mapped cell is read back, including untouched ones, so the library always ends
            // up holding the cell contents.
            foreach (MarkInfo mi in CellConfig.SearchRecord(Path.GetFileName(cellfilepath), null, null, null, null, null, null, null, null, null, null))
            {
                if (string.IsNullOrEmpty(mi.variablename))
                    continue;
                Mform.datalib.AddToDictionary(mi.variablename, Mform.NBiaoShuCell.GetCellString(mi.col, mi.row, mi.cellindex), mi.valuetype);
            }
            Mform.NBiaoShuCell.SaveFile(cellfilepath, 1);
        }

        /// <summary>
        /// 编辑完成：把新值写入单元格对应的变量
        /// </summary>
        public static void OnCellEditFinish(ZBMainForm Mform, object sender, _DCell2000Events_EditFinishEvent e)
        {
            // The editing flag is cleared even when the sender is not an AxCell.
            bediting = false;
            AxCell cell = sender as AxCell;
            if (cell == null)
                return;
            StoreCellValue(Mform, cell, cell.GetCurrentCol(), cell.GetCurrentRow(), e.text);
        }

        /// <summary>
        /// 复选框单元格改变：把单元格的值写入变量
        /// </summary>
        public static void OnCellCheckCellChanged(ZBMainForm Mform, object sender, _DCell2000Events_CheckCellChangedEvent e)
        {
            StoreCurrentCell(Mform, sender as AxCell);
        }

        /// <summary>
        /// 按钮单元格被点击：把单元格的值写入变量
        /// </summary>
        public static void OnButtonCellClicked(ZBMainForm Mform, object sender, _DCell2000Events_ButtonCellClickedEvent e)
        {
            StoreCurrentCell(Mform, sender as AxCell);
        }

        /// <summary>
        /// 下拉单元格选中一项：把选中的值写入变量
        /// </summary>
        public static void OnDropCellSelected(ZBMainForm Mform, object sender, _DCell2000Events_DropCellSelectedEvent e)
        {
            StoreCurrentCell(Mform, sender as AxCell);
        }

        /// <summary>
        /// 表格大小改变后重画
        /// </summary>
        public static void OnResizeCell(ZBMainForm Mform, object sender, EventArgs e)
        {
            // Only the Control base is needed to force a repaint.
            Control cell = sender as Control;
            if (cell != null)
                cell.Invalidate();
        }

        /// <summary>
        /// Ctrl+V：把剪贴板中的文本从当前单元格开始粘贴，换行分行、Tab分列
        /// </summary>
        public static void OnCellKeyDown(ZBMainForm Mform, AxCell curCell)
        {
            if (curCell == null || !Clipboard.ContainsText())
                return;
            // CRLF is normalised and one trailing newline is dropped, so a copied block does not
            // add an empty row. For "a\tb\r\nc\td\r\n", the lines are "a\tb" and "c\td". The
            // values go to (col,row), (col+1,row), (col,row+1) and (col+1,row+1).
            string text = Clipboard.GetText().Replace("\r\n", "\n");
            if (text.EndsWith("\n"))
                text = text.Substring(0, text.Length - 1);
            int startcol = curCell.GetCurrentCol();
            int startrow = curCell.GetCurrentRow();
            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string[] values = lines[i].Split('\t');
                for (int j = 0; j < values.Length; j++)
                {
                    // Each pasted value goes through StoreCellValue, so pasted cells also update
                    // their mapped variables on the current sheet.
                    StoreCellValue(Mform, curCell, startcol + j, startrow + i, values[j]);
                }
            }
        }

        /// <summary>
        /// 开始编辑单元格
        /// </summary>
        public static void AllowEditCell()
        {
            bediting = true;
        }

        private static void StoreCurrentCell(ZBMainForm Mform, AxCell cell)
        {
            if (cell == null)
                return;
            int col = cell.GetCurrentCol();
            int row = cell.GetCurrentRow();
            // The value is read from the control rather than from the event args, so the library
            // gets whatever the cell holds after the change.
            StoreCellValue(Mform, cell, col, row, cell.GetCellString(col, row, cell.GetCurSheet()));
        }

        /// <summary>
        /// 把值写入单元格，并写入配置表中对应的变量
        /// </summary>
        private static void StoreCellValue(ZBMainForm Mform, AxCell cell, int col, int row, string value)
        {
            int sheet = cell.GetCurSheet();
            // The cell is always written, even when no file is recorded.
            cell.SetCellString(col, row, sheet, value);
            if (string.IsNullOrEmpty(cellfilepath))
                return;
            // The lookup matches file name, sheet, column and row, all as strings. More than one
            // record can map the same cell, and each mapped variable gets the value.
            MarkInfo[] infos = CellConfig.SearchRecord(Path.GetFileName(cellfilepath), sheet.ToString(), col.ToString(), row.ToString(), null, null, null, null, null, null, null);
            foreach (MarkInfo mi in infos)
            {
                if (string.IsNullOrEmpty(mi.variablename))
                    continue;
                Mform.datalib.AddToDictionary(mi.variablename, value, mi.valuetype);
                if (mi.badjustheight)
                    AdjustRowHeight(cell, row, sheet);
            }
        }

        private static void AdjustRowHeight(AxCell cell, int row, int sheet)
        {
            // Sets the row to the control's best height for its content on the given sheet.
            cell.SetRowHeight(1, cell.GetRowBestHeight(row), row, sheet);
        }
    }
}
