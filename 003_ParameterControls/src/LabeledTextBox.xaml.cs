/*
 * Shows a label beside a text box and reports edits only when the user presses Return, which also
 * moves focus to btnCatchFocus. Leaving the box with the mouse drops focus the same way but raises
 * nothing, so a typed value stays unreported until Return. Data packs the label and text into a
 * NamedString, or unpacks one into them.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace ParameterControls
    {
    public partial class LabeledTextBox : UserControl
        {
        public event Action Changed;
        public LabeledTextBox()
            {
            InitializeComponent();

            textBox1.KeyUp += new KeyEventHandler(textBox1_KeyUp);
            textBox1.MouseLeave += new MouseEventHandler(textBox1_MouseLeave);
            }

        void textBox1_MouseLeave(object sender, MouseEventArgs e)
            {
            UnFocusTextBox();
            }

        void textBox1_KeyUp(object sender, KeyEventArgs e)
            {
            // Other keys only edit the text. Return moves focus to btnCatchFocus and then raises
            // Changed.
            if (e.Key == Key.Return)
                {
                UnFocusTextBox();
                FireChanged();
                }
            }

        public void UnFocusTextBox()
            {
            btnCatchFocus.Focus();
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

        public string Value
            {
            get
                {
                return textBox1.Text;
                }
            set
                {
                textBox1.Text = value;
                }
            }

        public NamedString Data
            {
            get
                {
                // Builds a fresh NamedString on each read, so changing the returned object does
                // not touch the control.
                NamedString ns = new NamedString(Label, Value);
                return ns;
                }

            set
                {
                Label = value.name;
                Value = value.parameter;
                }
            }

        public void FireChanged()
            {
            if (Changed != null)
                Changed();
            }

        public bool IsLabel
            {
            set
                {
                this.textBox1.IsReadOnly = value;
                }
            }
        }
    }
