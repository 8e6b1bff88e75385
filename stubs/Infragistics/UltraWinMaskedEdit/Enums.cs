// Stand-in for the Infragistics.Win.UltraWinMaskedEdit enumerations the client (002) uses, written from its calls.
namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum MaskMode
    {
        Default,
        IncludeLiterals
    }

    public enum MaskedEditTabNavigation
    {
        Default,
        NextControl
    }
}
