// Stand-in for the studio's common services (host, not here): singletons, texts, events,
// settings, colours and the licence checkout.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Common
{
    /// <summary>One instance per type.</summary>
    public static class Singleton<T> where T : class, new()
    {
        private static T _instance;
        public static T Instance => _instance ?? (_instance = new T());
    }
}

namespace QUADATO.Harness.Common.Extensions
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items.ToList()) action(item);
        }

        public static List<T> ToList<T>(this System.Collections.IEnumerable items) => items.Cast<T>().ToList();
    }
}

namespace QUADATO.Harness.Common.Events
{
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T obj) { Object = obj; }
        public T Object { get; }
    }
}

namespace QUADATO.Harness.Common.LrsSystem
{
    /// <summary>The studio's language table: answers a (namespace, key) with its text, else the default.</summary>
    public class LRS
    {
        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

        public LRS()
        {
            using (Stream stream = typeof(LRS).Assembly.GetManifestResourceStream("Texts.txt"))
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] parts = line.Split(new[] { '\t' }, 2);
                    if (parts.Length == 2) _texts[parts[0]] = parts[1];
                }
            }
        }

        public static LRS Instance => Singleton<LRS>.Instance;

        public string this[string ns, string key, string defaultText]
            => _texts.TryGetValue(ns + "." + key, out string text) ? text : defaultText;

        public string this[string key, string defaultText] => this["Studio", key, defaultText];

        /// <summary>Applies the texts of a control's language resource; the stand-in keeps the designer texts.</summary>
        public void Load(LangRes langRes)
        {
        }
    }

    [Flags]
    public enum LRSOption
    {
        None = 0, No = 0, NoOption = 0, Text = 1, Tooltip = 2, ButtonOnly = 4, EnableOnly = 8, Common = 16,
        Yes = 32, Translate = 64, ExceptText = 128, Automatic = 256, Manual = 512
    }

    /// <summary>A control's language resource: which of its parts are translated.</summary>
    public class LangRes : Component, ISupportInitialize
    {
        public LangRes() { }
        public LangRes(IContainer container) { container?.Add(this); }
        public string ControlClass { get; set; }
        public string Namespace { get; set; }
        public object Parent { get; set; }
        public bool CallInEndInit { get; set; }
        public void SetLRSable(object item, LRSOption option) { }
        public void BeginInit() { }
        public void EndInit() { }
    }

}

namespace QUADATO.Harness.MathLib.Styling
{
    /// <summary>A colour compared by value.</summary>
    public class FlexColor
    {
        public FlexColor(Color color) { Color = color; }
        public Color Color { get; }

        /// <summary>Black or white, whichever reads on this colour.</summary>
        public FlexColor Contrast() => new FlexColor(Color.GetBrightness() > 0.5f ? Color.Black : Color.White);

        public override bool Equals(object obj) => obj is FlexColor other && other.Color.ToArgb() == Color.ToArgb();
        public override int GetHashCode() => Color.ToArgb();
        public static bool operator ==(FlexColor a, FlexColor b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(FlexColor a, FlexColor b) => !(a == b);
    }
}

namespace QUADATO.Harness.Core.Lampy
{
    /// <summary>The studio's licence checkout. This machine has no commercial licence: every feature answers no.</summary>
    public class Lamparna
    {
        public static Lamparna Instance { get; } = new Lamparna();
        public bool IsFeatureAvailable(string feature) => false;
        public bool IsWorkspaceAvailable() => IsFeatureAvailable("Workspace");
        public bool IsWorkdeskAvailable() => IsFeatureAvailable("Workdesk");
        public bool IsVariantAndOptionsAvailable() => IsFeatureAvailable("VariantAndOptions");
    }
}
