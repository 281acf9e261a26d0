// Stand-in for the SCADA runtime (the iDriver component and its tags), which cannot be had here.
// No device is read: the driver's tags are in-memory values that the host defines through Tags.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace QUADANIX
{
    public delegate void TagValueHandler(object sender, TagValueEventArgs e);

    public class TagValueEventArgs : EventArgs
    {
    }

    public interface ITag
    {
        string Value { get; }

        event TagValueHandler TagValueChanged;

        void ASynWrite(string value);
    }

    /// <summary>
    /// An in-memory tag of a driver; setting Value writes it as ASynWrite does.
    /// </summary>
    public class Tag : ITag
    {
        private string value;

        internal Tag(iDriver driver, string name, string value)
        {
            Driver = driver;
            Name = name;
            this.value = value;
        }

        internal iDriver Driver { get; }

        public string Name { get; }

        public string Value
        {
            get { return value; }
            set { ASynWrite(value); }
        }

        public event TagValueHandler TagValueChanged;

        internal void Reconstruct()
        {
            TagValueChanged = null;
        }

        public void ASynWrite(string value)
        {
            if (this.value == value) return;
            this.value = value;
            TagValueChanged?.Invoke(this, new TagValueEventArgs());
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Holds its tags by name. Start (re)constructs the driver: the tags and the task cycle drop
    /// what was hooked to them, ConstructionCompleted is raised, then a task cycle ends every
    /// TaskInterval ms (Timeout.Infinite: only RunTaskCycle ends one).
    /// </summary>
    public class iDriver : Component
    {
        internal static readonly List<iDriver> Instances = new List<iDriver>();
        private readonly Dictionary<string, Tag> tags = new Dictionary<string, Tag>();
        private string[] tagDefinitions = new string[0];
        private Timer taskTimer;

        public iDriver()
        {
            lock (Instances) Instances.Add(this);
        }

        public iDriver(IContainer container) : this()
        {
            container.Add(this);
        }

        public event Action ConstructionCompleted;

        internal event Action<DateTime> TaskActed;

        [Category("QUADANIX Settings")]
        [Description("Tags of the driver, one \"name=value\" entry each.")]
        public string[] Tags
        {
            get { return tagDefinitions; }
            set
            {
                tagDefinitions = value ?? new string[0];
                foreach (var definition in tagDefinitions)
                {
                    var parts = definition.Split(new[] { '=' }, 2);
                    if (!tags.ContainsKey(parts[0]))
                        tags.Add(parts[0], new Tag(this, parts[0], parts.Length > 1 ? parts[1] : ""));
                }
            }
        }

        [Category("QUADANIX Settings")]
        [Description("Time (ms) between task cycles.")]
        public int TaskInterval { get; set; } = 1000;

        [Browsable(false)]
        public IEnumerable<Tag> AllTags => tags.Values.ToList();

        internal Tag GetTag(string name)
        {
            return name != null && tags.TryGetValue(name, out Tag tag) ? tag : null;
        }

        public void Start()
        {
            taskTimer?.Dispose();
            TaskActed = null;
            foreach (var tag in tags.Values)
                tag.Reconstruct();
            ConstructionCompleted?.Invoke();
            taskTimer = new Timer(state => RunTaskCycle(DateTime.Now), null, TaskInterval, TaskInterval);
        }

        /// <summary>
        /// Ends one task cycle now, as at the given time stamp.
        /// </summary>
        public void RunTaskCycle(DateTime timeStamp)
        {
            TaskActed?.Invoke(timeStamp);
        }

        protected override void Dispose(bool disposing)
        {
            taskTimer?.Dispose();
            lock (Instances) Instances.Remove(this);
            base.Dispose(disposing);
        }
    }
}
