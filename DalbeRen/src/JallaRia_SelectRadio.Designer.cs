using DalbeRen.Util;
using System.Windows.Forms;

namespace DalbeRen
{
    partial class JallaRia_SelectRadio
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SelectRadioPanel pnlRadio;
        private RadioButton rbTemp;
        private Panel pnlTemp;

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
            this.pnlRadio = new SelectRadioPanel();
            this.pnlTemp = new System.Windows.Forms.Panel();
            this.rbTemp = new System.Windows.Forms.RadioButton();
            this.pnlRadio.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRadio
            // 
            this.pnlRadio.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlRadio.AutoScroll = true;
            this.pnlRadio.AutoScrollBarColor = System.Drawing.Color.White;
            this.pnlRadio.AutoScrollSmallChange = 10;
            this.pnlRadio.Controls.Add(this.pnlTemp);
            this.pnlRadio.Controls.Add(this.rbTemp);
            this.pnlRadio.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlRadio.Location = new System.Drawing.Point(0, 40);
            this.pnlRadio.MinimumSize = new System.Drawing.Size(350, 100);
            this.pnlRadio.Name = "pnlRadio";
            this.pnlRadio.Size = new System.Drawing.Size(550, 200);
            this.pnlRadio.TabIndex = 5;
            // 
            // pnlTemp
            // 
            this.pnlTemp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTemp.BackColor = System.Drawing.Color.FromArgb(55, 55, 55);
            this.pnlTemp.Location = new System.Drawing.Point(10, 38);
            this.pnlTemp.Name = "pnlTemp";
            this.pnlTemp.Size = new System.Drawing.Size(530, 1);
            this.pnlTemp.TabIndex = 4;
            // 
            // rbTemp
            // 
            this.rbTemp.AutoSize = true;
            this.rbTemp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbTemp.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.rbTemp.Location = new System.Drawing.Point(20, 10);
            this.rbTemp.Name = "rbTemp";
            this.rbTemp.Size = new System.Drawing.Size(80, 25);
            this.rbTemp.TabIndex = 0;
            this.rbTemp.TabStop = true;
            this.rbTemp.Text = "Sample";
            this.rbTemp.UseVisualStyleBackColor = true;
            // 
            // JallaRia_SelectRadio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.ClientSize = new System.Drawing.Size(550, 300);
            this.Controls.Add(this.pnlRadio);
            this.MaximumSize = new System.Drawing.Size(550, 500);
            this.MinimumSize = new System.Drawing.Size(550, 300);
            this.Name = "JallaRia_SelectRadio";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "JallaRia_ItemSelect";
            this.Shown += new System.EventHandler(this.JallaRia_SelectRadio_Shown);
            this.Controls.SetChildIndex(this.pnlRadio, 0);
            this.pnlRadio.ResumeLayout(false);
            this.pnlRadio.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
