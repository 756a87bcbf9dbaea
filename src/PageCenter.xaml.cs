/*
 * Shows one address-book record in the centre pane and acts on it. KimlikYaz reads the record's
 * row, builds a two-column label/value grid from its non-empty fields and adds it to the document.
 * It also loads the record's picture, stores the picture file name and email address in control
 * tags, and enables the toolbar. The toolbar buttons share one handler that opens modal post
 * windows for the person in App.personal_id, starts a mailto link or calls MainWindow.
 * AlanlariTemizle undoes what KimlikYaz set up, deletes the picture file and resets
 * App.personal_id to 0.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WinAddress5
{
    public partial class PageCenter : Page
    {
        public PageCenter()
        {
            InitializeComponent();
        }

        private void HeaderAc(string pct)
        {
            var bmi = new BitmapImage();
            try
            {
                using (FileStream stream=new FileStream(App.dataPath+"Images/"+pct, FileMode.Open))
                {
                    bmi.BeginInit();
                    bmi.DecodePixelWidth = 200;
                    bmi.CacheOption = BitmapCacheOption.OnLoad;
                    bmi.StreamSource= stream;
                    bmi.EndInit();
                }
            }catch
            {
                bmi = new BitmapImage(new Uri(@"/Images/headEmpty.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Adds one auto-height row: a bold, right-aligned caption in column 0 and the value,
        /// prefixed with ": ", in column 1, where long text wraps. Each call adds exactly one row
        /// definition, so n must be the number of rows the grid already has; otherwise a child
        /// lands in a row that does not exist yet.
        /// </summary>
        private void GridYaz(Grid g, int n, string field, string data)
        {
            g.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            TextBlock title = new TextBlock
            {
                Text = field,
                Margin = new Thickness(0),
                FontWeight = FontWeights.Bold,
                TextAlignment = System.Windows.TextAlignment.Right
            };
            title.SetValue(Grid.ColumnProperty, 0);
            title.SetValue(Grid.RowProperty, n);
            g.Children.Add(title);

            TextBlock txt = new TextBlock
            {
                Text = ": "+data,
                Margin = new Thickness(10,0,0,0),
                TextWrapping = TextWrapping.Wrap
            };
            txt.SetValue(Grid.ColumnProperty, 1);
            txt.SetValue(Grid.RowProperty, n);
            g.Children.Add(txt);
        }

        /// <summary>
        /// Fills the page for record id. Empty fields are skipped, so the shown set and order of
        /// rows depend on the data.
        /// </summary>
        public void KimlikYaz(int id)
        {
            Grid grdP = new Grid();
            grdP.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grdP.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1,GridUnitType.Star) });
            // Next free grid row, advanced only when a field is written, so rows stay contiguous.
            // For example, with a name, no form of address and a group, the name goes to row 0 and
            // the group to row 1.
            int n = 0;

            // A database null becomes "" through ToString, so null and empty columns are both
            // skipped by the checks below.
            DataRow row = Class.Personal.AlanlariTasi(id);
            
            if (row["name"].ToString() != "")
            {
                GridYaz(grdP, n, Languages.Resource.name, row["name"].ToString());
                n++;
            }

            if (row["adressing"].ToString() != "")
            {
                GridYaz(grdP, n, Languages.Resource.adressing, row["adressing"].ToString());
                n++;
            }

            if (row["p_group"].ToString() != "")
            {
                GridYaz(grdP, n, Languages.Resource.group, row["p_group"].ToString());
                n++;
            }

            if (row["sex_no"].ToString() != "")
            {
                GridYaz(grdP, n, Languages.Resource.sex, row["sex_no"].ToString());
                n++;
            }

            if (row["birth_date"].ToString() !="")
            {
                GridYaz(grdP, n, Languages.Resource.dateBirth, row["birth_date"].ToString());
                n++;
            }

            if (row["id_number"].ToString()!="")
            {
                GridYaz(grdP, n, Languages.Resource.id_number, row["id_number"].ToString());
                n++;
            }

            if (row["profession"].ToString() != "")
            {
                GridYaz(grdP, n, Languages.Resource.profession, row["profession"].ToString());
                n++;
            }

            if (row["telephone"].ToString() != "")
            {
                GridYaz(grdP, n, Languages.Resource.telephone, row["telephone"].ToString());
                n++;
            }

            if (row["address"].ToString() != "")
            {
                GridYaz(grdP, n, Languages.Resource.address, row["address"].ToString());
                n++;
            }

            if (row["city"].ToString() != "")
            {
                GridYaz(grdP, n, Languages.Resource.city, row["city"].ToString());
                n++;
            }

            if (row["country"].ToString() != "")
            {
                GridYaz(grdP, n, Languages.Resource.country, row["country"].ToString());
                n++;
            }

            if (row["email"].ToString() != "")
            {
                GridYaz(grdP, n, Languages.Resource.email, row["email"].ToString());
                n++;
            }

            if (row["notes"].ToString() != "")
            {
                GridYaz(grdP, n, Languages.Resource.notes, row["notes"].ToString());
                n++;
            }

            // Keeps the picture file name so AlanlariTemizle can delete that file later.
            imgPicture.Tag = row["picture"].ToString();
            doc.Blocks.Add(new BlockUIContainer(grdP));

            ResimAc(row["picture"].ToString());
            imgPicture.Visibility = Visibility.Visible;
            toolBar1.Visibility = Visibility.Visible;
            btnLetter.IsEnabled = true;
            btnEnvelope.IsEnabled = true;
            btnLabel.IsEnabled = true;
            // The email button is enabled only when there is an address, and its Tag holds the
            // address that Email opens.
            btnEmail.IsEnabled = row["email"].ToString()!="";
            btnEmail.Tag = row["email"].ToString();
            brdKimlik.Background = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Shows the picture file pct from the data Images folder, or the placeholder image if
        /// opening or decoding throws. An empty name points at the folder itself, which FileStream
        /// cannot open, so the placeholder is shown then too.
        /// </summary>
        private void ResimAc(string pct)
        {
            var bmi = new BitmapImage();
            try
            {
                using (FileStream stream = new FileStream(App.dataPath + "Images/" + pct, FileMode.Open))
                {
                    bmi.BeginInit();
                    // Decodes the image scaled to 200 pixels wide, which keeps memory small for
                    // large photos.
                    bmi.DecodePixelWidth = 200;
                    // OnLoad reads the whole stream during EndInit, so the image stays valid after
                    // the using block closes the file.
                    bmi.CacheOption = BitmapCacheOption.OnLoad;
                    bmi.StreamSource = stream;
                    bmi.EndInit();
                }
            }
            catch
            {
                bmi = new BitmapImage(new Uri(@"/Images/ImageEmpty.png", UriKind.Relative));
            }
            imgPicture.Source = bmi;
        }

        /// <summary>
        /// One handler serves every toolbar button and dispatches on the button's XAML Name. A
        /// renamed button no longer matches any case, and an unmatched name does nothing.
        /// </summary>
        private void toolBar1Button_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mw = (MainWindow)Application.Current.MainWindow;
            string scmd = ((Button)sender).Name;
            switch (scmd)
            {
                case "btnEdit":
                    mw.Edit();
                    break;
                case "btnDelete":
                    mw.Delete();
                    break;
                case "btnLetter":
                    Letter();
                    break;
                case "btnEnvelope":
                    Envelope();
                    break;
                case "btnLabel":
                    Label();
                    break;
                case "btnEmail":
                    Email();
                    break;
            }
        }

        /// <summary>
        /// Opens the letter window modally with the current person as the one entry in its List2.
        /// Content is the display name, and Tag is the id as a string. It uses App.personal_id,
        /// which PageLeft sets before it calls KimlikYaz.
        /// </summary>
        private void Letter()
        {
            Post.WinLetter WL = new Post.WinLetter();
            ListBoxItem li = new ListBoxItem();
            li.Content = Class.Personal.GetName(App.personal_id);
            li.Tag = App.personal_id.ToString();
            WL.page0.List2.Items.Add(li);
            WL.ShowDialog();
        }

        /// <summary>
        /// Does the same as Letter for the envelope window.
        /// </summary>
        private void Envelope()
        {
            Post.WinEnvelope WE = new Post.WinEnvelope();
            ListBoxItem li = new ListBoxItem();
            li.Content = Class.Personal.GetName(App.personal_id);
            li.Tag = App.personal_id.ToString();
            WE.page0.List2.Items.Add(li);
            WE.ShowDialog();
        }

        /// <summary>
        /// Does the same as Letter for the label window.
        /// </summary>
        private void Label()
        {
            Post.WinLabel WL = new Post.WinLabel();
            ListBoxItem li = new ListBoxItem();
            li.Content = Class.Personal.GetName(App.personal_id);
            li.Tag = App.personal_id.ToString();
            WL.page0.List2.Items.Add(li);
            WL.ShowDialog();
        }

        /// <summary>
        /// Lets the shell open the mailto URI with the address that KimlikYaz stored in the button
        /// tag.
        /// </summary>
        private void Email()
        {
            Process.Start("mailto:" + btnEmail.Tag.ToString());
        }

        /// <summary>
        /// Empties the page: removes the shown grid, deletes the picture file named in
        /// imgPicture.Tag unless that name is empty, shows the hidden placeholder, disables the
        /// post and email buttons and sets App.personal_id to 0.
        /// </summary>
        public void AlanlariTemizle()
        {
            doc.Blocks.Clear();
            if (imgPicture.Tag.ToString() != "")
                File.Delete(App.dataPath + "Images/" + imgPicture.Tag.ToString());

            imgPicture.Source = new BitmapImage(new Uri(@"/Images/ImageEmpty.png", UriKind.Relative));
            imgPicture.Visibility = Visibility.Hidden;
            btnLetter.IsEnabled = false;
            btnEnvelope.IsEnabled = false;
            btnLabel.IsEnabled = false;
            btnEmail.IsEnabled = false;
            App.personal_id = 0;
        }
    }
}
