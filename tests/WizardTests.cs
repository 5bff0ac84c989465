/*
 * Drives WizNewNailboard against fresh sample projects. Tests step through pages with the wizard's
 * Next, Back and Finish buttons and find controls by name through Dialogs.Find. A modal dialog is
 * answered by a callback registered with Dialogs.Answer before the action that opens it. Open
 * makes the project current, builds the drawing inputs, lets a test change them, and then shows
 * the wizard modeless. The checks cover how pages enable their buttons, the harness grids, add and
 * remove modes, the template override, and the display-configuration picker.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Example;
using QUADATO.Harness.Nailboard.Controls;
using QUADATO.Harness.Nailboard.Forms;
using QUADATO.Harness.Primitives.Browsers;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using Xunit;

namespace QUADATO.Harness.Tests
{
    /// <summary>WizNewNailboard and its display-configuration picker on the example's sample project.</summary>
    public class WizardTests
    {
        /// <summary>
        /// The cast throws if the control found under that name has a different type.
        /// </summary>
        private static T Get<T>(Control c, string name) where T : Control => (T)Dialogs.Find(c, name);
        private static Wizard Wiz(Form f) => Get<Wizard>(f, "wizHarness");
        /// <summary>
        /// Row 0 is the header row, so the harness IDs are read from rows 1 to Count-1 via
        /// UserData. A grid with only its header row gives an empty array.
        /// </summary>
        private static string[] Ids(FlexFlexGrid g) => Enumerable.Range(1, g.Rows.Count - 1).Select(r => (string)g.Rows[r].UserData).ToArray();

        /// <summary>A wizard on the sample project, shown modeless so a test can step it.</summary>
        private static WizNewNailboard Open(FlexProject project, FlexDesigner designer = null, Action<Flex2DDrawingInputs> change = null)
        {
            // The current project is set before the inputs are created, so the wizard and its
            // inputs see the same project.
            FlexProject.CurrentProject = project;
            Flex2DDrawingInputs inputs = new Flex2DDrawingInputs("New board", project, project.Variant);
            // The change runs before the wizard is constructed, so the wizard reads the changed
            // inputs, such as a project location that does not exist.
            change?.Invoke(inputs);
            WizNewNailboard wiz = new WizNewNailboard(inputs, designer);
            wiz.Show();
            // DoEvents lets the newly shown form handle its pending messages before the test reads
            // or clicks its controls.
            Application.DoEvents();
            return wiz;
        }

        private static void Next(Form f, int times = 1)
        {
            // Next is asserted to be enabled before each click, so a page that blocks moving on
            // fails the test at that step.
            for (int i = 0; i < times; i++) { Assert.True(Wiz(f).NextButton.Enabled); Wiz(f).NextButton.PerformClick(); }
        }

        [Fact]
        public void NewNailboardFromATemplateFillsTheInputsAndTheExampleOpensTheBoard()
        {
            using (Studio s = new Studio())
            {
                string template = Path.Combine(s.Project.Location, "tpl", "Board.hxnt");
                Directory.CreateDirectory(Path.GetDirectoryName(template));
                // The template only needs to exist as a file. Its content is empty.
                File.WriteAllText(template, "");
                WizNewNailboard wiz = null;
                // The callback is registered before NewNailboard, which shows the wizard, and it
                // drives that wizard form to Finish.
                Dialogs.Answer(f =>
                {
                    wiz = (WizNewNailboard)f;
                    Get<Control>(f, "txtName").Text = "Board X";
                    Next(f);
                    Get<CheckBox>(f, "rdbByTemplate").Checked = true;
                    // Choosing "by template" disables Next until a template path is set.
                    Assert.False(Wiz(f).NextButton.Enabled);
                    Get<FileChooser>(f, "fchTemplate").Path = template;
                    Next(f);
                    FlexFlexGrid grid = Get<FlexFlexGrid>(f, "flxHarnessWSP");
                    Assert.Equal(new[] { "H1", "H2", "H10" }, Ids(grid));
                    Assert.Equal("Workspace 1", grid[1, 2]);
                    // Row 2 is H2. The final inputs lack H2, so this click clears its check.
                    grid.ClickCell(2, 0);
                    Next(f);
                    // When a template is used, the electrical configuration grid is disabled, and
                    // inputs.SelectedElConfig stays null.
                    Assert.False(Get<FlexFlexGrid>(f, "flxElConfig").Enabled);
                    Next(f);
                    Assert.True(Wiz(f).FinishButton.Enabled);
                    Wiz(f).FinishButton.PerformClick();
                });
                s.Window.NewNailboard();

                Flex2DDrawingInputs inputs = wiz.NailboardInputs;
                Assert.Equal("Board X", inputs.Name);
                Assert.Equal(template, inputs.TemplatePath);
                // The IDs are sorted as strings, so "H10" comes before "H3". H3 and H4 are
                // harnesses that are not shown in the workspace grid.
                Assert.Equal(new[] { "H1", "H10", "H3", "H4" }, inputs.Harnesses.Values.Where(h => h.Use).Select(h => h.HarnessID).OrderBy(x => x));
                Assert.Null(inputs.SelectedElConfig);
                Assert.Equal("Standard", inputs.NailboardDisplayConfiguration.Name);
                Assert.False(inputs.OverrideDisplayConfiguration);
                Assert.Equal("Board X", ((FlexNailboard)s.Window.Document.FlexDataSource).Name);
                Assert.True(File.Exists(Path.Combine(s.Project.Location, "Board X.hxn")));
            }
        }

        /// <summary>
        /// Blank names, whitespace-only names and names containing '?' leave Next disabled. The
        /// last two names enable Next, but clicking it shows the given message and keeps the wizard
        /// on the name page.
        /// </summary>
        [Theory]
        [InlineData("", false, null)]
        [InlineData("   ", false, null)]
        [InlineData("Board?1", false, null)]
        [InlineData("Nailboard 1", true, "A nailboard named Nailboard 1 already exists.")]
        [InlineData("Board 9", true, "The nailboard file Board 9 cannot be created.")]
        public void TheNamePageRefusesBlankRefusedExistingOrUncreatableNames(string name, bool next, string message)
        {
            FlexProject project = SampleProject.Create();
            // For "Board 9", the project location points to a "gone" folder that does not exist,
            // so the board file cannot be created there.
            bool missingFolder = name == "Board 9";
            using (WizNewNailboard wiz = Open(project, null, i => { if (missingFolder) i.ProjectLocation = Path.Combine(project.Location, "gone"); }))
            {
                Get<Control>(wiz, "txtName").Text = name;
                Assert.Equal(next, Wiz(wiz).NextButton.Enabled);
                if (!next) return;
                string shown = null;
                // The message box is answered by reading its "Text" control and clicking "OK".
                Dialogs.Answer(f => { shown = Dialogs.Find(f, "Text").Text; Dialogs.Click(f, "OK"); });
                Wiz(wiz).NextButton.PerformClick();
                Assert.Equal(message, shown);
                Assert.Same(Get<WizardPage>(wiz, "wzpName"), Wiz(wiz).SelectedPage);
            }
        }

        [Fact]
        public void AllHarnessesFollowsTheRowChecksBothWaysAndSetsEveryRow()
        {
            using (WizNewNailboard wiz = Open(SampleProject.Create()))
            {
                FlexFlexGrid grid = Get<FlexFlexGrid>(wiz, "flxHarnessWSP");
                CheckBox all = Get<CheckBox>(wiz, "chkAllHarnesses");
                // All three rows start checked. Clicking rows 1, 2 and 3 clears them one by one,
                // giving Indeterminate, Indeterminate and then Unchecked. Clicking them again
                // gives Indeterminate, Indeterminate and then Checked.
                CheckState[] seen = new[] { 1, 2, 3, 1, 2, 3 }.Select(r => { grid.ClickCell(r, 0); return all.CheckState; }).ToArray();
                Assert.Equal(new[] { CheckState.Indeterminate, CheckState.Indeterminate, CheckState.Unchecked, CheckState.Indeterminate, CheckState.Indeterminate, CheckState.Checked }, seen);

                // Setting the box itself sets the check of every row to match it.
                all.Checked = false;
                Assert.All(Enumerable.Range(1, 3), r => Assert.Equal(CheckEnum.Unchecked, grid.GetCellCheck(r, 0)));
                all.Checked = true;
                Assert.All(Enumerable.Range(1, 3), r => Assert.Equal(CheckEnum.Checked, grid.GetCellCheck(r, 0)));
            }
        }

        [Fact]
        public void FromADesignerOnlyItsHarnessesAreListedCheckedAndTheConfigurationPageIsSkippedBothWays()
        {
            FlexProject project = SampleProject.Create();
            // Designers[1] holds H3 and H4. It lists no workspace harnesses, and its own harnesses
            // start checked.
            using (WizNewNailboard wiz = Open(project, project.Designers[1]))
            {
                Assert.Empty(Ids(Get<FlexFlexGrid>(wiz, "flxHarnessWSP")));
                FlexFlexGrid desk = Get<FlexFlexGrid>(wiz, "flxHarnessDSK");
                Assert.Equal(new[] { "H3", "H4" }, Ids(desk));
                Assert.All(Enumerable.Range(1, 2), r => Assert.Equal(CheckEnum.Checked, desk.GetCellCheck(r, 0)));
                Assert.True(Get<CheckBox>(wiz, "chkAllHarnesses").Checked);

                // Two clicks lead from the name page to the harness page, where the desk grid is
                // shown instead of the workspace grid.
                Next(wiz, 2);
                Assert.True(desk.Visible);
                Assert.False(Get<FlexFlexGrid>(wiz, "flxHarnessWSP").Visible);
                // From a designer, Next skips the configuration page and goes straight to
                // wzpStyle, and Back returns directly to wzpHarness.
                Next(wiz);
                Assert.Same(Get<WizardPage>(wiz, "wzpStyle"), Wiz(wiz).SelectedPage);
                Wiz(wiz).BackButton.PerformClick();
                Assert.Same(Get<WizardPage>(wiz, "wzpHarness"), Wiz(wiz).SelectedPage);
            }
        }

        [Fact]
        public void AddModeListsOnlyHarnessesNotOnTheBoardAndRemoveModeOnlyThoseOnIt()
        {
            FlexProject project = SampleProject.Create();
            // These inputs describe the harnesses already on the first board, which are H1, H2 and
            // H3 according to the remove lists below.
            Flex2DDrawingInputs onBoard = project.Nailboards[0].GenerateNailboardInputsFromDataSources();
            using (WizNewNailboard add = Open(project))
            using (WizNewNailboard remove = Open(project))
            {
                add.SetAddMode(onBoard);
                remove.SetRemoveMode(onBoard);
                foreach (WizNewNailboard wiz in new[] { add, remove })
                {
                    // In both modes the harness page is the only page, so Finish is enabled at
                    // once.
                    Assert.Equal(new[] { Get<WizardPage>(wiz, "wzpHarness") }, Wiz(wiz).WizardPages.Cast<WizardPage>());
                    Assert.True(Wiz(wiz).FinishButton.Enabled);
                }
                Assert.Equal(new[] { "Add harness to Nailboard", "Remove harness from Nailboard" }, new[] { add.Text, remove.Text });
                // Add mode leaves out the board's harnesses (H1, H2, H3), which leaves H10 in the
                // workspace grid and H4 in the desk grid. Remove mode lists exactly those three
                // harnesses.
                Assert.Equal(new[] { "H10" }, Ids(Get<FlexFlexGrid>(add, "flxHarnessWSP")));
                Assert.Equal(new[] { "H4" }, Ids(Get<FlexFlexGrid>(add, "flxHarnessDSK")));
                Assert.True(Get<CheckBox>(add, "rdbWorkdesk").Checked);
                Assert.Equal(new[] { "H1", "H2" }, Ids(Get<FlexFlexGrid>(remove, "flxHarnessWSP")));
                Assert.Equal(new[] { "H3" }, Ids(Get<FlexFlexGrid>(remove, "flxHarnessDSK")));
            }
        }

        [Fact]
        public void WithATemplateTheOverrideCheckboxGatesTheSelectorAndFinishNeedsASelectionOnlyWhenChecked()
        {
            FlexProject project = SampleProject.Create();
            string template = Path.Combine(project.Location, "T.hxnt");
            File.WriteAllText(template, "");
            using (WizNewNailboard wiz = Open(project))
            {
                Next(wiz);
                Get<CheckBox>(wiz, "rdbByTemplate").Checked = true;
                Get<FileChooser>(wiz, "fchTemplate").Path = template;
                // From the method page, three clicks pass the harness and configuration pages and
                // reach the style page.
                Next(wiz, 3);
                CheckBox over = Get<CheckBox>(wiz, "chkOverrideTemplateDisplayConfiguration");
                SelectDisplayConfigurationControl selector = Get<SelectDisplayConfigurationControl>(wiz, "displayConfigurationSelector");
                Assert.True(over.Visible);
                Assert.False(over.Checked);
                Assert.False(selector.Enabled);
                Assert.True(Wiz(wiz).FinishButton.Enabled);

                // Select(-1, 0) leaves the style grid with no selected row, so turning the
                // override on has no configuration to use.
                Get<FlexFlexGrid>(selector, "flxStyleGrid").Select(-1, 0);
                over.Checked = true;
                Assert.True(selector.Enabled);
                // Finish is disabled when the override is checked and no configuration is
                // selected. Unchecking the override enables Finish again.
                Assert.False(Wiz(wiz).FinishButton.Enabled);
                over.Checked = false;
                Assert.True(Wiz(wiz).FinishButton.Enabled);

                // Choosing an empty nailboard hides the override box and leaves it checked,
                // because the selector is the only source of a configuration in that case.
                Get<CheckBox>(wiz, "rdbEmptyNailboard").Checked = true;
                Assert.False(over.Visible);
                Assert.True(over.Checked);
            }
        }

        [Fact]
        public void ThePickerSelectsTheDefaultAndKeepsItsSelectionForAnUnknownId()
        {
            FlexProject project = SampleProject.Create();
            using (WizNewNailboard wiz = Open(project))
            {
                SelectDisplayConfigurationControl selector = Get<SelectDisplayConfigurationControl>(wiz, "displayConfigurationSelector");
                // When the wizard opens, the picker selects "Standard".
                Assert.Equal("Standard", selector.GetSelectedStyle().Name);
                DisplayConfiguration dark = project.NailboardDisplayConfigurationSet.DisplayConfigurations.ElementAt(1);
                selector.SelectStyle(dark.ID);
                Assert.Same(dark, selector.GetSelectedStyle());
                // Selecting a configuration in the picker also sets it in the wizard's
                // NailboardInputs.
                Assert.Same(dark, wiz.NailboardInputs.NailboardDisplayConfiguration);
                // An ID that matches no configuration leaves the previous selection in place.
                selector.SelectStyle(new GUIDVer(Guid.NewGuid(), 1));
                Assert.Same(dark, selector.GetSelectedStyle());
            }
        }
    }
}
