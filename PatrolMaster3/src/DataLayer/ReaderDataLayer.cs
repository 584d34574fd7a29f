/*
 * Reads every row of the Readers table into reader objects, turning each TourId into a tour
 * through a TourDataLayer given this layer's connection; GetReader runs that full read and picks
 * one reader by ID.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using PatrolMaster3.BusinessObjects;
using PatrolMaster3.DataLayer;

namespace PatrolMaster3.DataLayer
{
    public class ReaderDataLayer : AbcDataLayer, IReadersDataLayer
    {
        public override OleDbConnection DbCon { get; set; }

        public List<PatrolMasterReader> GetPatrolReaders()
        {
            var rdrs = new List<PatrolMasterReader>();
            using (var cmd = new OleDbCommand("SELECT ReaderId, Description, TourId, Comment1, Comment2, Comment3, Comment4 FROM Readers"))
            {
                cmd.Connection = DbCon;
                // ExecuteReader needs an open connection, and the tour layer below is handed the
                // same DbCon rather than its own.
                this.TryOpenConnection();
                var tdl = new TourDataLayer() {DbCon = DbCon};
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr != null && dr.Read())
                    {
                        var readerId = dr["ReaderId"].ToString();
                        var description = dr["Description"].ToString();
                        // TourId is parsed as a 16-bit value; a reader with no tour gets 0, which
                        // no tour has.
                        int tourId = dr["TourId"] is System.DBNull ? 0 : short.Parse(dr["TourId"].ToString());
                        // DBNull comments become null text, yet every kept reader still gets four
                        // comment objects, so callers can read CommentText without first checking
                        // the comment for null.
                        var comment1 = dr["Comment1"] is System.DBNull ? null : dr["Comment1"].ToString();
                        var comment2 = dr["Comment2"] is System.DBNull ? null : dr["Comment2"].ToString();
                        var comment3 = dr["Comment3"] is System.DBNull ? null : dr["Comment3"].ToString();
                        var comment4 = dr["Comment4"] is System.DBNull ? null : dr["Comment4"].ToString();
                        // The tour is fetched for every row, including the placeholder rows
                        // dropped just below.
                        var tour = tdl.GetTour(tourId);
                        // Rows whose ID is the placeholder "nieznany" or "unknown" are left out of
                        // the list, so GetReader can never return them either.
                        if(readerId != "nieznany" && readerId != "unknown")
                            rdrs.Add(new PatrolMasterReader()
                                         {
                                             ReaderId = readerId,
                                             Description = description,
                                             Tour = tour,
                                             Comment1 = new PatrolMasterComment() {CommentText = comment1},
                                             Comment2 = new PatrolMasterComment() {CommentText = comment2},
                                             Comment3 = new PatrolMasterComment() {CommentText = comment3},
                                             Comment4 = new PatrolMasterComment() {CommentText = comment4},
                                         });
                    }
                    return rdrs;
                }
            }
        }

        public PatrolMasterReader GetReader(string readerId)
        {
            // Re-reads the whole table on each call; Find yields the first reader with an exact,
            // case-sensitive ID match, or null if none matches.
            return GetPatrolReaders().Find(rdr => rdr.ReaderId == readerId);
        }
    }
}
