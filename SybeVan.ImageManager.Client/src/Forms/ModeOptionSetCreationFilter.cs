/*
 * Adds vertical space inside option set elements by growing each one's rectangle and moving every
 * option after the first down by the gap.
 */
using Infragistics.Win;

namespace SybeVan.ImageManager.Client.Forms
{
    internal class ModeOptionSetCreationFilter : IUIElementCreationFilter
    {
        public ModeOptionSetCreationFilter( int gapHeight )
        {
            m_gapHeight = gapHeight;
        }

        public bool BeforeCreateChildElements( UIElement parent )
        {
            if (parent is OptionSetEmbeddableUIElement)
            {
                parent.Rect = new System.Drawing.Rectangle( parent.Rect.X,
                        parent.Rect.Y, parent.Rect.Width,
                        parent.Rect.Height + m_gapHeight );
                // Starting at 1 leaves the first child in place, so with a gap of 6 the second
                // option moves down 6 pixels.
                for (int i = 1; i < parent.ChildElements.Count; ++i)
                {
                    parent.ChildElements[ i ].Offset( 0, m_gapHeight );
                }
            }
            // Returning false lets the default child creation go ahead.
            return false;
        }

        public void AfterCreateChildElements( UIElement parent )
        {
        }

        private int m_gapHeight;
    }
}
