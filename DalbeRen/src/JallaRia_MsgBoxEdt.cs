/*
 * Builds a JallaRia_DialogBase dialog with a client size the caller chooses, around a read-only
 * multiline text box. It shows the dialog modally, returns the result and disposes the form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DalbeRen
{
    /// <summary>
    /// Message box for long text, such as the licence, shown read-only in a scrolling text box.
    /// </summary>
    public class JallaRia_MsgBoxEdt : JallaRia_DialogBase
    {
        private TextBox tbMessage;

        public JallaRia_MsgBoxEdt() : base()
        {
            InitializeComponent();
        }

        public static DialogResult Show(Form parent, Size size, string text, string caption, MessageBoxButtons buttons)
        {
            using (JallaRia_MsgBoxEdt form = new JallaRia_MsgBoxEdt())
            {
                form.ClientSize = size;
                // Mono sets a multiline text box back to its designer height unless the height
                // the anchors gave it is set explicitly.
                form.tbMessage.Height = form.tbMessage.Height;
                form.tbMessage.Text = text;
                // Puts the caret at the start with nothing selected, so the box opens at the top
                // of the text without any highlighted text.
                form.tbMessage.Select(0, 0);
                return form.ShowDialogBase(parent, caption, buttons);
            }
        }

        private void InitializeComponent()
        {
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbMessage
            // 
            this.tbMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMessage.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tbMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbMessage.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.tbMessage.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.tbMessage.Location = new System.Drawing.Point(15, 55);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.ReadOnly = true;
            this.tbMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbMessage.Size = new System.Drawing.Size(470, 85);
            this.tbMessage.TabIndex = 5;
            // 
            // JallaRia_MsgBoxEdt
            // 
            this.ClientSize = new System.Drawing.Size(500, 200);
            this.Controls.Add(this.tbMessage);
            this.Name = "JallaRia_MsgBoxEdt";
            this.Text = "JallaRia_MsgBoxEdt";
            this.Controls.SetChildIndex(this.tbMessage, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
