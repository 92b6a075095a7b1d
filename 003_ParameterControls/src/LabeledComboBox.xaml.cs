/*
 * Pairs a text label with a combo box and raises Changed when the user picks a new item. Code that
 * fills or selects sets IsEnabled to false around the change, and the selection handler stays
 * silent while the box is disabled, so only user picks reach subscribers.
 */
using System;
using Functional;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ParameterControls
    {
    /// <summary>
    /// Interaction logic for LabeledComboBox.xaml
    /// </summary>
    public partial class LabeledComboBox : UserControl
        {
        public event Action Changed;

        public LabeledComboBox()
            {
            InitializeComponent();

            cmb1.SelectionChanged += new SelectionChangedEventHandler(cmb1_SelectionChanged);
            }

        public void SetCombo(string[] inValues)
            {
            // Disabling first means the SelectionChanged raised by Clear or by the first added
            // item finds IsEnabled false and does not raise Changed. Re-enabling after the fill
            // restores reporting.
            cmb1.IsEnabled = false; //don't fire events while filling the combo box with initial data
            cmb1.Items.Clear();
            ActionMaps.Map(inValues, x => cmb1.Items.Add(x));
            cmb1.IsEnabled = true;
            }

        private void cmb1_SelectionChanged(object sender, SelectionChangedEventArgs e)
            {
            // IsEnabled doubles as the suppression flag set by SetCombo and by the Value setter.
            if (cmb1.IsEnabled)
                {
                if (Changed != null)
                    Changed();
                }
            }

        public TextBlock textBlock
            {
            get { return this.txt1; }
            }

        public string Header
            {
            set
                {
                this.txt1.Text = value;
                }
            }

        public ComboBox comboBox
            {
            get { return this.cmb1; }
            }

        public string Value
            {
            get
                {
                return cmb1.SelectedValue.ToString();
                }
            set
                {
                cmb1.IsEnabled = false; //don't fire events while filling the combo box with initial data
                cmb1.SelectedValue = value;
                cmb1.IsEnabled = true;
                }
            }
        }
    }
