using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using WinAddress5.Languages;

namespace WinAddress5
{
    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
            Captions();
        }
        void Captions()
        {
            // The "{1} {0}" format puts the about text before the application name in the title.
            Title = String.Format("{1} {0}", Resource.app_name, Resource.about);
            labelAppName.Text = Resource.app_name;
            labelVersiyon.Text = String.Format("Version {0}", AssemblyVersion);
            labelCopyright.Text = AssemblyCopyright;

            txtDescription.Text = Resource.about_desc;

            btnOk.Content = Resource.close;
            btnRegister.Content = Resource.register;
        }
        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // UseShellExecute must be true so the URI goes to the system's default handler rather
            // than being run as an executable. Marking the event handled stops the hyperlink from
            // navigating as well.
            Process.Start( new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            e.Handled = true;
        }

        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            WinRegister _winRegister = new WinRegister();
            _winRegister.ShowDialog();
        }
    }
}
