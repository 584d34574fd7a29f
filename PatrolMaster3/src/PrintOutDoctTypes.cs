namespace PatrolMaster3.GlobalEnums
{
    /// <summary>
    /// The kind of printout handed to MainForm.ShowDocument.
    /// </summary>
    public enum PrintOutDoctTypes
    {
        ReportDoc = 100
    }
}
