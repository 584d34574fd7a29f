/*
 * Gathers small shared types: two list box item classes that pair a displayed description with a
 * key kept alongside it, a set of ApplicationException subclasses whose messages come from
 * Strings.Misc, helpers that throw InvalidOperationException, the BackgroundTask codes for long
 * operations, delegate signatures, and a formatting helper. The list box items return their
 * description from ToString, which is the text a list box displays, while the key stays reachable
 * through a property.
 */
using System;
using System.Windows.Forms;
using PatrolMasterProxy;


namespace PatrolMaster3
{
    #region private classes

    /// <summary>
    /// List box entry for a reader: shows the description and keeps the reader id alongside it.
    /// </summary>
    class ReaderListBoxItem
    {
        private string _readerId = null;
        private string _description = null;

        /// <summary>
        /// Takes the id first and the description second; GuardCPListBoxItem takes its two strings
        /// in the opposite order.
        /// </summary>
        public ReaderListBoxItem(string readerId, string descr)
        {
            _description = descr;
            _readerId = readerId;
        }

        public override string ToString()
        {
            return _description;
        }

        //uno di molti metodi per dare un nome (sensibile al contesto) alle proprieta'
        //vedasi  in Visual Studio 2008 View->Object Explorer->PatrolMaster3->ReaderListBoxItem->Base Types
        public string ReaderName
        {
            // ReaderName and ToString share _description, so setting the name also changes the
            // text ToString returns.
            get { return this._description; }
            set { _description = value; }
        }

        public string ReaderId
        {
            set { _readerId = value; }
            get { return _readerId; }
        }
    }

    #endregion

    #region exceptions

    /// <summary>
    /// These helpers always throw, so code placed after a call to them is never reached.
    /// </summary>
    public static class InvalidDatabaseOperationExceptions
    {
        public static void ThrowNotConnectionString()
        {
            throw new InvalidOperationException(Strings.Misc.s183);
        }

        public static void ThrowNotFillDataSet()
        {
            throw new InvalidOperationException(Strings.Misc.s184);
        }
    }

    /// <summary>
    /// Every exception class below except EventsExistException has only a parameterless constructor
    /// that passes a Strings.Misc text as its message.
    /// </summary>
    public class Patrol2OperatorWrongPasswordException : ApplicationException
    {
        public Patrol2OperatorWrongPasswordException()
            : base(Strings.Misc.s185)
        { }
    }

    public class Patrol2LoginIsEmptyException : ApplicationException
    {
        public Patrol2LoginIsEmptyException()
            : base(Strings.Misc.s186)
        { }
    }

    public class Patrol2DuplicateOperatorLogin : ApplicationException
    {
        public Patrol2DuplicateOperatorLogin()
            : base(Strings.Misc.s187)
        { }
    }

    public class PatrolMaster3InsufficientPrivilegesException : ApplicationException
    {
        public PatrolMaster3InsufficientPrivilegesException()
            : base(Strings.Misc.s188)
        {}
    }

    public class PatrolMaster3NoFTDIDevicesConnected : ApplicationException
    {
        public PatrolMaster3NoFTDIDevicesConnected()
            : base(Strings.Misc.s299)
        {}
    }

    public class PatrolMaster3UserAdminCannotBeDeleted : ApplicationException
    {
        public PatrolMaster3UserAdminCannotBeDeleted()
            : base(Strings.Misc.s189)
        { }
    }

    public class Patrol2InvalidDBFilePassword : ApplicationException
    {
        public Patrol2InvalidDBFilePassword()
            : base(Strings.Misc.s190)
        { }
    }

    public class Patrol2InvalidAdminPermission : ApplicationException
    {
        public Patrol2InvalidAdminPermission()
            : base(Strings.Misc.s191)
        { }
    }

    public class Patrol2NewPasswordsTextsDoNotMatch : ApplicationException
    {
        public Patrol2NewPasswordsTextsDoNotMatch()
            : base(Strings.Misc.s192)
        { }
    }

    public class Patrol2CheckPointIsEmptyException : ApplicationException
    {
        public Patrol2CheckPointIsEmptyException()
            : base(Strings.Misc.s193)
        { }
    }

    public class Patrol2TimeOfVisitIsEmptyException : ApplicationException
    {
        public Patrol2TimeOfVisitIsEmptyException()
            : base(Strings.Misc.s194)
        { }
    }

    public class Patrol2CardCodeOverflowException : ApplicationException
    {
        public Patrol2CardCodeOverflowException()
            : base(Strings.Misc.s195)
        { }
    }

    public class Patrol2RecordDeletedException : ApplicationException
    {
        public Patrol2RecordDeletedException()
            : base(Strings.Misc.s196)
        { }
    }

    /* Patrol2 new exceptions handlers */

    public class CardIsNullException : ApplicationException
    {
        public CardIsNullException()
            : base(Strings.Misc.s197)
        { }
    }

    public class DescriptionsEmptyException : ApplicationException
    {
        public DescriptionsEmptyException()
            : base(Strings.Misc.s198)
        { }
    }

    public class ReaderIdEmptyException : ApplicationException
    {
        public ReaderIdEmptyException()
            : base(Strings.Misc.s199)
        { }
    }

    public class ReaderNameEmptyException : ApplicationException
    {
        public ReaderNameEmptyException()
            : base(Strings.Misc.s200)
        { }
    }

    public class NameOrFirstNameEmptyException : ApplicationException
    {
        public NameOrFirstNameEmptyException()
            : base(Strings.Misc.s201)
        { }
    }

    public class DescriptionTooLongException : ApplicationException
    {
        public DescriptionTooLongException()
            : base(Strings.Misc.s202)
        { }
    }

    public class TourDescriptionIsNullException : ApplicationException
    {
        public TourDescriptionIsNullException()
            : base(Strings.Misc.s203)
        { }
    }

    public class PortNameEmptyException : ApplicationException
    {
        public PortNameEmptyException()
            : base(Strings.Misc.s204)
        { }
    }

    public class PatrolNotConnectedException : ApplicationException
    {
        public PatrolNotConnectedException()
            : base(Strings.Misc.s205)
        { }
    }

    /// <summary>
    /// Unlike the other exceptions, carries a count of events alongside its message; the
    /// constructor stores it and the property can change it later.
    /// </summary>
    public class EventsExistException : ApplicationException
    {
        private int _evCount;
        public int EventCount { get { return _evCount; } set { _evCount = value; } }
        
        public EventsExistException(int evCount)
            : base(Strings.Misc.s206)
        {
            _evCount = evCount;
        }
    }
    #endregion

    /// <summary>
    /// Members up to PREPARING_DATA take the implicit values 0 to 6, while OTHER_LONG_TASK is
    /// pinned to 99; inserting a member among the first seven renumbers those after it but leaves
    /// 99 unchanged.
    /// </summary>
    public enum BackgroundTask
    {
        IDENTIFYING_READER,   //0 - saniamo subito dopo la connessione
        READING_EVENTS,       //1 - saniamo all'inizio dell'operazione di download
        CONFIGURING_READER,   //2 - saniamo subito dopo il termine del download
        ANALYZING_EVENTS,     //3 - saniamo prima dell'analisi eventi
        GENERATING_EMPTY_COMPARISON_SHEET, //4 - saniamo prima della generazione della griglia tour
        COMPARING_TOUR_WITH_HISTORY, //5 - saniamo prima del confronto eventi vs memoria percorsi
        PREPARING_DATA, //6 - saniamo prima dell'compilazione del datagridview di risultato
        OTHER_LONG_TASK = 99 //99 - per tutte le altre operazioni lunghe
    }

    /// <summary>
    /// ReadEventAsync returns an array of EventRecord and passes out an int through threadId; the
    /// next two signatures take a time or a duration together with a message.
    /// </summary>
    public delegate PatrolMasterProxy.EventRecord[] ReadEventAsync(out int threadId);
    public delegate void PatrolOperationStarEnd(DateTime t, string msg);
    public delegate void PatrolOperationElapsedTime(TimeSpan ts, string msg);

    /// <summary>
    /// Takes two label texts and an integer progress value.
    /// </summary>
    public delegate void SetLabelProc(string lblText, string perclblText, int progr);

    internal interface IDocument
    {
        void RefreshCurrentRow();
    }
    


    public static class LocalizedString
    {
        /// <summary>
        /// Restituisce la stringa formattata localizzata
        /// </summary>
        /// <param name="localizedFormat">il formato della stringa localizzata, usare PatrolMaster3.Strings.Misc</param>
        /// <param name="miscKey">il numero di chiave in PatrolMaster3.Strings.Misc, per es.: Patrol2.Strings.Misc.s166</param>
        /// <param name="args">uno o piu' parametri da inserire nella stringa, (per es.: {0}, {1})</param>
        /// <returns>la stringa formattata localizzata, o la stringa vuota in caso di errori d formattazione</returns>
        public static string Format(string localizedFormat, int miscKey, params Object[] args)
        {
            // Starts empty so a format error returns empty text instead of throwing: Format("{0}
            // of {1}", 0, 3, 5) gives "3 of 5", while "{2}" with only two arguments raises
            // FormatException and yields "". A null format raises ArgumentNullException, which is
            // not caught and still escapes.
            string result = "";

            try
            {
                result = String.Format(localizedFormat, args);
            }
            catch (FormatException)
            {}

            return result; 
        }
    }


    /// <summary>
    /// List box entry for a guard or control point: shows the description and keeps the card code
    /// alongside it.
    /// </summary>
    class GuardCPListBoxItem
    {
        private string _description = null;
        private string _cardCode = null;

        /// <summary>
        /// Description comes first and card code second, the reverse of ReaderListBoxItem's
        /// constructor, so swapped arguments compile without any warning.
        /// </summary>
        public GuardCPListBoxItem(string descr, string cCode)
        {
            _description = descr;
            _cardCode = cCode;
        }

        public override string ToString()
        {
            return _description;
        }

        public string GuardName
        {
            get { return this._description; }
            set { _description = value; }
        }

        public string CardCode
        {
            set { _cardCode = value; }
            get { return _cardCode; }
        }

    }

}
