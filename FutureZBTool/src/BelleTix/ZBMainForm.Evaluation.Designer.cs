namespace BelleTix
{
    public partial class ZBMainForm : System.Windows.Forms.RibbonForm
    {
        /// <summary>
        /// Method-four checkbox starts checked and disabled; several controls share one handler.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZBMainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            // 
            // YXLB14
            // 
            this.YXLB14.Location = new System.Drawing.Point(600, 87);
            this.YXLB14.Name = "YXLB14";
            this.YXLB14.Size = new System.Drawing.Size(74, 21);
            this.YXLB14.TabIndex = 92;
            this.YXLB14.Text = "=基准价";
            this.YXLB14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // YXLB9
            // 
            this.YXLB9.AutoSize = true;
            this.YXLB9.Location = new System.Drawing.Point(167, 96);
            this.YXLB9.Name = "YXLB9";
            this.YXLB9.Size = new System.Drawing.Size(59, 13);
            this.YXLB9.TabIndex = 91;
            this.YXLB9.Text = "家时去掉";
            this.YXLB9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // YXLB13
            // 
            this.YXLB13.AutoSize = true;
            this.YXLB13.Location = new System.Drawing.Point(588, 91);
            this.YXLB13.Name = "YXLB13";
            this.YXLB13.Size = new System.Drawing.Size(14, 13);
            this.YXLB13.TabIndex = 90;
            this.YXLB13.Text = "%";
            this.YXLB13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // YXLB12
            // 
            this.YXLB12.AutoSize = true;
            this.YXLB12.Location = new System.Drawing.Point(397, 91);
            this.YXLB12.Name = "YXLB12";
            this.YXLB12.Size = new System.Drawing.Size(137, 13);
            this.YXLB12.TabIndex = 89;
            this.YXLB12.Text = "平均值乘以平均值系数";
            this.YXLB12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MinLimitUd
            // 
            this.MinLimitUd.Location = new System.Drawing.Point(115, 91);
            this.MinLimitUd.Name = "MinLimitUd";
            this.MinLimitUd.Size = new System.Drawing.Size(47, 22);
            this.MinLimitUd.TabIndex = 83;
            // 
            // YXLB11
            // 
            this.YXLB11.Location = new System.Drawing.Point(307, 103);
            this.YXLB11.Name = "YXLB11";
            this.YXLB11.Size = new System.Drawing.Size(85, 21);
            this.YXLB11.TabIndex = 88;
            this.YXLB11.Text = "家最低报价";
            this.YXLB11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // YXLB10
            // 
            this.YXLB10.Location = new System.Drawing.Point(307, 76);
            this.YXLB10.Name = "YXLB10";
            this.YXLB10.Size = new System.Drawing.Size(85, 21);
            this.YXLB10.TabIndex = 87;
            this.YXLB10.Text = "家最高报价";
            this.YXLB10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MinrateTB
            // 
            this.MinrateTB.Location = new System.Drawing.Point(551, 88);
            this.MinrateTB.Name = "MinrateTB";
            this.MinrateTB.Size = new System.Drawing.Size(33, 22);
            this.MinrateTB.TabIndex = 82;
            this.MinrateTB.Text = "100";
            // 
            // Upmin
            // 
            this.Upmin.Location = new System.Drawing.Point(237, 103);
            this.Upmin.Name = "Upmin";
            this.Upmin.Size = new System.Drawing.Size(64, 22);
            this.Upmin.TabIndex = 81;
            // 
            // Upmax
            // 
            this.Upmax.Location = new System.Drawing.Point(236, 76);
            this.Upmax.Name = "Upmax";
            this.Upmax.Size = new System.Drawing.Size(65, 22);
            this.Upmax.TabIndex = 80;
            // 
            // YXLB8
            // 
            this.YXLB8.AutoSize = true;
            this.YXLB8.Location = new System.Drawing.Point(14, 97);
            this.YXLB8.Name = "YXLB8";
            this.YXLB8.Size = new System.Drawing.Size(99, 13);
            this.YXLB8.TabIndex = 84;
            this.YXLB8.Text = "有效投标人数 <";
            this.YXLB8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // YXLB7
            // 
            this.YXLB7.Location = new System.Drawing.Point(600, 26);
            this.YXLB7.Name = "YXLB7";
            this.YXLB7.Size = new System.Drawing.Size(74, 21);
            this.YXLB7.TabIndex = 79;
            this.YXLB7.Text = "=基准价";
            this.YXLB7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // YXLB2
            // 
            this.YXLB2.AutoSize = true;
            this.YXLB2.Location = new System.Drawing.Point(167, 35);
            this.YXLB2.Name = "YXLB2";
            this.YXLB2.Size = new System.Drawing.Size(59, 13);
            this.YXLB2.TabIndex = 78;
            this.YXLB2.Text = "家时去掉";
            this.YXLB2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // YXLB6
            // 
            this.YXLB6.AutoSize = true;
            this.YXLB6.Location = new System.Drawing.Point(588, 30);
            this.YXLB6.Name = "YXLB6";
            this.YXLB6.Size = new System.Drawing.Size(14, 13);
            this.YXLB6.TabIndex = 77;
            this.YXLB6.Text = "%";
            this.YXLB6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // YXLB5
            // 
            this.YXLB5.AutoSize = true;
            this.YXLB5.Location = new System.Drawing.Point(397, 30);
            this.YXLB5.Name = "YXLB5";
            this.YXLB5.Size = new System.Drawing.Size(137, 13);
            this.YXLB5.TabIndex = 76;
            this.YXLB5.Text = "平均值乘以平均值系数";
            this.YXLB5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UD1
            // 
            this.UD1.Location = new System.Drawing.Point(115, 30);
            this.UD1.Name = "UD1";
            this.UD1.Size = new System.Drawing.Size(47, 22);
            this.UD1.TabIndex = 46;
            // 
            // YXLB4
            // 
            this.YXLB4.Location = new System.Drawing.Point(307, 42);
            this.YXLB4.Name = "YXLB4";
            this.YXLB4.Size = new System.Drawing.Size(85, 21);
            this.YXLB4.TabIndex = 75;
            this.YXLB4.Text = "家最低报价";
            this.YXLB4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // YXLB3
            // 
            this.YXLB3.Location = new System.Drawing.Point(307, 15);
            this.YXLB3.Name = "YXLB3";
            this.YXLB3.Size = new System.Drawing.Size(85, 21);
            this.YXLB3.TabIndex = 74;
            this.YXLB3.Text = "家最高报价";
            this.YXLB3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TB44
            // 
            this.TB44.Location = new System.Drawing.Point(551, 27);
            this.TB44.Name = "TB44";
            this.TB44.Size = new System.Drawing.Size(33, 22);
            this.TB44.TabIndex = 45;
            this.TB44.Text = "100";
            // 
            // Up3
            // 
            this.Up3.Location = new System.Drawing.Point(237, 42);
            this.Up3.Name = "Up3";
            this.Up3.Size = new System.Drawing.Size(64, 22);
            this.Up3.TabIndex = 44;
            // 
            // Up2
            // 
            this.Up2.Location = new System.Drawing.Point(236, 15);
            this.Up2.Name = "Up2";
            this.Up2.Size = new System.Drawing.Size(65, 22);
            this.Up2.TabIndex = 43;
            // 
            // YXLB1
            // 
            this.YXLB1.AutoSize = true;
            this.YXLB1.Location = new System.Drawing.Point(14, 35);
            this.YXLB1.Name = "YXLB1";
            this.YXLB1.Size = new System.Drawing.Size(106, 13);
            this.YXLB1.TabIndex = 60;
            this.YXLB1.Text = "有效投标人数 >=";
            this.YXLB1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PFSZGB
            // 
            this.PFSZGB.Controls.Add(this.label46);
            this.PFSZGB.Controls.Add(this.label39);
            this.PFSZGB.Controls.Add(this.YXLB15);
            this.PFSZGB.Controls.Add(this.YXLB16);
            this.PFSZGB.Controls.Add(this.TB46);
            this.PFSZGB.Controls.Add(this.TB45);
            this.PFSZGB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PFSZGB.Location = new System.Drawing.Point(3, 355);
            this.PFSZGB.Name = "PFSZGB";
            this.PFSZGB.Size = new System.Drawing.Size(1085, 62);
            this.PFSZGB.TabIndex = 75;
            this.PFSZGB.TabStop = false;
            this.PFSZGB.Text = "评分标准设置";
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(451, 13);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(25, 21);
            this.label46.TabIndex = 72;
            this.label46.Text = "分";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(207, 14);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(21, 21);
            this.label39.TabIndex = 71;
            this.label39.Text = "分";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // YXLB15
            // 
            this.YXLB15.Location = new System.Drawing.Point(13, 13);
            this.YXLB15.Name = "YXLB15";
            this.YXLB15.Size = new System.Drawing.Size(138, 24);
            this.YXLB15.TabIndex = 66;
            this.YXLB15.Text = "偏离基准值上浮1%扣";
            this.YXLB15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // YXLB16
            // 
            this.YXLB16.Location = new System.Drawing.Point(261, 13);
            this.YXLB16.Name = "YXLB16";
            this.YXLB16.Size = new System.Drawing.Size(135, 21);
            this.YXLB16.TabIndex = 67;
            this.YXLB16.Text = "偏离基准值下浮1%扣";
            this.YXLB16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TB46
            // 
            this.TB46.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.TB46.Location = new System.Drawing.Point(406, 13);
            this.TB46.Name = "TB46";
            this.TB46.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TB46.Size = new System.Drawing.Size(44, 22);
            this.TB46.TabIndex = 48;
            this.TB46.Text = "0";
            // 
            // TB45
            // 
            this.TB45.Location = new System.Drawing.Point(159, 14);
            this.TB45.Name = "TB45";
            this.TB45.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TB45.Size = new System.Drawing.Size(44, 22);
            this.TB45.TabIndex = 47;
            this.TB45.Text = "0";
            // 
            // GB1
            // 
            this.GB1.Controls.Add(this.JZLB);
            this.GB1.Controls.Add(this.CB1);
            this.GB1.Controls.Add(this.GSSMLB);
            this.GB1.Controls.Add(this.TB43);
            this.GB1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GB1.Location = new System.Drawing.Point(6, 6);
            this.GB1.Margin = new System.Windows.Forms.Padding(6);
            this.GB1.MinimumSize = new System.Drawing.Size(878, 70);
            this.GB1.Name = "GB1";
            this.GB1.Padding = new System.Windows.Forms.Padding(10);
            this.GB1.Size = new System.Drawing.Size(1079, 126);
            this.GB1.TabIndex = 78;
            this.GB1.TabStop = false;
            this.GB1.Text = "报价分及公式设置";
            // 
            // JZLB
            // 
            this.JZLB.Location = new System.Drawing.Point(6, 16);
            this.JZLB.Name = "JZLB";
            this.JZLB.Size = new System.Drawing.Size(113, 25);
            this.JZLB.TabIndex = 58;
            this.JZLB.Text = "基准价计算方法";
            this.JZLB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CB1
            // 
            this.CB1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB1.FormattingEnabled = true;
            this.CB1.Items.AddRange(new object[] {
            "语言表述",
            "采用平均值法",
            "以最低价作为基准价"});
            this.CB1.Location = new System.Drawing.Point(125, 16);
            this.CB1.Name = "CB1";
            this.CB1.Size = new System.Drawing.Size(183, 21);
            this.CB1.TabIndex = 41;
            this.CB1.SelectedValueChanged += new System.EventHandler(this.CB1_SelectedIndexChanged);
            // 
            // GSSMLB
            // 
            this.GSSMLB.Location = new System.Drawing.Point(52, 38);
            this.GSSMLB.Name = "GSSMLB";
            this.GSSMLB.Size = new System.Drawing.Size(74, 21);
            this.GSSMLB.TabIndex = 59;
            this.GSSMLB.Text = "公式说明：";
            this.GSSMLB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TB43
            // 
            this.TB43.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TB43.ImeMode = System.Windows.Forms.ImeMode.On;
            this.TB43.Location = new System.Drawing.Point(126, 42);
            this.TB43.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.TB43.Multiline = true;
            this.TB43.Name = "TB43";
            this.TB43.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TB43.Size = new System.Drawing.Size(852, 75);
            this.TB43.TabIndex = 42;
            // 
            // newTBBJTab
            // 
            this.newTBBJTab.Controls.Add(this.panel8);
            this.newTBBJTab.Location = new System.Drawing.Point(4, 23);
            this.newTBBJTab.Name = "newTBBJTab";
            this.newTBBJTab.Size = new System.Drawing.Size(1097, 428);
            this.newTBBJTab.TabIndex = 2;
            this.newTBBJTab.Text = "偏差总分";
            this.newTBBJTab.UseVisualStyleBackColor = true;
            // 
            // panel8
            // 
            this.panel8.AutoScroll = true;
            this.panel8.Controls.Add(this.groupBox3);
            this.panel8.Controls.Add(this.panel_ff6);
            this.panel8.Controls.Add(this.panel_ff5);
            this.panel8.Controls.Add(this.panel_ff4);
            this.panel8.Controls.Add(this.panel_ff3);
            this.panel8.Controls.Add(this.panel_ff2);
            this.panel8.Controls.Add(this.panel_ff1);
            this.panel8.Controls.Add(this.panel9);
            this.panel8.Controls.Add(this.panelfs);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1097, 428);
            this.panel8.TabIndex = 83;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pbjzjtzfs_cbx4);
            this.groupBox3.Controls.Add(this.pbjzjtzfs_cbx3);
            this.groupBox3.Controls.Add(this.pbjzjtzfs_cbx2);
            this.groupBox3.Controls.Add(this.pbjzjtzfs_cbx1);
            this.groupBox3.Controls.Add(this.label74);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label43);
            this.groupBox3.Controls.Add(this.label40);
            this.groupBox3.Controls.Add(this.label41);
            this.groupBox3.Controls.Add(this.txt_pcl3);
            this.groupBox3.Controls.Add(this.txt_pcl2);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 940);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1080, 219);
            this.groupBox3.TabIndex = 75;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "评分标准设置";
            // 
            // pbjzjtzfs_cbx4
            // 
            this.pbjzjtzfs_cbx4.AutoSize = true;
            this.pbjzjtzfs_cbx4.Location = new System.Drawing.Point(186, 152);
            this.pbjzjtzfs_cbx4.Name = "pbjzjtzfs_cbx4";
            this.pbjzjtzfs_cbx4.Size = new System.Drawing.Size(182, 17);
            this.pbjzjtzfs_cbx4.TabIndex = 80;
            this.pbjzjtzfs_cbx4.Text = "因评委计算错误而重新计算";
            this.pbjzjtzfs_cbx4.UseVisualStyleBackColor = true;
            this.pbjzjtzfs_cbx4.Click += new System.EventHandler(this.pbjzjtzfs_Click);
            // 
            // pbjzjtzfs_cbx3
            // 
            this.pbjzjtzfs_cbx3.AutoSize = true;
            this.pbjzjtzfs_cbx3.Location = new System.Drawing.Point(186, 129);
            this.pbjzjtzfs_cbx3.Name = "pbjzjtzfs_cbx3";
            this.pbjzjtzfs_cbx3.Size = new System.Drawing.Size(182, 17);
            this.pbjzjtzfs_cbx3.TabIndex = 79;
            this.pbjzjtzfs_cbx3.Text = "因评委评审错误而重新计算";
            this.pbjzjtzfs_cbx3.UseVisualStyleBackColor = true;
            this.pbjzjtzfs_cbx3.Click += new System.EventHandler(this.pbjzjtzfs_Click);
            // 
            // pbjzjtzfs_cbx2
            // 
            this.pbjzjtzfs_cbx2.AutoSize = true;
            this.pbjzjtzfs_cbx2.Location = new System.Drawing.Point(186, 108);
            this.pbjzjtzfs_cbx2.Name = "pbjzjtzfs_cbx2";
            this.pbjzjtzfs_cbx2.Size = new System.Drawing.Size(247, 17);
            this.pbjzjtzfs_cbx2.TabIndex = 78;
            this.pbjzjtzfs_cbx2.Text = "因招投标当事人异议、投诉而重新计算";
            this.pbjzjtzfs_cbx2.UseVisualStyleBackColor = true;
            this.pbjzjtzfs_cbx2.Click += new System.EventHandler(this.pbjzjtzfs_Click);
            // 
            // pbjzjtzfs_cbx1
            // 
            this.pbjzjtzfs_cbx1.AutoSize = true;
            this.pbjzjtzfs_cbx1.Location = new System.Drawing.Point(186, 85);
            this.pbjzjtzfs_cbx1.Name = "pbjzjtzfs_cbx1";
            this.pbjzjtzfs_cbx1.Size = new System.Drawing.Size(143, 17);
            this.pbjzjtzfs_cbx1.TabIndex = 77;
            this.pbjzjtzfs_cbx1.Text = "不因任何情形而改变";
            this.pbjzjtzfs_cbx1.UseVisualStyleBackColor = true;
            this.pbjzjtzfs_cbx1.Click += new System.EventHandler(this.pbjzjtzfs_Click);
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(9, 86);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(163, 13);
            this.label74.TabIndex = 76;
            this.label74.Text = "评标后评标基准价调整方式";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 13);
            this.label6.TabIndex = 74;
            this.label6.Text = "每降低1%扣";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(133, 47);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(386, 13);
            this.label43.TabIndex = 73;
            this.label43.Text = "分，不足1%的按内插法计入偏离不足1%的，按照插入法计算得分。";
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(8, 17);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(192, 18);
            this.label40.TabIndex = 66;
            this.label40.Text = "偏离评标基准价的的每增加1%扣";
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(252, 17);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(287, 18);
            this.label41.TabIndex = 67;
            this.label41.Text = "分，";
            // 
            // txt_pcl3
            // 
            this.txt_pcl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txt_pcl3.Location = new System.Drawing.Point(85, 43);
            this.txt_pcl3.Name = "txt_pcl3";
            this.txt_pcl3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_pcl3.Size = new System.Drawing.Size(44, 22);
            this.txt_pcl3.TabIndex = 48;
            this.txt_pcl3.Text = "0.6";
            this.txt_pcl3.TextChanged += new System.EventHandler(this.txt_ff1_num1_TextChanged);
            this.txt_pcl3.Validating += new System.ComponentModel.CancelEventHandler(this.txt_pcl2_Validating);
            // 
            // txt_pcl2
            // 
            this.txt_pcl2.Location = new System.Drawing.Point(205, 14);
            this.txt_pcl2.Name = "txt_pcl2";
            this.txt_pcl2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_pcl2.Size = new System.Drawing.Size(44, 22);
            this.txt_pcl2.TabIndex = 47;
            this.txt_pcl2.Text = "0.9";
            this.txt_pcl2.TextChanged += new System.EventHandler(this.txt_ff1_num1_TextChanged);
            this.txt_pcl2.Validating += new System.ComponentModel.CancelEventHandler(this.txt_pcl2_Validating);
            // 
            // panel_ff6
            // 
            this.panel_ff6.Controls.Add(this.txt_gssm);
            this.panel_ff6.Controls.Add(this.label52);
            this.panel_ff6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_ff6.Location = new System.Drawing.Point(0, 853);
            this.panel_ff6.Name = "panel_ff6";
            this.panel_ff6.Size = new System.Drawing.Size(1080, 87);
            this.panel_ff6.TabIndex = 0;
            // 
            // txt_gssm
            // 
            this.txt_gssm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_gssm.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txt_gssm.Location = new System.Drawing.Point(78, 8);
            this.txt_gssm.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.txt_gssm.Multiline = true;
            this.txt_gssm.Name = "txt_gssm";
            this.txt_gssm.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_gssm.Size = new System.Drawing.Size(987, 72);
            this.txt_gssm.TabIndex = 43;
            this.txt_gssm.TextChanged += new System.EventHandler(this.txt_ff1_num1_TextChanged);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(11, 12);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(72, 13);
            this.label52.TabIndex = 0;
            this.label52.Text = "公式说明：";
            // 
            // panel_ff5
            // 
            this.panel_ff5.Controls.Add(this.groupBox8);
            this.panel_ff5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_ff5.Location = new System.Drawing.Point(0, 606);
            this.panel_ff5.Name = "panel_ff5";
            this.panel_ff5.Size = new System.Drawing.Size(1080, 247);
            this.panel_ff5.TabIndex = 2;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label9);
            this.groupBox8.Controls.Add(this.panel24);
            this.groupBox8.Location = new System.Drawing.Point(24, 17);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(1041, 206);
            this.groupBox8.TabIndex = 46;
            this.groupBox8.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(18, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(948, 117);
            this.label9.TabIndex = 1;
            this.label9.Text = resources.GetString("label9.Text");
            // 
            // panel24
            // 
            this.panel24.Controls.Add(this.label73);
            this.panel24.Controls.Add(this.label69);
            this.panel24.Controls.Add(this.ff5txt2);
            this.panel24.Controls.Add(this.ff5txt1);
            this.panel24.Controls.Add(this.label66);
            this.panel24.Controls.Add(this.label67);
            this.panel24.Controls.Add(this.label68);
            this.panel24.Controls.Add(this.ff5gcszCbx);
            this.panel24.Location = new System.Drawing.Point(21, 147);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(1014, 40);
            this.panel24.TabIndex = 45;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(749, 14);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(14, 13);
            this.label73.TabIndex = 87;
            this.label73.Text = "%";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(590, 14);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(14, 13);
            this.label69.TabIndex = 86;
            this.label69.Text = "%";
            // 
            // ff5txt2
            // 
            this.ff5txt2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ff5txt2.Location = new System.Drawing.Point(668, 10);
            this.ff5txt2.Name = "ff5txt2";
            this.ff5txt2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ff5txt2.Size = new System.Drawing.Size(75, 22);
            this.ff5txt2.TabIndex = 85;
            // 
            // ff5txt1
            // 
            this.ff5txt1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ff5txt1.Location = new System.Drawing.Point(512, 10);
            this.ff5txt1.Name = "ff5txt1";
            this.ff5txt1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ff5txt1.Size = new System.Drawing.Size(75, 22);
            this.ff5txt1.TabIndex = 84;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(629, 13);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(33, 13);
            this.label66.TabIndex = 83;
            this.label66.Text = "Δ值";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(445, 14);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(66, 13);
            this.label67.TabIndex = 46;
            this.label67.Text = "k值取值为";
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(10, 14);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(124, 13);
            this.label68.TabIndex = 45;
            this.label68.Text = "方法五工程类型设置";
            // 
            // ff5gcszCbx
            // 
            this.ff5gcszCbx.AutoCompleteCustomSource.AddRange(new string[] {
            "1、房屋建筑工程",
            "2、装饰装修、建筑幕墙及钢结构工程",
            "3、机电安装工程",
            "4、市政工程",
            "5、绿化工程"});
            this.ff5gcszCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ff5gcszCbx.FormattingEnabled = true;
            this.ff5gcszCbx.Items.AddRange(new object[] {
            "1、房屋建筑工程",
            "2、装饰装修、建筑幕墙及钢结构工程",
            "3、机电安装工程",
            "4、市政工程",
            "5、绿化工程"});
            this.ff5gcszCbx.Location = new System.Drawing.Point(140, 11);
            this.ff5gcszCbx.Name = "ff5gcszCbx";
            this.ff5gcszCbx.Size = new System.Drawing.Size(183, 21);
            this.ff5gcszCbx.TabIndex = 44;
            // 
            // panel_ff4
            // 
            this.panel_ff4.Controls.Add(this.groupBox7);
            this.panel_ff4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_ff4.Location = new System.Drawing.Point(0, 384);
            this.panel_ff4.Name = "panel_ff4";
            this.panel_ff4.Size = new System.Drawing.Size(1080, 222);
            this.panel_ff4.TabIndex = 1;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label7);
            this.groupBox7.Controls.Add(this.panel22);
            this.groupBox7.Location = new System.Drawing.Point(24, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(1041, 203);
            this.groupBox7.TabIndex = 3;
            this.groupBox7.TabStop = false;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(956, 117);
            this.label7.TabIndex = 1;
            this.label7.Text = resources.GetString("label7.Text");
            // 
            // panel22
            // 
            this.panel22.Controls.Add(this.ff4txt1);
            this.panel22.Controls.Add(this.label57);
            this.panel22.Controls.Add(this.label56);
            this.panel22.Controls.Add(this.ff4gcszCbx);
            this.panel22.Location = new System.Drawing.Point(21, 150);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(1014, 40);
            this.panel22.TabIndex = 44;
            // 
            // ff4txt1
            // 
            this.ff4txt1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ff4txt1.Location = new System.Drawing.Point(509, 10);
            this.ff4txt1.Name = "ff4txt1";
            this.ff4txt1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ff4txt1.Size = new System.Drawing.Size(75, 22);
            this.ff4txt1.TabIndex = 85;
            this.ff4txt1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.justInt_KeyPress);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(445, 14);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(66, 13);
            this.label57.TabIndex = 46;
            this.label57.Text = "k值取值为";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(6, 13);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(124, 13);
            this.label56.TabIndex = 45;
            this.label56.Text = "方法四工程类型设置";
            // 
            // ff4gcszCbx
            // 
            this.ff4gcszCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ff4gcszCbx.FormattingEnabled = true;
            this.ff4gcszCbx.Items.AddRange(new object[] {
            "1、建筑工程",
            "2、装修、安装工程",
            "3、市政工程",
            "4、园林绿化工程",
            "5、其他工程"});
            this.ff4gcszCbx.Location = new System.Drawing.Point(139, 10);
            this.ff4gcszCbx.Name = "ff4gcszCbx";
            this.ff4gcszCbx.Size = new System.Drawing.Size(183, 21);
            this.ff4gcszCbx.TabIndex = 44;
            // 
            // panel_ff3
            // 
            this.panel_ff3.Controls.Add(this.groupBox6);
            this.panel_ff3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_ff3.Location = new System.Drawing.Point(0, 317);
            this.panel_ff3.Name = "panel_ff3";
            this.panel_ff3.Size = new System.Drawing.Size(1080, 67);
            this.panel_ff3.TabIndex = 0;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label58);
            this.groupBox6.Location = new System.Drawing.Point(24, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(1041, 44);
            this.groupBox6.TabIndex = 2;
            this.groupBox6.TabStop = false;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(23, 18);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(313, 13);
            this.label58.TabIndex = 0;
            this.label58.Text = "方法三:以有效投标文件的次低评标价为评标基准价。";
            // 
            // panel_ff2
            // 
            this.panel_ff2.Controls.Add(this.groupBox5);
            this.panel_ff2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_ff2.Location = new System.Drawing.Point(0, 162);
            this.panel_ff2.Name = "panel_ff2";
            this.panel_ff2.Size = new System.Drawing.Size(1080, 155);
            this.panel_ff2.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label65);
            this.groupBox5.Controls.Add(this.panel23);
            this.groupBox5.Location = new System.Drawing.Point(24, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(1041, 137);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(23, 18);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(895, 52);
            this.label65.TabIndex = 46;
            this.label65.Text = resources.GetString("label65.Text");
            // 
            // panel23
            // 
            this.panel23.Controls.Add(this.numericff2K2);
            this.panel23.Controls.Add(this.label63);
            this.panel23.Controls.Add(this.label64);
            this.panel23.Location = new System.Drawing.Point(494, 91);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(414, 40);
            this.panel23.TabIndex = 45;
            // 
            // numericff2K2
            // 
            this.numericff2K2.Location = new System.Drawing.Point(143, 9);
            this.numericff2K2.Minimum = new decimal(new int[] {
            84,
            0,
            0,
            0});
            this.numericff2K2.Name = "numericff2K2";
            this.numericff2K2.ReadOnly = true;
            this.numericff2K2.Size = new System.Drawing.Size(65, 22);
            this.numericff2K2.TabIndex = 82;
            this.numericff2K2.Value = new decimal(new int[] {
            84,
            0,
            0,
            0});
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(214, 13);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(174, 13);
            this.label63.TabIndex = 48;
            this.label63.Text = "（K2标准值为84%—100%）。";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(64, 11);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(73, 13);
            this.label64.TabIndex = 46;
            this.label64.Text = "k2值取值为";
            // 
            // panel_ff1
            // 
            this.panel_ff1.Controls.Add(this.groupBox4);
            this.panel_ff1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_ff1.Location = new System.Drawing.Point(0, 78);
            this.panel_ff1.Name = "panel_ff1";
            this.panel_ff1.Size = new System.Drawing.Size(1080, 84);
            this.panel_ff1.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label76);
            this.groupBox4.Location = new System.Drawing.Point(24, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(1041, 68);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(23, 18);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(989, 39);
            this.label76.TabIndex = 0;
            this.label76.Text = resources.GetString("label76.Text");
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.panel_selcetallff);
            this.panel9.Controls.Add(this.label42);
            this.panel9.Controls.Add(this.cbb_jzjSelect);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 39);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1080, 39);
            this.panel9.TabIndex = 59;
            // 
            // panel_selcetallff
            // 
            this.panel_selcetallff.Controls.Add(this.checkBox_ff4);
            this.panel_selcetallff.Controls.Add(this.checkBox_ff3);
            this.panel_selcetallff.Controls.Add(this.checkBox_ff2);
            this.panel_selcetallff.Controls.Add(this.checkBox_ff1);
            this.panel_selcetallff.Location = new System.Drawing.Point(319, 4);
            this.panel_selcetallff.Name = "panel_selcetallff";
            this.panel_selcetallff.Size = new System.Drawing.Size(394, 31);
            this.panel_selcetallff.TabIndex = 60;
            // 
            // checkBox_ff4
            // 
            this.checkBox_ff4.AutoSize = true;
            this.checkBox_ff4.Checked = true;
            this.checkBox_ff4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ff4.Enabled = false;
            this.checkBox_ff4.Location = new System.Drawing.Point(294, 6);
            this.checkBox_ff4.Name = "checkBox_ff4";
            this.checkBox_ff4.Size = new System.Drawing.Size(65, 17);
            this.checkBox_ff4.TabIndex = 59;
            this.checkBox_ff4.Text = "方法四";
            this.checkBox_ff4.UseVisualStyleBackColor = true;
            this.checkBox_ff4.CheckedChanged += new System.EventHandler(this.checkBox_ff2_CheckedChanged);
            // 
            // checkBox_ff3
            // 
            this.checkBox_ff3.AutoSize = true;
            this.checkBox_ff3.Checked = true;
            this.checkBox_ff3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ff3.Location = new System.Drawing.Point(199, 6);
            this.checkBox_ff3.Name = "checkBox_ff3";
            this.checkBox_ff3.Size = new System.Drawing.Size(65, 17);
            this.checkBox_ff3.TabIndex = 59;
            this.checkBox_ff3.Text = "方法三";
            this.checkBox_ff3.UseVisualStyleBackColor = true;
            this.checkBox_ff3.CheckedChanged += new System.EventHandler(this.checkBox_ff2_CheckedChanged);
            // 
            // checkBox_ff2
            // 
            this.checkBox_ff2.AutoSize = true;
            this.checkBox_ff2.Checked = true;
            this.checkBox_ff2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ff2.Location = new System.Drawing.Point(104, 6);
            this.checkBox_ff2.Name = "checkBox_ff2";
            this.checkBox_ff2.Size = new System.Drawing.Size(65, 17);
            this.checkBox_ff2.TabIndex = 59;
            this.checkBox_ff2.Text = "方法二";
            this.checkBox_ff2.UseVisualStyleBackColor = true;
            this.checkBox_ff2.CheckedChanged += new System.EventHandler(this.checkBox_ff2_CheckedChanged);
            // 
            // checkBox_ff1
            // 
            this.checkBox_ff1.AutoSize = true;
            this.checkBox_ff1.Checked = true;
            this.checkBox_ff1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ff1.Location = new System.Drawing.Point(9, 7);
            this.checkBox_ff1.Name = "checkBox_ff1";
            this.checkBox_ff1.Size = new System.Drawing.Size(65, 17);
            this.checkBox_ff1.TabIndex = 59;
            this.checkBox_ff1.Text = "方法一";
            this.checkBox_ff1.UseVisualStyleBackColor = true;
            this.checkBox_ff1.CheckedChanged += new System.EventHandler(this.checkBox_ff2_CheckedChanged);
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(3, 8);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(113, 20);
            this.label42.TabIndex = 58;
            this.label42.Text = "基准价计算方法";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbb_jzjSelect
            // 
            this.cbb_jzjSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_jzjSelect.FormattingEnabled = true;
            this.cbb_jzjSelect.Items.AddRange(new object[] {
            "开标时从以下方法中随机抽取确定"});
            this.cbb_jzjSelect.Location = new System.Drawing.Point(122, 8);
            this.cbb_jzjSelect.Name = "cbb_jzjSelect";
            this.cbb_jzjSelect.Size = new System.Drawing.Size(183, 21);
            this.cbb_jzjSelect.TabIndex = 41;
            this.cbb_jzjSelect.SelectedIndexChanged += new System.EventHandler(this.cbb_jzjSelect_SelectedIndexChanged);
            // 
            // panelfs
            // 
            this.panelfs.Controls.Add(this.label70);
            this.panelfs.Controls.Add(this.panelfs_selectfs);
            this.panelfs.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelfs.Location = new System.Drawing.Point(0, 0);
            this.panelfs.Name = "panelfs";
            this.panelfs.Size = new System.Drawing.Size(1080, 39);
            this.panelfs.TabIndex = 201;
            // 
            // label70
            // 
            this.label70.Location = new System.Drawing.Point(3, 3);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(155, 30);
            this.label70.TabIndex = 200;
            this.label70.Text = "基准价计算及修正方式";
            this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelfs_selectfs
            // 
            this.panelfs_selectfs.Controls.Add(this.radio_fs3);
            this.panelfs_selectfs.Controls.Add(this.radio_fs2);
            this.panelfs_selectfs.Controls.Add(this.radio_fs1);
            this.panelfs_selectfs.Location = new System.Drawing.Point(229, 3);
            this.panelfs_selectfs.Name = "panelfs_selectfs";
            this.panelfs_selectfs.Size = new System.Drawing.Size(394, 31);
            this.panelfs_selectfs.TabIndex = 203;
            // 
            // radio_fs3
            // 
            this.radio_fs3.AutoSize = true;
            this.radio_fs3.Location = new System.Drawing.Point(294, 3);
            this.radio_fs3.Name = "radio_fs3";
            this.radio_fs3.Size = new System.Drawing.Size(64, 17);
            this.radio_fs3.TabIndex = 206;
            this.radio_fs3.TabStop = true;
            this.radio_fs3.Text = "方式三";
            this.radio_fs3.UseVisualStyleBackColor = true;
            this.radio_fs3.CheckedChanged += new System.EventHandler(this.radio_fs1_CheckedChanged);
            // 
            // radio_fs2
            // 
            this.radio_fs2.AutoSize = true;
            this.radio_fs2.Location = new System.Drawing.Point(199, 3);
            this.radio_fs2.Name = "radio_fs2";
            this.radio_fs2.Size = new System.Drawing.Size(64, 17);
            this.radio_fs2.TabIndex = 205;
            this.radio_fs2.TabStop = true;
            this.radio_fs2.Text = "方式二";
            this.radio_fs2.UseVisualStyleBackColor = true;
            this.radio_fs2.CheckedChanged += new System.EventHandler(this.radio_fs1_CheckedChanged);
            // 
            // radio_fs1
            // 
            this.radio_fs1.AutoSize = true;
            this.radio_fs1.Checked = true;
            this.radio_fs1.Location = new System.Drawing.Point(100, 3);
            this.radio_fs1.Name = "radio_fs1";
            this.radio_fs1.Size = new System.Drawing.Size(64, 17);
            this.radio_fs1.TabIndex = 204;
            this.radio_fs1.TabStop = true;
            this.radio_fs1.Text = "方式一";
            this.radio_fs1.UseVisualStyleBackColor = true;
            this.radio_fs1.CheckedChanged += new System.EventHandler(this.radio_fs1_CheckedChanged);
            // 
            // HLXtab2
            // 
            this.HLXtab2.BackColor = System.Drawing.Color.Transparent;
            this.HLXtab2.Controls.Add(this.panel6);
            this.HLXtab2.Controls.Add(this.splitter7);
            this.HLXtab2.Controls.Add(this.HLXTopPanel);
            this.HLXtab2.Location = new System.Drawing.Point(4, 23);
            this.HLXtab2.Name = "HLXtab2";
            this.HLXtab2.Padding = new System.Windows.Forms.Padding(3);
            this.HLXtab2.Size = new System.Drawing.Size(1097, 428);
            this.HLXtab2.TabIndex = 1;
            this.HLXtab2.Text = "经济标合理性评分";
            this.HLXtab2.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.HLXMainTab);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(3, 59);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1091, 366);
            this.panel6.TabIndex = 53;
            // 
            // HLXMainTab
            // 
            this.HLXMainTab.Controls.Add(this.HLXtab);
            this.HLXMainTab.Controls.Add(this.Method1Tab);
            this.HLXMainTab.Controls.Add(this.Method2Tab);
            this.HLXMainTab.Controls.Add(this.Method3Tab);
            this.HLXMainTab.Controls.Add(this.Method4Tab);
            this.HLXMainTab.Controls.Add(this.Method5Tab);
            this.HLXMainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HLXMainTab.Location = new System.Drawing.Point(0, 0);
            this.HLXMainTab.Name = "HLXMainTab";
            this.HLXMainTab.SelectedIndex = 0;
            this.HLXMainTab.Size = new System.Drawing.Size(1091, 366);
            this.HLXMainTab.TabIndex = 50;
            // 
            // HLXtab
            // 
            this.HLXtab.BackColor = System.Drawing.SystemColors.Control;
            this.HLXtab.Controls.Add(this.JingJiHLCell);
            this.HLXtab.Location = new System.Drawing.Point(4, 23);
            this.HLXtab.Name = "HLXtab";
            this.HLXtab.Padding = new System.Windows.Forms.Padding(3);
            this.HLXtab.Size = new System.Drawing.Size(1083, 339);
            this.HLXtab.TabIndex = 0;
            this.HLXtab.Text = "评审因素设置";
            // 
            // JingJiHLCell
            // 
            this.JingJiHLCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.JingJiHLCell.Enabled = true;
            this.JingJiHLCell.Location = new System.Drawing.Point(3, 3);
            this.JingJiHLCell.Name = "JingJiHLCell";
            this.JingJiHLCell.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("JingJiHLCell.OcxState")));
            this.JingJiHLCell.Size = new System.Drawing.Size(1077, 333);
            this.JingJiHLCell.TabIndex = 49;
            this.JingJiHLCell.DropCellSelected += new AxCELL50Lib._DCell2000Events_DropCellSelectedEventHandler(this.JingJiHLCell_DropCellSelected);
            this.JingJiHLCell.EditFinish += new AxCELL50Lib._DCell2000Events_EditFinishEventHandler(this.Cell13_EditFinish);
            this.JingJiHLCell.SelChanged += new AxCELL50Lib._DCell2000Events_SelChangedEventHandler(this.ZHCell_SelChanged);
            this.JingJiHLCell.KeyDownEvent += new AxCELL50Lib._DCell2000Events_KeyDownEventHandler(this.CellKeyDown);
            // 
            // Method1Tab
            // 
            this.Method1Tab.Controls.Add(this.HLXTable1);
            this.Method1Tab.Location = new System.Drawing.Point(4, 23);
            this.Method1Tab.Name = "Method1Tab";
            this.Method1Tab.Padding = new System.Windows.Forms.Padding(3);
            this.Method1Tab.Size = new System.Drawing.Size(1083, 339);
            this.Method1Tab.TabIndex = 1;
            this.Method1Tab.Text = "办法一";
            this.Method1Tab.UseVisualStyleBackColor = true;
            // 
            // HLXTable1
            // 
            this.HLXTable1.AllowUserToDeleteRows = false;
            this.HLXTable1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.HLXTable1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.HLXTable1.BackgroundColor = System.Drawing.Color.White;
            this.HLXTable1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("宋体", 10F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.Padding = new System.Windows.Forms.Padding(2);
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.HLXTable1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.HLXTable1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.HLXTable1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("宋体", 10F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.HLXTable1.DefaultCellStyle = dataGridViewCellStyle8;
            this.HLXTable1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HLXTable1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.HLXTable1.EnableHeadersVisualStyles = false;
            this.HLXTable1.Font = new System.Drawing.Font("宋体", 10F);
            this.HLXTable1.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.HLXTable1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.HLXTable1.Location = new System.Drawing.Point(3, 3);
            this.HLXTable1.mFont = new System.Drawing.Font("宋体", 10F);
            this.HLXTable1.Name = "HLXTable1";
            this.HLXTable1.p_Name = null;
            this.HLXTable1.p_width = 0;
            this.HLXTable1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("宋体", 10F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.HLXTable1.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.HLXTable1.RowHeadersWidth = 25;
            this.HLXTable1.RowTemplate.Height = 23;
            this.HLXTable1.Size = new System.Drawing.Size(1077, 333);
            this.HLXTable1.TabIndex = 93;
            this.HLXTable1.ONCzcTableButtonClick += new CzcTable.CzcTable.ButtonClick(this.HLXTable1_ONCzcTableButtonClick);
            this.HLXTable1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.HLXTable1_CellValueChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 32.55017F;
            this.dataGridViewTextBoxColumn1.HeaderText = "项    目";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.FillWeight = 54.37876F;
            this.dataGridViewTextBoxColumn4.HeaderText = "内    容";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn5.FillWeight = 38.07107F;
            this.dataGridViewTextBoxColumn5.HeaderText = "说    明";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Method2Tab
            // 
            this.Method2Tab.Controls.Add(this.HLXTable2);
            this.Method2Tab.Location = new System.Drawing.Point(4, 23);
            this.Method2Tab.Name = "Method2Tab";
            this.Method2Tab.Size = new System.Drawing.Size(1083, 339);
            this.Method2Tab.TabIndex = 2;
            this.Method2Tab.Text = "办法二";
            this.Method2Tab.UseVisualStyleBackColor = true;
            // 
            // HLXTable2
            // 
            this.HLXTable2.AllowUserToDeleteRows = false;
            this.HLXTable2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.HLXTable2.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.HLXTable2.BackgroundColor = System.Drawing.Color.White;
            this.HLXTable2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle11.Font = new System.Drawing.Font("宋体", 10F);
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.Padding = new System.Windows.Forms.Padding(2);
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.HLXTable2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.HLXTable2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.HLXTable2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8});
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("宋体", 10F);
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.HLXTable2.DefaultCellStyle = dataGridViewCellStyle12;
            this.HLXTable2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HLXTable2.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.HLXTable2.EnableHeadersVisualStyles = false;
            this.HLXTable2.Font = new System.Drawing.Font("宋体", 10F);
            this.HLXTable2.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.HLXTable2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.HLXTable2.Location = new System.Drawing.Point(0, 0);
            this.HLXTable2.mFont = new System.Drawing.Font("宋体", 10F);
            this.HLXTable2.Name = "HLXTable2";
            this.HLXTable2.p_Name = null;
            this.HLXTable2.p_width = 0;
            this.HLXTable2.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("宋体", 10F);
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.HLXTable2.RowHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.HLXTable2.RowHeadersWidth = 25;
            this.HLXTable2.RowTemplate.Height = 23;
            this.HLXTable2.Size = new System.Drawing.Size(1083, 339);
            this.HLXTable2.TabIndex = 94;
            this.HLXTable2.ONCzcTableButtonClick += new CzcTable.CzcTable.ButtonClick(this.HLXTable2_ONCzcTableButtonClick);
            this.HLXTable2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.HLXTable2_CellValueChanged);
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.FillWeight = 112.288F;
            this.dataGridViewTextBoxColumn6.HeaderText = "项    目";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.FillWeight = 110.2501F;
            this.dataGridViewTextBoxColumn7.HeaderText = "内    容";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn8
            // 
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn8.FillWeight = 97.46193F;
            this.dataGridViewTextBoxColumn8.HeaderText = "说    明";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Method3Tab
            // 
            this.Method3Tab.Controls.Add(this.HLXTable3);
            this.Method3Tab.Location = new System.Drawing.Point(4, 23);
            this.Method3Tab.Name = "Method3Tab";
            this.Method3Tab.Size = new System.Drawing.Size(1083, 339);
            this.Method3Tab.TabIndex = 3;
            this.Method3Tab.Text = "办法三";
            this.Method3Tab.UseVisualStyleBackColor = true;
            // 
            // HLXTable3
            // 
            this.HLXTable3.AllowUserToDeleteRows = false;
            this.HLXTable3.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.HLXTable3.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.HLXTable3.BackgroundColor = System.Drawing.Color.White;
            this.HLXTable3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle15.Font = new System.Drawing.Font("宋体", 10F);
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.Padding = new System.Windows.Forms.Padding(2);
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.HLXTable3.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.HLXTable3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.HLXTable3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11});
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("宋体", 10F);
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.HLXTable3.DefaultCellStyle = dataGridViewCellStyle16;
            this.HLXTable3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HLXTable3.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.HLXTable3.EnableHeadersVisualStyles = false;
            this.HLXTable3.Font = new System.Drawing.Font("宋体", 10F);
            this.HLXTable3.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.HLXTable3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.HLXTable3.Location = new System.Drawing.Point(0, 0);
            this.HLXTable3.mFont = new System.Drawing.Font("宋体", 10F);
            this.HLXTable3.Name = "HLXTable3";
            this.HLXTable3.p_Name = null;
            this.HLXTable3.p_width = 0;
            this.HLXTable3.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("宋体", 10F);
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.HLXTable3.RowHeadersDefaultCellStyle = dataGridViewCellStyle17;
            this.HLXTable3.RowHeadersWidth = 25;
            this.HLXTable3.RowTemplate.Height = 23;
            this.HLXTable3.Size = new System.Drawing.Size(1083, 339);
            this.HLXTable3.TabIndex = 94;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.FillWeight = 104.4006F;
            this.dataGridViewTextBoxColumn9.HeaderText = "项    目";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.FillWeight = 118.1375F;
            this.dataGridViewTextBoxColumn10.HeaderText = "内    容";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn11
            // 
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle18;
            this.dataGridViewTextBoxColumn11.FillWeight = 97.46193F;
        }
    }
}
