/*
 * Shows a modal OK/Cancel dialog with one text box and filters each keystroke according to the
 * chosen InputType. The static Show overloads build the form with the limits, preload the text,
 * run it through ShowDialogBase and hand the final text back through the ref argument. On every
 * KeyPress, InputValue predicts the text the key would produce. CheckInputValue tests the same
 * edit against a length cap and a regular expression built from the digit counts, and a true
 * result drops the key through e.Handled.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DalbeRen
{
    public partial class JallaRia_EditText : JallaRia_DialogBase
    {
        #region メンバー変数

        /// <summary>
        /// Defaults to Str when the parameterless constructor is used, since Str is the first
        /// member of the enum.
        /// </summary>
        private InputType EditInputType;

        public string EditText
        {
            get
            {
                return this.tbEditText.Text;
            }
            set
            {
                this.tbEditText.Text = value;
            }
        }
        /// <summary>
        /// Used only for Str input; when null or empty, any text is accepted.
        /// </summary>
        private string StrLimit = "^[0-9]*$";
        /// <summary>
        /// Maximum text length, applied both as the TextBox MaxLength on Load and as a cap inside
        /// CheckInputValue.
        /// </summary>
        private int MaxInputLength = 10;
        /// <summary>
        /// A digit count of 0 or less, such as the -1 that Show passes by default, selects the
        /// numeric patterns with no digit limit; Dec and UDec need both counts above 0 to be
        /// limited.
        /// </summary>
        private int IntNumDigits = 2;
        private int DecNumDigits = 2;

        #endregion

        #region コンストラクタ

        public JallaRia_EditText() : base()
        {
            InitializeComponent();
        }

        public JallaRia_EditText(InputType type, int length, string strLimit, int intNumDigits, int decNumDigits) : base()
        {
            InitializeComponent();
            this.EditInputType = type;
            this.MaxInputLength = length;
            this.StrLimit = strLimit;
            this.IntNumDigits = intNumDigits;
            this.DecNumDigits = decNumDigits;
            // An empty ContextMenu replaces the text box's built-in right-click edit menu.
            this.tbEditText.ContextMenu = new ContextMenu();
        }

        #endregion

        #region メソッド

        private void JallaRia_EditText_Load(object sender, EventArgs e)
        {
            // Puts the caret after the preloaded text with nothing selected, so typing appends to
            // it instead of replacing it.
            this.tbEditText.Select(this.tbEditText.Text.Length, 0);
            this.tbEditText.MaxLength = this.MaxInputLength;
        }

        public static DialogResult Show(Form parent, string caption, ref string EditText, InputType type, int length)
        {
            // Passing null for StrLimit means a Str dialog accepts any key, spaces included,
            // limited only by length.
            return Show(parent, caption, ref EditText, type, length, -1, -1, null);
        }

        public static DialogResult Show(Form parent, string caption, ref string EditText, InputType type, int length, string StrLimit)
        {
            return Show(parent, caption, ref EditText, type, length, -1, -1, StrLimit);
        }


        public static DialogResult Show(Form parent, string caption, ref string EditText, InputType type, int length, int intNumDigits = -1, int decNumDigits = -1, string StrLimit = null)
        {
            JallaRia_EditText form = new JallaRia_EditText(type, length, StrLimit, intNumDigits, decNumDigits);
            form.EditText = EditText;
            form.ShowDialogBase(parent, caption, MessageBoxButtons.OKCancel);
            // The edited text is copied back whether the dialog ended with OK or Cancel; the
            // returned DialogResult tells the caller which.
            EditText = form.EditText;
            return form.DlgResult;
        }

        private void tbEditText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The text as it would read after this key, used only for the decimal-point test and
            // the integer length cap below.
            string strInput = InputValue(sender as TextBox, e.KeyChar.ToString());
            bool HasSeparatorDec = strInput.IndexOf('.') >= 0;

            switch (this.EditInputType)
            {
                case InputType.Str:
                    // A null or empty StrLimit skips checking, so e.Handled stays false and every
                    // key is accepted.
                    if (!string.IsNullOrEmpty(this.StrLimit))
                    {
                        e.Handled = CheckInputValue(sender as TextBox, e.KeyChar.ToString(), this.StrLimit);
                    }
                    break;
                case InputType.Int:
                    if (this.IntNumDigits > 0)
                    {
                        // With IntNumDigits 3, "-123" matches and "1234" does not; the optional
                        // sign is not counted among the digits.
                        e.Handled = CheckInputValue(sender as TextBox, e.KeyChar.ToString(), "^[-+]?[0-9]{0," + string.Format("{0}", this.IntNumDigits) + "}$");
                    }
                    else
                    {
                        e.Handled = CheckInputValue(sender as TextBox, e.KeyChar.ToString(), "^[-+]?[0-9]*$");

                    }
                    break;
                case InputType.UInt:
                    if (this.IntNumDigits > 0)
                    {
                        e.Handled = CheckInputValue(sender as TextBox, e.KeyChar.ToString(), "^[0-9]{0," + string.Format("{0}", this.IntNumDigits) + "}$");
                    }
                    else
                    {
                        e.Handled = CheckInputValue(sender as TextBox, e.KeyChar.ToString(), "^[0-9]*$");
                    }
                    break;
                case InputType.Dec:
                    if (this.IntNumDigits > 0 && this.DecNumDigits > 0)
                    {
                        // With IntNumDigits 3 and DecNumDigits 2 this accepts "-12.34" and "123."
                        // but rejects "12.345".
                        e.Handled = CheckInputValue(
                            EditCtrl: sender as TextBox,
                            KeyChar: e.KeyChar.ToString(),
                            MatchingPattern: "^[-+]?[0-9]{0," + string.Format("{0}", this.IntNumDigits)
                                                + "}(\\.[0-9]{0," + string.Format("{0}", this.DecNumDigits)
                                                + "})?$");
                        // With no decimal point, any key the pattern accepts, backspace included,
                        // is also rejected once the text would be longer than IntNumDigits, and a
                        // sign counts as one of those characters.
                        if (HasSeparatorDec == false)
                        {
                            e.Handled = e.Handled || strInput.Length > IntNumDigits;
                        }
                    }
                    else
                    {
                        // Unlimited digits on both sides, an optional leading sign and at most one
                        // decimal point.
                        e.Handled = CheckInputValue(sender as TextBox, e.KeyChar.ToString(), "^[-+]?[0-9]*\\.?[0-9]*$");
                    }
                    break;
                case InputType.UDec:
                    if (this.IntNumDigits > 0 && this.DecNumDigits > 0)
                    {
                        e.Handled = CheckInputValue(sender as TextBox,
                            KeyChar: e.KeyChar.ToString(),
                            MatchingPattern: "^[0-9]{0," + string.Format("{0}", this.IntNumDigits)
                                                + "}(\\.[0-9]{0," + string.Format("{0}", this.DecNumDigits)
                                                + "})?$");

                        // Same integer-length cap as Dec, but this pattern forbids a sign, so text
                        // it accepts is counted in digits alone.
                        if (HasSeparatorDec == false)
                        {
                            e.Handled = e.Handled || strInput.Length > IntNumDigits;
                        }
                    }
                    else
                    {
                        e.Handled = CheckInputValue(sender as TextBox, e.KeyChar.ToString(), "^[0-9]*\\.?[0-9]*$");
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the text as it would read after KeyChar: the selection is replaced by the key, or
        /// deleted for backspace. Example: "123" with the caret at 2 and backspace gives start 1,
        /// length 1, and the result "13".
        /// </summary>
        private string InputValue(TextBox EditCtrl, string KeyChar)
        {
            string strInput = EditCtrl.Text;
            int selectStart = EditCtrl.SelectionStart;
            int selectLength = EditCtrl.SelectionLength;

            // BS（後退）キーが押されたら\b
            if (KeyChar == "\b")
            {
                KeyChar = "";       // 削除扱い
                if (selectLength == 0)
                {
                    // 文字選択がなければ、１文字選択扱い
                    selectStart--;      // カーソル位置を後退
                    if (selectStart >= 0)
                    {
                        // 選択位置が0以上なら選択字数を1にする
                        selectLength = 1;
                    }
                    else
                    {
                        // Backspace at the very start deletes nothing: start goes back to 0 with
                        // length still 0, so Remove and Insert leave the text unchanged.
                        selectStart = 0;
                    }
                }
            }
            // 選択された文字を入力済み文字列から取り除く
            string MergeText = strInput.Remove(selectStart, selectLength);

            // 取り除いた場所に入力した文字を挿入する。
            return MergeText.Insert(selectStart, KeyChar);      // 処理実行
        }

        /// <summary>
        /// Returns true to reject the key; the caller assigns the result to e.Handled.
        /// </summary>
        private bool CheckInputValue(TextBox EditCtrl, string KeyChar, string MatchingPattern)
        {
            bool Handled = true;
            switch (KeyChar)
            {
                case "\b":
                    // Backspace always passes this check.
                    Handled = false;
                    break;
                case " ":
                    Handled = true;
                    break;
                default:
                    // Any other key, control characters included, replaces the selection and the
                    // whole resulting text is tested, so a partial entry such as "-" must match
                    // the pattern itself.
                    string strInput = EditCtrl.Text;
                    int selectStart = EditCtrl.SelectionStart;
                    int selectLength = EditCtrl.SelectionLength;
                    string MergeText = strInput.Remove(selectStart, selectLength).Insert(selectStart, KeyChar);
                    // The length cap is tested before the pattern, so overlong text is rejected
                    // even when it would match.
                    if (MergeText.Length > this.MaxInputLength)
                    {
                        Handled = true;
                    }
                    else
                    {
                        Handled = !Regex.IsMatch(MergeText, MatchingPattern);
                    }
                    break;
            }
            return Handled;
        }

        #endregion

        /// <summary>
        /// Str is checked with StrLimit; Int and Dec allow a leading sign; UInt and UDec allow
        /// digits only; Dec and UDec add one decimal point.
        /// </summary>
        public enum InputType {
            Str,
            Int,
            UInt,
            Dec,
            UDec,
        };
    }
}
