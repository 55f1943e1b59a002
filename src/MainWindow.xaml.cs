/*
 * Fills the rich text editor with one long paragraph and keeps the confirm button disabled until
 * the editor's scroll bar reaches its maximum, so it turns on only after scrolling to the end.
 * Pressing the up or down button finds a scroll bar inside the editor and starts a background
 * thread that moves it by one small change every 300 ms. Each change is marshalled to the UI
 * thread, and releasing the button aborts that thread. The field scroll holds the current worker,
 * and each press aborts it before replacing it, so a new press takes over from any earlier one.
 */
using Infragistics.Controls.Editors;
using Infragistics.Windows;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace XamRichTextEditor_scroll_buttons
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Worker for the button currently held; null until the first press, then replaced on each
        /// press.
        /// </summary>
        Thread scroll;

        ManualResetEvent oSignalEvent = new ManualResetEvent(false);

        public MainWindow()
        {
            InitializeComponent();

            // Starts disabled; only ScrollBar_ValueChanged turns it on, when the scroll bar's
            // value equals its maximum.
            this.ConfirmButton.IsEnabled = false;

            Infragistics.Documents.RichText.RichTextDocument document = xrte1.Document;
            // The whole text goes into a single paragraph node, with its CR LF pairs and leading
            // spaces passed to SetText as they stand.
            Infragistics.Documents.RichText.ParagraphNode paragraph = new Infragistics.Documents.RichText.ParagraphNode();
            paragraph.SetText(
                "Lorem ipsum dolor sit amet, consectetur adipiscing elit.Sed tincidunt risus sit amet sapien suscipit, \r\n" +
                "                         ut volutpat nibh tristique.In fermentum consequat risus, non cursus felis fermentum at.\r\n" +
                "                         Etiam quis facilisis urna, vel dapibus mi.Suspendisse potenti.Vivamus finibus aliquet neque et rutrum.\r\n" +
                "                         Praesent tincidunt rutrum consectetur.Morbi sodales mi vitae metus finibus, vel fringilla elit iaculis.\r\n" +
                "                         Pellentesque dui mauris, suscipit quis purus sed, posuere fringilla ex.Duis scelerisque, \r\n" +
                "                         augue venenatis congue tempus, lacus turpis lobortis felis, nec volutpat nisi ante ac libero.\r\n" +
                "                         Aliquam vestibulum nisl sit amet nisl tincidunt placerat.\r\n" +
                "                         Nulla facilisi.Integer egestas non ex nec porttitor.Class aptent taciti sociosqu ad litora torquent per conubia nostra, \r\n" +
                "                         per inceptos himenaeos.In imperdiet viverra lacus, nec feugiat arcu tincidunt vel.Vestibulum convallis, \r\n" +
                "                         nulla eget vehicula semper, nunc ante viverra felis, at dignissim augue mi in tortor.Nullam ac posuere risus, \r\n" +
                "                         vel faucibus justo.In aliquet elit massa, blandit iaculis tortor faucibus sit amet.\r\n" +
                "                         Ut eu nulla a nisl rhoncus malesuada.Praesent hendrerit vulputate ex, id lobortis dui.Sed id mauris auctor, \r\n" +
                "                         fermentum velit non, imperdiet mi.Nunc pulvinar, orci at porttitor aliquet, massa ligula dictum turpis, \r\n" +
                "                         eu convallis nisl odio ac orci.Nullam ac leo sed mi gravida egestas.Nam tortor risus, posuere quis scelerisque sit amet,\r\n" +
                "                         tincidunt nec mauris.Nunc sagittis tortor ut libero mattis tempor.Proin pretium sagittis neque, \r\n" +
                "                         ac ornare nibh lacinia id.Curabitur ultrices pretium eleifend.Aenean condimentum tellus eu dolor egestas, \r\n" +
                "                         ut viverra ligula rhoncus.Integer nisl turpis, ultrices non pellentesque sit amet, tempus vitae nunc.\r\n" +
                "                         Sed sed massa sapien.Aliquam facilisis odio eu mauris gravida, non commodo augue iaculis.\r\n" +
                "                         Morbi in massa felis.In a lorem porta, imperdiet elit quis, gravida augue.Nulla commodo diam ac ipsum viverra, \r\n" +
                "                         in pulvinar elit eleifend.Pellentesque eget finibus sapien.Donec nunc massa, pharetra id tempus eget, \r\n" +
                "                         pharetra at dolor.Vestibulum ante ipsum primis in faucibus orci luctus et ultrices posuere cubilia curae; \r\n" +
                "                         Class aptent taciti sociosqu ad litora torquent per conubia nostra, per inceptos himenaeos. \r\n" +
                "                         Donec eu orci orci. Nullam est nisl, dignissim ut velit in, malesuada venenatis enim.\r\n" +
                "                         Nullam tincidunt risus et vehicula consectetur. Fusce feugiat porttitor varius. Proin a molestie tortor. ");
            // Adding to the body's child nodes puts the paragraph after whatever the document
            // already holds.
            document.RootNode.Body.ChildNodes.Add(paragraph);
        }

        /// <summary>
        /// Runs on the worker thread and has no exit of its own; it stops only when the thread is
        /// aborted. Any direction other than "up" scrolls down. With SmallChange 1 the value moves
        /// about one step per 300 ms, roughly 3 per second.
        /// </summary>
        private void scrolling(ScrollBar scrollBar, string direction)
        {
            if (direction == "up")
            {
                while (true)
                {
                    // The scroll bar belongs to the UI thread, so its Value is changed through
                    // Dispatcher.Invoke, which waits for the change before the sleep starts.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        scrollBar.Value -= scrollBar.SmallChange;
                    }));

                    // This pause sets the repeat rate while the button is held.
                    Thread.Sleep(300);
                }
            }
            else
            {
                while (true)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        scrollBar.Value += scrollBar.SmallChange;
                    }));
                    Thread.Sleep(300);
                }
            }
        }

        private void DownButton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The scroll bar is looked up at press time and captured by the lambda below, so the
            // worker never searches the visual tree itself.
            ScrollBar scrollBar = Utilities.GetDescendantFromType(xrte1, typeof(System.Windows.Controls.Primitives.ScrollBar), true) as ScrollBar;

            // Stops a worker left from an earlier press before the field is overwritten.
            scroll?.Abort();
            scroll = new Thread(() =>
            {
                scrolling(scrollBar, "down");
            });
            // A background thread does not keep the process running after the window closes.
            scroll.IsBackground = true;
            (sender as UIElement).CaptureMouse();
            

            // The mouse is captured before starting, so the matching PreviewMouseUp is routed to
            // this button, even off it, and can abort the worker.
            scroll.Start();
           
        }

        private void DownButton_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the loop started by the press, then releases the capture taken there.
            scroll?.Abort();
            (sender as UIElement).ReleaseMouseCapture();
        }

        private void UpButton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Same as the down button, but the worker subtracts SmallChange.
            ScrollBar scrollBar = Utilities.GetDescendantFromType(xrte1, typeof(System.Windows.Controls.Primitives.ScrollBar), true) as ScrollBar;

            scroll?.Abort();
            scroll = new Thread(() =>
            {
                scrolling(scrollBar, "up");
            });
            scroll.IsBackground = true;
            (sender as UIElement).CaptureMouse();


            scroll.Start();

        }

        private void UpButton_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the upward loop and releases the capture.
            scroll?.Abort();
            (sender as UIElement).ReleaseMouseCapture();
        }

       

        private void Xrte1_Loaded(object sender, RoutedEventArgs e)
        {
            // Done in Loaded, when the editor's descendants exist and the scroll bar can be found.
            ScrollBar scrollBar = Utilities.GetDescendantFromType(xrte1, typeof(System.Windows.Controls.Primitives.ScrollBar), true) as ScrollBar;
            scrollBar.ValueChanged += ScrollBar_ValueChanged;
            
        }

        private void ScrollBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Tests exact equality with Maximum. Scrolling by the buttons still reaches it because
            // Value is coerced into range: at 99.5 with SmallChange 1 and Maximum 100, 100.5
            // becomes 100. Nothing sets the button back to disabled.
            if (e.NewValue == (sender as ScrollBar).Maximum)
            {
                ConfirmButton.IsEnabled = true;
            }
        }
    }
}
