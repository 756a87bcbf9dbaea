/*
 * Shows the label sheet as a grid of cells built from the saved sheet settings, so the user can
 * pick the slot where printing starts. The choice is kept in App.usedLabel as a zero-based slot
 * index, while nudText shows it one-based. Clicking a cell or the up and down buttons updates
 * App.usedLabel and nudText, then EtiketDose redraws the whole grid so the cells before the chosen
 * slot appear dimmed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WinAddress5.Post
{
    /// <summary>
    /// Interaction logic for PageStartLabel.xaml
    /// </summary>
    public partial class PageStartLabel : Page
    {
        int lbl_col, lbl_row;
        int lbl_width;
        int lbl_height;
        double lbl_intent_x, lbl_intent_y;
        double lbl_dis_horizontal;
        double lbl_dis_vertical;
        int maxLabel;

        public PageStartLabel()
        {
            InitializeComponent();

            lbl_col = Properties.Settings.Default.lbl_col;
            lbl_row = Properties.Settings.Default.lbl_row;
            lbl_width = Properties.Settings.Default.lbl_width;
            lbl_height = Properties.Settings.Default.lbl_height;
            lbl_intent_x = Properties.Settings.Default.lbl_intent_x;
            lbl_intent_y = Properties.Settings.Default.lbl_intent_y;
            lbl_dis_horizontal = Properties.Settings.Default.lbl_dis_horizontal;
            lbl_dis_vertical = Properties.Settings.Default.lbl_dis_vertical;

            // Slots are numbered row by row, so 3 columns and 8 rows give 24 slots. A stored index
            // of 24 or more is past the sheet and falls back to the first slot.
            maxLabel = lbl_col * lbl_row;
            if (App.usedLabel+1 > maxLabel)
            {
                App.usedLabel = 0;
            }
            nudText.Text = (App.usedLabel + 1).ToString();

            EtiketDose();
            Captions();
        }

        private void EtiketDose()
        {
            // EtiketDose runs again after every change, so the old cells must be removed first or
            // new ones would pile up on top of them.
            cnvPage.Children.Clear();
            // Each column adds its width plus one gap, and there are two outer margins. One gap is
            // taken off because only col-1 gaps lie between cells: 3 columns of 70 with gap 2 and
            // margin 5 give 3×72+10−2 = 224.
            brdLabelPage.Width = lbl_col * (lbl_width + lbl_intent_x) + lbl_dis_horizontal * 2 - lbl_intent_x;
            brdLabelPage.Height = lbl_row * (lbl_height + lbl_intent_y) + lbl_dis_vertical * 2 - lbl_intent_y;

            int tag = 0;
            int usedLbs = App.usedLabel;
            for (int row = 0; row < lbl_row; row++)
            {
                for (int col = 0; col < lbl_col; col++)
                {
                    double top = row * (lbl_height + lbl_intent_y) + lbl_dis_vertical;
                    double left = col * (lbl_width + lbl_intent_x) + lbl_dis_horizontal;
                    // The tag is the slot index in row-major order; with 3 columns, row 1 column 2
                    // gets tag 5.
                    EtiketOlustur(left, top, tag, usedLbs);
                    tag++;
                }
            }
        }

        // +++++++++++++++++++++++
        // Etiket Oluştur

        private void EtiketOlustur(double left, double top, int n, int uLab)
        { 
            Canvas cnv = new Canvas();
            TextBlock txt = new TextBlock();
            cnv.Width = this.lbl_width;
            cnv.Height = this.lbl_height;
            cnv.Tag = n;
            cnv.Background = new SolidColorBrush(Colors.White);
            cnv.Opacity = 1;
            txt.Foreground = new SolidColorBrush(Colors.Black);

            // Slots before the chosen start are drawn greyed, as labels already used on the sheet.
            if (n < uLab)
            {
                cnv.Opacity = .8;
                txt.Foreground = new SolidColorBrush(Colors.Gray);
            }

            cnv.MouseLeftButtonUp += Cnv_MouseUp;
            txt.Text = (n + 1).ToString();
            // The number is placed near the centre; lbl_width / 2 is integer division.
            Canvas.SetLeft(txt, lbl_width / 2 - 10);
            Canvas.SetTop(txt, lbl_height / 2 - 10);
            cnv.Children.Add(txt);
            cnvPage.Children.Add(cnv);
            Canvas.SetLeft(cnv, left);
            Canvas.SetTop(cnv, top);
        }

        private void Cnv_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Tag always holds the int slot index set in EtiketOlustur, so parsing its text gives
            // the clicked slot back.
            App.usedLabel = int.Parse((sender as Canvas).Tag.ToString());
            nudText.Text = (App.usedLabel + 1).ToString();
            EtiketDose();
        }

        private void Captions()
        {
            lblSelectLabel.Text = Languages.Resource.select_label;
            gbLabel.Header = Languages.Resource.label;
            label_exp.Text = Languages.Resource.sel_label_exp;
        }

        private void nudBtnUP_Click(object sender, RoutedEventArgs e)
        {
            int x = int.Parse(nudText.Text);
            x++;
            // The up button clamps at the last slot and the down button at 1; the stored index is
            // always the shown number minus one.
            if (x > maxLabel)
            {
                x = maxLabel;
            }
            nudText.Text = x.ToString();
            App.usedLabel = x - 1;
            EtiketDose();
        }

        private void nudBtnDown_Click(object sender, RoutedEventArgs e)
        {
            int x = int.Parse(nudText.Text);
            x--;
            if (x < 1)
            {
                x = 1;
            }
            nudText.Text = x.ToString();
            App.usedLabel = x - 1;
            EtiketDose();
        }              
    }
}
