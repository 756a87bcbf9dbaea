/*
 * Edits one existing address-book record, the one whose id is App.personal_id, and writes back
 * only the columns the user changed. The constructor fills the labels and autocomplete lists,
 * loads the record into the controls, keeps the loaded row in loadedRow as the baseline, and then
 * starts a timer that enables OK whenever a control differs from that baseline. Saving checks the
 * email, asks about a duplicate name, then issues one Personal.Update per changed column with text
 * values quoted. The picture is tracked through imageName and stored as a randomly named PNG under
 * App.dataPath + "Images/", and the old file is deleted when it changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using WinAddress5.Class;
using WinAddress5.Languages;

namespace WinAddress5
{
    public partial class frmEdit : Window
    {
        /// <summary>
        /// Baseline snapshot of the record, set once in AlanlariTasi; DegisimKontrol and Kaydet
        /// both compare the controls against it, so it must not be null before either runs.
        /// </summary>
        DataRow loadedRow;
        /// <summary>
        /// "" means no picture. After loading it holds the stored file name, relative to the Images
        /// folder. After btnAdd it holds the full path of the chosen file. Because it is compared
        /// with loadedRow["picture"], Add and Remove count as changes.
        /// </summary>
        string imageName = "";
        public frmEdit()
        {
            InitializeComponent();
            Caption();
            ListeleAcb();
            // Placeholder image; ResimAc replaces it once the record is loaded.
            imgPicture.Source = new BitmapImage(new Uri("/Images/ImageEmpty.png",
                UriKind.Relative));

            AlanlariTasi(App.personal_id);
            // Must come after AlanlariTasi, because the check reads loadedRow.
            TusKontrol();
        }

        #region "Sub Procedures"

        private void Caption()
        {
            this.Title = Resource.edit;
            lblGroup.Content = Resource.group;
            lblName.Content = Resource.name;
            lblAdressing.Content = Resource.adressing;
            lblSex.Content = Resource.sex;
            cbiMale.Content= Resource.male;
            cbiFemale.Content = Resource.female;
            lblAdressing.Content = Resource.adressing;
            lblDateOfBirth.Content = Resource.dateBirth;
            lblProfession.Content = Resource.profession;
            lblIdNumber.Content = Resource.id_number;
            lblTelephone.Content = Resource.telephone;
            lblAddress.Content = Resource.address;
            lblCity.Content = Resource.city;
            lblCountry.Content = Resource.country;
            lblEmail.Content = Resource.email;
            lblNotes.Content = Resource.notes;
        }

        /// <summary>
        /// Each name here must match both a control named "acb" + name and a list table named "tb"
        /// + name, because Listele builds both names from it.
        /// </summary>
        private void ListeleAcb()
        {
            Listele("Group");
            Listele("Adressing");
            Listele("Profession");
            Listele("City");
            Listele("Country");
        }

        /// <summary>
        /// Copies every column into its control as text. It then shows exactly one of Add or
        /// Remove: Add when no picture is stored, Remove otherwise.
        /// </summary>
        private void AlanlariTasi(int id)
        {
            loadedRow = Personal.AlanlariTasi(id);
            txtName.Text = loadedRow["name"].ToString();
            acbGroup.Text = loadedRow["p_group"].ToString();
            acbAdressing.Text = loadedRow["adressing"].ToString();
            cbSex.Text = loadedRow["sex_no"].ToString();
            dpDateOfBirth.Text = loadedRow["birth_date"].ToString();
            txtIdNumber.Text = loadedRow["id_number"].ToString();
            acbProfession.Text = loadedRow["profession"].ToString();
            txtTelephone.Text = loadedRow["telephone"].ToString();
            txtAddress.Text = loadedRow["address"].ToString();
            acbCity.Text = loadedRow["city"].ToString();
            acbCountry.Text = loadedRow["country"].ToString();
            txtEmail.Text = loadedRow["email"].ToString();
            txtNotes.Text = loadedRow["notes"].ToString();
            imageName = loadedRow["picture"].ToString();

            // With an empty name the path points at the Images folder itself, so opening it throws
            // and the catch shows the placeholder.
            ResimAc(imageName);

            if (imageName == "")
            {
                btnAdd.Visibility = Visibility.Visible;
                btnRemove.Visibility = Visibility.Hidden;
            }
            else
            {
                btnAdd.Visibility = Visibility.Hidden;
                btnRemove.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Loads a stored picture from the Images folder under App.dataPath. Any failure, such as a
        /// missing or undecodable file, silently falls back to the placeholder instead of failing
        /// the window.
        /// </summary>
        private void ResimAc(string pct)
        {
            System.Windows.Media.Imaging.BitmapImage img = new System.Windows.Media.Imaging.BitmapImage();
            try
            {
                using (var stream = new FileStream(App.dataPath + "Images/" + pct,
                        FileMode.Open))
                {
                    img.BeginInit();
                    // Only the width is set, so the picture is decoded at 200 pixels wide and its
                    // height keeps the aspect ratio.
                    img.DecodePixelWidth = 200;
                    // OnLoad reads all pixels during EndInit, so the image stays usable after the
                    // using block closes the stream. It also leaves the file unlocked, which lets
                    // Kaydet delete it later.
                    img.CacheOption = BitmapCacheOption.OnLoad;
                    img.StreamSource = stream;
                    img.EndInit();
                }
            }
            catch
            {
                img = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Images/ImageEmpty.png",
                        UriKind.Relative));
            }

            imgPicture.Source = img;
        }

        /// <summary>
        /// This constructor starts the timer at once. Every 500 ms at idle priority it re-evaluates
        /// whether OK should be enabled, so no per-control change events are needed. It stops
        /// when the window closes.
        /// </summary>
        private void TusKontrol()
        {
            DispatcherTimer dt = new DispatcherTimer(TimeSpan.FromMilliseconds(500), DispatcherPriority.ApplicationIdle,
                new EventHandler((s, e) => { DegisimKontrol(); }),
                System.Windows.Application.Current.Dispatcher);
            // The dispatcher keeps a running timer alive, so without this it would go on calling
            // DegisimKontrol for a closed window.
            Closed += (s, e) => dt.Stop();
        }

        /// <summary>
        /// Starts from disabled and enables OK at the first field that differs from loadedRow. With
        /// no differences it stays disabled. The early returns only skip the checks that are no
        /// longer needed.
        /// </summary>
        private void DegisimKontrol()
        {
            btnOK.IsEnabled = false;

            if (loadedRow["name"].ToString() != txtName.Text)
            {
                btnOK.IsEnabled = true;
                return;
            }

            if (loadedRow["p_group"].ToString() != acbGroup.Text)
            {
                btnOK.IsEnabled = true;
                return;
            }

            if (loadedRow["adressing"].ToString() != acbAdressing.Text)
            {
                btnOK.IsEnabled = true;
                return;
            }

            // Compares against the DatePicker's SelectedDate rather than its Text. With no date
            // selected, the nullable's ToString gives "".
            if (loadedRow["birth_date"].ToString() != dpDateOfBirth.SelectedDate.ToString())
            {
                btnOK.IsEnabled = true;
                return;
            }

            if (loadedRow["sex_no"].ToString() != cbSex.Text)
            {
                btnOK.IsEnabled = true;
                return;
            }

            if (loadedRow["id_number"].ToString() != txtIdNumber.Text)
            {
                btnOK.IsEnabled = true;
                return;
            }

            if (loadedRow["profession"].ToString() != acbProfession.Text)
            {
                btnOK.IsEnabled = true;
                return;
            }

            if (loadedRow["address"].ToString() != txtAddress.Text)
            {
                btnOK.IsEnabled = true;
                return;
            }

            if (loadedRow["city"].ToString() != acbCity.Text)
            {
                btnOK.IsEnabled = true;
                return;
            }

            if (loadedRow["country"].ToString() != acbCountry.Text)
            {
                btnOK.IsEnabled = true;
                return;
            }

            if (loadedRow["telephone"].ToString() != txtTelephone.Text)
            {
                btnOK.IsEnabled = true;
                return;
            }

            if (loadedRow["email"].ToString() != txtEmail.Text)
            {
                btnOK.IsEnabled = true;
                return;
            }

            if (loadedRow["picture"].ToString() != imageName)
            {
                btnOK.IsEnabled = true;
                return;
            }

            if (loadedRow["notes"].ToString() != txtNotes.Text)
            {
                btnOK.IsEnabled = true;
                return;
            }

        }

        /// <summary>
        /// Finds the autocomplete box by its XAML name "acb" + alan and loads table "tb" + alan. It
        /// feeds the box that table's name column in ascending order.
        /// </summary>
        private void Listele(string alan)
        {
            var acb = (AutoCompleteBox)FindName("acb" + alan);
            var dt = Listeler.GetElementList("tb" + alan);
            // Sorting the DefaultView leaves the table untouched. Enumerating the view then yields
            // rows in sorted order, so "Paris", "Ankara" come out as "Ankara", "Paris".
            dt.DefaultView.Sort = "name ASC";
            List<string> members = new List<string>();

            foreach (DataRowView name in dt.DefaultView)
            {
                members.Add(name["name"].ToString());
            }
            acb.ItemsSource = members;
        }

        private void txtName_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
        /// <summary>
        /// Decodes the chosen file before anything changes. Only after a successful decode are the
        /// image, imageName and the Add/Remove buttons updated.
        /// </summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "Select a picture";
            dialog.Filter = "All supported graphics|*.jpg;*.jpeg;*.png|" +
                "JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|Portable Network Graphic (*.png)|*.png";

            if (dialog.ShowDialog() == true)
            {
                var bi = new System.Windows.Media.Imaging.BitmapImage();
                // A picture that cannot be read or decoded is reported, and nothing changes.
                try
                {
                    using (var stream = new FileStream(dialog.FileName,
                            FileMode.Open, FileAccess.Read))
                    {
                        bi.BeginInit();
                        bi.DecodePixelWidth = 200;
                        bi.CacheOption = BitmapCacheOption.OnLoad;
                        bi.StreamSource = stream;
                        bi.EndInit();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resource.app_name);
                    return;
                }
                imgPicture.Source = bi;

                // Only the path is kept here, and the file is not copied. At save time AddImage
                // re-encodes the image being displayed.
                imageName = dialog.FileName;
                btnAdd.Visibility = Visibility.Hidden;
                btnRemove.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Only resets the display and imageName. The stored file is deleted in Kaydet, so Cancel
        /// after Remove leaves it intact.
        /// </summary>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            imgPicture.Source = new BitmapImage(new Uri("/Images/ImageEmpty.png",
                UriKind.Relative));

            imageName = "";
            btnAdd.Visibility = Visibility.Visible;
            btnRemove.Visibility = Visibility.Hidden;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Kaydet();
        }

        /// <summary>
        /// Closes without setting DialogResult. Nothing is written, because every write happens in
        /// Kaydet.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds a single-quoted SQL string literal by doubling embedded quotes, so O'Neil becomes
        /// 'O''Neil'. A null value becomes ''.
        /// </summary>
        private static string Quote(string value)
        {
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Runs in this order: email check, duplicate-name confirmation, then one Update per column
        /// that differs from loadedRow. A failed check returns before anything is written.
        /// </summary>
        private void Kaydet()
        {
            if (!Email.IsValid(txtEmail.Text))
            {
                MessageBox.Show(Resource.invalid_email, Resource.error);
                txtEmail.SelectAll();
                txtEmail.Focus();
                return;
            }

            if (KayitKontrol())
            {
                var per = new Personal();
                int id = App.personal_id;

                if (loadedRow["name"].ToString() != txtName.Text)
                {
                    per.Name = txtName.Text;
                    per.Update("name", Quote(per.Name), id);
                }

                if (loadedRow["p_group"].ToString() != acbGroup.Text)
                {
                    per.PerGroup = acbGroup.Text;
                    per.Update("p_group", Quote(per.PerGroup), id);
                }

                if (loadedRow["adressing"].ToString() != acbAdressing.Text)
                {
                    per.Adressing = acbAdressing.Text;
                    per.Update("adressing", Quote(per.Adressing), id);
                }

                if (loadedRow["birth_date"].ToString() != dpDateOfBirth.SelectedDate.ToString())
                {
                    // With no date selected, GetValueOrDefault yields DateTime.MinValue, and its
                    // string is what gets stored.
                    per.BirthDate = dpDateOfBirth.SelectedDate.GetValueOrDefault().ToString();
                    per.Update("birth_date", Quote(per.BirthDate), id);
                }

                if (loadedRow["sex_no"].ToString() != cbSex.Text)
                {
                    // The stored value is the selected index minus one, written unquoted as a
                    // number. Index 2 gives "1", index 1 gives "0", and index 0 gives "-1". When
                    // nothing is selected the value is also "-1".
                    per.Sex = cbSex.SelectedIndex != -1 ? (cbSex.SelectedIndex - 1).ToString() : "-1";
                    per.Update("sex_no", per.Sex, id);
                }

                if (loadedRow["id_number"].ToString() != txtIdNumber.Text)
                {
                    per.IdNumber = txtIdNumber.Text;
                    per.Update("id_number", Quote(per.IdNumber), id);
                }

                if (loadedRow["profession"].ToString() != acbProfession.Text)
                {
                    per.Profession = acbProfession.Text;
                    per.Update("profession", Quote(per.Profession), id);
                }

                if (loadedRow["address"].ToString() != txtAddress.Text)
                {
                    per.Address = txtAddress.Text;
                    per.Update("address", Quote(per.Address), id);
                }

                if (loadedRow["city"].ToString() != acbCity.Text)
                {
                    per.City = acbCity.Text;
                    per.Update("city", Quote(per.City), id);
                }

                if (loadedRow["country"].ToString() != acbCountry.Text)
                {
                    per.Country = acbCountry.Text;
                    per.Update("country", Quote(per.Country), id);
                }

                if (loadedRow["telephone"].ToString() != txtTelephone.Text)
                {
                    per.Telephone = txtTelephone.Text;
                    per.Update("telephone", Quote(per.Telephone), id);
                }

                if (loadedRow["email"].ToString() != txtEmail.Text)
                {
                    per.Email = txtEmail.Text;
                    per.Update("email", Quote(per.Email), id);
                }

                if (loadedRow["notes"].ToString() != txtNotes.Text)
                {
                    per.Notes = txtNotes.Text;
                    per.Update("notes", Quote(per.Notes), id);
                }

                // The old file is removed first, then the column is set either to "" or to a newly
                // written file. The same path handles both replacing and clearing the picture.
                if (loadedRow["picture"].ToString() != imageName)
                {
                    
                    if (loadedRow["picture"].ToString() != "")
                    {
                        File.Delete(App.dataPath + "Images/" + loadedRow["picture"].ToString());
                    }

                    // If imageName is now "", the picture column is cleared.
                    per.Picture = "";

                    if (imageName != "")
                    {
                        // The name must be chosen before AddImage writes the file. The column then
                        // records that same name.
                        string pctName = PictureName();
                        AddImage(pctName);
                        per.Picture = pctName;
                    }
                    per.Update("picture", Quote(per.Picture), id);
                }

                // Makes ShowDialog return true to the caller, which signals that the record was
                // saved.
                this.DialogResult = true;
                Close();
            }
        }

        /// <summary>
        /// Encodes the displayed picture as PNG under the Images folder, so what is saved is the
        /// 200-pixel-wide decoded version. FileMode.Create overwrites any file with that name. The
        /// cast requires imgPicture.Source to be a BitmapSource.
        /// </summary>
        private void AddImage(string pctName)
        {
            System.Windows.Media.Imaging.BitmapSource bmpSource =
                   (System.Windows.Media.Imaging.BitmapSource)imgPicture.Source;

            System.Windows.Media.Imaging.PngBitmapEncoder encoder =
               new System.Windows.Media.Imaging.PngBitmapEncoder();

            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bmpSource));
            using (var stream = new FileStream(App.dataPath + "Images/" + pctName,
                    FileMode.Create))
            {
                encoder.Save(stream);
            }
        }

        /// <summary>
        /// Keeps drawing random names with a .png extension until Personal.IsNameSaved reports the
        /// name is not yet used in the picture column.
        /// </summary>
        private string PictureName()
        {
            string pctName = "";
            int IsSaved = 1;

            while (IsSaved > 0)
            {
                pctName = RandomString.GetString() + ".png";
                if (!Personal.IsNameSaved("picture", pctName, 0))
                {
                    IsSaved = 0;
                }
            }
            return pctName;
        }

        /// <summary>
        /// Returns true when saving should go on. If Personal.IsNameSaved finds the name for the
        /// current id, the user is asked yes or no: No cancels the save, Yes proceeds. An unmatched
        /// name passes without a prompt.
        /// </summary>
        private bool KayitKontrol()
        {
            if (Personal.IsNameSaved("name", txtName.Text, App.personal_id))
            {
                MessageBoxResult result = MessageBox.Show(txtName.Text + " " +
                                Resource.rec_pre, Resource.app_name, MessageBoxButton.YesNo);

                if (result == MessageBoxResult.No)
                {
                    return false;
                }
                return true;
            }
            return true;
        }
        #endregion
    }
}
