/*
 * Declares a single parameterless Save operation that implementing types must provide.
 */
namespace SybeVan.ImageManager.Interface
{
    public interface IUpdatable
	{
        void Save();
	}
}
