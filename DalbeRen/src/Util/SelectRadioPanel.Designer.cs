namespace DalbeRen.Util
{
    partial class SelectRadioPanel
    {
        private System.ComponentModel.IContainer components = null;
        #region Component Designer generated code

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
            this.SuspendLayout();

            this.Size = new System.Drawing.Size(350, 350);

            this.ResumeLayout(false);
        }
        #endregion
    }
}
