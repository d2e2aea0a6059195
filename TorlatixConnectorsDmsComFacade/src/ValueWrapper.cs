using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    /// <summary>
    /// Holds a core model object for a COM-visible wrapper.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public abstract class ValueWrapper<T> where T : new()
    {
        protected ValueWrapper()
            : this(new T())
        {
        }

        protected ValueWrapper(T raw)
        {
            Raw = raw;
        }

        public T Raw { get; }
    }
}
