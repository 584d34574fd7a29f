/*
 * Loads the Readers table into a typed data set on form load; edits go through a binding source
 * and the same table adapter writes them back.
 */
using System;
using System.Windows.Forms;

namespace PatrolMaster3
{
    public partial class AddNewReader : Form
    {
        public AddNewReader()
        {
            InitializeComponent();
            
        }

        private void readersBindingNavigatorSaveItem_Click(object sender, EventArgs e)
        {
            this.Validate();
            // Validate and EndEdit push pending control and binding edits into the table before
            // Update sends changed rows.
            this.readersBindingSource.EndEdit();
          
            this.readersTableAdapter.Update(this.rGTDataSet1.Readers);
 
        }

        private void AddNewReader_Load(object sender, EventArgs e)
        {
          
            // ClearBeforeFill is set, so Fill empties the table before reloading and no rows are
            // duplicated.
            this.readersTableAdapter.Fill(this.rGTDataSet1.Readers);
           

        }

        private void button2_Click(object sender, EventArgs e)
        {
          
               
        }
    }
}
