/*
 * Collects a name, an email and a registration code typed into four text boxes, and sends them to
 * ClsRegister for checking. A timer started from the constructor polls the fields and enables OK
 * only once the input has the expected shape, while Alan_TextChanged moves focus forward as each
 * box fills. A successful check is recorded both in App.IsRegister and in the saved settings, and
 * three failures close the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Winaddress5.Class;
using WinAddress5.Class;

namespace WinAddress5
{
    /// <summary>
    /// Interaction logic for WinRegister.xaml
    /// </summary>
    public partial class WinRegister : Window
    {
        public WinRegister()
        {
            InitializeComponent();

            Captions();

            TusKontrol();
        }
        private void Captions()
        {
            lblOnline.Text = Languages.Resource.online_register;
            lblEmail.Text = Languages.Resource.email;
            lblPassword.Text = Languages.Resource.password;
            lblName.Text = Languages.Resource.name;
            this.Title = Languages.Resource.registration;
            btnOK.Content = Languages.Resource.ok;
            btnCancel.Content = Languages.Resource.cancel;
        }
        /// <summary>
        /// Counts failed attempts for this window instance only, so reopening the window starts
        /// again from zero.
        /// </summary>
        private int tryCount = 0;
        private async void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The boxes are joined with dashes, so four parts of five characters give a
            // 23-character code.
            var regCode = Alan1.Text + '-' + Alan2.Text + '-' + Alan3.Text + '-' + Alan4.Text;
            using (new WaitCursor())
            {
                ClsRegister cr = new ClsRegister();
                bool result = await cr.Register(txtName.Text, txtEmail.Text, regCode.Trim(), "wa5");

                if (result == true)
                {
                    App.IsRegister=true;

                    MessageBox.Show(Languages.Resource.pass_ok, "Evrelor Software", MessageBoxButton.OK, MessageBoxImage.Information);

                    (System.Windows.Application.Current.MainWindow as MainWindow).btnBuy.Visibility = Visibility.Collapsed;
                    Properties.Settings.Default.reg = true;
                    Properties.Settings.Default.Save();
                    this.DialogResult = true;
                    this.Close();
                }
                else
                {
                    MessageBox.Show(Languages.Resource.pass_wrong);
                    // Selecting the first five characters of each box marks the whole part, so
                    // typing again replaces the rejected code.
                    Alan1.Select(0, 5);
                    Alan2.Select(0, 5);
                    Alan3.Select(0, 5);
                    Alan4.Select(0, 5);
                    Alan1.Focus();
                    tryCount++;
                    if (tryCount == 3)
                    {
                        this.Close();
                    }
                }
            }
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
        private void TusKontrol()
        {
            // The timer constructor that takes a callback starts the timer at once; it fires every
            // 500 ms while the application is idle and rechecks the input.
            var _timer = new System.Windows.Threading.DispatcherTimer(TimeSpan.FromMilliseconds(500), System.Windows.Threading.DispatcherPriority.ApplicationIdle, delegate
            {
                DegisimKontrol();

            }, System.Windows.Application.Current.Dispatcher);
        }
        private void DegisimKontrol()
        {
            string regCode = Alan1.Text + Alan2.Text + Alan3.Text + Alan4.Text;
            // The code must total exactly 20 characters, for example four full five-character
            // boxes, and the name needs at least five characters.
            btnOK.IsEnabled = txtName.Text.Length > 4 && regCode.Length == 20;
        }
        private void Alan_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            // Reaching five characters moves focus to the next box, and from the last box to OK.
            if(txt.Text.Length==5)
            {
                switch (txt.Name)
                {
                    case "Alan1":
                        Alan2.Focus();
                        break;
                    case "Alan2":
                        Alan3.Focus();
                        break;
                    case "Alan3":
                        Alan4.Focus();
                        break;
                    case "Alan4":
                        btnOK.Focus();
                        break;
                }
            }
        }
    }
}
