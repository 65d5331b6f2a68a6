using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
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
            return form.Controls.OfType<Label>().Where(l => l.Tag != null).ToArray();
        }

        private static void AssertColors(Label square, Color back, Color fore)
        {
            Assert.Equal(back.ToArgb(), square.BackColor.ToArgb());
            Assert.Equal(fore.ToArgb(), square.ForeColor.ToArgb());
        }

        [Fact]
        public void StartShowsHiddenBoardAndSettings()
        {
            using (var form = Open())
            {
                var squares = Squares(form);
                Assert.Equal(40, squares.Length);
                foreach (var square in squares)
                {
                    Assert.Equal("0", square.Text);
                    Assert.Equal("a", square.Tag);
                    AssertColors(square, Color.Black, Color.Black);
                    Assert.Equal(new Size(50, 50), square.Size);
                }
                Assert.Equal(new Point(279, 70), squares[9].Location);
                Assert.Equal(new Point(219 + 7 * 60, 10 + 4 * 60), squares[39].Location);
                Assert.True(form.Button1.Visible);
                Assert.Same(form.Button1, form.AcceptButton);
                Assert.False(form.Button2.Visible);
            }
        }
    }
}
