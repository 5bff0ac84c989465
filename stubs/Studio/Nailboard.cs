// Stand-in for the studio's 2D drawing and nailboard organizers (host, not here): the board's
// sources, its derivation from the designers' harnesses, its settings and its file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers;
using QUADATO.Harness.ProjectCore.Tools.DocComparer;

namespace QUADATO.Harness.ProjectCore
{
    public interface IDataSource
    {
        /// <summary>The harness the source brings.</summary>
        string ReportedObjectID { get; }
        /// <summary>The designer the harness comes from.</summary>
        string SourceID { get; }
        DateTime RunDate { get; }
    }

    public class WHarness
    {
        public string HarnessID { get; set; }
        public string HarnessName { get; set; }
        public string DesignerID { get; set; }
        public string DesignerName { get; set; }
        public ArrangeType DesignerArrangeType { get; set; }
        public bool Use { get; set; }
    }

    /// <summary>What a new board, or a change of a board's harnesses, is made from.</summary>
    public class Flex2DDrawingInputs
    {
        public Flex2DDrawingInputs(string name, FlexProject project, FlexVariant variant)
        {
            Name = name;
            ProjectLocation = project?.Location;
            VariantName = variant?.Name;
            if (variant != null)
            {
                ElConfigs.AddRange(variant.ElConfigurations);
                foreach (FlexDesigner designer in project.Designers)
                {
                    foreach (DesignerHarness harness in designer.Harnesses)
                    {
                        Harnesses[harness.ID] = new WHarness
                        {
                            HarnessID = harness.ID,
                            HarnessName = harness.Name,
                            DesignerID = designer.ID,
                            DesignerName = designer.Name,
                            DesignerArrangeType = designer.ArrangeType,
                            Use = true
                        };
                    }
                }
            }
        }

        public string Name { get; set; }
        public string ProjectLocation { get; set; }
        public string VariantName { get; set; }
        public Dictionary<string, WHarness> Harnesses { get; } = new Dictionary<string, WHarness>();
        public List<ElectricConfiguration> ElConfigs { get; } = new List<ElectricConfiguration>();
        public string TemplatePath { get; set; }
        public string SelectedElConfig { get; set; }
        public NailboardDisplayConfiguration NailboardDisplayConfiguration { get; set; }
        public bool OverrideDisplayConfiguration { get; set; }
    }

    public class NailboardDataSources
    {
        private readonly List<NBSource> _sources = new List<NBSource>();

        public IEnumerable<IDataSource> GetSources() => _sources.ToList();

        /// <summary>Source (harness) ID → designer ID → the designer's run date for the board.</summary>
        public Dictionary<string, Dictionary<string, DateTime>> HarnessWorks { get; } = new Dictionary<string, Dictionary<string, DateTime>>();

        public DateTime LastUpdated { get; set; }
        public string ElectricalConfigurationID { get; set; }

        public void AddSource(NBSource source)
        {
            _sources.Add(source);
            RecordRunDate(source);
        }

        public string GetDesignerName(string designerID) => _sources.FirstOrDefault(s => s.SourceID == designerID)?.SourceName;

        public string GetHarnessName(string sourceID) => _sources.FirstOrDefault(s => s.ReportedObjectID == sourceID)?.ReportedObjectName;

        public void RemoveHarnessSourceByID(string sourceID)
        {
            _sources.RemoveAll(s => s.ReportedObjectID == sourceID);
            HarnessWorks.Remove(sourceID);
        }

        /// <summary>Records the given time as every source's run date and as the last update.</summary>
        public void MarkUpdated(DateTime now)
        {
            foreach (NBSource source in _sources)
            {
                source.RunDate = now;
                RecordRunDate(source);
            }
            LastUpdated = now;
        }

        private void RecordRunDate(NBSource source)
        {
            HarnessWorks[source.ReportedObjectID] = new Dictionary<string, DateTime> { { source.SourceID, source.RunDate } };
        }
    }

    public class Flex2DDrawing : FlexBaseOrganizer
    {
        public const string AccessoriesNodeName = "Accessories";

        public Flex2DDrawing(FlexProject project, string id, string name) : base(project, id, name) { }

        public static string AccessoriesNodeText => Common.LrsSystem.LRS.Instance["Core", "catAccessories", "catAccessories"];

        public static FlexDesigner GetDesigner(IDataSource source)
            => source == null ? null : SelfControler<FlexBaseOrganizer>.FindInstance(source.SourceID) as FlexDesigner;

        /// <summary>Up to date while the source's designer has not changed after the source's run date.</summary>
        public static bool IsUpToDate(IDataSource source)
        {
            FlexDesigner designer = GetDesigner(source);
            return designer != null && designer.CommonProps.LastModified <= source.RunDate;
        }
    }

    public class FlexNailboard : Flex2DDrawing
    {
        public FlexNailboard(FlexProject project, string id, string name) : base(project, id, name)
        {
            OccGlobalGrid = Add(new OccNGlobalGrid(id + "/GlobalGrid", "Global grid"));
            OccLocalRotateGrid = Add(new OccNLocalRotateGrid(id + "/RotateGrid", "Local rotate grid"));
            OccLocalShrinkGrid = Add(new OccNLocalShrinkGrid(id + "/ShrinkGrid", "Local shrink grid"));
        }

        public NailboardSettings Settings { get; set; } = new NailboardSettings();
        public NailboardDataSources NailboardDataSources { get; } = new NailboardDataSources();
        public NailboardDisplayConfiguration CurrentDisplayConfiguration { get; set; }
        public CompareResult CompareResultData { get; set; }
        public FlexColor BackgroundColor { get; set; } = new FlexColor(System.Drawing.Color.White);
        public OccNGlobalGrid OccGlobalGrid { get; }
        public OccNLocalRotateGrid OccLocalRotateGrid { get; }
        public OccNLocalShrinkGrid OccLocalShrinkGrid { get; }
        public bool IsOpened { get; set; }
        public bool IsOpenAsReadOnly { get; set; }
        public bool StartPostDerivation { get; set; }
        public bool CanNailBePlaced => Occurrences.OfType<OccNHarness>().Any();
        public string FilePath => Path.Combine(Project.Location, Name + ".hxn");
        public string BackupPath => FilePath + ".bak";

        public static bool IsUpToDate(FlexNailboard board) => board.NailboardDataSources.GetSources().All(IsUpToDate);

        /// <summary>The commercial licence check of saving: this machine has none.</summary>
        public bool CanSaveInNonCommercial() => Lamparna.Instance.IsFeatureAvailable("NailboardSave");

        public void FirstOpenAfterDerivation()
        {
            StartPostDerivation = false;
        }

        /// <summary>Writes the board's content to its file in the project folder.</summary>
        public bool Write()
        {
            try
            {
                File.WriteAllLines(FilePath, Occurrences.Select(o => $"{o.ID}\t{o.Type}\t{o.Name}"));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void MakeBackup()
        {
            if (File.Exists(FilePath)) File.Copy(FilePath, BackupPath, true);
        }

        public void DeleteBackup()
        {
            if (File.Exists(BackupPath)) File.Delete(BackupPath);
        }

        public bool IsDataDisposed { get; private set; }
        public bool IsReleased { get; private set; }
        public void DisposeData() { IsDataDisposed = true; }
        public void Release() { IsReleased = true; }

        public string TranslationLanguage { get; private set; }

        public void SetTranslationLanguage(NailboardSettings settings)
        {
            TranslationLanguage = settings.TranslationDictionary.Enabled ? settings.TranslationDictionary.LanguageShortCut : null;
        }

        /// <summary>Translates table and pin names; answers whether one of them changed.</summary>
        public bool TranslateAllTablesAndPins()
        {
            bool changed = false;
            foreach (OccBaseNailWork occ in Occurrences.Where(o => o is OccNContentTable || o is OccNPin).Cast<OccBaseNailWork>())
            {
                string baseName = occ.Name.Split('@')[0];
                string translated = TranslationLanguage == null ? baseName : $"{baseName}@{TranslationLanguage}";
                if (translated != occ.Name)
                {
                    occ.Name = translated;
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>The board takes the configuration's colours.</summary>
        public void ApplyDisplayConfiguration(NailboardDisplayConfiguration configuration, bool force)
        {
            if (configuration != null) BackgroundColor = new FlexColor(configuration.BackgroundColor);
        }

        /// <summary>The occurrence that stands for a source's harness.</summary>
        public OccBaseNailWork GetOccurrenceByIDW(string sourceID)
            => Occurrences.OfType<OccNHarness>().FirstOrDefault(h => h.IDW == sourceID);

        /// <summary>Removes the sources whose harness occurrences have the given IDs, with what they brought.</summary>
        public void RemoveNailboardSources(List<string> harnessOccurrenceIDs)
        {
            foreach (OccNHarness harness in Occurrences.OfType<OccNHarness>().Where(h => harnessOccurrenceIDs.Contains(h.ID)).ToList())
            {
                NailboardDataSources.RemoveHarnessSourceByID(harness.IDW);
                Occurrences.RemoveAll(o => o is OccBaseNailWork w && w.DerivationRoot == harness);
            }
        }

        /// <summary>Adds a source, and derives its occurrences, for every used harness not yet on the board.</summary>
        public bool AddNaiboardSources(Flex2DDrawingInputs inputs)
        {
            bool added = false;
            foreach (WHarness harness in inputs.Harnesses.Values.Where(h => h.Use))
            {
                if (NailboardDataSources.HarnessWorks.ContainsKey(harness.HarnessID)) continue;
                NailboardDataSources.AddSource(new NBSource(harness.HarnessID, harness.HarnessName, DerivationSourceDataType.Model, harness.DesignerID, harness.DesignerName, DerivationSourceDataType.MechanicalData, inputs.VariantName, harness.DesignerArrangeType, DateTime.Now));
                Derive(NailboardDataSources.GetSources().Last());
                added = true;
            }
            if (inputs.SelectedElConfig != null) NailboardDataSources.ElectricalConfigurationID = inputs.SelectedElConfig;
            return added;
        }

        /// <summary>Derives the occurrences of every source again from its designer.</summary>
        public void DeriveAgain()
        {
            Occurrences.RemoveAll(o => o is OccBaseNailWork w && w.DerivationRoot != null);
            foreach (IDataSource source in NailboardDataSources.GetSources()) Derive(source);
        }

        private void Derive(IDataSource source)
        {
            FlexDesigner designer = GetDesigner(source);
            DesignerHarness harness = designer?.Harnesses.FirstOrDefault(h => h.ID == source.ReportedObjectID);
            if (harness == null) return;
            OccNHarness root = Add(new OccNHarness(ID + "/" + harness.ID, harness.Name) { IDW = harness.ID, ArrangeHarnessType = designer.ArrangeType });
            root.DerivationRoot = root;
            foreach (BaseOccurrence occ in harness.Content?.Invoke(root) ?? Enumerable.Empty<BaseOccurrence>())
            {
                if (occ is OccBaseNailWork work) work.DerivationRoot = root;
                Add(occ);
            }
        }

        /// <summary>Inputs holding the board's harnesses.</summary>
        public Flex2DDrawingInputs GenerateNailboardInputsFromDataSources()
        {
            Flex2DDrawingInputs inputs = new Flex2DDrawingInputs(Name, null, null) { ProjectLocation = Project.Location };
            foreach (IDataSource source in NailboardDataSources.GetSources())
            {
                FlexDesigner designer = GetDesigner(source);
                inputs.Harnesses[source.ReportedObjectID] = new WHarness
                {
                    HarnessID = source.ReportedObjectID,
                    HarnessName = NailboardDataSources.GetHarnessName(source.ReportedObjectID),
                    DesignerID = source.SourceID,
                    DesignerName = NailboardDataSources.GetDesignerName(source.SourceID),
                    DesignerArrangeType = designer?.ArrangeType ?? ArrangeType.Imposed,
                    Use = true
                };
            }
            return inputs;
        }
    }
}

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers
{
    public class NBSource : IDataSource
    {
        public NBSource(string reportedObjectID, string reportedObjectName, DerivationSourceDataType reportedObjectType, string sourceID, string sourceName, DerivationSourceDataType sourceType, string variantName, ArrangeType arrangeType, DateTime runDate)
        {
            ReportedObjectID = reportedObjectID;
            ReportedObjectName = reportedObjectName;
            SourceID = sourceID;
            SourceName = sourceName;
            ArrangeType = arrangeType;
            RunDate = runDate;
        }

        public string ReportedObjectID { get; }
        public string ReportedObjectName { get; }
        public string SourceID { get; }
        public string SourceName { get; }
        public ArrangeType ArrangeType { get; }
        public DateTime RunDate { get; set; }
    }
}
