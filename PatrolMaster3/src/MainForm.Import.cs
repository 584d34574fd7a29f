/*
 * Imports data from a previous Patrol program's text files into the OleDb database and hosts a set
 * of menu handlers and static accessors for the main form. The configuration import opens one file
 * and runs several parsers over it. Each parser rewinds the stream, finds its own section header
 * and turns semicolon-separated lines into record lists. The records are then inserted as cards,
 * tours, tour visits and readers, with file-local tour numbers offset by the database's current
 * maximum TourId. The event import parses a history file, resolves names to ids with database
 * lookups, and only then inserts every row. Most methods share the connection from
 * GetDatabaseConnection, opening it only when it is not already open, and reach instance state
 * through the static _mainFormRef.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using PatrolMasterProxy;
using PatrolMaster3.RGTDataSetTableAdapters;


namespace PatrolMaster3
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Returns the distinct card codes recorded as visits of the given tour, or an empty array
        /// when it has none. Column 0 is read with GetString, so the CardCode column must hold
        /// text.
        /// </summary>
        internal static string[] FindToursVisitsByTourId(int tourId)
        {
            List<string> ret = new List<string>();

            OleDbConnection con = GetDatabaseConnection();

            // tourId is an int, so the concatenated text is only an optional minus sign and
            // digits.
            OleDbCommand command = new OleDbCommand(@"SELECT DISTINCT CardCode FROM ToursVisits WHERE TourId = " + tourId, con);

            // The shared connection may already be open from an earlier call, and opening an open
            // connection throws, so it is opened only when needed.
            if (con.State != ConnectionState.Open)
                con.Open();

            OleDbDataReader readerCursor = command.ExecuteReader();

            while (readerCursor.Read())
            {
                string cardCode = readerCursor.GetString(0);
                ret.Add(cardCode);
            }

            // Closes the shared connection again. Later methods reopen it through the same State
            // check.
            con.Close();

            return ret.ToArray();
        }

        /// <summary>
        /// Hands back the shared static settings object itself, so changes a caller makes to it are
        /// seen by every other caller.
        /// </summary>
        internal static PrinterSettings GetDefaultPrinterSettings()
        {                         
            return _defaultPrinterSettings;
        }		

        private void porównajTrasęObchoduZHistoriąZdarzeńToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens or activates the comparison document with its caption from the string table.
            documentsContainer1.ShowDocument(typeof(CompareHistoryWithTour), Strings.Misc.s048);
        }

        private void guardsMenuStrip_Opening(object sender, CancelEventArgs e)
        {

        }

        private void historiaZdarzeńToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the event history document.
            documentsContainer1.ShowDocument(typeof(EventHistory), Strings.Misc.s049);
        }

        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            // Opens the same comparison document as the menu item above, with its own caption.
            documentsContainer1.ShowDocument(typeof(CompareHistoryWithTour), Strings.Misc.s050);
        }

        /// <summary>
        /// Counts cards of CardType 2, the type ImportCheckpointsFromOldVersion gives every
        /// imported checkpoint. Unlike FindToursVisitsByTourId, this method leaves the connection
        /// open.
        /// </summary>
        internal static int GetCheckPointsNumber()
        {                         
            OleDbConnection con = GetDatabaseConnection();

            OleDbCommand command = new OleDbCommand(@"SELECT Count(CardCode) FROM Cards WHERE CardType = 2", con);

            if (con.State != ConnectionState.Open)
                con.Open();

            // The scalar is cast directly to int, so the provider must return an Int32 for COUNT.
            int i = (int)command.ExecuteScalar();
           
            return i;
        }

      

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // ShowDocument must run first, so that SelectedDocument below is the Readers document
            // the locate call targets.
            documentsContainer1.ShowDocument(typeof(Readers), Strings.Misc.s009);
            // The selected tree node must carry a ReadersRow in its Tag. Any other Tag type throws
            // InvalidCastException here.
            RGTDataSet.ReadersRow readerRow = (RGTDataSet.ReadersRow)(this.treeView1.SelectedNode.Tag);
            // Controls[0] of a tabbed document is its body control.
            Readers body = (Readers)this.documentsContainer1.SelectedDocument.Controls[0];
            body.LocateRecord(readerRow.ReaderId);
        }

        private void edytujToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same sequence as the reader handler: show the Tours document, then locate the tour
            // whose row is in the selected node's Tag.
            documentsContainer1.ShowDocument(typeof(Tours), Strings.Misc.s007);
            RGTDataSet.ToursRow tourRow = (RGTDataSet.ToursRow)(treeView1.SelectedNode.Tag);
            Tours body = (Tours)documentsContainer1.SelectedDocument.Controls[0];
            body.LocateRecord(tourRow.TourID);
        }

        private void importExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportOldPatrolData();
        }

        /// <summary>
        /// Asks for a configuration file and imports it. Cancelling the dialog does nothing.
        /// </summary>
        private void ImportOldPatrolData()
        {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.InitialDirectory =
                Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                ofd.Filter = Strings.Misc.s051;
                ofd.Title = Strings.Misc.s052;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Must be set before ImportOldData runs, because
                    // ImportTourVisitsFromOldVersion adds this field to every visit's file-local
                    // tour number. Example: with a maximum TourId of 7, a visit of the file's
                    // second tour is stored with tour id 9.
                    maxTourIdBeforeImport = GetMaxTourId();

                    SetWaitCursor(true);

                    // The finally block restores the normal cursor even when a parse or insert
                    // exception escapes the import.
                    try
                    {
                        MainForm._mainFormRef.ImportOldData(ofd.FileName);
                    }
                    finally
                    {
                        SetWaitCursor(false);
                    }
                }            
        }

        /// <summary>
        /// Collects reader lines from the section that starts at header s053. The section ends at
        /// any of the headers s054 to s059 or at end of stream. Fields used are 0 id, 1
        /// description, 2 battery type, 4 the tour id used in the file, and 5 backlight percentage;
        /// field 3 is skipped. A line with fewer than six fields throws IndexOutOfRangeException,
        /// and a non-numeric field 2 or 5 throws FormatException; either one ends the whole import.
        /// </summary>
        private List<ReaderRecord> GetReaderList(StreamReader oldPatrolConfigFile)
        {
            List<ReaderRecord> readers = new List<ReaderRecord>();

            // Every parser rescans the file from the start. DiscardBufferedData is needed after
            // the Seek, or the StreamReader would keep returning text buffered at the old
            // position.
            oldPatrolConfigFile.BaseStream.Seek(0, SeekOrigin.Begin);
            oldPatrolConfigFile.DiscardBufferedData();

            string readerId;
            string description;
            int batteryType;
            string tourIdOldPatrol;
            int backlightPct;

            string line = oldPatrolConfigFile.ReadLine();

            while (!oldPatrolConfigFile.EndOfStream && (line != Strings.Misc.s053)) line = oldPatrolConfigFile.ReadLine();

            ReaderRecord rr;

            // If the header was never found, or was the last line, EndOfStream is already true and
            // an empty list is returned.
            if (!oldPatrolConfigFile.EndOfStream)
            {
                line = oldPatrolConfigFile.ReadLine();

                // EndOfStream is tested after each line is read and before it is parsed. A record
                // on the file's final line is therefore not added.
                while (!oldPatrolConfigFile.EndOfStream &&
                        (line != Strings.Misc.s054) &&
                        (line != Strings.Misc.s055) &&
                        (line != Strings.Misc.s056) &&
                        (line != Strings.Misc.s057) &&
                        (line != Strings.Misc.s058) &&
                        (line != Strings.Misc.s059))
                {
                    string[] splittedLine = line.Split(new char[] { ';' });

                    readerId = splittedLine[0];
                    description = splittedLine[1];
                    batteryType = int.Parse(splittedLine[2]);                    
                    tourIdOldPatrol = splittedLine[4];
                    backlightPct = int.Parse(splittedLine[5]);

                    rr = new ReaderRecord(readerId, description, batteryType, backlightPct, tourIdOldPatrol);
                    readers.Add(rr);

                    line = oldPatrolConfigFile.ReadLine();
                }
            }

            return readers;
            
        }

        /// <summary>
        /// Reads the checkpoint section (header s054) when type is "POINTS", or the guard section
        /// (header s055) when it is "GUARDS". Each line becomes a CardRecord made from field 0 and
        /// up to two description fields. With any other type no header search takes place, and
        /// parsing starts from the first line unless that line is one of the two headers.
        /// </summary>
        private List<CardRecord> GetPointsList(string type, StreamReader oldPatrolConfigFile)
        {
            List<CardRecord> points = new List<CardRecord>();

            oldPatrolConfigFile.BaseStream.Seek(0, SeekOrigin.Begin);
            oldPatrolConfigFile.DiscardBufferedData();

            CardRecord cr;

            string actualCode;
            string description1;            
            string description2;
            string[] description;
            string typeOfRecord;

            string line = oldPatrolConfigFile.ReadLine();

            if (type.Equals("POINTS"))
            {
                while (!oldPatrolConfigFile.EndOfStream && (line != Strings.Misc.s054))
                    line = oldPatrolConfigFile.ReadLine();                                    
            }
            else if (type.Equals("GUARDS"))
            {
                while (!oldPatrolConfigFile.EndOfStream && (line != Strings.Misc.s055))
                    line = oldPatrolConfigFile.ReadLine();
            }

            // The other of the two card headers becomes an extra stop marker, so a checkpoint
            // section ends at the guard header and a guard section ends at the checkpoint header.
            // The remaining headers s056 to s059 stop either section.
            if (line == Strings.Misc.s055)
            {
                typeOfRecord = Strings.Misc.s054;
            }
            else
            {
                typeOfRecord = Strings.Misc.s055;
            }

            if (!oldPatrolConfigFile.EndOfStream)
            {
                line = oldPatrolConfigFile.ReadLine();

                while (!oldPatrolConfigFile.EndOfStream && (line != typeOfRecord ) &&
                        (line != Strings.Misc.s056) &&
                        (line != Strings.Misc.s057) &&
                        (line != Strings.Misc.s058) &&
                        (line != Strings.Misc.s059) 
                        )
                {
                    description = line.Split(new char[] { ';' });

                    actualCode = description[0];
                    
                    try
                    {
                        // Descriptions of up to 12 characters are kept whole. Longer ones are cut
                        // to their first 11 characters: a 15-character text keeps 11, and a
                        // 12-character text keeps all 12.
                        if (description[1].Length <= 12)
                            description1 = description[1];
                        else
                            description1 = description[1].Substring(0, 11);
                    }
                    catch
                    {
                        // A line without a second field throws IndexOutOfRangeException, which
                        // leaves that description empty instead of ending the import.
                        description1 = String.Empty;
                    }

                    try
                    {
                        if (description[2].Length <= 12)
                            description2 = description[2];
                        else
                            description2 = description[2].Substring(0, 11);
                    }
                    catch
                    {
                        description2 = String.Empty;
                    }
                    
                    // The card code from field 0 is passed as the constructor's last argument,
                    // after the two description lines.
                    cr = new CardRecord(description1, description2, actualCode);

                    points.Add(cr);

                    line = oldPatrolConfigFile.ReadLine();
                }
            }

            return points;            
        }

        /// <summary>
        /// Reads the tour section that starts at header s057. Each line gives the tour's id in the
        /// file (field 0) and its description (field 1). Tours are numbered 1, 2, 3 in file order,
        /// and GetToursVisits and UpdateReadersData rely on these numbers.
        /// </summary>
        private List<TourRecord> GetToursList(StreamReader oldPatrolConfigFile)
        {
            List<TourRecord> tours = new List<TourRecord>();

            oldPatrolConfigFile.BaseStream.Seek(0, SeekOrigin.Begin);
            oldPatrolConfigFile.DiscardBufferedData();

            TourRecord tr;
            int tourRowId;
            string tourOldPatrolId;
            string tourDescription;
            string[] tourOldPatrol;


            string line = oldPatrolConfigFile.ReadLine();

      
            while (!oldPatrolConfigFile.EndOfStream && (line != Strings.Misc.s057))
                line = oldPatrolConfigFile.ReadLine();

            // These 1-based numbers become database ids by adding the maximum TourId. Example:
            // with a maximum of 7, three tours become 8, 9 and 10.
            tourRowId = 1;

            if (!oldPatrolConfigFile.EndOfStream)
            {
                line = oldPatrolConfigFile.ReadLine();

                while (!oldPatrolConfigFile.EndOfStream && (line != Strings.Misc.s054) &&
                        (line != Strings.Misc.s055) &&
                        (line != Strings.Misc.s056) &&                        
                        (line != Strings.Misc.s058) &&
                        (line != Strings.Misc.s059))                        
                {
                    tourOldPatrol = line.Split(new char[] { ';' });

                    tourOldPatrolId = tourOldPatrol[0];
                    tourDescription = tourOldPatrol[1];

                    tr = new TourRecord(tourRowId, tourOldPatrolId, tourDescription);

                    tours.Add(tr);

                    line = oldPatrolConfigFile.ReadLine();

                    tourRowId++;
                }
            }

            return tours;
        }

        /// <summary>
        /// Reads the visit section that starts at header s058. Each line's field 0 is mapped
        /// through _tours to the 1-based tour number, field 1 is kept as the visit time text and
        /// field 2 as the checkpoint code. _tours must come from GetToursList on the same file, or
        /// the lookup returns -1.
        /// </summary>
        private List<TourVisitRecord> GetToursVisits(StreamReader oldPatrolConfigFile, List<TourRecord> _tours)
        {
            List<TourVisitRecord> toursVisits = new List<TourVisitRecord>();

            oldPatrolConfigFile.BaseStream.Seek(0, SeekOrigin.Begin);
            oldPatrolConfigFile.DiscardBufferedData();

            TourVisitRecord cr;
            int tourId;
            string actualTime;
            string actualCode;
            
            
            
            string[] tourVisitsSplitted;
            string tourOldPatrolId;

            string line = oldPatrolConfigFile.ReadLine();

            while (!oldPatrolConfigFile.EndOfStream && (line != Strings.Misc.s058))
                line = oldPatrolConfigFile.ReadLine();

            if (!oldPatrolConfigFile.EndOfStream)
            {
                line = oldPatrolConfigFile.ReadLine();

                while (!oldPatrolConfigFile.EndOfStream && (line != Strings.Misc.s054) &&
                        (line != Strings.Misc.s055) &&
                        (line != Strings.Misc.s056) &&                        
                        (line != Strings.Misc.s059)                        
                )
                {
                    tourVisitsSplitted = line.Split(new char[] { ';' });

                    tourOldPatrolId = tourVisitsSplitted[0];
                    // An unknown tour gives -1, which the insert later offsets like any other
                    // number. Example: with a maximum TourId of 7 it is stored as 6.
                    tourId = GetTourIdOfName(_tours, tourOldPatrolId);

                    actualTime = tourVisitsSplitted[1];
                    actualCode = tourVisitsSplitted[2];                    

                    cr = new TourVisitRecord(tourId, actualTime, actualCode);

                    toursVisits.Add(cr);

                    line = oldPatrolConfigFile.ReadLine();
                }
            }

            return toursVisits;
        }

        /// <summary>
        /// Parses every section first, closes the file, then writes to the database. The write
        /// order is checkpoints, guards, tours, visits and finally readers, whose tour ids need the
        /// offset base. At the end the data is reloaded, the tree is rebuilt and open documents are
        /// refreshed. The file is read as windows-1250 unless a byte order mark names another
        /// encoding.
        /// </summary>
        private void ImportOldData(string patrolPXTPath)
        {
            StreamReader oldPatrolConfigFile = new StreamReader(patrolPXTPath, Encoding.GetEncoding("windows-1250"), true);

      

            List<ReaderRecord> readers = GetReaderList(oldPatrolConfigFile);

            List<CardRecord> patrolPoints = GetPointsList("POINTS", oldPatrolConfigFile);
            List<CardRecord> guards = GetPointsList("GUARDS", oldPatrolConfigFile);


            List<TourRecord> tours = GetToursList(oldPatrolConfigFile);            

            List<TourVisitRecord> toursVisits = GetToursVisits(oldPatrolConfigFile, tours);            
            oldPatrolConfigFile.Close();

            ImportCheckpoints(patrolPoints);
            ImportGuards(guards);



            // Taken before ImportTours adds rows, so it equals the base ImportTours reads for
            // itself. Readers then point at the new tours and not past them.
            int maxTrId = GetMaxTourId();
            ImportTours(tours);

            ImportToursVisits(toursVisits);

            // Runs after the tours exist, so each reader's tour id refers to an inserted row.
            readers = UpdateReadersData(maxTrId, tours, readers);

            ImportReaders(readers);



            // The data set is unloaded and loaded again from DataFileName so that the form shows
            // the rows just inserted.
            UnloadData();
            LoadData(DataFileName);

            UpdateTreeView();

            RefreshWindows();
            
        }

        /// <summary>
        /// Turns each reader's tour id from the file into a database tour id by adding maxTrId to
        /// the tour's 1-based number. The records are changed in place and the same list is
        /// returned. Example: with maxTrId 7, a reader on the file's third tour gets 10, and a
        /// reader whose tour is unknown gets 6.
        /// </summary>
        private List<ReaderRecord> UpdateReadersData(int maxTrId, List<TourRecord> tours, List<ReaderRecord> readers)
        {
            foreach (ReaderRecord rr in readers)
            {
                rr.TourId = maxTrId + GetTourIdOfName(tours, rr.TourName); 
            }

            return readers;
        }

        /// <summary>
        /// On an empty Tours table MAX returns DBNull, the int cast throws, and the catch returns
        /// 0, so the first imported tour gets id 1. Any other failure of the query also yields 0.
        /// </summary>
        public static int GetMaxTourId()
        {
            OleDbConnection conn = GetDatabaseConnection();

            if (conn.State != ConnectionState.Open)
                conn.Open();

            OleDbCommand command = new OleDbCommand(@"SELECT MAX(TourId) From Tours", conn);

            try
            {
                int i = (int)command.ExecuteScalar();
                return i;
            }
            catch 
            {
                return 0;
            }
        }

        private void ImportToursVisits(List<TourVisitRecord> toursVisits)
        {                
            // Each visit is inserted by its own command, one at a time.
            foreach (TourVisitRecord tvr in toursVisits)
            {
                ImportTourVisitsFromOldVersion(tvr);
            }
        }

        /// <summary>
        /// Inserts one visit, with an id one above the current maximum that is read again for each
        /// row. Example: with a maximum of 40, the next two visits get 41 and 42. The command has
        /// no catch, so a failed insert ends the rest of the import.
        /// </summary>
        private void ImportTourVisitsFromOldVersion(TourVisitRecord tvr)
        {                          
            int maxId = GetMaxTourVisitsId();

            OleDbConnection conn = GetDatabaseConnection();

            if (conn.State != ConnectionState.Open)
                conn.Open();

            int tourId = tvr.TourId + maxTourIdBeforeImport;

            string date = tvr.TimeOfVisit;
            string cardCode = tvr.CheckPoint;
                        
            // With no column list, the values must follow the table's column order: visit id, tour
            // id, time, checkpoint. OleDb binds parameters by position, so they are added in the
            // order their placeholders appear.
            OleDbCommand command = new OleDbCommand(@"INSERT INTO ToursVisits VALUES (" + (maxId + 1) + "," + tourId + ",@DATE,@CHECKPOINT)", conn);

            command.Parameters.Add(@"@DATE", OleDbType.Char).Value = date;
            command.Parameters.Add(@"@CHECKPOINT", OleDbType.Char).Value = cardCode;

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Same pattern as GetMaxTourId: 0 for an empty table or a failed query.
        /// </summary>
        public static int GetMaxTourVisitsId()
        {
            OleDbConnection conn = GetDatabaseConnection();

            if (conn.State != ConnectionState.Open)
                conn.Open();

            OleDbCommand command = new OleDbCommand(@"SELECT MAX(ToursVisitId) From ToursVisits", conn);

            try
            {
                int i = (int)command.ExecuteScalar();
                return i;
            }
            catch
            {
                return 0;
            }
        }

        private void ImportTours(List<TourRecord> tours)
        {   
            // Read once before the loop, so every tour in this import is offset from the same
            // base.
            int maxId = GetMaxTourId();

            foreach (TourRecord tr in tours)
            {
                  ImportTourFromOldVersion(maxId, tr);
            }            
        }

        /// <summary>
        /// Inserts one tour with the id tr.TourID + maxId. There is no catch, so an OleDbException
        /// stops the import.
        /// </summary>
        private void ImportTourFromOldVersion(int maxId, TourRecord tr)
        {
            OleDbConnection conn = GetDatabaseConnection();            

            if (conn.State != ConnectionState.Open) conn.Open();

            int tourId = tr.TourID + maxId;

            string tourDescr = tr.Description;

            OleDbCommand command = new OleDbCommand(@"INSERT INTO Tours(TourID,Description) VALUES (" + tourId + ",@DESCR)", conn);            

            command.Parameters.Add(@"@DESCR", OleDbType.Char).Value = tourDescr;

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Guards are inserted one by one. A failing row only shows a message, and the loop goes
        /// on.
        /// </summary>
        private void ImportGuards(List<CardRecord> guards)
        {
            foreach (CardRecord cr in guards)
            {
                ImportGuardsFromOldVersion(cr);
            }
        }

        /// <summary>
        /// Inserts one guard card with CardType 1, stamping the current time as its added and
        /// modified date. The card code and two description lines come from the CardRecord.
        /// </summary>
        private void ImportGuardsFromOldVersion(CardRecord cr)
        {
            OleDbConnection conn = GetDatabaseConnection();

            if (conn.State != ConnectionState.Open)
                conn.Open();

            string cardCode = cr.CardCode;
            string line_1 = cr.Line_1;
            string line_2 = cr.Line_2;

            
            OleDbCommand command = new OleDbCommand(@"INSERT INTO CARDS(CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) " +
                                                   "VALUES (@CRDCODE, @LINE1, @LINE2, 1, @DATEADD, @DATEADD)", conn);

            command.Parameters.Add(@"@CRDCODE", OleDbType.Char).Value = cardCode;
            command.Parameters.Add(@"@LINE1", OleDbType.Char).Value = line_1;
            command.Parameters.Add(@"@LINE2", OleDbType.Char).Value = line_2;
            command.Parameters.Add(@"@DATEADD", OleDbType.Date).Value = DateTime.Now;

            // An OleDbException is shown to the user, and the next card is still imported.
            try
            {
                command.ExecuteNonQuery();
            }
            catch (OleDbException ole)
            {
                MessageBox.Show(ole.Message);
            }
        }

        /// <summary>
        /// Checkpoints are inserted one by one, and each failure is reported separately.
        /// </summary>
        private void ImportCheckpoints(List<CardRecord> points)
        {
            foreach (CardRecord cr in points)
            {                
                 ImportCheckpointsFromOldVersion(cr);
            }            
        }

        /// <summary>
        /// Same insert as for guards but with CardType 2, the type GetCheckPointsNumber counts.
        /// </summary>
        private void ImportCheckpointsFromOldVersion(CardRecord cr)
        {
            OleDbConnection conn = GetDatabaseConnection();

            if (conn.State != ConnectionState.Open)
                conn.Open();

            string cardCode = cr.CardCode;
            string line_1 = cr.Line_1;
            string line_2 = cr.Line_2;

            OleDbCommand command = new OleDbCommand(@"INSERT INTO CARDS(CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) " +
                                                   "VALUES (@CRDCODE, @LINE1, @LINE2, 2, @DATEADD, @DATEADD)", conn);

            command.Parameters.Add(@"@CRDCODE", OleDbType.Char).Value = cardCode;
            command.Parameters.Add(@"@LINE1", OleDbType.Char).Value = line_1;
            command.Parameters.Add(@"@LINE2", OleDbType.Char).Value = line_2;
            command.Parameters.Add(@"@DATEADD", OleDbType.Date).Value = DateTime.Now;

            try
            {
                command.ExecuteNonQuery();
            }
            catch (OleDbException ole)
            {
                MessageBox.Show(ole.Message);
            }
        }

        /// <summary>
        /// Readers are inserted one by one. Their TourId values must already be set by
        /// UpdateReadersData.
        /// </summary>
        private void ImportReaders(List<ReaderRecord> readers)
        {
            foreach (ReaderRecord rr in readers)
                ImportReaderFromOldVersion(rr);
        }

        /// <summary>
        /// Inserts one reader with ModelType 1. Battery type, backlight and tour id are ints
        /// written into the SQL text, while the id and description go in as parameters. An
        /// OleDbException is shown, and the import goes on with the next reader.
        /// </summary>
        private void ImportReaderFromOldVersion(ReaderRecord rdr)
        {
            OleDbConnection conn = GetDatabaseConnection();

            if (conn.State != ConnectionState.Open)
                conn.Open();

            string readerId = rdr.ReaderId;
            string description = rdr.Description;
            
            int batteryType = rdr.BatteryType;
            int backlightPct = rdr.BacklightPct;
            int tourId = rdr.TourId;                                             

            OleDbCommand command = new OleDbCommand(@"INSERT INTO Readers(ModelType, ReaderId, Description, BatteryType, BackLightPct, TourId) VALUES (1, @RDRID, @DESCR," +
                batteryType + "," + backlightPct + ", " + tourId + ")", conn);

            command.Parameters.Add(@"@RDRID", OleDbType.Char).Value = readerId;
            command.Parameters.Add(@"@DESCR", OleDbType.Char).Value = description;

            try
            {
                command.ExecuteNonQuery();
            }
            catch (OleDbException ole)
            {
                MessageBox.Show(ole.Message);
            }
        }

        /// <summary>
        /// Linear search that returns the 1-based number of the first tour whose file id equals the
        /// given text (an ordinal, case-sensitive comparison), or -1 when none does.
        /// </summary>
        private int GetTourIdOfName(List<TourRecord> tours, string tourIdOldPatrol)
        {
            foreach (TourRecord item in tours)
                if (item.TourIdOldPatrol == tourIdOldPatrol)
                        return item.TourID;

            return -1;
        }

        /// <summary>
        /// Asks for a history file and imports its events, restoring the cursor even if the import
        /// throws. Unlike the configuration import, it does not touch maxTourIdBeforeImport.
        /// </summary>
        private void importZdarzeńZPlikuPoprzedniejWersjiPatrolaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory =
            Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            ofd.Filter = Strings.Misc.s060;
            ofd.Title = Strings.Misc.s061;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                SetWaitCursor(true);

                try
                {
                    MainForm._mainFormRef.ImportOldEventData(ofd.FileName);
                }
                finally
                {
                    SetWaitCursor(false);
                }
            }
        }

        /// <summary>
        /// Static entry point that forwards to the main form instance held in _mainFormRef.
        /// </summary>
        public static void RefreshWindows()
        {
            _mainFormRef.RefreshAllOpenWindows();
        }

        /// <summary>
        /// Refreshes every open tab. Each tab's body is cast to each of four document types in
        /// turn. A cast that does not match throws InvalidCastException, which the empty catch
        /// swallows, so only the block for the body's own type does any work. Exceptions from
        /// FillDataSets or Refresh are swallowed the same way.
        /// </summary>
        private void RefreshAllOpenWindows()
        {
            TabbedDocsItemCollection tdic = documentsContainer1.TabbedDocs.Items;

            foreach (TabbedDocsItem tdi in tdic)
            {
                try
                {
                    Cards body = (Cards)tdi.Controls[0];

                    // Each refill waits first: 50 ms for cards, tours and readers, and 500 ms for
                    // event history.
                    Thread.Sleep(50);

                    body.FillDataSets();
                    body.Refresh();
                    
                }
                catch { }

                try
                {
                    Tours body = (Tours)tdi.Controls[0];

                    Thread.Sleep(50);

                    body.FillDataSets();
                    body.Refresh();
                }
                catch { }

                try
                {
                    Readers body = (Readers)tdi.Controls[0];

                    Thread.Sleep(50);

                    body.FillDataSets();
                    // Reader documents also update their identification status before repainting.
                    body.UpdateReaderIdentificationStatus();
                    body.Refresh();
                }
                catch { }

                try
                {
                    EventHistory body = (EventHistory)tdi.Controls[0];

                    Thread.Sleep(500);

                    body.FillDataSets();
                    body.Refresh();
                }
                catch { }
            }
        }

        /// <summary>
        /// Parses every line of the history file before inserting anything. A line whose date or
        /// time cannot be parsed, or that has too few fields, throws before any row is written.
        /// Fields used are 1 time, 2 date, 3 event name, 4 card number, 6 guard name and 7 reader
        /// description.
        /// </summary>
        private void ImportOldEventData(string patrolHSTPath)
        {

            List<PatrolMaster2EventRecord> _eventsToBeImported = new List<PatrolMaster2EventRecord>();

            PatrolMaster2EventRecord pm2er;

            StreamReader oldPatrolHSTFile = new StreamReader(patrolHSTPath, Encoding.GetEncoding("windows-1250"), true);
            
            string line = oldPatrolHSTFile.ReadLine();

            // The loop runs until ReadLine finds no more lines, so the last line is processed too.
            while (line != null)
            {
                string[] eventRecord = line.Split(new char[] { ';' });

                int eventTypeId = FindEventTypeByName(eventRecord[3]);

                string timeStr = eventRecord[1];
                string dateStr = eventRecord[2];

                // The date field gives the day from characters 0 to 1, the month from 3 to 4 and
                // the year from 6 to 9. The time field gives the hour, minute and second from
                // characters 0 to 1, 3 to 4 and 6 to 7, so "14:07:30" becomes 14, 7 and 30. A
                // value out of range throws ArgumentOutOfRangeException.
                DateTime dateTime = new DateTime(int.Parse(dateStr.Substring(6, 4)), int.Parse(dateStr.Substring(3, 2)), int.Parse(dateStr.Substring(0, 2)), int.Parse(timeStr.Substring(0, 2)), int.Parse(timeStr.Substring(3, 2)), int.Parse(timeStr.Substring(6, 2)));

                string cardCode;
                string guardOnDuty;
                string readerId;
                
                //CardCode
                try
                {
                    // The decimal card number is rewritten as hex, left-padded with zeros to 10
                    // digits: "255" becomes "00000000FF". A field that is empty, non-numeric or
                    // missing leaves the code empty.
                    cardCode = long.Parse(eventRecord[4]).ToString("X").PadLeft(10, '0');
                }
                catch
                {
                    cardCode = String.Empty;
                }

                //GuardOnDuty                
                guardOnDuty = FindGuardByName(eventRecord[6]);

                //readerId                
                readerId = FindReaderIdByDescription(eventRecord[7]);

                // An event without a card code gets its event type id in the same 10-digit hex
                // form, so type 3 becomes "0000000003".
                if (cardCode == String.Empty)
                    cardCode = eventTypeId.ToString("X").PadLeft(10, '0');

                pm2er = new PatrolMaster2EventRecord(dateTime, eventTypeId, readerId, cardCode, guardOnDuty);                

                _eventsToBeImported.Add(pm2er);

                line = oldPatrolHSTFile.ReadLine();                
            }
            oldPatrolHSTFile.Close();

            LoadEventDataFromOldVersion(_eventsToBeImported);
        }

        /// <summary>
        /// Looks up the event type whose Description_PL equals the trimmed name. If several rows
        /// match, the last one read wins. If none match, or the query fails, 99 is returned.
        /// </summary>
        private static int FindEventTypeByName(string eventName)
        {
            int ret = 99;

            OleDbConnection odc = GetDatabaseConnection();

            OleDbCommand eventQuery = new OleDbCommand("SELECT EventTypeId FROM EventTypes WHERE Description_PL = @EVTNAME", odc);

            try
            {
                eventQuery.Parameters.Add(@"@EVTNAME", OleDbType.Char).Value = eventName.Trim();

                if (odc.State != ConnectionState.Open)
                    odc.Open();                

                OleDbDataReader oddr = eventQuery.ExecuteReader();

                while (oddr.Read())
                {
                    ret = oddr.GetInt32(0);
                }
            }
            catch
            {

            }

            return ret;
        }

        /// <summary>
        /// Inserts the parsed events in file order, one command per event.
        /// </summary>
        private void LoadEventDataFromOldVersion(List<PatrolMaster2EventRecord> _eventsToBeImported)
        {
            foreach (PatrolMaster2EventRecord pm2er in _eventsToBeImported)
            {
                ImportEventRecordFromOldVersion(pm2er);
            }
        }

        /// <summary>
        /// Writes one event row. Any OleDbException is swallowed, so a row that fails is skipped
        /// without notice.
        /// </summary>
        private void ImportEventRecordFromOldVersion(PatrolMaster2EventRecord pm2EvRec)
        {
            OleDbConnection conn = GetDatabaseConnection();

            if (conn.State != ConnectionState.Open)
                conn.Open();

            DateTime eventDateTime = pm2EvRec.Date;
            int eventType = pm2EvRec.EventTypeId;

            string readerId = pm2EvRec.ReaderId;
            string line_2 = pm2EvRec.CardCode;
            string guardOnDuty = pm2EvRec.GuardOnDuty;

            // The values follow the table's columns: the time is its fraction of a day, as the
            // other events hold it.
            OleDbCommand command = new OleDbCommand(@"INSERT INTO EventsHistory VALUES (@EVTDATE,@EVTTIME,@EVTID,@RDRID,@CRDCODE,@GRDONDUTY)", conn);

            
            command.Parameters.Add(@"@EVTDATE", OleDbType.Date).Value = eventDateTime;
            // The time of day as a fraction of a day: 12:00 gives 0.5, and 06:00 gives 0.25.
            command.Parameters.Add(@"@EVTTIME", OleDbType.Double).Value = eventDateTime.TimeOfDay.TotalDays;
            command.Parameters.Add(@"@EVTID", OleDbType.Integer).Value = eventType;
            command.Parameters.Add(@"@RDRID", OleDbType.Char).Value = readerId;
            command.Parameters.Add(@"@CRDCODE", OleDbType.Char).Value = line_2;
            command.Parameters.Add(@"@GRDONDUTY", OleDbType.Char).Value = guardOnDuty;

            try
            {
                command.ExecuteNonQuery();
            }
            catch (OleDbException)
            {
            }
        }

        /// <summary>
        /// Returns the ReaderId whose description equals the trimmed text. When no row matches,
        /// ExecuteScalar returns null and the explicit throw sends control to the catch. A DBNull
        /// value fails the string cast and lands there too. In both cases, and on any query error,
        /// the default string s008 is returned.
        /// </summary>
        private static string FindReaderIdByDescription(string readerDescr)
        {
            OleDbConnection odc = GetDatabaseConnection();

            OleDbCommand eventQuery = new OleDbCommand("SELECT ReaderId FROM Readers WHERE Description = @DESCR", odc);

            string readerId;

            try
            {
                eventQuery.Parameters.Add(@"@DESCR", OleDbType.Char).Value = readerDescr.Trim();

                if (odc.State != ConnectionState.Open)
                    odc.Open();

                readerId = (string)eventQuery.ExecuteScalar();

                if (readerId == null)
                    throw new ReaderIdEmptyException();
            }
            catch
            {
                readerId = PatrolMaster3.Strings.Misc.s008;
            }
            return readerId;
        }

        private static string FindGuardByName(string guardName)
        {
            OleDbConnection odc = GetDatabaseConnection();

            string line_1 = String.Empty;
            string line_2 = String.Empty;

            try
            {
                line_1 = guardName.Substring(0, 12).Trim();
                line_2 = guardName.Substring(12).Trim();
            }
            catch
            {

            }

            OleDbCommand eventQuery = new OleDbCommand("SELECT CardCode FROM Cards WHERE CardType=1 AND Description_Line_1 LIKE @LINE1" + " AND Description_Line_2 LIKE @LINE2", odc);

            // The "%" wildcards, the provider's, make this a substring match on both description
            // lines. With empty parts it matches any guard card, and ExecuteScalar returns the
            // first one.
            eventQuery.Parameters.Add(@"@LINE1", OleDbType.Char).Value = "%" + line_1 + "%";
            eventQuery.Parameters.Add(@"@LINE2", OleDbType.Char).Value = "%" + line_2 + "%";

            try
            {
                if (odc.State != ConnectionState.Open)
                    odc.Open();

                string guardCode = (string)eventQuery.ExecuteScalar();

                return guardCode;
            }
            catch
            {
                return ("----------");
            }
        }

        /// <summary>
        /// 2^40 - 1 = 1099511627775, which is FFFFFFFFFF in hex, the largest value that fits the 10
        /// hex digits card codes are padded to.
        /// </summary>
        public static long GetMaxCardCode()
        {
            return ((long)Math.Pow(2, 40) - 1);
        }
		
        /// <summary>
        /// Static wrapper around UnloadData.
        /// </summary>
        internal static void UnloadAllData()
        {
            UnloadData();
        }

        /// <summary>
        /// Reloads the shared data set from the database: cards, card types, readers, tours and
        /// database info, all on the one shared connection. The main form's own adapters are
        /// pointed at that connection before filling, while card types and database info use new
        /// adapters. rGTDataSet.Clear() empties every table first, so rows deleted in the database
        /// do not linger.
        /// </summary>
        internal static void FillDataSets()
        {
            OleDbConnection conn = GetDatabaseConnection();

            if (conn.State != ConnectionState.Open)
                conn.Open();            
            
            rGTDataSet.Clear();

            MainForm._mainFormRef._cardsAdapter.Connection = conn;
            _mainFormRef._cardsAdapter.Fill(rGTDataSet.Cards);

            rGTDataSet.CardTypes.Clear();

            CardTypesTableAdapter ctta = new CardTypesTableAdapter();
            ctta.Connection = conn;

            ctta.Fill(rGTDataSet.CardTypes);
            
            MainForm._mainFormRef._readersAdapter.Connection = conn;
            _mainFormRef._readersAdapter.Fill(rGTDataSet.Readers);

            // A 500 ms pause separates the readers fill from the tours fill.
            Thread.Sleep(500);                        

            MainForm._mainFormRef._toursAdapter.Connection = conn;
            _mainFormRef._toursAdapter.Fill(rGTDataSet.Tours);

            DatabaseInfoTableAdapter dbinfotta = new DatabaseInfoTableAdapter();
            dbinfotta.Connection = conn;

            dbinfotta.Fill(rGTDataSet.DatabaseInfo);            
        }

        /// <summary>
        /// Refills only the Readers and EventsHistory tables, using new adapters on the shared
        /// connection.
        /// </summary>
        internal static void UpdateReaderDataSet()
        {
            OleDbConnection conn = GetDatabaseConnection();

            if (conn.State != ConnectionState.Open)
                conn.Open();
            
            rGTDataSet.EventsHistory.Clear();
            rGTDataSet.Readers.Clear();

            ReadersTableAdapter rta = new ReadersTableAdapter();
            rta.Connection = conn;
            rta.Fill(rGTDataSet.Readers);

            rGTDataSet.EventsHistory.Clear();

            EventsHistoryTableAdapter evta = new EventsHistoryTableAdapter();
            evta.Connection = conn;
            evta.Fill(rGTDataSet.EventsHistory);            
        }
		
        private void wyjścieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes the main connection, if it exists and is open, before closing the form.
            if (mainDBCon != null && mainDBCon.State == ConnectionState.Open)
                mainDBCon.Close();
            this.Close();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void toursMenuStrip_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Static access to the main form's reader object. _mainFormRef must already be set, or the
        /// getter throws NullReferenceException.
        /// </summary>
        public static Patrol2Lcd PatrolReader
        {
            get
            {
                
                return _mainFormRef._patrolReader;
            }            
        }
        
        /// <summary>
        /// This flag and the two below are static views of fields on the one main form instance, so
        /// every caller reads and writes the same values.
        /// </summary>
        public static bool SelectingPortInProgress
        {
            get
            {
                return _mainFormRef._selectingPortInProgress;
            }
            set
            {
                _mainFormRef._selectingPortInProgress = value;
            }
        }        

        public static bool ReaderNotIdentified
        {
            get
            {
                return _mainFormRef._readerIsNotIdentified;
            }
            set
            {
                _mainFormRef._readerIsNotIdentified = value;
            }
        }

        public static bool WrongPortSelected
        {
            get
            {
                return _mainFormRef._wrongPortSelected;
            }
            set
            {
                _mainFormRef._wrongPortSelected = value;
            }
        }

        /// <summary>
        /// Toggles the navigation panel, using the menu item's check state as the current state so
        /// that the panel and the menu stay in step.
        /// </summary>
        private void navihationTreeToolStripButton4_Click(object sender, EventArgs e)
        {
            if (navigationTreeToolStripMenuItem.CheckState == CheckState.Checked)
            {
                splitContainer1.Panel1Collapsed = true;
                navigationTreeToolStripMenuItem.CheckState = CheckState.Unchecked;
            }
            else
            {
                splitContainer1.Panel1Collapsed = false;
                navigationTreeToolStripMenuItem.CheckState = CheckState.Checked;
            }
        }

        private void fileMenu_Click(object sender, EventArgs e)
        {

        }

        private void eventsHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the event history document with caption s024. The other event history handler
            // uses caption s049.
            documentsContainer1.ShowDocument(typeof(EventHistory), Strings.Misc.s024);
       }

        private void newWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the program operators document.
            documentsContainer1.ShowDocument(typeof(ProgramOperators), Strings.Misc.s062);
        }

        /// <summary>
        /// Besides storing the flag, the setter relabels the database menu item, with caption s063
        /// when the file is encrypted and s064 when it is not.
        /// </summary>
        public bool FileEncrypted
        {
            set
            {
                _fileEncrypted = value;

                if (value)
                    codeDBToolStripMenuItem.Text = Strings.Misc.s063;               
                else
                    codeDBToolStripMenuItem.Text = Strings.Misc.s064;                                   
            }

            get
            {
                return _fileEncrypted;
            }            
        }       
    }
}
