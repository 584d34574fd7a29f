using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// The print preview of a report, to print it or save it as CSV.
    /// </summary>
    public class PrintPreview : UserControl
    {
        public PrintPreview(PrintDocument document, int docType, string csvText, DataGridViewPrint report)
        {
            PrintPreviewControl preview = new PrintPreviewControl();
            preview.Dock = DockStyle.Fill;
            preview.Document = document;
            ToolStrip tools = new ToolStrip();
            tools.Items.Add("Print", null, delegate
            {
                PrintDialog dialog = new PrintDialog();
                dialog.Document = document;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Mono's preview leaves its own controller on the document, which would print into the preview.
                    document.PrintController = new StandardPrintController();
                    document.Print();
                }
            });
            tools.Items.Add("Save CSV", null, delegate
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "CSV|*.csv";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    report.PrepareCSV();
                    File.WriteAllText(dialog.FileName, report.CSVText);
                }
            });
            Controls.Add(preview);
            Controls.Add(tools);
            // A tab shown again previews its report as it is now.
            VisibleChanged += delegate { preview.InvalidatePreview(); };
        }
    }
}
