/*
 * Up and down buttons without a value of their own. Value reads and writes go through the GetValue
 * and SetValue events, so the host supplies the number, and each step raises Changed afterward.
 * Stepping follows namedDouble, which starts as a new NamedNumber, so a step is 0.1 unless its
 * number type is Integer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using Functional;

namespace ParameterControls
    {
    public partial class UpDownButtons : UserControl
        {
        public event Action Changed;

        public bool roundWithDecimals { get; set; }

        public bool IsIntegerControl { get; set; }

        private NamedNumber namedDouble = new NamedNumber();

        private UpDownOptionsWindow upDownOptionsWindow = new UpDownOptionsWindow();

        public UpDownButtons()
            {
            InitializeComponent();
            }

        private void btnDown_Click(object sender, RoutedEventArgs e)
            {
            Decrement();
            }

        private void btnUp_Click(object sender, RoutedEventArgs e)
            {
            Increment();
            }

        public void FireChanged()
            {
            if (Changed != null)
                Changed();
            }

        public event Func<double> GetValue;
        public event Action<double> SetValue;

        public double Value
            {
            get
                {
                // Both GetValue and SetValue need a subscriber before a button is clicked.
                // Invoking an event that has no subscriber throws NullReferenceException.
                return GetValue();
                }
            set
                {
                SetValue(value);
                }

            }


        public void Increment()
            {
            // No range check is applied here; the stepped number goes straight to SetValue.
            if (this.namedDouble.numberType == enumNumberType.Integer)
                Value = Value + 1F;
            else
                Value = Value + namedDouble.stepSize;

            FireChanged();
            }

        public void Decrement()
            {
            if (this.namedDouble.numberType == enumNumberType.Integer)
                Value = Value - 1F;
            else
                Value = Value - namedDouble.stepSize;

            FireChanged();
            }

        }
    }
