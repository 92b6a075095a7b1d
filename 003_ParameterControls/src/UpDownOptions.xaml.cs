/*
 * Edits a step size and a rounding precision as strings through two child controls. It raises
 * Close when its close button is clicked, so the hosting window can shut.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace ParameterControls
    {
    public partial class UpDownOptions : UserControl
        {
        public event Action Close;

        public UpDownOptions()
            {
            InitializeComponent();
            }

        private void btnClose_Click(object sender, RoutedEventArgs e)
            {
            //hide this control
            if (Close != null)
                Close();
            }

        /// <summary>
        /// Values pass through as raw text and are parsed by the caller. UpDown turns unparseable
        /// entries into 0.
        /// </summary>
        public string StepSize
            {
            get
                {
                return stepSizeControl.Value;
                }
            set
                {
                stepSizeControl.Value = value;
                }
            }

        public string DecimalsToRoundTo
            {
            get
                {
                return decimalsToRoundToControl.Value;
                }
            set
                {
                decimalsToRoundToControl.Value = value;
                }
            }

        }
    }
