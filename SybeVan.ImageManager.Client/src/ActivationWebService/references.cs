namespace SybeVan.ImageManager.Client.ActivationWebService {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    public delegate void UpdateImageManagerMSPLicenseCompletedEventHandler(object sender, UpdateImageManagerMSPLicenseCompletedEventArgs e);
}
