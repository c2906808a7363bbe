// Stand-in for the DevExpress controls, which no registry here serves (see README.md): only the
// types and members that SanalTahta calls, doing their work through the matching WinForms parts.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut();
    }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class TextOptions
    {
        private readonly Action changed;
        private HorzAlignment hAlignment;
        internal TextOptions(Action changed) { this.changed = changed; }
        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; changed(); } }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
    }

    /// <summary>
    /// Colours, font and alignment of one part of a control; Changed tells the owner to show them.
    /// An empty colour or a null font leaves the control's own.
    /// </summary>
    public class AppearanceObject
    {
        private Color backColor, foreColor;
        private Font font;
        public AppearanceObject() { TextOptions = new TextOptions(OnChanged); }
        public event EventHandler Changed;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; }
        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public Font Font { get { return font; } set { font = value; OnChanged(); } }
        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }
}

namespace DevExpress.Data
{
    public enum AutoFilterCondition { Default, Like, Equals, Contains }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public string SkinName { get; set; } = "";
    }
}
