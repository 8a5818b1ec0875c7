/*
 * Draws a radio button entirely by hand: it clears to the parent's back color, then draws
 * concentric circles for the button (with a dot when checked), an optional rounded box behind the
 * text, and finally the text. Most colour properties cache a matching SolidBrush, and every
 * appearance setter calls Refresh so the change shows at once. Mouse enter and leave flip a hover
 * flag, which makes OnPaint use the focused brush instead of the body brush. A mouse press with
 * more than one click calls the parent's non-public OnValidated through reflection, passing a
 * CSRadioButtonEventArgs that carries "OK".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace DalbeRen.Util
{
    internal class CSRadioButton : RadioButton
    {
        #region Property

        /// <summary>
        /// Each colour field has a brush that starts with the same colour, and only the property
        /// setter keeps the two in step.
        /// </summary>
        Color _FocusedRadioColor = Color.LightBlue;
        Brush _FocusedRadioBrush = new SolidBrush(Color.LightBlue);
        Color _TextBoxColor = Color.LightGray;
        /// <summary>
        /// Set by OnMouseEnter and cleared by OnMouseLeave; OnPaint reads it to choose the brush
        /// for the outer circle and the dot.
        /// </summary>
        private bool _IsMouseEnter;

        [Category("Appearance")]
        [Browsable(true)]
        public Color FocusedRadioColor
        {
            get { return _FocusedRadioColor; }
            set
            {
                _FocusedRadioColor = value;
                // Each new color builds a new brush, and the previous one is disposed.
                _FocusedRadioBrush.Dispose();
                _FocusedRadioBrush = new SolidBrush(value);
                // Refresh repaints immediately, so the new brush is used right away.
                this.Refresh();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        public Color TextBoxColor
        {
            get { return _TextBoxColor; }
            set
            {
                _TextBoxColor = value;
                this.Refresh();
            }
        }
        private bool _EnableTextBackColor;

        [Category("Appearance")]
        [Browsable(true)]
        public bool EnableTextBackColor
        {
            get { return _EnableTextBackColor; }
            set
            {
                _EnableTextBackColor = value;
                this.Refresh();
            }
        }

        Color _CheckBackColor = Color.FromArgb(80, 80, 80);
        Brush _CheckBackBrush = new SolidBrush(Color.FromArgb(80, 80, 80));

        [Category("Appearance")]
        [Browsable(true)]
        public Color CheckBackColor
        {
            get { return _CheckBackColor; }
            set
            {
                _CheckBackColor = value;
                _CheckBackBrush.Dispose();
                _CheckBackBrush = new SolidBrush(value);
                this.Refresh();
            }
        }

        Color _CheckBodyColor = Color.LightGray;
        Brush _CheckBodyBrush = new SolidBrush(Color.LightGray);

        [Category("Appearance")]
        [Browsable(true)]
        public Color CheckBodyColor
        {
            get { return _CheckBodyColor; }
            set
            {
                _CheckBodyColor = value;
                _CheckBodyBrush.Dispose();
                _CheckBodyBrush = new SolidBrush(value);
                this.Refresh();
            }
        }

        /// <summary>
        /// Used as both the width and the height of each corner arc in FillRoundRectangle, so it is
        /// the corner diameter, not the radius.
        /// </summary>
        int _RectangleRound = 15;

        [Category("Appearance")]
        [Browsable(true)]
        public int RectangleRound
        {
            get { return _RectangleRound; }
            set
            {
                _RectangleRound = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Fraction of Height used for the outer circle. The back circle uses RadioZoom minus 0.15,
        /// and the checked dot uses RadioZoom minus 0.3, so the zoom must be above 0.3 for the dot
        /// to have a positive size.
        /// </summary>
        float _RadioZoom = 0.8f;

        [Category("Appearance")]
        [Browsable(true)]
        public float RadioZoom
        {
            get
            {
                return _RadioZoom;
            }
            set
            {
                _RadioZoom = value;
                this.Refresh();
            }
        }

        #endregion

        /// <summary>
        /// Copies the font, text and appearance settings into a new control; each copied colour
        /// goes through its setter, so the clone builds its own brushes. Checked, Location and
        /// Parent are not copied.
        /// </summary>
        public CSRadioButton Clone()
        {
            CSRadioButton rb = new CSRadioButton
            {
                Size = this.Size,
                Font = (Font)this.Font.Clone(),
                Text = this.Text,
                TextAlign = this.TextAlign,
                TextBoxColor = TextBoxColor,
                ForeColor = base.ForeColor,
                BackColor = this.BackColor,
                EnableTextBackColor = EnableTextBackColor,
                RadioZoom = RadioZoom,
                FocusedRadioColor = FocusedRadioColor,
                RectangleRound = RectangleRound,
                CheckBackColor = CheckBackColor,
                CheckBodyColor = CheckBodyColor
            };

            return rb;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Clearing with the parent's colour needs Parent to be set when painting happens.
            e.Graphics.Clear(this.Parent.BackColor);

            string Text = this.Text;
            var enabled = this.Enabled;
            float radioZoom = RadioZoom;
            var chk = Checked;

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Brush body = _CheckBodyBrush;
            if (_IsMouseEnter)
            {
                body = _FocusedRadioBrush;
            }

            //원그리기
            float rPanelSize = ((float)this.Height) * radioZoom;
            // Centres the outer circle vertically. With Height 20 and zoom 0.8, rPanelSize is 16
            // and rPanelPos is 2.
            float rPanelPos = ((float)(this.Height - rPanelSize)) / 2;
            g.FillEllipse(body, new RectangleF(0, rPanelPos, rPanelSize, rPanelSize));
            float rBackSize = (this.Height) * (radioZoom - 0.15f);
            float rBackPos = ((this.Height) - rBackSize) / 2;
            // Subtracting rPanelPos from x keeps this circle centred on the outer one. With Height
            // 20 and zoom 0.8, the size is 13 and the position is 3.5, so x is 1.5 and the centre
            // is at 8, the same as the outer circle's.
            g.FillEllipse(_CheckBackBrush, new RectangleF(rBackPos - rPanelPos, rBackPos, rBackSize, rBackSize)); // 왼쪽

            if (chk)
            {
                float rBodySize = this.Height * (radioZoom - 0.3f);
                float rBodyPos = (this.Height - rBodySize) / 2;
                // Same centring again: the size is 10, the position is 5 and x is 3, so the centre
                // is still at 8.
                g.FillEllipse(body, new RectangleF(rBodyPos - rPanelPos, rBodyPos, rBodySize, rBodySize)); // 왼쪽
            }

            //텍스트 표시
            Brush txtBrush = new SolidBrush(base.ForeColor);
            // The measured height centres the text vertically; the text starts 2 pixels right of
            // the outer circle.
            Size sz = TextRenderer.MeasureText(Text, this.Font);
            float textheight = ((float)this.Height - (float)sz.Height) / 2;
            Point txtpt = new Point((int)(rPanelSize + 2f), (int)textheight);
            if (_EnableTextBackColor)
            {
                using (Brush b = new SolidBrush(TextBoxColor))
                {
                    // FillRoundRectangle treats Width and Height as right and bottom coordinates,
                    // so this box runs from just past the text start to the control's right edge,
                    // and from the top down to Height - 1.
                    FillRoundRectangle(g, b, RectangleRound, new Rectangle(txtpt.X + 1, 0, Width, Height - 1));
                }
            }
            g.DrawString(Text, this.Font, txtBrush, txtpt);
            txtBrush.Dispose();
        }

        /// <summary>
        /// Builds a closed path from four corner arcs, clockwise from the top-left. The right and
        /// bottom arcs are placed at w - iRound and h - iRound, with w and h taken as absolute
        /// edges rather than offsets from x and y.
        /// </summary>
        private void FillRoundRectangle(Graphics grp, Brush brs, int iRound, Rectangle rc)
        {
            float x = rc.Left;
            float y = rc.Top;
            float w = rc.Width;
            float h = rc.Height;

            GraphicsPath gp = new GraphicsPath();
            gp.StartFigure();
            gp.AddArc(x, y, iRound, iRound, 180, 90);
            gp.AddArc(w - iRound, y, iRound, iRound, 270, 90);
            gp.AddArc(w - iRound, h - iRound, iRound, iRound, 0, 90);
            gp.AddArc(x, h - iRound, iRound, iRound, 90, 90);

            gp.CloseFigure();

            grp.FillPath(brs, gp);
            gp.Dispose();
        }

        #region Event

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            base.OnMouseEnter(eventargs);
            _IsMouseEnter = true;
            this.Refresh();
        }

        /// <summary>
        /// Looks up the parent's non-public instance OnValidated by name and invokes it, so the
        /// parent's Validated handlers receive a CSRadioButtonEventArgs whose message is "OK".
        /// </summary>
        protected void _OnMouseDoubleClick(MouseEventArgs e)
        {

            Control owner = this.Parent;
            var methodOnValidated = owner
                .GetType()
                .GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod);
            CSRadioButtonEventArgs cvsmsg = new CSRadioButtonEventArgs("OK");

            methodOnValidated.Invoke(owner, new object[] { cvsmsg });
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            base.OnMouseLeave(eventargs);
            _IsMouseEnter = false;
            this.Refresh();
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);

            object key = new object();

            this.RaiseMouseEvent(key, mevent);
            // Clicks is greater than one on the second press of a double click, which is the only
            // case that reaches _OnMouseDoubleClick here.
            if (mevent.Clicks > 1)
            {
                _OnMouseDoubleClick(mevent);
            }
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);

            object key = new object();

            this.RaiseMouseEvent(key, mevent);
        }

        #endregion

        /// <summary>
        /// Carries a free-form message string; with the parameterless constructor, message stays
        /// null.
        /// </summary>
        internal class CSRadioButtonEventArgs : System.EventArgs
        {
            public string message;

            public CSRadioButtonEventArgs()
            {
            }

            public CSRadioButtonEventArgs(string sMsg)
            {
                this.message = sMsg;
            }
        }
    }
}
