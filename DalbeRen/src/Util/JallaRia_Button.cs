/*
 * Draws a flat button's caption itself from ColorText, because Text is always kept empty. The
 * caption is painted with a cached brush in ForeColor or DisabledForeColor. A change to Enabled or
 * ForeColor rebuilds that brush and repaints. Each Paint maps TextAlign onto the shared
 * StringFormat and draws the string over the client area, inset 5 pixels when it is left-aligned.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DalbeRen.Util
{
    /// <summary>
    /// カスタマイズされたButtonクラス
    /// </summary>
    public partial class JallaRia_Button : Button
    {
        #region メンバ変数

        /// <summary>
        /// Recreated whenever Enabled or ForeColor changes, and the previous brush is disposed at
        /// that point.
        /// </summary>
        private Brush DrawBrush;

        /// <summary>
        /// コントロール表示の文字列の色
        /// </summary>
        public string ColorText
        {
            get { return _ColorText; }
            set
            {
                _ColorText = value;
                // Repaints at once, since the caption is drawn only in the Paint handler.
                this.Invalidate();
            }
        }
        private string _ColorText = string.Empty;

        /// <summary>
        /// 無効時の表示文字列の色
        /// </summary>
        public Color DisabledForeColor { get; set; } = Color.FromArgb(111, 111, 111);

        // コントロール表示の文書の「書式情報」
        private StringFormat StrFormat = new StringFormat()
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Center
        };

        // ボタンの文字列プロパティ隠すようにオーバーライド
        public override string Text
        {
            get => base.Text;
            // Any assigned text is discarded, so the base Button draws no caption of its own and
            // only ColorText appears.
            set => base.Text = string.Empty;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// カスタマイズされたButtonクラス
        /// </summary>
        public JallaRia_Button()
        {
            InitializeComponent();
            // Builds the first brush here because the change handlers are wired at the end of
            // InitializeComponent and fire only on later changes.
            UpdateDrawBrush(this.Enabled);
        }
        #endregion

        /// <summary>
        /// Enable変更時に表示色を更新
        /// </summary>
        /// <param name="Enabled"></param>
        private void UpdateDrawBrush(bool Enabled)
        {
            // Disposes the previous brush so each rebuild leaves just one live brush.
            if (this.DrawBrush != null)
            {
                this.DrawBrush.Dispose();
            }
            if (Enabled)
            {
                this.DrawBrush = new SolidBrush(this.ForeColor);
            }
            else
            {
                this.DrawBrush = new SolidBrush(DisabledForeColor);
            }
        }

        /// <summary>
        /// Also wired to ForeColorChanged, so a new ForeColor reaches the brush while the button is
        /// enabled.
        /// </summary>
        private void JallaRia_Button_EnabledChanged(object sender, System.EventArgs e)
        {
            // 表示色を更新
            UpdateDrawBrush(this.Enabled);
            // 再描画
            this.Invalidate();
        }

        private void JallaRia_Button_Paint(object sender, PaintEventArgs e)
        {
            DrawText(e.Graphics, this.ClientRectangle);        // 文字列を描画
        }

        /// <summary>
        /// 文字列描画処理
        /// </summary>
        private void DrawText(Graphics graphics, Rectangle ClipRectangle)
        {
            // TextAlignの情報からアラインメントを取得
            UpdateStringFormat();

            // 表示範囲を算出
            Rectangle rectangle = ClipRectangle;
            // Left-aligned text is inset 5 pixels: a client area 100 wide is drawn from X 5 with
            // width 95, so the right edge stays at 100.
            if (StrFormat.Alignment == StringAlignment.Near)
            {
                rectangle.Width -= 5;
                rectangle.X += 5;
            }
            // コントロール表示
            graphics.DrawString(this.ColorText, this.Font, this.DrawBrush, rectangle, StrFormat);
        }

        /// <summary>
        /// StrFormatの更新
        /// </summary>
        private void UpdateStringFormat()
        {
            // The horizontal part of TextAlign sets Alignment and the vertical part sets
            // LineAlignment, with Near meaning left or top and Far meaning right or bottom.
            switch (this.TextAlign)
            {
                case ContentAlignment.TopLeft:
                    StrFormat.Alignment = StringAlignment.Near;
                    StrFormat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    StrFormat.Alignment = StringAlignment.Center;
                    StrFormat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    StrFormat.Alignment = StringAlignment.Far;
                    StrFormat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                    StrFormat.Alignment = StringAlignment.Near;
                    StrFormat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    StrFormat.Alignment = StringAlignment.Center;
                    StrFormat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    StrFormat.Alignment = StringAlignment.Far;
                    StrFormat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    StrFormat.Alignment = StringAlignment.Near;
                    StrFormat.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    StrFormat.Alignment = StringAlignment.Center;
                    StrFormat.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    StrFormat.Alignment = StringAlignment.Far;
                    StrFormat.LineAlignment = StringAlignment.Far;
                    break;
            }
        }
    }
}
