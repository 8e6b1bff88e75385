// Stand-in for Infragistics.Win.IImageListProvider, written from the client's calls (AppearancesProvider).
using System.Windows.Forms;

namespace Infragistics.Win
{
    public interface IImageListProvider
    {
        ImageList ImageList { get; }
    }
}
