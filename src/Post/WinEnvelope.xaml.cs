/*
 * Runs a two-step envelope printing wizard. page0 gathers recipients into its List2 and page1
 * holds the layout, while a 500 ms idle timer keeps the Back, Next, Preview and Print buttons in
 * step with pageNo and the recipient count. Preview and Print both save page1's settings, load
 * them from Settings in printer units and set the paper size, then hand printDocument1 to a
 * Windows Forms dialog. Each PrintPage event draws one envelope for List2 entry nsay, with the
 * header image if enabled, and advances nsay until the last recipient ends the job.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;
using WinAddress5.Class;
using WinAddress5.Properties;
using WinAddress5.Languages;

namespace WinAddress5.Post;

public partial class WinEnvelope
{
    /// <summary>
    /// Its List2 is the print list that DegisimKontrol and PrintPage read.
    /// </summary>
    public PageNameList page0 = new PageNameList();
    private PageEnvelope page1 = new PageEnvelope();
    /// <summary>
    /// 0 shows the name list and 1 the envelope layout; Back and Next keep this value in step with
    /// the frame.
    /// </summary>
    private int pageNo;

    private System.Drawing.Printing.PrintDocument printDocument1 = new System.Drawing.Printing.PrintDocument();

    private int envelope_width;
    private int envelope_height;
    private int header_left;
    private int header_top;
    private int address_left;
    private int address_top;
    private Font font;
    private Color color;

    private bool header_visible;
    /// <summary>
    /// Index into page0.List2 of the envelope that the next PrintPage call draws.
    /// </summary>
    private int nsay;
    public WinEnvelope()
    {
        InitializeComponent();
        frmPage.Navigate(page0);
        Captions();
        TusKontrol();
        printDocument1.PrintPage += printDocument1_PrintPage;
        // Every job starts from the first contact, even after one that failed partway.
        printDocument1.BeginPrint += (s, e) => nsay = 0;
    }

    private void Captions()
    {
        Title = Languages.Resource.envelope;
        btnBack.Content = Languages.Resource.back;
        btnNext.Content = Languages.Resource.next;
        btnPreview.Content = Languages.Resource.preview;
        btnPrint.Content = Languages.Resource.print;
        btnClose.Content = Languages.Resource.close;
    }
    private void TusKontrol()
    {
        // This constructor overload starts the timer at once. It polls at idle priority rather
        // than listening for list and navigation changes, and stopping it on Closed ends the
        // callbacks.
        DispatcherTimer timer = new DispatcherTimer(
            TimeSpan.FromMilliseconds(500), DispatcherPriority.ApplicationIdle,
            (s, e) => { DegisimKontrol(); }, System.Windows.Application.Current.Dispatcher);
        Closed += (s, e) => timer.Stop();
    }

    private void DegisimKontrol()
    {
        btnBack.IsEnabled = (pageNo != 0);
        // Next needs at least one recipient, so an empty List2 keeps the layout page and printing
        // out of reach.
        btnNext.IsEnabled = (pageNo != 1 && page0.List2.Items.Count != 0);
        btnPrint.IsEnabled = (pageNo == 1);
        btnPreview.IsEnabled = (pageNo == 1);
    }

    private void GetSetting()
    {
        // 3.937 turns millimetres into hundredths of an inch (100 / 25.4), the unit of the printer
        // graphics and of the paper size.
        envelope_width = (int)(Settings.Default.env_width * 3.937);
        // Example: a height of 110 mm gives (int)(110 * 3.937) = 433, because the cast truncates
        // toward zero.
        envelope_height = (int)(Settings.Default.env_height * 3.937);
        header_left = (int)(Settings.Default.env_hdr_left * 3.937);
        header_top = (int)(Settings.Default.env_hdr_top * 3.937);
        header_visible = Settings.Default.env_hdr_visible;
        address_left = (int)(Settings.Default.env_adr_left * 3.937);
        address_top = (int)(Settings.Default.env_adr_top * 3.937);
        // The font and color are used as stored; only positions and sizes are converted.
        font = Settings.Default.env_adr_font;
        color = Settings.Default.env_adr_fontcolor;
    }
    private void Back()
    {
        pageNo -= 1;
        // Going back uses the frame's journal. pageNo is lowered first so that the next timer tick
        // matches the page shown.
        frmPage.NavigationService.GoBack();

    }

    private void Next()
    {
        pageNo += 1;
        // The new value of pageNo picks the page, so Next from 0 navigates to page1.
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
        switch ((sender as System.Windows.Controls.Button).Name)
        {
            case "btnBack":
                Back();
                break;
            case "btnNext":
                Next();
                break;
            case "btnPreview":
                Preview();
                break;
            case "btnPrint":
                Print();
                break;
            case "btnClose":
                Close();
                break;
        }
    }

    private void Preview()
    {
        using PrintPreviewDialog dialog = new PrintPreviewDialog();
        try
        {
            // page1's values are saved before GetSetting reads Settings, so the order of these two
            // calls matters.
            page1.SaveSetting();
            GetSetting();
            PageSet();
            dialog.Document = printDocument1;
            dialog.ShowDialog();
        }
        catch (Exception ex)
        {
            // Any exception here, not only a missing printer, is shown with the printer-not-found
            // text plus the exception message.
            System.Windows.MessageBox.Show(Languages.Resource.printernotfound + "\n" + ex.Message, Languages.Resource.error);
        }

    }
    private void Print()
    {
        using System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog();
        // The newer dialog style is the one that also shows in a 64-bit process.
        dialog.UseEXDialog = true;
        try
        {
            page1.SaveSetting();
            GetSetting();
            PageSet();
            dialog.Document = printDocument1;
            // Cancelling the dialog returns before printing and before Settings are written to
            // disk.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            printDocument1.Print();
            // Settings reach disk only after a print job; a preview does not write them.
            Settings.Default.Save();
        }
        catch (Exception ex)
        {
            System.Windows.MessageBox.Show(Languages.Resource.printernotfound + "\n" + ex.Message, Languages.Resource.error);
        }
    }
    private void PageSet()
    {
        using PageSetupDialog dialog = new PageSetupDialog();
        dialog.Document = printDocument1;
        // PaperSize takes hundredths of an inch, which is why GetSetting converted the millimetre
        // values.
        System.Drawing.Printing.PaperSize size = new System.Drawing.Printing.PaperSize("Envelope", envelope_width, envelope_height);
        dialog.PageSettings.PaperSize = size;
    }
    private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
    {
        try
        {
            //baslik 
            if (header_visible)
            {
                using System.Drawing.Image img = System.Drawing.Image.FromFile(App.dataPath + "Images/header.png");
                e.Graphics.DrawImage(img, header_left, header_top);
            }
        }
        catch
        {
        }

        //adress
        DataRow row = Personal.PrintDataRow(int.Parse((page0.List2.Items[nsay] as ListBoxItem).Tag.ToString()));
        // The contact id in the Tag of List2 entry nsay selects the row. The salutation is drawn
        // first, and the address block starts right after its measured width.
        string adressing = row["adressing"].ToString();
        string address = AdresAl(row);

        // This width moves the address block to the right of the salutation, so both begin on the
        // same line.
        int adressingWidth = TextRenderer.MeasureText(adressing, this.font).Width;

        using StringFormat sf = new StringFormat();
        using SolidBrush brush = new SolidBrush(color);
        sf.LineAlignment = StringAlignment.Near;
        sf.Alignment = StringAlignment.Near;

        // In the printer's default unit this box is 2 by 1 inches, and text that does not fit is
        // clipped to it.
        RectangleF rectf = new RectangleF(address_left, address_top, 200, 100);

        e.Graphics.DrawString(adressing, font, brush, rectf, sf);

        RectangleF addressRect = new RectangleF(address_left + adressingWidth, address_top, 200, 200);

        e.Graphics.DrawString(address, font, brush, addressRect, sf);
        e.Graphics.DrawString(address, font, brush, addressRect, sf);

        // For three recipients nsay runs 0, 1, 2. The page for index 2 sets HasMorePages to false
        // and resets nsay, giving three pages in one job.
        if (nsay == (page0.List2.Items.Count - 1))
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

    /// <summary>
    /// Builds the name, the address and a city / country line. The slash is added only when both
    /// parts are non-empty. Otherwise whichever part exists is appended alone, so "Ankara" with an
    /// empty country gives just "Ankara".
    /// </summary>
    private string AdresAl(DataRow row)
    {
        string gonder = "";

        string name = row["name"].ToString();
        gonder += name;

        gonder += "\n" + row["address"].ToString() + "\n";
        if (row["city"].ToString() != "" && row["country"].ToString() != "")
        {
            gonder += row["city"].ToString() + " / " + row["country"].ToString();
        }
        else
        {
            gonder += row["city"].ToString() + row["country"].ToString();
        }
        return gonder;
    }
}
