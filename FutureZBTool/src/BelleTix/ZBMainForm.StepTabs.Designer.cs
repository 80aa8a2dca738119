using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using LCFileBrowser;
using AxCELL50Lib;

namespace BelleTix
{
	/// <summary>
	/// Description of MainForm.
	/// </summary>
	public partial class ZBMainForm:System.Windows.Forms.RibbonForm{
		#region
		private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZBMainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            // 
            // TBGCRT
            // 
            this.TBGCRT.Location = new System.Drawing.Point(24, 21);
            this.TBGCRT.Name = "TBGCRT";
            this.TBGCRT.Size = new System.Drawing.Size(658, 27);
            this.TBGCRT.TabIndex = 1;
            this.TBGCRT.Text = "您可以导入已经编写好的word文件作为工程量清单的编写说明，也可以使用模板。";
            // 
            // ZiNiHeTongTB
            // 
            this.ZiNiHeTongTB.Controls.Add(this.HTRT);
            this.ZiNiHeTongTB.Location = new System.Drawing.Point(4, 24);
            this.ZiNiHeTongTB.Name = "ZiNiHeTongTB";
            this.ZiNiHeTongTB.Size = new System.Drawing.Size(947, 515);
            this.ZiNiHeTongTB.TabIndex = 11;
            this.ZiNiHeTongTB.Text = "第三章 自拟合同";
            this.ZiNiHeTongTB.UseVisualStyleBackColor = true;
            // 
            // HTRT
            // 
            this.HTRT.BackColor = System.Drawing.SystemColors.Control;
            this.HTRT.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.HTRT.Location = new System.Drawing.Point(3, 21);
            this.HTRT.Name = "HTRT";
            this.HTRT.Size = new System.Drawing.Size(679, 41);
            this.HTRT.TabIndex = 3;
            this.HTRT.Text = "您可以导入已经编写好的word文件作为合同，也可以使用模板,具体在左面的目录的\n合同节点右键添加自拟合同";
            // 
            // WordTB
            // 
            this.WordTB.Controls.Add(this.BiaoShuWordPanel);
            this.WordTB.Location = new System.Drawing.Point(4, 24);
            this.WordTB.Name = "WordTB";
            this.WordTB.Size = new System.Drawing.Size(947, 515);
            this.WordTB.TabIndex = 12;
            this.WordTB.Text = "wordtb";
            this.WordTB.UseVisualStyleBackColor = true;
            // 
            // BiaoShuWordPanel
            // 
            this.BiaoShuWordPanel.Controls.Add(this.ImportWordFileBtn);
            this.BiaoShuWordPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BiaoShuWordPanel.Location = new System.Drawing.Point(0, 0);
            this.BiaoShuWordPanel.Name = "BiaoShuWordPanel";
            this.BiaoShuWordPanel.Size = new System.Drawing.Size(947, 515);
            this.BiaoShuWordPanel.TabIndex = 0;
            // 
            // ImportWordFileBtn
            // 
            this.ImportWordFileBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImportWordFileBtn.Location = new System.Drawing.Point(849, 12);
            this.ImportWordFileBtn.Name = "ImportWordFileBtn";
            this.ImportWordFileBtn.Size = new System.Drawing.Size(85, 23);
            this.ImportWordFileBtn.TabIndex = 1;
            this.ImportWordFileBtn.Text = "导入word文件";
            this.ImportWordFileBtn.UseVisualStyleBackColor = false;
            this.ImportWordFileBtn.Click += new System.EventHandler(this.ImportWordFileBtn_Click);
            // 
            // NPDFTB
            // 
            this.NPDFTB.BackColor = System.Drawing.Color.Transparent;
            this.NPDFTB.Location = new System.Drawing.Point(4, 24);
            this.NPDFTB.Name = "NPDFTB";
            this.NPDFTB.Size = new System.Drawing.Size(947, 515);
            this.NPDFTB.TabIndex = 13;
            this.NPDFTB.Text = "PDF阅读器";
            this.NPDFTB.UseVisualStyleBackColor = true;
            // 
            // NBiaoShuCAD
            // 
            this.NBiaoShuCAD.Location = new System.Drawing.Point(4, 24);
            this.NBiaoShuCAD.Name = "NBiaoShuCAD";
            this.NBiaoShuCAD.Size = new System.Drawing.Size(947, 515);
            this.NBiaoShuCAD.TabIndex = 14;
            this.NBiaoShuCAD.Text = "CAD";
            this.NBiaoShuCAD.UseVisualStyleBackColor = true;
            // 
            // DefaultTB
            // 
            this.DefaultTB.BackColor = System.Drawing.Color.Transparent;
            this.DefaultTB.Controls.Add(this.PZCell);
            this.DefaultTB.Controls.Add(this.AddWordBt);
            this.DefaultTB.Controls.Add(this.SMRT);
            this.DefaultTB.Location = new System.Drawing.Point(4, 24);
            this.DefaultTB.Name = "DefaultTB";
            this.DefaultTB.Size = new System.Drawing.Size(947, 515);
            this.DefaultTB.TabIndex = 15;
            this.DefaultTB.Text = "说明";
            this.DefaultTB.UseVisualStyleBackColor = true;
            // 
            // PZCell
            // 
            this.PZCell.Enabled = true;
            this.PZCell.Location = new System.Drawing.Point(68, 88);
            this.PZCell.Name = "PZCell";
            this.PZCell.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("PZCell.OcxState")));
            this.PZCell.Size = new System.Drawing.Size(596, 506);
            this.PZCell.TabIndex = 4;
            this.PZCell.Visible = false;
            // 
            // AddWordBt
            // 
            this.AddWordBt.Location = new System.Drawing.Point(3, 3);
            this.AddWordBt.Name = "AddWordBt";
            this.AddWordBt.Size = new System.Drawing.Size(86, 28);
            this.AddWordBt.TabIndex = 3;
            this.AddWordBt.Text = "导入word文件";
            this.AddWordBt.UseVisualStyleBackColor = true;
            // 
            // SMRT
            // 
            this.SMRT.BackColor = System.Drawing.SystemColors.Control;
            this.SMRT.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SMRT.Location = new System.Drawing.Point(3, 37);
            this.SMRT.Name = "SMRT";
            this.SMRT.ReadOnly = true;
            this.SMRT.Size = new System.Drawing.Size(86, 420);
            this.SMRT.TabIndex = 2;
            this.SMRT.Text = "";
            // 
            // WordViewTab
            // 
            this.WordViewTab.BackColor = System.Drawing.Color.Transparent;
            this.WordViewTab.Controls.Add(this.WordForm);
            this.WordViewTab.Location = new System.Drawing.Point(4, 24);
            this.WordViewTab.Name = "WordViewTab";
            this.WordViewTab.Size = new System.Drawing.Size(1113, 543);
            this.WordViewTab.TabIndex = 9;
            this.WordViewTab.Text = "WordViewTab";
            this.WordViewTab.UseVisualStyleBackColor = true;
            // 
            // WordForm
            // 
            this.WordForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WordForm.Enabled = true;
            this.WordForm.Location = new System.Drawing.Point(0, 0);
            this.WordForm.Name = "WordForm";
            this.WordForm.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("WordForm.OcxState")));
            this.WordForm.Size = new System.Drawing.Size(1113, 543);
            this.WordForm.TabIndex = 0;
            // 
            // JingJiBiaoTab
            // 
            this.JingJiBiaoTab.BackColor = System.Drawing.Color.White;
            this.JingJiBiaoTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.JingJiBiaoTab.Controls.Add(this.GCLBZSMPanel);
            this.JingJiBiaoTab.Controls.Add(this.splitter5);
            this.JingJiBiaoTab.Controls.Add(this.panel5);
            this.JingJiBiaoTab.Location = new System.Drawing.Point(4, 24);
            this.JingJiBiaoTab.Name = "JingJiBiaoTab";
            this.JingJiBiaoTab.Size = new System.Drawing.Size(1113, 543);
            this.JingJiBiaoTab.TabIndex = 10;
            this.JingJiBiaoTab.Text = "工程量清单";
            this.JingJiBiaoTab.UseVisualStyleBackColor = true;
            // 
            // GCLBZSMPanel
            // 
            this.GCLBZSMPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GCLBZSMPanel.Location = new System.Drawing.Point(0, 100);
            this.GCLBZSMPanel.Name = "GCLBZSMPanel";
            this.GCLBZSMPanel.Size = new System.Drawing.Size(1113, 443);
            this.GCLBZSMPanel.TabIndex = 14;
            // 
            // splitter5
            // 
            this.splitter5.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter5.Enabled = false;
            this.splitter5.Location = new System.Drawing.Point(0, 99);
            this.splitter5.Name = "splitter5";
            this.splitter5.Size = new System.Drawing.Size(1113, 1);
            this.splitter5.TabIndex = 13;
            this.splitter5.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label12);
            this.panel5.Controls.Add(this.btn_importSignature);
            this.panel5.Controls.Add(this.gclqdNewWordButton);
            this.panel5.Controls.Add(this.button10);
            this.panel5.Controls.Add(this.label8);
            this.panel5.Controls.Add(this.DeleteGclBt);
            this.panel5.Controls.Add(this.JingJiBiaoTB);
            this.panel5.Controls.Add(this.PreviewJingjiBiaoBt);
            this.panel5.Controls.Add(this.ImportJingjibiaoBt);
            this.panel5.Controls.Add(this.GCLLB);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1113, 99);
            this.panel5.TabIndex = 12;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(19, 48);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(185, 12);
            this.label12.TabIndex = 25;
            this.label12.Text = "编制人及复核人加盖执业印章页：";
            // 
            // btn_importSignature
            // 
            this.btn_importSignature.Location = new System.Drawing.Point(210, 41);
            this.btn_importSignature.Name = "btn_importSignature";
            this.btn_importSignature.Size = new System.Drawing.Size(89, 23);
            this.btn_importSignature.TabIndex = 24;
            this.btn_importSignature.Text = "导入扫描件";
            this.btn_importSignature.UseVisualStyleBackColor = true;
            this.btn_importSignature.Click += new System.EventHandler(this.btn_importSignature_Click);
            // 
            // gclqdNewWordButton
            // 
            this.gclqdNewWordButton.Location = new System.Drawing.Point(237, 68);
            this.gclqdNewWordButton.Name = "gclqdNewWordButton";
            this.gclqdNewWordButton.Size = new System.Drawing.Size(75, 23);
            this.gclqdNewWordButton.TabIndex = 23;
            this.gclqdNewWordButton.Text = "编辑总说明";
            this.gclqdNewWordButton.UseVisualStyleBackColor = true;
            this.gclqdNewWordButton.Visible = false;
            this.gclqdNewWordButton.Click += new System.EventHandler(this.gclqdNewWordButton_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(137, 68);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(93, 23);
            this.button10.TabIndex = 22;
            this.button10.Text = "导入word文件";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Visible = false;
            this.button10.Click += new System.EventHandler(this.ImportWordFileBtn_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(17, 77);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(113, 12);
            this.label8.TabIndex = 21;
            this.label8.Text = "工程量清单总说明：";
            // 
            // DeleteGclBt
            // 
            this.DeleteGclBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DeleteGclBt.Location = new System.Drawing.Point(857, 12);
            this.DeleteGclBt.Name = "DeleteGclBt";
            this.DeleteGclBt.Size = new System.Drawing.Size(67, 23);
            this.DeleteGclBt.TabIndex = 20;
            this.DeleteGclBt.Text = "删除";
            this.DeleteGclBt.UseVisualStyleBackColor = true;
            this.DeleteGclBt.Click += new System.EventHandler(this.DeleteGclBt_Click);
            // 
            // JingJiBiaoTB
            // 
            this.JingJiBiaoTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.JingJiBiaoTB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.JingJiBiaoTB.Location = new System.Drawing.Point(106, 14);
            this.JingJiBiaoTB.Name = "JingJiBiaoTB";
            this.JingJiBiaoTB.ReadOnly = true;
            this.JingJiBiaoTB.Size = new System.Drawing.Size(724, 21);
            this.JingJiBiaoTB.TabIndex = 17;
            // 
            // PreviewJingjiBiaoBt
            // 
            this.PreviewJingjiBiaoBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PreviewJingjiBiaoBt.Location = new System.Drawing.Point(1003, 12);
            this.PreviewJingjiBiaoBt.Name = "PreviewJingjiBiaoBt";
            this.PreviewJingjiBiaoBt.Size = new System.Drawing.Size(75, 23);
            this.PreviewJingjiBiaoBt.TabIndex = 19;
            this.PreviewJingjiBiaoBt.Text = "预览";
            this.PreviewJingjiBiaoBt.UseVisualStyleBackColor = true;
            this.PreviewJingjiBiaoBt.Click += new System.EventHandler(this.PreviewJingjiBiaoBt_Click);
            // 
            // ImportJingjibiaoBt
            // 
            this.ImportJingjibiaoBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImportJingjibiaoBt.Location = new System.Drawing.Point(930, 12);
            this.ImportJingjibiaoBt.Name = "ImportJingjibiaoBt";
            this.ImportJingjibiaoBt.Size = new System.Drawing.Size(67, 23);
            this.ImportJingjibiaoBt.TabIndex = 18;
            this.ImportJingjibiaoBt.Text = "导入";
            this.ImportJingjibiaoBt.UseVisualStyleBackColor = true;
            this.ImportJingjibiaoBt.Click += new System.EventHandler(this.ImportJingjibiaoBt_Click);
            // 
            // GCLLB
            // 
            this.GCLLB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GCLLB.AutoSize = true;
            this.GCLLB.Location = new System.Drawing.Point(17, 19);
            this.GCLLB.Name = "GCLLB";
            this.GCLLB.Size = new System.Drawing.Size(77, 12);
            this.GCLLB.TabIndex = 16;
            this.GCLLB.Text = "工程量清单：";
            // 
            // QTTab
            // 
            this.QTTab.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.QTTab.Controls.Add(this.panel19);
            this.QTTab.Controls.Add(this.splitter3);
            this.QTTab.Controls.Add(this.QtClTopPanel);
            this.QTTab.Location = new System.Drawing.Point(4, 24);
            this.QTTab.Name = "QTTab";
            this.QTTab.Size = new System.Drawing.Size(1113, 543);
            this.QTTab.TabIndex = 11;
            this.QTTab.Text = "其它材料";
            this.QTTab.UseVisualStyleBackColor = true;
            // 
            // panel19
            // 
            this.panel19.Controls.Add(this.QTCLTable);
            this.panel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel19.Location = new System.Drawing.Point(0, 43);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(1113, 500);
            this.panel19.TabIndex = 3;
            // 
            // QTCLTable
            // 
            this.QTCLTable.AllowUserToAddRows = false;
            this.QTCLTable.AllowUserToDeleteRows = false;
            this.QTCLTable.AllowUserToOrderColumns = true;
            this.QTCLTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.QTCLTable.BackgroundColor = System.Drawing.Color.Ivory;
            this.QTCLTable.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle13.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.Padding = new System.Windows.Forms.Padding(2);
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.QTCLTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.QTCLTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.QTCLTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column3,
            this.Column16});
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.QTCLTable.DefaultCellStyle = dataGridViewCellStyle14;
            this.QTCLTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QTCLTable.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.QTCLTable.EnableHeadersVisualStyles = false;
            this.QTCLTable.Location = new System.Drawing.Point(0, 0);
            this.QTCLTable.Name = "QTCLTable";
            this.QTCLTable.ReadOnly = true;
            this.QTCLTable.RowHeadersVisible = false;
            this.QTCLTable.RowTemplate.Height = 23;
            this.QTCLTable.Size = new System.Drawing.Size(1113, 500);
            this.QTCLTable.TabIndex = 0;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "文    件    名";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column16
            // 
            this.Column16.FillWeight = 10F;
            this.Column16.HeaderText = "预览";
            this.Column16.Name = "Column16";
            this.Column16.ReadOnly = true;
            // 
            // splitter3
            // 
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Location = new System.Drawing.Point(0, 40);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(1113, 3);
            this.splitter3.TabIndex = 2;
            this.splitter3.TabStop = false;
            // 
            // QtClTopPanel
            // 
            this.QtClTopPanel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.QtClTopPanel.Controls.Add(this.DeleteQtClBt);
            this.QtClTopPanel.Controls.Add(this.ADDQtClBt);
            this.QtClTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.QtClTopPanel.Location = new System.Drawing.Point(0, 0);
            this.QtClTopPanel.Name = "QtClTopPanel";
            this.QtClTopPanel.Size = new System.Drawing.Size(1113, 40);
            this.QtClTopPanel.TabIndex = 1;
            // 
            // DeleteQtClBt
            // 
            this.DeleteQtClBt.Location = new System.Drawing.Point(104, 8);
            this.DeleteQtClBt.Name = "DeleteQtClBt";
            this.DeleteQtClBt.Size = new System.Drawing.Size(80, 25);
            this.DeleteQtClBt.TabIndex = 1;
            this.DeleteQtClBt.Text = "删 除";
            this.DeleteQtClBt.UseVisualStyleBackColor = true;
            // 
            // ADDQtClBt
            // 
            this.ADDQtClBt.Location = new System.Drawing.Point(13, 8);
            this.ADDQtClBt.Name = "ADDQtClBt";
            this.ADDQtClBt.Size = new System.Drawing.Size(80, 25);
            this.ADDQtClBt.TabIndex = 0;
            this.ADDQtClBt.Text = "添 加";
            this.ADDQtClBt.UseVisualStyleBackColor = true;
            // 
            // CheckTab
            // 
            this.CheckTab.BackColor = System.Drawing.Color.Transparent;
            this.CheckTab.Controls.Add(this.CheckResultTable);
            this.CheckTab.Location = new System.Drawing.Point(4, 24);
            this.CheckTab.Name = "CheckTab";
            this.CheckTab.Size = new System.Drawing.Size(1113, 543);
            this.CheckTab.TabIndex = 13;
            this.CheckTab.Text = "检查结果";
            this.CheckTab.UseVisualStyleBackColor = true;
            // 
            // CheckResultTable
            // 
            this.CheckResultTable.AllowUserToDeleteRows = false;
            this.CheckResultTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.CheckResultTable.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.CheckResultTable.BackgroundColor = System.Drawing.Color.White;
            this.CheckResultTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle15.Font = new System.Drawing.Font("宋体", 10F);
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.Padding = new System.Windows.Forms.Padding(2);
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.CheckResultTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.CheckResultTable.ColumnHeadersHeight = 25;
            this.CheckResultTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.CheckResultTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.XuHaoCol,
            this.Column8,
            this.NameCol,
            this.Column17,
            this.Column2});
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.CheckResultTable.DefaultCellStyle = dataGridViewCellStyle16;
            this.CheckResultTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckResultTable.EnableHeadersVisualStyles = false;
            this.CheckResultTable.Font = new System.Drawing.Font("宋体", 9F);
            this.CheckResultTable.imagelist = this.imageList1;
            this.CheckResultTable.ImeMode = System.Windows.Forms.ImeMode.On;
            this.CheckResultTable.Location = new System.Drawing.Point(0, 0);
            this.CheckResultTable.mFont = new System.Drawing.Font("宋体", 9F);
            this.CheckResultTable.Name = "CheckResultTable";
            this.CheckResultTable.p_Name = null;
            this.CheckResultTable.p_width = 0;
            this.CheckResultTable.ReadOnly = true;
            this.CheckResultTable.RowHeadersVisible = false;
            this.CheckResultTable.RowTemplate.Height = 23;
            this.CheckResultTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CheckResultTable.Size = new System.Drawing.Size(1113, 543);
            this.CheckResultTable.TabIndex = 0;
            this.CheckResultTable.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.ZBinfoTable_CellPainting);
            this.CheckResultTable.DoubleClick += new System.EventHandler(this.CheckResultTable_DoubleClick);
            // 
            // XuHaoCol
            // 
            this.XuHaoCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.XuHaoCol.DefaultCellStyle = dataGridViewCellStyle17;
            this.XuHaoCol.FillWeight = 4F;
            this.XuHaoCol.Frozen = true;
            this.XuHaoCol.HeaderText = "序号";
            this.XuHaoCol.MinimumWidth = 50;
            this.XuHaoCol.Name = "XuHaoCol";
            this.XuHaoCol.ReadOnly = true;
            this.XuHaoCol.Width = 50;
            // 
            // Column8
            // 
            this.Column8.FillWeight = 20F;
            this.Column8.HeaderText = "项目";
            this.Column8.MinimumWidth = 50;
            this.Column8.Name = "Item";
            this.Column8.ReadOnly = true;
            // 
            // NameCol
            // 
            this.NameCol.FillWeight = 20F;
            this.NameCol.HeaderText = "名称";
            this.NameCol.MinimumWidth = 50;
            this.NameCol.Name = "CmgPOSITION";
            this.NameCol.ReadOnly = true;
            // 
            // Column17
            // 
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column17.DefaultCellStyle = dataGridViewCellStyle18;
            this.Column17.FillWeight = 58F;
            this.Column17.HeaderText = "结果";
            this.Column17.MinimumWidth = 50;
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column2.FillWeight = 2F;
            this.Column2.HeaderText = "状态";
            this.Column2.MinimumWidth = 50;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 50;
            // 
            // TuZhiMuluTB
            // 
            this.TuZhiMuluTB.Controls.Add(this.TuZhiBrowser);
            this.TuZhiMuluTB.Location = new System.Drawing.Point(4, 24);
            this.TuZhiMuluTB.Name = "TuZhiMuluTB";
            this.TuZhiMuluTB.Size = new System.Drawing.Size(1113, 543);
            this.TuZhiMuluTB.TabIndex = 14;
            this.TuZhiMuluTB.Text = "图纸";
            this.TuZhiMuluTB.UseVisualStyleBackColor = true;
            // 
            // TuZhiBrowser
            // 
            this.TuZhiBrowser.AddFilesBtText = "添加图纸";
            this.TuZhiBrowser.AddFilesVisible = false;
            this.TuZhiBrowser.AllowFileFilters = "*.dwg";
            this.TuZhiBrowser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(252)))));
            this.TuZhiBrowser.CurrentDirectory = "";
            this.TuZhiBrowser.depthlimit = 1;
            this.TuZhiBrowser.DialogFilter = "CAD图纸(*.dwg)|*.dwg";
            this.TuZhiBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TuZhiBrowser.Driver = "";
            this.TuZhiBrowser.ForbiddenFileFilters = "";
            this.TuZhiBrowser.LeftVisible = false;
            this.TuZhiBrowser.Location = new System.Drawing.Point(0, 0);
            this.TuZhiBrowser.Name = "TuZhiBrowser";
            this.TuZhiBrowser.NewDirectoryVisible = false;
            this.TuZhiBrowser.NewDirText = "新建目录";
            this.TuZhiBrowser.NorthVisible = false;
            this.TuZhiBrowser.ReadOnly = false;
            this.TuZhiBrowser.RightTopVisible = false;
            this.TuZhiBrowser.RootDirectory = null;
            this.TuZhiBrowser.Size = new System.Drawing.Size(1113, 543);
            this.TuZhiBrowser.SubmitVisible = false;
            this.TuZhiBrowser.TabIndex = 1;
            this.TuZhiBrowser.OnCzcItemDoubleClicked += new LCFileBrowser.FileBrowser.ItemDoubleClicked(this.TuZhiBrowser_OnCzcItemDoubleClicked);
            this.TuZhiBrowser.OnCzcContentChanged += new LCFileBrowser.FileBrowser.ContentChanged(this.TuZhiBrowser_OnCzcContentChanged);
            // 
            // DYTB
            // 
            this.DYTB.Controls.Add(this.DYContainer);
            this.DYTB.Location = new System.Drawing.Point(4, 24);
            this.DYTB.Name = "DYTB";
            this.DYTB.Size = new System.Drawing.Size(1113, 543);
            this.DYTB.TabIndex = 15;
            this.DYTB.Text = "答疑说明";
            this.DYTB.UseVisualStyleBackColor = true;
            // 
            // DYContainer
            // 
            this.DYContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DYContainer.Location = new System.Drawing.Point(0, 0);
            this.DYContainer.Name = "DYContainer";
            this.DYContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // DYContainer.Panel1
            // 
            this.DYContainer.Panel1.Controls.Add(this.DYCell);
            this.DYContainer.Panel1.Controls.Add(this.XTSJLB);
            // 
            // DYContainer.Panel2
            // 
            this.DYContainer.Panel2.Controls.Add(this.splitContainer12);
            this.DYContainer.Size = new System.Drawing.Size(1113, 543);
            this.DYContainer.SplitterDistance = 224;
            this.DYContainer.SplitterWidth = 1;
            this.DYContainer.TabIndex = 5;
            // 
            // DYCell
            // 
            this.DYCell.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DYCell.Enabled = true;
            this.DYCell.Location = new System.Drawing.Point(3, 20);
            this.DYCell.Name = "DYCell";
            this.DYCell.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DYCell.OcxState")));
            this.DYCell.Size = new System.Drawing.Size(1107, 199);
            this.DYCell.TabIndex = 2;
            // 
            // XTSJLB
            // 
            this.XTSJLB.AutoSize = true;
            this.XTSJLB.Location = new System.Drawing.Point(5, 5);
            this.XTSJLB.Name = "XTSJLB";
            this.XTSJLB.Size = new System.Drawing.Size(113, 12);
            this.XTSJLB.TabIndex = 1;
            this.XTSJLB.Text = "系统记录的修改部分";
            // 
            // splitContainer12
            // 
            this.splitContainer12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer12.Location = new System.Drawing.Point(0, 0);
            this.splitContainer12.Name = "splitContainer12";
            this.splitContainer12.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer12.Panel1
            // 
            this.splitContainer12.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer12.Panel2
            // 
            this.splitContainer12.Panel2.Controls.Add(this.label13);
            this.splitContainer12.Size = new System.Drawing.Size(1113, 318);
            this.splitContainer12.SplitterDistance = 244;
            this.splitContainer12.TabIndex = 6;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.OldDYGB);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.BCGB);
            this.splitContainer3.Size = new System.Drawing.Size(1113, 244);
            this.splitContainer3.SplitterDistance = 290;
            this.splitContainer3.TabIndex = 4;
            // 
            // OldDYGB
            // 
            this.OldDYGB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OldDYGB.Location = new System.Drawing.Point(0, 0);
            this.OldDYGB.Name = "OldDYGB";
            this.OldDYGB.Size = new System.Drawing.Size(290, 244);
            this.OldDYGB.TabIndex = 0;
            this.OldDYGB.TabStop = false;
            this.OldDYGB.Text = "往期答疑说明文件";
            // 
            // BCGB
            // 
            this.BCGB.Controls.Add(this.DYRT2);
            this.BCGB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BCGB.Location = new System.Drawing.Point(0, 0);
            this.BCGB.Name = "BCGB";
            this.BCGB.Size = new System.Drawing.Size(819, 244);
            this.BCGB.TabIndex = 3;
            this.BCGB.TabStop = false;
            this.BCGB.Text = "添加其他补充说明";
            // 
            // DYRT2
            // 
            this.DYRT2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DYRT2.Location = new System.Drawing.Point(3, 17);
            this.DYRT2.Name = "DYRT2";
            this.DYRT2.Size = new System.Drawing.Size(813, 224);
            this.DYRT2.TabIndex = 2;
            this.DYRT2.Text = "";
            this.DYRT2.TextChanged += new System.EventHandler(this.DYRT2_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(1, 22);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(341, 12);
            this.label13.TabIndex = 3;
            this.label13.Text = "添加其他说明：如果答疑和招标正文有冲突的部分，以正文为准";
            // 
            // KZJTAB
            // 
            this.KZJTAB.Controls.Add(this.splitter10);
            this.KZJTAB.Controls.Add(this.panel13);
            this.KZJTAB.Location = new System.Drawing.Point(4, 24);
            this.KZJTAB.Name = "KZJTAB";
            this.KZJTAB.Size = new System.Drawing.Size(1113, 543);
            this.KZJTAB.TabIndex = 16;
            this.KZJTAB.Text = "招标控制价";
            this.KZJTAB.UseVisualStyleBackColor = true;
            // 
            // splitter10
            // 
            this.splitter10.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter10.Enabled = false;
            this.splitter10.Location = new System.Drawing.Point(0, 0);
            this.splitter10.Name = "splitter10";
            this.splitter10.Size = new System.Drawing.Size(1113, 1);
            this.splitter10.TabIndex = 1;
            this.splitter10.TabStop = false;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.White;
            this.panel13.Controls.Add(this.EditKZJSMbutton);
            this.panel13.Controls.Add(this.DeleteKzjBt);
            this.panel13.Controls.Add(this.ZBKZJTB);
            this.panel13.Controls.Add(this.ZBKZJLB);
            this.panel13.Controls.Add(this.PreviewKzjBt);
            this.panel13.Controls.Add(this.ImportZBKZJBt);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel13.Location = new System.Drawing.Point(0, 0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(1113, 543);
            this.panel13.TabIndex = 0;
            // 
            // EditKZJSMbutton
            // 
            this.EditKZJSMbutton.Location = new System.Drawing.Point(238, 71);
            this.EditKZJSMbutton.Name = "EditKZJSMbutton";
            this.EditKZJSMbutton.Size = new System.Drawing.Size(82, 23);
            this.EditKZJSMbutton.TabIndex = 17;
            this.EditKZJSMbutton.Text = "编辑总说明";
            this.EditKZJSMbutton.UseVisualStyleBackColor = true;
            this.EditKZJSMbutton.Visible = false;
            this.EditKZJSMbutton.Click += new System.EventHandler(this.EditKZJSMbutton_Click);
            // 
            // DeleteKzjBt
            // 
            this.DeleteKzjBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DeleteKzjBt.Location = new System.Drawing.Point(855, 26);
            this.DeleteKzjBt.Name = "DeleteKzjBt";
            this.DeleteKzjBt.Size = new System.Drawing.Size(67, 23);
            this.DeleteKzjBt.TabIndex = 14;
            this.DeleteKzjBt.Text = "删除";
            this.DeleteKzjBt.UseVisualStyleBackColor = true;
            this.DeleteKzjBt.Click += new System.EventHandler(this.DeleteKzjBt_Click);
            // 
            // ZBKZJTB
            // 
            this.ZBKZJTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ZBKZJTB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.ZBKZJTB.Location = new System.Drawing.Point(97, 29);
            this.ZBKZJTB.Name = "ZBKZJTB";
            this.ZBKZJTB.ReadOnly = true;
            this.ZBKZJTB.Size = new System.Drawing.Size(725, 21);
            this.ZBKZJTB.TabIndex = 11;
            // 
            // ZBKZJLB
            // 
            this.ZBKZJLB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ZBKZJLB.AutoSize = true;
            this.ZBKZJLB.Location = new System.Drawing.Point(17, 34);
            this.ZBKZJLB.Name = "ZBKZJLB";
            this.ZBKZJLB.Size = new System.Drawing.Size(77, 12);
            this.ZBKZJLB.TabIndex = 10;
            this.ZBKZJLB.Text = "招标控制价：";
            // 
            // PreviewKzjBt
            // 
            this.PreviewKzjBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PreviewKzjBt.Location = new System.Drawing.Point(1001, 26);
            this.PreviewKzjBt.Name = "PreviewKzjBt";
            this.PreviewKzjBt.Size = new System.Drawing.Size(75, 23);
            this.PreviewKzjBt.TabIndex = 13;
            this.PreviewKzjBt.Text = "预览";
            this.PreviewKzjBt.UseVisualStyleBackColor = true;
            this.PreviewKzjBt.Click += new System.EventHandler(this.PreviewKzjBt_Click);
            // 
            // ImportZBKZJBt
            // 
            this.ImportZBKZJBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImportZBKZJBt.Location = new System.Drawing.Point(928, 26);
            this.ImportZBKZJBt.Name = "ImportZBKZJBt";
            this.ImportZBKZJBt.Size = new System.Drawing.Size(67, 23);
            this.ImportZBKZJBt.TabIndex = 12;
            this.ImportZBKZJBt.Text = "导入";
            this.ImportZBKZJBt.UseVisualStyleBackColor = true;
            this.ImportZBKZJBt.Click += new System.EventHandler(this.ImportZBKZJBt_Click);
            // 
            // ZBFLTAB
            // 
            this.ZBFLTAB.Controls.Add(this.panel15);
            this.ZBFLTAB.Controls.Add(this.splitter11);
            this.ZBFLTAB.Controls.Add(this.panel14);
            this.ZBFLTAB.Location = new System.Drawing.Point(4, 24);
            this.ZBFLTAB.Name = "ZBFLTAB";
            this.ZBFLTAB.Size = new System.Drawing.Size(1113, 543);
            this.ZBFLTAB.TabIndex = 17;
            this.ZBFLTAB.Text = "招标费率设置";
            this.ZBFLTAB.UseVisualStyleBackColor = true;
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.splitContainer1);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel15.Location = new System.Drawing.Point(0, 1);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(1113, 542);
            this.panel15.TabIndex = 2;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.GcxxTV);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1113, 542);
            this.splitContainer1.SplitterDistance = 215;
            this.splitContainer1.TabIndex = 0;
            // 
            // GcxxTV
            // 
            this.GcxxTV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GcxxTV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GcxxTV.Location = new System.Drawing.Point(0, 0);
            this.GcxxTV.Name = "GcxxTV";
            this.GcxxTV.Size = new System.Drawing.Size(215, 542);
            this.GcxxTV.TabIndex = 4;
            this.GcxxTV.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.GcxxTV_AfterSelect);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.FeiLvCell);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.GFModel);
            this.splitContainer2.Size = new System.Drawing.Size(894, 542);
            this.splitContainer2.SplitterDistance = 308;
            this.splitContainer2.TabIndex = 2;
            // 
            // FeiLvCell
            // 
            this.FeiLvCell.AllowUserToAddRows = false;
            this.FeiLvCell.AllowUserToDeleteRows = false;
            this.FeiLvCell.AllowUserToOrderColumns = true;
            this.FeiLvCell.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.FeiLvCell.BackgroundColor = System.Drawing.Color.White;
            this.FeiLvCell.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.FeiLvCell.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.FeiLvCell.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FeiLvCell.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.取费基数,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn17,
            this.dataGridViewTextBoxColumn18});
            this.FeiLvCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FeiLvCell.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.FeiLvCell.Location = new System.Drawing.Point(0, 0);
            this.FeiLvCell.MultiSelect = false;
            this.FeiLvCell.Name = "FeiLvCell";
            this.FeiLvCell.RowHeadersWidth = 30;
            this.FeiLvCell.RowTemplate.Height = 23;
            this.FeiLvCell.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.FeiLvCell.Size = new System.Drawing.Size(894, 308);
            this.FeiLvCell.TabIndex = 1;
            this.FeiLvCell.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.FeiLvCell_CellValueChanged);
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(252)))));
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn2.FillWeight = 60F;
            this.dataGridViewTextBoxColumn2.HeaderText = "序号";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 2;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(252)))));
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewTextBoxColumn3.HeaderText = "名称";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 取费基数
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(252)))));
            this.取费基数.DefaultCellStyle = dataGridViewCellStyle12;
            this.取费基数.HeaderText = "取费基数";
            this.取费基数.MinimumWidth = 2;
            this.取费基数.Name = "取费基数";
            this.取费基数.ReadOnly = true;
            this.取费基数.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.取费基数.Visible = false;
            // 
            // dataGridViewTextBoxColumn15
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(252)))));
            this.dataGridViewTextBoxColumn15.DefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewTextBoxColumn15.HeaderText = "计算基础";
            this.dataGridViewTextBoxColumn15.MinimumWidth = 2;
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn15.Visible = false;
            // 
            // dataGridViewTextBoxColumn16
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(252)))));
            this.dataGridViewTextBoxColumn16.DefaultCellStyle = dataGridViewCellStyle20;
            this.dataGridViewTextBoxColumn16.HeaderText = "金额";
            this.dataGridViewTextBoxColumn16.MinimumWidth = 2;
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            this.dataGridViewTextBoxColumn16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn16.Visible = false;
            // 
            // dataGridViewTextBoxColumn17
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn17.DefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridViewTextBoxColumn17.HeaderText = "费率";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn18
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(252)))));
            this.dataGridViewTextBoxColumn18.DefaultCellStyle = dataGridViewCellStyle22;
            this.dataGridViewTextBoxColumn18.FillWeight = 150F;
            this.dataGridViewTextBoxColumn18.HeaderText = "规费、税金类别";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            this.dataGridViewTextBoxColumn18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // GFModel
            // 
            this.GFModel.AddFilesBtText = "添加文件";
            this.GFModel.AddFilesVisible = false;
            this.GFModel.AllowDrop = true;
            this.GFModel.AllowFileFilters = "*.dwg|*.*";
            this.GFModel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(252)))));
            this.GFModel.CurrentDirectory = "";
            this.GFModel.DialogFilter = "";
            this.GFModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GFModel.Driver = "";
            this.GFModel.ForbiddenFileFilters = "";
            this.GFModel.LeftVisible = false;
            this.GFModel.Location = new System.Drawing.Point(0, 0);
            this.GFModel.Name = "GFModel";
            this.GFModel.NewDirectoryVisible = false;
            this.GFModel.NewDirText = "新建文件夹";
            this.GFModel.NorthVisible = false;
            this.GFModel.ReadOnly = false;
            this.GFModel.RightTopVisible = false;
            this.GFModel.RootDirectory = null;
            this.GFModel.Size = new System.Drawing.Size(894, 230);
            this.GFModel.SubmitVisible = false;
            this.GFModel.TabIndex = 0;
            this.GFModel.OnCzcItemDoubleClicked += new LCFileBrowser.FileBrowser.ItemDoubleClicked(this.GFModel_OnCzcItemDoubleClicked);
            this.GFModel.OnFileSelected += new LCFileBrowser.FileBrowser.FileSelected(this.GFModel_OnFileSelected);
            // 
            // splitter11
            // 
            this.splitter11.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter11.Location = new System.Drawing.Point(0, 0);
            this.splitter11.Name = "splitter11";
            this.splitter11.Size = new System.Drawing.Size(1113, 1);
            this.splitter11.TabIndex = 1;
            this.splitter11.TabStop = false;
            // 
            // SignPDFTB
            // 
            this.SignPDFTB.Location = new System.Drawing.Point(4, 24);
            this.SignPDFTB.Name = "SignPDFTB";
            this.SignPDFTB.Size = new System.Drawing.Size(1113, 543);
            this.SignPDFTB.TabIndex = 18;
            this.SignPDFTB.Text = "PDF签章";
            this.SignPDFTB.UseVisualStyleBackColor = true;
            // 
            // UploadZBFileTB
            // 
            this.UploadZBFileTB.Controls.Add(this.webBrowser_uploadZBFile);
            this.UploadZBFileTB.Location = new System.Drawing.Point(4, 24);
            this.UploadZBFileTB.Name = "UploadZBFileTB";
            this.UploadZBFileTB.Size = new System.Drawing.Size(1113, 543);
            this.UploadZBFileTB.TabIndex = 19;
            this.UploadZBFileTB.Text = "文件上传";
            this.UploadZBFileTB.UseVisualStyleBackColor = true;
            // 
            // webBrowser_uploadZBFile
            // 
            this.webBrowser_uploadZBFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser_uploadZBFile.Location = new System.Drawing.Point(0, 0);
            this.webBrowser_uploadZBFile.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser_uploadZBFile.Name = "webBrowser_uploadZBFile";
            this.webBrowser_uploadZBFile.ScriptErrorsSuppressed = true;
            this.webBrowser_uploadZBFile.Size = new System.Drawing.Size(1113, 543);
            this.webBrowser_uploadZBFile.TabIndex = 20;
            this.webBrowser_uploadZBFile.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // ZBMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1123, 727);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.statusStrip2);
            this.Controls.Add(this.MainTreeView);
            this.Controls.Add(this.ribbon1);
            this.Controls.Add(this.statusStrip1);
            this.MinimumSize = new System.Drawing.Size(750, 540);
            this.Name = "ZBMainForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FirstMainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.LocationChanged += new System.EventHandler(this.ZBMainForm_LocationChanged);
            this.panel14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NHideLeftPB)).EndInit();
            this.NPopMenu.ResumeLayout(false);
            this.BiaoShuTVPopMenu.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.MainTab.ResumeLayout(false);
            this.CADTB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.czcTable5)).EndInit();
            this.CADPanel.ResumeLayout(false);
            this.CADPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MXCADViewer)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TempCell)).EndInit();
            this.ZBTab.ResumeLayout(false);
            this.ZBMainTB.ResumeLayout(false);
            this.BiaoDuanInFoTB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ZBinfoTable)).EndInit();
            this.PBBFTB.ResumeLayout(false);
            this.DetailSettingPanel.ResumeLayout(false);
            this.panel_TbrType.ResumeLayout(false);
            this.panel_TbrType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBBFTable)).EndInit();
            this.JingJiTB.ResumeLayout(false);
            this.SWBMainTab.ResumeLayout(false);
            this.TBBJTab.ResumeLayout(false);
            this.TableLB1.ResumeLayout(false);
            this.JSGZGB.ResumeLayout(false);
            this.JSGZGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinLimitUd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Upmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Upmax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UD1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Up3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Up2)).EndInit();
            this.PFSZGB.ResumeLayout(false);
            this.PFSZGB.PerformLayout();
            this.GB1.ResumeLayout(false);
            this.GB1.PerformLayout();
            this.newTBBJTab.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel_ff6.ResumeLayout(false);
            this.panel_ff6.PerformLayout();
            this.panel_ff5.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.panel24.ResumeLayout(false);
            this.panel24.PerformLayout();
            this.panel_ff4.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.panel22.ResumeLayout(false);
            this.panel22.PerformLayout();
            this.panel_ff3.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.panel_ff2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.panel23.ResumeLayout(false);
            this.panel23.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericff2K2)).EndInit();
            this.panel_ff1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel_selcetallff.ResumeLayout(false);
            this.panel_selcetallff.PerformLayout();
            this.panelfs.ResumeLayout(false);
            this.panelfs_selectfs.ResumeLayout(false);
            this.panelfs_selectfs.PerformLayout();
            this.HLXtab2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.HLXMainTab.ResumeLayout(false);
            this.HLXtab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.JingJiHLCell)).EndInit();
            this.Method1Tab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HLXTable1)).EndInit();
            this.Method2Tab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HLXTable2)).EndInit();
            this.Method3Tab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HLXTable3)).EndInit();
            this.Method4Tab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HLXTable4)).EndInit();
            this.Method5Tab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HLXTable5)).EndInit();
            this.HLXTopPanel.ResumeLayout(false);
            this.SWBTopPanel.ResumeLayout(false);
            this.SWBTopPanel.PerformLayout();
            this.SGTB.ResumeLayout(false);
            this.SGLOTable.ResumeLayout(false);
            this.SGPanel.ResumeLayout(false);
            this.SGPanel.PerformLayout();
            this.SGContainer.Panel2.ResumeLayout(false);
            this.SGContainer.ResumeLayout(false);
            this.ZDGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SGGLCell)).EndInit();
            this.ZHGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SGCell)).EndInit();
            this.ZHTB.ResumeLayout(false);
            this.XMGB.ResumeLayout(false);
            this.ZHLayouttable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ZHCell)).EndInit();
            this.XMPanel.ResumeLayout(false);
            this.XMPanel.PerformLayout();
            this.QTTB.ResumeLayout(false);
            this.QTGB.ResumeLayout(false);
            this.QTTableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.QtCell)).EndInit();
            this.QTPanel.ResumeLayout(false);
            this.QTPanel.PerformLayout();
            this.ZGBT.ResumeLayout(false);
            this.panel18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ZGPSTable)).EndInit();
            this.ZGPanel.ResumeLayout(false);
            this.ZGPanel.PerformLayout();
            this.ZBKZJPSTB.ResumeLayout(false);
            this.panel_zbkzjps.ResumeLayout(false);
            this.BFPanel1.ResumeLayout(false);
            this.BFPanel1.PerformLayout();
            this.BFPanel3.ResumeLayout(false);
            this.BFPanel3.PerformLayout();
            this.BFPanel2.ResumeLayout(false);
            this.BFPanel2.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.TbbjzfTab.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axCell1)).EndInit();
            this.tabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.czcTable1)).EndInit();
            this.tabPage7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.czcTable2)).EndInit();
            this.tabPage8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.czcTable3)).EndInit();
            this.tabPage9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.czcTable4)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.PBRWTJTB.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericpbrwtj1)).EndInit();
            this.PBRWFFSLTB.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel21.ResumeLayout(false);
            this.panel21.PerformLayout();
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            this.PDFTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PDFReader)).EndInit();
            this.NBiaoShuTab.ResumeLayout(false);
            this.ContentTab.Panel1.ResumeLayout(false);
            this.ContentTab.Panel2.ResumeLayout(false);
            this.ContentTab.ResumeLayout(false);
            this.NBiaoShuMainTab.ResumeLayout(false);
            this.CellTB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NBiaoShuCell)).EndInit();
            this.TBBZSMTB.ResumeLayout(false);
            this.ZiNiHeTongTB.ResumeLayout(false);
            this.WordTB.ResumeLayout(false);
            this.BiaoShuWordPanel.ResumeLayout(false);
            this.DefaultTB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PZCell)).EndInit();
            this.WordViewTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WordForm)).EndInit();
            this.JingJiBiaoTab.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.QTTab.ResumeLayout(false);
            this.panel19.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.QTCLTable)).EndInit();
            this.QtClTopPanel.ResumeLayout(false);
            this.CheckTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CheckResultTable)).EndInit();
            this.TuZhiMuluTB.ResumeLayout(false);
            this.DYTB.ResumeLayout(false);
            this.DYContainer.Panel1.ResumeLayout(false);
            this.DYContainer.Panel1.PerformLayout();
            this.DYContainer.Panel2.ResumeLayout(false);
            this.DYContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DYCell)).EndInit();
            this.splitContainer12.Panel1.ResumeLayout(false);
            this.splitContainer12.Panel2.ResumeLayout(false);
            this.splitContainer12.Panel2.PerformLayout();
            this.splitContainer12.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.BCGB.ResumeLayout(false);
            this.KZJTAB.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.ZBFLTAB.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FeiLvCell)).EndInit();
            this.UploadZBFileTB.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	}
}
