/*
 * Edits language, theme and window caption. The current settings are captured into fields when the
 * page is created, and the selection handlers update those fields as the user picks. SaveSetting
 * writes them back and switches the resource culture. The page also previews the header image from
 * the data folder and lets a WinImage dialog replace it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using WinAddress5.Languages;
using WinAddress5.Properties;
using System.Globalization;

namespace WinAddress5
{
    /// <summary>
    /// Interaction logic for pageoption.xaml
    /// </summary>
    public partial class PageOption : Page
    {
        /// <summary>
        /// Field initialisers run before the constructor, so these hold the stored values before
        /// the lists are filled and their selection events fire.
        /// </summary>
        string lang = Settings.Default.lang;
        int tema = Settings.Default.tema;
        string app_caption = Settings.Default.app_caption;

        public PageOption()
        {
            InitializeComponent();

            DilListele(); 
            TemaListele();

            Captions();

            this.txtCaption.Text = app_caption;
            
            ResimAc("header.png");
        }
        private void ResimAc(string pct)
        {
            BitmapImage bt = new BitmapImage();
            // Reads the file from the Images folder under App.dataPath and decodes it at 200
            // pixels wide. OnLoad caching reads the whole file during EndInit, so the image stays
            // valid after the stream closes. Any failure, such as a missing file, falls back to a
            // bundled GIF.
            try
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(App.dataPath + "Images/" + pct, System.IO.FileMode.Open))
                {
                    bt.BeginInit();
                    bt.DecodePixelWidth = 200;
                    bt.CacheOption = BitmapCacheOption.OnLoad;

                    bt.StreamSource = fs;
                    bt.EndInit();

                }
            }

            catch
            {
                bt = new BitmapImage(new Uri(@"/Images/quaradex.gif", UriKind.Relative));
            }
            this.imgPicture.Source = bt;
        }

        void Captions()
        {
            this.Title =  Resource.setting;

            lblLanguage.Text = Resource.language;
            lblCaption.Text = Resource.caption;
            lblTema.Text = Resource.tema;
            lblHeader.Text = Resource.image;
        }

        void TemaListele()
        {
            List<TemaList> lsTema = TemaList.Tema();

            lstTema.ItemsSource = lsTema;

            lstTema.SelectedIndex = tema;
        }

        /// <summary>
        /// Adds one item per language with its code in Tag and selects the one matching the saved
        /// code. For example, with codes en and tr and a saved tr, index 1 is chosen. If none
        /// matches, nothing is selected and lang keeps its stored value.
        /// </summary>
        void DilListele()
        {
            string d=Settings.Default.lang;
            List<LanguageList> _LanguageList = LanguageList.LangList();
            int i = 0;
            foreach (var ld in _LanguageList)
            {
                ComboBoxItem c = new ComboBoxItem();
                c.FontSize = 16;
                c.Name = "itm" + i.ToString();
                c.Content = ld.Language;
                c.Tag = ld.Kod;
                this.cbLanguage.Items.Add(c);
                if (ld.Kod == d) { this.cbLanguage.SelectedIndex = i; }
                i++;
            }

        }

        public void SaveSetting()
        {
            Settings.Default.lang = lang;
            Settings.Default.tema = tema;
            Settings.Default.app_caption = this.txtCaption.Text;

            // The culture comes from the newly saved language, so Resource strings read after this
            // call use it. Captions already on screen keep their text.
            Resource.Culture = new CultureInfo(Settings.Default.lang);
        }

        #region other
        #region eventler
        private void cbLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem cb = (ComboBoxItem)this.cbLanguage.SelectedItem;
            this.lang = cb.Tag.ToString();
        }

        private void lstTema_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox lb = (ListBox)sender;
            // Assumes an item stays selected; a cleared selection would make the cast yield null.
            this.tema = (lb.SelectedItem as TemaList).Id;
        }
        #endregion

        #endregion

        private void txtCaption_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void btnImage_Click(object sender, RoutedEventArgs e)
        {
            WinImage _winImage = new WinImage();
            _winImage.ShowDialog();
            if (_winImage.DialogResult == true)
            {
                ResimAc("header.png");
            }
        }
    }
}
