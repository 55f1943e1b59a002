// Stand-in for Infragistics' rich text document, which no registry here serves: a document whose body holds paragraphs of plain text.
using System.Collections.ObjectModel;

namespace Infragistics.Documents.RichText
{
    public class RichTextDocument
    {
        public DocumentRootNode RootNode { get; } = new DocumentRootNode();
    }

    public class DocumentRootNode
    {
        public BodyNode Body { get; } = new BodyNode();
    }

    public class BodyNode
    {
        /// <summary>
        /// The body's paragraphs; the editor that shows the document listens to this collection.
        /// </summary>
        public ObservableCollection<ParagraphNode> ChildNodes { get; } = new ObservableCollection<ParagraphNode>();
    }

    public class ParagraphNode
    {
        internal string Text { get; private set; } = string.Empty;

        public void SetText(string text)
        {
            this.Text = text;
        }
    }
}
