/*
 * Pairs a numeric tour id with its description, so that a list can show the text while the id
 * stays attached to the item.
 */
namespace PatrolMaster3
{
    internal class TourListBoxItem
    {
        private int _tourId;
        private string _description;
        public TourListBoxItem(int tourId, string descr)
        {
            _description = descr;
            _tourId = tourId;
        }

        /// <summary>
        /// Returns the stored description as the item's text, so a change made through TourName
        /// also changes what this returns.
        /// </summary>
        public override string ToString()
        {
            return _description;
        }

        #region Properties
        //  Property Name   :   TourName
        //  Type            :   string
        public string TourName
        {
            get { return _description; }
            set { _description = value; }
        }

        //  Property Name   :   TourId
        //  Type            :   int
        public int TourId
        {
            // The id is not checked, so zero, negative or duplicate values are kept as given.
            get { return _tourId; }
            set { _tourId = value; }
        }
        #endregion
    }
}
