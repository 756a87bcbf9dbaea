/*
 * A dialog for adding or renaming one entry in a named list. The caller sets table and id before
 * showing it, and id 0 means a new entry. On OK a duplicate name is rejected; otherwise Listeler
 * updates or saves the row and the dialog closes with a true result.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WinAddress5.Class;
using WinAddress5.Languages;
using System.Data;

namespace WinAddress5
{
    /// <summary>
    /// Interaction logic for winlistedit.xaml
    /// </summary>
    public partial class WinListEdit : Window
    {
        public int id;
        public string table;

        DataTable dataTable;
        string name;

        public WinListEdit()
        {
            InitializeComponent();
            tbName.Text = Resource.name;
            btnCancel.Content = Resource.cancel;
            btnOK.Content = Resource.ok;
        }
        
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if ( IsSaved()  )
            {
                MessageBox.Show(txtName.Text + " " + Resource.saved,Resource.app_name);
                return;
            }

            if (id != 0)
            {
                Listeler.Update(table, id, txtName.Text);
            }
            else
            {
                Listeler.Save(table, txtName.Text);
            }

            this.DialogResult = true;
        }
        
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            dataTable = Listeler.GetElementList(table);
            // Finds the current name by id. SingleOrDefault gives null when no row matches, as for
            // a new entry, so the box starts empty.
            name = dataTable.AsEnumerable().Where(el => int.Parse(el["id"].ToString()) == id).Select(el => el["name"].ToString()).SingleOrDefault();
            txtName.Text = name;

            // OK stays off until txtName_TextChanged sees a non-empty text that differs from the
            // loaded name.
            this.btnOK.IsEnabled = false;
        }

        private void txtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            btnOK.IsEnabled = txtName.Text != name;
            if (txtName.Text == "")
            {
                this.btnOK.IsEnabled = false;
            }
        }

        private bool  IsSaved()
        {
            // Uses an exact, case-sensitive match against every other row. With rows 1 "A" and 2
            // "B", renaming row 1 to "B" counts as a duplicate.
            return dataTable.AsEnumerable().Where(el=>int.Parse(el["id"].ToString())!=id && el["name"].ToString()==txtName.Text).Any();
        }
    }
}
