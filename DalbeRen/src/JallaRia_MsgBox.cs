/*
 * Shows plain text in the dialog frame of JallaRia_DialogBase. The static Show methods build a
 * box, put the text in a label under the caption, return the dialog's result and dispose the form
 * when it is done.
 */
using System.Windows.Forms;

namespace DalbeRen
{
    /// <summary>
    /// Message box in the program's own dialog style.
    /// </summary>
    public class JallaRia_MsgBox : JallaRia_DialogBase
    {
        private Label lblMessage;

        public JallaRia_MsgBox() : base()
        {
            InitializeComponent();
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(null, text, caption, buttons);
        }

        public static DialogResult Show(Form parent, string text, string caption, MessageBoxButtons buttons)
        {
            using (JallaRia_MsgBox form = new JallaRia_MsgBox())
            {
                form.lblMessage.Text = text;
                return form.ShowDialogBase(parent, caption, buttons);
            }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblMessage.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lblMessage.Location = new System.Drawing.Point(25, 55);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(450, 85);
            this.lblMessage.TabIndex = 5;
            // 
            // JallaRia_MsgBox
            // 
            this.ClientSize = new System.Drawing.Size(500, 200);
            this.Controls.Add(this.lblMessage);
            this.Name = "JallaRia_MsgBox";
            this.Text = "JallaRia_MsgBox";
            this.Controls.SetChildIndex(this.lblMessage, 0);
            this.ResumeLayout(false);
        }
    }
}
