/*
 * Runs a three-step window for letters: a name list, the letter layout and the letter text are
 * shown in turn in a frame, with pageNo tracking the current step. A timer checks the state twice
 * a second and enables Back, Next, Preview and Print. Preview and Print both reload the letter
 * settings, set the paper size and run one PrintDocument. Its page handler prints one letter per
 * entry in the name list, using nsay as the index. Settings are saved only after a print job goes
 * through.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using WinAddress5.Class;
using System.Data;
using System.Windows.Controls.Primitives;
using System.Drawing.Printing;
using System.Drawing;
using WinForms = System.Windows.Forms;

namespace WinAddress5.Post
{
    /// <summary>
    /// Interaction logic for WinLetter.xaml
    /// </summary>
    public partial class WinLetter : Window
    {
        public WinLetter()
        {
            InitializeComponent();
            frmPage.Navigate(page0);

            Captions();

            TusKontrol();
            printDocument1.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);
            // Every job starts from the first contact, even after one that failed partway.
            printDocument1.BeginPrint += delegate { nsay = 0; };
        }

        /// <summary>
        /// Current step, from 0 (names) to 2 (text); the enabled state of Back and Next keeps it in
        /// this range.
        /// </summary>
        int pageNo;
        public PageNameList page0 = new PageNameList();
        PageLetter page1 = new PageLetter();
        PageText page2 = new PageText();
        PrintDocument printDocument1 = new PrintDocument();

        void TusKontrol()
        {
            // The timer is constructed with a callback and dispatcher, so it starts at once; it is
            // held only by the dispatcher and keeps ticking until the window closes.
            DispatcherTimer dispatcherTimer =
                new DispatcherTimer(TimeSpan.FromMilliseconds(500),
                                    DispatcherPriority.ApplicationIdle,
                        delegate
                        {
                            DegisimKontrol();
                        },
                        Application.Current.Dispatcher);
            Closed += delegate { dispatcherTimer.Stop(); };
        }

        /// <summary>
        /// Next needs at least one entry in the name list, and Preview and Print need the last step
        /// with non-empty letter text.
        /// </summary>
        void DegisimKontrol()
        {
            btnBack.IsEnabled = pageNo != 0;
            btnNext.IsEnabled = pageNo != 2 && page0.List2.Items.Count != 0;
            btnPrint.IsEnabled = pageNo == 2 && page2.txtLatter.Text != "";
            btnPreview.IsEnabled = pageNo == 2 && page2.txtLatter.Text != "";
        }
        

        void Captions()
        {
            this.Title = WinAddress5.Languages.Resource.letter;
            btnBack.Content = WinAddress5.Languages.Resource.back;
            btnNext.Content = WinAddress5.Languages.Resource.next;
            btnPreview.Content = WinAddress5.Languages.Resource.preview;
            btnPrint.Content = WinAddress5.Languages.Resource.print;
            btnClose.Content = WinAddress5.Languages.Resource.close;
        }
        void Back()
        {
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
        void Next()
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
                case 2:
                    frmPage.Navigate(page2);
                    break;
            }
        }
        /// <summary>
        /// Shared click handler for all five buttons, dispatching on the button's Name.
        /// </summary>
        private void btn_Click(object sender, RoutedEventArgs e)
        {
            string name = ((Button)sender).Name;

            switch (name)
            {
                case "btnBack": Back(); break;
                case "btnNext": Next(); break;
                case "btnPreview": Preview(); break;
                case "btnPrint": Print(); break;
                case "btnClose": Close(); break;
            }
        }

        int letter_width, letter_height, letter_text_left, letter_text_top;
        Font font;
        Color color;
        void GetSetting()
        {
            // Settings are in millimetres; 3.937 converts them, e.g. 210 mm * 3.937 = 826.
            letter_width = (int)(Properties.Settings.Default.letter_width * 3.937);
            letter_height = (int)(Properties.Settings.Default.letter_height * 3.937);
            letter_text_left = (int)(Properties.Settings.Default.letter_text_left * 3.937);
            letter_text_top = (int)(Properties.Settings.Default.letter_text_top * 3.937);
            font = Properties.Settings.Default.letter_font;
            color = Properties.Settings.Default.letter_fontcolor;
        }
        /// <summary>
        /// Assigning Document makes the dialog's PageSettings those of the document, so setting
        /// PaperSize here changes the document's paper even though the dialog is never shown.
        /// PaperSize takes hundredths of an inch, which the 3.937 factor in GetSetting produces.
        /// </summary>
        void PageSet()
        {
            using System.Windows.Forms.PageSetupDialog printPageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            printPageSetupDialog.Document = printDocument1;

            var customPaperSize = new PaperSize("Letter", letter_width, letter_height);
            printPageSetupDialog.PageSettings.PaperSize = customPaperSize;
        }
        /// <summary>
        /// Settings are read again on every preview, so changes made on the layout step are used
        /// without reopening the window.
        /// </summary>
        void Preview()
        {
            using WinForms.PrintPreviewDialog printPrvwDialog = new WinForms.PrintPreviewDialog();

            try
            {
                page1.SaveSetting();
                GetSetting();
                PageSet();
                printPrvwDialog.Document = printDocument1;
                printPrvwDialog.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(WinAddress5.Languages.Resource.printernotfound + "\n" + ex.Message, WinAddress5.Languages.Resource.error);
            }
        }
        void Print()
        {
            using WinForms.PrintDialog printDlg = new WinForms.PrintDialog();
            // The newer dialog style is the one that also shows in a 64-bit process.
            printDlg.UseEXDialog = true;

            try
            {
                page1.SaveSetting();
                GetSetting();
                PageSet();
                printDlg.Document = printDocument1;
                // Cancelling the dialog returns before printing and before the settings are saved.
                if (printDlg.ShowDialog() != WinForms.DialogResult.OK) return;
                printDocument1.Print();

                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(WinAddress5.Languages.Resource.printernotfound + "\n" + ex.Message, WinAddress5.Languages.Resource.error);
            }
        }

        /// <summary>
        /// Index of the next name list entry to print; it is reset at the start of each job and
        /// after the last page.
        /// </summary>
        int nsay;
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Each entry's Tag holds a number that selects the contact row; "adressing" and "name"
            // are joined into the greeting, e.g. "Dear" and "Ann" give "Dear Ann," above the
            // letter text.
            DataRow row = Personal.PrintDataRow(int.Parse((page0.List2.Items[nsay] as ListBoxItem).Tag.ToString()));

            string adressing = row["adressing"].ToString();
            string name = row["name"].ToString();

            string text = adressing + " " + name + ",\n" + page2.txtLatter.Text;

            using StringFormat format = new StringFormat();
            using SolidBrush brush = new SolidBrush(color);
            format.LineAlignment = StringAlignment.Near;
            format.Alignment = StringAlignment.Near;

            // The text keeps the same margin on both sides, as the letter page shows it.
            RectangleF rectPara = new RectangleF(letter_text_left, letter_text_top, letter_width - (2 * letter_text_left), letter_height - (2 * letter_text_top));
            e.Graphics.DrawString(text, font, brush, rectPara, format);

            // For example, with three entries pages 0 and 1 ask for more pages, and page 2 ends
            // the job. Resetting to 0 lets a later preview or print start again at the first name.
            if (nsay == page0.List2.Items.Count - 1)
            {
                nsay = 0;
                e.HasMorePages = false;
            }
            else
            {
                nsay++;
                e.HasMorePages = true;
            }
        }
    }
}
