/*
 * Builds an on-screen preview of a sheet of address labels from saved settings and lets the user
 * edit those settings through text boxes, a font dialog and by dragging the address image.
 * SetLabel copies Settings.Default into the page's fields and controls, EtiketDose then redraws
 * the sheet as a grid of label copies, and SaveSetting writes the fields back. Edits reach the
 * fields in two ways: txt_LostFocus clamps the address position with BoyutDuzenle before storing
 * the value, and the drag handlers on cnvLabel move the image directly. Both paths end by calling
 * EtiketDose so the copies follow the first label. The key-up handlers trim typed text to what the
 * parsers here accept.
 */
using WinAddress5.Languages;
using WinAddress5.Properties;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Drawing.Printing;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace WinAddress5.Post
{
    /// <summary>
    /// Interaction logic for PageLabel.xaml
    /// </summary>
    public partial class PageLabel : Page
    {
        #region etiket genel değişkenleri

        /// <summary>
        /// Working copy of the label layout. SetLabel fills it from Settings.Default, the text-box
        /// and drag handlers change it, EtiketDose and EtiketOlustur read it, and SaveSetting
        /// writes it back. Size, address position, rows and columns are ints; distances and intents
        /// are doubles.
        /// </summary>
        System.Drawing.Font lbl_adr_font;
        System.Drawing.Color lbl_adr_fontcolor;
        int lbl_width;
        int lbl_height;
        int lbl_adr_left;
        int lbl_adr_top;
        double lbl_dis_horizontal;
        double lbl_dis_vertical;
        double lbl_intent_x;
        double lbl_intent_y;
        int lbl_col;
        int lbl_row;

        #endregion
        /// <summary>
        /// Decimal separator of the current culture, taken in the constructor from how 1.1 is
        /// formatted; txtDouble_KeyUp swaps a typed '.' for it.
        /// </summary>
        string ayrac;
        public PageLabel()
        {
            InitializeComponent();
            // SetLabel must run before EtiketDose, which lays out the grid from the fields
            // SetLabel fills.
            SetLabel();
            EtiketDose();
            Captions();
            double vir = 1.1;
            // Character at index 1 of the formatted 1.1, such as ',' where the culture writes
            // "1,1", or '.' for "1.1".
            ayrac = vir.ToString().Substring(1, 1);
        }

        #region create page and label size settings

        /// <summary>
        /// create page size
        /// </summary>
        private void EtiketDose()
        {
            // An exception while rebuilding the preview, such as a negative sheet size, is shown,
            // and the sheet stays partly drawn.
            try
            {

            // Önce canvasın içeriği temizle
            cnvPage.Children.Clear();

            // Brd_etiket 'i tekrar canvasa ekle
            cnvPage.Children.Add(brdLabel);

            // Burdaki kod Brd_etiket_liste 'in her zaman Brd_etiket ten büyük olmasını garantiliyor..................
            brdLabelPage.Width = (lbl_col * (lbl_width + lbl_intent_x)) + lbl_dis_horizontal;
            // Height follows the same rule as width; for example 3 columns of width 100 with
            // intent_x 10 and dis_horizontal 20 give 3 * 110 + 20 = 350. With zero rows or columns
            // the sheet is only as large as the distance.
            brdLabelPage.Height = (lbl_row * (lbl_height + lbl_intent_y)) + lbl_dis_vertical;

            // Places one copy per grid cell. The cell at row 0, column 0 is skipped because
            // brdLabel, re-added above and placed by SetLabel at the distance offsets, already
            // stands there.
            for (int i = 0; i < lbl_row; i++)
            {
                for (int j = 0; j < lbl_col; j++)
                {
                    if (!(i + j == 0))
                    {
                        double top, left;

                        // Cell origins step by label size plus intent; for example row 2 with
                        // height 50, intent_y 5 and dis_vertical 10 starts at 2 * 55 + 10 = 120.
                        top = (i * (lbl_height + lbl_intent_y)) + lbl_dis_vertical;
                        left = (j * (lbl_width + lbl_intent_x)) + lbl_dis_horizontal;

                        EtiketOlustur(left, top);
                    }

                }
            }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.app_name);
            }

        }

        /// <summary>
        /// create label size
        /// </summary>
        private void EtiketOlustur(double left, double top)
        {
            // Each copy is a white canvas the size of the label, holding a new Image that shows
            // imgAdr's current source at the address offsets. The copies therefore mirror the
            // first label as it is at the time of the call, and EtiketDose rebuilds them after
            // each change.
            Canvas etiket = new Canvas();
            Image adrImage = new Image();
            etiket.Width = lbl_width;
            etiket.Height = lbl_height;
            etiket.Background = new SolidColorBrush(Colors.White);
            adrImage.Source = imgAdr.Source;
            Canvas.SetLeft(adrImage,lbl_adr_left);
            Canvas.SetTop(adrImage, lbl_adr_top);
            etiket.Children.Add(adrImage);
            cnvPage.Children.Add(etiket);

            Canvas.SetLeft(etiket, left);
            Canvas.SetTop(etiket, top);
        }

        /// <summary>
        /// set label and item setting
        /// </summary>
        private void SetLabel()
        {
            // Every saved value goes into the fields first; the text boxes, brdLabel and imgAdr
            // below are then set from those fields, so controls and fields start in agreement.
            lbl_adr_font = Settings.Default.lbl_adr_font;
            lbl_adr_fontcolor = Settings.Default.lbl_adr_fontcolor;
            lbl_width = Settings.Default.lbl_width;
            lbl_height = Settings.Default.lbl_height;
            lbl_adr_left = Settings.Default.lbl_adr_left;
            lbl_adr_top = Settings.Default.lbl_adr_top;
            lbl_dis_horizontal = Settings.Default.lbl_dis_horizontal;
            lbl_dis_vertical = Settings.Default.lbl_dis_vertical;
            lbl_intent_x = Settings.Default.lbl_intent_x;
            lbl_intent_y = Settings.Default.lbl_intent_y;
            lbl_col = Settings.Default.lbl_col;
            lbl_row = Settings.Default.lbl_row;

            txtFont.Text = lbl_adr_font.ToString();
            txtFont.ToolTip = txtFont.Text;
            txtWidth.Text = lbl_width.ToString();
            txtHeight.Text = lbl_height.ToString();
            txtLeft.Text = lbl_adr_left.ToString();
            txtTop.Text = lbl_adr_top.ToString();
            txtDisHorizontal.Text = lbl_dis_horizontal.ToString();
            txtDisVertical.Text = lbl_dis_vertical.ToString();
            txtIndentX.Text = lbl_intent_x.ToString();
            txtIndentY.Text = lbl_intent_y.ToString();
            txtCols.Text = lbl_col.ToString();
            txtRows.Text = lbl_row.ToString();

            brdLabel.Width = lbl_width;
            brdLabel.Height = lbl_height;

            // imgAdr takes the address offsets and brdLabel the distance offsets, the same values
            // EtiketDose uses for the copies.
            Canvas.SetLeft(imgAdr, lbl_adr_left);
            Canvas.SetTop(imgAdr, lbl_adr_top);

            Canvas.SetLeft(brdLabel, lbl_dis_horizontal);
            Canvas.SetTop(brdLabel, lbl_dis_vertical);

        }

        /// <summary>
        /// save label and item settings
        /// </summary>
        public void SaveSetting()
        {
            // Assigns the fields back to Settings.Default, the reverse of the first block of
            // SetLabel; no call to Save is made here.
            Settings.Default.lbl_adr_font = lbl_adr_font;
            Settings.Default.lbl_adr_fontcolor = lbl_adr_fontcolor;
            Settings.Default.lbl_height = lbl_height;
            Settings.Default.lbl_width = lbl_width;
            Settings.Default.lbl_adr_left = lbl_adr_left;
            Settings.Default.lbl_adr_top = lbl_adr_top;
            Settings.Default.lbl_dis_horizontal = lbl_dis_horizontal;
            Settings.Default.lbl_dis_vertical = lbl_dis_vertical;
            Settings.Default.lbl_intent_x = lbl_intent_x;
            Settings.Default.lbl_intent_y = lbl_intent_y;
            Settings.Default.lbl_col = lbl_col;
            Settings.Default.lbl_row = lbl_row;
        }

        #endregion

        #region actions large

        /// <summary>
        /// keep the address top and left values inside the label
        /// </summary>
        private void BoyutDuzenle()
        {
            // An empty or non-numeric top or left box takes back the value it last applied.
            if (!IsNumeric(txtTop.Text)) txtTop.Text = lbl_adr_top.ToString();
            if (!IsNumeric(txtLeft.Text)) txtLeft.Text = lbl_adr_left.ToString();
            // int.Parse is reached only after both boxes hold digits-only text, which the
            // IsNumeric checks above ensure.
            if (int.Parse(txtTop.Text)< 0)
            {
                txtTop.Text = "0";
            }
            // The address image stays fully inside the label. If the label is smaller than the
            // image, the upper bound goes negative and overrides the zero clamp.
            if (int.Parse(txtTop.Text) > lbl_height - (int)imgAdr.Height)
            {
                // For example, with lbl_height 100 and an image 40 high, a top of 80 becomes 60.
                txtTop.Text = (lbl_height - (int)imgAdr.Height).ToString();
            }


            if (int.Parse(txtLeft.Text) < 0)
            {
                txtLeft.Text = "0";
            }
            // Same bounds across: 0 up to lbl_width minus the image width, truncated to int.
            if (int.Parse(txtLeft.Text) > lbl_width - (int)imgAdr.Width)
            {
                txtLeft.Text = (lbl_width - (int)imgAdr.Width).ToString();
            }

            // The clamped values are applied to the address too, so the box, the field and the
            // picture agree.
            lbl_adr_top = int.Parse(txtTop.Text);
            lbl_adr_left = int.Parse(txtLeft.Text);
            Canvas.SetTop(imgAdr, lbl_adr_top);
            Canvas.SetLeft(imgAdr, lbl_adr_left);
        }

        #endregion

        #region labeling captions

        /// <summary>
        /// captions set in language
        /// </summary>
        private void Captions()
        {
            // Each caption text comes from Resource; gbLabel's header reuses the label string.
            lblProperties.Text = Resource.properties;
            lblLabel.Text = Resource.label;
            lblWidth.Text = Resource.width;
            lblCols.Text= Resource.columns;
            lblRows.Text = Resource.rows;
            lblHeight.Text = Resource.height;
            lblAddress.Text =Resource.address;
            lblLeft.Text = Resource.left;
            lblTop.Text = Resource.top;
            lblFont.Text = Resource.font;
            lblDistance.Text = Resource.distance;
            lblDisHorizontal.Text = Resource.horizontal;
            lblDisVertical.Text = Resource.vertical;
            lblIndent.Text = Resource.indent;
            gbLabel.Header = Resource.label;
        }

        #endregion

        #region save settings and label

        public static bool IsNumeric(string s)
        {
            int val;
            // NumberStyles.None accepts only digits, so a sign, a space, a separator or an empty
            // string fails; "12" passes while "-5" and "1.5" do not. Values beyond Int32's range
            // fail too.
            return Int32.TryParse(s, System.Globalization.NumberStyles.None, null, out val);
        }

        public static bool IsDouble(string s)
        {
            double val;
            // Uses the default float styles and the current culture, so the decimal separator must
            // be that culture's.
            return Double.TryParse(s, out val);
        }

        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock tb = (TextBlock)sender;
            // Tag holds the name of the Grid to toggle, and the TextBlock's own text records the
            // state: '-' while the grid is shown, '+' while it is collapsed.
            Grid grd = (Grid)FindName(tb.Tag.ToString());

           
            if (tb.Text.Equals("-"))
            {
                grd.Visibility = Visibility.Collapsed;
                tb.Text = "+";
            }
            else
            {
                grd.Visibility = Visibility.Visible;
                tb.Text = "-";
            }


        }
        private void txt_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // An empty box changes nothing; the field keeps its last value.
            if (txt.Text != "")
            {
                // Runs for any box before the switch, so the address top and left are clamped
                // against the width and height held before this box's value is stored.
                BoyutDuzenle();
                switch (txt.Name)
                {
                    case "txtWidth":
                        // Width, height, rows and columns are stored as ints; distances and
                        // intents as doubles in the current culture.
                        lbl_width = int.Parse(txt.Text);
                        brdLabel.Width = lbl_width;
                        break;
                    case "txtHeight":
                        lbl_height = int.Parse(txt.Text);
                        brdLabel.Height = lbl_height;
                        break;

                    case "txtLeft":
                        // BoyutDuzenle has already clamped and stored this value; it is stored and
                        // applied again here.
                        lbl_adr_left = int.Parse(txt.Text);
                        Canvas.SetLeft(imgAdr, double.Parse(txt.Text));
                        break;
                    case "txtTop":
                        lbl_adr_top = int.Parse(txt.Text);
                        Canvas.SetTop(imgAdr, double.Parse(txt.Text));
                        break;
                    case "txtDisHorizontal":
                        lbl_dis_horizontal = double.Parse(txt.Text);
                        Canvas.SetLeft(brdLabel, double.Parse(txt.Text));
                        break;
                    case "txtDisVertical":
                        lbl_dis_vertical = double.Parse(txt.Text);
                        Canvas.SetTop(brdLabel, double.Parse(txt.Text));
                        break;
                    case "txtIndentX":
                        // Intents and counts change only the grid spacing, which EtiketDose below
                        // picks up.
                        lbl_intent_x = double.Parse(txt.Text);
                        break;
                    case "txtIndentY":
                        lbl_intent_y = double.Parse(txt.Text);
                        break;
                    case "txtRows":
                        lbl_row = int.Parse(txt.Text);
                        break;
                    case "txtCols":
                        lbl_col = int.Parse(txt.Text);
                        break;
                }
                // Redraws the sheet so every copy reflects the new value.
                EtiketDose();
            }
        }

        private void txt_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // After a non-numeric entry, only the characters that parse as single digits are kept.
            // For example, "1a2" becomes "12", and a '-' sign is dropped, so no size or count goes
            // negative.
            if (txt.Text != "" && !IsNumeric(txt.Text))
            {
                System.Windows.Forms.MessageBox.Show("You must enter a numeric value");
                string val = txt.Text;
                txt.Text = "";
                for (int i = 0; i < val.Length; i++)
                {
                    string s = val.Substring(i, 1);
                    if (IsNumeric(s))
                    {
                        txt.Text = txt.Text + s;
                    }
                }
                // Puts the caret after the kept digits so typing continues at the end.
                txt.SelectionStart = txt.Text.Length;
                txt.SelectionLength = 0;
            }
        }

        /// <summary>
        /// select text font
        /// </summary>
        private void btnFont_Click(object sender, RoutedEventArgs e)
        {

            System.Windows.Forms.FontDialog fontDialog1 = new System.Windows.Forms.FontDialog();
            // The dialog opens on the current font and colour; ShowColor adds the colour picker.
            fontDialog1.ShowColor = true;
            fontDialog1.Font = lbl_adr_font;
            fontDialog1.Color = lbl_adr_fontcolor;

            // Show the dialog.
            System.Windows.Forms.DialogResult result = fontDialog1.ShowDialog();

            // See if OK was pressed.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // Get the selected font.
                lbl_adr_font = fontDialog1.Font;
                // Font and colour change only on OK and reach Settings.Default through
                // SaveSetting; the box shows the font's text.
                lbl_adr_fontcolor = fontDialog1.Color;
                txtFont.Text = lbl_adr_font.ToString();
                txtFont.ToolTip = txtFont.Text;

            }
        }

        #region double value control


        private void txtDouble_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // An entry that fails IsDouble loses only its last character on this key-up, for
            // example "12x" becomes "12".
            if (txt.Text != "" && !IsDouble(txt.Text))
            {
                System.Windows.Forms.MessageBox.Show("You must enter a numeric value");
                txt.Text = txt.Text.Substring(0, txt.Text.Length - 1);

                txt.SelectionStart = txt.Text.Length;
                txt.SelectionLength = 0;
            }

            // A typed '.' is replaced by the culture's decimal separator.
            if (txt.Text.IndexOf(".") != -1)
            {
                // Where the separator is already '.', Replace changes nothing, but the caret still
                // moves to the end.
                txt.Text = txt.Text.Replace(".", ayrac);
                txt.SelectionStart = txt.Text.Length;
            }
    
                
        }

        #endregion

        #endregion


        #region drag and drop

        /// <summary>
        /// Non-null only from a mouse down on an Image that took the capture until its release;
        /// MouseMove ignores events while it is null.
        /// </summary>
        Image draggedImage = null;
        /// <summary>
        /// Last pointer position relative to cnvLabel, replaced on every move so each step applies
        /// only the delta since the previous event.
        /// </summary>
        Point mousePosition;

        private void canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image image = e.Source as Image;
            // Only an Image can be dragged, and only when cnvLabel takes the mouse capture, so
            // moves keep arriving after the pointer leaves it.
            if (image != null && cnvLabel.CaptureMouse())
            {
                cnvLabel.Cursor = Cursors.SizeAll;
                mousePosition = e.GetPosition(cnvLabel);
                draggedImage = image;
                // Z-index 1 lifts the image over its siblings while dragging; MouseLeftButtonUp
                // sets it back to 0.
                Panel.SetZIndex(draggedImage, 1);
            }
        }

        private void canvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (draggedImage != null)
            {
                cnvLabel.Cursor = Cursors.Arrow;
                cnvLabel.ReleaseMouseCapture();
                Panel.SetZIndex(draggedImage, 0);
                draggedImage = null;
                // Rebuilds the sheet so the copies show the address at its dropped position.
                EtiketDose();

            }
        }

        private void canvas_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (draggedImage == null)
            {
                return;
            }

            Point position = e.GetPosition(cnvLabel);
            Vector vector = position - mousePosition;
            mousePosition = position;

            // Proposed position after this step. A step that would put an edge outside the label
            // ends the drag instead of clamping, so the image stays where it was; for example left
            // 3 with a move of -5 gives -2, and the drag stops at 3.
            double left = Canvas.GetLeft(draggedImage) + vector.X;
            double top = Canvas.GetTop(draggedImage) + vector.Y;

            // Bounds come from brdLabel's size. On failure MouseLeftButtonUp is called with nulls,
            // which it does not read, so capture is released and the sheet rebuilt.
            if (left < 0 || top < 0 || left > brdLabel.Width - draggedImage.Width || top > brdLabel.Height - draggedImage.Height)
            {
                // stop the drag if the image would leave the confines of the label
                canvas_MouseLeftButtonUp(null, null);
                return;
            }


            Canvas.SetLeft(draggedImage, Canvas.GetLeft(draggedImage) + vector.X);
            Canvas.SetTop(draggedImage, Canvas.GetTop(draggedImage) + vector.Y);


            // Only the address image updates the fields and boxes. The casts truncate, so a left
            // of 12.7 is stored and shown as 12.
            if (draggedImage.Name == "imgAdr")
            {
                lbl_adr_left = (int)Canvas.GetLeft(draggedImage);
                lbl_adr_top = (int)Canvas.GetTop(draggedImage);

                txtLeft.Text = lbl_adr_left.ToString();
                txtTop.Text = lbl_adr_top.ToString();
            }


        }


        #endregion

    }
}
