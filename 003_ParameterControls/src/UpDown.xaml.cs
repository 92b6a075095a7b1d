/*
 * A numeric spinner whose value lives only as text in textBox1: reads parse that text, and writes
 * round it and clamp it to minimum and maximum. The up and down buttons add or subtract one step.
 * The drag button hands control to a Dragger that turns horizontal mouse movement into value
 * changes. Clicking the label opens a modal options window that edits the step size and decimals
 * of the NamedNumber. Changed follows user steps, drags and Return. Focused is raised when the
 * text box gains focus, the label is clicked or a step button is pressed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using Functional;

namespace ParameterControls
    {
    public partial class UpDown : UserControl
        {
        public event Action Changed;

        public event Action Focused;

        public bool roundWithDecimals { get; set; }

        public bool IsIntegerControl { get; set; }

        /// <summary>
        /// Holds the settings for stepping, dragging and rounding. The Data and NamedDouble setters
        /// replace the reference, and the Data getter hands this same instance back out.
        /// </summary>
        private NamedNumber namedDouble = new NamedNumber();

        /// <summary>
        /// One options window is reused. A form shown with ShowDialog is hidden rather than
        /// disposed when closed, so it can be shown again.
        /// </summary>
        private UpDownOptionsWindow upDownOptionsWindow = new UpDownOptionsWindow();

        /// <summary>
        /// These default to the whole double range, so ConstrainToRange changes nothing until a
        /// caller narrows them.
        /// </summary>
        public double minimum = Double.MinValue;
        public double maximum = Double.MaxValue;

        /// <summary>
        /// Dragger reads the mouse speed in its constructor and restores that speed on MouseUp.
        /// </summary>
        public Dragger dragger = new Dragger();

        public UpDown()
            {
            InitializeComponent();

            roundWithDecimals = true;

            textBox1.KeyUp += new KeyEventHandler(textBox1_KeyUp);
            textBox1.MouseLeave += new MouseEventHandler(textBox1_MouseLeave);
            textBlock1.MouseDown += new MouseButtonEventHandler(textBlock1_MouseDown);
            textBox1.GotFocus += new RoutedEventHandler(textBox1_GotFocus);

            upDownOptionsWindow.FormClosed += new System.Windows.Forms.FormClosedEventHandler(upDownOptionsWindow_FormClosed);

            btnDrag.MouseDown += new MouseButtonEventHandler(btnDrag_MouseDown);
            btnDrag.MouseMove += new System.Windows.Input.MouseEventHandler(btnDrag_MouseMove);
            btnDrag.MouseUp += new MouseButtonEventHandler(btnDrag_MouseUp);
            btnDrag.MouseLeave += new MouseEventHandler(btnDrag_MouseLeave);

            dragger.ValueChanged += new Dragger.ValueChangedDelgate(dragger_ValueChanged);
            }

        void btnDrag_MouseLeave(object sender, MouseEventArgs e)
            {
            // If the button is still held, Dragger applies one last move, so movement that carried
            // the pointer off the button still counts.
            dragger.MouseLeave();
            }

        /// <summary>
        /// Assigning Value rounds and clamps the number through the Text setter before Changed
        /// fires, so subscribers see the stored value rather than the raw dragged one.
        /// </summary>
        void dragger_ValueChanged(double newValue)
            {
            this.Value = newValue;
            this.FireChanged();
            }

        void btnDrag_MouseUp(object sender, MouseButtonEventArgs e)
            {
            dragger.MouseUp();
            this.Cursor = System.Windows.Input.Cursors.Arrow;
            }

        void btnDrag_MouseMove(object sender, MouseEventArgs e)
            {
            dragger.MouseMove();
            }

        void btnDrag_MouseDown(object sender, MouseButtonEventArgs e)
            {
            // The drag starts from the current parsed value, using the step size and drag speed of
            // the NamedNumber. The cursor is hidden while Dragger keeps snapping it back to the
            // press point.
            dragger.MouseDown(this.Value, this.namedDouble.stepSize, this.namedDouble.dragSpeed);
            this.Cursor = System.Windows.Input.Cursors.None;
            }

        void textBox1_GotFocus(object sender, RoutedEventArgs e)
            {
            FireFocused();
            }

        public void ConstrainToRange()
            {
            // Unparseable text reads as 0, so with minimum 1 the text "abc" becomes 1. The bound
            // goes into the text box as it is, since rounding it could land outside the range.
            if (Value > maximum)
                { textBox1.Text = Convert.ToString(maximum); }

            if (Value < minimum)
                { textBox1.Text = Convert.ToString(minimum); }
            }

        public void FireFocused()
            {
            if (Focused != null)
                { Focused(); }
            }

        void upDownOptionsWindow_FormClosed
            (object sender, System.Windows.Forms.FormClosedEventArgs e)
            {
            // Entries that fail to parse become 0, so an unreadable step size leaves stepping with
            // a step of 0.
            namedDouble.stepSize = StringToNumber(upDownOptionsWindow.upDownOptions.StepSize);
            namedDouble.decimalsToRoundTo = Convert.ToInt32(StringToNumber(upDownOptionsWindow.upDownOptions.DecimalsToRoundTo));
            }

        void textBlock1_MouseDown(object sender, MouseButtonEventArgs e)
            {
            FireFocused();

            // The options window edits strings, so the current settings are copied in as text.
            // ShowDialog then blocks until the window closes.
            upDownOptionsWindow.upDownOptions.StepSize = namedDouble.stepSize.ToString();
            upDownOptionsWindow.upDownOptions.DecimalsToRoundTo = namedDouble.decimalsToRoundTo.ToString();
            upDownOptionsWindow.ShowDialog();
            }

        void textBox1_MouseLeave(object sender, MouseEventArgs e)
            {
            UnFocusTextBox();
            }

        void textBox1_KeyUp(object sender, KeyEventArgs e)
            {
            if (e.Key == Key.Return)
                {
                // Clamping before FireChanged means subscribers never see out-of-range text after
                // a Return.
                ConstrainToRange();
                FireChanged();
                UnFocusTextBox();
                }
            }

        public NamedNumber NamedDouble
            {
            get
                {
                return namedDouble;
                }

            set
                {
                namedDouble = value;
                ConstrainToRange();
                }
            }

        public void UnFocusTextBox()
            {
            btnCatchFocus.Focus();
            }

        public NamedNumber Data
            {
            get
                {
                // Refreshes the stored value from the text so the returned NamedNumber matches the
                // display.
                namedDouble.value = Value;
                return namedDouble;
                }

            set
                {
                namedDouble = value;
                // Value is assigned after namedDouble is replaced, so rounding uses the new
                // decimals and number type.
                Label = namedDouble.name;
                Value = namedDouble.value;
                ConstrainToRange();
                }
            }

        public string Label
            {
            get
                {
                return textBlock1.Text;
                }
            set
                {
                textBlock1.Text = value;
                }
            }

        public string Text
            {
            get
                {
                return textBox1.Text;
                }

            set
                {
                textBox1.Text = value;
                ConstrainToRange();
                }
            }

        public int IntegerValue
            {
            get
                {
                // Convert.ToInt32 rounds halves to even, so 2.5 reads as 2 and 3.5 as 4.
                return Convert.ToInt32(Value);
                }

            set
                {
                Value = Convert.ToDouble(value);
                }
            }

        public double Value
            {
            get
                {
                try
                    {
                    return Convert.ToDouble(textBox1.Text);
                    }
                catch
                    {
                    return 0;
                    }
                }

            set
                {
                if (roundWithDecimals)
                    {
                    int decimalsToRoundTo;
                    // Integer numbers round to 0 decimals, whatever decimalsToRoundTo holds.
                    if (namedDouble.numberType == enumNumberType.Integer)
                        decimalsToRoundTo = 0;
                    else
                        decimalsToRoundTo = namedDouble.decimalsToRoundTo;

                    if (Double.IsNaN(value))
                        Text = "";
                    else
                        {
                        // Rounding goes through decimal with halves sent to even. For example,
                        // 3.14159 at 2 decimals gives 3.14, and 2.5 as an Integer gives 2.
                        decimal d = Convert.ToDecimal(value);
                        d = Math.Round(d, decimalsToRoundTo);
                        Text = Convert.ToString(d);
                        }
                    }
                else
                    {
                    // Without rounding, the full double text is kept, and the Text setter still
                    // clamps it.
                    Text = Convert.ToString(value);
                    }
                }
            }

        public void FireChanged()
            {
            if (Changed != null)
                Changed();
            }

        public void Increment()
            {
            // Integer numbers step by 1, whatever stepSize holds. For example, a Double at 0.9
            // with step 0.5 and maximum 1 becomes 1.4, and the Text setter then clamps it to 1.
            if (this.namedDouble.numberType == enumNumberType.Integer)
                Value = Value + 1F;
            else
                Value = Value + namedDouble.stepSize;

            ConstrainToRange();
            FireChanged();
            }

        public void Decrement()
            {
            if (this.namedDouble.numberType == enumNumberType.Integer)
                Value = Value - 1F;
            else
                Value = Value - namedDouble.stepSize;

            ConstrainToRange();
            FireChanged();
            }

        private void btnUp_Click(object sender, RoutedEventArgs e)
            {
            // Focused is raised before the step, so its handlers run before those of Changed.
            FireFocused();
            Increment();
            }

        private void btnDown_Click(object sender, RoutedEventArgs e)
            {
            FireFocused();
            Decrement();
            }

        public double StringToNumber(string inString)
            {
            double result;
            // TryParse uses the current culture, and any failure yields 0.
            bool success = Double.TryParse(inString, out result);
            if (!success)
                return 0;

            return result;
            }
        }
    }
