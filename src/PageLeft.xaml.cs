/*
 * Runs the left navigation pane, which toggles between a letter index (spListHarf) and a sorted
 * name list (spListName). Letter buttons, the search box and the add dialog fill lstName with rows
 * from tbPersonal, each item holding a name and its id in Tag. Selecting a name sets
 * App.personal_id, fills a new PageCenter through KimlikYaz and navigates the main window's
 * FrameCenter to it. When a search finds nothing, and on Back, the pane returns to the letters and
 * shows a blank centre page with App.personal_id at 0.
 */
using System.Windows;
using System.Windows.Controls;

namespace WinAddress5
{
    public partial class PageLeft : Page
    {
        public PageLeft()
        {
            InitializeComponent();
            LetterList();
        }

        public void LetterList()
        {
            lstHarf.DataContext = Class.Personal.LetterTable();
            spListName.Visibility = Visibility.Collapsed;
            spListHarf.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Lists the records returned for search. With no results it falls back to the letter index
        /// and a blank centre page.
        /// </summary>
        public void NameList(string search)
        {
            // Clearing the list raises SelectionChanged with no selected item, which is why that
            // handler returns early on null.
            lstName.Items.Clear();

            Class.Database db = new Class.Database();
            System.Data.DataView dv = db.GetDataTable("tbPersonal", search).DefaultView;
            // Sorts through the view and copies it with ToTable, so the loop walks rows in name
            // order.
            dv.Sort = "name asc";
            System.Data.DataTable dt = dv.ToTable();

            foreach (System.Data.DataRow row in dt.Rows)
            {
                ListBoxItem li = new ListBoxItem();
                li.Content = row["name"].ToString();
                // The id is kept as a string and parsed back to int when the item is selected.
                li.Tag = row["id"].ToString();
                lstName.Items.Add(li);
            }

            if (dt.Rows.Count > 0)
            {
                spListName.Visibility = Visibility.Visible;
                spListHarf.Visibility = Visibility.Collapsed;
            }
            else
            {
                LetterList();
                PageCenter pgCenter = new PageCenter();
                App.personal_id = 0;
                MainWindow mw = (MainWindow)Application.Current.MainWindow;
                mw.FrameCenter.Navigate(pgCenter);
            }
        }

        /// <summary>
        /// Lists the records for the clicked letter, using the button's content as the search
        /// string. Unlike NameList, it always switches to the name list, even when nothing is
        /// found.
        /// </summary>
        private void btnChr_Click(object sender, RoutedEventArgs e)
        {
            lstName.Items.Clear();

            Button btn = (Button)sender;
            Class.Database db = new Class.Database();

            System.Data.DataView dv = db.GetDataTable("tbPersonal", btn.Content.ToString()).DefaultView;
            dv.Sort = "name asc";
            System.Data.DataTable dt = dv.ToTable();

            foreach (System.Data.DataRow row in dt.Rows)
            {
                ListBoxItem li = new ListBoxItem();
                li.Content = row["name"].ToString();
                li.Tag = row["id"].ToString();
                lstName.Items.Add(li);
            }
            spListName.Visibility = Visibility.Visible;
            spListHarf.Visibility = Visibility.Collapsed;
        }

        private void lstName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBoxItem lb = ((ListBox)sender).SelectedItem as ListBoxItem;
            if (lb == null) return;

            // Every selection builds a fresh PageCenter, so no earlier record's content carries
            // over.
            PageCenter pgCenter = new PageCenter();
            App.personal_id = int.Parse(lb.Tag.ToString());
            pgCenter.KimlikYaz(App.personal_id);
            MainWindow mw = (MainWindow)Application.Current.MainWindow;
            mw.FrameCenter.Navigate(pgCenter);
        }

        /// <summary>
        /// Opens the add form with the search text prefilled. After a save it lists names by the
        /// saved name's first letter, for example "A" for "Ahmet". It then selects the item whose
        /// id equals App.personal_id, which raises SelectionChanged and shows that record.
        /// </summary>
        private void btnSearchAdd_Click(object sender, RoutedEventArgs e)
        {
            frmAdd form = new frmAdd();
            form.txtName.Text = txtSearch.Text;
            form.ShowDialog();
            if (form.DialogResult == true)
            {
                string scmd = form.txtName.Text;
                NameList(scmd.Substring(0, 1));
                for (int n = 0; n < lstName.Items.Count; n++)
                {
                    if ((lstName.Items[n] as ListBoxItem).Tag.ToString() == App.personal_id.ToString())
                    {
                        lstName.SelectedIndex = n;
                    }
                }
            }
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            if (txt.Text == "")
                LetterList();
            else
                NameList(txt.Text);
            
            // The add button appears only from two characters on: "A" keeps it hidden, "Al" shows
            // it.
            btnSearchAdd.Visibility = (txt.Text.Length > 1) ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Returns to the letter index and replaces the centre pane with an empty page.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            LetterList();
            PageCenter pgCenter = new PageCenter();
            App.personal_id = 0;
            MainWindow mw = (MainWindow)Application.Current.MainWindow;
            mw.FrameCenter.Navigate(pgCenter);
        }
    }
}
