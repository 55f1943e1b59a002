// Stand-in for Infragistics' WPF XamRichTextEditor, which no registry here serves: it shows its document's text, wrapped
// to its width, beside a vertical scroll bar that scrolls it; no editing and no formatting.
using Infragistics.Documents.RichText;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Editors")]

namespace Infragistics.Controls.Editors
{
    /// <summary>
    /// Shows the body's paragraphs as one wrapped TextBlock, joined by newlines and rebuilt
    /// whenever paragraphs are added or removed, and scrolls by shifting that block up inside a
    /// clipped canvas; the real editor instead lays out its own editable rich content.
    /// </summary>
    public class XamRichTextEditor : UserControl
    {
        Canvas page = new Canvas { Background = Brushes.White, ClipToBounds = true };

        TextBlock text = new TextBlock { TextWrapping = TextWrapping.Wrap };

        // The only ScrollBar in the editor's visual tree: its Value is how far the text is scrolled, in pixels.
        ScrollBar scrollBar = new ScrollBar { Orientation = Orientation.Vertical };

        public XamRichTextEditor()
        {
            this.Document.RootNode.Body.ChildNodes.CollectionChanged += ChildNodes_CollectionChanged;

            this.page.Children.Add(this.text);
            this.page.SizeChanged += Layout_SizeChanged;
            this.text.SizeChanged += Layout_SizeChanged;
            this.scrollBar.ValueChanged += ScrollBar_ValueChanged;

            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            Grid.SetColumn(this.scrollBar, 1);
            grid.Children.Add(this.page);
            grid.Children.Add(this.scrollBar);
            this.Content = grid;
        }

        public RichTextDocument Document { get; } = new RichTextDocument();

        private void ChildNodes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.text.Text = string.Join(Environment.NewLine, this.Document.RootNode.Body.ChildNodes.Select(paragraph => paragraph.Text));
        }

        private void Layout_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.text.Width = this.page.ActualWidth;
            this.scrollBar.ViewportSize = this.page.ActualHeight;
            this.scrollBar.LargeChange = this.page.ActualHeight;
            this.scrollBar.SmallChange = this.text.FontSize * this.text.FontFamily.LineSpacing;
            this.scrollBar.Maximum = Math.Max(0, this.text.ActualHeight - this.page.ActualHeight);
        }

        private void ScrollBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Canvas.SetTop(this.text, -e.NewValue);
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            this.scrollBar.Value -= (double)e.Delta / Mouse.MouseWheelDeltaForOneLine * SystemParameters.WheelScrollLines * this.scrollBar.SmallChange;
            e.Handled = true;
        }
    }
}
