using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;

namespace DORLAFEN_Patterns.Observer
{
    /// <summary>
    /// Add type for Add function.
    /// Difine Add type to tail or head
    /// </summary>
    public enum AttachType
    {
        /// <summary>
        /// Add to head of Observer list
        /// </summary>
        eHead,
        /// <summary>
        /// Add to tail of Observer list
        /// </summary>
        eTail
    }

    /// <summary>
    /// Observer interface
    /// </summary>
    public interface IObserver
    {
        /// <summary>
        /// Update observer
        /// </summary>
        void Update(object subject, int nMsgNotify, object parameter);
    }

    /// <summary>
    /// Subject: Send notify to observers
    /// </summary>
    public interface ISubject
    {
        /// <summary>
        /// Attach observer
        /// </summary>
        void Attach(IObserver observer, AttachType nType);

        /// <summary>
        /// Attach observer : AttachType.eTail
        /// </summary>
        void Attach(IObserver observer);

        /// <summary>
        /// Detach observer
        /// </summary>
        void Detach(IObserver observer);

        /// <summary>
        /// Notify observers
        /// </summary>
        void Notify(int nMsgNotify);

        /// <summary>
        /// Notity observers with parameter
        /// </summary>
        void Notify(int nMsgNotify, object parameter);
    }

    /// <summary>
    /// Class Subject implements ISubject interface
    /// </summary>
    [Serializable]
    public class Subject : ISubject, IDeserializationCallback
    {
        /// <summary>
        /// Disable notification all Subject object
        /// </summary>
        private static bool m_bAllowNotify = true;

        /// <summary>
        /// List of observers
        /// </summary>
        [NonSerialized]
        private List<IObserver> m_LstObserver; 
        /// <summary>
        /// List observer is deleted
        /// </summary>
        [NonSerialized]
        private List<IObserver> m_LstObserverDetach;
        /// <summary>
        /// List observer is attached
        /// </summary>
        [NonSerialized]
        private List<ObserverAttach> m_LstObserverAttach;
        /// <summary>
        /// List observer was existed but not change
        /// </summary>
        [NonSerialized]
        private List<IObserver> m_LstObserverNoChange;
        /// <summary>
        /// Object sync reference
        /// </summary>
        [NonSerialized]
        private object m_ObjSync;
        /// <summary>
        /// Notification number. If there are many notifications, when notify done
        /// check if observes added. Attach observer 1 by 1
        /// </summary>
        [NonSerialized]
        private int m_nNotifyNumber;
        /// <summary>
        /// Constructor.
        /// </summary>
        public Subject()
        {
            m_LstObserver = new List<IObserver>();
            m_LstObserverDetach = new List<IObserver>();
            m_LstObserverAttach = new List<ObserverAttach>();
            m_LstObserverNoChange = new List<IObserver>();
            m_ObjSync = new object();
            m_nNotifyNumber = 0;
        }

        /// <summary>
        /// Call back, when deserialize object
        /// </summary>
        /// <param name="sender">sender</param>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            // Observer lists are not serialized, so a deserialized Subject starts with no
            // observers.
            m_LstObserver = new List<IObserver>();
            m_LstObserverDetach = new List<IObserver>();
            m_LstObserverAttach = new List<ObserverAttach>();
            m_LstObserverNoChange = new List<IObserver>();
            m_ObjSync = new object();
            m_nNotifyNumber = 0;
        }

        /// <summary>
        /// Disable notification all Subject object
        /// </summary>
        public static bool AllowNotify
        {
            set
            {
                m_bAllowNotify = value;
            }

            get
            {
                return m_bAllowNotify;
            }
        }

        /// <summary>
        /// Declare log to save error
        /// </summary>
        private static readonly log4net.ILog m_log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Get a list of attachments
        /// </summary>
        public List<IObserver> ObserverArrayList
        {
            get
            {
                // Returns the live list; changing it outside the locks bypasses the queuing rules.
                return m_LstObserver;
            }
        }

        /// <summary>
        /// Attach observer with type
        /// </summary>
        /// <param name="observer">Observer</param>
        /// <param name="nType">type to add observer</param>
        public void Attach(IObserver observer, AttachType nType)
        {
            if (observer == null)
            {
                return;
            }

            // The counter is 1 only when no notification or other attach/detach is running, so the
            // list can be changed directly; otherwise the request is queued and applied by
            // CheckObservers later.
            if (System.Threading.Interlocked.Increment(ref m_nNotifyNumber) == 1)
            {
                lock (m_LstObserver)
                {
                    CheckObservers();
                    if (!m_LstObserver.Contains(observer))
                    {
                        if (nType == AttachType.eTail)
                        {
                            m_LstObserver.Add(observer);
                        }
                        else
                        {
                            // eHead puts the newest observer first, so it is updated before older
                            // ones.
                            m_LstObserver.Insert(0, observer);
                        }
                    }
                }
            }
            else
            {
                AddObserver(observer, nType);
            }
            // Must be paired with the increment on every path, or all later changes stay queued
            // forever.
            System.Threading.Interlocked.Decrement(ref m_nNotifyNumber);
        }

        /// <summary>
        /// Attach observer to tail of observer list
        /// </summary>
        /// <param name="observer">Observer</param>
        public void Attach(IObserver observer)
        {
            if (observer == null)
            {
                return;
            }
            if (System.Threading.Interlocked.Increment(ref m_nNotifyNumber) == 1)
            {
                lock (m_LstObserver)
                {
                    CheckObservers();
                    if (!m_LstObserver.Contains(observer))
                    {
                        m_LstObserver.Add(observer);
                    }
                }
            }
            else
            {
                AddObserver(observer, AttachType.eTail);
            }
            System.Threading.Interlocked.Decrement(ref m_nNotifyNumber);
        }

        /// <summary>
        ///  Detach observer
        /// </summary>
        /// <param name="observer">Object observer</param>
        public void Detach(IObserver observer)
        {
            if (observer == null)
            {
                return;
            }

            // Same rule as Attach: during a notification the removal is queued, since removing
            // from the list being enumerated would throw.
            if (System.Threading.Interlocked.Increment(ref m_nNotifyNumber) == 1)
            {
                lock (m_LstObserver)
                {
                    CheckObservers();
                    // Removing an observer that is not in the list does nothing.
                    m_LstObserver.Remove(observer);
                }
            }
            else
            {
                DetachObserver(observer);
            }
            System.Threading.Interlocked.Decrement(ref m_nNotifyNumber);
        }

        /// <summary>
        /// Add observer to list of observers
        /// </summary>
        /// <param name="observer">Object observer</param>
        /// <param name="nType">type to add observer</param>
        void AddObserver(IObserver observer, AttachType nType)
        {
            lock (m_ObjSync)
            {
                bool bExist = false;
                // Keeps one queued attach per observer; a second Attach while queued keeps the
                // first AttachType.
                foreach (ObserverAttach obsAttach in this.m_LstObserverAttach)
                {
                    if (obsAttach.Observer == observer)
                    {
                        bExist = true;
                        break;
                    }
                }

                if (!bExist)
                {
                    ObserverAttach observerAttch = new ObserverAttach();
                    observerAttch.Observer = observer;
                    observerAttch.Type = nType;
                    m_LstObserverAttach.Add(observerAttch);
                }
            }
        }

        /// <summary>
        /// Detach observer from observers
        /// </summary>
        /// <param name="observer">Object observer</param>
        void DetachObserver(IObserver observer)
        {
            lock (m_ObjSync)
            {
                // Duplicate detach requests are queued once.
                if (!m_LstObserverDetach.Contains(observer))
                {
                    m_LstObserverDetach.Add(observer);
                }
            }
        }

        /// <summary>
        /// Check the list
        /// if there are some observers which in wating list for adding; AddObserver to a detach list
        /// if there are some observers which in waiting lis for deleting; DetachObserver to another detach list
        /// </summary>
        void CheckObservers()
        {
            // Must run under the m_LstObserver lock, as callers do, because it changes that list.
            if (m_LstObserverAttach.Count > 0 || m_LstObserverDetach.Count > 0)
            {
                lock (m_ObjSync)
                {
                    // An observer both queued for attach and for detach is marked as no change, so
                    // neither request is applied, whatever their order.
                    foreach (IObserver removed in m_LstObserverDetach)
                    {
                        foreach (ObserverAttach obsAttach in m_LstObserverAttach)
                        {
                            if (removed == obsAttach.Observer)
                            {
                                m_LstObserverNoChange.Add(obsAttach.Observer);
                            }
                        }
                    }

                    if (m_LstObserverDetach.Count > 0)
                    {
                        foreach (IObserver removed in m_LstObserverDetach)
                        {
                            if (!m_LstObserverNoChange.Contains(removed))
                            {
                                m_LstObserver.Remove(removed);
                            }
                        }
                        // Queues are cleared after applying so a request is never applied twice.
                        m_LstObserverDetach.Clear();
                    }
                    if (m_LstObserverAttach.Count > 0)
                    {
                        foreach (ObserverAttach obsAttach in m_LstObserverAttach)
                        {
                            IObserver observer = obsAttach.Observer;
                            AttachType nType = obsAttach.Type;

                            if (!m_LstObserver.Contains(observer) && !m_LstObserverNoChange.Contains(observer))
                            {
                                if (nType == AttachType.eTail)
                                {
                                    m_LstObserver.Add(observer);
                                }
                                else
                                {
                                    m_LstObserver.Insert(0, observer);
                                }
                            }
                        }
                        m_LstObserverAttach.Clear();
                    }
                    // The no-change list is only scratch space for this pass.
                    m_LstObserverNoChange.Clear();
                }
            }

        }

        /// <summary>
        /// Notify message to observers
        /// </summary>
        /// <param name="nMsgNotify">Message notify</param>
        public virtual void Notify(int nMsgNotify)
        {
            NotifyImplement(nMsgNotify, null);
        }

        /// <summary>
        /// Notify message to observers with a parameter
        /// </summary>
        /// <param name="nMsgNotify">Message notify</param>
        /// <param name="parameter">parameter</param>
        public virtual void Notify(int nMsgNotify, object parameter)
        {
            NotifyImplement(nMsgNotify, parameter);
        }

        /// <summary>
        /// Message notify implement
        /// </summary>
        /// <param name="nMsgNotify">Message notify</param>
        /// <param name="parameter">parameter</param>
        void NotifyImplement(int nMsgNotify, object parameter)
        {
            // A static switch: turning it off silences every Subject at once, and notifications
            // sent meanwhile are lost, not queued.
            if (!m_bAllowNotify)
            {
                return;
            }

            lock (m_LstObserver)
            {
                // Applies requests queued during earlier notifications before this one runs,
                // unless another notification or change is still in progress.
                if (m_nNotifyNumber == 0)
                {
                    CheckObservers();
                }
                // Raising the counter makes Attach/Detach called from inside Update queue their
                // change instead of altering the list under the foreach.
                Interlocked.Increment(ref m_nNotifyNumber);
                try
                {
                    foreach (IObserver observer in m_LstObserver)
                    {
                        observer.Update(this, nMsgNotify, parameter);
                    }
                    // Observers attached during this notification also get it once now, though they
                    // join the list only at the next CheckObservers.
                    if (m_LstObserverAttach.Count > 0)
                    {
                        lock (m_ObjSync)
                        {
                            foreach (ObserverAttach obsAttach in m_LstObserverAttach.ToArray())
                            {
                                if (!m_LstObserver.Contains(obsAttach.Observer))
                                {
                                    obsAttach.Observer.Update(this, nMsgNotify, parameter);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // The counter is lowered even if an Update throws.
                    Interlocked.Decrement(ref m_nNotifyNumber);
                }
            }
        }

        /// <summary>
        /// Observer attach Class
        /// </summary>
        private class ObserverAttach
        {
            /// <summary>
            /// Body observer will be attached
            /// </summary>
            public IObserver Observer;
            /// <summary>
            /// Type of attached
            /// </summary>
            public AttachType Type;
        }
    }
}
