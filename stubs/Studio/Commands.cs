// Stand-in for the studio's command system and its editing commands (host, not here). The
// invoker runs, keeps and clears history; the studio's own 2D commands are plain stand-ins that
// run through it and change nothing the module reads.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Core.Commands.Interfaces
{
    public interface IUndoable : IDisposable, ICloneable
    {
        void Execute();
        void Undo();
        void Redo();
        /// <summary>Ends the command.</summary>
        void Break();
        bool IsRunning { get; }
    }
}

namespace QUADATO.Harness.Core.Commands
{
    public class CommandInvoker
    {
        public IUndoable DefaultCommand { get; set; }
        public IUndoable CurrentCommand { get; private set; }
        public List<IUndoable> History { get; } = new List<IUndoable>();

        /// <summary>Makes the command current, ending the one before, and starts it.</summary>
        public void StartCommand(IUndoable command)
        {
            if (CurrentCommand != null && CurrentCommand != command && CurrentCommand.IsRunning) CurrentCommand.Break();
            CurrentCommand = command;
            command.Execute();
        }

        public void ExecuteCommand(IUndoable command)
        {
            command.Execute();
            History.Add(command);
        }

        public void ClearHistoryList()
        {
            History.Clear();
        }
    }
}

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
    /// <summary>The base of the studio's commands that take points in a view.</summary>
    public abstract class BasePointCommand : IUndoable
    {
        protected IGraphicsControl _graphicsControl;
        protected object _propertyBar;

        protected BasePointCommand(FlexView view, object propertyBar)
        {
            _graphicsControl = view?.GraphicsControl;
            _propertyBar = propertyBar;
        }

        public bool IsRunning { get; private set; }
        public int ExecuteCount { get; private set; }

        public virtual void Execute()
        {
            IsRunning = true;
            ExecuteCount++;
        }

        public virtual void Break()
        {
            IsRunning = false;
        }

        public virtual void Undo() { }
        public virtual void Redo() { }
        public virtual object Clone() => MemberwiseClone();
        public virtual void Dispose() { _graphicsControl = null; }
    }
}

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    /// <summary>Plain stand-in for one of the studio's 2D editing commands.</summary>
    public abstract class StudioCommand2D : BasePointCommand
    {
        protected StudioCommand2D(FlexBaseOrganizer drawing, object propertyBar = null) : base(drawing?.CurrentView, propertyBar)
        {
            Drawing = drawing;
        }

        public FlexBaseOrganizer Drawing { get; }
    }

    public class CmdN2DSelect : StudioCommand2D { public CmdN2DSelect(FlexBaseOrganizer d, object p) : base(d, p) { } }
    public class CmdN2DTranslate : StudioCommand2D { public CmdN2DTranslate(FlexBaseOrganizer d, object p) : base(d, p) { } }
    public class CmdN2DRotate : StudioCommand2D { public CmdN2DRotate(FlexBaseOrganizer d, object p) : base(d, p) { } }
    public class CmdN2DScale : StudioCommand2D { public CmdN2DScale(FlexBaseOrganizer d, object p) : base(d, p) { } }
    public class CmdN2DInsertCustomPoint : StudioCommand2D { public CmdN2DInsertCustomPoint(FlexBaseOrganizer d, Scene s) : base(d) { } }
    public class CmdN2DInsertInnerDimension : StudioCommand2D { public CmdN2DInsertInnerDimension(FlexBaseOrganizer d, Scene s) : base(d) { } }
    public class CmdN2DInsertOuterDimension : StudioCommand2D { public CmdN2DInsertOuterDimension(FlexBaseOrganizer d, Scene s) : base(d) { } }
}

namespace QUADATO.Harness.Actuator.Commands.Common
{
    public class CmdSaveSceneR : Common2D.StudioCommand2D { public CmdSaveSceneR(IGraphicsControl c) : base(null) { _graphicsControl = c; } }
}

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    using QUADATO.Harness.Actuator.Commands.Common2D;

    public class CmdN2DRotateHSegments : StudioCommand2D { public CmdN2DRotateHSegments(FlexNailboard d) : base(d) { } }
    public class CmdN2DSelectSubHarness : StudioCommand2D { public CmdN2DSelectSubHarness(FlexNailboard d) : base(d) { } }
    public class CmdN2DShrinkHSegments : StudioCommand2D { public CmdN2DShrinkHSegments(FlexNailboard d) : base(d) { } }
    public class CmdN2DInsertNail : StudioCommand2D { public CmdN2DInsertNail(FlexNailboard d, Scene s) : base(d) { } }
    public class CmdN2DInsertHarnessesTable : StudioCommand2D { public CmdN2DInsertHarnessesTable(Flex2DDrawing d, Scene s) : base(d) { } }
    public class CmdN2DChangeHarness : StudioCommand2D { public CmdN2DChangeHarness(FlexNailboard d) : base(d) { } }
    public class CmdN2DRemoveHarness : StudioCommand2D { public CmdN2DRemoveHarness(FlexNailboard d) : base(d) { } }

    /// <summary>Highlights the bundles and cables while the board's bend radius setting is on.</summary>
    public class CmdN2DBendRadiusCheck : StudioCommand2D
    {
        private readonly FlexNailboard _board;

        public CmdN2DBendRadiusCheck(FlexNailboard d) : base(d) { _board = d; }

        public static void CheckBendRadiusHilight(FlexNailboard board)
        {
            board.HighlightSet.Clear();
            if (board.Settings.BendRadius)
                board.HighlightSet.Add(board.GetOrganizerOccurrences().Where(o => o is OccNBundle || o is OccNCable));
        }

        public override void Execute()
        {
            base.Execute();
            CheckBendRadiusHilight(_board);
            Break();
        }
    }

    /// <summary>Derives the board again from its sources and records now as their run date.</summary>
    public class CmdN2DUpdateNailboard : StudioCommand2D
    {
        private readonly FlexNailboard _board;

        public CmdN2DUpdateNailboard(FlexNailboard d) : base(d) { _board = d; }

        public override void Execute()
        {
            base.Execute();
            _board.DeriveAgain();
            _board.NailboardDataSources.MarkUpdated(DateTime.Now);
            Break();
        }
    }
}

namespace QUADATO.Harness.Drawing.Commands
{
    using QUADATO.Harness.Actuator.Commands.Common2D;

    /// <summary>Sets each drawing header's full-date choice and fills its date.</summary>
    public class CmdN2DFillDH : StudioCommand2D
    {
        private readonly List<OccNDrawingHeader> _headers;
        private readonly bool _fullDate;

        public CmdN2DFillDH(Flex2DDrawing drawing, List<OccNDrawingHeader> headers, bool fullDate) : base(drawing)
        {
            _headers = headers;
            _fullDate = fullDate;
        }

        public override void Execute()
        {
            base.Execute();
            foreach (OccNDrawingHeader header in _headers.Where(h => h != null))
            {
                header.DHFullDate = _fullDate;
                header.DHDate = DateTime.Now.ToString(_fullDate ? "yyyy-MM-dd HH:mm" : "yyyy-MM-dd");
            }
            Break();
        }
    }
}
