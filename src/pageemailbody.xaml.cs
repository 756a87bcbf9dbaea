/*
 * Lets the user write the subject and body of a message. It shows the configured sender address
 * and offers a shortcut into the settings window to change it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WinAddress5.Languages;
using WinAddress5.Properties;
using WinAddress5;

namespace WinAddress5
{
    /// <summary>
    /// Interaction logic for pageemailbody.xaml
    /// </summary>
    public partial class PageEmailBody : Page
    {
        /// <summary>
        /// These are static, so every instance shares one subject and body and the text outlives
        /// the page. txt_TextChanged keeps them current on each keystroke.
        /// </summary>
        public static string strSubject = "";
        public static string strBody = "";       

        public PageEmailBody()
        {
            InitializeComponent();
            Caption();
            txtFrom.Text = Settings.Default.email_from;
        }

        void Caption()
        {
            this.tbFrom.Text = Resource.from;
            this.tbBody.Text = Resource.body;
            this.tbSubject.Text = Resource.subject;
            this.btnEdit.ToolTip = Resource.setting;
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            WinSetting _ws = new WinSetting();
            _ws.tabControl.SelectedIndex=4; 
            _ws.ShowDialog();
            // The sender is re-read from the settings only when the dialog returns true; a
            // cancelled dialog leaves the box as it was.
            if (_ws.DialogResult == true)
            {
                txtFrom.Text = Settings.Default.email_from;
            }
        }

        private void txt_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // The sender's Name picks which static field to update; any other text box wired to
            // this handler is ignored.
            switch (((TextBox)sender).Name)
            {
                case "txtSubject":
                    strSubject = txtSubject.Text;
                    break;
                case "txtBody":
                    strBody = txtBody.Text;
                    break;
                default:
                    break;
            }
        }

    }
}
