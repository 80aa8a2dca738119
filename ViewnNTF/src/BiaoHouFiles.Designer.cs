using System.Windows.Forms;

namespace ViewnNTF
{
    partial class BiaoHouFiles
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitBiaoHou;
        private System.Windows.Forms.TreeView treeFiles;
        private System.Windows.Forms.DataGridViewEx XinXiTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.Panel panelTree;
        private System.Windows.Forms.SplitContainer splitChildContainer;
        private System.Windows.Forms.TreeView treeChildFiles;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitBiaoHou = new System.Windows.Forms.SplitContainer();
            this.treeFiles = new System.Windows.Forms.TreeView();
            this.panelTree = new System.Windows.Forms.Panel();
            this.splitChildContainer = new System.Windows.Forms.SplitContainer();
            this.treeChildFiles = new System.Windows.Forms.TreeView();
            this.XinXiTable = new System.Windows.Forms.DataGridViewEx();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitBiaoHou.Panel1.SuspendLayout();
            this.splitBiaoHou.Panel2.SuspendLayout();
            this.splitBiaoHou.SuspendLayout();
            this.panelTree.SuspendLayout();
            this.splitChildContainer.Panel1.SuspendLayout();
            this.splitChildContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XinXiTable)).BeginInit();
            this.SuspendLayout();
            // 
            // splitBiaoHou
            // 
            this.splitBiaoHou.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitBiaoHou.Location = new System.Drawing.Point(0, 0);
            this.splitBiaoHou.Name = "splitBiaoHou";
            this.splitBiaoHou.Panel1.Controls.Add(this.treeFiles);
            this.splitBiaoHou.Panel2.Controls.Add(this.panelTree);
            this.splitBiaoHou.Panel2.Controls.Add(this.XinXiTable);
            this.splitBiaoHou.Size = new System.Drawing.Size(820, 486);
            this.splitBiaoHou.SplitterDistance = 150;
            this.splitBiaoHou.TabIndex = 0;
            // 
            // treeFiles
            // 
            this.treeFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeFiles.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeFiles.HideSelection = false;
            this.treeFiles.Location = new System.Drawing.Point(0, 0);
            this.treeFiles.Name = "treeFiles";
            this.treeFiles.Size = new System.Drawing.Size(200, 486);
            this.treeFiles.TabIndex = 0;
            this.treeFiles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeFiles_AfterSelect);
            this.treeFiles.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tree_DrawNode);
            // 
            // panelTree
            // 
            this.panelTree.Controls.Add(this.splitChildContainer);
            this.panelTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTree.Location = new System.Drawing.Point(0, 0);
            this.panelTree.Name = "panelTree";
            this.panelTree.Size = new System.Drawing.Size(616, 486);
            this.panelTree.TabIndex = 11;
            // 
            // splitChildContainer
            // 
            this.splitChildContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitChildContainer.Location = new System.Drawing.Point(0, 0);
            this.splitChildContainer.Name = "splitChildContainer";
            this.splitChildContainer.Panel1.Controls.Add(this.treeChildFiles);
            this.splitChildContainer.Size = new System.Drawing.Size(616, 486);
            this.splitChildContainer.SplitterDistance = 160;
            this.splitChildContainer.TabIndex = 0;
            // 
            // treeChildFiles
            // 
            this.treeChildFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeChildFiles.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeChildFiles.HideSelection = false;
            this.treeChildFiles.Location = new System.Drawing.Point(0, 0);
            this.treeChildFiles.Name = "treeChildFiles";
            this.treeChildFiles.Size = new System.Drawing.Size(187, 486);
            this.treeChildFiles.TabIndex = 0;
            this.treeChildFiles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeChildFiles_AfterSelect);
            this.treeChildFiles.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tree_DrawNode);
            // 
            // XinXiTable
            // 
            this.XinXiTable.AllowUserToAddRows = false;
            this.XinXiTable.AllowUserToDeleteRows = false;
            this.XinXiTable.AllowUserToResizeRows = false;
            this.XinXiTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.XinXiTable.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.XinXiTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.XinXiTable.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(197)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.XinXiTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.XinXiTable.ColumnHeadersHeight = 25;
            this.XinXiTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.XinXiTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(197)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.XinXiTable.DefaultCellStyle = dataGridViewCellStyle2;
            this.XinXiTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.XinXiTable.EnableHeadersVisualStyles = false;
            this.XinXiTable.Location = new System.Drawing.Point(0, 0);
            this.XinXiTable.Name = "XinXiTable";
            this.XinXiTable.ReadOnly = true;
            this.XinXiTable.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(197)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.XinXiTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.XinXiTable.RowHeadersWidth = 27;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(197)))), ((int)(((byte)(255)))));
            this.XinXiTable.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.XinXiTable.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.XinXiTable.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(197)))), ((int)(((byte)(255)))));
            this.XinXiTable.RowTemplate.Height = 25;
            this.XinXiTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.XinXiTable.ShowCellErrors = false;
            this.XinXiTable.Size = new System.Drawing.Size(616, 486);
            this.XinXiTable.TabIndex = 10;
            this.XinXiTable.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.XinXiTable_CellPainting);
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 65.98985F;
            this.dataGridViewTextBoxColumn2.HeaderText = "项目";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 64.01015F;
            this.dataGridViewTextBoxColumn3.HeaderText = "内容";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // BiaoHouFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 486);
            this.Controls.Add(this.splitBiaoHou);
            this.Name = "BiaoHouFiles";
            this.ShowInTaskbar = false;
            this.Text = "预览全部标后数据(*.rar)";
            this.splitBiaoHou.Panel1.ResumeLayout(false);
            this.splitBiaoHou.Panel2.ResumeLayout(false);
            this.splitBiaoHou.ResumeLayout(false);
            this.panelTree.ResumeLayout(false);
            this.splitChildContainer.Panel1.ResumeLayout(false);
            this.splitChildContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.XinXiTable)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
