// Stand-in for the studio's settings (host, not here): the values the module reads.
using System;
using System.Drawing;
using System.IO;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.Settings
{
    public enum AutoBackupType { None, OnSave }

    public class AutoBackupSettings
    {
        public AutoBackupType Type { get; set; } = AutoBackupType.OnSave;
    }

    public class GraphicsSettings
    {
        public string DisplayDriver { get; set; } = "GDI";
        public bool Antialiasing { get; set; }
    }

    public class CommonSettings
    {
        public GraphicsSettings GraphicsSettings2D { get; } = new GraphicsSettings();
    }

    public class StudioSettings
    {
        public static StudioSettings Instance { get; } = new StudioSettings();
        public AutoBackupSettings AutoBackup { get; } = new AutoBackupSettings();
        public CommonSettings Common { get; } = new CommonSettings();
        public FlexColor BackgroundNBColor1 { get; set; } = new FlexColor(Color.White);
        public string DefaultTemplatePath { get; set; } = Path.GetTempPath();
        /// <summary>The settings of the active document.</summary>
        public object ActualDocument { get; set; }
    }
}

namespace QUADATO.Harness.ProjectCore
{
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class TranslationDictionary
    {
        public bool Enabled { get; set; }
        public string LanguageShortCut { get; set; }
    }

    public class NailboardSettings : ICloneable
    {
        public bool WirePath { get; set; }
        public bool BendRadius { get; set; }
        public TranslationDictionary TranslationDictionary { get; set; } = new TranslationDictionary();

        public object Clone()
        {
            NailboardSettings copy = (NailboardSettings)MemberwiseClone();
            copy.TranslationDictionary = new TranslationDictionary { Enabled = TranslationDictionary.Enabled, LanguageShortCut = TranslationDictionary.LanguageShortCut };
            return copy;
        }
    }
}
