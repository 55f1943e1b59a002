using System.Windows;

namespace XamRichTextEditor_scroll_buttons
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
   
    }
}
