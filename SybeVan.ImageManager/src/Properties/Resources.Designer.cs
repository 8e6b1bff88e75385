namespace SybeVan.ImageManager.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SybeVan.ImageManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Path_Already_Managed
        {
            get { return ResourceManager.GetString("Path_Already_Managed", resourceCulture); }
        }

        internal static string Path_Not_Found
        {
            get { return ResourceManager.GetString("Path_Not_Found", resourceCulture); }
        }

        internal static string Watch_Paths_Exceeded
        {
            get { return ResourceManager.GetString("Watch_Paths_Exceeded", resourceCulture); }
        }

        internal static string Watch_Paths_Initializing
        {
            get { return ResourceManager.GetString("Watch_Paths_Initializing", resourceCulture); }
        }
    }
}
