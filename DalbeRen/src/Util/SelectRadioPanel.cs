/*
 * Builds a scrollable vertical list of radio buttons from strings, with a thin separator line in
 * each row, and tracks which button last changed. InitializeSelectItemCtrls only appends rows and
 * checks the initial item, so ClearItemCtrls must run before rebuilding. SetRadioVisible hides or
 * shows a row, and UpdateRadioListView then moves the visible rows up and shows as many separators
 * as there are visible rows. GetRadioPanelSize derives a fitting size from the buttons' current
 * layout. RadioList, LinePanelList and _SelectedIndex are kept in step by these methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DalbeRen.Util
{
    public partial class SelectRadioPanel :ScrollPanel
    {
        public int SelectedIndex { get { return _SelectedIndex; } }

        private List<CSRadioButton> RadioList = new List<CSRadioButton>();
        private List<Panel> LinePanelList = new List<Panel>();
        public event EventHandler CheckedChanged;

        /// <summary>
        /// -1 means no radio has reported a change since the last clear.
        /// </summary>
        private int _SelectedIndex = -1;
        /// <summary>
        /// Width is the separator's left inset, and four times it is trimmed from row widths;
        /// Height is the first separator's y.
        /// </summary>
        private Size LineMargin = new Size(10, 43);
        private Size RadioMargin = new Size(20, 10);
        /// <summary>
        /// Only Height is read: the row pitch shared by radios and separators.
        /// </summary>
        private Size ItemSize = new Size(-1,44);

        public SelectRadioPanel()
        {
            InitializeComponent();
        }

        public void ClearItemCtrls()
        {
            // Disposes every child control, not only items added by InitializeSelectItemCtrls.
            while (Controls.Count > 0)
            {
                // Disposing a control removes it from Controls, so index 0 moves on each pass and
                // the loop ends.
                Controls[0].Dispose();
            }
            LinePanelList.Clear();
            RadioList.Clear();
            // Resetting both lists lets the next build start its rows at index 0.
            _SelectedIndex = -1;
        }

        public void InitializeSelectItemCtrls(List<string> Items, int SelectedIndex)
        {
            SuspendLayout();

            for (int i = 0; i < Items.Count; i++)
            {
                Panel line = new Panel();
                Controls.Add(line);
                line.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                line.Size = new Size(Width - LineMargin.Width * 4, 1);
                // Row i's separator sits at y = 43 + 44*i, for example 131 for i = 2, below its
                // radio at 10 + 44*2 = 98.
                line.Location = new Point(LineMargin.Width, LineMargin.Height + ItemSize.Height * i);
                line.BackColor = Color.FromArgb(55,55,55);
                LinePanelList.Add(line);
            }

            for (int i = 0; i < Items.Count; i++)
            {
                CSRadioButton rb = new CSRadioButton();
                Controls.Add(rb);
                rb.Enabled = true;
                rb.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
                rb.ForeColor = System.Drawing.SystemColors.ButtonFace;
                rb.Location = new Point(RadioMargin.Width, RadioMargin.Height + ItemSize.Height * i);
                rb.Text = Items[i];
                rb.TabStop = false;
                rb.Visible = true;
                rb.CheckedChanged += new EventHandler(radio_CheckedChanged);
                rb.AutoSize = true;
                rb.AutoSize = false;
                // Uses the same width as the separators, for example 310 on a 350-wide panel.
                rb.Width = Width - LineMargin.Width * 4;
                RadioList.Add(rb);
            }
            // An out-of-range index such as -1 leaves every radio unchecked.
            SelectItem(SelectedIndex);
            ResumeLayout();
        }

        public void SelectItem(int SelectedIndex)
        {
            if (SelectedIndex >= 0 && SelectedIndex < RadioList.Count)
            {
                RadioList[SelectedIndex].Checked = true;
            }
        }

        public Size GetRadioPanelSize()
        {
            Size size = new Size(Size.Width, Size.Height);

            if(RadioList.Count<=0)
            {
                return size;
            }

            int TextWidthMax = RadioList.Max(rb => rb.Size.Width);
            CSRadioButton lastCSRadioButton = RadioList.Last();
            // With a widest button of 300, the width becomes 340 unless MinimumSize is larger.
            size.Width = Math.Max(MinimumSize.Width, TextWidthMax + RadioMargin.Width*2);
            size.Height = Math.Max(MinimumSize.Height , lastCSRadioButton.Location.Y + lastCSRadioButton.Height + RadioMargin.Height + 1);

            return size;
        }

        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every checked change, whether the button became checked or unchecked, and
            // forwards the same sender and args.
            _SelectedIndex = RadioList.IndexOf((CSRadioButton)sender);

            if (CheckedChanged != null)
            { 
                CheckedChanged(sender, e);
            }
        }

        public void SetRadioVisible(int RadioIndex, bool Visible)
        {
            // Only toggles visibility; call UpdateRadioListView to close the gap.
            if (0 <= RadioIndex && RadioIndex < RadioList.Count)
            {
                RadioList[RadioIndex].Visible = Visible;
            }
        }

        public void UpdateRadioListView()
        {
            int CurrentShowCount=0;
            for (int i = 0; i < RadioList.Count; i++)
            {
                if (RadioList[i].Visible)
                {
                    // With rows 0 and 2 visible, row 2 moves to 10 + 44*1 = 54, shifted by the
                    // scroll offset, and only separators 0 and 1 stay visible.
                    RadioList[i].Location = new Point(RadioMargin.Width, RadioMargin.Height + ItemSize.Height * CurrentShowCount + AutoScrollPosition.Y);
                    CurrentShowCount++;
                }
            }

            for (int i = 0; i < LinePanelList.Count; i++)
            {
                LinePanelList[i].Visible = (i < CurrentShowCount);
            }
        }

        public bool IsSelected()
        {
            bool r = false;
            // Returns false when nothing is recorded or the recorded radio is hidden.
            if (0 <= _SelectedIndex && _SelectedIndex < RadioList.Count)
            {
                r = RadioList[_SelectedIndex].Visible;
            }
            return r;
        }
    }
}
