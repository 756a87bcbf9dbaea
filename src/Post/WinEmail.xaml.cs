/*
 * Runs a two-page email wizard in frmPage. page0 lets the user pick contacts into List2 and page1
 * takes the subject and body, then Submit sends one message per listed contact. pageNo tracks the
 * shown page (0 or 1). A polling timer keeps the button states in step with pageNo and the list.
 * The SMTP account comes from the application settings, and each contact's row is read through
 * Personal.PrintDataRow.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using WinAddress5.Class;

namespace WinAddress5.Post
{
    /// <summary>
    /// Interaction logic for WinEmail.xaml
    /// </summary>
    public partial class WinEmail : Window
    {
        int pageNo;
        public PageNameList page0 = new PageNameList();
        PageEmailBody page1 = new PageEmailBody();

        public WinEmail()
        {
            InitializeComponent();
            /// Sayfalar
            frmPage.Navigate(page0);
            page0.IsEmail = true;

            Captions();
            TusKontrol();
        }

        private void Captions()
        {
            this.Title = Languages.Resource.email;
            btnBack.Content = Languages.Resource.back;
            btnNext.Content = Languages.Resource.next;
            btnSubmit.Content = Languages.Resource.send;
            btnClose.Content = Languages.Resource.close;
        }

        private void TusKontrol()
        {
            // The buttons are polled every 500 ms at idle priority rather than updated from page
            // events, so their state can lag the list by up to half a second. Polling stops when
            // the window closes.
            var timer = new DispatcherTimer(TimeSpan.FromMilliseconds(500), DispatcherPriority.ApplicationIdle, (s, e) => {
                DegisimKontrol();
            }, Application.Current.Dispatcher);
            Closed += (s, e) => timer.Stop();
        }

        private void DegisimKontrol()
        {
            btnBack.IsEnabled = pageNo != 0;
            // Next works only from page 0 and only once at least one contact is listed, and Send
            // works only on page 1. Together with Back being off on page 0, this keeps pageNo
            // within 0 and 1.
            btnNext.IsEnabled = pageNo != 1 && page0.List2.Items.Count != 0;
            btnSubmit.IsEnabled = pageNo == 1;            
        }

        private void Back()
        {
            // pageNo changes before the switch, so the switch navigates to the page that has just
            // become current.
            pageNo--;
            switch (pageNo)
            {
                case 0:
                    frmPage.Navigate(page0);
                    break;
                case 1:
                    frmPage.Navigate(page1);
                    break;
            }
        }

        private void Next()
        {
            pageNo++;
            switch (pageNo)
            {
                case 0:
                    frmPage.Navigate(page0);
                    break;
                case 1:
                    frmPage.Navigate(page1);
                    break;
            }
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            // One handler serves every button by its XAML Name; a button whose Name is not listed
            // here does nothing.
            string name = (sender as Button).Name;
            switch (name)
            {
                case "btnBack":
                    Back(); break;
                case "btnNext":
                    Next(); break;
                case "btnSubmit":
                    Submit(); break;
                case "btnClose":
                    Close(); break;
            }
        } 

        private void Submit()
        {
            // An exception stops the loop in SendEmail at the failing contact. Messages already
            // sent to earlier contacts stay sent, and the full exception text is shown.
            try
            {
                SendEmail();
            }
            catch(Exception er)
            {
                MessageBox.Show(er.ToString());
            }

        }

        private void SendEmail()
        {
            /// String İşlemleri ++++++++++++++++++
            string strSubject = PageEmailBody.strSubject;
            string strBLetter = PageEmailBody.strBody;

            for (int i = 0; i < page0.List2.Items.Count; i++)
            {
                // Each list item's Tag holds the contact id; its row supplies the email, name and
                // adressing columns.
                DataRow dr = Personal.PrintDataRow(int.Parse((page0.List2.Items[i] as ListBoxItem).Tag.ToString()));
                SendMail sm = new SendMail()
                {
                    MailFrom = Properties.Settings.Default.email_from,
                    MailFromPass = Properties.Settings.Default.email_pass,
                    Host = Properties.Settings.Default.email_host,
                    Port = Properties.Settings.Default.email_port,
                    Ssl = Properties.Settings.Default.email_ssl,

                    FromName = Properties.Settings.Default.email_fromname,

                    MailTo = dr["email"].ToString(),
                    ToName = dr["name"].ToString(),
                    

                    Subject = strSubject
                };

                // Each message opens with the adressing text and the name on one line, e.g. "Dr."
                // + " " + name, followed by the shared body.
                string strAdress = dr["adressing"].ToString() + " " + dr["name"].ToString();
                sm.Message = strAdress + "\n" + strBLetter;

                // The cursor shows Wait while each message is handed to sendMail.
                this.Cursor = Cursors.Wait;
                sm.sendMail();
                this.Cursor = Cursors.Arrow;
            }
        }
    }
}
