using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// The managed folders as a tree: a folder node holds the nodes of its child folders (a store's
    /// subfolders) and of the activities running for it.
    /// </summary>
    public class ManagedFolderTree
    {
        /// <summary>
        /// A managed folder, keyed by its id and shown by its path.
        /// </summary>
        public class FolderNode : UltraTreeNode
        {
            private ManagedFolder m_folder;

            public FolderNode(ManagedFolder folder)
                : base(folder.Id.ToString(), folder.Path)
            {
                m_folder = folder;
            }

            public ManagedFolder Folder
            {
                get { return m_folder; }
            }

            /// <summary>
            /// True while one of the folder's activities is running.
            /// </summary>
            public bool HasRunningActivities
            {
                get { return AnyActivity(a => a.State == ActivityState.Running); }
            }

            /// <summary>
            /// True when the folder has failed or one of its activities is failing.
            /// </summary>
            public bool IsFailing
            {
                get { return m_folder.State == FolderState.Failure || AnyActivity(a => a.IsFailing); }
            }

            private bool AnyActivity(System.Predicate<Activity> match)
            {
                foreach (UltraTreeNode node in Nodes)
                {
                    ActivityNode activityNode = node as ActivityNode;
                    if (activityNode != null && match(activityNode.Activity))
                        return true;
                }
                return false;
            }

            /// <summary>
            /// All folder nodes below this one, at any depth, parents before their children.
            /// </summary>
            public List<FolderNode> FindAllChildFolderNodes()
            {
                List<FolderNode> folderNodes = new List<FolderNode>();
                foreach (UltraTreeNode node in Nodes)
                {
                    FolderNode folderNode = node as FolderNode;
                    if (folderNode != null)
                    {
                        folderNodes.Add(folderNode);
                        folderNodes.AddRange(folderNode.FindAllChildFolderNodes());
                    }
                }
                return folderNodes;
            }
        }

        /// <summary>
        /// An activity of the folder node it sits under, keyed by its id and shown by its name.
        /// </summary>
        public class ActivityNode : UltraTreeNode
        {
            private Activity m_activity;

            public ActivityNode(Activity activity)
                : base(activity.Id.ToString(), activity.Name)
            {
                m_activity = activity;
            }

            public Activity Activity
            {
                get { return m_activity; }
            }
        }
    }
}
