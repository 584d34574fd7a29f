/*
 * Decides whether a named operator may run a command. An admin is allowed everything without any
 * database access. For anyone else, the constructor loads the operator's permission list once
 * through the Operators table adapter and keeps it for later checks. Each check compares whole
 * strings against that stored list, and an entry "ALL" grants every command. The constant class
 * supplies dotted command keys grouped by menu area.
 */
using System;

using System.Data.SqlClient;

namespace PatrolMaster3
{
    /// <summary>
    /// Some keys extend others, such as View.Tours.Add.Tours under View.Tours.Add. Matching
    /// compares whole strings, though, so holding View.Tours.Add does not grant
    /// View.Tours.Add.Tours; each key must be listed on its own.
    /// </summary>
    public static class PermisionsConsts
    {
        public static readonly string File_Import_Configuration_From_Patrol2 = "File.Import.ImportFromPatrol2";
        public static readonly string File_Import_Configuration = "File.Import.ImportConfiguration";
        public static readonly string File_Export_Configuration = "File.Export.ExportConfiguration";
        public static readonly string File_Delete_LastEvents = "File.Delete.DeleteOldestEvents";
        public static readonly string File_Export_Events = "File.Export.ExportEventsHistory";
        
        public static readonly string View_Checkpoints_Browse = "View.Checkpoints.Browse";
        public static readonly string View_Checkpoints_Add = "View.Checkpoints.Add";
        public static readonly string View_Checkpoints_Edit = "View.Checkpoints.Edit";
        public static readonly string View_Checkpoints_Delete = "View.Checkpoints.Delete";
        public static readonly string View_Checkpoints_PrintReport = "View.Checkpoints.PrintReport";

        public static readonly string View_Guards_Browse = "View.Guards.Browse";
        public static readonly string View_Guards_Add = "View.Guards.Add";
        public static readonly string View_Guards_Edit = "View.Guards.Edit";
        public static readonly string View_Guards_Delete = "View.Guards.Delete";
        public static readonly string View_Guards_PrintReport = "View.Guards.PrintReport";

        public static readonly string View_SpecialCards_Browse = "View.SpecialCards.Browse";
        public static readonly string View_SpecialCards_Add = "View.SpecialCards.Add";
        public static readonly string View_SpecialCards_Edit = "View.SpecialCards.Edit";
        public static readonly string View_SpecialCards_Delete = "View.SpecialCards.Delete";
        public static readonly string View_SpecialCards_PrintReport = "View.SpecialCards.PrintReport";

        public static readonly string View_UnknownCards_Browse = "View.UnknownCards.Browse";
        public static readonly string View_UnknownCards_Edit = "View.UnknownCards.Edit";
        public static readonly string View_UnknownCards_Delete = "View.UnknownCards.Delete";
        public static readonly string View_UnknownCards_PrintReport = "View.UnknownCards.PrintReport";
        
        public static readonly string View_Tours_Browse = "View.Tours.Browse";
        public static readonly string View_Tours_Add = "View.Tours.Add";
        public static readonly string View_Tours_Add_Tours = "View.Tours.Add.Tours";
        public static readonly string View_Tours_Add_ToursVisits = "View.Tours.Add.ToursVisits";
        public static readonly string View_Tours_Add_CopyPatterns = "View.Tours.Add.CopyPatterns";
        public static readonly string View_Tours_Edit = "View.Tours.Edit";
        public static readonly string View_Tours_Delete = "View.Tours.Delete";
        public static readonly string View_Tours_PrintReport = "View.Tours.PrintReport";

        public static readonly string View_Readers_Browse = "View.Readers.Browse";
        public static readonly string View_Readers_Add = "View.Readers.Add";
        public static readonly string View_Readers_Edit = "View.Readers.Edit";
        public static readonly string View_Readers_Delete = "View.Readers.Delete";
        public static readonly string View_Readers_PrintReport = "View.Readers.PrintReport";
        public static readonly string View_Readers_SendConfiguration = "View.Readers.SendConfiguration";
        public static readonly string View_Readers_DownloadEvents = "View.Readers.DownloadEvents";
        public static readonly string View_Readers_DeleteEventsFromReader = "View.Readers.DeleteEventsFromReader";
        public static readonly string View_Readers_RestoreDeletedEvents = "View.Readers.RestoreDeletedEvents";


        public static readonly string View_EventsHistory_Browse = "View.EventsHistory.Browse";
        public static readonly string View_EventsHistory_Add = "View.EventsHistory.Add";
        public static readonly string View_EventsHistory_VerifyToursWithHistory = "View.EventsHistory.VerifyToursWithHistory";
        public static readonly string View_EventsHistory_PrintReport = "View.EventsHistory.PrintReport";

        public static readonly string Reports_Checkpoints = "Reports.Checkpoints";
        public static readonly string Reports_Guards = "Reports.Guards";
        public static readonly string Reports_Tours = "Reports.Tours";
        public static readonly string Reports_Readers = "Reports.Readers";

        public static readonly string Tools_Operators_Browse = "Tools.Operators.Browse";
        public static readonly string Tools_Operators_Add = "Tools.Operators.Add";
        public static readonly string Tools_Operators_Edit = "Tools.Operators.Edit";
        public static readonly string Tools_Operators_Delete = "Tools.Operators.Delete";
        public static readonly string Tools_DataFile_SetPassword = "Tools.DataFile.SetPassword";
        public static readonly string Tools_DataFile_EncodeDecode = "Tools.DataFile.EncodeDecode";
        public static readonly string Tools_DataFile_CompactRepair = "Tools.DataFile.CompactRepair";
    }

    public class Permissions
    {
        /// <summary>
        /// This stays null for an admin, because the constructor skips the lookup. Otherwise it
        /// holds the entries loaded for the operator, which may be empty.
        /// </summary>
        string[] _commandsPermissions;
        bool _isAdmin;
        public Permissions(string connectionString, string operatorName, bool isAdmin)
        {
            // Admin status comes from the caller, not from the database. When it is true no query
            // runs, so a bad connection string goes unnoticed.
            _isAdmin = isAdmin;
            if (!isAdmin)
            {
                _commandsPermissions = GetOperatorCommandsPermissions(connectionString, operatorName);
            }
        }

        /// <summary>
        /// The admin check comes first because _commandsPermissions is null for admins. For
        /// everyone else, the static overload scans the list.
        /// </summary>
        public bool ContainsCommand(string command)
        {
            if (_isAdmin) return true;

            return ContainsCommand(_commandsPermissions, command);
        }

        /// <summary>
        /// Grants if any one of the commands is allowed. An admin gets true even for an empty
        /// array, while a non-admin gets false for it.
        /// </summary>
        public bool ContainsCommand(string[] commands)
        {
            if (_isAdmin) return true;

            return ContainsCommand(_commandsPermissions, commands);
        }

        /// <summary>
        /// Reads the operator's row by name and splits its PermissionKey on ";". For example,
        /// "View.Guards.Browse;View.Guards.Add" gives two entries, and a trailing ";" adds an empty
        /// entry that matches only an empty command.
        /// </summary>
        public static string[] GetOperatorCommandsPermissions(string connectionString, string operatorName)
        {
            PatrolMaster3.RGTDataSetTableAdapters.OperatorsTableAdapter adapter = new PatrolMaster3.RGTDataSetTableAdapters.OperatorsTableAdapter();
            adapter.Connection.ConnectionString = connectionString;

            try
            {
                RGTDataSet.OperatorsDataTable ds = null;
                // A SystemException from the query is swallowed, so a failed read is treated like
                // an unknown operator: no permissions rather than an error. Exceptions of other
                // types still propagate.
                try
                {
                    ds = adapter.GetDataByOperatorName(operatorName);
                }
                catch (SystemException)
                {
                }
                // Returns an empty array rather than null, so callers can iterate over it, and
                // ContainsCommand then returns false for every command.
                if (ds == null || ds.Rows.Count == 0)
                {
                    return new string[0];
                }
                // Only the first row is used if several rows match the name.
                string t = ds[0].PermissionKey;
                string[] array = t.Split(';');
                return array;
            }
            finally
            {
                // Dispose runs on every path, including the early empty return and any exception
                // that propagates.
                if (adapter != null)
                {
                    adapter.Dispose();
                }
            }
        }

        /// <summary>
        /// A linear scan using exact, case-sensitive string equality. A null list grants nothing.
        /// </summary>
        public static bool ContainsCommand(string[] commandsPermissions, string command)
        {
            if (commandsPermissions != null)
            {
                foreach (string item in commandsPermissions)
                {
                    // "ALL" is admin
                    if (item == command || item == "ALL")
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// An any-of check that stops at the first allowed command; an empty commands array yields
        /// false.
        /// </summary>
        public static bool ContainsCommand(string[] commandsPermissions, string[] commands)
        {
            foreach (string command in commands)
            {
                if (ContainsCommand(commandsPermissions, command))
                {
                    return true;
                }
            }
            return false;
        }

    }
}
