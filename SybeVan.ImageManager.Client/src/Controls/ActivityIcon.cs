/*
 * Builds a resource key for an activity's status icon from its type, state, failing flag and
 * requested resolution, then loads the matching image from the client's resources. All the work
 * happens in the constructor, so ResourceId and Image are set once and never change afterwards. If
 * no resource matches the key, Image stays null and an error line goes to the tracer instead of an
 * exception being thrown.
 */
using System.Drawing;
using SybeVan.ImageManager.Interface;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Client.Properties;

namespace SybeVan.ImageManager.Client.Controls
{
    public class ActivityIcon
    {
        public ActivityIcon(Activity activity, ActivityIconResolution resolution)
        {
            // Unscheduled and skipped jobs
            ActivityState state = activity.State;
            // Unscheduled is drawn with the running icon and Skipped with the failed icon, so no
            // key ever contains either of those two state names.
            if (state == ActivityState.Unscheduled)
                state = ActivityState.Running;
            else if (state == ActivityState.Skipped)
                state = ActivityState.Failed;

            switch (activity.ActivityType)
            {
                // Example: a failing Consolidation in the Running state gives
                // "Activity_Consolidation_RunningFailing" plus the resolution name. An idle
                // LocationTest that is not failing drops the state and gives
                // "Activity_LocationTest" plus the resolution name.
                case ActivityType.ImageCreation:
                case ActivityType.Consolidation:
                case ActivityType.LocationTest:
                    if (activity.IsFailing)
                        ResourceId = (state == ActivityState.Running)
                            ? string.Format("Activity_{0}_RunningFailing{1}", activity.ActivityType, resolution)
                            : string.Format("Activity_{0}_Failing{1}", activity.ActivityType, resolution);
                    else
                        ResourceId = (state == ActivityState.Idle)
                            ? string.Format("Activity_{0}{1}", activity.ActivityType, resolution)
                            : string.Format("Activity_{0}_{1}{2}", activity.ActivityType, state, resolution);
                    break;

                // Replication keys use the Location_ prefix and the location type in place of the
                // activity type. The cast expects every activity of this type to be a
                // ReplicationActivity.
                case ActivityType.Replication:
                    if (activity.IsFailing)
                        ResourceId = (state == ActivityState.Running)
                            ? string.Format("Location_{0}_RunningFailing{1}",
                                    ((ReplicationActivity)activity).LocationType, resolution)
                            : string.Format("Location_{0}_Failing{1}",
                                    ((ReplicationActivity)activity).LocationType, resolution);
                    else
                        ResourceId = (state == ActivityState.Idle)
                            ? string.Format("Location_{0}{1}",
                                    ((ReplicationActivity)activity).LocationType, resolution)
                            : string.Format("Location_{0}_{1}{2}",
                                    ((ReplicationActivity)activity).LocationType, state, resolution);
                    break;

                // HeadStart keys put the job type after the activity type, for example
                // "Activity_HeadStart_{job}_Failing" plus the resolution name. They rely on a
                // HeadStartActivity cast.
                case ActivityType.HeadStart:
                    if (activity.IsFailing)
                        ResourceId = (state == ActivityState.Running)
                            ? string.Format("Activity_{0}_{1}_RunningFailing{2}",
                                    activity.ActivityType, ((HeadStartActivity)activity).JobType, resolution)
                            : string.Format("Activity_{0}_{1}_Failing{2}",
                                    activity.ActivityType, ((HeadStartActivity)activity).JobType, resolution);
                    else
                        ResourceId = (state == ActivityState.Idle)
                            ? string.Format("Activity_{0}_{1}{2}",
                                    activity.ActivityType, ((HeadStartActivity)activity).JobType, resolution)
                            : string.Format("Activity_{0}_{1}_{2}{3}", activity.ActivityType,
                                    ((HeadStartActivity)activity).JobType, state, resolution);
                    break;

                // Any other activity type gets one generic icon for each resolution.
                default:
                    ResourceId = string.Format("Activity_Unknown{0}", resolution);
                    break;
            }

            // GetObject returns null for a key that has no resource, and casting that null to
            // Image gives null.
            Image = (Image)Resources.ResourceManager.GetObject(ResourceId);

            if (Image == null)
            {
                Tracer.Instance.WriteLine("ERROR: Cannot find activity icon: {0}", ResourceId);
            }
        }

        /// <summary>
        /// The key is kept even when the lookup fails.
        /// </summary>
        public string ResourceId { get; private set; }

        /// <summary>
        /// Null when the key has no resource, so callers must check it before drawing.
        /// </summary>
        public Image Image { get; private set; }
    }
}
