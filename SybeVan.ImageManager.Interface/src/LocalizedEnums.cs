/*
 * Enumerations for replication target transport security and target location type.
 */
namespace SybeVan.ImageManager.Interface
{
    public enum ReplicationTargetSecurity
    {
        None = 0,
        SSL,
        SSH
    }

    public enum ReplicationTargetType
    {
        Local = 0,
        Network,
        Ftp
    }
}
