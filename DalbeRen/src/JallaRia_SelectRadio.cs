/*
 * Shows a modal OK/Cancel dialog listing string choices as radio buttons in a scrolling
 * SelectRadioPanel and returns the chosen index. Show fills the panel and sizes the window to fit
 * it within the form's minimum and maximum sizes. It then runs the dialog and reads the panel's
 * SelectedIndex back into the ref argument. A Validated event carrying CSRadioButtonEventArgs is
 * handled as an OK click.
 */
using DalbeRen.Util;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeRen
{
    /// <summary>
    /// 単一選択ができるRadioButtonクラス
    /// </summary>
    public partial class JallaRia_SelectRadio : JallaRia_DialogBase
    {
        /// <summary>
        /// 単一選択ができるRadioButtonクラス
        /// </summary>
        public JallaRia_SelectRadio()
        {
            InitializeComponent();
            this.rbTemp.Visible         = false;
            this.pnlTemp.Visible        = false;
            // The designer's sample radio button and separator are taken out so only the items
            // added by InitializeSelectItemCtrls appear.
            this.pnlRadio.Controls.Remove(this.rbTemp);
            this.pnlRadio.Controls.Remove(this.pnlTemp);
        }

        private void JallaRia_SelectRadio_Shown(object sender, System.EventArgs e)
        {
            // Scroll parameters are recomputed after AdjustWindowSize has set the final window
            // size and the form is on screen.
            this.pnlRadio.UpdateScrollParams();
            this.pnlRadio.Invalidate();
        }

        /// <summary>
        /// 選択肢一覧を表示します
        /// </summary>
        /// <param name="parent">親フォーム</param>
        /// <param name="Items">選択肢</param>
        /// <param name="SelectedIndex">選択中の設定インデックス</param>
        /// <returns></returns>
        public static DialogResult Show(Form parent, string caption, List<string> Items, ref int SelectedIndex)
        {
            JallaRia_SelectRadio form = new JallaRia_SelectRadio();
            form.InitializeSelectItemCtrls(Items, SelectedIndex);
            form.AdjustWindowSize();
            form.ShowDialogBase(parent, caption, MessageBoxButtons.OKCancel);
            // Read back whatever the result, so callers check the returned DialogResult before
            // using the index.
            SelectedIndex = form.SelectedIndex;
            return form.DlgResult;
        }

        private int SelectedIndex
        {
            get
            {
                return this.pnlRadio.SelectedIndex;
            }
        }

        private void InitializeSelectItemCtrls(List<string> Items, int SelectedIndex)
        {
            // 選択肢一覧の要素を追加
            this.VisibleSeparatorH = false;
            pnlRadio.InitializeSelectItemCtrls(Items, SelectedIndex);
            this.pnlRadio.Validated += PnlRadio_Validated;
        }

        private void PnlRadio_Validated(object sender, System.EventArgs e)
        {
            if (e is CSRadioButton.CSRadioButtonEventArgs)
            {
                base.btnOK_Click(this, e);
            }
        }

        private void AdjustWindowSize()
        {
            Size RadioPanelSize = this.pnlRadio.GetRadioPanelSize();
            Size WindowSize = new Size();

            WindowSize.Width = this.pnlRadio.Location.X + RadioPanelSize.Width;
            // The designer sets both the minimum and the maximum width to 550, so the width always
            // ends up 550.
            WindowSize.Width = System.Math.Max(MinimumSize.Width, WindowSize.Width);
            WindowSize.Width = System.Math.Min(MaximumSize.Width, WindowSize.Width);

            // Keeps the form's extra height over the panel: if the form is 100 taller than the
            // panel and the items need 250, the window asks for 350, then is clamped to the range
            // 300 to 500.
            WindowSize.Height = RadioPanelSize.Height + (Height - pnlRadio.Height);
            WindowSize.Height = System.Math.Max(MinimumSize.Height, WindowSize.Height);
            WindowSize.Height = System.Math.Min(MaximumSize.Height, WindowSize.Height);
            Size = WindowSize;
        }
    }
}
