using System.Windows.Forms;

namespace TelmeNix
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl1;
        private TabPage tabAutomatic;
        private TabPage tabManual;
        private RadioButton radioAutomatic;
        private RadioButton radioManual;
        private Label label11;
        private ComboBox comboBox1;
        public CheckedListBox uninstallprograms;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private Button btnRemoveFromControlPanel;
        private Button btnRemoveLicenseDetails;
        private Button btnRemoveFiles;
        private Button btnRemoveShortcuts;
        private Button btnSearchPath;
        private Button btnResetEnv;
        private Button btnUnloadMenu;
        private Button btnClose;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabControl1 = new TabControl();
            tabAutomatic = new TabPage("Automatisk");
            tabManual = new TabPage("Manuell");
            radioAutomatic = new RadioButton();
            radioManual = new RadioButton();
            label11 = new Label();
            comboBox1 = new ComboBox();
            uninstallprograms = new CheckedListBox();
            contextMenuStrip1 = new ContextMenuStrip(components);
            selectAllToolStripMenuItem = new ToolStripMenuItem();
            btnRemoveFromControlPanel = new Button();
            btnRemoveLicenseDetails = new Button();
            btnRemoveFiles = new Button();
            btnRemoveShortcuts = new Button();
            btnSearchPath = new Button();
            btnResetEnv = new Button();
            btnUnloadMenu = new Button();
            btnClose = new Button();
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            SuspendLayout();

            radioAutomatic.Text = "Automatisk";
            radioAutomatic.SetBounds(12, 12, 120, 24);
            radioAutomatic.CheckedChanged += radioAutomatic_CheckedChanged;
            radioManual.Text = "Manuell";
            radioManual.SetBounds(140, 12, 120, 24);
            label11.Text = "Produkt";
            label11.SetBounds(12, 44, 80, 20);
            label11.Click += label11_Click;
            comboBox1.SetBounds(100, 40, 280, 24);
            comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            selectAllToolStripMenuItem.Text = "Markera alla";
            selectAllToolStripMenuItem.Click += selectAllToolStripMenuItem_Click;
            contextMenuStrip1.Items.Add(selectAllToolStripMenuItem);
            uninstallprograms.SetBounds(12, 72, 368, 140);
            uninstallprograms.ContextMenuStrip = contextMenuStrip1;
            tabAutomatic.Controls.AddRange(new Control[] { radioAutomatic, radioManual, label11, comboBox1, uninstallprograms });

            Button[] manual = { btnRemoveFromControlPanel, btnRemoveLicenseDetails, btnRemoveFiles, btnRemoveShortcuts, btnSearchPath, btnResetEnv, btnUnloadMenu };
            string[] texts = { "Ta bort från Kontrollpanelen", "Ta bort licensuppgifter", "Ta bort filer", "Ta bort genvägar", "Ta bort sökvägar", "Återställ miljövariabler", "Ta bort menyer" };
            for (int i = 0; i < manual.Length; i++)
            {
                manual[i].Text = texts[i];
                manual[i].SetBounds(12, 12 + i * 30, 240, 26);
            }
            btnRemoveFromControlPanel.Click += btnRemoveFromControlPanel_Click;
            btnRemoveLicenseDetails.Click += btnRemoveLicenseDetails_Click;
            btnRemoveFiles.Click += btnRemoveFiles_Click;
            btnRemoveShortcuts.Click += btnRemoveShortcuts_Click;
            btnSearchPath.Click += btnSearchPath_Click;
            btnResetEnv.Click += btnResetEnv_Click;
            btnUnloadMenu.Click += btnUnloadMenu_Click;
            tabManual.Controls.AddRange(manual);

            tabControl1.TabPages.Add(tabAutomatic);
            tabControl1.TabPages.Add(tabManual);
            tabControl1.SetBounds(0, 0, 400, 260);
            tabControl1.Deselected += tabControl1_Deselected;
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;

            btnClose.Text = "Stäng";
            btnClose.SetBounds(300, 268, 90, 26);
            btnClose.Click += btnClose_Click;

            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.ProgressChanged += backgroundWorker1_ProgressChanged;
            backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;

            ClientSize = new System.Drawing.Size(400, 304);
            Controls.Add(tabControl1);
            Controls.Add(btnClose);
            Text = "TelmeNix";
            Load += Form1_Load;
            ResumeLayout(false);
        }
    }
}
