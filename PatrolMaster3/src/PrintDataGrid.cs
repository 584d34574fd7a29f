/*
 * Declares a public class whose only member is an empty parameterless constructor.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.OleDb;

namespace PatrolMaster3
{
    public class PrintDataGrid
    {
        public PrintDataGrid()
        {
        }
    }
}
