using System;

namespace SybeVan.ImageManager.Interface
{
    public class AssemblyInfo
    {                
        public static Version AssemblyVersion
        {
            get
            {
                return typeof(AssemblyInfo).Assembly.GetName().Version;
            }
        }        
    }
}
