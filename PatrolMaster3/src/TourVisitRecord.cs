namespace PatrolMaster3
{
    /// <summary>
    /// A planned visit read from an older version's configuration: the tour, the time of the
    /// visit as text and the checkpoint's card code.
    /// </summary>
    class TourVisitRecord
    {
        private int _tourId;
        private string _timeOfVisit;
        private string _checkPoint;

        public TourVisitRecord(int tourId, string timeOfVisit, string checkPoint)
        {
            _tourId = tourId;
            _timeOfVisit = timeOfVisit;
            _checkPoint = checkPoint;
        }

        public int TourId
        {
            get { return _tourId; }
        }

        public string TimeOfVisit
        {
            get { return _timeOfVisit; }
        }

        public string CheckPoint
        {
            get { return _checkPoint; }
        }
    }
}
