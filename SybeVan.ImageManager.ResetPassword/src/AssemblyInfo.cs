namespace SybeVan.ImageManager.ResetPassword
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Class to manage all properties in the Path:Project-->Properties-->AssemblyInfo.cs file.
    /// </summary>
    public class AssemblyInfo
    {
        /// <summary>
        /// Assembly name
        /// </summary>
        public static readonly string AssemblyName = null;

        /// <summary>
        /// AssemblyTitle
        /// </summary>
        public static readonly string Title = null;

        /// <summary>
        /// AssemblyDescription
        /// </summary>
        public static readonly string Description = null;

        /// <summary>
        /// AssemblyCompany
        /// </summary>
        public static readonly string Company = null;

        /// <summary>
        /// AssemblyProduct
        /// </summary>
        public static readonly string ProductName = null;

        /// <summary>
        /// <see cref="Version.ToString()"/>
        /// </summary>
        public static readonly string ProductVersion = null;

        /// <summary>
        /// AssemblyCopyright
        /// </summary>
        public static readonly string Copyright = null;

        static AssemblyInfo()
        {
            // Use reflection to get the values of assembly attributes in AssemblyInfo.cs and assign them to the public fields.
            Assembly executingAssembly = Assembly.GetEntryAssembly();

            AssemblyName = executingAssembly.GetName().Name;
            ProductVersion = executingAssembly.GetName().Version.ToString();

            object[] attributes = executingAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);

            Title = attributes.Length > 0 ? ((AssemblyTitleAttribute)attributes[0]).Title : string.Empty;

            attributes = executingAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);

            Description = attributes.Length > 0 ? ((AssemblyDescriptionAttribute)attributes[0]).Description : string.Empty;

            attributes = executingAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);

            Company = attributes.Length > 0 ? ((AssemblyCompanyAttribute)attributes[0]).Company : string.Empty;

            attributes = executingAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);

            ProductName = attributes.Length > 0 ? ((AssemblyProductAttribute)attributes[0]).Product : string.Empty;

            attributes = executingAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

            Copyright = attributes.Length > 0 ? ((AssemblyCopyrightAttribute)attributes[0]).Copyright : string.Empty;
        }
    }
}
