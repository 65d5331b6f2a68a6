/*
 * Runs a number-order memory game on a 5-by-8 grid of 40 labels that the load handler builds and
 * keeps in the labels dictionary. The start button scatters the numbers 1 to N onto blank squares,
 * and colorBoxes then paints every square from its Text ("0" means blank), its Tag ("a" unclicked,
 * "b" clicked), the two checkboxes and the gameStarted flag. The optional timer or the first click
 * sets gameStarted, which can hide the numbers. Each click must hit the number one above
 * previousClick: a wrong click turns everything red, and reaching N turns it green. The reset
 * button restores every square to blank.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Working_Memory_Test
{
    /// <summary>
    /// The designer-style properties near the end of the class wire the button and timer handlers
    /// whenever InitializeComponent assigns the controls.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class Form1 : Form
    {

        /// <summary>
        /// Load is hooked first so the grid is built once the form loads; Button1_Click relies on
        /// all 40 dictionary entries already existing.
        /// </summary>
        public Form1()
        {
            Load += Form1_Load;
            InitializeComponent();
        }

        /// <summary>
        /// Maps each grid index 0 to 39 to its label; index i sits at column i % 8 and row i / 8.
        /// </summary>
        Dictionary<Int32, Label> labels = new Dictionary<Int32, Label>();
        /// <summary>
        /// False while numbers are shown in plain view; once true, colorBoxes may cover unclicked
        /// numbers when "Cover Squares After" is checked.
        /// </summary>
        private bool gameStarted = false;
        /// <summary>
        /// Holds the last correct number clicked, so the next valid click is previousClick + 1;
        /// only Button2_Click sets it back to 0.
        /// </summary>
        private int previousClick = 0;

        /// <summary>
        /// Expects every label to be blank ("0") with Tag "a", as after load or Button2_Click;
        /// otherwise numbers from the last round stay on the grid.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {

            // activate correct buttons:
            Button2.Visible = true;
            // Pressing Enter now triggers Reset instead of Begin.
            AcceptButton = Button2;
            // reset game:
            gameStarted = false;

            // activate/deactivate timer:
            if (NumericUpDown1.Value != 0)
            {
                // The value is milliseconds, up to 10000; at zero the timer stays off and numbers
                // remain visible until the first click sets gameStarted.
                Timer1.Interval = Convert.ToInt32(NumericUpDown1.Value);
                Timer1.Enabled = true;
            }

            // iterate, plugging random values between 0 and the maximum number:
            Decimal maxNumber = NumericUpDown2.Value;
            // Numbers run 1 to N with N from 2 to 35, so at least 5 of the 40 squares stay blank
            // and the retry loop below can always find a free spot.
            Decimal item = 1m;
            // Rnd() * 39 rounded gives an index 0 to 39; a spot already holding a number is
            // redrawn, so each number lands on a distinct square.
            while (item <= maxNumber)
            {
                // generate a random spot:
                int rand_spot = checked((int)Math.Round(VBMath.Rnd() * 39f));
                // keep picking until the spot is blank:
                while (Operators.CompareString(labels[rand_spot].Text, "0", false) != 0)
                    rand_spot = checked((int)Math.Round(VBMath.Rnd() * 39f));
                // put the number there:
                labels[rand_spot].Text = item.ToString();
                // increment the loop counter:
                item += 1m;
            }

            // remove buttons from the form:
            Button1.Visible = false;

            // color per current settings:
            colorBoxes();
        }

        // colors all grids and form base:
        private void colorBoxes()
        {

            // Blank squares are drawn in one solid colour, white when "Cover Squares Before" is
            // checked and black otherwise, so their "0" text cannot be seen.
            void fixBlanks(int i)
            {
                if (CheckBox1.Checked)
                {
                    labels[i].BackColor = Color.White;
                    labels[i].ForeColor = Color.White;
                }
                else
                {
                    labels[i].BackColor = Color.Black;
                    labels[i].ForeColor = Color.Black;
                }
            }

            // After the game starts, a number is hidden (white on white) only when "Cover Squares
            // After" is checked; otherwise it stays white on black.
            void fixNumbers(int i)
            {
                if (CheckBox2.Checked)
                {
                    labels[i].BackColor = Color.White;
                    labels[i].ForeColor = Color.White;
                }
                else
                {
                    labels[i].BackColor = Color.Black;
                    labels[i].ForeColor = Color.White;
                }
            }

            // Before the game starts, numbers are always shown as white on black, whatever the
            // checkboxes say.
            void fixNumbers2(int i)
            {
                labels[i].BackColor = Color.Black;
                labels[i].ForeColor = Color.White;
            }


            // Walks all 40 squares; the method can run any number of times because it only sets
            // colours from the current Text, Tag and flags.
            for (int i = 0; i <= 39; i++)
            {
                // Tag is compared as an object, so "a" matches the string set at load or reset;
                // clicked squares carry "b".
                if (Operators.ConditionalCompareObjectEqual(labels[i].Tag, "a", false))
                {
                    // BLANK LABELS:
                    if (Operators.CompareString(labels[i].Text, "0", false) == 0)
                        fixBlanks(i);
                    else
                        // then it's a NUMBERED:
                        if (gameStarted)
                        fixNumbers(i);
                    else
                        fixNumbers2(i);
                }
                else
                {
                    // Clicked squares are blacked out, so numbers already found disappear into the
                    // background.
                    labels[i].ForeColor = Color.Black;
                    labels[i].BackColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Builds the 40 grid labels once; none exist in the designer code.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Seeds VBMath.Rnd, so each run gives a different layout.
            VBMath.Randomize();

            // Grid pitch in pixels: 50-pixel labels plus a 10-pixel gap.
            int sizeOfIcons = 60;
            for (int i = 0; i <= 39; i++)
            {
                // create and format label:
                var lbl = new Label();
                lbl.BackColor = Color.Black;
                lbl.ForeColor = Color.Black;
                lbl.TextAlign = ContentAlignment.MiddleCenter;
                lbl.Font = new Font("Microsoft Sans Serif", 20.0f);
                lbl.Height = 50;
                lbl.Width = 50;
                // Example: i = 9 gives column 1, so Left = 60 + 219 = 279, to the right of the
                // settings controls.
                lbl.Left = checked((i % 8) * sizeOfIcons + 219);
                // Example: i = 9 gives row 1, so Top = 70; indices 0 to 39 fill 5 rows of 8.
                lbl.Top = checked((i / 8) * sizeOfIcons + 10);
                lbl.Text = "0";
                lbl.Tag = "a"; // tag a = not clicked

                // add it to the form:
                Controls.Add(lbl);

                // add it to the static collection:
                labels.Add(i, lbl);

                // on click event to go to click function:
                lbl.Click += Label_Click;
            }

        }

        /// <summary>
        /// Any label click, even on a blank or already-clicked square, marks it "b" and starts the
        /// game, which can hide the numbers on the next recolour.
        /// </summary>
        private void Label_Click(object sender, EventArgs e)
        {
            // clicked:
            NewLateBinding.LateSet(sender, null, "tag", new object[] { "b" }, null, null);
            // set flag:
            gameStarted = true;

            // determine if correct: 
            if (previousClick == Conversion.Val(NewLateBinding.LateGet(sender, null, "text", new object[] { },
                null, null, null)) - 1)
            {
                // correct! advance counter:
                previousClick = Convert.ToInt32(Math.Round(Conversion.Val(NewLateBinding.LateGet(sender, null, "text", new object[] { },
                                                                                null, null, null))));
                // determine if we're on the last number:
                if (previousClick == NumericUpDown2.Value)
                {
                    // Example: with N = 3, clicking 1, 2, then 3 brings previousClick to 3 and
                    // paints the whole grid green.
                    for (int i = 0; i <= 39; i++)
                    {
                        // set colors to green:
                        labels[i].BackColor = Color.Green;
                        labels[i].ForeColor = Color.Green;
                    }
                    // set form to green:
                    BackColor = Color.Green;
                }
                else
                {
                    // reset per settings:
                    colorBoxes();
                }
            }
            // not correct:
            else
            {
                // A blank square parses as 0, and a square clicked again no longer matches
                // previousClick + 1, so either leads here and paints everything red.
                for (int i = 0; i <= 39; i++)
                {
                    // set colors to red:
                    labels[i].BackColor = Color.Red;
                    labels[i].ForeColor = Color.Red;
                }
                // set form to red:
                BackColor = Color.Red;
            }
        }

        /// <summary>
        /// Puts every square back to blank "0" with Tag "a" and brings back the start button for a
        /// new round.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            // reset, reload, redo the setup task:
            previousClick = 0;
            // stop a display timer still counting, so it can't cover the next round:
            Timer1.Enabled = false;
            // All 40 squares are cleared here, so the next Button1_Click starts from an empty
            // grid.
            for (int i = 0; i <= 39; i++)
            {
                // reset label:
                labels[i].BackColor = Color.Black;
                labels[i].ForeColor = Color.Black;
                labels[i].Text = "0";
                labels[i].Tag = "a"; // tag a = not clicked
            }
            // get rid of button 2:
            Button1.Visible = true;
            // Swaps the buttons back so Enter starts a new test.
            Button2.Visible = false;
            AcceptButton = Button1;
            BackColor = Color.Black;
        }

        /// <summary>
        /// Fires once after the display time to switch to the covered view.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            gameStarted = true;
            // Disabling here makes the timer one-shot; Button1_Click enables it again for the next
            // round.
            Timer1.Enabled = false;
            colorBoxes();
        }

        /// <summary>
        /// Disposes the container that owns the timer, then the form itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Container that owns Timer1, so disposing the form also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Creates the settings controls; the 40 grid labels come from Form1_Load instead.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            CheckBox1 = new CheckBox();
            CheckBox2 = new CheckBox();
            Timer1 = new Timer(components);
            NumericUpDown1 = new NumericUpDown();
            Label1 = new Label();
            NumericUpDown2 = new NumericUpDown();
            Label2 = new Label();
            Button1 = new Button();
            Button2 = new Button();
            ((System.ComponentModel.ISupportInitialize)NumericUpDown1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)NumericUpDown2).BeginInit();
            this.SuspendLayout();
            // 
            // CheckBox1
            // 
            CheckBox1.AutoSize = true;
            CheckBox1.ForeColor = Color.White;
            CheckBox1.Location = new Point(12, 12);
            CheckBox1.Name = "CheckBox1";
            CheckBox1.Size = new Size(130, 17);
            CheckBox1.TabIndex = 0;
            CheckBox1.Text = "Cover Squares Before";
            CheckBox1.UseVisualStyleBackColor = true;
            // 
            // CheckBox2
            // 
            CheckBox2.AutoSize = true;
            CheckBox2.Checked = true;
            CheckBox2.CheckState = CheckState.Checked;
            CheckBox2.ForeColor = Color.White;
            CheckBox2.Location = new Point(12, 35);
            CheckBox2.Name = "CheckBox2";
            CheckBox2.Size = new Size(121, 17);
            CheckBox2.TabIndex = 1;
            CheckBox2.Text = "Cover Squares After";
            CheckBox2.UseVisualStyleBackColor = true;
            // 
            // NumericUpDown1
            // 
            NumericUpDown1.ForeColor = Color.Black;
            NumericUpDown1.Location = new Point(12, 58);
            NumericUpDown1.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            NumericUpDown1.Name = "NumericUpDown1";
            NumericUpDown1.Size = new Size(154, 20);
            NumericUpDown1.TabIndex = 2;
            NumericUpDown1.TextAlign = HorizontalAlignment.Center;
            // 
            // Label1
            // 
            Label1.ForeColor = Color.White;
            Label1.Location = new Point(12, 81);
            Label1.Name = "Label1";
            Label1.Size = new Size(154, 94);
            Label1.TabIndex = 3;
            Label1.Text = "Number of milliseconds to display numbers.\r\n - Set to zero if you want unlimited time.\r\n - Is only valid when \"Cover Squares After\" is checked.";
            // 
            // NumericUpDown2
            // 
            NumericUpDown2.ForeColor = Color.Black;
            NumericUpDown2.Location = new Point(12, 186);
            NumericUpDown2.Maximum = new decimal(new int[] { 35, 0, 0, 0 });
            NumericUpDown2.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            NumericUpDown2.Name = "NumericUpDown2";
            NumericUpDown2.Size = new Size(154, 20);
            NumericUpDown2.TabIndex = 4;
            NumericUpDown2.TextAlign = HorizontalAlignment.Center;
            NumericUpDown2.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // Label2
            // 
            Label2.ForeColor = Color.White;
            Label2.Location = new Point(12, 209);
            Label2.Name = "Label2";
            Label2.Size = new Size(154, 28);
            Label2.TabIndex = 5;
            Label2.Text = "How many numbers to use.";
            // 
            // Button1
            // 
            Button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Button1.Location = new Point(409, 312);
            Button1.Name = "Button1";
            Button1.Size = new Size(89, 40);
            Button1.TabIndex = 7;
            Button1.Text = "Begin Memory Test";
            Button1.UseVisualStyleBackColor = true;
            // 
            // Button2
            // 
            Button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Button2.Location = new Point(12, 329);
            Button2.Name = "Button2";
            Button2.Size = new Size(154, 23);
            Button2.TabIndex = 8;
            Button2.Text = "Reset Game";
            Button2.UseVisualStyleBackColor = true;
            Button2.Visible = false;
            // 
            // Form1
            // 
            AcceptButton = Button1;
            this.AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Black;
            ClientSize = new Size(699, 364);
            this.Controls.Add(Button2);
            this.Controls.Add(Button1);
            this.Controls.Add(Label2);
            this.Controls.Add(NumericUpDown2);
            this.Controls.Add(Label1);
            this.Controls.Add(NumericUpDown1);
            this.Controls.Add(CheckBox2);
            this.Controls.Add(CheckBox1);
            this.Name = "Form1";
            this.Text = "Working Memory Test";
            ((System.ComponentModel.ISupportInitialize)NumericUpDown1).EndInit();
            ((System.ComponentModel.ISupportInitialize)NumericUpDown2).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The plain properties from here on only store their control; only Timer1, Button1 and
        /// Button2 also attach handlers.
        /// </summary>
        private CheckBox _CheckBox1;

        internal virtual CheckBox CheckBox1
        {
            get
            {
                return _CheckBox1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _CheckBox1 = value;
            }
        }

        private CheckBox _CheckBox2;

        internal virtual CheckBox CheckBox2
        {
            get
            {
                return _CheckBox2;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _CheckBox2 = value;
            }
        }

        private Timer _Timer1;

        /// <summary>
        /// Its setter is what connects Tick to Timer1_Tick.
        /// </summary>
        internal virtual Timer Timer1
        {
            get
            {
                return _Timer1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Detaching from the old timer before storing the new one keeps Timer1_Tick
                // attached to one timer only.
                if (_Timer1 != null)
                    _Timer1.Tick -= Timer1_Tick;
                _Timer1 = value;
                if (_Timer1 != null)
                    _Timer1.Tick += Timer1_Tick;
            }
        }

        private NumericUpDown _NumericUpDown1;

        internal virtual NumericUpDown NumericUpDown1
        {
            get
            {
                return _NumericUpDown1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _NumericUpDown1 = value;
            }
        }

        private Label _Label1;

        internal virtual Label Label1
        {
            get
            {
                return _Label1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }

        private NumericUpDown _NumericUpDown2;

        internal virtual NumericUpDown NumericUpDown2
        {
            get
            {
                return _NumericUpDown2;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _NumericUpDown2 = value;
            }
        }

        private Label _Label2;

        internal virtual Label Label2
        {
            get
            {
                return _Label2;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label2 = value;
            }
        }

        private Button _Button1;

        /// <summary>
        /// Its setter is what connects Click to Button1_Click.
        /// </summary>
        internal virtual Button Button1
        {
            get
            {
                return _Button1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // The old button is unhooked first, so replacing it never leaves two handlers
                // firing.
                if (_Button1 != null)
                    _Button1.Click -= Button1_Click;
                _Button1 = value;
                if (_Button1 != null)
                    _Button1.Click += Button1_Click;
            }
        }

        private Button _Button2;

        /// <summary>
        /// Its setter is what connects Click to Button2_Click, the same way as Button1.
        /// </summary>
        internal virtual Button Button2
        {
            get
            {
                return _Button2;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_Button2 != null)
                    _Button2.Click -= Button2_Click;
                _Button2 = value;
                if (_Button2 != null)
                    _Button2.Click += Button2_Click;
            }
        }
    }
}
