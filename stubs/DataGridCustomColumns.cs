// Stand-in for the DataGridCustomColumns library: a text column that knows the grid it belongs to.
using System.Windows.Forms;

namespace DataGridCustomColumns
{
    public class DataGridCustomTextBoxColumn : DataGridTextBoxColumn
    {
        public DataGrid Owner { get; set; }
    }
}
