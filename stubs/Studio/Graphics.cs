// Stand-in for the studio's graphics (host, not here; the studio renders with a 3D engine): a
// plain panel as the graphics control, the view, the selection sets and the renderable switches.
// It draws no scene; it counts its renders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    public interface IRenderable
    {
        string Name { get; }
        string ID { get; }
    }

    public class RenderableCache
    {
        public IEnumerable<IRenderable> Enumerator() => Enumerable.Empty<IRenderable>();
    }

    public static class RenderableConfig
    {
        public static bool Process_Dirty { get; set; } = true;
        public static RenderableCache RenderableCache { get; } = new RenderableCache();
    }

    public static class BaseRenderable_New
    {
        public static bool RaiseOnDataModified { get; set; } = true;
    }
}

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    public enum GRAPHIC_CONTROL_TYPE { ELECTRIC }

    public interface IGraphicsControl
    {
        bool DisplayWatermark { get; set; }
        bool DisplayStatistics { get; set; }
        float FPS { get; }
        int RenderCount { get; }
        event EventHandler MouseHover;
        event MouseEventHandler on_MouseDown;
        event MouseEventHandler on_MouseUp;
        event EventHandler HighlightChanging;
        void SetUserControlFactory(object factory);
        void Render(bool force);
        void ToggleCamera();
        void ShowRenderableTreeForm(bool modal);
        void Refresh();
        Form FindForm();
    }

    /// <summary>The graphics area: a plain panel that counts its renders.</summary>
    public class GraphicsPanel : Panel, IGraphicsControl
    {
        public GraphicsPanel()
        {
            BackColor = System.Drawing.Color.White;
            BorderStyle = BorderStyle.FixedSingle;
        }

        public bool DisplayWatermark { get; set; }
        public bool DisplayStatistics { get; set; }
        public float FPS => 0;
        public int RenderCount { get; private set; }
        public event MouseEventHandler on_MouseDown;
        public event MouseEventHandler on_MouseUp;
        public event EventHandler HighlightChanging;
        public void SetUserControlFactory(object factory) { }

        public void Render(bool force)
        {
            RenderCount++;
            Invalidate();
        }

        public void ToggleCamera() { }
        public void ShowRenderableTreeForm(bool modal) { }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); on_MouseDown?.Invoke(this, e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); on_MouseUp?.Invoke(this, e); }
    }
}

namespace QUADATO.Harness.Core.Tools
{
    using System.Windows.Forms;
    using QUADATO.Harness.Graphics.GraphicsControls;

    public class GraphicCtrlLoader
    {
        /// <summary>Answers the graphics control that takes the given placeholder's place.</summary>
        public IGraphicsControl GetNewControl(Control placeholder, GRAPHIC_CONTROL_TYPE type, string driver, bool antialiasing)
            => placeholder as IGraphicsControl ?? new GraphicsPanel();
    }
}

namespace QUADATO.Harness.Graphics
{
    public class Scene
    {
    }

    /// <summary>A board's view: the graphics control attached to it, and its scene.</summary>
    public class FlexView
    {
        public GraphicsControls.IGraphicsControl GraphicsControl { get; set; }
        public Scene Scene { get; } = new Scene();
        public int FitCount { get; private set; }
        public void Render() => GraphicsControl?.Render(false);
        public void Fit() => FitCount++;
    }
}

namespace QUADATO.Harness.Graphics.Selection
{
    /// <summary>A set of selected (or highlighted) occurrences that raises its change events.</summary>
    public class SelectionSet : IEnumerable<BaseOccurrence>
    {
        private readonly List<BaseOccurrence> _items = new List<BaseOccurrence>();

        public bool RaiseSelChanged { get; set; } = true;
        public event EventHandler SelectionChanged;
        public event EventHandler<EventArgs<BaseOccurrence>> AfterSelectionChanged;
        public int Count => _items.Count;

        public BaseOccurrence SelectedItem
        {
            get { return _items.FirstOrDefault(); }
            set
            {
                _items.Clear();
                if (value != null) _items.Add(value);
                Changed(value);
            }
        }

        public bool CanSelect(BaseOccurrence occ, bool silent) => occ != null && occ.Visible;

        public void Add(BaseOccurrence occ)
        {
            if (_items.Contains(occ)) return;
            _items.Add(occ);
            Changed(occ);
        }

        public void Add(IEnumerable<BaseOccurrence> occs)
        {
            foreach (BaseOccurrence occ in occs.Where(o => !_items.Contains(o)).ToList()) _items.Add(occ);
            Changed(null);
        }

        public void Clear()
        {
            _items.Clear();
            Changed(null);
        }

        public void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Changed(BaseOccurrence occ)
        {
            if (!RaiseSelChanged) return;
            OnSelectionChanged();
            AfterSelectionChanged?.Invoke(this, new EventArgs<BaseOccurrence>(occ));
        }

        public IEnumerator<BaseOccurrence> GetEnumerator() => _items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
