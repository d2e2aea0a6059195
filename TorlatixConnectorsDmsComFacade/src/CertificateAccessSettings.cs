/*
 * Exposes certificate access settings to COM as a wrapper around the models type. Path and
 * Password read and write straight through to the wrapped Raw instance, so changes land in that
 * object and no separate copy is kept here.
 */
using System;
using System.Runtime.InteropServices;
using Torlatix.Connectors.Dms.Models;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CertificateAccessSettings : ValueWrapper<Models.CertificateAccessSettings>, ICertificateAccessSettings
    {
        public CertificateAccessSettings()
        {
        }

        public CertificateAccessSettings(Models.CertificateAccessSettings settings)
            : base(settings)
        {
        }

        public string Path
        {
            get { return Raw.Path; }
            set { Raw.Path = value; }
        }
        public string Password
        {
            get { return Raw.Password; }
            set { Raw.Password = value; }
        }
    }
}
