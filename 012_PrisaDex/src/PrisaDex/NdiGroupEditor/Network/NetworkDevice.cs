using System.Net;
using System.Net.Sockets;
using System.Windows.Controls;

using PrisaDex.NdiGroupEditor.Attributes;

namespace PrisaDex.NdiGroupEditor.Network
{
    /// <summary>
    /// Clickable text label representing a network device type.
    /// </summary>
    public sealed class NetworkDevice : TextBlock
    {
        /// <summary>
        /// Gets the type of the device.
        /// </summary>
        /// <value>
        /// The type of the device.
        /// </value>
        public NetworkDeviceType DeviceType { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is a HX1 device.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is HX1 device; otherwise, <c>false</c>.
        /// </value>
        public bool IsHx1Source
        {
            // This is true only for device types that carry an IpSchemaAttribute. The flag starts
            // as true and stays true until a probe connects.
            get => HasIpSchema(DeviceType) && m_isHx1Source;
            private set => m_isHx1Source = value;
        }

        private bool m_isHx1Source = true;

        /// <summary>
        /// Click fires only when a press and its release both happen on this element. Leaving
        /// between them cancels the click.
        /// </summary>
        private bool canClick = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkDevice"/> class.
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        public NetworkDevice(NetworkDeviceType deviceType)
        {
            DeviceType = deviceType;
            Text = DeviceType.GetValue<DisplayNameAttribute>();
            // FindResource throws if no resource with this key is reachable from the element or
            // the application.
            Foreground = (System.Windows.Media.Brush)FindResource("UIForegroundTextBrush");

            MouseUp += NetworkDevice_MouseUp;
            MouseDown += NetworkDevice_MouseDown;
            MouseLeave += NetworkDevice_MouseLeave;
        }

        public event EventHandler? Click;

        private void NetworkDevice_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
            => canClick = true;

        private void NetworkDevice_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (canClick)
            {
                Click?.Invoke(this, e);
            }
        }

        private void NetworkDevice_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
                => canClick = false;

        public string IpSchema => DeviceType.GetValue<IpSchemaAttribute>();

        /// <summary>
        /// Resolves the name first. If resolution fails or returns no address, nothing is probed
        /// and the flag is unchanged.
        /// </summary>
        public async void TestAddress(string ip)
        {
            IPAddress[]? addresses = null;
            try
            {
                addresses = await Dns.GetHostAddressesAsync(ip);
            }
            catch { }

            if (addresses == null || addresses.Length == 0)
            {
                return;
            }

            AsyncCallback callback = new AsyncCallback(TestResult);
            TcpClient tcpClient = new TcpClient();
            // The client is passed as the state so the callback can read its result and dispose
            // it. The probe connects to TCP port 5960 using the original string, not a resolved
            // address.
            tcpClient.BeginConnect(ip, 5960, callback, tcpClient);
        }

        /// <summary>
        /// Runs on the callback thread, not the UI thread. A failed connection keeps the device
        /// marked as an HX1 source; a completed connection clears the flag.
        /// </summary>
        private void TestResult(IAsyncResult result)
        {
            if (result.AsyncState is not TcpClient client)
            {
                return;
            }
            if (!client.Connected)
            {
                IsHx1Source = true;
                return;
            }
            IsHx1Source = false;
            client.Dispose();
        }

        private static bool HasIpSchema(NetworkDeviceType type)
        {
            return type.HasAttribute<IpSchemaAttribute>();
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
