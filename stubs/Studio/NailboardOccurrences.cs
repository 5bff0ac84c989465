// Stand-in for the studio's nailboard occurrence kinds (host, not here): plain data with the
// members the module reads; no geometry, no rendering.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Drawing
{
    /// <summary>A drawing object that belongs to no harness.</summary>
    public interface IDrawingFreeObject
    {
    }

    public interface IFanPoint
    {
    }
}

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces
{
    public interface IOccFanSpecialComponent
    {
        FanSupport FanSupp { get; }
        PointF Center { get; }
    }

    public class FanSupport
    {
        public PointF FanCenter { get; private set; }

        public void PropageteFanSettings(PointF center)
        {
            FanCenter = center;
        }
    }
}

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>Common base of the nailboard occurrences: derivation root and colours.</summary>
    public class OccBaseNailWork : BaseOccurrence, IDrawingOccurrence, IDrawingGraphicalOccurrence
    {
        public OccBaseNailWork(string id, string name, OCC_TYPE type) : base(id, name, type) { }

        /// <summary>The harness occurrence this occurrence was derived from; null for free objects.</summary>
        public OccNHarness DerivationRoot { get; set; }

        /// <summary>The ID of the work object (the source harness) the occurrence stands for.</summary>
        public string IDW { get; set; }

        public FlexColor Color { get; private set; }

        public virtual IDrawingDerivationRoot GetDerivationRootOccurrence() => DerivationRoot;

        public void UpdateColors(FlexColor background)
        {
            Color = background.Contrast();
        }
    }

    public class OccNHarness : OccBaseNailWork, IDrawingDerivationRoot
    {
        public OccNHarness(string id, string name) : base(id, name, OCC_TYPE.OCC_N_HARNESS) { }
        public ArrangeType ArrangeHarnessType { get; set; } = ArrangeType.Imposed;
        public override IDrawingDerivationRoot GetDerivationRootOccurrence() => this;
    }

    public class OccNContentTable : OccBaseNailWork
    {
        public OccNContentTable(string id, string name, OCC_TYPE type) : base(id, name, type) { }
        public List<string> Content { get; } = new List<string>();
        public int RebindCount { get; private set; }
        public Size TableSize { get; private set; }

        /// <summary>Rebinds the rows from the board's occurrences derived from the same harness.</summary>
        public void RebindContent()
        {
            Content.Clear();
            if (ParentOrganizer != null)
            {
                Content.AddRange(ParentOrganizer.GetOrganizerOccurrences()
                    .OfType<OccBaseNailWork>()
                    .Where(o => o != this && o.DerivationRoot == DerivationRoot && o is OccNWire)
                    .Select(o => o.Name));
            }
            RebindCount++;
        }

        public void UpdateTableSize()
        {
            TableSize = new Size(100, 17 * (Content.Count + 1));
        }
    }

    public class OccNGlobalGrid : OccBaseNailWork { public OccNGlobalGrid(string id, string name) : base(id, name, OCC_TYPE.OCC_N_GLOBAL_GRID) { } }
    public class OccNLocalRotateGrid : OccBaseNailWork { public OccNLocalRotateGrid(string id, string name) : base(id, name, OCC_TYPE.OCC_N_LOCAL_ROTATE_GRID) { } }
    public class OccNLocalShrinkGrid : OccBaseNailWork { public OccNLocalShrinkGrid(string id, string name) : base(id, name, OCC_TYPE.OCC_N_LOCAL_SHRINK_GRID) { } }
    public class OccNBundle : OccBaseNailWork { public OccNBundle(string id, string name, OCC_TYPE type = OCC_TYPE.OCC_N_BUNDLE) : base(id, name, type) { } }
    public class OccNTwist : OccNBundle { public OccNTwist(string id, string name) : base(id, name, OCC_TYPE.TWIST) { } }
    public class OccNChannel : OccBaseNailWork { public OccNChannel(string id, string name) : base(id, name, OCC_TYPE.OCC_N_CHANNEL) { } }
    public class OccNCable : OccBaseNailWork { public OccNCable(string id, string name, OCC_TYPE type = OCC_TYPE.OCC_N_CABLE) : base(id, name, type) { } }
    public class OccNFlatCable : OccNCable { public OccNFlatCable(string id, string name) : base(id, name, OCC_TYPE.OCC_N_CABLE) { } }
    public class OccNCableFork : OccBaseNailWork { public OccNCableFork(string id, string name) : base(id, name, OCC_TYPE.OCC_N_CABLE_FORK) { } }
    public class OccNCableForkElement : OccBaseNailWork { public OccNCableForkElement(string id, string name) : base(id, name, OCC_TYPE.OCC_N_CABLE) { } }

    public class OccNWire : OccBaseNailWork
    {
        public OccNWire(string id, string name) : base(id, name, OCC_TYPE.OCC_WIRE) { }

        /// <summary>The wire's masters along its path: the bundles, cables and channels it runs through.</summary>
        public IEnumerable<BaseOccurrence> GetWireMasters() => Parents;
    }

    public class OccNFlatWire : OccNWire { public OccNFlatWire(string id, string name) : base(id, name) { } }

    public class OccNNode : OccBaseNailWork
    {
        public OccNNode(string id, string name) : base(id, name, OCC_TYPE.OCC_N_SPLICE) { }
        public OccNWireNode WireNode { get; set; }
    }

    public class OccNWireNode : OccBaseNailWork
    {
        public OccNWireNode(string id, string name) : base(id, name, OCC_TYPE.OCC_N_SHOW_POINT) { }
        public Font NoteFont { get; set; } = SystemFonts.DefaultFont;
    }

    public class OccNWireTerminal : OccBaseNailWork { public OccNWireTerminal(string id, string name) : base(id, name, OCC_TYPE.OCC_N_WIRE_TERMINAL) { } }

    public class OccNPin : OccBaseNailWork
    {
        public OccNPin(string id, string name) : base(id, name, OCC_TYPE.OCC_PIN) { }
        public bool ShowWireTerminal { get; set; }
    }

    public class OccNAttachedPart : OccBaseNailWork
    {
        public OccNAttachedPart(string id, string name, int iconIndex) : base(id, name, OCC_TYPE.OCC_ATTACHED_PART) { IconIndex = iconIndex; }
        public int IconIndex { get; }
    }

    public class OccNBasePoint : OccBaseNailWork { public OccNBasePoint(string id, string name, OCC_TYPE type = OCC_TYPE.OCC_N_FIXED_POINT) : base(id, name, type) { } }
    public class OccNNail : OccNBasePoint { public OccNNail(string id, string name) : base(id, name, OCC_TYPE.OCC_N_FIXED_ITEM) { } }
    public class OccNSplicePoint : OccNBasePoint, IFanPoint, IOccFanSpecialComponent
    {
        public OccNSplicePoint(string id, string name) : base(id, name, OCC_TYPE.OCC_SPLICE_POINT) { }
        public FanSupport FanSupp { get; } = new FanSupport();
        public PointF Center { get; set; }
    }
    public class OccNTiePoint : OccNBasePoint { public OccNTiePoint(string id, string name) : base(id, name, OCC_TYPE.OCC_PLACING_POINT) { } }
    public class OccNLabelPoint : OccNBasePoint { public OccNLabelPoint(string id, string name) : base(id, name, OCC_TYPE.OCC_BUB_LABEL) { } }
    public class OccNLeadingElement : OccBaseNailWork { public OccNLeadingElement(string id, string name) : base(id, name, OCC_TYPE.OCC_N_PART) { } }
    public class OccNSpliceSpider : OccBaseNailWork { public OccNSpliceSpider(string id, string name) : base(id, name, OCC_TYPE.OCC_N_SPLICE_CONTAINER) { } }

    public class OccNSymbol : OccBaseNailWork, IDrawingFreeObject { public OccNSymbol(string id, string name, OCC_TYPE type = OCC_TYPE.OCC_SYMBOL) : base(id, name, type) { } }
    public class OccNConnectorSymbol : OccNSymbol { public OccNConnectorSymbol(string id, string name) : base(id, name, OCC_TYPE.OCC_CONNECTOR_SYMBOL) { } }
    public class OccNBaseComponentSymbol : OccNSymbol { public OccNBaseComponentSymbol(string id, string name) : base(id, name, OCC_TYPE.OCC_SYMBOL) { } }
    public class OccNTieSymbol : OccNSymbol { public OccNTieSymbol(string id, string name) : base(id, name, OCC_TYPE.OCC_SYMBOL) { } }
    public class OccNLabelSymbol : OccNSymbol { public OccNLabelSymbol(string id, string name) : base(id, name, OCC_TYPE.OCC_SYMBOL) { } }
    public class OccNImage : OccBaseNailWork, IDrawingFreeObject { public OccNImage(string id, string name) : base(id, name, OCC_TYPE.OCC_IMAGE) { } }
    public class OccNText : OccBaseNailWork, IDrawingFreeObject { public OccNText(string id, string name) : base(id, name, OCC_TYPE.OCC_TEXT) { } }
    public class OccNCustomPoint : OccBaseNailWork, IDrawingFreeObject { public OccNCustomPoint(string id, string name) : base(id, name, OCC_TYPE.OCC_STARTING_POINT) { } }
    public class OccNAnnotation : OccBaseNailWork, IDrawingFreeObject { public OccNAnnotation(string id, string name) : base(id, name, OCC_TYPE.OCC_ACTUATOR_LABEL) { } }
    public class OccNBOMAnnotation : OccNAnnotation { public OccNBOMAnnotation(string id, string name) : base(id, name) { } }
    public class OccNPrintFrame : OccBaseNailWork, IDrawingFreeObject { public OccNPrintFrame(string id, string name) : base(id, name, OCC_TYPE.OCC_LINE_FRAME_CONTAINER) { } }
    public class OccNDimension : OccBaseNailWork, IDrawingFreeObject { public OccNDimension(string id, string name) : base(id, name, OCC_TYPE.OCC_DIMENSIONING) { } }
    public class OccNOuterDimension : OccNDimension { public OccNOuterDimension(string id, string name) : base(id, name) { } }
    public class OccNInnerDimension : OccNDimension { public OccNInnerDimension(string id, string name) : base(id, name) { } }

    public class OccNDrawingHeader : OccBaseNailWork, IDrawingFreeObject
    {
        public OccNDrawingHeader(string id, string name) : base(id, name, OCC_TYPE.OCC_REVISION_DATA_TABLE) { }
        public bool DHFullDate { get; set; }
        public string DHDate { get; set; }
    }

    public class OccNTable : OccNContentTable, IDrawingFreeObject { public OccNTable(string id, string name) : base(id, name, OCC_TYPE.OCC_REVISION_DATA_TABLE) { } }
    public class OccNCommonTable : OccNContentTable { public OccNCommonTable(string id, string name) : base(id, name, OCC_TYPE.OCC_COMMON_TABLE) { } }
    public class OccNBOMTable : OccNCommonTable { public OccNBOMTable(string id, string name) : base(id, name) { } }
    public class OccNWireRunTable : OccNCommonTable { public OccNWireRunTable(string id, string name) : base(id, name) { } }
    public class OccNSurfProtectionTable : OccNCommonTable { public OccNSurfProtectionTable(string id, string name) : base(id, name) { } }
    public class OccNPatternLegendTable : OccNCommonTable { public OccNPatternLegendTable(string id, string name) : base(id, name) { } }
    public class OccNConnectorTable : OccNCommonTable { public OccNConnectorTable(string id, string name) : base(id, name) { } }
    public class OccNBaseComponentTable : OccNCommonTable { public OccNBaseComponentTable(string id, string name) : base(id, name) { } }
    public class OccNControlPathTable : OccNCommonTable { public OccNControlPathTable(string id, string name) : base(id, name) { } }
    public class OccNAccessoryListTable : OccNContentTable { public OccNAccessoryListTable(string id, string name) : base(id, name, OCC_TYPE.IACCESSORY_LIST_TABLE) { } }
    public class OccNPartAccessoryTable : OccNContentTable { public OccNPartAccessoryTable(string id, string name) : base(id, name, OCC_TYPE.IPART_ACCESSORY_TABLE) { } }

    public class OccNSurfaceProtection : OccBaseNailWork { public OccNSurfaceProtection(string id, string name) : base(id, name, OCC_TYPE.OCC_N_PART) { } }
    public class OccNShrinkTubing : OccNSurfaceProtection { public OccNShrinkTubing(string id, string name) : base(id, name) { } }
    public class OccNLoom : OccNSurfaceProtection { public OccNLoom(string id, string name) : base(id, name) { } }
    public class OccNWrapTape : OccNSurfaceProtection { public OccNWrapTape(string id, string name) : base(id, name) { } }
    public class OccNFlexTubing : OccNSurfaceProtection { public OccNFlexTubing(string id, string name) : base(id, name) { } }
    public class OccNBraidedSleeve : OccNSurfaceProtection { public OccNBraidedSleeve(string id, string name) : base(id, name) { } }
    public class OccNLoop : OccBaseNailWork { public OccNLoop(string id, string name) : base(id, name, OCC_TYPE.OCC_N_PROGRESSIVE_LINE) { } }
}
