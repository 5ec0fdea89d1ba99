/*
 * Turns the COM component's connection-point events into .NET events and declares its dispatch
 * interfaces. Adding a handler locks the provider, finds the connection point for
 * _DSecureFileDeleteWizardEvents on first use, creates one sink helper for that handler, advises
 * it, and keeps it with its cookie in a list shared by all six events. The component then calls
 * the methods of every advised sink by dispatch id, and each sink runs only the delegate it holds.
 * Removing a handler unadvises the first sink holding an equal delegate. When that sink was the
 * last in the list, the connection point is released and the list dropped, so the next add starts
 * over.
 */
namespace SecureFileDeleteWizardLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each delegate mirrors one method of _DSecureFileDeleteWizardEvents parameter for parameter;
    /// the sink helper passes the arguments on unchanged, and ComVisible(false) keeps these types
    /// out of what COM sees.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DSecureFileDeleteWizardEvents_OnCleanFreeSpaceEventHandler([MarshalAs(UnmanagedType.BStr)] string sDrive);

    [ComVisible(false)]
    public delegate void _DSecureFileDeleteWizardEvents_OnDirectoryDeletedEventHandler([MarshalAs(UnmanagedType.BStr)] string sDirectoryName);

    /// <summary>
    /// lErrorCode is handed over as the raw int the component sends; no mapping to exceptions
    /// happens here.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DSecureFileDeleteWizardEvents_OnErrorEventHandler(int lErrorCode, [MarshalAs(UnmanagedType.BStr)] string sErrorDescription);

    [ComVisible(false)]
    public delegate void _DSecureFileDeleteWizardEvents_OnFileDeletedEventHandler([MarshalAs(UnmanagedType.BStr)] string sFileName);

    /// <summary>
    /// Arguments keep the order of dispatch id 1 on the events interface, and the sink calls the
    /// delegate with them in that same order.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DSecureFileDeleteWizardEvents_OnFileDeleteProgressEventHandler(int lBytesProcessed, int lTotalFileSize, int lCurrentPassNumber, [MarshalAs(UnmanagedType.BStr)] string sFileName);

    [ComVisible(false)]
    public delegate void _DSecureFileDeleteWizardEvents_OnFreeSpaceWipeProgressEventHandler([MarshalAs(UnmanagedType.BStr)] string sDrive, int lPercentage, int lKBCleared, int lTotalFreeSpaceKB);

    /// <summary>
    /// Receives calls from the component on behalf of one handler. It implements the whole events
    /// interface because Advise registers an object for every event, yet the provider fills in only
    /// one delegate field, so the other five methods find null and return without doing anything.
    /// ClassInterface None exposes only the interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _DSecureFileDeleteWizardEvents_SinkHelper : _DSecureFileDeleteWizardEvents
    {
        /// <summary>
        /// Public so the provider can set the delegate right after Advise; a sink built by the
        /// provider has at most one of these six fields non-null.
        /// </summary>
        public _DSecureFileDeleteWizardEvents_OnFileDeleteProgressEventHandler m_OnFileDeleteProgressDelegate;
        public _DSecureFileDeleteWizardEvents_OnErrorEventHandler m_OnErrorDelegate;
        public _DSecureFileDeleteWizardEvents_OnFileDeletedEventHandler m_OnFileDeletedDelegate;
        public _DSecureFileDeleteWizardEvents_OnDirectoryDeletedEventHandler m_OnDirectoryDeletedDelegate;
        public _DSecureFileDeleteWizardEvents_OnFreeSpaceWipeProgressEventHandler m_OnFreeSpaceWipeProgressDelegate;
        public _DSecureFileDeleteWizardEvents_OnCleanFreeSpaceEventHandler m_OnCleanFreeSpaceDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise; remove passes it to Unadvise to detach
        /// exactly this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called by the component through dispatch id 1; the null check also covers a call that
        /// arrives between Advise and the provider's delegate assignment.
        /// </summary>
        public void OnFileDeleteProgress(int lBytesProcessed, int lTotalFileSize, int lCurrentPassNumber, string sFileName)
        {
            if (this.m_OnFileDeleteProgressDelegate != null)
            {
                this.m_OnFileDeleteProgressDelegate(lBytesProcessed, lTotalFileSize, lCurrentPassNumber, sFileName);
            }
        }

        public void OnError(int lErrorCode, string sErrorDescription)
        {
            if (this.m_OnErrorDelegate != null)
            {
                this.m_OnErrorDelegate(lErrorCode, sErrorDescription);
            }
        }

        /// <summary>
        /// A sink registered for a different event has a null field here, so that sink drops the
        /// call and only the sink holding a matching delegate runs it.
        /// </summary>
        public void OnFileDeleted(string sFileName)
        {
            if (this.m_OnFileDeletedDelegate != null)
            {
                this.m_OnFileDeletedDelegate(sFileName);
            }
        }

        public void OnDirectoryDeleted(string sDirectoryName)
        {
            if (this.m_OnDirectoryDeletedDelegate != null)
            {
                this.m_OnDirectoryDeletedDelegate(sDirectoryName);
            }
        }

        public void OnFreeSpaceWipeProgress(string sDrive, int lPercentage, int lKBCleared, int lTotalFreeSpaceKB)
        {
            if (this.m_OnFreeSpaceWipeProgressDelegate != null)
            {
                this.m_OnFreeSpaceWipeProgressDelegate(sDrive, lPercentage, lKBCleared, lTotalFreeSpaceKB);
            }
        }

        public void OnCleanFreeSpace(string sDrive)
        {
            if (this.m_OnCleanFreeSpaceDelegate != null)
            {
                this.m_OnCleanFreeSpaceDelegate(sDrive);
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates sinks; the zero cookie and null delegates are
        /// the state the provider expects before it sets the cookie and one delegate.
        /// </summary>
        internal _DSecureFileDeleteWizardEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnFileDeleteProgressDelegate = null;
            this.m_OnErrorDelegate = null;
            this.m_OnFileDeletedDelegate = null;
            this.m_OnDirectoryDeletedDelegate = null;
            this.m_OnFreeSpaceWipeProgressDelegate = null;
            this.m_OnCleanFreeSpaceDelegate = null;
        }
    }

    internal sealed partial class _DSecureFileDeleteWizardEvents_EventProvider : _DSecureFileDeleteWizardEvents_Event, System.IDisposable
    {
        /// <summary>
        /// The COM object passed to the constructor, seen as a connection-point container; kept for
        /// Init, which may run again after the last handler is removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sinks of all six events together; null before the first add and again after the last
        /// remove, and its Count decides when the connection point is released.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the events interface; null means not yet found or already released,
        /// and each add calls Init when it sees null.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point by the IID of the events interface, read from its Guid
        /// attribute, and starts an empty sink list, so both fields are set together.
        /// </summary>
        private void Init()
        {
            System.Guid EventsGUID = typeof(_DSecureFileDeleteWizardEvents).GUID;
            // If the container has no such connection point, this call throws, the list stays
            // unset, and the caller's finally still releases the lock.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref EventsGUID, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public event _DSecureFileDeleteWizardEvents_OnFileDeleteProgressEventHandler OnFileDeleteProgress
        {
            add
            {
                // Locking the provider itself makes adds and removes of all six events run one at
                // a time, since they share the list and the connection point.
                System.Threading.Monitor.Enter(this);
                try
                {
                    // This is the first handler, or the first since the last one was removed, so
                    // the connection point must be found and the list created.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSecureFileDeleteWizardEvents_SinkHelper NewSink = new _DSecureFileDeleteWizardEvents_SinkHelper();
                    int dwCookie = 0;
                    // Advise happens before the sink is stored; if it throws, the sink never
                    // enters the list and finally still releases the lock.
                    this.m_ConnectionPoint.Advise(NewSink, out dwCookie);
                    NewSink.m_dwCookie = dwCookie;
                    NewSink.m_OnFileDeleteProgressDelegate = value;
                    // The list is how remove later finds this sink and its cookie.
                    this.m_aEventSinkHelpers.Add(NewSink);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // A null list means nothing was added or everything was removed, so removing
                    // does nothing; removing a handler that was never added also does nothing.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // cnt is the total before removal and counts sinks of every event, not
                        // only this one, so cnt == 1 below means no handler of any event is left.
                        int cnt = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; index < cnt; index++)
                        {
                            _DSecureFileDeleteWizardEvents_SinkHelper sink = (_DSecureFileDeleteWizardEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                            // Delegate.Equals matches a delegate with the same target and method
                            // list, so a handler added twice needs two removes, each dropping the
                            // first match. Example: add h twice, giving 2 sinks; the first remove
                            // of h takes index 0 with cnt 2, and the connection stays open.
                            if ((sink.m_OnFileDeleteProgressDelegate != null) && sink.m_OnFileDeleteProgressDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise with the stored cookie stops the component from calling
                                // this sink.
                                this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                                // Example continued: the second remove of h sees cnt 1, so the
                                // connection point is released and both fields are set to null,
                                // and the next add calls Init again.
                                if (cnt == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Stop at the first match: the list is now one shorter, so going
                                // on with the old cnt would index past its end.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same add and remove scheme as OnFileDeleteProgress; only the delegate field set on the
        /// sink and compared on removal differs.
        /// </summary>
        public event _DSecureFileDeleteWizardEvents_OnErrorEventHandler OnError
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSecureFileDeleteWizardEvents_SinkHelper NewSink = new _DSecureFileDeleteWizardEvents_SinkHelper();
                    int dwCookie = 0;
                    this.m_ConnectionPoint.Advise(NewSink, out dwCookie);
                    NewSink.m_dwCookie = dwCookie;
                    NewSink.m_OnErrorDelegate = value;
                    this.m_aEventSinkHelpers.Add(NewSink);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int cnt = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; index < cnt; index++)
                        {
                            _DSecureFileDeleteWizardEvents_SinkHelper sink = (_DSecureFileDeleteWizardEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((sink.m_OnErrorDelegate != null) && sink.m_OnErrorDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                                if (cnt == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public event _DSecureFileDeleteWizardEvents_OnFileDeletedEventHandler OnFileDeleted
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSecureFileDeleteWizardEvents_SinkHelper NewSink = new _DSecureFileDeleteWizardEvents_SinkHelper();
                    int dwCookie = 0;
                    this.m_ConnectionPoint.Advise(NewSink, out dwCookie);
                    NewSink.m_dwCookie = dwCookie;
                    NewSink.m_OnFileDeletedDelegate = value;
                    this.m_aEventSinkHelpers.Add(NewSink);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int cnt = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; index < cnt; index++)
                        {
                            _DSecureFileDeleteWizardEvents_SinkHelper sink = (_DSecureFileDeleteWizardEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((sink.m_OnFileDeletedDelegate != null) && sink.m_OnFileDeletedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                                if (cnt == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public event _DSecureFileDeleteWizardEvents_OnDirectoryDeletedEventHandler OnDirectoryDeleted
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSecureFileDeleteWizardEvents_SinkHelper NewSink = new _DSecureFileDeleteWizardEvents_SinkHelper();
                    int dwCookie = 0;
                    this.m_ConnectionPoint.Advise(NewSink, out dwCookie);
                    NewSink.m_dwCookie = dwCookie;
                    NewSink.m_OnDirectoryDeletedDelegate = value;
                    this.m_aEventSinkHelpers.Add(NewSink);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int cnt = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; index < cnt; index++)
                        {
                            _DSecureFileDeleteWizardEvents_SinkHelper sink = (_DSecureFileDeleteWizardEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((sink.m_OnDirectoryDeletedDelegate != null) && sink.m_OnDirectoryDeletedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                                if (cnt == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public event _DSecureFileDeleteWizardEvents_OnFreeSpaceWipeProgressEventHandler OnFreeSpaceWipeProgress
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSecureFileDeleteWizardEvents_SinkHelper NewSink = new _DSecureFileDeleteWizardEvents_SinkHelper();
                    int dwCookie = 0;
                    this.m_ConnectionPoint.Advise(NewSink, out dwCookie);
                    NewSink.m_dwCookie = dwCookie;
                    NewSink.m_OnFreeSpaceWipeProgressDelegate = value;
                    this.m_aEventSinkHelpers.Add(NewSink);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int cnt = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; index < cnt; index++)
                        {
                            _DSecureFileDeleteWizardEvents_SinkHelper sink = (_DSecureFileDeleteWizardEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((sink.m_OnFreeSpaceWipeProgressDelegate != null) && sink.m_OnFreeSpaceWipeProgressDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                                if (cnt == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Last of the six events built on the same scheme; a change to the add or remove logic
        /// must be repeated in each of them.
        /// </summary>
        public event _DSecureFileDeleteWizardEvents_OnCleanFreeSpaceEventHandler OnCleanFreeSpace
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSecureFileDeleteWizardEvents_SinkHelper NewSink = new _DSecureFileDeleteWizardEvents_SinkHelper();
                    int dwCookie = 0;
                    this.m_ConnectionPoint.Advise(NewSink, out dwCookie);
                    NewSink.m_dwCookie = dwCookie;
                    NewSink.m_OnCleanFreeSpaceDelegate = value;
                    this.m_aEventSinkHelpers.Add(NewSink);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int cnt = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; index < cnt; index++)
                        {
                            _DSecureFileDeleteWizardEvents_SinkHelper sink = (_DSecureFileDeleteWizardEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((sink.m_OnCleanFreeSpaceDelegate != null) && sink.m_OnCleanFreeSpaceDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                                if (cnt == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Only stores the container; the cast throws InvalidCastException if the object does not
        /// support IConnectionPointContainer, and no COM connection is made until the first handler
        /// is added.
        /// </summary>
        public _DSecureFileDeleteWizardEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Runs Finalize now, then tells the garbage collector not to run it again later.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Late-bound dispatch interface: calls go through IDispatch by these ids, so ids, parameter
    /// order and BStr marshaling must match the component's type library.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("AF4D3830-683D-40AE-854D-F8CEE687A0C0")]
    public interface _DSecureFileDeleteWizard
    {
        [DispId(-552)]
        void AboutBox();
        [DispId(4)]
        bool UnlockSecureFileDeleteWizard([MarshalAs(UnmanagedType.BStr)] string sUnlockCode);
        [DispId(5)]
        bool DeleteFile([MarshalAs(UnmanagedType.BStr)] string sFileName, int lNumberOfPasses);
        [DispId(6)]
        bool ClearFreeSpace([MarshalAs(UnmanagedType.BStr)] string sDriveLetter, int lNumberOfPasses);
        [DispId(8)]
        bool DeleteDirectory([MarshalAs(UnmanagedType.BStr)] string sDirectory, int lNumberOfPasses);
        [DispId(9)]
        bool DeleteFiles([MarshalAs(UnmanagedType.BStr)] string sDirectory, [MarshalAs(UnmanagedType.BStr)] string sSearchPattern, bool bIncludeSubdirectories, int lPasses);
        [DispId(10)]
        void CancelCurrentOperation();
    }

    /// <summary>
    /// Source interface that the component calls back on; its GUID is what Init asks the container
    /// for, and the sink helper implements it so that the component can invoke these ids.
    /// </summary>
    [ComImport, Guid("045923C5-F80A-46B8-8AD6-ED3867720A3D"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DSecureFileDeleteWizardEvents
    {
        [DispId(1)]
        void OnFileDeleteProgress(int lBytesProcessed, int lTotalFileSize, int lCurrentPassNumber, [MarshalAs(UnmanagedType.BStr)] string sFileName);
        [DispId(2)]
        void OnError(int lErrorCode, [MarshalAs(UnmanagedType.BStr)] string sErrorDescription);
        [DispId(3)]
        void OnFileDeleted([MarshalAs(UnmanagedType.BStr)] string sFileName);
        [DispId(4)]
        void OnDirectoryDeleted([MarshalAs(UnmanagedType.BStr)] string sDirectoryName);
        [DispId(5)]
        void OnFreeSpaceWipeProgress([MarshalAs(UnmanagedType.BStr)] string sDrive, int lPercentage, int lKBCleared, int lTotalFreeSpaceKB);
        [DispId(6)]
        void OnCleanFreeSpace([MarshalAs(UnmanagedType.BStr)] string sDrive);
    }

    /// <summary>
    /// Coclass interface: callers hold the component by it. It joins the dispatch interface and
    /// the events, and carries the IID of _DSecureFileDeleteWizard.
    /// </summary>
    [ComImport, Guid("AF4D3830-683D-40AE-854D-F8CEE687A0C0"), CoClass(typeof(SecureFileDeleteWizardClass))]
    public interface SecureFileDeleteWizard : _DSecureFileDeleteWizard, _DSecureFileDeleteWizardEvents_Event
    {
    }

    /// <summary>
    /// The events of _DSecureFileDeleteWizardEvents as .NET events. ComEventInterface names the
    /// provider that the runtime creates to connect handlers to the component.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_DSecureFileDeleteWizardEvents), typeof(_DSecureFileDeleteWizardEvents_EventProvider))]
    public interface _DSecureFileDeleteWizardEvents_Event
    {
        /// <summary>
        /// Adding or removing a handler on these events goes to the provider's accessors, so each
        /// add advises a new sink with the component.
        /// </summary>
        event _DSecureFileDeleteWizardEvents_OnFileDeleteProgressEventHandler OnFileDeleteProgress;
        event _DSecureFileDeleteWizardEvents_OnErrorEventHandler OnError;
        event _DSecureFileDeleteWizardEvents_OnFileDeletedEventHandler OnFileDeleted;
        event _DSecureFileDeleteWizardEvents_OnDirectoryDeletedEventHandler OnDirectoryDeleted;
        event _DSecureFileDeleteWizardEvents_OnFreeSpaceWipeProgressEventHandler OnFreeSpaceWipeProgress;
        event _DSecureFileDeleteWizardEvents_OnCleanFreeSpaceEventHandler OnCleanFreeSpace;
    }
}
