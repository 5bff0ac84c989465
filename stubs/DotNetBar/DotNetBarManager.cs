// Stand-in for DevComponents DotNetBar's DotNetBarManager (commercial, not available): a plain list of the bars a control hosts.
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    /// <summary>Keeps the bars of one host control so that code can search them.</summary>
    public class DotNetBarManager : Component
    {
        public DotNetBarManager()
        {
        }

        public DotNetBarManager(IContainer container)
        {
            container?.Add(this);
        }

        public Collection<Bar> Bars { get; } = new Collection<Bar>();
    }
}
