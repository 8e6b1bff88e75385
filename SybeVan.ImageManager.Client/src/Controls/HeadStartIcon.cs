/*
 * Builds a resource name from job type, state and resolution, then loads the matching image
 * through the resource manager. ResourceId and Image are set only in the constructor. If no
 * resource has that name, the error is traced and Image stays null with no exception, so callers
 * must allow for a null image.
 */
using System.Drawing;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    public class HeadStartIcon
    {
        /// <summary>
        /// Passes Uninitialized, which falls through to the default case and gives a name with no
        /// state part.
        /// </summary>
        public HeadStartIcon(HeadStartJobType jobType, HeadStartIconResolution resolution)
            : this(jobType, HeadStartState.Uninitialized, resolution)
        {
        }

        public HeadStartIcon(HeadStartJobType jobType, HeadStartState state, HeadStartIconResolution resolution)
        {
            switch (state)
            {
                case HeadStartState.Active:
                    // For example, a Paused state gives "Activity_HeadStart_", then the job type,
                    // then "_Paused", then the resolution, each enum formatted by its name.
                    ResourceId = string.Format("Activity_HeadStart_{0}_{1}{2}", jobType, ActivityState.Active, resolution);
                    break;
                case HeadStartState.Paused:
                    ResourceId = string.Format("Activity_HeadStart_{0}_{1}{2}", jobType, ActivityState.Paused, resolution);
                    break;
                case HeadStartState.Failure:
                    ResourceId = string.Format("Activity_HeadStart_{0}_Failing{1}", jobType, resolution);
                    break;
                // This covers every other state, including Uninitialized.
                default:
                    ResourceId = string.Format("Activity_HeadStart_{0}{1}", jobType, resolution);
                    break;
            }


            Image = (Image)Properties.Resources.ResourceManager.GetObject(ResourceId);
            if (Image == null)
            {
                Tracer.Instance.WriteLine("ERROR: Cannot find HeadStart icon: {0}", ResourceId);
            }
        }

        public string ResourceId { get; private set; }

        public Image Image { get; private set; }
    }
}
