namespace PatrolMaster3
{
    /// <summary>
    /// A tour read from an older version's configuration: its row id there, its old id and its
    /// description.
    /// </summary>
    class TourRecord
    {
        private int _tourId;
        private string _tourIdOldPatrol;
        private string _description;

        public TourRecord(int tourRowId, string tourIdOldPatrol, string description)
        {
            _tourId = tourRowId;
            _tourIdOldPatrol = tourIdOldPatrol;
            _description = description;
        }

        public int TourID
        {
            get { return _tourId; }
        }

        public string TourIdOldPatrol
        {
            get { return _tourIdOldPatrol; }
        }

        public string Description
        {
            get { return _description; }
        }
    }
}
