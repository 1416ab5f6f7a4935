/*
 * Window that shows a document in a DocumentViewer, which replaces the XAML content. One
 * constructor builds a one-page sample document in code. The other wraps a ready FixedDocument at
 * a larger window size and is the one used for document printing.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for PrintPreviewDialog.xaml
    /// </summary>
    public partial class PrintPreviewDialog : Window
    {
        /// <summary>
        /// megnyitja az XPS fájlt és egy minta oldalt jelenít meg
        /// </summary>
        public PrintPreviewDialog(string xpsFilePath)
        {
            InitializeComponent();

            DocumentViewer viewer = new DocumentViewer();

            // Load XPS document
            using var xpsDocument = new System.Windows.Xps.Packaging.XpsDocument(xpsFilePath, FileAccess.Read);

            FixedDocument document = new FixedDocument();

            // WPF units are 1/96 inch, so 8.5 by 11 inches becomes 816 by 1056 units, a US Letter
            // page.
            FixedPage page = new FixedPage
            {
                Width = 8.5 * 96,
                Height = 11 * 96
            };

            TextBlock textBlock = new TextBlock
            {
                Text = "Your Company Name\n123 Main Street\nCity, State, ZIP Code",
                FontSize = 14,
                Margin = new Thickness(96, 96, 0, 0) // 1 inch margins
            };

            page.Children.Add(textBlock);

            PageContent pageContent = new PageContent();
            ((IAddChild)pageContent).AddChild(page);
            document.Pages.Add(pageContent);

            viewer.Document = document;

            // Assigning Content replaces whatever InitializeComponent placed in the window with
            // the viewer.
            Content = viewer;
            Title = "Print Preview";
            Width = 800;
            Height = 600;
        }

        /// <summary>
        /// ezt hívjuk meg az Bizonylat kinyomtatására
        /// </summary>
        public PrintPreviewDialog(FixedDocument fixedDocument)
        {
            InitializeComponent();

            DocumentViewer viewer = new DocumentViewer();
            // The caller's document is shown as it is; this window only hosts it.
            viewer.Document = fixedDocument;

            Content = viewer;
            Title = "Print Preview";
            Width = 1200;
            Height = 700;
        }
    }
}
