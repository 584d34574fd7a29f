/*
 * Reads and inserts rows of the Cards table over the OleDb connection in DbCon, mapping them to
 * and from PatrolMasterControlPoint. Each method builds a parameterized command, attaches DbCon
 * and calls TryOpenConnection, which opens the connection only when its connection string is not
 * empty and it is not already open. DbCon must be set before either method runs, and neither
 * method closes it.
 */
using System;
using System.Data.OleDb;
using PatrolMaster3.BusinessObjects;

namespace PatrolMaster3.DataLayer
{
    public class ControlPointDataLayer : AbcDataLayer, IControlPointDataLayer
    {
        public override System.Data.OleDb.OleDbConnection DbCon
        {
            get; set;
        }

        public PatrolMasterControlPoint GetControlPoint(string cardCode)
        {
            PatrolMasterControlPoint pCp = null;
            string sqlCmd = "SELECT Description_Line_1, Description_Line_2 FROM Cards WHERE CardCode=@CCODE";
            using (OleDbCommand cmd = new OleDbCommand(sqlCmd))
            {
                // OleDb binds parameters by position rather than by name, so this single value
                // fills the one placeholder in the query.
                cmd.Parameters.Add("@CCODE", OleDbType.Char).Value = cardCode;
                cmd.Connection = DbCon;
                this.TryOpenConnection();

                using (OleDbDataReader rdr = cmd.ExecuteReader())
                {
                    // If several rows share the card code, each one overwrites pCp, so the last
                    // row read is returned; with no rows the result stays null.
                    while (rdr != null && rdr.Read())
                    {
                         // NULL descriptions become empty strings, so the returned object never
                         // holds null in Description1 or Description2.
                         string description1 = (rdr["Description_Line_1"] is DBNull) ? String.Empty : (string)rdr["Description_Line_1"];
                         string description2 = (rdr["Description_Line_2"] is DBNull) ? String.Empty : (string)rdr["Description_Line_2"];
                         pCp = new PatrolMasterControlPoint() 
                         {
                              CardCode = cardCode,
                              Description1 = description1,
                              Description2 = description2
                         };
                    }
                    return pCp;
                }
            }
        }

        /// <summary>
        /// Inserts one card row from cp and returns true only when the provider reports exactly one
        /// affected row.
        /// </summary>
        public bool AddControlPoint(PatrolMasterControlPoint cp)
        {
            // query
            string cmdStr = "INSERT INTO CARDS(`CardCode`, `Description_line_1`, `Description_Line_2`, `Comment1`, `Comment2`, `Comment3`, `Comment4`, `Photo`, `CardType`, `DateAdded`, `DateModified`) VALUES " +
                "               (?,         ?,                    ?,                    ?,            ?,         ?,         ?,          ?        , ?,          ?,          ?)";
            using (OleDbCommand cmd = new OleDbCommand(cmdStr))
            {
                // The ? placeholders are filled strictly in the order parameters are added, so
                // that order must follow the column list in cmdStr; the names only serve as
                // labels, as when @PHT is looked up below.
                cmd.Connection = DbCon;

                //vedi xsd

                cmd.Parameters.Add("@CCODE", OleDbType.Char).Value = cp.CardCode;
                cmd.Parameters.Add("@DESC1", OleDbType.Char).Value = cp.Description1;
                cmd.Parameters.Add("@DESC2", OleDbType.Char).Value = cp.Description2;
                cmd.Parameters.Add("@CMT1", OleDbType.Char).Value = cp.Comment1;
                cmd.Parameters.Add("@CMT2", OleDbType.Char).Value = cp.Comment2;
                cmd.Parameters.Add("@CMT3", OleDbType.Char).Value = cp.Comment3;
                cmd.Parameters.Add("@CMT4", OleDbType.Char).Value = cp.Comment4;
                // The photo starts as DBNull so a control point without a photo stores NULL; it is
                // replaced below when cp.Photo is set.
                cmd.Parameters.Add("@PHT", OleDbType.Binary).Value = DBNull.Value;
                cmd.Parameters.Add("@CTP", OleDbType.Integer).Value = cp.CardType;
                cmd.Parameters.Add("@DTA", OleDbType.Date).Value = cp.DateAdded;
                cmd.Parameters.Add("@DTM", OleDbType.Date).Value = cp.DateModified;
                if (cp.Photo != null)
                {
                    cmd.Parameters["@PHT"].Value = cp.Photo;
                }

                this.TryOpenConnection();

                return (cmd.ExecuteNonQuery() == 1);
            }
        }


    }
}
