namespace HostPreview.AppServices.PrintCapabilities
{
    /// <summary>
    /// The features and options that the job's print queue supports.
    /// </summary>
    public interface IPrintCapabilities
    {
        void InitializeCapabilities(string queueName);

        bool FeatureExists(string featureName);

        bool OptionExists(string featureName, string optionName);
    }
}
