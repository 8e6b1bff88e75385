// Part of the stand-in for the Infragistics editors (UltraWinEditors), written from the client's calls: carries
// an editor's Appearance over to the plain Windows Forms editor it is built on, again on every change.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    internal static class EditorAppearance
    {
        /// <summary>Applies the appearance's colours and font to the editor; returns the text alignment it asks for.</summary>
        public static HorizontalAlignment Apply(Control editor, AppearanceBase appearance, ref Font baseFont)
        {
            AppearanceData data = AppearanceData.Resolve(appearance);
            if (!data.IsBackTransparent)
            {
                editor.BackColor = data.BackColor;
            }
            if (!data.ForeColor.IsEmpty)
            {
                editor.ForeColor = data.ForeColor;
            }
            if (baseFont == null)
            {
                baseFont = editor.Font;
            }
            Font font = data.GetFont(baseFont);
            if (!font.Equals(editor.Font))
            {
                editor.Font = font;
            }
            return data.TextHAlign == HAlign.Center ? HorizontalAlignment.Center
                : data.TextHAlign == HAlign.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
    }
}
