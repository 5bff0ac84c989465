using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Example
{
    /// <summary>The studio's part: a small project in a fresh temporary folder.</summary>
    public static class SampleProject
    {
        public static FlexProject Create()
        {
            string folder = Path.Combine(Path.GetTempPath(), "nailboard-example-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            FlexProject project = new FlexProject { Name = "Sample project", Location = folder };
            project.Variant = new FlexVariant { Name = "Variant A" };
            project.Variant.ElConfigurations.Add(new ElectricConfiguration { Id = "EC1", Name = "Base", PartName = "P1", Description = "Base equipment" });
            project.Variant.ElConfigurations.Add(new ElectricConfiguration { Id = "EC2", Name = "Full", PartName = "P2", Description = "Full equipment" });

            DateTime lastUpdate = DateTime.Now.AddHours(-2);
            FlexWorkspace workspace = new FlexWorkspace(project, "WSP1", "Workspace 1");
            workspace.CommonProps.LastModified = lastUpdate.AddHours(-1);
            FlexWorkdesk workdesk = new FlexWorkdesk(project, "DSK1", "Workdesk 1");
            // Changed after the board's last update, so its source reads out of date.
            workdesk.CommonProps.LastModified = lastUpdate.AddHours(1);
            foreach (string name in new[] { "H10", "H2", "H1" })
                workspace.Harnesses.Add(new DesignerHarness { ID = name, Name = name, Content = HarnessContent });
            foreach (string name in new[] { "H3", "H4" })
                workdesk.Harnesses.Add(new DesignerHarness { ID = name, Name = name, Content = HarnessContent });
            project.Designers.Add(workspace);
            project.Designers.Add(workdesk);

            NailboardDisplayConfiguration standard = new NailboardDisplayConfiguration { Name = "Standard", BackgroundColor = Color.White };
            NailboardDisplayConfiguration dark = new NailboardDisplayConfiguration { Name = "Dark", BackgroundColor = Color.FromArgb(40, 40, 48) };
            project.NailboardDisplayConfigurationSet.DisplayConfigurations.Add(standard);
            project.NailboardDisplayConfigurationSet.DisplayConfigurations.Add(dark);
            project.NailboardDisplayConfigurationSet.DefaultDisplayConfigurationId = standard.ID;

            FlexNailboard first = CreateBoard(project, "Nailboard 1", new[] { "H1", "H2", "H3" }, standard);
            first.NailboardDataSources.MarkUpdated(lastUpdate);
            AddFreeObjects(first);
            FlexNailboard second = CreateBoard(project, "Nailboard 2", new[] { "H1", "H10" }, standard);
            second.NailboardDataSources.MarkUpdated(lastUpdate);
            return project;
        }

        /// <summary>Creates a board from the inputs, as the studio does after New Nailboard.</summary>
        public static FlexNailboard CreateBoard(FlexProject project, Flex2DDrawingInputs inputs)
        {
            FlexNailboard board = new FlexNailboard(project, "NB" + (project.Nailboards.Count + 1), inputs.Name);
            board.AddNaiboardSources(inputs);
            board.CurrentDisplayConfiguration = (NailboardDisplayConfiguration)(inputs.NailboardDisplayConfiguration
                ?? project.NailboardDisplayConfigurationSet.NailboardDefaultDisplayConfiguration)?.Clone();
            board.ApplyDisplayConfiguration(board.CurrentDisplayConfiguration, true);
            project.Nailboards.Add(board);
            board.Write();
            return board;
        }

        private static FlexNailboard CreateBoard(FlexProject project, string name, string[] harnesses, NailboardDisplayConfiguration configuration)
        {
            Flex2DDrawingInputs inputs = new Flex2DDrawingInputs(name, project, project.Variant) { NailboardDisplayConfiguration = configuration };
            foreach (WHarness harness in inputs.Harnesses.Values) harness.Use = Array.IndexOf(harnesses, harness.HarnessID) >= 0;
            return CreateBoard(project, inputs);
        }

        private static void AddFreeObjects(FlexNailboard board)
        {
            string p = board.ID + "/";
            board.Add(new OccNSymbol(p + "FS1", "Free symbol"));
            board.Add(new OccNImage(p + "FI1", "Free image"));
            board.Add(new OccNText(p + "FT1", "Free text"));
            board.Add(new OccNAnnotation(p + "FA1", "Note"));
            board.Add(new OccNPrintFrame(p + "PF1", "Print frame"));
            board.Add(new OccNDrawingHeader(p + "DH1", "Drawing header"));
        }

        /// <summary>The occurrences a harness brings to a board.</summary>
        private static IEnumerable<BaseOccurrence> HarnessContent(OccNHarness harness)
        {
            string p = harness.ID + "/";
            OccNBundle bundle = new OccNBundle(p + "B1", harness.Name + "-B1");
            OccNCable cable = new OccNCable(p + "C1", harness.Name + "-C1");
            OccNCableFork fork = new OccNCableFork(p + "F1", harness.Name + "-F1");
            OccNCableFork subFork = fork.AddSlave(new OccNCableFork(p + "F2", harness.Name + "-F2"));
            OccNWire wire1 = bundle.AddSlave(new OccNWire(p + "W1", harness.Name + "-W1"));
            OccNWire wire2 = cable.AddSlave(new OccNWire(p + "W2", harness.Name + "-W2"));
            OccNPin pin1 = new OccNPin(p + "P1", harness.Name + "-P1") { ShowWireTerminal = true };
            OccNPin pin2 = new OccNPin(p + "P2", harness.Name + "-P2");
            OccNWireNode wireNode = new OccNWireNode(p + "WN1", harness.Name + "-WN1");
            OccNNode node1 = pin1.AddSlave(new OccNNode(p + "N1", harness.Name + "-N1") { WireNode = wireNode });
            OccNNode node2 = pin2.AddSlave(new OccNNode(p + "N2", harness.Name + "-N2"));
            return new BaseOccurrence[]
            {
                bundle, cable, fork, subFork, wire1, wire2, pin1, pin2, wireNode, node1, node2,
                node1.AddSlave(new OccNWireTerminal(p + "T1", harness.Name + "-T1")),
                node2.AddSlave(new OccNWireTerminal(p + "T2", harness.Name + "-T2")),
                new OccNLeadingElement(p + "LE1", harness.Name + "-Part"),
                harness.AddSlave(new OccNAttachedPart(p + "A1", harness.Name + "-Clip", 3), RelationType.Accessory),
                harness.AddSlave(new OccNAttachedPart(p + "A2", harness.Name + "-Tape", 5), RelationType.Accessory),
                new OccNConnectorSymbol(p + "CS1", harness.Name + "-X1"),
                new OccNSymbol(p + "S1", harness.Name + "-Symbol"),
                new OccNBOMTable(p + "BOM", harness.Name + "-BOM"),
                new OccNWireRunTable(p + "WRT", harness.Name + "-Wire run"),
                new OccNSurfProtectionTable(p + "SPT", harness.Name + "-Surface protection"),
                new OccNImage(p + "I1", harness.Name + "-Image"),
                new OccNTwist(p + "TW1", harness.Name + "-Twist")
            };
        }
    }
}
