using System.Collections.Generic;
using System.Data;
using System.ComponentModel;

namespace PatrolMaster3.DataLayer
{
    public static class DalcExtensions
    {
        /// <summary>
        /// Converte una lista generica di oggetti immutabili (classi) in un datatable
        /// </summary>
        /// <param name="data">la lista di oggetti da convertire</param>
        /// <returns>un datatable equivalente</returns>
        public static DataTable ToDataTable<T>(this IList<T> data)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            for (int i = 0; i < props.Count; i++)
            {
                PropertyDescriptor prop = props[i];
                // A DataTable column takes no Nullable type: a nullable property gets its value type.
                table.Columns.Add(prop.Name, System.Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }
            // The values buffer is reused across items; Rows.Add copies the values into the new
            // row, so overwriting it on the next item does not touch earlier rows.
            object[] values = new object[props.Count];
            foreach (T item in data)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = props[i].GetValue(item);
                }
                table.Rows.Add(values);
            }
            return table;
        }

        /// <summary>
        /// Opens the connection only when needed, and silently does nothing when no connection
        /// string is set.
        /// </summary>
        public static void TryOpenConnection(this AbcDataLayer dl)
        {
            if ( dl.DbCon.ConnectionString == "" )
            {
                return;
            }

            // Skipping Open on an already open connection avoids an exception from opening it
            // twice.
            if (dl.DbCon.State != ConnectionState.Open)
            {
                dl.DbCon.Open();
            }
        }
    }
}
