/*
 * Shows a borderless splash window with a background image, and closes it from a handler on the
 * main form's Shown event.
 */
using System.Windows.Forms;
using DalbeRen.Properties;

namespace DalbeRen
{
    /// <summary>
    /// Splash image shown from start-up until the setup window appears.
    /// </summary>
    public class JallaRia_Splash : Form
    {
        public JallaRia_Splash()
        {
            InitializeComponent();
        }

        public static void ShowSplash(Form mainForm)
        {
            JallaRia_Splash splash = new JallaRia_Splash();
            mainForm.Shown += (sender, e) => splash.Close();
            splash.Show();
            // Refresh paints the image at once instead of waiting for a later message loop pass.
            splash.Refresh();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // JallaRia_Splash
            // 
            this.BackgroundImage = Resources.JALLARIA_Setuptool_splash_1370x688;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.ClientSize = new System.Drawing.Size(1370, 688);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "JallaRia_Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JALLARIA SetupTool";
            this.ResumeLayout(false);
        }
    }
}
