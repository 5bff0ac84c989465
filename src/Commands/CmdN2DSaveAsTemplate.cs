/*
 * Saves a nailboard as a template file. Execute opens a save dialog that uses a localized filter,
 * starts in the default template folder and asks before overwriting. It passes the chosen path to
 * FlexNailboardTemplate.SaveNailboardTemplate and reports success or failure in a message box.
 * Break is called afterwards on every path, including when the dialog is cancelled.
 */
using QUADATO.Harness.AppCore.Command;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Properties;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using System;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
namespace QUADATO.Harness.Nailboard.Commands
{
    /// <summary>
    /// Saves the nailboard as a template file.
    /// </summary>
    public class CmdN2DSaveAsTemplate : BasePointCommand
        {
        private FlexNailboard _nailboard;
        /// <summary>
        /// The base command is built on the nailboard's current view, and the nailboard is kept for
        /// the save step.
        /// </summary>
        public CmdN2DSaveAsTemplate(FlexNailboard nailboard) : base(nailboard.CurrentView, null)
        {
            _nailboard = nailboard;
        }

        public override void Execute()
        {
            base.Execute();

            SaveFileDialog sfdSaveTemplate = new SaveFileDialog();
            sfdSaveTemplate.Filter = Singleton<LRS>.Instance["HXNT_Filter", "HXNT_Filter"];
            sfdSaveTemplate.InitialDirectory = QUADATO.Harness.Core.Settings.StudioSettings.Instance.DefaultTemplatePath;
            sfdSaveTemplate.CheckPathExists = true;
            sfdSaveTemplate.OverwritePrompt = true;

            // The dialog's owner is the form that hosts the graphics control. Any result other
            // than OK skips the save and goes straight to Break.
            if (FlexIO.Browse(sfdSaveTemplate, _graphicsControl.FindForm()) == DialogResult.OK)
            {
                // SaveNailboardTemplate reports the outcome as a boolean, and each outcome picks
                // the matching message key.
                if (FlexNailboardTemplate.SaveNailboardTemplate(_nailboard, sfdSaveTemplate.FileName))
                {
                    FlexMessageBox.Info("Nailboard", "SuccessSaveNailTempl");
                }
                else
                {
                    FlexMessageBox.Error("Nailboard", "ErrorSaveNailTempl");
                }
            }
            Break();
        }

        public override void Undo()
        {
        }

        public override void Redo()
        {
        }

        public override System.Object Clone()
        {
            return null;
        }

        public override void Dispose()
        {
            // The nailboard reference is cleared before the base class releases its own resources.
            _nailboard = null;
            base.Dispose();
        }
    }
}
