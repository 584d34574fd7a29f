namespace PatrolMaster3
{
    /// <summary>
    /// The data file's connection string, and the one of the file open now.
    /// </summary>
    public static class Connection
    {
        public static string ConnectionString { get; set; }

        public static string GetConnectionString(string fileName, string password)
        {
            return string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Password={1}", fileName, password);
        }
    }
}
