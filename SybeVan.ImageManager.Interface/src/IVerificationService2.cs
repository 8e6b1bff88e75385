/*
 * Extends the verification contract with a string property, LastSuccessfulFile.
 */
namespace SybeVan.ImageManager.Interface
{
    public interface IVerificationService2 : IVerificationService
    {
        string LastSuccessfulFile { get; }
    }
}
