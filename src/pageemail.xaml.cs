/*
 * Edits the outgoing-mail settings. On construction it copies the stored values into private
 * fields and text boxes. Picking a preset account fills host, port and SSL from MailServer. Losing
 * focus copies the boxes back into the fields, and SaveSetting writes those fields to the
 * application settings, so an edit counts only after a LostFocus has run.
 */
using System.Windows;
using System.Windows.Controls;
using WinAddress5.Properties;

namespace WinAddress5
{
    /// <summary>
    /// Interaction logic for pageemail.xaml
    /// </summary>
    public partial class PageEmail : Page
    {
        string email_fromname;
        string email_host;
        int email_port;
        bool email_ssl;
        string email_from;
        string email_pass;

        public PageEmail()
        {
            InitializeComponent();
            Captions();
            SetEmail();
            lstAccount.ItemsSource = MailServer.ServerList();
        }

        void Captions()
        {
            tbFromName.Text = Languages.Resource.name;
            tbHost.Text = Languages.Resource.host;
            tbPort.Text = Languages.Resource.port;
            tbSSL.Text = Languages.Resource.ssl;
            tbPass.Text = Languages.Resource.password;
            tbFromEmail.Text = Languages.Resource.email;
        }

        void SetEmail()
        {
            email_fromname = Settings.Default.email_fromname;
            email_host = Settings.Default.email_host;
            email_port = Settings.Default.email_port;
            email_ssl = Settings.Default.email_ssl;
            email_from = Settings.Default.email_from;
            email_pass = Settings.Default.email_pass;

            this.txtFromName.Text = email_fromname;
            this.txtHost.Text = email_host;
            this.txtPort.Text = email_port.ToString();
            this.cbSSL.IsChecked = email_ssl;
            this.txtFromMail.Text = email_from;
            this.txtPass.Text = email_pass;
        }
        
        public void SaveSetting()
        {
            Settings.Default.email_fromname = email_fromname;
            Settings.Default.email_host= email_host;
            Settings.Default.email_port = email_port;
            Settings.Default.email_ssl = email_ssl;
            Settings.Default.email_from = email_from;
            Settings.Default.email_pass = email_pass;
        }

        /// <summary>
        /// The button's Tag must be a numeric index into ServerList, 0 to 4, and a new list is
        /// built for each of the three lookups. Choosing index 0 clears host and port and ticks
        /// SSL.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            this.txtHost.Text = MailServer.ServerList()[int.Parse(rb.Tag.ToString())].Host;
            this.txtPort.Text = MailServer.ServerList()[int.Parse(rb.Tag.ToString())].Port;
            this.cbSSL.IsChecked = MailServer.ServerList()[int.Parse(rb.Tag.ToString())].SSL;
        }

        private void Page_LostFocus(object sender, RoutedEventArgs e)
        {
            // The port box is normalised first so that the int.Parse below cannot fail, and the
            // cleaned value is shown back to the user. The code also assumes cbSSL is never left
            // indeterminate, since .Value is read directly.
            this.txtPort.Text = TestNumeric(txtPort.Text);
            this.email_fromname = this.txtFromName.Text;
            this.email_host = this.txtHost.Text;
            this.email_port = int.Parse(this.txtPort.Text);
            this.email_ssl = cbSSL.IsChecked.Value;
            this.email_from = txtFromMail.Text;
            this.email_pass =  txtPass.Text; 
        }

        /// <summary>
        /// Returns the text unchanged when it parses as an int, and "0" otherwise. For example,
        /// "587" stays "587", while "58a", an empty box or a value above int.MaxValue becomes "0".
        /// </summary>
        public string TestNumeric(string s)
        {
            try
            {
                int.Parse(s);
                return s;
            }
            catch
            {

                return "0";
            }
        }
    }
}
