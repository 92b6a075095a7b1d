using System.Windows;
using System.Windows.Controls;
using Functional;

namespace UserControls
{
	// A combo box with new, delete and rename buttons
	// Calls the New, Delete, or Rename callbacks
	public partial class NewDeleteRenameCombo : UserControl
	{
		public NewDeleteRenameCombo()
		{
			InitializeComponent();
			newDeleteRename1.New += newDeleteRename1_New;
			newDeleteRename1.Delete += newDeleteRename1_Delete;
			newDeleteRename1.Rename += newDeleteRename1_Rename;
			newDeleteRename1.Changing += newDeleteRename1_Changing;
			newDeleteRename1.Changed += newDeleteRename1_Changed;
		}

		// Note:
		//The combo box has three events. 
		//SelectionChanged: The tab (item) has changed.
		//Changing:   Before an edit starts, the tab may be changing.
		//Changed:  The edit has ended. 

		private void newDeleteRename1_Changed()
		{
			if (Changed != null)
				Changed();
		}

		private void newDeleteRename1_Changing()
		{
			if (Changing != null)
				Changing();
		}
		
		private void newDeleteRename1_Rename(string newName)
		{
			if (comboBox.SelectedIndex < 0)
				return;
			// Disabled so comboBox_SelectionChanged ignores the selection changes caused by
			// replacing the item.
			comboBox.IsEnabled = false;
			// Replacing the selected item can clear the selection, so the index is kept and
			// restored before the host is told.
			var i = comboBox.SelectedIndex;
			comboBox.Items[comboBox.SelectedIndex] = newName;
			comboBox.SelectedIndex = i;
			Rename(comboBox.SelectedIndex, newName);
			comboBox.IsEnabled = true;
		}

		private void newDeleteRename1_Delete()
		{
			if (comboBox.Items.Count > 0 && comboBox.SelectedIndex >= 0)
			{
				// The host is told before removal, so the index it gets still names the entry
				// being deleted.
				comboBox.IsEnabled = false;
				Delete(comboBox.SelectedIndex);
				comboBox.Items.RemoveAt(comboBox.SelectedIndex);
				comboBox.IsEnabled = true;
			}
			else
				MessageBox.Show("There is nothing to delete.");
		}

		private void newDeleteRename1_New(string newName)
		{
			comboBox.IsEnabled = false;
			comboBox.Items.Add(newName);
			// Selects the added entry, which is always last. The combo is disabled, so this
			// selection is not reported through SelectionChanged.
			comboBox.SelectedIndex = comboBox.Items.Count -1;
			New(newName);
			comboBox.IsEnabled = true;
		}

		// ===================================================
		// Public interface for the tab control (Combo Box)
		// ===================================================

		public int SelectedIndex
		{ get { return comboBox.SelectedIndex; } set { comboBox.SelectedIndex = value; } }
		public string SelectedValue
		{ get { return (string)comboBox.SelectedValue; } }

		// Items are the tab label text
		public void SetComboItems(string[] newItems)
		{
			// The combo stays enabled here, so selection changes from clearing and refilling reach
			// SelectionChanged subscribers.
			comboBox.Items.Clear();
			Maps.Map<string, int>(newItems, x => comboBox.Items.Add(x));
		}
		
		
		// Any change in the selected tab
		public event System.Action<int> SelectionChanged;
		public event System.Action<int> Delete;
		// Any change within this tab item - This inner item is dynamically changeable
		public event System.Action<string> New;
		public event System.Action<int, string> Rename;
		// All changes in this user control
		public event System.Action Changing;
		public event System.Action Changed;

		private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (comboBox.IsEnabled) // Edits happen when disabled. 
			{
				if(SelectionChanged != null)
					SelectionChanged(SelectedIndex);
				newDeleteRename1.Focus(); // A catch focus button keeps SelectionChanged only firing once per change.
			}
		}
	}
}
