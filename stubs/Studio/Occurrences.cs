// Stand-in for the studio's occurrence model (host, not here): the occurrences a board holds,
// their master relations and their derivation root, in plain collections.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.Relations
{
    public enum RelationType
    {
        Structure,
        Parts,
        Accessory
    }

    /// <summary>A master relation of an occurrence.</summary>
    public class OccRelation
    {
        public OccRelation(QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence master, RelationType type)
        {
            Master = master;
            Type = type;
        }

        public QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence Master { get; }
        public RelationType Type { get; }
    }
}

namespace QUADATO.Harness.ProjectCore.Occurrences
{
    public interface IDrawingDerivationRoot
    {
        string ID { get; }
    }

    public interface IDrawingOccurrence
    {
        IDrawingDerivationRoot GetDerivationRootOccurrence();
    }

    public interface IDrawingGraphicalOccurrence
    {
        void UpdateColors(FlexColor background);
    }

    public class BaseOccurrence
    {
        private bool _visible = true;

        /// <summary>The studio's debug switch for dirty-flag cascades.</summary>
        public static bool ProcessDirty { get; set; } = true;

        public BaseOccurrence(string id, string name, OCC_TYPE type)
        {
            ID = id;
            Name = name;
            Type = type;
            SelfControler<BaseOccurrence>.Register(id, this);
        }

        public string ID { get; }
        public string Name { get; set; }
        public OCC_TYPE Type { get; }
        public List<OccRelation> MasterRelations { get; } = new List<OccRelation>();
        public List<BaseOccurrence> Parents => MasterRelations.Select(r => r.Master).ToList();
        public BaseOccurrence AccessoryMaster { get; set; }
        public FlexBaseOrganizer ParentOrganizer { get; set; }

        public event EventHandler VisibleChanged;
        public event EventHandler AnchorChanged;

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                VisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void RaiseAnchorChanged()
        {
            AnchorChanged?.Invoke(this, EventArgs.Empty);
        }

        public T AddSlave<T>(T occ, RelationType type = RelationType.Structure) where T : BaseOccurrence
        {
            occ.MasterRelations.Add(new OccRelation(this, type));
            return occ;
        }

        public override string ToString() => Name;
    }
}
