using System.Collections.Generic;
using System.Data;
using System.Reflection;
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
        /// through the binding path of its column. A grid that was never shown has not generated
        /// its columns yet, so its items' properties stand for them, as the grid would name them.
        /// </summary>
        public static DataTable DataGridtoDataTable1(DataGrid grid)
        {
            DataTable table = new DataTable();
            List<string> paths = new List<string>();
            foreach (DataGridColumn column in grid.Columns)
            {
                table.Columns.Add(column.Header.ToString());
                paths.Add(((Binding)((DataGridBoundColumn)column).Binding).Path.Path);
            }
            if (paths.Count == 0 && grid.Items.Count > 0)
            {
                foreach (PropertyInfo property in grid.Items[0].GetType().GetProperties())
                {
                    table.Columns.Add(property.Name);
                    paths.Add(property.Name);
                }
            }
            foreach (object item in grid.Items)
            {
                DataRow row = table.NewRow();
                for (int j = 0; j < paths.Count; j++)
                {
                    row[j] = item.GetType().GetProperty(paths[j]).GetValue(item);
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
