/*
 * Runs the main setup window. It embeds the System setup page as a child form, adds that page to
 * AppShared.SetupItemList, and removes it again when the window closes. Loading the window
 * connects the shared SDK object and then refreshes the setup pages, showing a message if the
 * connection failed; closing the window disconnects it. The Import and Export buttons pass the
 * chosen XML path to AppShared and report a failure in a message box.
 */
using System;
using System.Windows.Forms;
using DalbeRen.Data;
using DalbeRen.SetupItems;

namespace DalbeRen
{
    /// <summary>
    /// Main window: hosts the System page, connects to the microscope while it is open, and
    /// imports or exports the microscope settings as an XML file.
    /// </summary>
    public class JallaRia_Setup : Form
    {
        private const string XmlFileFilter = "XML file (*.xml)|*.xml";

        private System.ComponentModel.IContainer components = null;
        private Panel pnlSetupItem;
        private Button butImport;
        private Button butExport;
        private SetupItem_System setupItemSystem;

        public JallaRia_Setup()
        {
            InitializeComponent();

            this.setupItemSystem = new SetupItem_System();
            // A Form can be added to another control's Controls only after TopLevel is turned off.
            this.setupItemSystem.TopLevel = false;
            this.setupItemSystem.Dock = DockStyle.Fill;
            this.pnlSetupItem.Controls.Add(this.setupItemSystem);
            // Registered here and removed in FormClosed, so AppShared.SetupItemList holds the page
            // only while this window exists.
            AppShared.SetupItemList.Add(this.setupItemSystem);
            this.setupItemSystem.Show();
        }

        private void JallaRia_Setup_Load(object sender, EventArgs e)
        {
            if (!AppShared.JallaRiaSdk.Connect())
            {
                JallaRia_Log.Error("Connect to the microscope failed.");
                JallaRia_MsgBox.Show(this, "Failed to connect to the microscope.", "JALLARIA SetupTool", MessageBoxButtons.OK);
            }
            // Runs after a failed connect too, so the pages are refreshed in either case.
            AppShared.SetupItem_UpdateGUI();
        }

        private void JallaRia_Setup_FormClosed(object sender, FormClosedEventArgs e)
        {
            AppShared.SetupItemList.Remove(this.setupItemSystem);
            AppShared.JallaRiaSdk.Disconnect();
        }

        private void butImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = XmlFileFilter;
                // Because of the &&, the import runs only after OK, so a cancelled file dialog
                // shows no error.
                if (dialog.ShowDialog(this) == DialogResult.OK && !AppShared.ImportMicSettings(dialog.FileName))
                {
                    JallaRia_MsgBox.Show(this, "Import failed.", "Error", MessageBoxButtons.OK);
                }
            }
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = XmlFileFilter;
                // The same pattern as the import: a cancelled dialog writes nothing and reports
                // nothing.
                if (dialog.ShowDialog(this) == DialogResult.OK && !AppShared.ExportMicSettings(dialog.FileName))
                {
                    JallaRia_MsgBox.Show(this, "Export failed.", "Error", MessageBoxButtons.OK);
                }
            }
        }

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
            this.pnlSetupItem = new System.Windows.Forms.Panel();
            this.butImport = new System.Windows.Forms.Button();
            this.butExport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlSetupItem
            // 
            this.pnlSetupItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSetupItem.Location = new System.Drawing.Point(0, 0);
            this.pnlSetupItem.Name = "pnlSetupItem";
            this.pnlSetupItem.Size = new System.Drawing.Size(800, 523);
            this.pnlSetupItem.TabIndex = 0;
            // 
            // butImport
            // 
            this.butImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butImport.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.butImport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(30, 27, 28);
            this.butImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butImport.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.butImport.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.butImport.Location = new System.Drawing.Point(215, 535);
            this.butImport.Name = "butImport";
            this.butImport.Size = new System.Drawing.Size(160, 30);
            this.butImport.TabIndex = 1;
            this.butImport.TabStop = false;
            this.butImport.Text = "Import";
            this.butImport.UseVisualStyleBackColor = false;
            this.butImport.Click += new System.EventHandler(this.butImport_Click);
            // 
            // butExport
            // 
            this.butExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butExport.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.butExport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(30, 27, 28);
            this.butExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butExport.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.butExport.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.butExport.Location = new System.Drawing.Point(380, 535);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(160, 30);
            this.butExport.TabIndex = 2;
            this.butExport.TabStop = false;
            this.butExport.Text = "Export";
            this.butExport.UseVisualStyleBackColor = false;
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // JallaRia_Setup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.ClientSize = new System.Drawing.Size(800, 580);
            this.Controls.Add(this.butExport);
            this.Controls.Add(this.butImport);
            this.Controls.Add(this.pnlSetupItem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "JallaRia_Setup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JALLARIA SetupTool";
            this.Load += new System.EventHandler(this.JallaRia_Setup_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.JallaRia_Setup_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
