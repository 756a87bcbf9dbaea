/*
 * Lets the user pick, show and store one header picture, kept as header.png in the Images folder
 * under App.dataPath. The constructor loads any saved picture through ResimAc. The imageName field
 * records whether a user picture is shown; it decides which of the add and remove buttons is
 * visible and whether btnOK_Click writes the file. A picture is stored by re-encoding what
 * imgPicture currently shows, so nothing is written until OK, while removing a picture deletes the
 * stored file at once.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace WinAddress5
{
    /// <summary>
    /// Interaction logic for WinImage.xaml
    /// </summary>
    public partial class WinImage : Window
    {
        /// <summary>
        /// Empty means no user picture is shown; any other value means OK will save the displayed
        /// image.
        /// </summary>
        private string imageName = "";

        public WinImage()
        {
            InitializeComponent();

            lblHeader.Text = Languages.Resource.header;
            this.Title = lblHeader.Text = Languages.Resource.image;
            btnOK.Content = Languages.Resource.ok;
            btnCancel.Content = Languages.Resource.cancel;
            ResimAc("header.png");
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            var openFileDlg = new OpenFileDialog();
            openFileDlg.Title = "Select a picture";
            openFileDlg.Filter = "All supported graphics|*.jpg;*.jpeg;*.png|" +
                                  "JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|" +
                                  "Portable Network Graphic (*.png)|*.png";
            if (openFileDlg.ShowDialog() == true)
            {
                var bitmap = new BitmapImage();
                // OnLoad decodes the whole file before the stream is closed, so the picture stays
                // shown after the using block ends and the file is not kept locked.
                // A picture that cannot be read or decoded is reported, and nothing changes.
                try
                {
                    using (FileStream stream = new FileStream(openFileDlg.FileName, FileMode.Open, FileAccess.Read))
                    {
                        bitmap.BeginInit();
                        // Decoding to 100 pixels wide also fixes the size that AddImage later
                        // saves, so a 1600-pixel photo is stored 100 pixels wide.
                        bitmap.DecodePixelWidth = 100;
                        bitmap.CacheOption = BitmapCacheOption.OnLoad;
                        bitmap.StreamSource = stream;
                        bitmap.EndInit();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Languages.Resource.app_name);
                    return;
                }
                imgPicture.Source = bitmap;
                imageName = openFileDlg.FileName;
                btnAdd.Visibility = Visibility.Collapsed;
                btnRemove.Visibility = Visibility.Visible;
            }
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            // The stored file is deleted right away, even if the dialog is then cancelled; a
            // failed delete, for example when no file exists, is ignored.
            imgPicture.Source = new BitmapImage(new System.Uri("/Images/mepico.gif", System.UriKind.Relative));
            imageName = "";
            btnRemove.Visibility = Visibility.Collapsed;
            btnAdd.Visibility = Visibility.Visible;
            try
            {
                File.Delete(App.dataPath + "Images/header.png");
            }
            catch
            {

            }
        }
        /// <summary>
        /// Loads the named file from the Images folder at 200 pixels wide; when it cannot be opened
        /// or decoded, a built-in empty placeholder is shown instead and imageName is cleared, so
        /// the add button stays visible.
        /// </summary>
        private void ResimAc(string pct)
        {
            BitmapImage myImage = new BitmapImage();
            try
            {
                using (FileStream stream = new FileStream(App.dataPath + "Images/" + pct, FileMode.Open))
                {
                    myImage.BeginInit();
                    myImage.DecodePixelWidth = 200;
                    myImage.CacheOption = BitmapCacheOption.OnLoad;
                    myImage.StreamSource = stream;
                    myImage.EndInit();
                    imageName = "header.png";
                }
            }
            catch
            {
                myImage = new BitmapImage(new System.Uri("/Images/headEmpty.png", System.UriKind.Relative));
                imageName = "";
            }
            imgPicture.Source = myImage;
            if (imageName != "")
            {
                btnAdd.Visibility = Visibility.Collapsed;
                btnRemove.Visibility = Visibility.Visible;
            }
        }

        // bu fonksiyon resimi dosyaya aktarir
        private void AddImage(string pctName)
        {
            // Encodes whatever imgPicture shows as PNG and overwrites the target file; this runs
            // only when imageName is set, so the placeholder images are never saved.
            BitmapSource source = (BitmapSource)imgPicture.Source;
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(source));
            using (FileStream stream = new FileStream(App.dataPath + "Images/" + pctName, FileMode.Create))
            {
                encoder.Save(stream);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (imageName != "")
            {
                AddImage("header.png");
            }
            this.DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
