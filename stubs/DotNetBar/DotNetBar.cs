// Stand-in for the DevComponents DotNetBar control suite, which cannot be had here: only the
// members this program calls (Bar, ButtonItem, PanelEx and its Style), built on WinForms' own
// ToolStrip and Panel.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eColorSchemePart { None, PanelBackground, PanelBackground2, PanelBorder, PanelText }

    public enum eBorderType { None, SingleLine }

    /// <summary>A colour of the panel style, taken from a part of the colour scheme.</summary>
    public class ColorEx
    {
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>The look of a PanelEx; it only keeps what the designers set.</summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
    }

    public class PanelEx : Panel
    {
        public ItemStyle Style { get; } = new ItemStyle();
    }

    /// <summary>A toolbar: its Items are the ButtonItems added to it.</summary>
    public class Bar : ToolStrip, System.ComponentModel.ISupportInitialize
    {
        public Bar()
        {
            Dock = DockStyle.Top;
            GripStyle = ToolStripGripStyle.Hidden;
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A toolbar button showing its image and text.</summary>
    public class ButtonItem : ToolStripButton
    {
        public ButtonItem(string text, Image image) : base(text, image)
        {
            DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        }
    }
}
