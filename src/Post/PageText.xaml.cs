/*
 * Hosts the PageText page; its constructor only loads the controls defined in XAML, with no
 * further logic or state.
 */
using WinAddress5.Class;
using WinAddress5.Languages;
using WinAddress5.Properties;
using System.Windows;
using System.Windows.Controls;

namespace WinAddress5.Post
{
    /// <summary>
    /// Interaction logic for PageText.xaml
    /// </summary>
    public partial class PageText : Page
    {
        public PageText()
        {
            InitializeComponent();

        }
    }
}
