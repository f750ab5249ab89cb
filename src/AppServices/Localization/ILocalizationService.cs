namespace HostPreview.AppServices.Localization
{
    /// <summary>
    /// Gives the text shown for a key, a feature or a feature's option; null where no text exists.
    /// </summary>
    public interface ILocalizationService
    {
        string LocalizeString(string key);

        string LocalizeFeatureName(string featureName);

        string LocalizeOptionName(string featureName, string optionName);
    }
}
