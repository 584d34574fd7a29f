/*
 * Replaces the preview toolbar's print button with a copy that first opens a print dialog, where
 * the printer is chosen, and prints the previewed document only after OK. The swap runs on Load,
 * and again on Shown if the original button is still there. Errors during printing are shown in a
 * message box.
 */
using System;
using System.Windows.Forms;

namespace PatrolMaster3.Forms
{
    public class PrintPreviewDlgSelectPrinter : PrintPreviewDialog
    {
        private System.Windows.Forms.PrintDialog printDialog1;

        private void InitializeComponent()
        {
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.SuspendLayout();
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // PrintPreviewDlgSelectPrinter
            // 
            this.ClientSize = new System.Drawing.Size(664, 498);
            this.Name = "PrintPreviewDlgSelectPrinter";
            this.Load += new System.EventHandler(this.PrintPreviewDlgSelectPrinter_Load);
            this.Shown += new System.EventHandler(this.PrintPreviewDlgSelectPrinter_Shown);
            this.ResumeLayout(false);

        }

        private void PrintPreviewDlgSelectPrinter_Shown(object sender, EventArgs e)
        {
            // where 1 is the ToolStrip
            ToolStrip ts = (ToolStrip)this.Controls[1];

            ToolStripItem tsi = ts.Items["printToolStripButton"];
            // The Load handler may have swapped the button already.
            if (tsi == null)
                return;

            // Items.Add appends the copy at the end of the toolbar; the Insert below moves it to
            // index 0.
            ToolStripItem newPrintItem = ts.Items.Add(tsi.Text, tsi.Image, new EventHandler(MyPrintItemClicked));
            newPrintItem.DisplayStyle = ToolStripItemDisplayStyle.Image;

            //remove the old item
            ts.Items.Insert(0, newPrintItem);

            ts.Items.Remove(tsi);
        }

        private void MyPrintItemClicked(object sender, EventArgs args)
        {
            try
            {
                printDialog1.AllowSelection = true;
                printDialog1.ShowNetwork = true;
                printDialog1.Document = this.Document;
                // The dialog's Document is this preview's document, so the printer chosen there is
                // used by Print.
                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    this.Document.Print();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void PrintPreviewDlgSelectPrinter_Load(object sender, EventArgs e)
        {
            // where 1 is the ToolStrip
            ToolStrip ts = (ToolStrip)this.Controls[1];

            ToolStripItem tsi = ts.Items["printToolStripButton"];

            // The copy has no name, so the Shown handler's lookup by name finds nothing
            // afterwards.
            ToolStripItem newPrintItem = ts.Items.Add(tsi.Text, tsi.Image, new EventHandler(MyPrintItemClicked));
            newPrintItem.DisplayStyle = ToolStripItemDisplayStyle.Image;

            ts.Items.Insert(0, newPrintItem);

            ts.Items.Remove(tsi);
        }
    }
}
