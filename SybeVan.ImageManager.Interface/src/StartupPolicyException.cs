/*
 * Exception carrying a Path alongside its message; the parameterless constructor leaves Path null,
 * while the other two set it after the base stores the message and any inner exception.
 */
using System;

namespace SybeVan.ImageManager.Interface
{
    [Serializable]
    public class StartupPolicyException : ApplicationException
    {
        public StartupPolicyException()
            : base()
        { }

        public StartupPolicyException(string path, string str)
            : base(str)
        {
            Path = path;
        }
        public StartupPolicyException(string path, string str, Exception inner)
            : base(str, inner)
        {
            Path = path;
        }
        
        public string Path
        {
            get;
            private set;
        }
    }
}
