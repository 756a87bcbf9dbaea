/*
 * Provides an envelope layout editor: it loads envelope size, address and header positions, font,
 * colour and header visibility from application settings into private fields, then shows them in
 * text boxes and as two images placed on a canvas inside a border sized like the envelope. Edits
 * reach the fields through three paths: the text boxes on losing focus, dragging an image on the
 * canvas, and the font dialog and visibility check box. Each path updates both the field and the
 * on-screen preview. SaveSetting copies the fields back to Settings.Default but does not persist
 * them. The constructor fills the captions first and then the values.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using MessageBox = System.Windows.MessageBox;
using WinForms = System.Windows.Forms;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using WinAddress5.Class;
using System.Data;




namespace WinAddress5.Post
{
    public partial class PageEnvelope : System.Windows.Controls.Page
    {
        public PageEnvelope()
        {
            InitializeComponent();
            Captions();
           

            SetEnvelope();
        }


        void Captions()
        {
            lblProperties.Text = WinAddress5.Languages.Resource.properties;
            lblEnvelope.Text = WinAddress5.Languages.Resource.envelope;
            lblWidth.Text = WinAddress5.Languages.Resource.width;
            lblHeight.Text = WinAddress5.Languages.Resource.height;
            lblAddress.Text = WinAddress5.Languages.Resource.address;
            lblLeft.Text = WinAddress5.Languages.Resource.left;
            lblTop.Text = WinAddress5.Languages.Resource.top;
            lblFont.Text = WinAddress5.Languages.Resource.font;
            lblHeader.Text = WinAddress5.Languages.Resource.header;
            lblHedLeft.Text = WinAddress5.Languages.Resource.left;
            lblHedTop.Text = WinAddress5.Languages.Resource.top;
            lblVisible.Text = WinAddress5.Languages.Resource.visible;
            gbEnvelope.Header = WinAddress5.Languages.Resource.envelope;
            lblImage.Text = WinAddress5.Languages.Resource.image;
        }
        /// <summary>
        /// Reads every setting into the fields first, so the text boxes, border and image positions
        /// are all built from the same working copy that SaveSetting later writes back.
        /// </summary>
        void SetEnvelope()
        {
            env_adr_font = Properties.Settings.Default.env_adr_font;
            env_adr_fontcolor = Properties.Settings.Default.env_adr_fontcolor;
            env_width = Properties.Settings.Default.env_width;
            env_height = Properties.Settings.Default.env_height;
            env_adr_left = Properties.Settings.Default.env_adr_left;
            env_adr_top = Properties.Settings.Default.env_adr_top;
            env_hdr_left = Properties.Settings.Default.env_hdr_left;
            env_hdr_top = Properties.Settings.Default.env_hdr_top;
            env_hdr_visible = Properties.Settings.Default.env_hdr_visible;

            txtFont.Text = env_adr_font.ToString();
            txtFont.ToolTip = txtFont.Text;
            txtWidth.Text = env_width.ToString();
            txtHeight.Text = env_height.ToString();
            txtLeft.Text = env_adr_left.ToString();
            txtTop.Text = env_adr_top.ToString();
            txtHedLeft.Text = env_hdr_left.ToString();
            txtHedTop.Text = env_hdr_top.ToString();
            chkVisibility.IsChecked = env_hdr_visible;

            brdEnvelope.Width = env_width;
            brdEnvelope.Height = env_height;

            // Canvas.Left and Canvas.Top are stored as doubles here, which later code relies on
            // when it casts GetValue to double and adds image widths to these values.
            imgAdr.SetValue(Canvas.LeftProperty, (double)env_adr_left);
            imgAdr.SetValue(Canvas.TopProperty, (double)env_adr_top);
            imgHed.SetValue(Canvas.LeftProperty, (double)env_hdr_left);
            imgHed.SetValue(Canvas.TopProperty, (double)env_hdr_top);

            txtHedLeft.IsEnabled = env_hdr_visible;
            txtHedTop.IsEnabled = env_hdr_visible;

            imgHed.Visibility = env_hdr_visible ? Visibility.Visible : Visibility.Hidden;

            // Ends by loading the header image file, the same file that btnImg_Click reloads after
            // the image window reports success.
            ResimAc("header.png");
        }
        public void SaveSetting()
        {
            Properties.Settings.Default.env_adr_font = env_adr_font;
            Properties.Settings.Default.env_adr_fontcolor = env_adr_fontcolor;
            Properties.Settings.Default.env_height = env_height;
            Properties.Settings.Default.env_width = env_width;
            Properties.Settings.Default.env_adr_left = env_adr_left;
            Properties.Settings.Default.env_adr_top = env_adr_top;
            Properties.Settings.Default.env_hdr_left = env_hdr_left;
            Properties.Settings.Default.env_hdr_top = env_hdr_top;
            Properties.Settings.Default.env_hdr_visible = env_hdr_visible;
        }

        /// <summary>
        /// Loads an image from dataPath/Images; on any failure the bundled empty header image is shown
        /// instead.
        /// </summary>
        void ResimAc(string pct)
        {
            BitmapImage bi = new BitmapImage();
            try
            {
                // FileMode.Open throws when the file is absent, which sends control to the catch
                // block and the bundled image.
                using (System.IO.FileStream fileStream = new System.IO.FileStream(App.dataPath + "Images/" + pct, System.IO.FileMode.Open))
                {
                    bi.BeginInit();
                    // Decodes the picture at 200 pixels wide, with the height scaled to keep the
                    // aspect ratio.
                    bi.DecodePixelWidth = 200;
                    // OnLoad reads the whole stream during EndInit, so the bitmap stays valid
                    // after the using block closes the file and the file is not kept open.
                    bi.CacheOption = BitmapCacheOption.OnLoad;
                    bi.StreamSource = fileStream;
                    bi.EndInit();
                }
            }
            catch
            {
                bi = new BitmapImage(new Uri("/Images/headEmpty.png", UriKind.Relative));
            }

            imgHeader.Source = bi;
        }
        /// <summary>
        /// Accepts only plain digits, because NumberStyles.None forbids signs, spaces and
        /// separators: "12" passes, while "", "-5", " 12" and "3000000000" (too large for int) all
        /// fail.
        /// </summary>
        public static bool IsNumeric(string s)
        {
            int output;
            return int.TryParse(s, System.Globalization.NumberStyles.None, null, out output);
        }

        #region Header Collapsed

        /// <summary>
        /// Shared handler for the expand and collapse markers; each marker's Tag must hold the name
        /// of a Grid in this page's name scope, and its text "-" means that grid is currently open.
        /// </summary>
        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock tb = (TextBlock)sender;
            Grid control = (Grid)this.FindName(tb.Tag.ToString());
            if (tb.Text.Equals("-"))
            {
                control.Visibility = Visibility.Collapsed;
                tb.Text = "+";
            }
            else
            {
                control.Visibility = Visibility.Visible;
                tb.Text = "-";
            }
        }

        #endregion

        #region Textbox Property

        /// <summary>
        /// Runs after every key release; empty text is skipped, so clearing a box gives no message.
        /// </summary>
        private void txt_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox txt = (TextBox)sender;

            if (txt.Text != "")
                if (!IsNumeric(txt.Text))
                {
                    MessageBox.Show(WinAddress5.Languages.Resource.msg_num);

                    // Rebuilds the text from its digit characters only, e.g. "12a3" becomes "123",
                    // then puts the caret at the end so typing continues after the kept digits.
                    var value = txt.Text;
                    txt.Text = "";

                    for (int i = 0; i < value.Length; i++)
                    {
                        string chr = value.Substring(i, 1);
                        if (IsNumeric(chr))
                            txt.Text = txt.Text + chr;
                    }

                    txt.SelectionStart = txt.Text.Length;
                    txt.SelectionLength = 0;
                }
        }

        /// <summary>
        /// Values are committed only here, on focus loss; empty or non-digit text returns early and
        /// leaves the field and preview unchanged.
        /// </summary>
        private void txt_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txt = (TextBox)sender;

            if (!IsNumeric(txt.Text))
                return;

            switch (txt.Name)
            {
                case "txtWidth":
                    env_width = int.Parse(txt.Text);
                    brdEnvelope.Width = env_width;

                    // The right edges of both images (width plus Canvas.Left) give the smallest
                    // width that still holds them: with the address at left 100 and width 150
                    // (edge 250) and the header at 20 and width 120 (edge 140), a typed width of
                    // 200 is raised to 250.
                    int adrRight = (int)(imgAdr.Width + (double)imgAdr.GetValue(Canvas.LeftProperty));
                    int hedRight = (int)(imgHed.Width + (double)imgHed.GetValue(Canvas.LeftProperty));

                    int valueW = (adrRight > hedRight) ? adrRight : hedRight;

                    if (brdEnvelope.Width < valueW)
                    {
                        // When widened, the text box and env_width take the new width.
                        txtWidth.Text = valueW.ToString();
                        brdEnvelope.Width = valueW;
                        env_width = valueW;
                    }

                    break;
                case "txtHeight":
                    env_height = int.Parse(txt.Text);
                    brdEnvelope.Height = env_height;

                    // Same rule for height, using each image's Canvas.Top plus its height as its
                    // bottom edge.
                    int adrBottom = (int)(imgAdr.Height + (double)imgAdr.GetValue(Canvas.TopProperty));
                    int hedBottom = (int)(imgHed.Height + (double)imgHed.GetValue(Canvas.TopProperty));

                    int valueH = (adrBottom > hedBottom) ? adrBottom : hedBottom;

                    if (brdEnvelope.Height < valueH)
                    {
                        txtHeight.Text = valueH.ToString();
                        brdEnvelope.Height = valueH;
                        env_height = valueH;
                    }

                    break;
                case "txtLeft":
                    // Digit-only text parses the same with int.Parse and double.Parse, so the
                    // field and the image position stay equal.
                    env_adr_left = int.Parse(txt.Text);
                    imgAdr.SetValue(Canvas.LeftProperty, double.Parse(txt.Text));
                    break;
                case "txtTop":
                    env_adr_top = int.Parse(txt.Text);
                    imgAdr.SetValue(Canvas.TopProperty, double.Parse(txt.Text));
                    break;
                case "txtHedLeft":
                    env_hdr_left = int.Parse(txt.Text);
                    imgHed.SetValue(Canvas.LeftProperty, double.Parse(txt.Text));
                    break;
                case "txtHedTop":
                    env_hdr_top = int.Parse(txt.Text);
                    imgHed.SetValue(Canvas.TopProperty, double.Parse(txt.Text));
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The dialog opens preset with the current font and colour; ShowColor adds the colour
        /// choice, and on cancel nothing changes.
        /// </summary>
        private void btnFont_Click(object sender, RoutedEventArgs e)
        {
            WinForms.FontDialog font = new System.Windows.Forms.FontDialog();
            font.ShowColor = true;
            font.Font = env_adr_font;
            font.Color = env_adr_fontcolor;

            if (font.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                env_adr_font = font.Font;
                env_adr_fontcolor = font.Color;

                txtFont.Text = env_adr_font.ToString();
                txtFont.ToolTip = txtFont.Text;
            }
        }

        
        

        #endregion

        #region Controls

        /// <summary>
        /// Enables the header position boxes and shows the header image, keeping the check box,
        /// field and preview in step.
        /// </summary>
        private void chkVisibility_Checked(object sender, RoutedEventArgs e)
        {
            env_hdr_visible = true;
            txtHedLeft.IsEnabled = true;
            txtHedTop.IsEnabled = true;

            imgHed.Visibility = Visibility.Visible;
        }

        private void chkVisibility_Unchecked(object sender, RoutedEventArgs e)
        {
            env_hdr_visible = false;
            txtHedLeft.IsEnabled = false;
            txtHedTop.IsEnabled = false;

            // Hidden leaves the image and its Canvas position untouched, so checking the box again
            // shows it where it was.
            imgHed.Visibility = Visibility.Hidden;
        }

        #endregion

        #region Drag-Drop

        /// <summary>
        /// Holds the image being dragged; null means no drag is in progress, and every mouse
        /// handler checks it.
        /// </summary>
        private System.Windows.Controls.Image draggedImage;
        /// <summary>
        /// Last pointer position in canvas coordinates; each move measures its delta from here and
        /// then replaces it.
        /// </summary>
        private System.Windows.Point mousePosition;

        private void canvas_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // if an image element is being dragged, move it (this is happening at the parent level)
            if (draggedImage == null) return;
            System.Windows.Point position = e.GetPosition(this.canvas);
            // For example, a last position of (50,40) and a new one of (55,38) give a delta of
            // (5,-2).
            System.Windows.Vector delta = position - this.mousePosition;

            this.mousePosition = position;

            var left = Canvas.GetLeft(draggedImage) + delta.X;
            var top = Canvas.GetTop(draggedImage) + delta.Y;

            // The image must stay fully inside the envelope: with an envelope 600 wide and an
            // image 200 wide, left may range from 0 to 400. A move past an edge ends the drag, and
            // the image stays at its last valid spot.
            if (left < 0 ||
                    top < 0 ||
                    left > brdEnvelope.Width - draggedImage.Width ||
                    top > brdEnvelope.Height - draggedImage.Height)
            {
                // Called with nulls, which works because the release handler reads neither
                // argument.
                canvas_MouseLeftButtonUp(null, null);
                return;
            }

            Canvas.SetLeft(draggedImage, Canvas.GetLeft(draggedImage) + delta.X);
            Canvas.SetTop(draggedImage, Canvas.GetTop(draggedImage) + delta.Y);

            // Copies the new position into the matching fields and text boxes, truncated to whole
            // numbers, so the saved settings match what the user sees.
            switch (draggedImage.Name)
            {
                case "imgAdr":
                    env_adr_left = (int)Canvas.GetLeft(draggedImage);
                    env_adr_top = (int)Canvas.GetTop(draggedImage);

                    txtLeft.Text = env_adr_left.ToString();
                    txtTop.Text = env_adr_top.ToString();
                    break;

                case "imgHed":
                    env_hdr_left = (int)Canvas.GetLeft(draggedImage);
                    env_hdr_top = (int)Canvas.GetTop(draggedImage);

                    txtHedLeft.Text = env_hdr_left.ToString();
                    txtHedTop.Text = env_hdr_top.ToString();
                    break;
            }
        }
        private void canvas_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (draggedImage != null)
            {
                canvas.Cursor = System.Windows.Input.Cursors.Arrow;
                canvas.ReleaseMouseCapture();
                // Returns the image to the base layer that it was lifted from when the drag began.
                Panel.SetZIndex(draggedImage, 0);
                draggedImage = null;
            }
        }
        private void canvas_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // set the item if it's an image or subclass (this is happening at the parent level)
            System.Windows.Controls.Image image = e.Source as System.Windows.Controls.Image;

            // Capturing the mouse on the canvas keeps move and release events coming when the
            // pointer leaves the image. If capture fails, no drag starts.
            if (image != null && canvas.CaptureMouse())
            {
                canvas.Cursor = System.Windows.Input.Cursors.SizeAll;
                mousePosition = e.GetPosition(this.canvas);
                draggedImage = image;
                // Lifts the dragged image above the other image while it moves.
                Panel.SetZIndex(draggedImage, 1);
            }
        }

        #endregion

        private void btnImg_Click(object sender, RoutedEventArgs e)
        {
            WinImage win = new WinImage();
            win.ShowDialog();

            // The header is reloaded only when the image window closes with a true result;
            // cancelling keeps the current picture.
            if (win.DialogResult == true)
                ResimAc("header.png");
        }

        /// <summary>
        /// Working copy of the envelope settings, in the same units as the border's size and the
        /// canvas positions; these values are written back only by SaveSetting.
        /// </summary>
        private int env_width, env_height, env_adr_left, env_adr_top, env_hdr_left, env_hdr_top;
        private Font env_adr_font;
        private System.Drawing.Color env_adr_fontcolor;
        private bool env_hdr_visible;
    }
}
