/*
 * Modal search over an in-memory contacts table: the user picks a column in lstField, an operator
 * that depends on that column, and a value, and Sorgula filters the table with LINQ into lstName,
 * sorted by name. Each field item carries its column name in Tag, and each result item carries the
 * row's name as Content and its id as Tag. A timer enables Open only while the static per_name
 * holds a picked name, and enables Search only while txtSearch is non-empty. Open or a
 * double-click writes the chosen id to App.personal_id and closes with DialogResult true.
 */
using WinAddress5.Languages;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Data;

namespace WinAddress5
{
    public partial class frmSearch : Window
    {
        /// <summary>
        /// Static, so it outlives this window and is shared by every instance;
        /// lstName_SelectionChanged sets it and each field change clears it, and it only gates the
        /// Open button.
        /// </summary>
        public static string per_name = "";
        DataTable contacts;
        public frmSearch()
        {


            InitializeComponent();

            Captions();

            FieldList();

            TusKontrol();

            // contacts is the table that every Sorgula query reads; it is assigned after the lists
            // are built.
            contacts = Class.Personal.NewDataTable(false);
        }

        private void Captions()
        {
            this.Title = Resource.search;
            btnOK.Content = Resource.open;
            btnCancel.Content = Resource.cancel;

        }

        private void FieldList()
        {
            // Items are added in a fixed order that lstField_SelectionChanged relies on: index 1
            // is sex and index 2 is age.
            ListBoxItem lbi = new ListBoxItem();
            lbi.Content = Resource.name;
            // Tag holds the column name that Sorgula passes to Field<string>, so it must match a
            // column of contacts exactly; Content is only the localized label.
            lbi.Tag = "name";
            lstField.Items.Add(lbi);

            lbi = new ListBoxItem();
            lbi.Content = Resource.sex;
            lbi.Tag = "sex_no";
            lstField.Items.Add(lbi);

            lbi = new ListBoxItem();
            lbi.Content = Resource.age;
            lbi.Tag = "age";
            lstField.Items.Add(lbi);

            lbi = new ListBoxItem();
            lbi.Content = Resource.address;
            lbi.Tag = "address";
            lstField.Items.Add(lbi);

            lbi = new ListBoxItem();
            lbi.Content = Resource.city;
            lbi.Tag = "city";
            lstField.Items.Add(lbi);

            lbi = new ListBoxItem();
            lbi.Content = Resource.country;
            lbi.Tag = "country";
            lstField.Items.Add(lbi);

            lbi = new ListBoxItem();
            lbi.Content = Resource.adressing;
            lbi.Tag = "adressing";
            lstField.Items.Add(lbi);

            lstField.SelectedIndex = 0;



            // cbSearch supplies the sex values, and cbSearch_SelectionChanged copies the chosen
            // text into txtSearch.
            cbSearch.Items.Add(Resource.male);
            cbSearch.Items.Add(Resource.female);
            cbSearch.SelectedIndex = -1;


        }

        private void TusKontrol()
        {
            // This constructor overload starts the timer at once. Every 500 ms, when the app is
            // idle, it updates the enabled state of the Open and Search buttons, so those buttons
            // never react instantly to edits. It stops when the dialog closes.
            DispatcherTimer timer = new DispatcherTimer(TimeSpan.FromMilliseconds(500), DispatcherPriority.ApplicationIdle, (s, e) =>
            {
                DegisimKontrol();
            }, Application.Current.Dispatcher);
            Closed += (s, e) => timer.Stop();
        }

        private void DegisimKontrol()
        {
            btnOK.IsEnabled = per_name != "";

            btnSearch.IsEnabled = txtSearch.Text != "";
        }

        /// <summary>
        /// "=" is always added first, so lstOp index 0 is always equality. An opNo of 2 adds like,
        /// and 3 adds &lt; and &gt;; any other value, such as the 0 used for sex, leaves only "=".
        /// </summary>
        private void OpList(int opNo)
        {
            lstOp.Items.Clear();
            lstOp.Items.Add("=");

            switch (opNo)
            {
                case 2:
                    lstOp.Items.Add("like");
                    break;
                case 3:
                    lstOp.Items.Add("<");
                    lstOp.Items.Add(">");
                    break;
                default:
                    break;
            }
        }

        private void lstField_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            txtSearch.Visibility = Visibility.Visible;
            cbSearch.Visibility = Visibility.Collapsed;
            // Changing the field drops the previous name choice and the typed value, so Open stays
            // disabled until a new result is picked.
            per_name = "";
            txtSearch.Text = "";

            if (lstField.SelectedIndex == 1) //Sex
            {
                OpList(0);
                cbSearch.Visibility = Visibility.Visible;
                txtSearch.Visibility = Visibility.Collapsed;
                // txtSearch still carries the value that Sorgula reads, even while hidden; "-1"
                // keeps it non-empty so Search is enabled until cbSearch_SelectionChanged copies a
                // chosen sex into it.
                txtSearch.Text = "-1";
            }
            else if (lstField.SelectedIndex == 2) //Age
            {
                OpList(3);
            }

            else
            {
                OpList(2); // like ve =
            }
            lstOp.SelectedIndex = 0;

        }

        private void Sorgula()
        {
            string search_txt = txtSearch.Text;
            ListBoxItem lbiField = lstField.SelectedItem as ListBoxItem;
            string search_field = lbiField.Tag.ToString();
            string search_op = lstOp.SelectedItem.ToString();

            //LINQ
            DataTable dt = new DataTable();
            // An empty value returns before lstName is cleared, so earlier results stay shown.
            if (search_txt == "") return;
            // The age comparisons need a whole number.
            if ((search_op == "<" || search_op == ">") && !int.TryParse(search_txt, out _))
            {
                MessageBox.Show("You must enter a numeric value", Resource.app_name);
                return;
            }
            switch (search_op)
            {
                case "=":
                    // Equality is case-insensitive because both sides are uppercased, and rows
                    // whose value is null are skipped. Searching "smith" on name matches a row
                    // "Smith", since both become "SMITH".
                    var al = from myRow in contacts.AsEnumerable()
                             where (myRow.Field<string>(search_field) != null && myRow.Field<string>(search_field).ToUpper() ==
                             search_txt.ToUpper())

                             orderby myRow.Field<string>("name")
                             select myRow;
                    // CopyToDataTable throws on an empty sequence, so the copy runs only when a
                    // row matched; otherwise dt stays the empty table and the list is just
                    // cleared.
                    if (al.AsDataView().Count > 0)
                    dt = al.CopyToDataTable();

                    break;
                case "like":
                    // Substring match, also case-insensitive: "ris" finds "Bristol" because
                    // "BRISTOL" contains "RIS".
                    var ap = from myRow in contacts.AsEnumerable()
                             where myRow.Field<string>(search_field) != null && myRow.Field<string>(search_field).ToUpper().Contains(
                             search_txt.ToUpper())

                             orderby myRow.Field<string>("name")
                             select myRow;
                    if (ap.AsDataView().Count > 0)
                    dt = ap.CopyToDataTable();
                    break;
                case "<":
                    // Each row's stored text is parsed as an integer and compared with the parsed
                    // input, and rows with an empty value are skipped. For "< 30", an age of "25"
                    // is kept and "30" is not.
                    var a = from myRow in contacts.AsEnumerable()
                            where myRow.Field<string>(search_field) != "" && int.Parse(myRow[search_field].ToString()) < int.Parse(search_txt)
                            orderby myRow.Field<string>("name") ascending
                            select myRow;

                    if (a.AsDataView().Count > 0)
                        dt = a.CopyToDataTable();
                    break;
                case ">":
                    var p = from myRow in contacts.AsEnumerable()
                            where myRow.Field<string>(search_field) != "" && int.Parse(myRow.Field<string>(search_field)) >
                            int.Parse(search_txt)
                            orderby myRow.Field<string>("name")
                            select myRow;

                    if (p.AsDataView().Count > 0)
                        dt = p.CopyToDataTable();
                    break;

            }

            lstName.Items.Clear();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Content holds the name that lstName_SelectionChanged copies to per_name; Tag
                // holds the id as text, which btnOK_Click and the double-click handler parse back
                // with int.Parse.
                ListBoxItem lbi = new ListBoxItem();
                lbi.Content = dt.Rows[i]["name"].ToString();
                lbi.Tag = dt.Rows[i]["id"].ToString();
                lstName.Items.Add(lbi);
            }

        }

        private void cbSearch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            txtSearch.Text = cbSearch.SelectedItem.ToString();
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Sorgula();
        }

        private void lstName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBoxItem lbi = lstName.SelectedItem as ListBoxItem;
            // The is test also rejects null, which SelectedItem becomes when the list is cleared,
            // so that case does not throw.
            if (lbi is ListBoxItem) per_name = lbi.Content.ToString();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            ListBoxItem lbi = lstName.SelectedItem as ListBoxItem;
            // With nothing selected there is no id, so the click is ignored and the window stays
            // open.
            if (lbi == null) return;
            App.personal_id = int.Parse(lbi.Tag.ToString());
            // Setting DialogResult makes ShowDialog return true to the caller, and it requires the
            // window to have been opened with ShowDialog.
            this.DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false and leaves
            // App.personal_id unchanged.
            this.Close();
        }

        private void lstName_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Same result as the Open button, so double-clicking a name opens it directly.
            ListBoxItem lbi = lstName.SelectedItem as ListBoxItem;
            if (lbi == null) return;
            App.personal_id = int.Parse(lbi.Tag.ToString());
            this.DialogResult = true;
            this.Close();
        }
    }
}
