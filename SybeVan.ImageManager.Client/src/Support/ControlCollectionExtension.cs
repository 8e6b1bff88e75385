using System.Windows.Forms;

namespace SybeVan.ImageManager.Client.Support
{
    public static class ControlCollectionExtension
    {
        /// <summary>
        /// Removes every control from the collection and disposes it.
        /// </summary>
        public static void DestroyAll(this Control.ControlCollection controls)
        {
            while (controls.Count > 0)
            {
                Control control = controls[controls.Count - 1];
                controls.RemoveAt(controls.Count - 1);
                control.Dispose();
            }
        }
    }
}
