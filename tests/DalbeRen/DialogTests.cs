/*
 * Drives the program's dialogs and custom controls in-process and checks what a user would get.
 * Key filtering is tested by raising OnKeyPress on the edit box and reading Handled. The modal
 * dialogs are driven by a Modal helper, whose chained Then handlers list in order the windows each
 * Show call is expected to open; each handler inspects or clicks the form it is given. Layout is
 * checked by hit-testing and painting is checked through DrawToBitmap.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalbeRen;
using DalbeRen.Data;
using DalbeRen.Util;
using Xunit;

namespace JallaRia.Tests.DalbeRen
{
    public class DialogTests
    {
        /// <summary>True when the text box refuses the key typed after text.</summary>
        static bool Refuses(JallaRia_EditText.InputType type, string text, char key, int intDigits = -1, int decDigits = -1, string strLimit = null)
        {
            // The second constructor argument is fixed at 6, which is why a seventh digit is
            // refused below even when it matches the digit pattern. Callers that leave out the
            // digit counts pass -1, and callers that leave out the pattern pass null.
            using (JallaRia_EditText form = new JallaRia_EditText(type, 6, strLimit, intDigits, decDigits))
            {
                TextBox box = Modal.Find<TextBox>(form, "tbEditText");
                box.Text = text;
                // Puts the caret after the existing text with nothing selected, so the key is
                // judged as appended rather than as replacing a selection.
                box.Select(text.Length, 0);
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                // OnKeyPress is protected on Control, so it is reached by reflection; this runs
                // the box's own KeyPress handling without a real keyboard message.
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e });
                // Handled set to true is how the box turns the character away.
                return e.Handled;
            }
        }

        [Fact]
        public void EditTextRefusesKeysOutsideItsInputType()
        {
            Assert.False(Refuses(JallaRia_EditText.InputType.Str, "ab", 'c'));
            // A space is expected to be refused even though "^.*$" matches it.
            Assert.True(Refuses(JallaRia_EditText.InputType.Str, "ab", ' ', strLimit: "^.*$"));
            Assert.True(Refuses(JallaRia_EditText.InputType.Str, "12", 'c', strLimit: "^[0-9]*$"));
            // Six digits already fill the length of 6 given to the form, so '7' is refused even
            // though it matches the pattern.
            Assert.True(Refuses(JallaRia_EditText.InputType.Str, "123456", '7', strLimit: "^[0-9]*$"));

            // With 3 integer digits allowed, "-12" plus '3' is accepted, so the minus sign does
            // not count toward the three.
            Assert.False(Refuses(JallaRia_EditText.InputType.Int, "-12", '3', 3));
            Assert.True(Refuses(JallaRia_EditText.InputType.Int, "123", '4', 3));
            Assert.True(Refuses(JallaRia_EditText.InputType.Int, "1", '.'));

            Assert.True(Refuses(JallaRia_EditText.InputType.UInt, "", '-'));
            Assert.False(Refuses(JallaRia_EditText.InputType.UInt, "12", '3'));

            // Dec with 3 integer and 2 decimal digits. "-12.3" has one decimal, so a second is
            // accepted. "12.34" already has two, so a third is refused. "123" has all three
            // integer digits, so '4' is refused but backspace still passes.
            Assert.False(Refuses(JallaRia_EditText.InputType.Dec, "-12.3", '4', 3, 2));
            Assert.True(Refuses(JallaRia_EditText.InputType.Dec, "12.34", '5', 3, 2));
            Assert.True(Refuses(JallaRia_EditText.InputType.Dec, "123", '4', 3, 2));
            Assert.False(Refuses(JallaRia_EditText.InputType.Dec, "123", '\b', 3, 2));
            // Letters and a second decimal point are refused.
            Assert.True(Refuses(JallaRia_EditText.InputType.Dec, "1", 'a', 3, 2));
            Assert.True(Refuses(JallaRia_EditText.InputType.Dec, "1.", '.', 3, 2));

            Assert.True(Refuses(JallaRia_EditText.InputType.UDec, "", '-'));
            // With the default -1 digit counts, a digit after "1." is accepted.
            Assert.False(Refuses(JallaRia_EditText.InputType.UDec, "1.", '5'));
            Assert.True(Refuses(JallaRia_EditText.InputType.UDec, "1", '-', 3, 2));
        }

        /// <summary>True for OK and Cancel when each lies inside the shown dialog and is the control at its own centre.</summary>
        static bool ButtonsOnTop(Form form)
        {
            // Bounds and the centre point are in the form's client coordinates. GetChildAtPoint
            // gives the topmost direct child there, so the check fails if another control covers
            // the button's centre or the button is not a direct child of the form. For example, a
            // 75x23 button at (10, 40) is tested at (47, 51).
            return new[] { "btnOK", "btnCancel" }.Select(name => Modal.Find<Button>(form, name)).All(button =>
                form.ClientRectangle.Contains(button.Bounds)
                && form.GetChildAtPoint(new Point(button.Left + button.Width / 2, button.Top + button.Height / 2)) == button);
        }

        [Fact]
        public void SelectRadioReturnsTheChosenIndex()
        {
            // index goes in as 0 and is expected to come back as the chosen item.
            int index = 0;
            DialogResult result;
            bool onTop = false;
            // While the dialog is shown, the handler records the button layout, selects the third
            // item and presses OK; Show then returns OK with index set to 2.
            using (new Modal().Then<JallaRia_SelectRadio>(f =>
            {
                onTop = ButtonsOnTop(f);
                Modal.Find<SelectRadioPanel>(f, "pnlRadio").SelectItem(2);
                Modal.Click(f, "btnOK");
            }))
            {
                result = JallaRia_SelectRadio.Show(null, "Pick", new List<string> { "a", "b", "c" }, ref index);
            }
            Assert.True(onTop);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(2, index);

            using (new Modal().Then<JallaRia_SelectRadio>(f => Modal.Click(f, "btnCancel")))
            {
                // For Cancel only the result is checked; index is not asserted.
                Assert.Equal(DialogResult.Cancel, JallaRia_SelectRadio.Show(null, "Pick", new List<string> { "a", "b", "c" }, ref index));
            }

            // Clearing the list disposes the items it removes.
            using (SelectRadioPanel panel = new SelectRadioPanel())
            {
                // Builds one control per string with item 0 selected, and keeps the first control
                // so its disposal can be checked after the panel clears.
                panel.InitializeSelectItemCtrls(new List<string> { "a", "b" }, 0);
                Control first = panel.Controls[0];
                panel.ClearItemCtrls();
                Assert.Empty(panel.Controls);
                Assert.True(first.IsDisposed);
            }
        }

        [Fact]
        public void ButtonPaintsItsTextInTheForeColorSetAfterConstruction()
        {
            // ColorText is set in the initializer but ForeColor only afterwards, so the test
            // checks that a later color change reaches painting.
            using (JallaRia_Button button = new JallaRia_Button { Size = new Size(120, 40), ColorText = "WWWW" })
            using (Bitmap bitmap = new Bitmap(120, 40))
            {
                button.ForeColor = Color.Red;
                button.DrawToBitmap(bitmap, new Rectangle(0, 0, 120, 40));
                // Scans all 4800 pixels, where i % 120 is the column and i / 120 the row; for
                // example, i = 245 is pixel (5, 2). Any strongly red pixel counts as text drawn in
                // Color.Red.
                Assert.Contains(Enumerable.Range(0, 120 * 40).Select(i => bitmap.GetPixel(i % 120, i / 120)), c => c.R > 200 && c.G < 60 && c.B < 60);
            }
        }

        static Objective Lens(string series, string mag, string name)
        {
            return new Objective { Series = series, Mag = mag, Name = name };
        }

        static string Shown(Form form)
        {
            // Joins, in panel order, the text of the radio buttons that are still visible; rows
            // hidden by a filter are left out.
            return string.Join(",", Modal.Find<SelectRadioPanel>(form, "pnlRadio").Controls.OfType<RadioButton>().Where(r => r.Visible).Select(r => r.Text));
        }

        [Fact]
        public void SelectObjectiveFiltersBySeriesMagnificationAndProductCode()
        {
            // Three lenses, two of them of series Apo. Each is listed as Series/Mag/Name after a
            // leading "----" row.
            List<Objective> lenses = new List<Objective> { Lens("Plan", "10x", "P10"), Lens("Apo", "20x", "A20"), Lens("Apo", "60x", "A60") };
            List<string> shown = new List<string>();
            int index = -1;
            DialogResult result;
            bool onTop = false;
            // In order, the handlers open the series picker and take its second entry, then open
            // the magnification picker and take its second entry. Next they clear the series
            // filter and filter by the product code "60", and finally pick a lens. The visible
            // list is captured after each filter step.
            using (new Modal()
                .Then<JallaRia_SelectObjective>(f => { onTop = ButtonsOnTop(f); Modal.Click(f, "btnSeries"); })
                .Then<JallaRia_SelectRadio>(f => { Modal.Find<SelectRadioPanel>(f, "pnlRadio").SelectItem(1); Modal.Click(f, "btnOK"); })
                .Then<JallaRia_SelectObjective>(f => { shown.Add(Shown(f)); Modal.Click(f, "btnMag"); })
                .Then<JallaRia_SelectRadio>(f => { Modal.Find<SelectRadioPanel>(f, "pnlRadio").SelectItem(1); Modal.Click(f, "btnOK"); })
                .Then<JallaRia_SelectObjective>(f => { shown.Add(Shown(f)); Modal.Click(f, "btnSeriesClear"); Modal.Click(f, "btnProductCode"); })
                .Then<JallaRia_EditText>(f => { Modal.Find<TextBox>(f, "tbEditText").Text = "60"; Modal.Click(f, "btnOK"); })
                .Then<JallaRia_SelectObjective>(f =>
                {
                    shown.Add(Shown(f));
                    // Position 3 counts the "----" row at 0 and the hidden rows, so it is the A60
                    // lens, lenses[2], which is why index comes back as 2.
                    Modal.Find<SelectRadioPanel>(f, "pnlRadio").SelectItem(3);
                    Modal.Click(f, "btnOK");
                }))
            {
                result = JallaRia_SelectObjective.Show(null, "Objective", lenses, ref index);
            }
            Assert.True(onTop);
            // Picking the series leaves both Apo lenses, adding the magnification leaves only the
            // 20x one, and the product-code step leaves only A60.
            Assert.Equal(new[] { "----,Apo/20x/A20,Apo/60x/A60", "----,Apo/20x/A20", "----,Apo/60x/A60" }, shown);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(2, index);

            using (new Modal().Then<JallaRia_SelectObjective>(f => Modal.Click(f, "btnCancel")))
            {
                Assert.Equal(DialogResult.Cancel, JallaRia_SelectObjective.Show(null, "Objective", lenses, ref index));
            }
        }
    }
}
