using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.VisualBasic;

namespace UserControls
{
	public delegate void NewNameDelegate(string newName);

	/// <summary>
	/// Interaction logic for NewDeleteRename.xaml
	/// </summary>
	public partial class NewDeleteRename : UserControl
	{
		public NewDeleteRename()
		{
			InitializeComponent();
		}

		public void FireChanged()
		{
			if (Changed != null)
				Changed();
		}

		public void FireChanging()
		{
			if (Changing != null)
				Changing();
		}

		#region Events
		// Gets string directly, doesn't require string to be retrieved from NewText property.
		public event NewNameDelegate New, Rename;
		public event System.Action Delete;
		public event System.Action Changing, Changed;

		#endregion

		#region Event Handlers
		// Can call our new event directly because no other objects are listening for the button directly.
		private void btnNew_Click(object sender, RoutedEventArgs e)
		{
			// Changing is raised before the prompt and Changed after it, even on cancel, so a
			// completed click gives one Changing and one Changed.
			FireChanging();
			string newName = Interaction.InputBox("Enter a name for the new item.");
			// InputBox returns an empty string on cancel, so cancelling and an empty entry both
			// skip New.
			if (newName != "" && newName != null)
				New(newName);
			FireChanged();
		}

		private void btnDelete_Click(object sender, RoutedEventArgs e)
		{
			FireChanging();
			MessageBoxResult result = MessageBox.Show("Are you sure you want to delete the selected entity.", "Delete", MessageBoxButton.OKCancel);
			// Delete carries no index; the listener decides what is selected.
			if (result == MessageBoxResult.OK)
				Delete();
			FireChanged();
		}

		// Note: We call the Rename event directly.  No other objects are listening for the button.
		private void btnRename_Click(object sender, RoutedEventArgs e)
		{
			FireChanging();
			string newName = Interaction.InputBox("Enter a new name for the selected item.");
			if (newName != "" && newName != null)
				Rename(newName);
			FireChanged();
		}
		#endregion

	}
}
