using System;
using System.Collections.Generic;
using PatrolMaster3.BusinessObjects;
using System.Data.OleDb;

namespace PatrolMaster3.DataLayer
{
    public class TourDataLayer : AbcDataLayer, ITourDataLayer
    {
        public override OleDbConnection DbCon { get; set; }
        #region Public Methods

        /// <summary>
        /// Returns the count of visit points in a tour in the database.
        /// </summary>
        /// <param name="tourid">The database table PK for the tour.</param>
        /// <returns>The count of visit points in the tour.</returns>
        public int GetHowManyVisitPointsForTour(int tourid)
        {
            // Loads every visit with its control point just to count them, so the count costs as
            // much as the full list.
            var visitPoints = GetVisitPointsForTour(tourid);

            return visitPoints.Count;
        }

        /// <summary>
        /// Returns the list of visit points that are associated to a tour in the database.
        /// </summary>
        /// <param name="tourid">The database table PK for the tour.</param>
        /// <returns>The list of visit points in the tour.</returns>
        public List<PatrolMasterTourPoint> GetVisitPointsForTour(int tourid)
        {
            List<PatrolMasterTourPoint> tourPoints = new List<PatrolMasterTourPoint>();

            using (OleDbCommand sqliteCmd = new OleDbCommand("SELECT ToursVisitId, VisitDate, CardCode FROM ToursVisits WHERE TourID=@TOURID"))
            {
                sqliteCmd.Parameters.Add("@TOURID", OleDbType.Integer).Value = tourid;
                sqliteCmd.Connection = DbCon;
                this.TryOpenConnection();
                ControlPointDataLayer controlPointDataLayer = new ControlPointDataLayer()
                    {
                        DbCon = DbCon
                    };

                using (OleDbDataReader sqliteReader = sqliteCmd.ExecuteReader())
                {
                    // A null reader or no rows gives an empty list, never null.
                    while (sqliteReader != null && sqliteReader.Read())
                    {
                        // The ids are parsed through their text form into a short, so a value
                        // outside the short range or a non-numeric value throws and ends the read.
                        short VisitId = short.Parse(sqliteReader["ToursVisitId"].ToString());
                        // The date goes through its string form and back, so parsing follows the
                        // current culture; a null value here throws.
                        DateTime VisitDateTime = DateTime.Parse(sqliteReader["VisitDate"].ToString());
                        // Uses a second data layer on the same connection while this reader is
                        // still open, one lookup per visit row.
                        var cp = controlPointDataLayer.GetControlPoint(sqliteReader["CardCode"].ToString());
                        tourPoints.Add(new PatrolMasterTourPoint()
                        {
                            TourPointId = VisitId,
                            ControlPoint = cp,
                            VisitDate = VisitDateTime
                        });
                    }

                    return tourPoints;
                }
            }
        }

        /// <summary>
        /// Returns a specific tour from the database.
        /// </summary>
        /// <param name="tourId">The database table PK for the tour.</param>
        /// <returns>The specific tour.</returns>
        public PatrolMasterTour GetTour(int tourId)
        {
            // Reads every tour and filters in memory; the list is never null, so the null check
            // never returns.
            List<PatrolMasterTour> tours = GetTourList();
            if (tours == null)
                return null;
            // Returns null when no tour has this id.
            return tours.Find(tr => tr.TourId == tourId);
        }

        /// <summary>
        /// Returns the complete list of tours saved in the database.
        /// </summary>
        /// <returns>The complete list of tours saved in the database.</returns>
        public List<PatrolMasterTour> GetTourList()
        {
            List<PatrolMasterTour> tours = new List<PatrolMasterTour>();
            // Photo is selected but never read.
            using (OleDbCommand sqliteCmd = new OleDbCommand("SELECT TourId, Description, Comment1, Comment2, Comment3, Comment4, Photo FROM Tours"))
            {
                sqliteCmd.Connection = DbCon;
                this.TryOpenConnection();

                using (OleDbDataReader sqliteReader = sqliteCmd.ExecuteReader())
                {
                    while (sqliteReader != null && sqliteReader.Read())
                    {
                        short TourId = short.Parse(sqliteReader["TourId"].ToString());
                        // The description has no null check; a database null becomes an empty
                        // string.
                        string Description = sqliteReader["Description"].ToString();
                        // A database null becomes a null string, but each tour still gets four
                        // comment objects, so callers check the text rather than the comment.
                        string Comment1 = sqliteReader["Comment1"] is System.DBNull ? null : sqliteReader["Comment1"].ToString();
                        string Comment2 = sqliteReader["Comment2"] is System.DBNull ? null : sqliteReader["Comment2"].ToString();
                        string Comment3 = sqliteReader["Comment3"] is System.DBNull ? null : sqliteReader["Comment3"].ToString();
                        string Comment4 = sqliteReader["Comment4"] is System.DBNull ? null : sqliteReader["Comment4"].ToString();

                        tours.Add(new PatrolMasterTour()
                        {
                            TourId = TourId,
                            TourDescription = Description,
                            Comment1 = new PatrolMasterComment { CommentText = Comment1 },
                            Comment2 = new PatrolMasterComment { CommentText = Comment2 },
                            Comment3 = new PatrolMasterComment { CommentText = Comment3 },
                            Comment4 = new PatrolMasterComment { CommentText = Comment4 }
                        });
                    }

                    return tours;
                }
            }
        }
        #endregion Public Methods
    }
}
