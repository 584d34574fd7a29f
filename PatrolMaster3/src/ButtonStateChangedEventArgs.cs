/*
 * Carries a previous and a next tabbed document item for an event; the constructor fixes both and
 * they are only read afterwards.
 */
using System;

namespace PatrolMaster3
{
    public class ButtonStateChangedEventArgs : EventArgs
    {
        TabbedDocsItem _nextDoc;
        TabbedDocsItem _prevDoc;

        /// <summary>
        /// Both arguments are stored as given, with no null check, so either property may return
        /// null.
        /// </summary>
        [CLSCompliant(false)]
        public ButtonStateChangedEventArgs(TabbedDocsItem prevDoc, TabbedDocsItem nextDoc)
        {
            _prevDoc = prevDoc;
            _nextDoc = nextDoc;
        }

        [CLSCompliant(false)]
        public TabbedDocsItem NextDoc
        {
            get { return _nextDoc; }
        }

        [CLSCompliant(false)]
        public TabbedDocsItem PrevDoc
        {
            get { return _prevDoc; }
        }
    }
}
