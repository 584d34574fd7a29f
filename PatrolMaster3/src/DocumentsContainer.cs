/*
 * Hosts documents as pages of one TabControl. Each page holds a TabbedDocsItem wrapping the
 * document control, and _items keeps those wrappers in the same order as the pages. ShowDocument
 * either reuses a tab by caption or builds the document by reflection. Closing and moving between
 * tabs keep both lists in step, and selection changes raise ButtonStateChanged with the
 * neighbouring documents.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// One open document: it hosts the document's control as Controls[0].
    /// </summary>
    public class TabbedDocsItem : UserControl
    {
    }

    public class TabbedDocsItemCollection : Collection<TabbedDocsItem>
    {
    }

    /// <summary>
    /// The tabbed documents of the main window. A tab is known by its caption: showing a caption
    /// that is open selects its tab, any other creates the document in a new tab.
    /// </summary>
    public class DocumentsContainer : UserControl
    {
        private readonly TabControl _tabs = new TabControl();
        /// <summary>
        /// Index i here and in _tabs.TabPages always names the same document, because every add and
        /// remove touches both.
        /// </summary>
        private readonly TabbedDocsItemCollection _items = new TabbedDocsItemCollection();

        /// <summary>
        /// Carries the documents before and after the selected one, or null at either end.
        /// </summary>
        public event EventHandler<ButtonStateChangedEventArgs> ButtonStateChanged;

        public DocumentsContainer()
        {
            _tabs.Dock = DockStyle.Fill;
            _tabs.SelectedIndexChanged += delegate { OnButtonStateChanged(); };
            Controls.Add(_tabs);
        }

        /// <summary>
        /// Returns the container itself.
        /// </summary>
        public DocumentsContainer TabbedDocs
        {
            get { return this; }
        }

        public TabbedDocsItemCollection Items
        {
            get { return _items; }
        }

        public TabbedDocsItem SelectedDocument
        {
            get { return _tabs.SelectedIndex < 0 ? null : _items[_tabs.SelectedIndex]; }
            set
            {
                if (value != null)
                {
                    // A null value is ignored.
                    _tabs.SelectedIndex = _items.IndexOf(value);
                }
            }
        }

        /// <summary>
        /// A tab whose caption matches is selected and returned as is, even if docType or args
        /// differ. Otherwise docType must be a Control whose constructor takes args.
        /// </summary>
        public TabbedDocsItem ShowDocument(Type docType, string caption, params object[] args)
        {
            foreach (TabbedDocsItem open in _items)
            {
                if (open.Text == caption)
                {
                    SelectedDocument = open;
                    return open;
                }
            }
            Control document = (Control)Activator.CreateInstance(docType, args);
            // Mono's WebBrowser throws on Text.
            if (!(document is WebBrowser))
            {
                document.Text = caption;
            }
            document.Dock = DockStyle.Fill;
            TabbedDocsItem item = new TabbedDocsItem();
            item.Text = caption;
            item.Dock = DockStyle.Fill;
            item.Controls.Add(document);
            TabPage page = new TabPage(caption);
            page.Controls.Add(item);
            _items.Add(item);
            _tabs.TabPages.Add(page);
            SelectedDocument = item;
            OnButtonStateChanged();
            return item;
        }

        public void CloseAllTabbedDocs(string keepCaption)
        {
            // Runs from the end so that removing index i does not shift the indexes still to be
            // visited. A caption that no tab has closes every tab.
            for (int i = _items.Count - 1; i >= 0; i--)
            {
                if (_items[i].Text != keepCaption)
                {
                    TabPage page = _tabs.TabPages[i];
                    // Mono fails to remove the selected page while a control in it has the focus:
                    // its document goes first.
                    _items[i].Dispose();
                    _items.RemoveAt(i);
                    _tabs.TabPages.RemoveAt(i);
                    page.Dispose();
                }
            }
            OnButtonStateChanged();
        }

        public void SelectPreviousDocument()
        {
            if (_tabs.SelectedIndex > 0)
            {
                _tabs.SelectedIndex--;
            }
        }

        public void SelectNextDocument()
        {
            if (_tabs.SelectedIndex < _items.Count - 1)
            {
                _tabs.SelectedIndex++;
            }
        }

        private void OnButtonStateChanged()
        {
            if (ButtonStateChanged == null)
            {
                return;
            }
            int i = _tabs.SelectedIndex;
            TabbedDocsItem prev = i > 0 ? _items[i - 1] : null;
            // With three documents and the middle one selected, prev is the first and next is the
            // third; with none selected, both are null.
            TabbedDocsItem next = i >= 0 && i < _items.Count - 1 ? _items[i + 1] : null;
            ButtonStateChanged(this, new ButtonStateChangedEventArgs(prev, next));
        }
    }
}

namespace TabbedDocs
{
    /// <summary>
    /// Lets code that names TabbedDocs.DocumentsContainer use this class unchanged.
    /// </summary>
    public class DocumentsContainer : PatrolMaster3.DocumentsContainer
    {
    }
}
