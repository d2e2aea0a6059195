using System;
using System.Runtime.InteropServices;
using Torlatix.Connectors.Dms.Models;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    /// <summary>
    /// Wraps a repository object; its id and name read and write through to it.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public abstract class EntityWrapper<T> : ValueWrapper<T> where T : Entity, new()
    {
        protected EntityWrapper()
        {
        }

        protected EntityWrapper(T raw)
            : base(raw)
        {
        }

        public string Id
        {
            get { return Raw.Id; }
            set { Raw.Id = value; }
        }

        public string Name
        {
            get { return Raw.Name; }
            set { Raw.Name = value; }
        }
    }
}
