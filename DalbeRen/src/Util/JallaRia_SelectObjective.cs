/*
 * Runs a modal dialog that lists Objective items as radio rows, with a leading "none" row, and
 * narrows the rows with Series, Mag and product code filters. Show fills the rows, sizes the
 * window and opens the dialog, then maps the chosen row back to an index into the caller's list.
 * The filter buttons hold the current filter values as their text, with "----" meaning no filter.
 * Each filter change runs UpdateObjectiveListView, which tests every real row with
 * CheckSearchObjective and hides rows that do not match. SelectItems and the radio rows share
 * indices, so both lists must keep the same order.
 */
using DalbeRen.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DialogResult = System.Windows.Forms.DialogResult;

namespace DalbeRen.Util
{
    /// <summary>
    /// Dialog form; callers are expected to go through the static Show rather than build it
    /// directly, because Show fills the rows and sizes the window before display.
    /// </summary>
    public class JallaRia_SelectObjective : JallaRia_DialogBase
    {
        //==============================
        // デザイナ

        private const string NONE_TEXT = "----";

        /// <summary>選択肢データ一覧</summary>
        private List<Objective> SelectItems;

        /// <summary>箱：検索条件ボタン</summary>
        private Dictionary<Button, Button> ClearButtonLinkList;

        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Radio list of rows; row 0 is always the "none" entry and each later row lines up with
        /// the same index in SelectItems.
        /// </summary>
        private SelectRadioPanel pnlRadio;
        private Panel panel1;
        private Panel pnlSearch;
        /// <summary>
        /// The text of this button is itself the product code filter; an empty text means no
        /// filter.
        /// </summary>
        private Button btnProductCode;
        private Label lblProductCode;
        private Button btnProductCodeClear;
        /// <summary>
        /// Button text is the Mag filter value; it starts at NONE_TEXT in the designer, which means
        /// no filter.
        /// </summary>
        private Button btnMag;
        private Label lblMag;
        private Button btnMagClear;
        /// <summary>
        /// Button text is the Series filter value, starting at NONE_TEXT.
        /// </summary>
        private Button btnSeries;
        private Label lblSeries;
        private Button btnSeriesClear;

        /// <summary>交換作成時のレンズ情報リストのインデックス</summary>
        private int SelectedIndex
        {
            // Panel-based index, so 0 is the "none" row and item k of the caller's list is row k +
            // 1.
            get { return pnlRadio.SelectedIndex; }
        }

        /// <summary>コンストラクタ</summary>
        public JallaRia_SelectObjective()
        {
            InitializeComponent();
        }


        /// <summary>ロード　処理</summary>
        private void JallaRia_SelectObjective_Load(object sender, EventArgs e)
        {
            // The OK button starts enabled only if the initial index already selected a row.
            OkButtonEnabled = pnlRadio.IsSelected();
            // The clear-button table is built here so it exists before any clear button can be
            // clicked.
            CreateClearButtonLinkList();
        }

        private void JallaRia_SelectObjective_Shown(object sender, EventArgs e)
        {
            // Scroll parameters are recomputed once the form is shown and its final size is known.
            pnlRadio.UpdateScrollParams();
            pnlRadio.Invalidate();
        }


        /// <summary>表示処理</summary>
        public static DialogResult Show(Form parent, string caption, List<Objective> Items, ref int SelectedIndex)
        {
            // Rows are filled before AdjustWindowSize because the window size is taken from the
            // panel size, which depends on the rows.
            JallaRia_SelectObjective frm = new JallaRia_SelectObjective();

            frm.InitializeSelectItemCtrls(Items, SelectedIndex);
            frm.AdjustWindowSize();
            frm.ShowDialogBase(parent, caption, MessageBoxButtons.OKCancel);

            // The panel's index counts the leading "none" entry, so subtracting one maps back to
            // an index into Items; choosing "none" returns -1.
            SelectedIndex = frm.SelectedIndex - 1;
            // SelectedIndex is written back whatever the result, so callers should check the
            // returned result before using it.
            return frm.DlgResult;
        }


        /// <summary>
        /// パネル明細の表示内容を初期化する
        /// </summary>
        private void InitializeSelectItemCtrls(List<Objective> Items, int SelectedIndex)
        {
            // ヘッダーボーダーを表示しない場合
            VisibleSeparatorH = false;

            // Slot 0 holds a blank Objective so that SelectItems indices line up one-to-one with
            // the radio panel rows, which also start with "none".
            SelectItems = new List<Objective>();
            SelectItems.Add(new Objective());
            SelectItems.AddRange(Items);

            List<string> targets = new List<string>();

            // 未選択状態のボタンを追加
            targets.Add(NONE_TEXT);
            foreach (var element in Items)
            {
                // Each row's caption is the item's GetSummary text, in the same order as Items.
                string item = element.GetSummary();
                targets.Add(item);
            }

            // Adding one shifts the caller's Items index past the "none" entry; an incoming -1
            // therefore selects "none" at position 0.
            pnlRadio.InitializeSelectItemCtrls(targets, (SelectedIndex + 1));
        }

        /// <summary>
        ///  ウィンドウサイズ（高さ）の調整を行います。
        /// </summary>
        private void AdjustWindowSize()
        {
            // Width example: with the panel at x 264 and a panel width of 500, the width is 764,
            // which lies inside the 650 to 1150 limits and is kept unchanged.
            Size PanelSize = pnlRadio.GetRadioPanelSize();
            Size Window;
            Window = new Size();

            Window.Width = pnlRadio.Location.X + PanelSize.Width;
            Window.Width = Math.Max(MinimumSize.Width, Window.Width);
            Window.Width = Math.Min(MaximumSize.Width, Window.Width);

            // Keeps the fixed space around the panel, then clamps width and height to the form's
            // minimum and maximum sizes.
            Window.Height = PanelSize.Height + (Height - pnlRadio.Height);
            Window.Height = Math.Max(MinimumSize.Height, Window.Height);
            // With the designer limits of 550 for both the minimum and maximum height, the height
            // always settles at 550.
            Window.Height = Math.Min(MaximumSize.Height, Window.Height);

            Size = Window;
        }

        /// <summary>
        /// 検査結果選択時
        /// </summary>
        private void RadioPanel_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps OK available only while some row is selected.
            OkButtonEnabled = pnlRadio.IsSelected();
        }


        /// <summary>
        /// Builds the Series choices: one entry for each distinct series, sorted, with NONE_TEXT
        /// first. GroupBy keeps the first item of each series and that is enough, because only the
        /// Series text is used.
        /// </summary>
        public static SearchSelectItem GetSeriesCategoryList(List<Objective> ObjItems)
        {
            // リストからグループを使ってリストの重複をなくす
            List<Objective> ObjCategoryList = ObjItems.GroupBy(i => i.Series).Select(g => g.First()).ToList();

            List<string> SelectItems = new List<string>();

            foreach (var item in ObjCategoryList)
            {
                // Blank series, such as the placeholder's, are skipped so they never appear as a
                // choice.
                if (item.Series.Trim().Length == 0) {
                    continue;
                }
                SelectItems.Add(item.Series);
            }

            SelectItems.Sort();

            // The "none" entry is added only when at least one real value exists, so an empty
            // source yields an empty list.
            if (SelectItems.Count > 0)
            {
                SelectItems.Insert(0, NONE_TEXT);
            }

            // The name "Series" is used as the caption of the choice dialog.
            return new SearchSelectItem("Series", SelectItems);
        }

        /// <summary>
        /// Builds the Mag choices for the given series filter, in the same shape as the Series
        /// list.
        /// </summary>
        public static SearchSelectItem GetMagCategoryList(List<Objective> ObjItems, string sSeriesName)
        {
            // リストからグループを使ってリストの重複をなくす
            List<Objective> ObjCategoryList;
            // An empty or "none" series means no series filter, so magnifications from every
            // series are offered.
            if (sSeriesName != "" && sSeriesName != NONE_TEXT)
            {
                // Series must match exactly; no trimming or case folding is done.
                ObjCategoryList = ObjItems.Where(i => i.Series == sSeriesName).ToList();
            }
            else
            {
                ObjCategoryList = ObjItems;
            }

            // Duplicates are removed after the series filter, so only magnifications within the
            // chosen series remain.
            List<Objective> ObjCategoryMagList = ObjCategoryList.GroupBy(i => i.Mag).Select(g => g.First()).ToList();

            List<string> MagList = new List<string>();

            int MaxLength = 0;

            foreach (var item in ObjCategoryMagList)
            {
                // Blank magnifications are skipped so they never appear as a choice; they also do
                // not count toward the padding width.
                if (item.Mag.Trim().Length == 0) {
                    continue;
                }
                if (MaxLength < item.Mag.Length) {
                    MaxLength = item.Mag.Length;
                }
                MagList.Add(item.Mag);
            }

            // ソートするために桁そろえを行う
            for (int i = 0; i < MagList.Count; i++) {
                // Example: "4", "10" and "100" give a width of 3 and become "  4", " 10" and
                // "100", so values with fewer digits carry leading spaces when compared.
                MagList[i] = MagList[i].PadLeft(MaxLength);
            }

            MagList.Sort();

            // 桁そろえのスペースを取り除く
            for (int i = 0; i < MagList.Count; i++) {
                // Trimming restores the original text, which must match Objective.Mag exactly for
                // CheckSearchObjective to accept it.
                MagList[i] = MagList[i].Trim();
            }

            if (MagList.Count > 0)
            {
                MagList.Insert(0, NONE_TEXT);
            }

            return new SearchSelectItem("Mag", MagList);
        }

        //-------------------------------------
        // 選択アイテムを検索ボタンに合わせて表示を更新する
        private void UpdateObjectiveListView()
        {
            // Layout and visibility are suspended while rows are shown or hidden one by one, then
            // scroll parameters are recomputed once the final layout is in place.
            this.SuspendLayout();
            // Hiding the panel during the loop keeps it from repainting once for every row that
            // changes.
            pnlRadio.SuspendLayout();
            pnlRadio.Visible = false;

            bool Select = true;

            // Starts at 1 so the "none" row is never hidden by a filter.
            for (int i = 1; i < SelectItems.Count; i++)
            {
                Select = CheckSearchObjective(SelectItems[i]);
                // Index i names both the SelectItems entry and the radio row, which holds only
                // because both lists start with the "none" slot.
                pnlRadio.SetRadioVisible(i, Select);
            }

            pnlRadio.Visible = true;
            pnlRadio.UpdateRadioListView();
            // The selected row may have just been hidden, so the OK button state is refreshed.
            OkButtonEnabled = pnlRadio.IsSelected();
            pnlRadio.ResumeLayout(true);
            this.ResumeLayout(true);
            pnlRadio.UpdateScrollParams();
            pnlRadio.Invalidate();
        }


        /// <summary>
        /// Returns true when the item passes all three filters; the checks are ANDed, so a single
        /// failing check rejects the item.
        /// </summary>
        private bool CheckSearchObjective(Objective Item)
        {
            // A filter set to "none" matches every item; Series and Mag otherwise need an exact
            // match.
            if ((btnSeries.Text != NONE_TEXT) && (Item.Series != btnSeries.Text))
            {
                return false;
            }
            if ((btnMag.Text != NONE_TEXT) && (Item.Mag != btnMag.Text))
            {
                return false;
            }
            // Product code matching is a substring test and is skipped when the text is empty.
            if ((btnProductCode.Text != "") && (!(Item.Name.Contains(btnProductCode.Text))))
            {
                return false;
            }
            return true;
        }


        private void btnSearchItemSelect_Click(object sender, EventArgs e)
        {
            // Buttonにキャストする
            Button targetButton = sender as Button;

            // The list is rebuilt on each click from SelectItems, so it always reflects every
            // item, hidden rows included.
            SearchSelectItem item = GetSeriesCategoryList(SelectItems);

            // The button text is looked up in the fresh list; if it is absent, IndexOf gives -1.
            int SelectIndex = item.Items.IndexOf(targetButton.Text);
            // The index is passed by reference and holds the chosen position in item.Items when
            // the dialog returns.
            DialogResult dlgResult = JallaRia_SelectRadio.Show(this, item.Name, item.Items, ref SelectIndex);
            if (dlgResult == DialogResult.OK)
            {
                // Choosing the NONE_TEXT entry at position 0 sets the text back to "----", which
                // turns this filter off.
                targetButton.Text = item.Items[SelectIndex];
                UpdateObjectiveListView();
            }
        }

        private void btnMagSearchItemSelect_Click(object sender, EventArgs e)
        {
            // Buttonにキャストする
            Button targetButton = sender as Button;

            // The magnification choices are limited to the currently selected series.
            SearchSelectItem item = GetMagCategoryList(SelectItems, btnSeries.Text);

            // The current Mag text seeds the selection; when the chosen series has no such
            // magnification, IndexOf gives -1.
            int SelectIndex = item.Items.IndexOf(targetButton.Text);
            DialogResult dlgResult = JallaRia_SelectRadio.Show(this, item.Name, item.Items, ref SelectIndex);
            if (dlgResult == DialogResult.OK)
            {
                // The new Mag becomes the filter and the rows are refreshed at once.
                targetButton.Text = item.Items[SelectIndex];
                UpdateObjectiveListView();
            }
        }

        private void btnProductCode_Click(object sender, EventArgs e)
        {
            // The current filter text seeds the editor, so the user edits rather than retypes it.
            string result = btnProductCode.Text;

            DialogResult dlgResult = JallaRia_EditText.Show(this, "Product code", ref result, JallaRia_EditText.InputType.Str, 8, @"^[0-9a-zA-Z-%&()*+./_:]*$");
            if (dlgResult == DialogResult.OK)
            {
                // The text entered becomes the substring filter; an empty result turns the filter
                // off.
                btnProductCode.Text = result;
                UpdateObjectiveListView();
            }
        }

        //-------------------------------------
        // クリアボタンの参照テーブルの作成
        private void CreateClearButtonLinkList()
        {
            // Maps each clear button to the filter button it resets; the product code has its own
            // handler and is not in this table.
            ClearButtonLinkList = new Dictionary<Button, Button>();
            ClearButtonLinkList.Add(btnSeriesClear, btnSeries);
            ClearButtonLinkList.Add(btnMagClear, btnMag);
        }

        //--------------------------
        // クリアボタン共通処理
        private void btnClear_Click(object sender, EventArgs e)
        {
            // The sender must be one of the two buttons in the table, otherwise the lookup throws.
            if (ClearButtonLinkList[(sender as Button)].Text != NONE_TEXT)
            {
                ClearButtonLinkList[(sender as Button)].Text = NONE_TEXT;
            }

            // Seriesのクリアで実行した場合、Mag.をクリアする
            ClearButtonLinkList[btnMagClear].Text = NONE_TEXT;

            // The rows are refreshed even when nothing changed, since Mag is always reset above.
            UpdateObjectiveListView();
        }

        //-------------------------------------
        // 商品コードのクリアボタン
        private void btnProductCodeClear_Click(object sender, EventArgs e)
        {
            // When the field is already empty, nothing is reset and the rows are not refreshed.
            if (btnProductCode.Text != "")
            {
                btnProductCode.Text = "";
                UpdateObjectiveListView();
            }
        }


        private void pnlRadio_Validated(object sender, EventArgs e)
        {
            // Only validation raised by a radio button confirms the dialog, acting like pressing
            // OK.
            if (e is CSRadioButton.CSRadioButtonEventArgs)
            {
                // Runs the base OK handling directly, so the choice is confirmed without a
                // separate OK click.
                base.btnOK_Click(this, e);
            }
        }


        protected override void Dispose(bool disposing)
        {
            // Releases the designer container before the base class disposes the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 260-wide search panel on the left with label, value and Clear rows
        /// for Series, Mag and product code, a one-pixel divider, and the radio panel from x 264
        /// filling the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlRadio = new SelectRadioPanel();
            this.panel1 = new Panel();
            this.pnlSearch = new Panel();
            this.btnProductCode = new Button();
            this.lblProductCode = new Label();
            this.btnProductCodeClear = new Button();
            this.btnMag = new Button();
            this.lblMag = new Label();
            this.btnMagClear = new Button();
            this.btnSeries = new Button();
            this.lblSeries = new Label();
            this.btnSeriesClear = new Button();
            this.pnlSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRadio
            // 
            this.pnlRadio.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pnlRadio.AutoScroll = true;
            this.pnlRadio.AutoScrollBarColor = Color.White;
            this.pnlRadio.AutoScrollSmallChange = 10;
            this.pnlRadio.Location = new Point(264, 40);
            this.pnlRadio.Name = "pnlRadio";
            this.pnlRadio.Size = new Size(627, 444);
            this.pnlRadio.TabIndex = 5;
            this.pnlRadio.CheckedChanged += new EventHandler(this.RadioPanel_CheckedChanged);
            this.pnlRadio.Validated += new EventHandler(this.pnlRadio_Validated);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            this.panel1.BackColor = Color.FromArgb(55, 55, 55);
            this.panel1.Location = new Point(258, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1, 432);
            this.panel1.TabIndex = 120;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.pnlSearch.Controls.Add(this.btnProductCode);
            this.pnlSearch.Controls.Add(this.lblProductCode);
            this.pnlSearch.Controls.Add(this.btnProductCodeClear);
            this.pnlSearch.Controls.Add(this.btnMag);
            this.pnlSearch.Controls.Add(this.lblMag);
            this.pnlSearch.Controls.Add(this.btnMagClear);
            this.pnlSearch.Controls.Add(this.btnSeries);
            this.pnlSearch.Controls.Add(this.lblSeries);
            this.pnlSearch.Controls.Add(this.btnSeriesClear);
            this.pnlSearch.Controls.Add(this.panel1);
            this.pnlSearch.Location = new Point(0, 40);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new Size(260, 444);
            this.pnlSearch.TabIndex = 315;
            // 
            // btnProductCode
            // 
            this.btnProductCode.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.btnProductCode.BackColor = Color.FromArgb(68, 68, 68);
            this.btnProductCode.FlatAppearance.BorderColor = Color.FromArgb(96, 96, 96);
            this.btnProductCode.FlatAppearance.MouseDownBackColor = Color.FromArgb(68, 68, 68);
            this.btnProductCode.FlatAppearance.MouseOverBackColor = Color.FromArgb(68, 68, 68);
            this.btnProductCode.FlatStyle = FlatStyle.Flat;
            this.btnProductCode.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnProductCode.ForeColor = SystemColors.ButtonFace;
            this.btnProductCode.Location = new Point(15, 208);
            this.btnProductCode.Name = "btnProductCode";
            this.btnProductCode.Size = new Size(149, 32);
            this.btnProductCode.TabIndex = 324;
            this.btnProductCode.TabStop = false;
            this.btnProductCode.TextAlign = ContentAlignment.MiddleLeft;
            this.btnProductCode.UseVisualStyleBackColor = false;
            this.btnProductCode.Click += new EventHandler(this.btnProductCode_Click);
            // 
            // lblProductCode
            // 
            this.lblProductCode.AutoSize = true;
            this.lblProductCode.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lblProductCode.ForeColor = SystemColors.ButtonFace;
            this.lblProductCode.Location = new Point(4, 176);
            this.lblProductCode.Name = "lblProductCode";
            this.lblProductCode.Size = new Size(124, 25);
            this.lblProductCode.TabIndex = 326;
            this.lblProductCode.Text = "Product code";
            // 
            // btnProductCodeClear
            // 
            this.btnProductCodeClear.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnProductCodeClear.BackColor = Color.FromArgb(64, 64, 64);
            this.btnProductCodeClear.FlatAppearance.BorderColor = Color.FromArgb(30, 27, 28);
            this.btnProductCodeClear.FlatAppearance.MouseDownBackColor = Color.FromArgb(64, 64, 64);
            this.btnProductCodeClear.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            this.btnProductCodeClear.FlatStyle = FlatStyle.Flat;
            this.btnProductCodeClear.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnProductCodeClear.ForeColor = SystemColors.ButtonFace;
            this.btnProductCodeClear.Location = new Point(170, 209);
            this.btnProductCodeClear.Name = "btnProductCodeClear";
            this.btnProductCodeClear.Size = new Size(75, 30);
            this.btnProductCodeClear.TabIndex = 325;
            this.btnProductCodeClear.TabStop = false;
            this.btnProductCodeClear.Text = "Clear";
            this.btnProductCodeClear.UseVisualStyleBackColor = false;
            this.btnProductCodeClear.Click += new EventHandler(this.btnProductCodeClear_Click);
            // 
            // btnMag
            // 
            this.btnMag.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.btnMag.BackColor = Color.FromArgb(68, 68, 68);
            this.btnMag.FlatAppearance.BorderColor = Color.FromArgb(96, 96, 96);
            this.btnMag.FlatAppearance.MouseDownBackColor = Color.FromArgb(68, 68, 68);
            this.btnMag.FlatAppearance.MouseOverBackColor = Color.FromArgb(68, 68, 68);
            this.btnMag.FlatStyle = FlatStyle.Flat;
            this.btnMag.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnMag.ForeColor = SystemColors.ButtonFace;
            this.btnMag.Location = new Point(15, 128);
            this.btnMag.Name = "btnMag";
            this.btnMag.Size = new Size(149, 32);
            this.btnMag.TabIndex = 318;
            this.btnMag.TabStop = false;
            this.btnMag.Text = NONE_TEXT;
            this.btnMag.TextAlign = ContentAlignment.MiddleLeft;
            this.btnMag.UseVisualStyleBackColor = false;
            this.btnMag.Click += new EventHandler(this.btnMagSearchItemSelect_Click);
            // 
            // lblMag
            // 
            this.lblMag.AutoSize = true;
            this.lblMag.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lblMag.ForeColor = SystemColors.ButtonFace;
            this.lblMag.Location = new Point(4, 96);
            this.lblMag.Name = "lblMag";
            this.lblMag.Size = new Size(54, 25);
            this.lblMag.TabIndex = 320;
            this.lblMag.Text = "Mag.";
            // 
            // btnMagClear
            // 
            this.btnMagClear.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnMagClear.BackColor = Color.FromArgb(64, 64, 64);
            this.btnMagClear.FlatAppearance.BorderColor = Color.FromArgb(30, 27, 28);
            this.btnMagClear.FlatAppearance.MouseDownBackColor = Color.FromArgb(64, 64, 64);
            this.btnMagClear.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            this.btnMagClear.FlatStyle = FlatStyle.Flat;
            this.btnMagClear.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnMagClear.ForeColor = SystemColors.ButtonFace;
            this.btnMagClear.Location = new Point(170, 129);
            this.btnMagClear.Name = "btnMagClear";
            this.btnMagClear.Size = new Size(75, 30);
            this.btnMagClear.TabIndex = 319;
            this.btnMagClear.TabStop = false;
            this.btnMagClear.Text = "Clear";
            this.btnMagClear.UseVisualStyleBackColor = false;
            this.btnMagClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnSeries
            // 
            this.btnSeries.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.btnSeries.BackColor = Color.FromArgb(68, 68, 68);
            this.btnSeries.FlatAppearance.BorderColor = Color.FromArgb(96, 96, 96);
            this.btnSeries.FlatAppearance.MouseDownBackColor = Color.FromArgb(68, 68, 68);
            this.btnSeries.FlatAppearance.MouseOverBackColor = Color.FromArgb(68, 68, 68);
            this.btnSeries.FlatStyle = FlatStyle.Flat;
            this.btnSeries.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnSeries.ForeColor = SystemColors.ButtonFace;
            this.btnSeries.Location = new Point(15, 49);
            this.btnSeries.Name = "btnSeries";
            this.btnSeries.Size = new Size(149, 32);
            this.btnSeries.TabIndex = 315;
            this.btnSeries.TabStop = false;
            this.btnSeries.Text = NONE_TEXT;
            this.btnSeries.TextAlign = ContentAlignment.MiddleLeft;
            this.btnSeries.UseVisualStyleBackColor = false;
            this.btnSeries.Click += new EventHandler(this.btnSearchItemSelect_Click);
            // 
            // lblSeries
            // 
            this.lblSeries.AutoSize = true;
            this.lblSeries.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lblSeries.ForeColor = SystemColors.ButtonFace;
            this.lblSeries.Location = new Point(4, 17);
            this.lblSeries.Name = "lblSeries";
            this.lblSeries.Size = new Size(62, 25);
            this.lblSeries.TabIndex = 317;
            this.lblSeries.Text = "Series";
            // 
            // btnSeriesClear
            // 
            this.btnSeriesClear.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnSeriesClear.BackColor = Color.FromArgb(64, 64, 64);
            this.btnSeriesClear.FlatAppearance.BorderColor = Color.FromArgb(30, 27, 28);
            this.btnSeriesClear.FlatAppearance.MouseDownBackColor = Color.FromArgb(64, 64, 64);
            this.btnSeriesClear.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            this.btnSeriesClear.FlatStyle = FlatStyle.Flat;
            this.btnSeriesClear.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnSeriesClear.ForeColor = SystemColors.ButtonFace;
            this.btnSeriesClear.Location = new Point(170, 50);
            this.btnSeriesClear.Name = "btnSeriesClear";
            this.btnSeriesClear.Size = new Size(75, 30);
            this.btnSeriesClear.TabIndex = 316;
            this.btnSeriesClear.TabStop = false;
            this.btnSeriesClear.Text = "Clear";
            this.btnSeriesClear.UseVisualStyleBackColor = false;
            this.btnSeriesClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // JallaRia_SelectObjective
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(890, 550);
            this.Controls.Add(this.pnlSearch);
            this.Controls.Add(this.pnlRadio);
            this.MaximumSize = new Size(1150, 550);
            this.MinimumSize = new Size(650, 550);
            this.Name = "JallaRia_SelectObjective";
            this.Text = "JallaRia_SelectObjective";
            this.Load += new EventHandler(this.JallaRia_SelectObjective_Load);
            this.Shown += new EventHandler(this.JallaRia_SelectObjective_Shown);
            this.Controls.SetChildIndex(this.pnlRadio, 0);
            this.Controls.SetChildIndex(this.pnlSearch, 0);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.ResumeLayout(false);
        }
    }

    //-------------------------------------
    // 検索条件のデータクラス
    public class SearchSelectItem
    {
        /// <summary>
        /// Caption shown by the choice dialog.
        /// </summary>
        public string Name = "";
        /// <summary>
        /// Choice texts in display order; the Show helpers put NONE_TEXT first whenever the list is
        /// not empty.
        /// </summary>
        public List<string> Items { get; set; } = new List<string>();

        /// <summary>
        /// Stores the given list itself rather than a copy, so later changes to that list show
        /// through Items.
        /// </summary>
        public SearchSelectItem(string name, List<string> items)
        {
            this.Name = name;
            this.Items = items;
        }

        /// <summary>
        /// Appends the arguments to the default empty list; with no arguments, Items stays empty.
        /// </summary>
        public SearchSelectItem(string name, params string[] items)
        {
            this.Name = name;
            this.Items.AddRange(items);
        }
    }
}
