// Stand-in for the studio's project model (host, not here): project, variant, designers with their
// harnesses, display configurations and organizers, in plain collections.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>Finds the instances of a type by ID once they exist.</summary>
    public static class SelfControler<T> where T : class
    {
        private static readonly Dictionary<string, T> _instances = new Dictionary<string, T>();

        public static void Register(string id, T instance)
        {
            if (id != null) _instances[id] = instance;
        }

        public static void Unregister(string id)
        {
            if (id != null) _instances.Remove(id);
        }

        public static T FindInstance(string id)
        {
            return id != null && _instances.TryGetValue(id, out T found) ? found : null;
        }
    }

    public enum ArrangeType { Imposed, Workspace, Workdesk, WorkExtended, Cluster }
    public enum FlexDocType { Nailboard, Workspace, Workdesk }
    public enum DataReaderStatus { None, Variant_Electric }
    public enum DataReaderRequest { Variant_Electric }
    public enum DerivationSourceDataType { Model, MechanicalData }

    public class CommonProps
    {
        public DateTime LastModified { get; set; } = DateTime.Now;
        public bool ExtPreview { get; set; }
        public Image Preview { get; set; }
    }

    public interface ICommonDocProps
    {
        string Name { get; }
        CommonProps CommonProps { get; }
    }

    public class FlexBaseOrganizer : ICommonDocProps
    {
        public FlexBaseOrganizer(FlexProject project, string id, string name)
        {
            Project = project;
            ID = id;
            Name = name;
            SelfControler<FlexBaseOrganizer>.Register(id, this);
        }

        public string ID { get; }
        public string Name { get; set; }
        public FlexProject Project { get; }
        public CommonProps CommonProps { get; } = new CommonProps();
        public List<BaseOccurrence> Occurrences { get; } = new List<BaseOccurrence>();
        public SelectionSet SelectSet { get; } = new SelectionSet();
        public SelectionSet HighlightSet { get; } = new SelectionSet();
        public FlexView CurrentView { get; } = new FlexView();

        public T Add<T>(T occ) where T : BaseOccurrence
        {
            occ.ParentOrganizer = this;
            Occurrences.Add(occ);
            return occ;
        }

        public List<BaseOccurrence> GetOrganizerOccurrences() => Occurrences.ToList();

        public List<TOut> GetOrganizerOccurrences<TIn, TOut>() where TIn : class where TOut : class
            => Occurrences.OfType<TIn>().OfType<TOut>().ToList();

        public IEnumerable<T> GetMasterOccsIs<T>(BaseOccurrence occ) => occ.Parents.OfType<T>();

        public IEnumerable<Core.Relations.OccRelation> GetMasterRelationsOcc(BaseOccurrence occ) => occ.MasterRelations;
    }

    /// <summary>A harness a designer holds, and the occurrences a board derives from it.</summary>
    public class DesignerHarness
    {
        public string ID { get; set; }
        public string Name { get; set; }
        /// <summary>Makes the harness's occurrences under the given harness occurrence on a board.</summary>
        public Func<OccNHarness, IEnumerable<BaseOccurrence>> Content { get; set; }
    }

    public class FlexDesigner : FlexBaseOrganizer
    {
        public FlexDesigner(FlexProject project, string id, string name) : base(project, id, name) { }
        public List<DesignerHarness> Harnesses { get; } = new List<DesignerHarness>();
        public string CurrentElConfigurationID { get; set; }
        public virtual ArrangeType ArrangeType => ArrangeType.Workspace;
    }

    public class FlexWorkspace : FlexDesigner
    {
        public FlexWorkspace(FlexProject project, string id, string name) : base(project, id, name) { }
    }

    public class FlexWorkdesk : FlexDesigner
    {
        public FlexWorkdesk(FlexProject project, string id, string name) : base(project, id, name) { }
        public override ArrangeType ArrangeType => ArrangeType.Workdesk;
    }

    public class ElectricConfiguration
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string PartName { get; set; }
        public string Description { get; set; }
    }

    public class FlexVariant
    {
        public string Name { get; set; }
        public List<ElectricConfiguration> ElConfigurations { get; } = new List<ElectricConfiguration>();
        public DataReaderStatus ReaderStatus { get; private set; }

        public void Read(DataReaderRequest request)
        {
            ReaderStatus = DataReaderStatus.Variant_Electric;
        }
    }

    public class FlexProject
    {
        public static FlexProject CurrentProject { get; set; }

        public string Name { get; set; }
        public string Location { get; set; }
        public FlexVariant Variant { get; set; }
        public List<FlexDesigner> Designers { get; } = new List<FlexDesigner>();
        public List<FlexNailboard> Nailboards { get; } = new List<FlexNailboard>();
        public NailboardDisplayConfigurationSet NailboardDisplayConfigurationSet { get; } = new NailboardDisplayConfigurationSet();

        public FlexVariant GetVariant(FlexBaseOrganizer organizer) => Variant;
    }

    /// <summary>A named set of display settings, identified by a versioned GUID.</summary>
    public class DisplayConfiguration : ICloneable
    {
        public GUIDVer ID { get; set; } = new GUIDVer(Guid.NewGuid(), 1);
        public string Name { get; set; }
        public Color BackgroundColor { get; set; } = Color.White;

        public virtual object Clone() => MemberwiseClone();
    }

    public class DisplayConfigurationSet
    {
        public List<DisplayConfiguration> DisplayConfigurations { get; } = new List<DisplayConfiguration>();
        public GUIDVer DefaultDisplayConfigurationId { get; set; }

        public DisplayConfiguration GetDisplayConfiguration(GUIDVer id) => DisplayConfigurations.FirstOrDefault(d => d.ID == id);
    }
}

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard
{
    public class NailboardDisplayConfiguration : DisplayConfiguration
    {
    }

    public class NailboardDisplayConfigurationSet : DisplayConfigurationSet
    {
        public NailboardDisplayConfiguration NailboardDefaultDisplayConfiguration
            => GetDisplayConfiguration(DefaultDisplayConfigurationId) as NailboardDisplayConfiguration;
    }
}

namespace QUADATO.Harness.Core.Common
{
    /// <summary>A GUID with a version; two are equal when both parts are.</summary>
    public struct GUIDVer : IEquatable<GUIDVer>
    {
        public GUIDVer(Guid guid, int version)
        {
            Guid = guid;
            Version = version;
        }

        public Guid Guid { get; }
        public int Version { get; }

        public bool Equals(GUIDVer other) => Guid == other.Guid && Version == other.Version;
        public override bool Equals(object obj) => obj is GUIDVer other && Equals(other);
        public override int GetHashCode() => Guid.GetHashCode() ^ Version;
        public static bool operator ==(GUIDVer a, GUIDVer b) => a.Equals(b);
        public static bool operator !=(GUIDVer a, GUIDVer b) => !a.Equals(b);
        public override string ToString() => $"{Guid}:{Version}";
    }
}
