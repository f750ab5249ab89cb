using Turing.TuringWrapper;

namespace HostPreview.Common.Services.Interfaces
{
    /// <summary>
    /// Decodes the job settings the driver sends as a Turing string, and codes them back.
    /// </summary>
    public interface ITuringService
    {
        /// <summary>
        /// False when the string does not decode.
        /// </summary>
        bool UpdateDriverFeatures(string turingString);

        DriverFeatureValues DriverFeaturesValues { get; set; }

        string EncodeFibonacci();
    }
}
