/*
 * Loads a configuration table from a Cell control into a shared static dictionary of MarkInfo
 * records and lets callers filter those records by any combination of fields.
 * ReadCllInfoToclldictionary must run first: it clears and refills clldictionary, which
 * SearchRecord then scans without changing it. Each table row becomes one record keyed by word
 * name plus mark name, with its sheet, column and row stored as integers.
 */
using System;
using System.Collections.Generic;
using AxCELL50Lib;
using System.Windows.Forms;
namespace BelleTix
{
    public class CellConfig
    {
        /// <summary>
        /// Keyed by wordname concatenated with markname, so "ab"+"c" and "a"+"bc" share one key;
        /// refilled only by ReadCllInfoToclldictionary.
        /// </summary>
        public static Dictionary<string/*标记键值*/, MarkInfo/*对应的记录*/> clldictionary = new Dictionary<string, MarkInfo>();
        /// <summary>
        /// 读取PZ.cell中的内容入数据结构
        /// </summary>
        /// <param name="PZCell">包含XMLPZ文档的cell</param>
        public static void ReadCllInfoToclldictionary(AxCell PZCell)
        {
            clldictionary.Clear();//清空内容，重新读取
            // Row 0 of sheet 0 is skipped, presumably as a header; columns 1 to 14 of each later
            // row map to one MarkInfo field each.
            for (int i = 1; i < PZCell.GetRows(0); i++)
            {
                String cllname = PZCell.GetCellString2(1, i, 0);
                cllname = cllname.Trim();
                // Rows with an empty first column add no record, even if other columns are filled.
                if (cllname == "") continue;//跳过空行

                String cellindex = PZCell.GetCellString2(2, i, 0);
                cellindex = cellindex.Trim();
                String col = PZCell.GetCellString2(3, i, 0);
                col = col.Trim();
                // A single letter maps to its alphabet position, e.g. "C" gives 'C'-'A'+1 = 3; a
                // purely numeric column passes through unchanged.
                if (col.Length == 1 && !char.IsDigit(col[0]))
                {
                    int x = col[0] - 'A' + 1;
                    col = x.ToString();
                }
                else if (col.Length == 2 && !char.IsDigit(col[1]))
                {
                    // For two letters only the second letter is read and 26 is added, e.g. "AB"
                    // gives 2+26 = 28.
                    col = (col[1] - 'A' + 1 + 26).ToString();
                }//加载时把列从字母统一变到数字
                String row = PZCell.GetCellString2(4, i, 0);
                row = row.Trim();
                String wordname = PZCell.GetCellString2(5, i, 0);
                wordname = wordname.Trim();
                String markname = PZCell.GetCellString2(6, i, 0);
                markname = markname.Trim();
                String variablename = PZCell.GetCellString2(7, i, 0);
                variablename = variablename.Trim();
                String nodename = PZCell.GetCellString2(8, i, 0);
                nodename = nodename.Trim();
                String valuetype = PZCell.GetCellString2(9, i, 0);
                valuetype = valuetype.Trim();
                String tooltip = PZCell.GetCellString2(10, i, 0);
                tooltip = tooltip.Trim();
                String  badjustheight = PZCell.GetCellString2(11, i, 0);
                badjustheight = badjustheight.Trim();
                String  nullable = PZCell.GetCellString2(12, i, 0);
                nullable = nullable.Trim();
                string groupname = PZCell.GetCellString2(13, i, 0);
                groupname = groupname.Trim();
                string bindvariable = PZCell.GetCellString2(14, i, 0);
                bindvariable = bindvariable.Trim();

                MarkInfo mi = new MarkInfo();
                mi.cllname = cllname;
                try
                {
                    // If any of these three conversions fails, a message box shows the word, mark
                    // and row number, the remaining ones are skipped and the record is still
                    // added.
                    mi.cellindex = Convert.ToInt32(cellindex);
                    mi.col = Convert.ToInt32(col);
                    mi.row = Convert.ToInt32(row);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(wordname + ":" + markname+ ex.Message + "----------" + i.ToString());
                }
                
                mi.wordname = wordname;
                mi.markname = markname;
                mi.variablename = variablename;
                mi.nodename = nodename;
                mi.valuetype = valuetype;
                mi.tooltip = tooltip;
                mi.groupname = groupname;
                mi.bindvariable = bindvariable;
                if (badjustheight == "1") mi.badjustheight = true;
                else mi.badjustheight = false;
                // The table stores the opposite sense here: "1" means the value may not be empty,
                // while any other text, including empty, allows it.
                if (nullable == "1") mi.nullable = false;
                else mi.nullable = true;
                try
                {
                    // A duplicate key makes Add throw; the message names the row and the earlier
                    // record stays in the dictionary.
                    clldictionary.Add(mi.wordname + mi.markname, mi);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("加载配置文件cell时遇到非法行" + i.ToString() + "," + mi.markname + ":" + mi.nodename + ex.Message);
                }
            }
            
           
        }
        /// <summary>
        /// 查找数据库中符合条件的记录
        /// </summary>
        /// <param name="cllname"></param>
        /// <param name="cellindex"></param>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <param name="wordname"></param>
        /// <param name="markname"></param>
        /// <param name="variablename"></param>
        /// <param name="nodename"></param>
        /// <param name="valuetype"></param>
        /// <param name="tooltip"></param>
        /// <returns></returns>
        public static MarkInfo[] SearchRecord(string cllname, string cellindex,
              string col, string row, string wordname, string markname, string variablename,
              string nodename, string valuetype, string tooltip, string groupname)
        {
            // Sized for the worst case of every record matching, then copied into an exact-length
            // array below.
            MarkInfo[] res = new MarkInfo[clldictionary.Count];
            int resindex = 0;
            foreach (MarkInfo mi in clldictionary.Values)
            {
                // A null argument means that field is not filtered; an empty string still has to
                // match exactly.
                if (cllname != null && cllname != mi.cllname) continue;
                // Integer fields are compared as strings, so "03" does not match a stored 3.
                if (cellindex != null && cellindex != mi.cellindex.ToString()) continue;
                if (col != null && col != mi.col.ToString()) continue;
                if (row != null && row != mi.row.ToString()) continue;
                if (wordname != null && wordname != mi.wordname) continue;
                if (markname != null && markname != mi.markname) continue;
                if (variablename != null && variablename != mi.variablename) continue;
                if (nodename != null && nodename != mi.nodename) continue;
                if (valuetype != null && valuetype != mi.valuetype) continue;
                if (tooltip != null && tooltip != mi.tooltip) continue;
                if (groupname != null && groupname != mi.groupname) continue;
                res[resindex++] = mi;
            }
            MarkInfo[] result = new MarkInfo[resindex];
            for (int i = 0; i < resindex; i++)
            {
                result[i] = res[i];
            }
            return (result);
        }
    }
}
