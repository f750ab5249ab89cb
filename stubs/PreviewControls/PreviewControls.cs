// Stand-in for the enums of the preview-controls library that PreviewVM imports, which cannot be
// had: the preview's tools and the units of its rulers.
namespace Com.Hp.Ppsg.Lfp.HpWpf.Controls
{
    public enum PreviewTool
    {
        None,
        Pan,
        ZoomIn,
        ZoomOut
    }

    public enum RulerUnit
    {
        Centimeters,
        Inches
    }
}
