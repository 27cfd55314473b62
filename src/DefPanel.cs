using System.Data;
using System.Windows.Controls;
using System.Windows.Data;

namespace SeismoTank
{
    /// <summary>
    /// Reads a results grid back into a table and an array for the text export.
    /// </summary>
    public static class DefPanel
    {
        /// <summary>
        /// One column per grid column, named by its header, and one row per item; each cell is read
        /// through the binding path of its column.
        /// </summary>
        public static DataTable DataGridtoDataTable1(DataGrid grid)
        {
            DataTable table = new DataTable();
            foreach (DataGridColumn column in grid.Columns)
            {
                table.Columns.Add(column.Header.ToString());
            }
            foreach (object item in grid.Items)
            {
                DataRow row = table.NewRow();
                for (int j = 0; j < grid.Columns.Count; j++)
                {
                    string path = ((Binding)((DataGridBoundColumn)grid.Columns[j]).Binding).Path.Path;
                    row[j] = item.GetType().GetProperty(path).GetValue(item);
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// The first row holds the column names, the other rows the cells.
        /// </summary>
        public static object[,] CreateArrayFromDataTable(DataTable table)
        {
            object[,] array = new object[table.Rows.Count + 1, table.Columns.Count];
            for (int j = 0; j < table.Columns.Count; j++)
            {
                array[0, j] = table.Columns[j].ColumnName;
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    array[i + 1, j] = table.Rows[i][j];
                }
            }
            return array;
        }
    }
}
