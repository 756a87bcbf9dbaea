/*
 * Holds the page for letter layout settings: it reads the size, text offsets, font and colour from
 * the application settings into fields, shows them in text boxes, and sizes a preview border and a
 * text block to match. Edits come in two ways: typing in the boxes, which is checked on each key
 * and applied on losing focus, or dragging the preview text on the canvas, which writes the new
 * offsets back into the boxes. In both cases the text block keeps equal margins on both sides, so
 * its size is the letter size minus twice the offset. SaveSetting copies the fields back into the
 * settings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace WinAddress5.Post
{
    public partial class PageLetter : System.Windows.Controls.Page
    {
        /// <summary>
        /// Working copies of the settings; edits change only these until SaveSetting copies them
        /// back.
        /// </summary>
        private System.Drawing.Font letter_font;
        private System.Drawing.Color letter_fontcolor;
        private int letter_width;
        private int letter_height;
        private int letter_text_left;
        private int letter_text_top;
        /// <summary>
        /// Decimal separator of the current culture, set in the constructor and used by
        /// txtDouble_KeyUp.
        /// </summary>
        private string ayrac;
        /// <summary>
        /// The text block being dragged; it is non-null only between a captured mouse-down and the
        /// mouse-up.
        /// </summary>
        private TextBlock draggedImage;
        /// <summary>
        /// Last pointer position in canvas coordinates, so each move applies only the change since
        /// the previous move.
        /// </summary>
        private Point mousePosition;

        public PageLetter()
        {
            // SetLabel and Captions write to named controls, so they must run after
            // InitializeComponent.
            InitializeComponent();

            SetLabel();

            Captions();

            // Formatting 1.1 in the current culture gives "1" plus the separator plus "1", so the
            // character at index 1 is the separator, such as "." or ",".
            double d = 1.1;
            ayrac = d.ToString().Substring(1, 1);

            MetinYaz();
        }
        private void MetinYaz()
        {
            imgText.Text = "_____ _______,\n";

            // Fills the preview with 500 random pieces after a fixed first line; five of the eight
            // choices are underscores, two are spaces and one is a line break, so the text looks
            // like lines of words.
            var rand = new Random();
            string[] chars = new string[] { "_", "_", "_", "__", "_", " ", " ", "\n" };

            for (int i = 0; i < 500 ; i++)
            {
                imgText.Text += chars[rand.Next(0, chars.Length)];
            }
        }
        private void Captions()
        {
            lblProperties.Text = Languages.Resource.properties;

            lblLetter.Text = Languages.Resource.letter;
            lblWidth.Text = Languages.Resource.width;
            lblHeight.Text = Languages.Resource.height;
            lblText.Text = Languages.Resource.text;
            lblLeft.Text = Languages.Resource.left;
            lblTop.Text = Languages.Resource.top;
            lblFont.Text = Languages.Resource.font;
            gbLetter.Header = Languages.Resource.letter;
        }
        /// <summary>
        /// Loads the settings into the fields and lays out the preview; for example a width of 400
        /// and a left offset of 20 gives a text block 360 wide.
        /// </summary>
        private void SetLabel()
        {
            letter_font = Properties.Settings.Default.letter_font;
            letter_fontcolor = Properties.Settings.Default.letter_fontcolor;

            letter_width = Properties.Settings.Default.letter_width;
            letter_height = Properties.Settings.Default.letter_height;
            letter_text_left = Properties.Settings.Default.letter_text_left;
            letter_text_top = Properties.Settings.Default.letter_text_top;

            txtFont.Text = letter_font.ToString();
            txtFont.ToolTip = txtFont.Text;

            txtWidth.Text = letter_width.ToString();
            txtHeight.Text = letter_height.ToString();
            txtLeft.Text = letter_text_left.ToString();
            txtTop.Text = letter_text_top.ToString();

            brdLabel.Width = letter_width;
            brdLabel.Height = letter_height;
            Canvas.SetLeft(imgText, letter_text_left);
            Canvas.SetTop(imgText, letter_text_top);

            brdLabelPage.Width = letter_width;
            brdLabelPage.Height = letter_height;
            imgText.Width = letter_width - (2 * letter_text_left);
            imgText.Height = letter_height - (2 * letter_text_top);
        }
        /// <summary>
        /// Copies the working fields into Settings.Default so later reads of the settings see the
        /// edits.
        /// </summary>
        public void SaveSetting()
        {
   
            Properties.Settings.Default.letter_width = letter_width;
            Properties.Settings.Default.letter_height = letter_height;
            Properties.Settings.Default.letter_text_left = letter_text_left;
            Properties.Settings.Default.letter_text_top = letter_text_top;

            Properties.Settings.Default.letter_font = letter_font;
            Properties.Settings.Default.letter_fontcolor = letter_fontcolor;
        }
        /// <summary>
        /// Clamps only the top and left boxes, using the width and height already applied; for a
        /// height of 100 the top is capped at 88.
        /// </summary>
        private void BoyutDuzenle()
        {
            // An empty or non-numeric top or left box takes back the value it last applied.
            if (!IsNumeric(txtTop.Text)) txtTop.Text = letter_text_top.ToString();
            if (!IsNumeric(txtLeft.Text)) txtLeft.Text = letter_text_left.ToString();

            if (int.Parse(txtTop.Text) < 0)
                txtTop.Text = "0";

            if (int.Parse(txtTop.Text) > letter_height - 12)
                txtTop.Text = (letter_height-12).ToString();


            if (int.Parse(txtLeft.Text) < 0)
                txtLeft.Text = "0";

            // With a width of 200 the left offset is capped at 168.
            if (int.Parse(txtLeft.Text) > letter_width - 32)
                txtLeft.Text = (letter_width - 32).ToString();

        }

        #region public static bool IsNumeric(string s)
        public static bool IsNumeric(string s)
        {
            int result;
            //数値かどうかを調べる。数値でなくても例外は発生しない。
            return int.TryParse(s, System.Globalization.NumberStyles.None, null, out result);
        }
        public static bool IsDouble(string s)
        {
            double result;
            //数値かどうかを調べる。数値でなくても例外は発生しない。
            return double.TryParse(s, out result);
        }
        #endregion

        /// <summary>
        /// The clicked text block's Tag holds the name of the Grid it toggles, and its text
        /// switches between "-" when expanded and "+" when collapsed.
        /// </summary>
        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock tbl = (TextBlock)sender;
            Grid grd = (Grid)this.FindName(tbl.Tag.ToString());

            if (tbl.Text.Equals("-"))
            {
                grd.Visibility = Visibility.Collapsed;
                tbl.Text = "+";
            }
            else
            {
                grd.Visibility = Visibility.Visible;
                tbl.Text = "-";
            }
        }
        private void txt_LostFocus(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.TextBox txt = (System.Windows.Controls.TextBox)sender;

            // An empty box is left as it is and changes nothing, so the last applied value stays
            // in force.
            if (txt.Text != "")
            {
                // Runs before the switch so that top and left are already clamped when they are
                // parsed.
                BoyutDuzenle();

                switch (txt.Name)
                {
                    case "txtWidth":
                        // Width and height are not clamped, so any digit string that fits in an
                        // int is taken.
                        letter_width = int.Parse(txt.Text);
                        brdLabel.Width = letter_width;
                        break;
                    case "txtHeight":
                        letter_height = int.Parse(txt.Text);
                        brdLabel.Height = letter_height;
                        break;
                    case "txtLeft":
                        letter_text_left = int.Parse(txt.Text);
                        Canvas.SetLeft(imgText, double.Parse(txt.Text));
                        break;
                    case "txtTop":
                        letter_text_top = int.Parse(txt.Text);
                        Canvas.SetTop(imgText, double.Parse(txt.Text));
                        break;
                }
                brdLabelPage.Width = letter_width;
                brdLabelPage.Height = letter_height;
                // The text area shrinks to nothing, not below, when the offsets pass half the size.
                imgText.Width = Math.Max(0, letter_width - (2 * letter_text_left));
                imgText.Height = Math.Max(0, letter_height - (2 * letter_text_top));
            }
        }
        private void txt_KeyUp(object sender, KeyEventArgs e)
        {
            System.Windows.Controls.TextBox txt = (System.Windows.Controls.TextBox)sender;

            // Each key release removes every non-digit character, then moves the caret to the end;
            // for example "12a3" becomes "123".
            if (txt.Text != "" && !IsNumeric(txt.Text))
            {
                System.Windows.Forms.MessageBox.Show("You must enter a numeric value");

                string s = txt.Text;

                txt.Text = "";

                for (int i = 0; i < s.Length; i++)
                {
                    string c = s.Substring(i, 1);
                    if (IsNumeric(c))
                        txt.Text += c;
                }
                txt.SelectionStart = txt.Text.Length;
                txt.SelectionLength = 0;
            }
        }
        private void btnFont_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FontDialog dialog = new System.Windows.Forms.FontDialog();

            dialog.ShowColor = true;
            dialog.Font = letter_font;
            dialog.Color = letter_fontcolor;

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                letter_font = dialog.Font;
                letter_fontcolor = dialog.Color;
                txtFont.Text = letter_font.ToString();
                txtFont.ToolTip = txtFont.Text;
            }
            dialog.Dispose();
        }
        private void txtDouble_KeyUp(object sender, KeyEventArgs e)
        {
            System.Windows.Controls.TextBox txt = (System.Windows.Controls.TextBox)sender;

            // Only the last character is dropped, as the most recently typed one is taken to be
            // the one that made the text invalid.
            if (txt.Text != "" && !IsDouble(txt.Text))
            {
                System.Windows.Forms.MessageBox.Show("You must enter a numeric value");
                txt.Text = txt.Text.Substring(0,txt.Text.Length-1);
                txt.SelectionStart = txt.Text.Length;
                txt.SelectionLength = 0;
            }

            // A typed "." becomes the culture separator, so the text keeps parsing with
            // double.TryParse in the current culture.
            if (txt.Text.IndexOf(".") != -1)
            {
                txt.Text = txt.Text.Replace(".", ayrac);
                txt.SelectionStart = txt.Text.Length;
            }
        }

        private void canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        { 
            TextBlock element = e.Source as TextBlock;

            // Capture keeps move and up events coming to the canvas even when the pointer leaves
            // it; if capture fails, no drag starts.
            if (element != null && cnvLabel.CaptureMouse())
            {
                cnvLabel.Cursor = Cursors.SizeAll;
                mousePosition = e.GetPosition(cnvLabel);
                draggedImage = element;
                Panel.SetZIndex(draggedImage, 1);
            }
        }
        /// <summary>
        /// Also called with null arguments from canvas_MouseMove to end a drag that goes out of
        /// bounds.
        /// </summary>
        private void canvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (draggedImage != null)
            {
                cnvLabel.Cursor = Cursors.Arrow;
                cnvLabel.ReleaseMouseCapture();
                Panel.SetZIndex(draggedImage, 0);
                draggedImage = null;
            }
        }
        private void canvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.draggedImage != null)
            {
                var currentPosition = e.GetPosition(cnvLabel);
                // The offset is measured from the last move, not from the mouse-down; for example
                // moving from (10,10) to (13,8) gives (3,-2).
                var transform = currentPosition - mousePosition;
                mousePosition = currentPosition;

                double left = Canvas.GetLeft(draggedImage) + transform.X;
                double top = Canvas.GetTop(draggedImage) + transform.Y;

                // The drag stops at the edges and at half the letter size, where the text area
                // has shrunk to nothing.
                if (left < 0 || top < 0 || left > letter_width / 2 || top > letter_height / 2)
                {
                    canvas_MouseLeftButtonUp(null, null);
                    return;
                }

                // Reads the current position again and adds the same delta, so the result matches
                // left and top as checked above.
                Canvas.SetLeft(draggedImage, Canvas.GetLeft(draggedImage) + transform.X);
                Canvas.SetTop(draggedImage, Canvas.GetTop(draggedImage) + transform.Y);

                // Only the preview text updates the fields and boxes, and its size shrinks by
                // twice the new offset, as it does in SetLabel.
                if (draggedImage.Name == "imgText")
                {
                    letter_text_left = (int)Canvas.GetLeft(draggedImage);
                    letter_text_top = (int)Canvas.GetTop(draggedImage);
                    txtLeft.Text = letter_text_left.ToString();
                    txtTop.Text = letter_text_top.ToString();
                    imgText.Width = letter_width - (2 * letter_text_left);
                    imgText.Height = letter_height - (2 * letter_text_top);
                }
            }
        }
    }
}
