/*
 * Runs the main window of an address book, which hosts a left list page and a center detail page
 * in two frames. At startup it restores the window size and state from settings, applies the saved
 * language, registration state, theme and captions. Menu items and toolbar buttons are routed by
 * control name to private actions, most of which open a modal dialog and refresh the pages when it
 * confirms. After an add, edit or search, the left list is rebuilt for the name's first letter and
 * the row whose Tag equals the shared App.personal_id is selected. Window geometry is written back
 * to settings on closing.
 */
using System;
using System.Windows;
using WinAddress5.Class;
using WinAddress5.Post;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using WinAddress5.Languages;
using System.IO;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Navigation;

namespace WinAddress5
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Both pages are kept in fields and reused across navigations so their content and list
        /// selection survive; NewRecord replaces them with fresh instances.
        /// </summary>
        PageLeft pageLeft = new PageLeft();
        PageCenter pageCenter = new PageCenter();

        public MainWindow()
        {
            InitializeComponent();
            WinDimen();

            // The culture must be set before Captions runs, because Captions reads every menu and
            // tooltip string from Resource.
            Languages.Resource.Culture = new System.Globalization.CultureInfo(Properties.Settings.Default.lang);
            RegisterControl();
            // Topmost is true only until Window_Loaded clears it, so the window comes to the front
            // when first shown without staying above other windows.
            Topmost = true;
            Tema();
            Captions();
        }

        /// <summary>
        /// Dispatches on the x:Name of the clicked MenuItem; names without a case here, such as
        /// mnuUndo or mnuCopy, do nothing in this handler.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            string name = ((MenuItem)sender).Name;

            switch (name)
            {
                case "mnuNew":
                    NewRecord();
                    break;
                case "mnuAdd":
                    Add();
                    break;
                case "mnuExit":
                    Exit();
                    break;
                case "mnuSearch":
                    Search();
                    break;
                case "mnuDatabase":
                    Database();
                    break;
                case "mnuSetting":
                    Setting();
                    break;
                case "mnuEnvelope":
                    Envelope();
                    break;
                case "mnuLabel":
                    Label();
                    break;
                case "mnuLetter":
                    Letter();
                    break;
                case "mnuEmail":
                    Email();
                    break;
                case "mnuAbout":
                    About();
                    break;
                case "mnuHelp":
                    Help();
                    break;
            }
        }

        /// <summary>
        /// Same name-based dispatch for the toolbar; btnBuy can only be clicked while it is
        /// visible, which RegisterControl decides.
        /// </summary>
        private void btnTool_Click(object sender, RoutedEventArgs e)
        {
            string name = ((Button)sender).Name;

            switch (name)
            {
                case "btnAdd":
                    Add();
                    break;
                case "btnSearch":
                    Search();
                    break;
                case "btnDatabase":
                    Database();
                    break;
                case "btnSetting":
                    Setting();
                    break;
                case "btnExit":
                    Exit();
                    break;
                case "btnBuy":
                    Buy();
                    break;

            }
        }

        /// <summary>
        /// Runs only when the add dialog confirms; otherwise the pages are left as they were.
        /// </summary>
        private void Add()
        {
            frmAdd f_add = new frmAdd();
            f_add.ShowDialog();
            if (f_add.DialogResult == true)
            {
                string name = f_add.txtName.Text;
                // The list is rebuilt for the first letter of the entered name, e.g. "Smith" lists
                // the entries under "S".
                pageLeft.NameList(name.Substring(0, 1));

                // Tags and the id are compared as strings; the loop does not stop at a match, so
                // if several rows match, the last one ends up selected.
                for (int i = 0; i < pageLeft.lstName.Items.Count; i++)
                {
                    if ((pageLeft.lstName.Items[i] as ListBoxItem).Tag.ToString() == App.personal_id.ToString())
                    {
                        pageLeft.lstName.SelectedIndex = i;
                    }
                }

                FrameLeft.Navigate(pageLeft);
            }
        }

        private void Exit()
        {
            Application.Current.Shutdown();
        }

        private void Database()
        {
            frmData f_data = new frmData();
            // renew is reset before showing so only the dialog itself setting it true triggers the
            // refresh; then the letter index is rebuilt, the selection cleared by setting
            // App.personal_id to 0, and both frames shown again.
            f_data.renew = false;
            f_data.ShowDialog();
            if (f_data.renew)
            {
                pageLeft.LetterList();
                App.personal_id = 0;
                FrameLeft.Navigate(pageLeft);
                FrameCenter.Navigate(pageCenter);
            }

        }

        private void Search()
        {
            frmSearch f_search = new frmSearch();
            f_search.ShowDialog();
            if (f_search.DialogResult == true)
            {
                string name = "";
                // A contact saved with an empty name gives "", which lists every contact.
                if (f_search.lstName.SelectedItem is ListBoxItem select)
                    name = select.Content.ToString();

                // Math.Min keeps Substring in range: "Ann" gives "A", while an empty name gives
                // Substring(0, 0).
                pageLeft.NameList(name.Substring(0, Math.Min(1, name.Length)));

                for (int i = 0; i < pageLeft.lstName.Items.Count; i++)
                {
                    if ((pageLeft.lstName.Items[i] as ListBoxItem).Tag.ToString() == App.personal_id.ToString())
                    {
                        pageLeft.lstName.SelectedIndex = i;
                    }
                }

                FrameLeft.Navigate(pageLeft);
            }
        }

        private void Setting()
        {
            WinSetting win = new WinSetting();
            win.ShowDialog();
            // Only on OK are captions and theme reapplied from the current resources and settings.
            if (win.DialogResult == true)
            {
                Captions();
                Tema();
            }
        }

        private void Envelope()
        {
            WinEnvelope win = new WinEnvelope();
            win.ShowDialog();
        }

        private void Label()
        {
            WinLabel win = new WinLabel();
            win.ShowDialog();
        }

        private void Letter()
        {
            WinLetter win = new WinLetter();
            win.ShowDialog();
        }

        private void Email()
        {
            WinEmail win = new WinEmail();
            win.ShowDialog();
        }

        private void About()
        {
            About win = new About();
            win.ShowDialog();
        }

        private void Help()
        {
            try
            {
                string lang = Properties.Settings.Default.lang;

                // Tries the help file under the folder named by the language setting, e.g. lang
                // "de" gives BaseDirectory + "\Help\de\wa5help.chm".
                Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\Help\\" + lang + "\\wa5help.chm");
            }
            catch
            {
                try
                {
                    // Falls back to the English help file when starting the localized one throws;
                    // the message box appears only if this also fails.
                    Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\Help\\en\\wa5help.chm");
                }
                catch
                {
                    MessageBox.Show(Languages.Resource.helpNotFound);
                }
            }
        }

        private void Buy()
        {
            Process.Start("https://www.vendor.example/Winaddress");
        }

        private void RegisterControl()
        {
            // The buy button is shown only while App.IsRegister is false, read after
            // RegisterKontrol has run.
            var register = new ClsRegister();
            register.RegisterKontrol();
            btnBuy.Visibility = App.IsRegister == false ? Visibility.Visible : Visibility.Collapsed;
        }

        private void Tema()
        {
            // The saved theme index picks an entry of TemaList.Tema(); its Image path is loaded
            // twice, once as the grid background brush resolved against this window's base URI and
            // once as the caption icon through an application pack URI.
            int index = Properties.Settings.Default.tema;

            string image = TemaList.Tema()[index].Image;

            ImageBrush brush = new ImageBrush();
            brush.ImageSource = new BitmapImage(new Uri(BaseUriHelper.GetBaseUri(this), image));

            BitmapImage bmp = new BitmapImage(new Uri("Pack://Application:,,,/" + image));

            grdMain.Background = brush;
            imgCaption.Source = bmp;
            txtCaption.Text = Properties.Settings.Default.app_caption;

            HeaderAc("header.png");
            
            // The center frame is navigated again so the center page is shown after the theme is
            // applied.
            FrameCenter.Navigate(pageCenter);
        }

        /// <summary>
        /// Loads a header picture from the Images folder under App.dataPath; any failure to open or
        /// decode it falls back to the bundled headEmpty.png.
        /// </summary>
        private void HeaderAc(string pct)
        {
            BitmapImage bmp = new BitmapImage();
            try
            {
                using (FileStream stream = new FileStream(App.dataPath + "Images/" + pct, FileMode.Open))
                {
                    bmp.BeginInit();
                    // Decodes the picture at 200 pixels wide instead of its full size.
                    bmp.DecodePixelWidth = 200;
                    // OnLoad reads the whole image during EndInit, so the bitmap stays usable
                    // after the using block closes the stream.
                    bmp.CacheOption = BitmapCacheOption.OnLoad;
                    bmp.StreamSource = stream;
                    bmp.EndInit();
                }
            }
            catch
            {
                bmp = new BitmapImage(new Uri("/Images/headEmpty.png", UriKind.Relative));
            }
            imgHeader.Source = bmp;
        }

        /// <summary>
        /// Sets every caption from Resource in the culture chosen at startup; mnuMainHelp and
        /// mnuHelp share the same help string.
        /// </summary>
        private void Captions()
        {
            Title = Resource.app_name;

            mnuFile.Header = Resource.file;
            mnuNew.Header = Resource.new_;
            mnuAdd.Header = Resource.add;
            mnuExit.Header = Resource.exit;
            mnuEdit.Header = Resource.edit;
            mnuUndo.Header = Resource.undo;
            mnuRedo.Header = Resource.redo;
            mnuCut.Header = Resource.cut;
            mnuCopy.Header = Resource.copy;
            mnuPaste.Header = Resource.paste;
            mnuDelete.Header = Resource.delete;
            mnuSearch.Header = Resource.search + "...";
            mnuTools.Header = Resource.tools;
            mnuDatabase.Header = Resource.database;
            mnuSetting.Header = Resource.setting;
            mnuWindow.Header = Resource.window;
            mnuEnvelope.Header = Resource.envelope;
            mnuLabel.Header = Resource.label;
            mnuLetter.Header = Resource.letter;
            mnuEmail.Header = Resource.email;
            mnuMainHelp.Header = Resource.help;
            mnuHelp.Header = Resource.help;
            mnuAbout.Header = Resource.about;

            btnAdd.ToolTip = Resource.add;
            btnSearch.ToolTip = Resource.search;
            btnDatabase.ToolTip = Resource.database;
            btnSetting.ToolTip = Resource.setting;
            btnBuy.ToolTip = Resource.buy;

            pageLeft.lblName.Content = Resource.name;
            // Navigating after setting the label shows the left page with its caption in place.
            FrameLeft.Navigate(pageLeft);
        }

        /// <summary>
        /// Public counterpart of Add for the edit dialog, with the same rebuild by first letter and
        /// reselection of App.personal_id.
        /// </summary>
        public void Edit()
        {
            frmEdit f_edit = new frmEdit();
            f_edit.ShowDialog();
            if (f_edit.DialogResult == true)
            {
                string name = f_edit.txtName.Text;
                pageLeft.NameList(name.Substring(0, 1));

                for (int i = 0; i < pageLeft.lstName.Items.Count; i++)
                {
                    if ((pageLeft.lstName.Items[i] as ListBoxItem).Tag.ToString() == App.personal_id.ToString())
                    {
                        pageLeft.lstName.SelectedIndex = i;
                    }
                }

                FrameLeft.Navigate(pageLeft);
            }
        }

        public void Delete()
        {
            // Nothing changes unless the user answers Yes.
            if (MessageBox.Show(Resource.delete_dialog, Resource.app_name, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // Removes the record for App.personal_id, clears the fields of the page currently
                // shown in FrameCenter, rebuilds the letter index and re-shows both frames.
                Personal personal = new Personal();
                personal.Delete(App.personal_id);
                ((PageCenter)FrameCenter.Content).AlanlariTemizle();
                pageLeft.LetterList();
                FrameLeft.Navigate(pageLeft);
                FrameCenter.Navigate(pageCenter);
            }
        }

        private void NewRecord()
        {
            // Fresh pages discard any selection and entered data, giving blank pages for a new
            // entry.
            pageLeft = new PageLeft();
            pageCenter = new PageCenter();
            FrameLeft.Navigate(pageLeft);
            FrameCenter.Navigate(pageCenter);
        }

        private void WinDimen()
        {
            // Only the exact text "Normal" restores the saved width and height; any other saved
            // state, including "Minimized", opens maximized.
            if (Properties.Settings.Default.win_state.Equals("Normal"))
            {
                WindowState = WindowState.Normal;
                this.Width = Properties.Settings.Default.win_width;
                this.Height = Properties.Settings.Default.win_height;
            }
            else
                WindowState = WindowState.Maximized;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Stores WindowState.ToString(), the same text WinDimen compares against on the next
            // start.
            Properties.Settings.Default.win_state = WindowState.ToString();
            Properties.Settings.Default.win_width = this.Width;
            Properties.Settings.Default.win_height = this.Height;
            Properties.Settings.Default.Save();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Clears the Topmost set in the constructor once the window has been shown.
            Topmost = false;
        }
    }
}
