/*
 * Edits a list of materials through a combo box of their names, kept index-for-index in step with
 * material3s, plus new, delete and rename commands and a material editor for the selected entry.
 * Each command changes the list and the combo items at the same index. combo1.IsEnabled works as a
 * guard: it is turned off while items change, so the selection handler does not push a
 * half-updated entry into the editor. Edits made in the editor come back through InterfaceChanged
 * and are written into the list at the selected index.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using WpfPrimitives;
using WpfWorld;

namespace ColorPicker3D
{
    /// <summary>
    /// Interaction logic for EditMaterialsControl.xaml
    /// </summary>
    public partial class EditMaterialsControl : UserControl
    {
        public EditMaterialsControl()
        {
            InitializeComponent();

            materialControl1.InterfaceChanged += MaterialControl1_InterfaceChanged;

            newDeleteRename1.New += NewDeleteRename1_New;
            newDeleteRename1.Delete += NewDeleteRename1_Delete;
            newDeleteRename1.Rename += NewDeleteRename1_Rename;
            combo1.SelectionChanged += Combo1_SelectionChanged;
        }

        private void Combo1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes made while a command has the combo disabled are ignored here; the
            // commands call DataToInterface themselves once the list and the items agree.
            if (combo1.IsEnabled == true)
            {
                DataToInterface();
            }
        }

        private void NewDeleteRename1_Rename(string newName)
        {
            // The check is exact and case-sensitive and includes the selected entry, so renaming
            // an item to its current name is refused too.
            for (int i = 0; i < material3s.Count; i++)
            {
                if (newName == material3s[i].name)
                {
                    MessageBox.Show("You have to enter a unique name.");
                    return;
                }
            }

            if (SelectedIndex >= 0)
            {
                combo1.IsEnabled = false;

                material3s[SelectedIndex].name = newName;

                // The index is kept in a local and set again after the item text is replaced, so
                // the same entry stays selected.
                int selectedIndex = SelectedIndex;
                combo1.Items[SelectedIndex] = newName;
                combo1.SelectedIndex = selectedIndex;

                combo1.IsEnabled = true;
            }
            else
            {
                MessageBox.Show("There are no materials to rename.");
            }
        }

        private void NewDeleteRename1_Delete()
        {
            if (SelectedIndex == -1)
            {
                MessageBox.Show("There are no materials to delete.");
                return;
            }

            combo1.IsEnabled = false;

            // Both removals use the same index before any selection change, keeping list and items
            // aligned; afterwards the first remaining entry is selected, and when none remain no
            // entry is selected.
            material3s.RemoveAt(SelectedIndex);
            combo1.Items.RemoveAt(SelectedIndex);

            if (material3s.Count > 0)
            {
                combo1.SelectedIndex = 0;
                DataToInterface();
            }


            combo1.IsEnabled = true;
        }

        /// <summary>
        /// Needs a valid selection, with SelectedIndex from 0 to material3s.Count - 1. Hands the
        /// selected material object to the editor and has it refresh its fields.
        /// </summary>
        public void DataToInterface()
        {
            materialControl1.material3 = material3s[SelectedIndex];
            materialControl1.DataToInterface();
        }

        public int SelectedIndex
        {
            get
            {
                return combo1.SelectedIndex;
            }
        }

        private void NewDeleteRename1_New(string newName)
        {
            for (int i = 0; i < material3s.Count; i++)
            {
                if (newName == material3s[i].name)
                {
                    MessageBox.Show("You have to enter a unique name.");
                    return;
                }
            }

            MaterialInstantiable material3 = new MaterialInstantiable();
            material3.name = newName;
            material3s.Add(material3);

            combo1.IsEnabled = false;

            combo1.Items.Add(newName);
            // The new name is the last item, matching the material just appended to the list.
            combo1.SelectedIndex = combo1.Items.Count - 1;


            combo1.IsEnabled = true;

            DataToInterface();
        }


        /// <summary>
        /// Callers may replace this list with their own instance and then call ResetComboBox so the
        /// names shown match it.
        /// </summary>
        public List<MaterialInstantiable> material3s = new List<MaterialInstantiable>();
        private void MaterialControl1_InterfaceChanged()
        {
            if (SelectedIndex >= 0)
            {
                // Stores the editor's material object back at the selected position; with nothing
                // selected, the edit is dropped.
                material3s[SelectedIndex] = materialControl1.material3;
            }
        }

        public void ResetComboBox()
        {
            // Rebuilds the names in list order and leaves no item selected, so nothing is loaded
            // into the editor until the user picks one.
            combo1.Items.Clear();
            for (int i = 0; i < material3s.Count; i++)
            {
                combo1.Items.Add(material3s[i].name);
            }
        }
    }
}
