/*
 * Holds the multicast settings as observable, validated fields for data binding. Values arrive
 * through the second constructor as flags and strings, and IsValid combines the validation state
 * of the prefix, mask and TTL fields.
 */
using PrisaDex.NdiGroupEditor.Base;

using System.Windows;

namespace PrisaDex.NdiGroupEditor
{
    public class MulticastModel
    {
        private const string ttlErrorInfo = "TTL must be a value between 1 and 255.";

        public ObservableProperty<bool> isReceive { get; } = new ObservableProperty<bool>();

        public ObservableProperty<bool> IsEnabled { get; } = new();

        /// <summary>
        /// TTL is kept as text and carries two checks, digits only and a range of 1 to 255, and
        /// both report the same message.
        /// </summary>
        public ObservableValidationProperty<string> TTL { get; } = new(
            new RegexValidator(@"^\d+$", ttlErrorInfo),
            new RangeValidator(1, 255, ttlErrorInfo));

        public ObservableValidationProperty<string> NetPrefix { get; } = new ObservableValidationProperty<string>(
            new RegexValidator(@"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b", "Valid IP only. Ex: 192.0.2.0")
        );

        public ObservableValidationProperty<string> NetMask { get; } = new ObservableValidationProperty<string>(
            new RegexValidator(@"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b", "Valid Mask only. Ex: 192.0.2.0")
        );

        public ObservableValidationProperty<string> SubNet { get; } = new ObservableValidationProperty<string>(
            new RegexValidator(@"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b", "Valid Mask only. Ex: 192.0.2.0")
        );

        /// <summary>
        /// Only these three fields decide the result; SubNet and the two flags are not consulted.
        /// </summary>
        public bool IsValid => NetPrefix.IsValid && NetMask.IsValid && TTL.IsValid;

        public MulticastModel()
        {
        }

        /// <summary>
        /// Callers must follow the parameter order (isEnabled, recv, netPrefix, netMask, ttl,
        /// subnet). Each parameter sets the Value of the matching property.
        /// </summary>
        public MulticastModel(bool isEnabled, bool recv, string netPrefix, string netMask, string ttl, string subnet)
        {
            TTL.Value = ttl;
            NetMask.Value = netMask;
            IsEnabled.Value = isEnabled;
            NetPrefix.Value = netPrefix;
            isReceive.Value = recv;
            SubNet.Value = subnet;
        }
    }
}
