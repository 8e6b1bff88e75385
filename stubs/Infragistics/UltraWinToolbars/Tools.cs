// Stand-in for the Infragistics.Win.UltraWinToolbars tools (ToolBase, ButtonTool, LabelTool, ControlContainerTool,
// SharedProps, InstanceProps, the tool collections and the enumerations), written from the client's calls.
// A toolbar holds tool instances; the manager's root tool of the same key holds the props they share.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public enum RuntimeCustomizationOptions
    {
        Default,
        None
    }

    public enum ToolDisplayStyle
    {
        /// <summary>A button with an image shows the image only; anything else shows its caption.</summary>
        Default,
        ImageOnlyOnToolbars,
        TextOnlyAlways
    }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class ToolClickEventArgs : EventArgs
    {
    }

    public abstract class ToolBase
    {
        private readonly string key;
        private readonly SharedProps sharedProps;
        private readonly InstanceProps instanceProps;
        internal UltraToolbar toolbar;
        internal UltraToolbarsManager manager;

        /// <summary>Raised when the tool is clicked on a toolbar.</summary>
        public event ToolClickEventHandler ToolClick;

        protected ToolBase(string key)
        {
            this.key = key;
            sharedProps = new SharedProps(this);
            instanceProps = new InstanceProps(this);
        }

        public string Key
        {
            get { return key; }
        }

        /// <summary>The props every instance of this key shares: those of the manager's root tool once it has one.</summary>
        public SharedProps SharedProps
        {
            get
            {
                ToolBase root = RootTool;
                return root != null && root != this ? root.SharedProps : sharedProps;
            }
        }

        /// <summary>The props of this instance on its toolbar.</summary>
        public InstanceProps InstanceProps
        {
            get { return instanceProps; }
        }

        internal UltraToolbarsManager Manager
        {
            get { return manager ?? (toolbar == null ? null : toolbar.manager); }
        }

        private ToolBase RootTool
        {
            get
            {
                UltraToolbarsManager m = Manager;
                return m == null ? null : m.Tools.Find(key);
            }
        }

        /// <summary>Whether the instance shows: InstanceProps.Visible when set, else SharedProps.Visible.</summary>
        internal bool IsVisible
        {
            get
            {
                if (instanceProps.Visible != DefaultableBoolean.Default)
                {
                    return instanceProps.Visible == DefaultableBoolean.True;
                }
                return SharedProps.Visible;
            }
        }

        /// <summary>The width set for the instance or shared by the key; 0 when none is set.</summary>
        internal int SetWidth
        {
            get { return instanceProps.Width > 0 ? instanceProps.Width : SharedProps.Width; }
        }

        internal void RaiseToolClick()
        {
            if (ToolClick != null)
            {
                ToolClick(this, new ToolClickEventArgs());
            }
        }

        internal void Changed()
        {
            UltraToolbarsManager m = Manager;
            if (m != null)
            {
                m.OnToolChanged();
            }
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key)
            : base(key)
        {
        }
    }

    /// <summary>A caption on the toolbar; with SharedProps.Spring it stretches over the room left.</summary>
    public class LabelTool : ToolBase
    {
        public LabelTool(string key)
            : base(key)
        {
        }
    }

    /// <summary>Shows an existing control, found by ControlName in the manager's DockWithinContainer, on the toolbar.</summary>
    public class ControlContainerTool : ToolBase
    {
        private string controlName;

        public ControlContainerTool(string key)
            : base(key)
        {
        }

        public string ControlName
        {
            get { return controlName; }
            set { controlName = value; Changed(); }
        }

        /// <summary>Whether the set width is applied to the control (else the control keeps its own width).</summary>
        public bool CanSetWidth { get; set; }
    }

    public class SharedProps
    {
        private readonly ToolBase tool;
        private readonly AppearancesSmall appearancesSmall;
        private string caption;
        private string toolTipText;
        private bool enabled = true;
        private bool visible = true;
        private bool spring;
        private int width;
        private ToolDisplayStyle displayStyle;

        internal SharedProps(ToolBase tool)
        {
            this.tool = tool;
            appearancesSmall = new AppearancesSmall(delegate { tool.Changed(); });
        }

        public AppearancesSmall AppearancesSmall
        {
            get { return appearancesSmall; }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; tool.Changed(); }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; tool.Changed(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; tool.Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; tool.Changed(); }
        }

        /// <summary>Whether the tool stretches over the room the other tools leave on the toolbar.</summary>
        public bool Spring
        {
            get { return spring; }
            set { spring = value; tool.Changed(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; tool.Changed(); }
        }

        public ToolDisplayStyle DisplayStyle
        {
            get { return displayStyle; }
            set { displayStyle = value; tool.Changed(); }
        }
    }

    public class InstanceProps
    {
        private readonly ToolBase tool;
        private DefaultableBoolean visible;
        private int width;

        internal InstanceProps(ToolBase tool)
        {
            this.tool = tool;
        }

        public DefaultableBoolean Visible
        {
            get { return visible; }
            set { visible = value; tool.Changed(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; tool.Changed(); }
        }
    }

    /// <summary>The small-image appearance of a tool (image, caption alignment).</summary>
    public class AppearancesSmall
    {
        private readonly AppearanceSlot appearance;

        internal AppearancesSmall(EventHandler changed)
        {
            appearance = new AppearanceSlot(changed);
        }

        public Appearance Appearance
        {
            get { return (Appearance)appearance.Get(); }
            set { appearance.Set(value); }
        }

        internal AppearanceBase AppearanceIfAny
        {
            get { return appearance.Value; }
        }
    }

    public class ToolsCollection : KeyedList<ToolBase>
    {
        private readonly UltraToolbar toolbar;
        private readonly UltraToolbarsManager manager;

        internal ToolsCollection(UltraToolbar toolbar, UltraToolbarsManager manager)
            : base("tool", delegate(ToolBase t) { return t.Key; })
        {
            this.toolbar = toolbar;
            this.manager = manager;
        }

        public void AddRange(ToolBase[] tools)
        {
            AddAll(tools, delegate(ToolBase t)
            {
                if (toolbar != null)
                {
                    t.toolbar = toolbar;
                }
                else
                {
                    t.manager = manager;
                }
            });
            UltraToolbarsManager m = manager ?? toolbar.manager;
            if (m != null)
            {
                m.OnToolChanged();
            }
        }
    }

    /// <summary>The manager's root tools, which hold the props shared by the toolbar instances of their keys.</summary>
    public class RootToolsCollection : ToolsCollection
    {
        internal RootToolsCollection(UltraToolbarsManager manager)
            : base(null, manager)
        {
        }
    }
}
