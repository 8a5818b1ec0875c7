namespace DalbeRen
{
    partial class JallaRia_EditText
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox tbEditText;


        /// <summary> 
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナー生成のコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tbEditText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbEditText
            // 
            this.tbEditText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEditText.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tbEditText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbEditText.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.tbEditText.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.tbEditText.Location = new System.Drawing.Point(25, 73);
            this.tbEditText.Name = "tbEditText";
            this.tbEditText.Size = new System.Drawing.Size(450, 32);
            this.tbEditText.TabIndex = 5;
            this.tbEditText.Text = "input text";
            this.tbEditText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbEditText_KeyPress);
            // 
            // JallaRia_EditText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 200);
            this.Controls.Add(this.tbEditText);
            this.Name = "JallaRia_EditText";
            this.Text = "JallaRia_EditText";
            this.Load += new System.EventHandler(this.JallaRia_EditText_Load);
            this.Controls.SetChildIndex(this.tbEditText, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
