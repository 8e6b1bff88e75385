// Stand-in for Infragistics.Win.Margins, written from the client's calls: space kept above and below an area
// (explorer-bar item areas, list-view group headers); read when the owner lays out.
namespace Infragistics.Win
{
    public class Margins
    {
        public int Top { get; set; }

        public int Bottom { get; set; }
    }
}
