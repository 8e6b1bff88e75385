/*
 * Exposes one public string constant for other code to reference.
 */
using System;

namespace SybeVan.ImageManager.Interface
{
    public class AgentFactoryUri
    {
        /// <summary>
        /// As a const, referencing assemblies embed this value at compile time.
        /// </summary>
        public const String Name = "ImageManager4";
    }
}
