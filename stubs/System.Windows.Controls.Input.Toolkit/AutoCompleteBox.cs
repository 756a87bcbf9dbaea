// Stand-in for the WPF Toolkit's AutoCompleteBox (assembly System.Windows.Controls.Input.Toolkit),
// which no package registry here serves. It is a ComboBox made editable: typed text stays in Text,
// and ItemsSource gives the suggestions that complete the text as one types.
namespace System.Windows.Controls
{
    public class AutoCompleteBox : ComboBox
    {
        public AutoCompleteBox()
        {
            IsEditable = true;
            IsTextSearchEnabled = true;
        }
    }
}
