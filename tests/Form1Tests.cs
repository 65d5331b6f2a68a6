/*
 * Checks a memory game form by working its controls directly. Each test opens a fresh Form1 and
 * sets the numeric and check box settings. It then presses Begin (Button1), clicks numbered
 * squares or presses Reset (Button2), and checks texts, tags and colors. Helpers find the squares,
 * raise clicks through reflection and pump messages so the display timer can tick. Tests that set
 * nothing rely on the defaults giving the numbers 1 to 3 and a display time of zero.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Working_Memory_Test
{
    // Drives Form1 as a user does; all tests stay in this class so they run one after another.
    public class Form1Tests
    {
        // created and shown as Program does it, so Form1_Load builds the board:
        private static Form1 Open()
        {
            var form = new Form1();
            form.Show();
            return form;
        }

        // the 40 squares, in the order Form1_Load made them:
        private static Label[] Squares(Form1 form)
        {
            // Only labels with a Tag count as squares, so any other label on the form is skipped;
            // the first test checks that exactly 40 remain.
            return form.Controls.OfType<Label>().Where(l => l.Tag != null).ToArray();
        }

        private static Label Numbered(Form1 form, int number)
        {
            // Single throws when no square or more than one square shows the number, so a missing
            // or duplicated number fails here; blank squares show "0", so 0 must not be asked for.
            return Squares(form).Single(s => s.Text == number.ToString());
        }

        // raises the Click event that Form1_Load wired to the square:
        private static void Click(Label square)
        {
            // OnClick is protected, so it is reached through reflection; this runs the square's
            // Click handlers without a real mouse click or focus.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(square, new object[] { EventArgs.Empty });
        }

        // pumps messages until the display timer has ticked, or 5 seconds pass:
        private static void WaitForTimer(Form1 form)
        {
            var end = DateTime.Now.AddSeconds(5);
            // The timer only ticks while messages are pumped on this thread, so DoEvents drives
            // it. Sleep keeps the loop from spinning, and the 5 second limit stops a timer that
            // never turns off from hanging the run; callers then assert that it is off.
            while (form.Timer1.Enabled && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static void AssertColors(Label square, Color back, Color fore)
        {
            // ARGB values are compared because Color equality also compares names, so a named
            // White and an equal unnamed color would differ.
            Assert.Equal(back.ToArgb(), square.BackColor.ToArgb());
            Assert.Equal(fore.ToArgb(), square.ForeColor.ToArgb());
        }

        // the board as it stands before a round: empty, unclicked and black, with Begin ready:
        private static void AssertClearBoard(Form1 form)
        {
            foreach (var square in Squares(form))
            {
                Assert.Equal("0", square.Text);
                Assert.Equal("a", square.Tag);
                AssertColors(square, Color.Black, Color.Black);
            }
            Assert.Equal(Color.Black.ToArgb(), form.BackColor.ToArgb());
            Assert.True(form.Button1.Visible);
            // AcceptButton makes Enter press Begin; after Begin it moves to Button2.
            Assert.Same(form.Button1, form.AcceptButton);
            Assert.False(form.Button2.Visible);
        }

        [Fact]
        public void StartShowsHiddenBoardAndSettings()
        {
            using (var form = Open())
            {
                AssertClearBoard(form);
                var squares = Squares(form);
                Assert.Equal(40, squares.Length);
                Assert.All(squares, s => Assert.Equal(new Size(50, 50), s.Size));
                // The squares sit on a 60 pixel pitch from (219, 10), eight to a row: index 9 is
                // column 1, row 1, giving (279, 70), and index 39 is column 7, row 4.
                Assert.Equal(new Point(279, 70), squares[9].Location);
                Assert.Equal(new Point(219 + 7 * 60, 10 + 4 * 60), squares[39].Location);
            }
        }

        [Fact]
        public void BeginPlacesNumbersShown()
        {
            using (var form = Open())
            {
                form.NumericUpDown2.Value = 5;
                form.Button1.PerformClick();
                for (int n = 1; n <= 5; n++)
                    AssertColors(Numbered(form, n), Color.Black, Color.White);
                // 40 squares minus 5 numbers leaves 35 blanks.
                Assert.Equal(35, Squares(form).Count(s => s.Text == "0"));
                Assert.False(form.Button1.Visible);
                Assert.True(form.Button2.Visible);
                Assert.Same(form.Button2, form.AcceptButton);
            }
        }

        [Fact]
        public void CoverSquaresBeforeColorsBlanks()
        {
            foreach (var before in new[] { true, false })
            {
                using (var form = Open())
                {
                    form.CheckBox1.Checked = before;
                    form.Button1.PerformClick();
                    // CheckBox1 picks the blank color, white when checked and black otherwise;
                    // back and fore colors match, so the "0" cannot be seen.
                    var blank = before ? Color.White : Color.Black;
                    foreach (var square in Squares(form).Where(s => s.Text == "0"))
                        AssertColors(square, blank, blank);
                }
            }
        }

        [Fact]
        public void DisplayTimeCoversNumbersAfterTick()
        {
            foreach (var after in new[] { true, false })
            {
                using (var form = Open())
                {
                    form.CheckBox2.Checked = after;
                    // A 100 ms display time; once the timer stops, CheckBox2 decides whether the
                    // numbers get a white background, while their text stays white.
                    form.NumericUpDown1.Value = 100;
                    form.Button1.PerformClick();
                    Assert.True(form.Timer1.Enabled);
                    WaitForTimer(form);
                    Assert.False(form.Timer1.Enabled);
                    for (int n = 1; n <= 3; n++)
                        AssertColors(Numbered(form, n), after ? Color.White : Color.Black, Color.White);
                }
            }
            // zero leaves the timer off and the numbers shown:
            using (var form = Open())
            {
                form.Button1.PerformClick();
                Assert.False(form.Timer1.Enabled);
                AssertColors(Numbered(form, 1), Color.Black, Color.White);
            }
        }

        [Fact]
        public void RecallInOrderWinsAndWrongClickLoses()
        {
            using (var form = Open())
            {
                form.NumericUpDown2.Value = 4;
                form.Button1.PerformClick();
                // Each correct click should mark its square "b" and black it out, while the next
                // number is expected white on white.
                for (int n = 1; n < 4; n++)
                {
                    Click(Numbered(form, n));
                    Assert.Equal("b", Numbered(form, n).Tag);
                    AssertColors(Numbered(form, n), Color.Black, Color.Black);
                    AssertColors(Numbered(form, n + 1), Color.White, Color.White);
                }
                // The last correct click wins and turns the form and every square green.
                Click(Numbered(form, 4));
                Assert.Equal(Color.Green.ToArgb(), form.BackColor.ToArgb());
                Assert.All(Squares(form), s => AssertColors(s, Color.Green, Color.Green));
            }
            using (var form = Open())
            {
                form.Button1.PerformClick();
                // Clicking 2 before 1 is wrong and turns everything red.
                Click(Numbered(form, 2));
                Assert.Equal(Color.Red.ToArgb(), form.BackColor.ToArgb());
                Assert.All(Squares(form), s => AssertColors(s, Color.Red, Color.Red));
            }
        }

        [Fact]
        public void ResetClearsBoardForNewRound()
        {
            using (var form = Open())
            {
                // a won round leaves the form green and the counter at 3:
                form.Button1.PerformClick();
                for (int n = 1; n <= 3; n++)
                    Click(Numbered(form, n));
                // If Reset failed to clear the counter, the second round's clicks from 1 would not
                // win again.
                form.Button2.PerformClick();
                AssertClearBoard(form);
                form.Button1.PerformClick();
                for (int n = 1; n <= 3; n++)
                    Click(Numbered(form, n));
                Assert.Equal(Color.Green.ToArgb(), form.BackColor.ToArgb());
            }
        }
    }
}
