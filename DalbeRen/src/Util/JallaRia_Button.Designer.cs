namespace DalbeRen.Util
{
    partial class JallaRia_Button
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            if (disposing)
            {
                this.DrawBrush.Dispose();
                this.StrFormat.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // JallaRia_Button
            // 
            this.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(96, 96, 96);     // ボタンの枠線の色
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;                           // ボタンのスタイルをフラットにします
            this.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.TabStop = false;
            this.UseVisualStyleBackColor = false;
            this.EnabledChanged += new System.EventHandler(this.JallaRia_Button_EnabledChanged);
            this.ForeColorChanged += new System.EventHandler(this.JallaRia_Button_EnabledChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.JallaRia_Button_Paint);
            this.ResumeLayout(false);

        }
    }
}
