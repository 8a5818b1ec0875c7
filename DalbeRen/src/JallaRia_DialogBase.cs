/*
 * Provides a borderless dark dialog frame that other dialogs derive from: a caption label and
 * separator line across the top, with OK and Cancel at the bottom right. ShowDialogBase sets the
 * caption and the button set, shows the form modally and returns DlgResult. The two click handlers
 * set DlgResult before they close the form. OnLayout repositions the frame controls on every
 * layout pass, and puts OK in Cancel's place when Cancel is hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeRen
{
    /// <summary>
    /// Base of the program's dialogs: a caption strip at the top, so the controls of a derived
    /// dialog start at y 40, and OK/Cancel at the bottom.
    /// </summary>
    public class JallaRia_DialogBase : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblCaption;
        private Panel pnlSeparatorH;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Set by ShowDialogBase and read by OnLayout to decide where OK goes. It stays false until
        /// then, so the layout before showing places both buttons.
        /// </summary>
        private bool okOnly;

        /// <summary>
        /// OK only after the OK button (or a derived dialog's confirmation); any other close is
        /// Cancel.
        /// </summary>
        public DialogResult DlgResult { get; private set; } = DialogResult.Cancel;

        public bool OkButtonEnabled
        {
            get { return this.btnOK.Enabled; }
            set { this.btnOK.Enabled = value; }
        }

        public bool VisibleSeparatorH
        {
            get { return this.pnlSeparatorH.Visible; }
            set { this.pnlSeparatorH.Visible = value; }
        }

        public JallaRia_DialogBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the dialog modally, centred on the parent, with OK alone for
        /// MessageBoxButtons.OK and OK and Cancel otherwise.
        /// </summary>
        public DialogResult ShowDialogBase(Form parent, string caption, MessageBoxButtons buttons)
        {
            this.lblCaption.Text = caption;
            // Any value other than MessageBoxButtons.OK, YesNo for example, gets OK plus Cancel.
            this.okOnly = (buttons == MessageBoxButtons.OK);
            this.btnCancel.Visible = !this.okOnly;
            // A derived dialog's own controls are added in front of the buttons.
            this.btnOK.BringToFront();
            this.btnCancel.BringToFront();
            // With a null parent there is nothing to centre on, so the screen is used instead.
            this.StartPosition = (parent == null) ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            // Blocks until the form closes; the value ShowDialog returns is not used, and
            // DlgResult is returned in its place.
            this.ShowDialog(parent);
            return this.DlgResult;
        }

        /// <summary>
        /// Keeps the caption strip across the top and the buttons at the bottom right of whatever
        /// size the dialog ends with: Mono does not follow the anchors when a derived dialog's
        /// designer resizes or font-scales the form.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Size client = this.ClientSize;
            this.lblCaption.Width = client.Width;
            this.pnlSeparatorH.Width = client.Width;
            // On the 500 by 200 designer client, Cancel goes to (500-15-100, 200-18-32) = (385,
            // 150) and OK to (385-15-100, 150) = (270, 150), the same as the designer positions.
            this.btnCancel.Location = new Point(client.Width - 15 - this.btnCancel.Width, client.Height - 18 - this.btnCancel.Height);
            this.btnOK.Location = this.okOnly ? this.btnCancel.Location
                : new Point(this.btnCancel.Left - 15 - this.btnOK.Width, this.btnCancel.Top);
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            this.DlgResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DlgResult = DialogResult.Cancel;
            this.Close();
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
            this.lblCaption = new System.Windows.Forms.Label();
            this.pnlSeparatorH = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaption.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblCaption.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblCaption.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lblCaption.Location = new System.Drawing.Point(0, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lblCaption.Size = new System.Drawing.Size(500, 40);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSeparatorH
            // 
            this.pnlSeparatorH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeparatorH.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.pnlSeparatorH.Location = new System.Drawing.Point(0, 40);
            this.pnlSeparatorH.Name = "pnlSeparatorH";
            this.pnlSeparatorH.Size = new System.Drawing.Size(500, 1);
            this.pnlSeparatorH.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnOK.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.btnOK.Location = new System.Drawing.Point(270, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 32);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.Location = new System.Drawing.Point(385, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 32);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // JallaRia_DialogBase
            // 
            this.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.ClientSize = new System.Drawing.Size(500, 200);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlSeparatorH);
            this.Controls.Add(this.lblCaption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "JallaRia_DialogBase";
            this.ShowInTaskbar = false;
            this.Text = "JallaRia_DialogBase";
            this.ResumeLayout(false);
        }
    }
}
