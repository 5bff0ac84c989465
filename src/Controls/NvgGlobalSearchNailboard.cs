/*
 * Adapts the general global search to nailboard drawings by supplying the nailboard-specific
 * search modes, type list, icons, type-picker dialog and filter predicate that the base class
 * calls. LoadData fills the "searched by" combo and returns every NailboardSearchType value cast
 * to OCC_TYPE. CreateForm lets the user choose a subset of those types and stores it in
 * SelectedTypes. UseByType then tests each candidate occurrence against that selection, matching
 * if any one selected type accepts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.StudioCommon;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Drawing.Controls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;

namespace QUADATO.Harness.Nailboard.Controls
{
    /// <summary>
    /// Both constructors forward to the base class unchanged, so all setup beyond the base happens
    /// through the overrides below.
    /// </summary>
    public class NvgGlobalSearchNailboard : GlobalSearch
    {
        public NvgGlobalSearchNailboard() : base()
        {
        }

        public NvgGlobalSearchNailboard(FlexBaseOrganizer org) : base(org)
        {
        }

        /// <summary>
        /// Adds three search modes and selects the first (ELEMENT, index 0) as the default. It then
        /// returns the full list of nailboard search types as OCC_TYPE values for the base class to
        /// offer.
        /// </summary>
        protected override List<OCC_TYPE> LoadData()
        {
            CmbSearchedBy.Items.Add(new SearchedByItem(ITEM_TYPE.ELEMENT));
            CmbSearchedBy.Items.Add(new SearchedByItem(ITEM_TYPE.GEOMETRIC_ENTITY));
            CmbSearchedBy.Items.Add(new SearchedByItem(ITEM_TYPE.DRAWING_CKECK_LIST_ALL));
            CmbSearchedBy.SelectedIndex = 0;

            // The cast is numeric, so each NailboardSearchType member becomes the OCC_TYPE with
            // the same underlying value. CreateForm and UseByType cast these values back, so the
            // two enums must keep their values in step.
            return Enum.GetValues(typeof(NailboardSearchType)).ToList<NailboardSearchType>().Select(e => (OCC_TYPE)(e)).ToList();
        }

        /// <summary>
        /// The only prefix returned is the single string "n".
        /// </summary>
        protected override string[] GetOccPrefix()
        {
            return new String[] { "n" };
        }

        /// <summary>
        /// Picks the tree-view icon for a type. ANY gets a fixed image index. NBasePoint borrows
        /// the icon of OCC_TYPE.BasePoint, and every other type is looked up directly by its own
        /// value.
        /// </summary>
        protected override int GetIconIndex(OCC_TYPE type)
        {
            if (type == OCC_TYPE.ANY)
                return 141;
            else if (type == OCC_TYPE.NBasePoint)
                return BaseDrawingControl.GetTreeviewImgIndexByType(OCC_TYPE.BasePoint);
            else
                return BaseDrawingControl.GetTreeviewImgIndexByType(type);
        }

        /// <summary>
        /// Opens a modal picker listing every offered type, with the current selection pre-checked
        /// and captions resolved under the "Nailboard" namespace. The form is disposed when the
        /// method exits, whatever the dialog result.
        /// </summary>
        protected override void CreateForm()
        {
            using SearchTypeForm<NailboardSearchType> f = new SearchTypeForm<NailboardSearchType>();

            f.ImgStreamer = BaseStudioControl.GetImageList16Stream();
            // Passing GetIconIndex keeps the dialog's icons consistent with the ones this search
            // uses elsewhere, including the special cases for ANY and NBasePoint.
            f.IconIndexFunct = GetIconIndex;
            // OccType and SelectedTypes hold OCC_TYPE values, so Cast converts them back to the
            // nailboard enum the generic form is typed on.
            f.LoadItems(
                OccType.Cast<NailboardSearchType>().ToList(),
                SelectedTypes.Cast<NailboardSearchType>().ToList(),
                GetLRSNamespace()
             );

            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The selection is replaced only when the user confirms with OK. Cancelling or
                // closing the dialog leaves the previous SelectedTypes in place.
                SelectedTypes = f.SelectedVals();
            }
        }

        /// <summary>
        /// Used as the namespace for the picker's captions in CreateForm.
        /// </summary>
        protected override string GetLRSNamespace()
        {
            return "Nailboard";
        }

        /// <summary>
        /// Returns true as soon as any selected type accepts the occurrence, so the selection acts
        /// as a logical OR. An empty selection returns false and filters out everything.
        /// </summary>
        protected override bool UseByType(BaseOccurrence bo)
        {

            // foreach casts each element of SelectedTypes to NailboardSearchType explicitly.
            // Values with no named member still reach the default branch below.
            foreach (NailboardSearchType item in SelectedTypes)
            {

                // Reset for every selected type, so a type that matches nothing cannot carry over
                // an earlier result.
                bool take = false;

                switch (item)
                {

                    // ANY accepts any drawing free object except annotations and print frames.
                    // Those two can still be found by choosing NANNOTE, NBOMANNOTE or NPRINTFRAME
                    // explicitly.
                    case NailboardSearchType.ANY: take = bo is IDrawingFreeObject && !(bo is OccNAnnotation || bo is OccNPrintFrame); break;
                    case NailboardSearchType.NCustomPoint: take = bo is OccNCustomPoint; break;
                    // Plain annotations only; BOM annotations are excluded here and have their own
                    // NBOMANNOTE case. For example, an OccNBOMAnnotation with only NANNOTE
                    // selected yields false.
                    case NailboardSearchType.NANNOTE: take = bo is OccNAnnotation && !(bo is OccNBOMAnnotation); break;
                    // Cases that break without setting take leave it false, so selecting only such
                    // a type matches no occurrence.
                    case NailboardSearchType.NVIEW: break;
                    case NailboardSearchType.NVIEW_FRAME: break;
                    case NailboardSearchType.NZONE: break;
                    case NailboardSearchType.NLEVEL: break;
                    // Matches by interface rather than by concrete class, so any occurrence
                    // implementing IFanPoint qualifies.
                    case NailboardSearchType.NPOINT_LEVEL: take = bo is IFanPoint; break;
                    case NailboardSearchType.NLAYER: break;
                    case NailboardSearchType.NVIEW_BORDER: break;
                    case NailboardSearchType.NVIEW_OUTLINE: break;
                    case NailboardSearchType.NVIEW_CENTERLINE: break;
                    case NailboardSearchType.NSYMBOL: take = bo is OccNSymbol; break;
                    // Both table classes fall under the one NTABLE choice.
                    case NailboardSearchType.NTABLE: take = bo is OccNTable || bo is OccNCommonTable; break;
                    case NailboardSearchType.NTEXT: take = bo is OccNText; break;
                    case NailboardSearchType.NDRAWING_HEADER: take = bo is OccNDrawingHeader; break;
                    case NailboardSearchType.NDRAWING_OVERVIEW: break;
                    case NailboardSearchType.NDRAWING_HEADER_DRAWING_NAME: break;
                    case NailboardSearchType.NOUTER_DIMENSION: take = bo is OccNOuterDimension; break;
                    case NailboardSearchType.NINNER_DIMENSION: take = bo is OccNInnerDimension; break;
                    case NailboardSearchType.NDIMENSION: take = bo is OccNDimension; break;
                    case NailboardSearchType.NVEHICLE: break;
                    case NailboardSearchType.NREFERENCE: break;
                    case NailboardSearchType.NFUNCTIONS: break;
                    case NailboardSearchType.NFUNCTION: break;
                    case NailboardSearchType.NBOMANNOTE: take = bo is OccNBOMAnnotation; break;
                    case NailboardSearchType.NPART: take = bo is OccNImage; break;
                    case NailboardSearchType.NBUILDING_INSTRUCTION: break;
                    case NailboardSearchType.NINFORMATION: break;
                    case NailboardSearchType.NMATERIAL_UNDERLAY: break;
                    case NailboardSearchType.NTOOL: break;
                    case NailboardSearchType.NEQUIPMENT: break;
                    // Flat wires are grouped with ordinary wires, while flat cables have a
                    // separate NFLATCABLE case.
                    case NailboardSearchType.NWIRE: take = bo is OccNWire || bo is OccNFlatWire; break;
                    // Cable fork elements are counted as cables.
                    case NailboardSearchType.NCABLE: take = bo is OccNCable || bo is OccNCableForkElement; break;
                    // Twists are excluded from bundles here and can only be reached through
                    // OCC_TYPE.TWIST in the default branch.
                    case NailboardSearchType.NBUNDLE: take = bo is OccNBundle && !(bo is OccNTwist); break;
                    case NailboardSearchType.NOOP: break;
                    case NailboardSearchType.NBASEPOINT: take = bo is OccNBasePoint; break;
                    case NailboardSearchType.NPIN: take = bo is OccNPin; break;
                    case NailboardSearchType.NLEADINGELEMENT: take = bo is OccNLeadingElement; break;
                    case NailboardSearchType.NNET: break;
                    case NailboardSearchType.NNET_REFERENCE: break;
                    case NailboardSearchType.NNAIL: take = bo is OccNNail; break;
                    case NailboardSearchType.NSPLICEPOINT: take = bo is OccNSplicePoint; break;
                    case NailboardSearchType.NTIEPOINT: take = bo is OccNTiePoint; break;
                    case NailboardSearchType.NLABEL_POINT: take = bo is OccNLabelPoint; break;
                    case NailboardSearchType.NCONNECTORSYMBOL: take = bo is OccNConnectorSymbol; break;
                    case NailboardSearchType.NCONNECTORTABLE: take = bo is OccNConnectorTable; break;
                    case NailboardSearchType.NSPLICESPIDER: take = bo is OccNSpliceSpider; break;
                    case NailboardSearchType.NBASECOMPONENTTABLE: take = bo is OccNBaseComponentTable; break;
                    case NailboardSearchType.NWIRERUNTABLE: take = bo is OccNWireRunTable; break;
                    case NailboardSearchType.NBOMTABLE: take = bo is OccNBOMTable; break;
                    case NailboardSearchType.NWIREHARNTABLE: break;
                    case NailboardSearchType.NSHRINKTUBING: take = bo is OccNShrinkTubing; break;
                    case NailboardSearchType.NBASECOMPONENTSYMBOL: take = bo is OccNBaseComponentSymbol; break;
                    case NailboardSearchType.NTIESYMBOL: take = bo is OccNTieSymbol; break;
                    case NailboardSearchType.NLABEL_SYMBOL: take = bo is OccNLabelSymbol; break;
                    case NailboardSearchType.NLIDLENGTH: break;
                    case NailboardSearchType.NSUPPLY_WIRES: break;
                    case NailboardSearchType.NSENSOR_WIRES: break;
                    case NailboardSearchType.NWIRING_ARRANGEMENT: break;
                    case NailboardSearchType.NCORES: break;
                    case NailboardSearchType.NLOOM: take = bo is OccNLoom; break;
                    case NailboardSearchType.NWRAPTAPE: take = bo is OccNWrapTape; break;
                    case NailboardSearchType.NFLEXTUBING: take = bo is OccNFlexTubing; break;
                    case NailboardSearchType.NSURFACEPROTECTION: take = bo is OccNSurfaceProtection; break;
                    case NailboardSearchType.NBRAIDEDSLEEVE: take = bo is OccNBraidedSleeve; break;
                    case NailboardSearchType.NCOORDLIST: break;
                    case NailboardSearchType.NCONTROLPATHTABLE: take = bo is OccNControlPathTable; break;
                    case NailboardSearchType.NFLATCABLE: take = bo is OccNFlatCable; break;
                    case NailboardSearchType.NSEALINGWAXCAP: break;
                    case NailboardSearchType.NTAPESECTIONWIDTH: break;
                    case NailboardSearchType.NTAPESECTIONWIDTHSUBORD: break;
                    case NailboardSearchType.NWIRING_WIRINGDIAMETER: break;
                    case NailboardSearchType.NPRINTFRAME: take = bo is OccNPrintFrame; break;
                    case NailboardSearchType.NSURFPROTECTIONTABLE: take = bo is OccNSurfProtectionTable; break;
                    case NailboardSearchType.NPATTERNLEGENDTABLE: take = bo is OccNPatternLegendTable; break;
                    case NailboardSearchType.NTOPLEVELINFORMATION: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_TYPE: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_TYPESUFFIX: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_USAGE: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_SPLICE: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_BRANCHTABLE: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_SURFPROTECTION: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_LOOMTYPECODE: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_NOMINALWIDTH: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_CROSSSECTION: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_SILVERGLIMMER: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_COLOR: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_SEALINGMATERIAL: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_CABLEPATHACCESSORIES: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_RESISTANCE: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_INFORMATION: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_CUSTOMERSPECIFIC: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_INCOMINGLIST: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_OUTGOINGLIST: break;
                    case NailboardSearchType.NTOPLEVELINFORMATION_CORESPECIFICATIONLIST: break;
                    case NailboardSearchType.NLOOP: take = bo is OccNLoop; break;
                    default:
                        {
                            // Values without a named case are compared by number against a few
                            // general OCC_TYPE members. Any other value leaves take false.
                            switch ((OCC_TYPE)item)
                            {
                                case OCC_TYPE.IACCESSORY_LIST_TABLE: take = bo is OccNAccessoryListTable; break;
                                case OCC_TYPE.IPART_ACCESSORY_TABLE: take = bo is OccNPartAccessoryTable; break;
                                case OCC_TYPE.TWIST: take = bo is OccNTwist; break;
                            };
                        }
                        break;
                }

                // Returning on the first match skips the remaining selected types. The result is
                // the same because the checks are independent.
                if (take) return true;
            }

            return false;
        }
    }
}
