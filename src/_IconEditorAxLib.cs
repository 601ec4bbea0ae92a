/*
 * Bridges the connection-point events of a COM object to .NET delegates. The provider wraps the
 * object's connection-point container; the first handler added looks up the connection point and
 * creates the helper list. Each added handler gets its own sink helper, which is registered
 * through Advise and remembered with its cookie. Removing a handler unregisters its helper, and
 * removing the last one releases the connection point so that a later add starts over. Dispose or
 * the finalizer unregisters whatever is left. All of this shared state is changed only while
 * holding the monitor on the provider instance.
 */
namespace IconEditorAxLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// Sink object handed to the COM source. Every helper is advised on the same connection point,
    /// so each one receives all four callbacks but forwards only the one delegate field its add
    /// accessor filled in.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DIconEditorAxEvents_SinkHelper : _DIconEditorAxEvents
    {
        /// <summary>
        /// At most one of these four fields is set per helper. The add accessors set exactly one,
        /// and a null value leaves that one null too, which makes the helper a silent subscriber.
        /// </summary>
        public _DIconEditorAxEvents_SelectedEventHandler m_SelectedDelegate = null;
        public _DIconEditorAxEvents_HistoryModifiedEventHandler m_HistoryModifiedDelegate = null;
        public _DIconEditorAxEvents_IconModifiedEventHandler m_IconModifiedDelegate = null;
        public _DIconEditorAxEvents_ZoomChangedEventHandler m_ZoomChangedDelegate = null;
        /// <summary>
        /// Cookie returned by Advise. Unadvise needs it later to detach this particular helper.
        /// </summary>
        public int m_dwCookie = 0;

        /// <summary>
        /// Only the provider creates helpers, so a cookie is always stored right after Advise
        /// succeeds.
        /// </summary>
        internal _DIconEditorAxEvents_SinkHelper()
        {
        }

        /// <summary>
        /// Called by the COM source. With no HistoryModified delegate on this helper, the call is
        /// ignored.
        /// </summary>
        public void HistoryModified(short ObjectId)
        {
            if (this.m_HistoryModifiedDelegate != null)
            {
                this.m_HistoryModifiedDelegate(ObjectId);
            }
        }

        public void IconModified(short ObjectId)
        {
            if (this.m_IconModifiedDelegate != null)
            {
                this.m_IconModifiedDelegate(ObjectId);
            }
        }

        public void Selected(short ObjectId)
        {
            if (this.m_SelectedDelegate != null)
            {
                this.m_SelectedDelegate(ObjectId);
            }
        }

        /// <summary>
        /// The only callback with two arguments. Both scales are passed through unchanged.
        /// </summary>
        public void ZoomChanged(float oldScale, float newScale)
        {
            if (this.m_ZoomChangedDelegate != null)
            {
                this.m_ZoomChangedDelegate(oldScale, newScale);
            }
        }
    }

    internal sealed partial class _DIconEditorAxEvents_EventProvider : _DIconEditorAxEvents_Event, IDisposable
    {
        /// <summary>
        /// Created by Init and set back to null when the last helper is removed or on cleanup. It
        /// is non-null exactly when m_ConnectionPoint is non-null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Found lazily on the first add and released with ReleaseComObject once no helpers remain.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// The cast throws at construction if the object does not implement
        /// IConnectionPointContainer, so Init can rely on the field.
        /// </summary>
        public _DIconEditorAxEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
        }

        /// <summary>
        /// All four event properties follow the same add/remove pattern and differ only in which
        /// helper delegate field they use.
        /// </summary>
        public event _DIconEditorAxEvents_HistoryModifiedEventHandler HistoryModified
        {
            add
            {
                try
                {
                    Monitor.Enter(this);
                    // After the last removal the connection point is null again, so this check
                    // re-runs Init and a fresh list is created.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    // Adding the same delegate twice creates two helpers and two advisories, and
                    // the event is then delivered twice until both are removed.
                    _DIconEditorAxEvents_SinkHelper helper = new _DIconEditorAxEvents_SinkHelper();
                    int cookie = 0;
                    // If Advise throws, the helper never reaches the list. The finally block still
                    // releases the lock.
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_HistoryModifiedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            // Removes only the first helper whose delegate equals value. A null value or an
            // unknown delegate matches nothing and changes nothing.
            remove
            {
                try
                {
                    Monitor.Enter(this);
                    // The list is null before any add or after teardown, so removing a handler
                    // then does nothing.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _DIconEditorAxEvents_SinkHelper helper = (_DIconEditorAxEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Helpers subscribed to other events have null in this field and are
                            // skipped. Delegate Equals compares the target and method, so an
                            // equivalent delegate instance also matches.
                            if ((helper.m_HistoryModifiedDelegate != null) && helper.m_HistoryModifiedDelegate.Equals(value))
                            {
                                // The helper leaves the list before Unadvise, and the loop breaks
                                // right after, so the stale count and index are never used on the
                                // shortened list.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the list size before removal, so this branch runs when the
                                // list has just become empty and tears down the connection point.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern as HistoryModified, using m_IconModifiedDelegate.
        /// </summary>
        public event _DIconEditorAxEvents_IconModifiedEventHandler IconModified
        {
            add
            {
                try
                {
                    Monitor.Enter(this);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DIconEditorAxEvents_SinkHelper helper = new _DIconEditorAxEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_IconModifiedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                try
                {
                    Monitor.Enter(this);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _DIconEditorAxEvents_SinkHelper helper = (_DIconEditorAxEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_IconModifiedDelegate != null) && helper.m_IconModifiedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, using m_SelectedDelegate.
        /// </summary>
        public event _DIconEditorAxEvents_SelectedEventHandler Selected
        {
            add
            {
                try
                {
                    Monitor.Enter(this);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DIconEditorAxEvents_SinkHelper helper = new _DIconEditorAxEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_SelectedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                try
                {
                    Monitor.Enter(this);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _DIconEditorAxEvents_SinkHelper helper = (_DIconEditorAxEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_SelectedDelegate != null) && helper.m_SelectedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, using m_ZoomChangedDelegate, whose handler receives the old and new scale.
        /// </summary>
        public event _DIconEditorAxEvents_ZoomChangedEventHandler ZoomChanged
        {
            add
            {
                try
                {
                    Monitor.Enter(this);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DIconEditorAxEvents_SinkHelper helper = new _DIconEditorAxEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_ZoomChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                try
                {
                    Monitor.Enter(this);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _DIconEditorAxEvents_SinkHelper helper = (_DIconEditorAxEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_ZoomChangedDelegate != null) && helper.m_ZoomChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                    Monitor.Exit(this);
                }
            }
        }

        public void Dispose()
        {
            // A second call finds the connection point already null and does nothing.
            this.Cleanup();
            // After explicit cleanup the finalizer has nothing left to release, so it is skipped.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs when the provider is collected without Dispose.
        /// </summary>
        ~_DIconEditorAxEvents_EventProvider()
        {
            this.Cleanup();
        }

        /// <summary>
        /// Unadvises every helper still in the list and releases the connection point; with nothing
        /// advised it does nothing. The finalizer runs it too, so no exception leaves it.
        /// </summary>
        private void Cleanup()
        {
            try
            {
                Monitor.Enter(this);
                // The connection point and the list are set and cleared together, so a non-null
                // connection point means the list exists.
                if (this.m_ConnectionPoint != null)
                {
                    // For example, with three helpers still subscribed this makes three Unadvise
                    // calls and then one release.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _DIconEditorAxEvents_SinkHelper helper = (_DIconEditorAxEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // If an Unadvise call throws, the catch below swallows it, and the release and
                    // nulling are skipped for that call.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Called only from the add accessors while the lock is held and the connection point is
        /// null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
            // Interface ID of the outgoing event interface whose connection point is requested.
            Guid riid = new Guid("{4C976CC1-AD08-3800-98D4-2400904C20F3}");
            // If this throws, m_ConnectionPoint stays null and no list is created, so the next add
            // tries again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            // A new empty list on each Init, so helpers from an earlier torn-down connection never
            // carry over.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
    }
}
