using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    /// E-mail part of the notification settings, next to SmtpSettings. The contracts name only the type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EmailSettings
    {
    }
}
