namespace HostPreview.Model.DriverTypes
{
    /// <summary>
    /// The page language of the spooled document.
    /// </summary>
    public enum EPdl
    {
        PDF_PS,
        PCL3,
        RTL
    }
}
