// Stand-in for Infragistics.Win.Appearance, written from the client's calls: the concrete appearance the
// designers create (new Appearance()) and assign to controls, items, columns and tools.
using System;

namespace Infragistics.Win
{
    [Serializable]
    public class Appearance : AppearanceBase
    {
    }
}
