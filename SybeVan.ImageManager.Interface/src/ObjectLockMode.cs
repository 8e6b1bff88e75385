/*
 * Enumerates object-lock modes; None is 0, so an unset value reads as None.
 */
namespace SybeVan.ImageManager.Interface {
    public enum ObjectLockMode
    {
        None,
        Compliance,
        Governance,
        LegalHold,
        Unsupported
    }
}
