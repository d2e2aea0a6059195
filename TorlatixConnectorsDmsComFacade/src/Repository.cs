/*
 * COM wrapper over a core repository, built around each one GetRepositories returns; the
 * parameterless constructor wraps an empty repository.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Repository : EntityWrapper<Models.Repository>, IRepository
    {
        public Repository()
        {
        }

        public Repository(Models.Repository raw)
            : base(raw)
        {
        }
    }
}
