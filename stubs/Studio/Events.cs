// Stand-in for the studio's event bus (host, not here): handlers registered for named events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Core.Events
{
    public enum NamedEvents
    {
        StudioDataSaved,
        StudioEntitySaveAs,
        StudioSettingsChangeEvent,
        BeforeFirstOpenAfterDerivationEvent,
        AfterFirstOpenAfterDerivationEvent
    }

    public enum FlexEventResult { None, Processed, Failed }

    public class EPEventArg : EventArgs
    {
        public EPEventArg(object sender, object[] args)
        {
            Sender = sender;
            Args = args;
        }

        public object Sender { get; }
        public object[] Args { get; }
        public FlexEventResult Result { get; set; }
    }

    public delegate void EPEventHandler(object sender, EPEventArg e);

    public class EventProvider
    {
        private readonly Dictionary<NamedEvents, List<EPEventHandler>> _handlers = new Dictionary<NamedEvents, List<EPEventHandler>>();

        public void Register(NamedEvents name, EPEventHandler handler)
        {
            if (!_handlers.TryGetValue(name, out var list)) _handlers[name] = list = new List<EPEventHandler>();
            list.Add(handler);
        }

        public void DeRegister(NamedEvents name, EPEventHandler handler)
        {
            if (_handlers.TryGetValue(name, out var list)) list.Remove(handler);
        }

        public void Invoke(NamedEvents name, object sender, params object[] args)
        {
            Raise(name, sender, args);
        }

        public void Invoke(NamedEvents name, object sender, out FlexEventResult result)
        {
            result = Raise(name, sender, new object[0]);
        }

        public void Invoke(NamedEvents name, object sender, ref FlexEventResult result, params object[] args)
        {
            result = Raise(name, sender, args);
        }

        private FlexEventResult Raise(NamedEvents name, object sender, object[] args)
        {
            EPEventArg e = new EPEventArg(sender, args);
            if (_handlers.TryGetValue(name, out var list))
            {
                foreach (EPEventHandler handler in list.ToList()) handler(sender, e);
            }
            return e.Result;
        }
    }
}
