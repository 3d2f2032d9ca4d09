/*
 * An abstract base that keeps property values in a string-keyed dictionary and exposes them
 * through GetPropertyValue and SetPropertyValue and through dynamic member access. The constructor
 * seeds one key for each public property of the runtime type, except four excluded names. Value
 * types start at their default and other types at null. All dictionary reads and writes lock
 * SyncContext. PropertyChanged is raised after the lock is released, on the calling thread. The
 * dispatcher captured at construction is only exposed to derived classes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;

namespace Components.UI.Controls
{
    /// <summary>
    /// Used as core for rendering records - for use in WPF.
    /// This class is adapted for total MVVM fashion and
    /// purposed for thread safe in the context.
    /// </summary>
    public abstract class DynamicBindableObject : DynamicObject, INotifyPropertyChanged
    {
        #region Private Declarations
        /// <summary>
        /// Combined delegate that NotifyPropertyChanged invokes; changed only through the event
        /// accessors.
        /// </summary>
        private PropertyChangedEventHandler m_PropertyChanged;
        /// <summary>
        /// Tracks the subscribed handlers so that adding an equal handler twice leads to one call.
        /// </summary>
        private List<PropertyChangedEventHandler> m_Handlers;
        protected internal Dispatcher m_CurrentDispatcher;
        protected internal Dictionary<string, object> m_DictonaryValues;
        #endregion

        #region Constructors

        public DynamicBindableObject() : base()
        {
            this.SyncContext = new object();
            this.m_Handlers = new List<PropertyChangedEventHandler>();
            this.m_DictonaryValues = new Dictionary<string, object>();
            this.m_CurrentDispatcher = Dispatcher.CurrentDispatcher;

            // Reflection uses the runtime type, so properties declared by a derived class are
            // seeded too; ContainsKey skips a name that appears more than once.
            PropertyInfo[] properties = this.GetType().GetProperties();
            string[] ignoreKeys = new string[] { "SyncContext", "Dispatcher", "IgnoreNotifications", "ForceNotifications" };
            foreach (var property in properties)
            {
                string key = property.Name;
                if (!ignoreKeys.Contains(key))
                {
                    if (property.PropertyType.IsValueType)
                    {
                        if (!this.m_DictonaryValues.ContainsKey(key))
                        {
                            // Creating an instance of a value type gives its default, for example
                            // 0 for int or false for bool.
                            var value = Activator.CreateInstance(property.PropertyType);
                            this.m_DictonaryValues.Add(key, value);
                        }
                    }
                    else
                    {
                        if (!this.m_DictonaryValues.ContainsKey(key))
                        {
                            this.m_DictonaryValues.Add(key, null);
                        }
                    }
                }
            }
        }

        public object GetPropertyValue(string propertyName)
        {
            lock (this.SyncContext)
            {
                // A missing key and a stored null both give null.
                var value = this.m_DictonaryValues.ContainsKey(propertyName) ? this.m_DictonaryValues[propertyName] : null;
                return value;
            }
        }

        public T GetPropertyValue<T>(string propertyName)
        {
            lock (this.SyncContext)
            {
                // A missing key gives default(T), for example 0 for int; a present value is cast
                // to T.
                var value = this.m_DictonaryValues.ContainsKey(propertyName) ? (T)this.m_DictonaryValues[propertyName] : default(T);
                return value;
            }
        }

        /// <summary>
        /// Stores the value, adding the key if needed, and returns whether a notification was
        /// attempted. Example: old 5 and new 5 give false and no event, while old null gives true.
        /// IgnoreNotifications can still suppress the event even when this returns true.
        /// </summary>
        public bool SetPropertyValue(string propertyName, object value)
        {
            object old = null;
            lock (this.SyncContext)
            {
                if (this.m_DictonaryValues.ContainsKey(propertyName))
                {
                    old = this.m_DictonaryValues[propertyName];
                    this.m_DictonaryValues[propertyName] = value;
                }
                else
                {
                    this.m_DictonaryValues.Add(propertyName, value);
                }
            }

            var isRequiredForUpdate = ForceNotifications || old == null || old.Equals(value) == false;
            if (isRequiredForUpdate) this.NotifyPropertyChanged(propertyName);

            return isRequiredForUpdate;
        }
        #endregion

        #region Dynamic Object methods

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // DynamicObject's own implementation reports the member as not found, so lookups go to
            // the dictionary.
            bool have = base.TryGetMember(binder, out result);
            if (have == false)
            {
                // Any stored key counts as found, including one whose value is null.
                lock (this.SyncContext)
                {
                    have = this.m_DictonaryValues.TryGetValue(binder.Name, out result); //dictionary has it!
                }
            }

            return have;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            // This returns true whether or not the base handled it, so a dynamic assignment to any
            // name succeeds and creates the key if needed.
            bool set = base.TrySetMember(binder, value);
            if (set == false)
            {
                this.SetPropertyValue(binder.Name, value);
            }

            return true;
        }
        #endregion

        #region Dynamic Events Handlers

        public event PropertyChangedEventHandler PropertyChanged
        {
            // A handler already in the list is ignored, and a remove only acts on a handler that
            // is being tracked.
            add
            {
                if (!this.m_Handlers.Contains(value))
                {
                    this.m_Handlers.Add(value);
                    this.m_PropertyChanged += value;
                }
            }
            remove
            {
                if (this.m_Handlers.Contains(value))
                {
                    this.m_Handlers.Remove(value);
                    if (this.m_PropertyChanged != null)
                    {
                        this.m_PropertyChanged -= value;
                    }
                }
            }
        }

        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            // The event is skipped for a null or empty name, when there are no subscribers, or
            // while IgnoreNotifications is set.
            if (string.IsNullOrEmpty(propertyName) || this.m_PropertyChanged == null || this.IgnoreNotifications) return;
            this.m_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The lock object for the dictionary, created once in the constructor.
        /// </summary>
        public object SyncContext { get; }
        public bool IgnoreNotifications { get; set; }
        /// <summary>
        /// When true, SetPropertyValue notifies even when the new value equals the old one.
        /// </summary>
        public bool ForceNotifications { get; set; }
        protected Dispatcher Dispatcher
        {
            get { return this.m_CurrentDispatcher; }
        }
        #endregion
    }
}
