/*
 * Runs a three-page label wizard: pick contacts (page0), edit label settings (page1), then choose
 * the first free slot on the sheet (page2). Print and Preview both drive printDocument1. Each one
 * saves page1's settings, reads them converted to hundredths of an inch, and sets a custom paper
 * size equal to the whole label sheet. printDocument1_PrintPage fills slots row by row from the
 * contact list. lstIndex carries across pages and etiketSayisi counts slots on the current sheet,
 * so a new sheet is requested until every contact is printed. Preview also tints the page yellow
 * and each label white so the layout can be seen.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using WinAddress5.Class;
using System.Drawing;
using System.Drawing.Printing;

namespace WinAddress5.Post
{
    /// <summary>
    /// Interaction logic for WinLabel.xaml
    /// </summary>
    public partial class WinLabel : Window
    {
        int pageNo;
        /// <summary>
        /// Selects the extra preview drawing in printDocument1_PrintPage.
        /// </summary>
        bool preview;
        /// <summary>
        /// Sheet size in hundredths of an inch, set by PageSet and used for the preview tint.
        /// </summary>
        int page_width;
        int page_height;

        /// <summary>
        /// Index into page0.List2 of the next contact to print; it carries over from one printed
        /// page to the next.
        /// </summary>
        int lstIndex;
        /// <summary>
        /// Slot being filled on the current sheet. The first sheet starts at App.usedLabel and
        /// later sheets start at 0.
        /// </summary>
        int etiketSayisi;

        int col, row;
        int lbl_width;
        int lbl_height;
        double lbl_intent_x, lbl_intent_y;
        double lbl_dis_horizontal, lbl_dis_vertical;
        int adr_left, adr_top;
        Font lbl_font;
        System.Drawing.Color lbl_color;

        public PageNameList page0 = new PageNameList();
        PageLabel page1 = new PageLabel();
        /// <summary>
        /// PageStartLabel reads the sheet settings in its constructor, which runs once here when
        /// the window is created.
        /// </summary>
        PageStartLabel page2 = new PageStartLabel();

        PrintDocument printDocument1 = new PrintDocument();

        public WinLabel()
        {
            InitializeComponent();
            /// Sayfalar
            frmPage.Navigate(page0);

            Captions();
            TusKontrol();
            printDocument1.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);
            // Every job starts from the first contact, even after one that failed partway.
            printDocument1.BeginPrint += (s, e) => lstIndex = 0;
        }

        private void TusKontrol()
        {
            var timer = new DispatcherTimer(TimeSpan.FromMilliseconds(500), DispatcherPriority.ApplicationIdle, (s, e) => {
                DegisimKontrol();
            }, Application.Current.Dispatcher);
            Closed += (s, e) => timer.Stop();
        }

        private void DegisimKontrol()
        {
            btnBack.IsEnabled = pageNo != 0;
            // Next needs at least one contact, and Preview and Print are enabled only on the last
            // page.
            btnNext.IsEnabled = pageNo != 2 && page0.List2.Items.Count != 0;
            btnPrint.IsEnabled = pageNo == 2;
            btnPreview.IsEnabled = pageNo == 2;
        }

        private void Captions()
        {
            this.Title = Languages.Resource.label;
            btnBack.Content = Languages.Resource.back;
            btnNext.Content = Languages.Resource.next;
            btnPreview.Content = Languages.Resource.preview;
            btnPrint.Content = Languages.Resource.print;
            btnClose.Content = Languages.Resource.close;
        }

        private void Back()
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
                case 2:
                    frmPage.Navigate(page2);
                    break;
            }
        }

        private void GetSetting()
        {
            // 3.937 turns millimetres into hundredths of an inch (100 / 25.4), the unit of the
            // printer graphics and of the paper size; a 70 mm label becomes 275 units.
            lbl_width = (int)(Properties.Settings.Default.lbl_width * 3.937);
            lbl_height = (int)(Properties.Settings.Default.lbl_height * 3.937);
            adr_left = (int)(Properties.Settings.Default.lbl_adr_left * 3.937);
            adr_top = (int)(Properties.Settings.Default.lbl_adr_top * 3.937);
            lbl_dis_horizontal = Properties.Settings.Default.lbl_dis_horizontal * 3.937;
            lbl_dis_vertical = Properties.Settings.Default.lbl_dis_vertical * 3.937;
            lbl_intent_x = Properties.Settings.Default.lbl_intent_x * 3.937;
            lbl_intent_y = Properties.Settings.Default.lbl_intent_y * 3.937;
            // Column and row counts are plain counts and are not converted.
            col = Properties.Settings.Default.lbl_col;
            row = Properties.Settings.Default.lbl_row;
            lbl_font = Properties.Settings.Default.lbl_adr_font;
            lbl_color = Properties.Settings.Default.lbl_adr_fontcolor;
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            string name = (sender as Button).Name;
            switch (name)
            {
                case "btnBack":
                    Back(); break;
                case "btnNext":
                    Next(); break;
                case "btnPreview":
                    Preview(); break;
                case "btnPrint":
                    Print(); break;
                case "btnClose":
                    Close(); break;
            }
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Transparan en üstte sadece önizleme için
            if (preview)
            {
                using SolidBrush transBrush = new SolidBrush(System.Drawing.Color.FromArgb(80, System.Drawing.Color.Yellow));
                e.Graphics.FillRectangle(transBrush, 0, 0, page_width, page_height);
            }

            // Fills slots until the sheet is full. If the list runs out sooner, etiketSayisi is
            // forced to the end below and the loop stops.
            while (etiketSayisi < row * col)
            {
                DataRow dr = Personal.PrintDataRow(int.Parse((page0.List2.Items[lstIndex] as ListBoxItem).Tag.ToString()));
                string strAdressing = dr["adressing"].ToString();
                string strAdres = AdresAl(dr);
                // The measured width of the adressing text moves the address block to its right.
                int adressingWidth = System.Windows.Forms.TextRenderer.MeasureText(strAdressing, lbl_font).Width;

                using StringFormat drawFormat = new StringFormat();
                using SolidBrush colorBrush = new SolidBrush(lbl_color);
                drawFormat.LineAlignment = StringAlignment.Near;
                drawFormat.Alignment = StringAlignment.Near;

                // The slot index gives the column (remainder) and row (quotient): with 3 columns,
                // slot 7 is column 1, row 2.
                int modulo = etiketSayisi % col;
                int moduloX = etiketSayisi / col;
                if (preview)
                {
                    // Each label area is painted white over the yellow tint, so in preview the
                    // labels stand out from the gaps.
                    int labelLeft = (int)(lbl_dis_horizontal + (lbl_width + lbl_intent_x) * modulo);
                    int labelTop = (int)(lbl_dis_vertical + (lbl_height + lbl_intent_y) * moduloX);
                    using SolidBrush WhiteBrush = new SolidBrush(System.Drawing.Color.White);

                    e.Graphics.FillRectangle(WhiteBrush, labelLeft, labelTop, lbl_width, lbl_height);
                }
                /// Pozisyonlar
                int adressingLeft = (int)(adr_left + lbl_dis_horizontal + (lbl_width + lbl_intent_x) * modulo);
                int addressLeft = adressingLeft + adressingWidth;  // Posta kodu için eklenti
                int textTop = (int)(adr_top + lbl_dis_vertical + ((lbl_height + lbl_intent_y) * moduloX));

                // The address box ends 20 units before the label's right edge and 10 units above
                // its bottom edge, so text is clipped inside the label.
                int addressWidth = lbl_width - (adressingWidth + (adr_left + 20));
                int addressHeight = lbl_height - (adr_top + 10);


                // The adressing text gets a fixed 200×200 box starting at the same top as the
                // address.
                RectangleF adressingRect = new RectangleF(adressingLeft, textTop, 200, 200);
                e.Graphics.DrawString(strAdressing, lbl_font, colorBrush, adressingRect, drawFormat);

                RectangleF addressRect = new RectangleF(addressLeft, textTop, addressWidth, addressHeight);
                e.Graphics.DrawString(strAdres, lbl_font, colorBrush, addressRect, drawFormat);
                e.Graphics.DrawString(strAdres, lbl_font, colorBrush, addressRect, drawFormat);

                etiketSayisi++;
                lstIndex++;
                if (lstIndex == page0.List2.Items.Count)
                {
                    // Once the last contact is drawn, the sheet is marked full so the loop ends
                    // and the remaining slots stay empty.
                    etiketSayisi = row * col;
                }
            }

            // More pages are requested only while contacts remain. etiketSayisi returns to 0 in
            // both branches, so only the first sheet starts at App.usedLabel.
            if (lstIndex == page0.List2.Items.Count)
            {
                // Tüm etiketleri basmıştır. Sayıyı sıfırla
                lstIndex = 0;
                etiketSayisi = 0;
                e.HasMorePages = false;
            }
            else
            {
                // Bitmedi devam
                etiketSayisi = 0;
                e.HasMorePages = true;
            }
        }

        
        private void Print()
        {
            preview = false;
            using System.Windows.Forms.PrintPreviewDialog ppd = new System.Windows.Forms.PrintPreviewDialog();
            try
            {
                // The first sheet starts at the slot chosen on page2.
                etiketSayisi = App.usedLabel;
                /// Ayarları al
                page1.SaveSetting();
                // page1.SaveSetting is called before GetSetting reads Properties.Settings, and
                // PageSet needs GetSetting's values to size the paper.
                GetSetting();
                PageSet();
                ppd.Document = this.printDocument1;
                // The job goes to the printer in printDocument1's printer settings. The settings
                // are saved only when Print returns without an exception.
                printDocument1.Print();

                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is reported under the printer-not-found text,
                // with the exception message added.
                MessageBox.Show(Languages.Resource.printernotfound + "\n" + ex.Message, Languages.Resource.error);
            }
        }
                
        private void Preview()
        {
            preview = true;

            using System.Windows.Forms.PrintPreviewDialog ppd = new System.Windows.Forms.PrintPreviewDialog();
            try
            {
                etiketSayisi = App.usedLabel;
                /// Ayarları al
                page1.SaveSetting();
                GetSetting();
                PageSet();
                /// Önizleme aç
                ppd.Document = this.printDocument1;
                // The preview dialog renders the pages through printDocument1_PrintPage with
                // preview set, so no job reaches the printer.
                ppd.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Languages.Resource.printernotfound + "\n" + ex.Message, Languages.Resource.error);
            }
        }

        

        /// <summary>
        /// kağıt boyutlarını belirle
        /// </summary>
        private void PageSet()
        {
            using System.Windows.Forms.PageSetupDialog ps = new System.Windows.Forms.PageSetupDialog();
            // Assigning Document makes ps.PageSettings the document's default page settings, so
            // the paper size set below applies to printDocument1 without the dialog ever being
            // shown.
            ps.Document = this.printDocument1;
  
            // Same sheet formula as the on-screen grid, here in hundredths of an inch:
            // 3×(275+8)+2×20−8 = 881.
            page_width = (int)((lbl_width + lbl_intent_x) * col + (lbl_dis_horizontal * 2 - lbl_intent_x));
            page_height = (int)((lbl_height + lbl_intent_y) * row + (lbl_dis_vertical * 2 - lbl_intent_y));

            PaperSize paperSize = new PaperSize("Label Page", page_width, page_height);
            ps.PageSettings.PaperSize = paperSize;
        }

        private string AdresAl(DataRow dataRow)
        {
            string strRet = "";
            string strName = dataRow["name"].ToString();
            strRet += strName;

            strRet += "\n" + dataRow["address"].ToString() + "\n";
            // City and country are joined with " / " only when both are present; with one missing,
            // the other appears alone.
            if (dataRow["city"].ToString() != "" && dataRow["country"].ToString() != "")
            {
                strRet += dataRow["city"].ToString() + " / " + dataRow["country"].ToString();
            }
            else
            {
                strRet += dataRow["city"].ToString() + dataRow["country"].ToString();
            }

            return strRet;
        }
    }
}
