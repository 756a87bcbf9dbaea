/*
 * Hosts five settings pages in tabs and saves or resets them together. The page instances are
 * fields, so the same objects shown in the frames are the ones whose SaveSetting runs on OK,
 * followed by a single save of the application settings.
 */
using System.Windows;
using System.Windows.Controls;
using WinAddress5.Post;

namespace WinAddress5
{
    /// <summary>
    /// Interaction logic for WinSetting.xaml
    /// </summary>
    public partial class WinSetting : Window
    {
        /// <summary>
        /// Created with the window and kept for its lifetime, so OK can reach the values entered on
        /// each page.
        /// </summary>
        PageOption pageOption = new PageOption();
        PageEnvelope pageEnvelope = new PageEnvelope();
        PageLabel pageLabel = new PageLabel();
        PageLetter pageLetter = new PageLetter();
        PageEmail pageEmail = new PageEmail();
        public WinSetting()
        {
            InitializeComponent();

            frmOption.Navigate(pageOption);
            frmEnvelope.Navigate(pageEnvelope);
            frmLabel.Navigate(pageLabel);
            frmLetter.Navigate(pageLetter);
            frmEmail.Navigate(pageEmail);

            Captions();
        }
        private void Captions()
        {
            this.Title = Languages.Resource.setting;
            tabOption.Header = Languages.Resource.option;
            tabEnvelope.Header = Languages.Resource.envelope;
            tabLabel.Header = Languages.Resource.label;
            tabLetter.Header = Languages.Resource.letter;
            tabEmail.Header = Languages.Resource.email;
            btnOK.Content= Languages.Resource.ok;
            btnCancel.Content = Languages.Resource.cancel;
            btnReset.Content = Languages.Resource.reset;
        }
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(Languages.Resource.reset_msg, Languages.Resource.app_name, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // Restores the default setting values without calling any page's SaveSetting, so
                // edits made in the tabs are dropped.
                Properties.Settings.Default.Reset();
                this.DialogResult = true;
                this.Close();
            }
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Each page copies its values into the settings first; the one Save afterwards writes
            // them all at once.
            pageOption.SaveSetting();
            pageEnvelope.SaveSetting();
            pageLabel.SaveSetting();
            pageLetter.SaveSetting();
            pageEmail.SaveSetting();
            Properties.Settings.Default.Save();
            this.DialogResult = true;
            this.Close();
        }
    }
}
