using System;

namespace SybeVan.ImageManager
{
    public class IImageManagerFactoryImpl : System.MarshalByRefObject, IImageManagerFactory
    {
        /// <summary>
        /// Method that can be used to disable client-server lease-based lifetimes.  Infinite
        /// timeout results from returning null.
        /// </summary>
        // This method overrides the InitializeLifetimeService in the base class MarshalByRefObject,
        // which controls how long a remoted object instance is kept active before it
        // is garbage collected
        public override Object InitializeLifetimeService()
        {
            return null;
        }

        public IImageManager CreateIImageManager(string password)
        {
            string serverPassword = "";
            try
            {
                serverPassword = System.Configuration.ConfigurationSettings.AppSettings["Image Manager Password"] ?? "";
            } catch (Exception) { }
            // if no password required, or it is correct, return IImageManagerImpl
            if (serverPassword.Length == 0 ||
                serverPassword.CompareTo(password) == 0)
            {
                return new IImageManagerImpl();
            }

            // return null on failure.
            return null;
        }

        public bool TestConnection()
        {
            return true;
        }
    }
}
