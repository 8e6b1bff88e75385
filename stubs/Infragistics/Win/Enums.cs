// Stand-in for the Infragistics.Win enumerations the client (002) uses, written from the client's calls.
// Each has a Default (0) member meaning "not set here"; the rest are the values the client names.
namespace Infragistics.Win
{
    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }

    public enum HAlign
    {
        Default,
        Left,
        Center,
        Right
    }

    public enum VAlign
    {
        Default,
        Top,
        Middle,
        Bottom
    }

    public enum GradientStyle
    {
        Default,
        None,
        Horizontal,
        Vertical
    }

    public enum Alpha
    {
        Default,
        Opaque,
        Transparent
    }

    public enum TextTrimming
    {
        Default,
        None,
        EllipsisCharacter,
        EllipsisWordWithLineLimit
    }

    public enum UIElementBorderStyle
    {
        Default,
        None,
        Solid
    }

    public enum UIElementButtonStyle
    {
        Default,
        Borderless
    }

    public enum ButtonDisplayStyle
    {
        Default,
        Always
    }

    public enum ToolTipImage
    {
        Default
    }
}
