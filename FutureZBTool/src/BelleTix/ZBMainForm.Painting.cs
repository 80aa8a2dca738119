/*
 * Supplies the main form's painting and layout handlers. It copies the evaluation-method CELL
 * template into the project folder, draws the ribbon's status markers and the status bar's contact
 * strip with clickable icons, and repaints the header cells of the project tables.
 * SetToolHelperPosition places and refills the helper dialog beside the current table row, sharing
 * the _stepName, _stepFlag, _OpenFlag and _focusState fields across calls. The table scroll,
 * resize and move handlers call it directly, and SetCurrentSysStateToolPosition calls it for the
 * three table-based states. The benchmark-price section rebuilds the JZJJSFS dictionary entry
 * through saveJZJJSFS whenever the formula combo box changes or a related text box passes
 * validation. LoadTheme must run before RefreshColor, because RefreshColor writes into dicPanel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Text;


using AxCELL50Lib;

using ZTBCommonLib;

namespace BelleTix
{
    public partial class ZBMainForm : RibbonForm
    {
        #region 加载控制

        /// <summary>
        /// 评审办法对应的CEll加载
        /// </summary>
        public void LoadPBBFCellFile()
        {
            String bffilename = "";

            // PBBF values 0 and 1 take the file name from the datalib key store, 2 through 7 use
            // fixed names, and any other value leaves the name empty.
            if (zbinfo_obj.PBBF == 1)
            {
                bffilename = datalib.GetStringFromKey("综合评标办法CELL");
            }
            else if (zbinfo_obj.PBBF == 0)
            {
                bffilename = datalib.GetStringFromKey("经评审的最低评标办法CELL");
            }
            // This second if chain is separate from the first, but its values 2–7 never overlap 0
            // and 1, so at most one name is assigned.
            if (zbinfo_obj.PBBF == 2)
            {
                bffilename = "公开招标资格后审合理低价法.cll";
            }
            else if (zbinfo_obj.PBBF == 3)
            {
                bffilename = "公开招标资格后审经评审的最低投标价法.cll";
            }
            else if (zbinfo_obj.PBBF == 4)
            {
                bffilename = "公开招标资格后审综合评估法.cll";
            }
            else if (zbinfo_obj.PBBF == 5)
            {
                bffilename = "公开招标资格预审合理低价法.cll";
            }
            else if (zbinfo_obj.PBBF == 6)
            {
                bffilename = "公开招标资格预审经评审的最低投标价法.cll";
            }
            else if (zbinfo_obj.PBBF == 7)
            {
                bffilename = "公开招标资格预审综合评估法.cll";
            }

            // realpath is the per-project copy under SavePath, and tmpfilename is the template
            // under the 文字部分 folder next to the executable.
            string realpath = CurrentPjInfo.SavePath + "\\" + bffilename;
            string tmpfilename = exepath + "\\文字部分\\" + bffilename;

            // An existing project copy is never overwritten; only a missing one is filled from the
            // template, and a missing template is reported by message box instead of an exception.
            if (!File.Exists(realpath))
            {
                if (File.Exists(tmpfilename))
                {
                    File.Copy(tmpfilename, realpath);
                }
                else
                {
                    MessageBox.Show(tmpfilename + "不存在");
                }
            }

        }



        #endregion

        #region 功能区绘制

        /// <summary>
        /// 功能区-项目概况错误数及完成状态标记
        /// </summary>
        private void ribbon1_Paint(object sender, PaintEventArgs e)
        {
            // Only the project-info tab gets markers, and the first two branches return after
            // drawing, so at most one of the three markers appears per paint.
            if (ribbon1.ActiveTab == projectInfoTab)
            {
                // Drawing is gated on the panel's content X being positive; errorCount then
                // selects between the dot badge with the count and the done icon.
                if (xmgkPanel.ContentBounds.X > 0 && errorCount > 0)
                {
                    Image dotImage = Image.FromFile(FuncLib.LocalPath(exepath + "\\Picture\\圆点.png"));
                    e.Graphics.DrawImage(dotImage, xmgkPanel.ContentBounds.X + 30, xmgkPanel.ContentBounds.Y + 1, dotImage.Width, dotImage.Height);
                    int offset = 0;
                    // Shifts the count so it sits near the dot's centre: with a 20-pixel-wide dot,
                    // a single digit starts at offset 6 and two or more digits at offset 2, moving
                    // the wider text 4 pixels left.
                    if (errorCount > 9)
                    {
                        offset = dotImage.Width / 2 - 8;
                    }
                    else
                    {
                        offset = dotImage.Width / 2 - 4;
                    }
                    using (Font countFont = new Font("宋体", 10, System.Drawing.FontStyle.Bold))
                    {
                        e.Graphics.DrawString(errorCount.ToString(), countFont, Brushes.White, xmgkPanel.ContentBounds.X + 28 + offset, xmgkPanel.ContentBounds.Y + 3);
                    }
                    // The image is read from disk on every paint and released here, so no file
                    // stays open between paints.
                    dotImage.Dispose();
                    return;
                }
                if (xmgkPanel.ContentBounds.X > 0 && errorCount == 0)
                {
                    Image doneImage = Image.FromFile(FuncLib.LocalPath(exepath + "\\Picture\\已完成.png"));
                    e.Graphics.DrawImage(doneImage, xmgkPanel.ContentBounds.X + 30, xmgkPanel.ContentBounds.Y + 1, doneImage.Width, doneImage.Height);
                    doneImage.Dispose();
                    return;
                }
                // Reached only when the project panel's X is not positive or errorCount is
                // negative; the evaluation-method panel then gets the done icon if PBBF.CheckPBBF
                // accepts PBBFTable.
                if (pbbfPanel.ContentBounds.X > 0 && PBBF.CheckPBBF(this, PBBFTable))
                {
                    Image pbbfImage = Image.FromFile(FuncLib.LocalPath(exepath + "\\Picture\\已完成.png"));
                    e.Graphics.DrawImage(pbbfImage, pbbfPanel.ContentBounds.X + 30, pbbfPanel.ContentBounds.Y + 1, pbbfImage.Width, pbbfImage.Height);
                    pbbfImage.Dispose();
                }
            }
        }

        /// <summary>
        /// 加载功能区配色
        /// </summary>
        private void LoadTheme()
        {
            // Reads the renderer's live colour table; the member access after the as-cast requires
            // ribbon1 to use a RibbonProfessionalRenderer.
            RibbonProfesionalRendererColorTable colorTable = (ribbon1.Renderer as RibbonProfessionalRenderer).ColorTable;
            int partCount;

            // dicPanel is rebuilt from scratch, so each RibbonColorPart ends up with exactly one
            // swatch panel holding its current colour.
            dicPanel.Clear();

            // The loop casts each index from 0 to count-1 back to RibbonColorPart. This matches
            // the enum only while its members are numbered consecutively from zero.
            partCount = Enum.GetNames(typeof(RibbonColorPart)).Length;
            for (int k = 0; k < partCount; k++)
            {
                Panel colorPanel = new Panel();
                colorPanel.Height = 16;
                colorPanel.Width = 100;
                colorPanel.BorderStyle = BorderStyle.FixedSingle;
                colorPanel.BackColor = colorTable.GetColor((RibbonColorPart)k);
                dicPanel[(RibbonColorPart)k] = colorPanel;
            }

            // These overrides run after the swatches exist because RefreshColor writes into
            // dicPanel[rcp]. Each call also refreshes the ribbon, so the ribbon repaints four
            // times here.
            RefreshColor(RibbonColorPart.TabContentSouth, Color.FromArgb(228, 237, 248));
            RefreshColor(RibbonColorPart.TabContentNorth, Color.FromArgb(228, 237, 248));
            RefreshColor(RibbonColorPart.RibbonBackground, Color.FromArgb(237, 242, 248));
            RefreshColor(RibbonColorPart.TabBorder, Color.FromArgb(163, 173, 198));
        }

        /// <summary>
        /// Sets the renderer colour and its swatch together so the two stay in step, then repaints
        /// the ribbon. The lookup into dicPanel needs LoadTheme to have filled it first.
        /// </summary>
        private void RefreshColor(RibbonColorPart rcp, Color color)
        {
            ((RibbonProfessionalRenderer)ribbon1.Renderer).ColorTable.SetColor(rcp, color);
            dicPanel[rcp].BackColor = color;
            ribbon1.Refresh();
        }

        #endregion

        #region 主窗口状态栏信息

        /// <summary>
        /// 状态栏-客服电话信息
        /// </summary>
        private void statusStrip2_Paint(object sender, PaintEventArgs e)
        {
            string path = "";
            Rectangle box = statusStrip2.Bounds;
            // By default the message starts one third of the way across the strip.
            int x = box.Width / 3;



            Font new_font = new Font(this.Font.FontFamily, 10);

            // 使用的字体，设置的大小须适当小一点，否则字符串会超出绘图区域
            SizeF sizef = e.Graphics.MeasureString(MessageList[0], new_font);
            // The width is measured from MessageList[0]. When that text leaves more than a third
            // of the strip free, it is right-aligned with a 20-pixel margin. Example: a 900-pixel
            // strip and 300-pixel text gives 600 > 300, so x = 580. With 700-pixel text, 200 is
            // not above 300, so x stays at 300.
            if ((box.Width - sizef.Width) > box.Width / 3)
            {
                x = box.Width - (int)(sizef.Width) - 20;
            }




            // The rectangle runs from x to the right edge and is vertically centred on one line of
            // the font; DrawString wraps or clips text that does not fit inside it.
            Rectangle rect = new Rectangle(x, box.Height / 2 - new_font.Height / 2,
                                           box.Width - x,
                                           new_font.Height);




            e.Graphics.DrawString(ToolHelperMessageList[0], new_font, Brushes.Red, rect);
            new_font.Dispose();

            // Both icons use the same file. The first is placed two image widths plus 40 pixels
            // from the right edge, the second one width plus 20, so 77-pixel icons start at
            // Width-194 and Width-97, matching the hit boxes in the mouse handlers.
            path = exepath + "\\Picture\\qq.png";
            if (File.Exists(path))
            {
                Image image = Image.FromFile(FuncLib.LocalPath(path));
                e.Graphics.DrawImage(image, statusStrip2.Width - 40 - image.Width * 2, (statusStrip2.Height / 2) - 11, image.Width, image.Height);
                image.Dispose();
            }

            path = exepath + "\\Picture\\qq.png";
            if (File.Exists(path))
            {
                Image image2 = Image.FromFile(FuncLib.LocalPath(path));
                e.Graphics.DrawImage(image2, statusStrip2.Width - 20 - image2.Width, (statusStrip2.Height / 2) - 11, image2.Width, image2.Height);
                image2.Dispose();
            }


            // The phone icon sits at x = 15 and the contact text starts at x = 40, keeping both at
            // the left end, clear of the right-hand icons.
            path = exepath + "\\Picture\\24小时电话.gif";
            if (File.Exists(path))
            {
                Image image3 = Image.FromFile(FuncLib.LocalPath(path));
                e.Graphics.DrawImage(image3, 15, (statusStrip2.Height / 2) - 9, image3.Width, image3.Height);
                image3.Dispose();
            }

            using (Font phoneFont = new Font("宋体", 12, System.Drawing.FontStyle.Bold))
            {
                e.Graphics.DrawString("24小时联系电话：10000000001  10000000002  QQ:10000001   10000002", phoneFont, Brushes.Black, 40, statusStrip2.Height / 2 - 6);
            }

        }

        /// <summary>
        /// Hit boxes are rebuilt from the current strip size on every click and must track the
        /// offsets in statusStrip2_Paint. Icon one spans Width-194 to Width-117, then comes a
        /// 20-pixel gap, and icon two spans Width-97 to Width-20. Each box is 22 pixels tall around
        /// the middle.
        /// </summary>
        private void statusStrip2_MouseClick(object sender, MouseEventArgs e)
        {
            int width = statusStrip2.Width;
            int height = statusStrip2.Height;

            int image1x = width - 194;
            int image1y = height / 2 - 11;

            int image1toX = image1x + 77;
            int image1toY = image1y + 22;

            int image2x = image1toX + 20;
            int image2y = image1y;

            int image2toX = image2x + 77;
            int image2toY = image2y + 22;

            // The comparisons are strict, so a click exactly on a box's border pixel does not
            // count; the non-short-circuit & evaluates both sides.
            if (e.Location.X > image1x & e.Location.X < image1toX)
            {
                if (e.Location.Y > image1y & e.Location.Y < image1toY)
                {
                    // ShellExecute hands the URL to the shell with the open verb, which starts the
                    // system's default handler for it; the final 1 is the show-window flag for a
                    // normal window.
                    ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder("http://wpa.qq.com/msgrd?v=3&uin=10000001&site=qq&menu=yes"), new StringBuilder(""), new StringBuilder(""), 1);
                }
            }
            if (e.Location.X > image2x & e.Location.X < image2toX)
            {
                if (e.Location.Y > image2y & e.Location.Y < image2toY)
                {
                    ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder("http://wpa.qq.com/msgrd?v=3&uin=10000002&site=qq&menu=yes"), new StringBuilder(""), new StringBuilder(""), 1);
                }
            }

        }

        /// <summary>
        /// Uses the same rectangles as the click handler, so the hand cursor appears exactly where
        /// a click would open a chat.
        /// </summary>
        private void statusStrip2_MouseMove(object sender, MouseEventArgs e)
        {
            int width = statusStrip2.Width;
            int height = statusStrip2.Height;

            int image1x = width - 194;
            int image1y = height / 2 - 11;

            int image1toX = image1x + 77;
            int image1toY = image1y + 22;

            int image2x = image1toX + 20;
            int image2y = image1y;

            int image2toX = image2x + 77;
            int image2toY = image2y + 22;

            // The two X bands do not overlap, so the second icon is only tested when the pointer
            // is outside the first band.
            if (e.Location.X > image1x & e.Location.X < image1toX)
            {
                if (e.Location.Y > image1y & e.Location.Y < image1toY)
                {
                    statusStrip2.Cursor = Cursors.Hand;
                }
                else
                {
                    statusStrip2.Cursor = Cursors.Default;
                }
            }
            else if (e.Location.X > image2x & e.Location.X < image2toX)
            {
                if (e.Location.Y > image2y & e.Location.Y < image2toY)
                {

                    statusStrip2.Cursor = Cursors.Hand;
                }
                else
                {
                    statusStrip2.Cursor = Cursors.Default;
                }
            }
            else
            {
                statusStrip2.Cursor = Cursors.Default;
            }

        }


        #endregion

        #region 提示控件

        /// <summary>
        /// bShowAssistant is read as the helper's current visibility, and the click flips it by
        /// closing or opening the helper.
        /// </summary>
        private void ToolHelperButton_Click_1(object sender, EventArgs e)
        {
            if (bShowAssistant)
            {
                CloseToolHelper();
            }
            else
            {
                OpenToolHelper();
            }
        }

        #endregion

        #region 主窗口界面美化
        //重绘单元格背影色
        private void ZBinfoTable_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only CzcTable senders are custom-painted; anything else returns with Handled still
            // false, so the grid paints it normally.
            CzcTable.CzcTable dgv = sender as CzcTable.CzcTable;
            if (null == dgv)
            {
                return;
            }
            // shadedRowCount drives the alternating row colour, and it is reset whenever painting starts at
            // the top again. Each visible row-header paint advances it by one, so the striping
            // follows painting order rather than the row index.
            if (e.RowIndex <= 0)
            {
                shadedRowCount = 0;
            }


            // Column index -1 is the row-header column; only headers of visible rows get the
            // stripe and border.
            if (e.ColumnIndex == -1 && e.RowIndex >= 0 && ZBinfoTable.Rows[e.RowIndex].Visible == true)
            {
                // Row 0 always restarts the count, so the first row gets the blue stripe: visible
                // rows 0, 1, 2 get counts 0, 1, 2 and the colours blue, white, blue.
                if (e.RowIndex == 0)
                {
                    shadedRowCount = 0;
                }
                else
                {
                    shadedRowCount += 1;
                }
                Image image1 = ImListTable.Images[0];//加载工具本机状态小图标
                Image image2 = ImListTable.Images[1];//加载工具联网状态小图标

                // Calculate the location that the image should be drawn.
                RectangleF destRect = new RectangleF(e.CellBounds.X + (e.CellBounds.Width - image1.Width) / 2,
                                          e.CellBounds.Y + (e.CellBounds.Height - image1.Height) / 2,
                                          image1.Width,
                                          image1.Height);
                Color cwhite = Color.White;
                Color crow = Color.FromArgb(229, 242, 248);
                Color cback = e.CellStyle.BackColor;
                // Even counts get the light blue stripe and odd counts get white. Hidden rows are
                // skipped because only visible headers advance shadedRowCount.
                if (shadedRowCount % 2 == 0)
                {
                    cback = crow;
                }
                else
                {
                    cback = cwhite;
                }


                // The brushes and pen are disposed by the using blocks after each cell; the
                // 2-pixel pen draws the border over the fill.
                using (Brush gridbrush = new SolidBrush(dgv.GridColor),
                          backbrush = new SolidBrush(cback))
                {
                    using (Pen gridlinepen = new Pen(gridbrush, 2))
                    {
                        e.Graphics.FillRectangle(backbrush, e.CellBounds);

                        //Draw the lines
                        Point topRight = new Point(e.CellBounds.Left + e.CellBounds.Width,
                                                    e.CellBounds.Top);
                        Point bottomRight = new Point(e.CellBounds.Left + e.CellBounds.Width,
                                                   e.CellBounds.Top + e.CellBounds.Height);
                        Point bottomLeft = new Point(e.CellBounds.Left,
                                                   e.CellBounds.Top + e.CellBounds.Height);
                        Point topLeft = new Point(e.CellBounds.Left,
                                                    e.CellBounds.Top);
                        // DrawLines joins the points in order, drawing the right, bottom and left
                        // edges; no top edge is drawn for row-header cells.
                        Point[] lines = { topRight, bottomRight, bottomLeft, topLeft };
                        e.Graphics.DrawLines(gridlinepen, lines);

                        // This will prevent other classes from continuing to paint this cell.
                        e.Handled = true;
                    }
                }
            }

            // Row index -1 is the column-header row, painted with a background picture, centred
            // bold text and a full border.
            if (-1 == e.RowIndex)
            {
                using (Brush gridbrush = new SolidBrush(dgv.GridColor))
                {
                    using (Pen gridlinepen = new Pen(gridbrush, 2))
                    {
                        ImageAttributes ImgAtt = new ImageAttributes();



                        // TileFlipXY sets how pixels past the picture's edges are sampled while
                        // DrawImage stretches the whole picture into CellBounds.
                        ImgAtt.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                        Image imagev;
                        string path = exepath + "\\Picture\\gridcol.jpg";
                        // If the picture file is missing, the header simply gets no background
                        // image.
                        if (File.Exists(path))
                        {
                            imagev = Image.FromFile(FuncLib.LocalPath(path));
                            e.Graphics.DrawImage(imagev, e.CellBounds, 0, 0, imagev.Width, imagev.Height, System.Drawing.GraphicsUnit.Pixel, ImgAtt);
                            imagev.Dispose();
                        }
                        ImgAtt.Dispose();


                        // Header text is drawn only when the cell has a value; a null value leaves
                        // just the background and border.
                        if (e.Value != null)
                        {
                            using (Font f = new Font("宋体", 10, System.Drawing.FontStyle.Bold))
                            using (Brush textbrush = new SolidBrush(Color.FromArgb(5, 90, 120)))
                            using (StringFormat format = new StringFormat())
                            {
                                format.Alignment = StringAlignment.Center;
                                format.LineAlignment = StringAlignment.Center;

                                e.Graphics.DrawString(e.Value.ToString(), f, textbrush, e.CellBounds, format);
                            }
                        }

                        //Draw the lines
                        Point topRight = new Point(e.CellBounds.Left + e.CellBounds.Width,
                                                    e.CellBounds.Top);
                        Point bottomRight = new Point(e.CellBounds.Left + e.CellBounds.Width,
                                                   e.CellBounds.Top + e.CellBounds.Height);
                        Point bottomLeft = new Point(e.CellBounds.Left,
                                                   e.CellBounds.Top + e.CellBounds.Height);
                        Point[] lines = { topRight, bottomRight, bottomLeft };
                        // DrawRectangle outlines all four sides of the header cell with the grid
                        // colour.
                        e.Graphics.DrawRectangle(gridlinepen, e.CellBounds);

                        // Marks the header as fully painted so the grid skips its default drawing
                        // for it.
                        e.Handled = true;
                    }
                }
            }

            // On every cell paint, the loop scans every position within ZBinfoTable's row and
            // column counts. For each one that dgv.IsCaptionRow reports, dgv.GraphicsCaption draws
            // on the current Graphics. The work per painted cell therefore grows with rows times
            // columns.
            for (int i = 0; i < ZBinfoTable.Rows.Count; ++i)
            {
                for (int j = 0; j < ZBinfoTable.Columns.Count; ++j)
                {
                    if (dgv.IsCaptionRow(j, i))
                    {
                        dgv.GraphicsCaption(j, i, e.Graphics);
                    }
                }

            }


        }

        private void ZBMainForm_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Scrolling moves the current row on screen, so the helper is repositioned beside it.
        /// </summary>
        private void ZBinfoTable_Scroll(object sender, ScrollEventArgs e)
        {
            SetToolHelperPosition(sender);
        }

        //重绘项目信息表

        private void ZBinfoTable_Resize(object sender, EventArgs e)
        {
            // A row whose column-1 variable is ZBFile_fee is raised to 35 pixels once the first
            // column is narrower than 391 pixels. An IsWeiTuo row is raised the same way below 229
            // pixels. Heights are not lowered again when the column widens.
            for (int i = 0; i < ZBinfoTable.Rows.Count; ++i)
            {
                if (ZBinfoTable.Columns[0].Width < 391)
                {


                    if (ZBinfoTable.GetCellVariable(1, i) == "ZBFile_fee")
                    {
                        ZBinfoTable.Rows[i].Height = 35;
                    }
                }
                if (ZBinfoTable.Columns[0].Width < 229)
                {
                    if (ZBinfoTable.GetCellVariable(1, i) == "IsWeiTuo")
                    {
                        ZBinfoTable.Rows[i].Height = 35;
                    }
                }
            }
            SetToolHelperPosition(sender);
        }

        /// <summary>
        /// Returns early, leaving the helper unchanged, when there is no current cell, when column
        /// 1 of the current row has no variable name, or when _stepFlag is false. _stepName is
        /// updated before the flag check either way.
        /// </summary>
        private void SetToolHelperPosition(Object sender)
        {
            CzcTable.CzcTable currentTable = sender as CzcTable.CzcTable;

            if (currentTable.CurrentCell == null)
            {
                return;
            }



            int col = currentTable.CurrentCell.ColumnIndex;

            int row = currentTable.CurrentCell.RowIndex;




            _stepName = currentTable.GetCellVariable(1, row);
            if (string.IsNullOrEmpty(_stepName))
            {
                return;
            }
            if (false == _stepFlag)
            {
                return;
            }



            // GetRowDisplayRectangle returns an empty rectangle for a row that is not displayed,
            // so a Y of 0 is taken as the current row being off screen.
            Rectangle currentRowRec = currentTable.GetRowDisplayRectangle(row, false);
            Rectangle currentColRec = currentTable.GetColumnDisplayRectangle(1, false);


            // While the row is off screen, the helper closes and _OpenFlag is armed. The next call
            // with the row visible reopens it once and clears the flag, so OpenToolHelper is not
            // repeated on every scroll step.
            if (currentRowRec.Y == 0)
            {
                CloseToolHelper();
                _stepFlag = true;
                _OpenFlag = true;
            }
            else if (currentRowRec.Y != 0 && _OpenFlag == true)
            {
                _OpenFlag = false;
                OpenToolHelper();
            }


            // The dialog's vertical offset is the row's Y plus the ribbon height, less one row
            // height. Example: a row at Y 120 with a 140-pixel ribbon and 25-pixel rows gives y =
            // 235.
            int y = currentRowRec.Y + ribbon1.Height - currentTable.Rows[row].Height;
            // On ZGPSTable, when cell (1,1) reads 后审, the dialog moves down by one row height plus
            // 5, giving 265 in the example above.
            if (currentTable == ZGPSTable && currentTable.GetCellString(1, 1) == "后审")
            {
                y = y + currentTable.Rows[row].Height + 5;
            }



            // The helper's X is toolSubWidth pixels left of column 1's right edge, offset by the
            // form's Location so the position is in screen terms.
            SetDlgPosition(Location.X + currentColRec.X + currentColRec.Width - toolSubWidth, Location.Y + y);
            DisplayToolHelperInfo(node, xmlPath, false);

            // For the BiaoDuanMC row in the XMGK state, the row image is index 0 while that cell
            // is empty and index 1 once it has text.
            if (State_obj.CurrentState == SysState.XMGK & _stepName == "BiaoDuanMC")
            {
                if (ZBinfoTable.GetCellString("BiaoDuanMC") == "")
                {
                    ZBinfoTable.SetRowImage(row, 0);
                }
                else
                {
                    ZBinfoTable.SetRowImage(row, 1);
                }
            }

            // _focusState suppresses the refocus for one call only, because it is cleared right
            // afterwards.
            if (_focusState == false)
            {
                currentTable.Focus();
            }
            _focusState = false;
        }

        /// <summary>
        /// Moving the table moves its rows, so the helper is placed again beside the current one.
        /// </summary>
        private void ZBinfoTable_LocationChanged(object sender, EventArgs e)
        {
            SetToolHelperPosition(sender);
        }
        //ZBMainForm窗口位置变化
        private void ZBMainForm_LocationChanged(object sender, EventArgs e)
        {

            SetCurrentSysStateToolPosition();
        }

        /// <summary>
        /// Picks the table that belongs to the current state and repositions the helper beside it.
        /// States without a table only refresh the helper's text, passing true as the last
        /// argument, while OPENING, CLOSED and any other state leave the helper alone.
        /// </summary>
        private void SetCurrentSysStateToolPosition()
        {
            switch (State_obj.CurrentState)
            {
                case SysState.XMGK://项目概况
                    {
                        SetToolHelperPosition(ZBinfoTable);
                        break;
                    }
                case SysState.PBBF://评标办法
                    {
                        SetToolHelperPosition(PBBFTable);
                        break;
                    }
                case SysState.ZGSC://资格审查
                    {
                        SetToolHelperPosition(ZGPSTable);
                        break;
                    }
                case SysState.JJB://经济标
                case SysState.KZJ://拦标价
                case SysState.ZBFL://废标处理
                case SysState.TUZHI://图纸检查
                case SysState.BIAOSHU://标书查看
                case SysState.CNS://成功投标人
                case SysState.WTS://否决投标
                case SysState.DY://打印
                case SysState.CHECK://检查
                case SysState.SIGN://标书验证
                case SysState.MAKE://制作
                case SysState.UPLOADZBFILE://上传招标文件
                    {
                        DisplayToolHelperInfo(node, xmlPath, true);
                        break;
                    }
                case SysState.OPENING:
                    break;
                case SysState.CLOSED:
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region 项目信息控制

        /// <summary>
        /// Passes every cell click on to the table's CzcTable_RowHeaderMouseClick with the same
        /// sender and arguments.
        /// </summary>
        private void ZBinfoTable_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            CzcTable.CzcTable currentTable = sender as CzcTable.CzcTable;
            if (currentTable != null)
            {
                currentTable.CzcTable_RowHeaderMouseClick(sender, e);
            }
        }

        #endregion

        #region 主窗口事件函数

        private void ribbon1_ActiveTabChanged(object sender, EventArgs e)
        {
            ChangeRibbonPanelHeight();
        }

        private void ChangeRibbonPanelHeight()
        {
        }



        #endregion

        #region 技术标相关函数

        /// <summary>
        /// 填写表格后动态在最后一行增加空行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SGGLCell_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Appends a row only when Down is pressed on the last row and that row's cell at
            // column 1 has non-blank text, so an empty last row stops the table from growing.
            AxCell rootCell = sender as AxCell;
            if (e.KeyCode == Keys.Down)
            {
                // GetRows(0) - 1 is the last row index, so the text check always reads the bottom
                // row rather than the current one.
                string fillCell = rootCell.GetCellString2(1, rootCell.GetRows(0) - 1, 0);
                if (rootCell.GetCurrentRow() == rootCell.GetRows(0) - 1 && fillCell.Trim().Length != 0)
                {
                    InsertRow(rootCell);
                }
            }
        }

        #endregion
        /// <summary>
        /// 重绘长的单元格，在绘制完毕后无法编辑，通过这句话撤销绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZHCell_SelChanged(object sender, _DCell2000Events_SelChangedEvent e)
        {
            // When the selection leaves a row, that row (e.oldrow) is reset to the height
            // GetRowBestHeight reports for it.
            AxCell rootCell = sender as AxCell;
            if (rootCell != null)
            {
                rootCell.SetRowHeight(1, rootCell.GetRowBestHeight(e.oldrow), e.oldrow, 0);
            }
        }

        #region 二次开发标签页信息控制
        /// <summary>
        /// 用户点击另一个checkbox引起的未点击的checkbox选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_YxTbr_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the two checkboxes opposite: whichever one raised the event, the other is set
            // to its negation.
            CheckBox chk = sender as CheckBox;
            if (chk != null && chk == checkBox_YxTbr)
            {
                checkBox_AllTbr.Checked = !chk.Checked;
            }
            else
            {
                checkBox_YxTbr.Checked = !chk.Checked;
            }
            // After syncing, checkBox_AllTbr decides which phrase the three text boxes and both
            // dictionary keys carry. Replace only swaps occurrences already present, so text
            // without the phrase is unchanged.
            if (checkBox_AllTbr.Checked == true)
            {
                textBox1.Text = textBox1.Text.Replace("有效投标人", "所有投标人");
                textBox2.Text = textBox2.Text.Replace("有效投标人", "所有投标人");
                textBox3.Text = textBox3.Text.Replace("有效投标人", "所有投标人");

                datalib.AddToDictionary("zdkzjpsff1", "所有投标人", "string");//向字典里面添加或者更换元素
                datalib.AddToDictionary("zdkzjpsff2", "所有投标人", "string");//向字典里面添加或者更换元素
            }
            else
            {
                textBox1.Text = textBox1.Text.Replace("所有投标人", "有效投标人");
                textBox2.Text = textBox2.Text.Replace("所有投标人", "有效投标人");
                textBox3.Text = textBox3.Text.Replace("所有投标人", "有效投标人");

                datalib.AddToDictionary("zdkzjpsff1", "有效投标人", "string");//向字典里面添加或者更换元素
                datalib.AddToDictionary("zdkzjpsff2", "有效投标人", "string");//向字典里面添加或者更换元素
            }
        }
        #endregion

        #region 基准价信息显示
        /// <summary>
        /// 第二套公式的选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbb_jzjSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change of formula set rebuilds the layout and, where it applies, the stored
            // JZJJSFS text.
            saveJZJJSFS();

        }

        /// <summary>点击基准价计算方式
        /// 保存相关信息到基准价中
        /// </summary>
        public void saveJZJJSFS()
        {
            // The correction sentence comes from whichever of the three radio buttons is checked;
            // with none checked it stays empty.
            string correctionText = "";
            if (radio_fs1.Checked)
            {
                correctionText = "基准价修正方式：采用该方式的,评标基准价不因招投标当事人质疑、投诉、复议以及其它任何情形而改变其基准价的计算。";
            }
            else if (radio_fs2.Checked)
            {
                correctionText = "基准价修正方式：采用该方式的,评标结束后,除确认存在评委评审和计算错误外,方法一和方法二的评标基准价不因招投标当事人质疑、投诉、复议以及其它任何情形而改变。";

            }
            else if (radio_fs3.Checked)
            {
                correctionText = "基准价修正方式：采用该方式的,评标结束后,除确认存在计算错误外,方法一和方法二的评标基准价不因招投标当事人质疑、投诉、复议以及其它任何情形而改变。";
            }

            string ff1Text = "";
            string ff2Text = "";
            string ff3Text = "";
            string ff4Text = "";
            string heading = "评标基准价计算与修正方式：\r\n";
            string drawText = "在投标文件开启(解密)前由投标人代表随机抽取确定上述方法之一作为投标报价的评审标准。\r\n";
            // Index 0 with PBBF 1, 2, 4, 5 or 7 shows the method panels and stores the text. Any
            // other PBBF leaves both the layout and the dictionary unchanged.
            if (cbb_jzjSelect.SelectedIndex == 0)
            {
                if (zbinfo_obj.PBBF == 1 || zbinfo_obj.PBBF == 2 || zbinfo_obj.PBBF == 4 || zbinfo_obj.PBBF == 5 || zbinfo_obj.PBBF == 7)
                {
                    // Clears panel8 first so the panels are added back to an empty set on each
                    // call.
                    RemovePanel();
                    ff1Text = label76.Text;
                    ff2Text = label65.Text;
                    ff3Text = label58.Text;
                    ff4Text = label7.Text;
                    // The selection is reset to the first three methods on every call, replacing
                    // any earlier checkbox choice.
                    checkBox_ff1.Checked = true;
                    checkBox_ff2.Checked = true;
                    checkBox_ff3.Checked = true;
                    checkBox_ff4.Checked = false;
                    // The panels are added in this order, which fixes their order within
                    // panel8.Controls.
                    panel8.Controls.Add(panel_ff3);
                    panel8.Controls.Add(panel_ff2);
                    panel8.Controls.Add(panel_ff1);
                    panel8.Controls.Add(panel9);

                    panel_ff3.Visible = true;
                    panel_ff2.Visible = true;
                    panel_ff1.Visible = true;
                    panel9.Visible = true;
                    panel_selcetallff.Visible = true;
                    checkBox_ff4.Visible = true;

                    // Because ff1–ff3 are forced on and ff4 off just above, chosenText ends up
                    // holding the three label texts, each followed by CRLF.
                    List<CheckBox> checkboxlist = new List<CheckBox>() { checkBox_ff1, checkBox_ff2, checkBox_ff3, checkBox_ff4 };
                    List<string> stringlist = new List<string>() { ff1Text, ff2Text, ff3Text, ff4Text };

                    string chosenText = "";
                    // Each checked box adds its matching label text in order.
                    for (int i = 0; i < checkboxlist.Count; i++)
                    {
                        if (checkboxlist[i].Checked)
                        {
                            chosenText = chosenText + stringlist[i] + "\r\n";
                        }

                    }




                    // The stored text is the heading, then the chosen method lines, then the draw
                    // rule, then the correction sentence.
                    datalib.AddToDictionary("JZJJSFS", heading + chosenText + drawText + correctionText, "string");//向字典里面添加或者更换元素
                }
            }
            else
            {
                // The other formula set swaps in panel_ff5 with panel9 and hides the select-all
                // panel, but writes nothing to the dictionary.
                if (zbinfo_obj.PBBF == 1 || zbinfo_obj.PBBF == 2 || zbinfo_obj.PBBF == 4 || zbinfo_obj.PBBF == 5 || zbinfo_obj.PBBF == 7)
                {

                    RemovePanel();
                    panel_selcetallff.Visible = false;
                    panel8.Controls.Add(panel_ff5);
                    panel8.Controls.Add(panel9);
                    panel_ff5.Visible = true;

                }
            }

        }

        /// <summary>
        /// Takes every method panel out of panel8; the explicit calls below also take out
        /// panel_ff6, panel9 and panelfs, and removing a control that is not a child has no effect.
        /// </summary>
        private void RemovePanel()
        {
            List<Panel> panellist = new List<Panel>() { panel_ff1, panel_ff2, panel_ff3, panel_ff4, panel_ff5, panel6 };
            for (int i = 0; i < panellist.Count; i++)
            {
                if (panel8.Contains(panellist[i]))
                {
                    panel8.Controls.Remove(panellist[i]);
                }
            }

            panel8.Controls.Remove(panel_ff6);

            panel8.Controls.Remove(panel_ff5);
            panel8.Controls.Remove(panel_ff3);
            panel8.Controls.Remove(panel_ff2);
            panel8.Controls.Remove(panel_ff1);
            panel8.Controls.Remove(panel9);
            panel8.Controls.Remove(panelfs);
        }
        /// <summary>
        /// 基准价的四种计算方式，根据用户的选择，显示或者不显示哪一块内容
        /// </summary>
        /// <param name="i"></param>
        public void CheckboxVisable(int i)
        {
            // Checkbox k controls panel k. With i equal to 3 the fourth checkbox is dropped, so
            // panel_ff4 keeps its visibility; any other i updates all four panels.
            List<CheckBox> checkboxlist = new List<CheckBox>() { checkBox_ff1, checkBox_ff2, checkBox_ff3, checkBox_ff4 };
            List<Panel> panellist = new List<Panel>() { panel_ff1, panel_ff2, panel_ff3, panel_ff4 };

            if (i == 3)
            {
                checkboxlist.Remove(checkboxlist[3]);
            }
            for (int k = 0; k < checkboxlist.Count; k++)
            {
                panellist[k].Visible = checkboxlist[k].Checked;
            }
        }
        #endregion
        #region 设置基准价计算方法一界面的数据响应事件
        /// <summary>
        /// 判断正负偏离扣分标准的有效性
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private bool ValidateTxtValue(TextBox txt)
        {
            // Any parse failure, including empty text, lands in the catch and returns false.
            try
            {
                Convert.ToDouble(txt.Text);
                // Editing either ratio box re-checks the pair. With txt_pcl3 at 4, txt_pcl2 must
                // be at least 6, so 5.9 is rejected.
                if (txt == txt_pcl2 || txt == txt_pcl3)
                {
                    double pcl2 = Convert.ToDouble(txt_pcl2.Text);
                    double pcl3 = Convert.ToDouble(txt_pcl3.Text);
                    //正偏离扣分标准不能低于负偏离扣分标准的1.5倍
                    if (!(pcl2 >= pcl3 * 1.5))
                    {
                        return false;
                    }

                }

            }
            catch { return false; }
            return true;

        }


        /// <summary>
        /// 用户填写各个相关选项后，在字典里面更换响应的字典键值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_ff1_num1_TextChanged(object sender, EventArgs e)
        {
            // Invalid input is skipped here, so the dictionary keeps the last value that passed
            // until the text is valid again.
            TextBox txt = sender as TextBox;
            if (!ValidateTxtValue(txt))
            {
                return;
            }
            // Each box maps to its own dictionary key; any other sender stores nothing but still
            // rebuilds JZJJSFS.
            if (txt == txt_pcl2)
            {
                datalib.AddToDictionary("PCL2", txt.Text, "string");//向字典里面添加或者更换元素

            }
            else if (txt == txt_pcl3)
            {
                datalib.AddToDictionary("PCL3", txt.Text, "string");//向字典里面添加或者更换元素

            }
            else if (txt == TB42)
            {
                datalib.AddToDictionary("PCL1", txt.Text, "string");//向字典里面添加或者更换元素
            }
            else if (txt == txt_gssm)
            {
                datalib.AddToDictionary("gssm", txt.Text, "string");//向字典里面添加或者更换元素
            }
            saveJZJJSFS();
        }

        /// <summary>
        /// 检查K2的值在有效范围以内
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_ff2_K2_Validating(object sender, CancelEventArgs e)
        {
            TextBox txt = sender as TextBox;

            try
            {
                // Convert.ToInt32 throws on decimals and empty text, and the catch reports that
                // the same way as an out-of-range value; 84 and 100 themselves pass.
                int k2 = Convert.ToInt32(txt.Text);
                if (k2 < 84 || k2 > 100)
                {
                    MessageBox.Show("填写标准设定为84%—100%，请填写该区间的整数值。");
                    // Setting e.Cancel keeps focus in the box until a value in range is entered.
                    e.Cancel = true;
                }
            }
            catch
            {
                MessageBox.Show("填写标准设定为84%—100%，请填写该区间的整数值。");
                e.Cancel = true;
            }

        }

        /// <summary>
        /// When both values parse but the ratio fails, only a message is shown and focus may leave.
        /// When either value fails to parse, validation is also cancelled.
        /// </summary>
        private void txt_pcl2_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double positiveDeduction = Convert.ToDouble(txt_pcl2.Text);
                double negativeDeduction = Convert.ToDouble(txt_pcl3.Text);
                if (!(positiveDeduction >= negativeDeduction * 1.5))
                {
                    MessageBox.Show("正偏离扣分标准不能低于负偏离扣分标准的1.5倍!");
                }
            }
            catch
            {
                MessageBox.Show("正偏离扣分标准不能低于负偏离扣分标准的1.5倍!");
                e.Cancel = true;
            }
        }

        #endregion

        #region 设置拦标价清单数据来源
        private void HLXTable5_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

        }
        #endregion

        #region 设置基准价表格中的checkbox的个数只能为两个
        /// <summary>
        /// 设置选择基准价计算方法的数量只能为两个,当选择的方法不是两个的时候，是无法进入下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_ff2_CheckedChanged(object sender, EventArgs e)
        {
            // Each branch re-checks the count first. A refused uncheck is undone by setting
            // Checked back to true, which raises CheckedChanged again for the checked state.
            CheckBox checkBox = sender as CheckBox;
            if (checkBox == checkBox_ff1)
            {
                if (!validateChechBoxCount(checkBox))
                {
                    checkBox.Checked = true;
                    return;
                }
                panel_ff1.Visible = checkBox.Checked;
            }
            else if (checkBox == checkBox_ff2)
            {
                if (!validateChechBoxCount(checkBox))
                {
                    checkBox.Checked = true;
                    return;
                }
                panel_ff2.Visible = checkBox.Checked;
            }
            else if (checkBox == checkBox_ff3)
            {
                if (!validateChechBoxCount(checkBox))
                {
                    checkBox.Checked = true;
                    return;
                }
                panel_ff3.Visible = checkBox.Checked;
            }
            else if (checkBox == checkBox_ff4)
            {
                if (!validateChechBoxCount(checkBox))
                {
                    checkBox.Checked = true;
                    return;
                }
                panel_ff4.Visible = checkBox.Checked;
            }

        }


        /// <summary>
        /// 判断基准价计算方式前的checkbox选择只能为两个
        /// </summary>
        /// <param name="curcheckbox"></param>
        /// <returns></returns>
        private bool validateChechBoxCount(CheckBox curcheckbox)
        {
            // Counts the boxes that stay checked. Unchecking succeeds only if at least two others
            // remain checked, and checking succeeds only if it brings the total to at least two.
            // Example: with ff1 and ff2 checked, unchecking ff2 would leave one, so it returns
            // false.
            List<CheckBox> list = new List<CheckBox>() { checkBox_ff1, checkBox_ff2, checkBox_ff3, checkBox_ff4 };
            if (!curcheckbox.Checked)
            {
                list.Remove(curcheckbox);
            }
            int ii = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Checked)
                {
                    ii++;
                }

            }
            if (ii >= 2)
            {

                return true;
            }
            return false;
        }
        #endregion
    }
}
