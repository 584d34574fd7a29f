using System;

namespace PatrolMaster3.BusinessObjects
{
    /// <summary>
    /// A card as stored in Cards; Photo is null when the card has none.
    /// </summary>
    public class PatrolMasterControlPoint
    {
        public string CardCode { get; set; }
        public string Description1 { get; set; }
        public string Description2 { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string Comment3 { get; set; }
        public string Comment4 { get; set; }
        public byte[] Photo { get; set; }
        public short CardType { get; set; }
        public DateTime DateAdded { get; set; }
        public DateTime DateModified { get; set; }
    }
}
