using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DalbeLor
{
    public partial class TypeViewerFormRanna : UserControl
    {
        private System.Windows.Forms.GroupBox LadderGroupBox;
        private System.Windows.Forms.PictureBox pictureBox3D;
        private System.Windows.Forms.PictureBox pictureBox2D;
        private System.Windows.Forms.GroupBox ladderModeGroup;
        private System.Windows.Forms.RadioButton radioButton3D;
        private System.Windows.Forms.RadioButton radioButton2D;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddManual;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddFromDrawing;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem executeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemModify;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private NoDoubleClickAutoCheckListview listSizes;
        private ColumnHeader SerialNo;
        private ColumnHeader Sizes;
        private ColumnHeader Justification;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem väljAllaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem väljBortAllaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem väljInverteratToolStripMenuItem;
        private ColumnHeader UserText;
      #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LadderGroupBox = new System.Windows.Forms.GroupBox();
            this.ladderModeGroup = new System.Windows.Forms.GroupBox();
            this.radioButton3D = new System.Windows.Forms.RadioButton();
            this.radioButton2D = new System.Windows.Forms.RadioButton();
            this.pictureBox3D = new System.Windows.Forms.PictureBox();
            this.pictureBox2D = new System.Windows.Forms.PictureBox();
            this.listSizes = new DalbeLor.NoDoubleClickAutoCheckListview();
            this.SerialNo = new System.Windows.Forms.ColumnHeader();
            this.Sizes = new System.Windows.Forms.ColumnHeader();
            this.Justification = new System.Windows.Forms.ColumnHeader();
            this.UserText = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.executeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddManual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddFromDrawing = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemModify = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.väljAllaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.väljBortAllaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.väljInverteratToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LadderGroupBox.SuspendLayout();
            this.ladderModeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2D)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LadderGroupBox
            // 
            this.LadderGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LadderGroupBox.Controls.Add(this.ladderModeGroup);
            this.LadderGroupBox.Controls.Add(this.listSizes);
            this.LadderGroupBox.Location = new System.Drawing.Point(9, 6);
            this.LadderGroupBox.Name = "LadderGroupBox";
            this.LadderGroupBox.Size = new System.Drawing.Size(302, 396);
            this.LadderGroupBox.TabIndex = 0;
            this.LadderGroupBox.TabStop = false;
            // 
            // ladderModeGroup
            // 
            this.ladderModeGroup.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ladderModeGroup.Controls.Add(this.radioButton3D);
            this.ladderModeGroup.Controls.Add(this.radioButton2D);
            this.ladderModeGroup.Controls.Add(this.pictureBox2D);
            this.ladderModeGroup.Controls.Add(this.pictureBox3D);
            this.ladderModeGroup.Location = new System.Drawing.Point(8, 19);
            this.ladderModeGroup.Name = "ladderModeGroup";
            this.ladderModeGroup.Size = new System.Drawing.Size(278, 140);
            this.ladderModeGroup.TabIndex = 5;
            this.ladderModeGroup.TabStop = false;
            // 
            // radioButton3D
            // 
            this.radioButton3D.Enabled = false;
            this.radioButton3D.AutoSize = true;
            this.radioButton3D.Location = new System.Drawing.Point(142, 12);
            this.radioButton3D.Name = "radioButton3D";
            this.radioButton3D.Size = new System.Drawing.Size(81, 17);
            this.radioButton3D.TabIndex = 1;
            this.radioButton3D.Text = "Ladder - 3D";
            this.radioButton3D.UseVisualStyleBackColor = true;
            this.radioButton3D.CheckedChanged += new System.EventHandler(this.radioButton3D_CheckedChanged);
            // 
            // radioButton2D
            // 
            this.radioButton2D.AutoSize = true;
            this.radioButton2D.Checked = true;
            this.radioButton2D.Location = new System.Drawing.Point(55, 12);
            this.radioButton2D.Name = "radioButton2D";
            this.radioButton2D.Size = new System.Drawing.Size(81, 17);
            this.radioButton2D.TabIndex = 0;
            this.radioButton2D.TabStop = true;
            this.radioButton2D.Text = "Ladder - 2D";
            this.radioButton2D.UseVisualStyleBackColor = true;
            this.radioButton2D.CheckedChanged += new System.EventHandler(this.radioButton2D_CheckedChanged);
            // 
            // pictureBox3D
            // 
            this.pictureBox3D.Image = global::DalbeLor.Properties1.Resources.ladder2d_white;
            this.pictureBox3D.Location = new System.Drawing.Point(68, 36);
            this.pictureBox3D.Name = "pictureBox3D";
            this.pictureBox3D.Size = new System.Drawing.Size(143, 100);
            this.pictureBox3D.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3D.TabIndex = 8;
            this.pictureBox3D.TabStop = false;
            // 
            // pictureBox2D
            // 
            this.pictureBox2D.Image = global::DalbeLor.Properties1.Resources.ladder2d_white;
            this.pictureBox2D.Location = new System.Drawing.Point(68, 36);
            this.pictureBox2D.Name = "pictureBox2D";
            this.pictureBox2D.Size = new System.Drawing.Size(143, 100);
            this.pictureBox2D.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2D.TabIndex = 6;
            this.pictureBox2D.TabStop = false;
            this.pictureBox2D.Click += new System.EventHandler(this.pictureBox2D_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.väljAllaToolStripMenuItem,
            this.väljBortAllaToolStripMenuItem,
            this.väljInverteratToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem1.Text = "Välj";
            // 
            // listSizes
            // 
            this.listSizes.AllowDrop = true;
            this.listSizes.AllowReorder = true;
            this.listSizes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listSizes.CheckBoxes = true;
            this.listSizes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SerialNo,
            this.Sizes,
            this.Justification,
            this.UserText});
            this.listSizes.ContextMenuStrip = this.contextMenuStrip1;
            this.listSizes.FullRowSelect = true;
            this.listSizes.GridLines = true;
            this.listSizes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
            this.listSizes.Location = new System.Drawing.Point(8, 169);
            this.listSizes.MultiSelect = false;
            this.listSizes.Name = "listSizes";
            this.listSizes.Size = new System.Drawing.Size(288, 221);
            this.listSizes.TabIndex = 11;
            this.listSizes.UseCompatibleStateImageBehavior = false;
            this.listSizes.View = System.Windows.Forms.View.Details;
            this.listSizes.SelectedIndexChanged += new System.EventHandler(this.listSizes_SelectedIndexChanged);
            this.listSizes.DoubleClick += new System.EventHandler(this.listSizes_DoubleClick);
            this.listSizes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listSizes_MouseUp);
            this.listSizes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listSizes_MouseDown);
            this.listSizes.DragDrop += new System.Windows.Forms.DragEventHandler(this.listSizes_DragDrop);
            this.listSizes.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listSizes_ColumnClick);
            // 
            // SerialNo
            // 
            this.SerialNo.Text = "SNo";
            this.SerialNo.Width = 40;
            // 
            // Sizes
            // 
            this.Sizes.Text = "Dimension";
            this.Sizes.Width = 70;
            // 
            // Justification
            // 
            this.Justification.Text = "Position";
            this.Justification.Width = 85;
            // 
            // UserText
            // 
            this.UserText.Text = "Beskrivning";
            this.UserText.Width = 70;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.executeToolStripMenuItem,
            this.toolStripMenuItemAddManual,
            this.toolStripMenuItemAddFromDrawing,
            this.toolStripMenuItemModify,
            this.toolStripMenuItemDelete,
            this.exportToolStripMenuItem,
            this.importToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 158);
            // 
            // executeToolStripMenuItem
            // 
            this.executeToolStripMenuItem.Name = "executeToolStripMenuItem";
            this.executeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.executeToolStripMenuItem.Text = "Sätt in detalj";
            this.executeToolStripMenuItem.Click += new System.EventHandler(this.executeToolStripMenuItem_Click);
            // 
            // toolStripMenuItemAddManual
            // 
            this.toolStripMenuItemAddManual.Name = "toolStripMenuItemAddManual";
            this.toolStripMenuItemAddManual.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemAddManual.Text = "Lägg till - Manuellt";
            this.toolStripMenuItemAddManual.Click += new System.EventHandler(this.toolStripMenuItemAddManual_Click);
            // 
            // toolStripMenuItemAddFromDrawing
            // 
            this.toolStripMenuItemAddFromDrawing.Name = "toolStripMenuItemAddFromDrawing";
            this.toolStripMenuItemAddFromDrawing.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemAddFromDrawing.Text = "Lägg till från modell";
            this.toolStripMenuItemAddFromDrawing.Click += new System.EventHandler(this.toolStripMenuItemAddFromDrawing_Click);
            // 
            // toolStripMenuItemModify
            // 
            this.toolStripMenuItemModify.Name = "toolStripMenuItemModify";
            this.toolStripMenuItemModify.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemModify.Text = "Modifiera";
            this.toolStripMenuItemModify.Click += new System.EventHandler(this.toolStripMenuItemModify_Click);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Enabled = false;
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemDelete.Text = "Radera";
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.toolStripMenuItemDelete_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exportToolStripMenuItem.Text = "Export - detaljlista";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.importToolStripMenuItem.Text = "Import - detaljlista";
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // väljAllaToolStripMenuItem
            // 
            this.väljAllaToolStripMenuItem.Name = "väljAllaToolStripMenuItem";
            this.väljAllaToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.väljAllaToolStripMenuItem.Text = "Välj alla";
            this.väljAllaToolStripMenuItem.Click += new System.EventHandler(this.väljAllaToolStripMenuItem_Click);
            // 
            // väljBortAllaToolStripMenuItem
            // 
            this.väljBortAllaToolStripMenuItem.Name = "väljBortAllaToolStripMenuItem";
            this.väljBortAllaToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.väljBortAllaToolStripMenuItem.Text = "Välj bort alla";
            this.väljBortAllaToolStripMenuItem.Click += new System.EventHandler(this.väljBortAllaToolStripMenuItem_Click);
            // 
            // väljInverteratToolStripMenuItem
            // 
            this.väljInverteratToolStripMenuItem.Name = "väljInverteratToolStripMenuItem";
            this.väljInverteratToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.väljInverteratToolStripMenuItem.Text = "Välj Inverterat";
            this.väljInverteratToolStripMenuItem.Click += new System.EventHandler(this.väljInverteratToolStripMenuItem_Click);

            // 
            // TypeViewerFormRanna
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.LadderGroupBox);
            this.Name = "TypeViewerFormRanna";
            this.Size = new System.Drawing.Size(326, 405);
            this.Load += new System.EventHandler(this.TypeViewerForm_Load);
            this.LadderGroupBox.ResumeLayout(false);
            this.ladderModeGroup.ResumeLayout(false);
            this.ladderModeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2D)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
