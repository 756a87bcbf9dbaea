/*
 * A WPF window for entering a new person record. On construction it sets localized captions, fills
 * five autocomplete boxes from database tables and shows a placeholder picture. Choosing a picture
 * loads a reduced copy and keeps its path in imageName; removing it restores the placeholder. OK
 * checks the email, asks before saving a duplicate name and saves a Personal. If the save yields a
 * nonzero Id, it writes the shown picture as a PNG under a unique random name, stores that name,
 * sets App.personal_id and sets DialogResult to true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using WinAddress5.Class;
using WinAddress5.Languages;

namespace WinAddress5
{
    public partial class frmAdd : Window
    {
        /// <summary>
        /// Empty means no picture is chosen. Kaydet only tests whether it is empty; the saved image
        /// is taken from imgPicture.Source, not from this path.
        /// </summary>
        private string imageName = "";
        public frmAdd()
        {
            InitializeComponent();
            Captions();
            ListeleAcb();
            // This placeholder stays until a picture is chosen; btnRemove_Click sets the same one
            // again.
            imgPicture.Source = new BitmapImage(new Uri("/Images/ImageEmpty.png", UriKind.Relative));
        }

        private void Captions()
        {
            Title = Resource.add;
            lblGroup.Content = Resource.group;
            lblName.Content = Resource.name;
            lblAdressing.Content = Resource.adressing;
            lblSex.Content = Resource.sex;
            cbiMale.Content = Resource.male;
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
            btnOK.Content = Resource.ok;
            btnCancel.Content = Resource.cancel;
        }

        private void ListeleAcb()
        {
            Listele("Group");
            Listele("Adressing");
            Listele("Profession");
            Listele("City");
            Listele("Country");
        }

        /// <summary>
        /// Builds both names from one word. For example, "City" fills acbCity from table tbCity.
        /// The rows must have a "name" column, and the list is sorted ascending through
        /// DefaultView.
        /// </summary>
        private void Listele(string alan)
        {
            var acb = (AutoCompleteBox)FindName("acb" + alan);
            var db = new Database();
            var dt = db.GetDataTable("tb" + alan);
            dt.DefaultView.Sort = "name ASC";
            var lst = new List<string>();
            foreach (DataRowView drow in dt.DefaultView)
            {
                lst.Add(drow["name"].ToString());
            }

            acb.ItemsSource = lst;
        }

        private void txtName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // The OK button is enabled only for names of two or more characters, so "A" leaves it
            // disabled.
            if (txtName.Text.Length > 1)
            {
                btnOK.IsEnabled = true;
            }
            else
            {
                btnOK.IsEnabled = false;
            }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            var open = new OpenFileDialog { Title = "Select a picture", Filter = "All supported graphics|*.jpg;*.jpeg;*.png|JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|Portable Network Graphic (*.png)|*.png" };
            var result = open.ShowDialog();
            if (result == true)
            {
                var bitmap = new BitmapImage();
                // The stream is closed when this block ends, so the image must be fully decoded
                // before then. OnLoad caching does that; without it the picture would read from a
                // closed stream.
                // A picture that cannot be read or decoded is reported, and nothing changes.
                try
                {
                    using (var fs = new FileStream(open.FileName, FileMode.Open, FileAccess.Read))
                    {
                        bitmap.BeginInit();
                        // The image is decoded 200 pixels wide, with its height scaled to keep the
                        // aspect ratio. AddImage later saves this reduced bitmap.
                        bitmap.DecodePixelWidth = 200;
                        bitmap.CacheOption = BitmapCacheOption.OnLoad;
                        bitmap.StreamSource = fs;
                        bitmap.EndInit();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resource.app_name);
                    return;
                }
                imgPicture.Source = bitmap;
                // This line is reached only after decoding succeeds. The add button then swaps for
                // the remove button.
                imageName = open.FileName;
                btnAdd.Visibility = Visibility.Hidden;
                btnRemove.Visibility = Visibility.Visible;
            }
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            imgPicture.Source = new BitmapImage(new Uri("/Images/ImageEmpty.png", UriKind.Relative));
            imageName = "";
            btnRemove.Visibility = Visibility.Hidden;
            btnAdd.Visibility = Visibility.Visible;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Kaydet();
        }

        private void Kaydet()
        {
            // The email is checked before anything else. On failure the text is selected for
            // retyping, and nothing is saved.
            if (!Email.IsValid(txtEmail.Text))
            {
                MessageBox.Show(Resource.invalid_email, Resource.error);
                txtEmail.SelectAll();
                txtEmail.Focus();
                return;
            }
            if (KayitKontrol())
            {
                // The Sex value is SelectedIndex minus one. No selection (-1) and index 0 both
                // give "-1", index 1 gives "0" and index 2 gives "1".
                var ps = new Personal
                {
                    Name = this.txtName.Text,
                    PerGroup = this.acbGroup.Text,
                    Adressing = this.acbAdressing.Text,
                    Sex = this.cbSex.SelectedIndex == -1 ? "-1" : (this.cbSex.SelectedIndex - 1).ToString(),
                    BirthDate = (this.dpDateOfBirth.SelectedDate.HasValue) ? this.dpDateOfBirth.SelectedDate.Value.ToString() : "",
                    Profession = this.acbProfession.Text,
                    IdNumber = this.txtIdNumber.Text,
                    Telephone = this.txtTelephone.Text,
                    Address = this.txtAddress.Text,
                    City = this.acbCity.Text,
                    Country = this.acbCountry.Text,
                    Email = this.txtEmail.Text,
                    Notes = this.txtNotes.Text
                };
                ps.Save();
                // A nonzero Id is taken to mean the record was saved. Otherwise the window closes
                // without setting DialogResult, so ShowDialog returns false.
                if (ps.Id != 0)
                {
                    if (imageName != "")
                    {
                        // The picture is written only after the record exists, because the update
                        // needs ps.Id. The name is wrapped in single quotes for the update.
                        var pctNme = PictureName();
                        AddImage(pctNme);
                        ps.Picture = pctNme;
                        ps.Update("picture", "'" + ps.Picture + "'", ps.Id);
                    }
                    App.personal_id = ps.Id;
                    DialogResult = true;
                }
                // Close runs whether or not the save produced an Id.
                Close();
            }
        }

        /// <summary>
        /// The image is re-encoded as PNG under App.dataPath + "Images/". FileMode.Create
        /// overwrites any file with the same name.
        /// </summary>
        private void AddImage(string pctName)
        {
            var img = (BitmapSource)imgPicture.Source;
            var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(img));
            using (var fileStream = new FileStream(App.dataPath + "Images/" + pctName, FileMode.Create))
            {
                encoder.Save(fileStream);
            }
        }

        private string PictureName()
        {
            var name = "";
            var ctrl = 1;
            // The loop repeats until Personal.IsNameSaved reports that the random name is not
            // already in the picture column. There is no limit on retries.
            while (ctrl > 0)
            {
                name = RandomString.GetString() + ".png";
                if (!Personal.IsNameSaved("picture", name, 0))
                {
                    ctrl = 0;
                }
            }
            return name;
        }

        private bool KayitKontrol()
        {
            // For a duplicate name, answering No returns false, so nothing is saved and the window
            // stays open. Answering Yes, or having no duplicate, lets the save go ahead.
            if (Personal.IsNameSaved("name", this.txtName.Text, 0))
            {
                if (MessageBox.Show(this.txtName.Text + " " + Resource.rec_pre, Resource.app_name, MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    return false;
                }
                return true;
            }
            return true;
        }
    }
}
