namespace OESLibrary
{
    using System.Data;

    /// <summary>
    /// The rows of a query, read by row number and column name.
    /// </summary>
    public class DataSetEx
    {
        private DataTable table;

        public DataSetEx(DataTable table)
        {
            this.table = table;
        }

        public int RowCount
        {
            get => 
                this.table.Rows.Count;
        }

        public object this[int row, string column]
        {
            get => 
                this.table.Rows[row][column];
        }
    }
}
