/*
 * Carries two text lines and a card code as a plain mutable record; the constructor stores all
 * three arguments as given, including null, and each property reads or replaces one field without
 * any checks.
 */
namespace PatrolMaster3
{
    class CardRecord
    {
        private string _line1;
        private string _line2;
        private string _cardCode;

        public CardRecord(string line1, string line2, string cCode)
        {
            _line1 = line1;
            _line2 = line2;
            _cardCode = cCode;
        }

        public string CardCode
        {
            get { return _cardCode; }
            set { _cardCode = value; }
        }

        public string Line_2
        {
            get { return _line2; }
            set { _line2 = value; }
        }

        public string Line_1
        {
            get { return _line1; }
            set { _line1 = value; }
        }
    }
}
