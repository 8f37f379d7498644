/*
 * Base class for the serializable records. It supplies a LinkEvent that Link raises, two flags
 * hidden from property grids and XML output, and a reflection helper that fills unset properties
 * with defaults.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Reflection;

namespace Gartatia.Rebounder.Model
{
    [Serializable]
    public abstract class Model
    {
        public delegate void LinkEventHandler();
        public event LinkEventHandler LinkEvent;

        //create a virtual Link method
        public virtual void Link()
        {
            // Nothing is raised when no handler is attached, so calling Link is harmless with no
            // subscribers.
            if (LinkEvent != null)
                LinkEvent();
        }

        [Browsable(false)]
        [XmlIgnore]
        public bool Linked { set; get; }

        [Browsable(false)]
        [XmlIgnore]
        public int MaxRowCount { set; get; }

        public virtual void ReplaceNullToDefault()
        {
            foreach (PropertyInfo prop in GetType().GetProperties())
            {
                // Only null properties change. A string becomes "". A Nullable<T> becomes
                // default(T), for example decimal? becomes 0 and DateTime? becomes
                // DateTime.MinValue. Other reference types stay null.
                if (prop.GetValue(this, null) == null)
                {
                    if (prop.PropertyType == typeof(string))
                    {
                        prop.SetValue(this, string.Empty, null);
                    }
                    else
                    {
                        Type nullBaseType = Nullable.GetUnderlyingType(prop.PropertyType);
                        if (nullBaseType != null)
                        {
                            object defaultValue = Activator.CreateInstance(nullBaseType);
                            prop.SetValue(this, defaultValue, null);
                        }
                    }
                }
            }
        }
    }
}
