using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Collections.Generic;

namespace QUADATO.Harness.Nailboard.Commands
{
    /// <summary>
    /// Updates the raster of the wire-run and surface-protection tables.
    /// </summary>
    public class CmdN2DUpdateWireTableRaster : BasePointCommand
    {
        private FlexNailboard _nailboard;
        private List<OccNWireRunTable> _wireRunTables;
        private List<OccNSurfProtectionTable> _surfProtectionTables;

        /// <summary>
        /// The nailboard may be null when no table was given; its view is then not rendered.
        /// </summary>
        public CmdN2DUpdateWireTableRaster(FlexNailboard nailboard, List<OccNWireRunTable> wireRunTables, List<OccNSurfProtectionTable> surfProtectionTables)
            : base(nailboard?.CurrentView, null)
        {
            _nailboard = nailboard;
            _wireRunTables = wireRunTables;
            _surfProtectionTables = surfProtectionTables;
        }

        public override void Execute()
        {
            base.Execute();

            // Each table is rebound, resized and recolored against the board background, in that
            // order, since the size depends on the new content.
            foreach (var table in _wireRunTables)
            {
                table.RebindContent();
                table.UpdateTableSize();
                table.UpdateColors(_nailboard.BackgroundColor);
            }

            foreach (var table in _surfProtectionTables)
            {
                table.RebindContent();
                table.UpdateTableSize();
                table.UpdateColors(_nailboard.BackgroundColor);
            }

            _nailboard?.CurrentView.Render();
            // Ends the command at once, since the update needs no point input.
            Break();
        }

        /// <summary>
        /// The raster is derived from the tables' content, so there is nothing to give back.
        /// </summary>
        public override void Undo()
        {
        }

        /// <summary>
        /// Updates the raster again.
        /// </summary>
        public override void Redo()
        {
            Execute();
        }

        /// <summary>
        /// Returns null rather than a copy; callers of Clone must handle null.
        /// </summary>
        public override System.Object Clone()
        {
            return null;
        }

        public override void Dispose()
        {
            // Drops the nailboard and table references before base cleanup.
            _nailboard = null;
            _wireRunTables = null;
            _surfProtectionTables = null;
            base.Dispose();
        }
    }
}
