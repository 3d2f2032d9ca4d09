/*
 * Backs a dialog that configures one external network source: address, device type, display name,
 * channel and optional credentials. The device type is held twice, as the enum ordinal
 * _DeviceIndex and the _Device object, and the DeviceIndex and Device setters keep them in step
 * while raising notifications for the properties derived from them. The view passes its controls
 * to OnLoaded, which fills the device menu, labels the drop-down button and, for secure sources,
 * decrypts the stored entry back into Username, the password box and Ip.
 * EncryptPasswordAndContinue encrypts those credentials into EncodedDeviceIp and then closes the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Xml.Linq;
using Components.UI.Controls;
using Framework.UI;
using Framework.UI.Commands;
using static Framework.UI.Crypto;
using PrisaDex.NdiGroupEditor.Base;
using PrisaDex.NdiGroupEditor.Serialization;

namespace PrisaDex.NdiGroupEditor.Network;

public class NetworkModel : BaseModel, IDataErrorInfo
{
    /// <summary>
    /// Prefix of EncodedDeviceIp in front of the base64 ciphertext; OnLoaded removes it before
    /// decoding.
    /// </summary>
    public const string CryptoUrl = "NDI-HX-CRYPTO-V1://";
    /// <summary>
    /// Its ASCII bytes are the entropy for both CryptProtectData and CryptUnprotectData; the two
    /// must match, so changing it leaves earlier entries unreadable.
    /// </summary>
    public const string PasswordEntropy = "PASSWORD_ENTROPY_PLACEHOLDER";
    private int _DeviceIndex;

    private string _DeviceName = string.Empty;
    private string _DeviceChannel = string.Empty;
    private string _EncryptedPassword = string.Empty;
    /// <summary>
    /// Null after the parameterless constructor until DeviceIndex or Device is set; meanwhile the
    /// Device getter builds a fresh object from _DeviceIndex.
    /// </summary>
    private NetworkDevice? _Device;
    public NetworkModel()
    {
    }

    /// <summary>
    /// Ip is assigned before _Device, so its setter strips any scheme but skips TestAddress; the
    /// other fields bypass their setters and raise no notifications.
    /// </summary>
    public NetworkModel(string ipAddress, string deviceName, string deviceChannel, NetworkDeviceType deviceType, bool useSecurity = false, string encodedIpAddress = "")
    {
        Ip = ipAddress;
        _DeviceName = deviceName;
        _DeviceChannel = deviceChannel;
        _Device = new NetworkDevice(deviceType);
        _DeviceIndex = (int) _Device.DeviceType;
        UseSecureConnection.Value = useSecurity;
        _EncodedDeviceIp = encodedIpAddress;
    }

    public NetworkModel(string ipAddress, string deviceName, string deviceChannel, NetworkDevice device, bool useSecurity = false, string encodedIpAddress = "")
    {
        Ip = ipAddress;
        _DeviceName = deviceName;
        _DeviceChannel = deviceChannel;
        _Device = device;
        _DeviceIndex = (int) _Device.DeviceType;
        UseSecureConnection.Value = useSecurity;
        _EncodedDeviceIp = encodedIpAddress;
    }

    public override string DialogTitle => "Configure External NDI Source";

    private ToggleButton? MenuRoot;

    // Secondary variable to track which view to use
    public bool LocalDeviceNameVisiblity { get; set;}

    /// <summary>
    /// Falls back from the stored name to the device's text; with neither, e.g. after the
    /// parameterless constructor, the result is "NDI".
    /// </summary>
    public string DeviceName
    {
        get
        {
            var empty = string.IsNullOrEmpty(_DeviceName);

            if (empty && _Device == null)
            {
                return "NDI";
            }

            var s = _Device != null ? _Device.ToString() : string.Empty;
            return !empty ? _DeviceName : s;
        }
        set
        {
            if (value == _DeviceName)
            {
                return;
            }

            _DeviceName = value;
            NotifyPropertyChanged(nameof(DeviceName));
        }
    }

    /// <summary>
    /// Every path with an empty stored channel yields "Chan 1", so the result is the stored channel
    /// or that default.
    /// </summary>
    public string DeviceChannel
    {
        get
        {
            var empty = string.IsNullOrEmpty(_DeviceChannel);

            if (empty && _Device == null)
            {
                return "Chan 1";
            }

            if (empty && _Device != null && !_Device.IsHx1Source)
            {
                return "Chan 1";
            }

            return !empty ? _DeviceChannel : "Chan 1";
        }
        // Null or empty input is ignored, so a channel cannot be cleared, and no change
        // notification is raised.
        set
        {
            if ((value == _DeviceChannel) || string.IsNullOrEmpty(value))
            {
                return;
            }

            _DeviceChannel = value;
        }
    }

    /// <summary>
    /// True for one device type only; DeviceIndex turns UseSecureConnection off whenever the new
    /// type fails this check.
    /// </summary>
    public bool HasSecureOption => _DeviceIndex == (int) NetworkDeviceType.SonyCamera;

    /// <summary>
    /// Set by the IDataErrorInfo indexer when the view validates Ip; starts false.
    /// </summary>
    public ObservableProperty<bool> IsValid { get; } = new (false);

    public ObservableProperty<string> Username { get; } = new (string.Empty);

    public ObservableProperty<bool> UseSecureConnection { get; } = new (false);

    public string EncryptedPassword
    {
        get => _EncryptedPassword;
        set => _EncryptedPassword = value;
    }

    /// <summary>
    /// Rebuilds _Device from the ordinal and notifies the derived properties; unlike the Device
    /// setter it neither calls TestAddress nor updates LocalDeviceNameVisiblity.
    /// </summary>
    public int DeviceIndex
    {
        get => _DeviceIndex;
        set
        {
            if (value == _DeviceIndex)
            {
                return;
            }

            _DeviceIndex = value;
            _Device = new NetworkDevice((NetworkDeviceType) value);

            if (!HasSecureOption)
            {
                UseSecureConnection.Value = false;
            }

            NotifyPropertyChanged(nameof(Device));
            NotifyPropertyChanged(nameof(DeviceName));
            NotifyPropertyChanged(nameof(DeviceChannel));
            NotifyPropertyChanged(nameof(HasSecureOption));
        }
    }

    /// <summary>
    /// Without a stored device the getter returns a new object on every read, built from
    /// _DeviceIndex, and does not keep it.
    /// </summary>
    public NetworkDevice Device
    {
        get => _Device ?? new NetworkDevice((NetworkDeviceType) _DeviceIndex);
        set
        {
            if (value == _Device)
            {
                return;
            }

            _Device = value;
            _DeviceIndex = (int) _Device.DeviceType;
            // True for every type except ordinal 0, NDISource.
            LocalDeviceNameVisiblity = _DeviceIndex != 0;

            // Validate the default Ip.
            if (!string.IsNullOrEmpty(Ip))
            {
                _Device.TestAddress(Ip);
            }

            NotifyPropertyChanged(nameof(Device));
            NotifyPropertyChanged(nameof(DeviceName));
            NotifyPropertyChanged(nameof(DeviceChannel));
            NotifyPropertyChanged(nameof(HasSecureOption));
            NotifyPropertyChanged(nameof(LocalDeviceNameVisiblity));
        }
    }

    public string Ip
    {
        get => _Ip;
        set
        {
            if (value == _Ip)
            {
                return;
            }

            // ugly hack to migrate old ip values to legacy ip values
            var additionalInterfaceSchemeStrip = value.Split(new [] {"://"}, StringSplitOptions.None);

            if (additionalInterfaceSchemeStrip.Length == 2)
            {
                _Ip = additionalInterfaceSchemeStrip[1];
                NotifyPropertyChanged(nameof(Ip));
            }
            else
            {
                _Ip = value;
                NotifyPropertyChanged(nameof(Ip));
            }

            // Validate the updated Ip.
            if (_Device != null)
            {
                _Device.TestAddress(Ip);
            }
        }
    }

    private string _Ip = string.Empty;

    public string EncodedDeviceIp => _EncodedDeviceIp;

    public string DeviceIp
    {
        get
        {
            if (!Device.IsHx1Source)
                return Ip;
            else
                return Device.IpSchema + "://" + Ip;
        }
    }

    /// <summary>
    /// Either empty or CryptoUrl followed by base64 ciphertext; filled by a constructor or by
    /// EncryptPasswordAndContinue and read back in OnLoaded.
    /// </summary>
    private string _EncodedDeviceIp = string.Empty;

    public string Error => string.Empty;

    public string this[string columnName]
    {
        get
        {
            if (columnName == nameof(Ip))
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch((Ip ?? "").ToLower().Replace("https://","").Replace("http://",""), "^[a-z0-9-.]+[.][a-z0-9-.]+$"))
                {
                    IsValid.Value = false;
                    return "IP or Domains only. Ex: 192.0.2.0 or example.com";
                }

                IsValid.Value = true;
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// The channel comes through its getter, so an empty one becomes "Chan 1"; Username,
    /// EncryptedPassword and LocalDeviceNameVisiblity are not carried over, while the encoded entry
    /// is.
    /// </summary>
    public override object Clone()
    {
        return new NetworkModel(Ip, _DeviceName, DeviceChannel, Device.DeviceType, UseSecureConnection.Value, _EncodedDeviceIp);
    }

    public ICommand LoadedCommand => new DelegateCommand<object>(OnLoaded);

    /// <summary>
    /// Builds one NetworkDevice per enum member; clicking an entry assigns Device, running its
    /// setter, then unchecks and relabels MenuRoot if OnLoaded has set it. The NDISource entry goes
    /// at the top level and the rest into a "Devices" submenu that opens on hover.
    /// </summary>
    private void PopulateDevicesMenu(Menu menu)
    {
        var deviceTypes = new List<NetworkDevice>();
        Enum.GetValues(typeof(NetworkDeviceType)).Cast<NetworkDeviceType>().ForEach(x => deviceTypes.Add(new NetworkDevice(x)));

        deviceTypes.ForEach(x =>
                                {
                                    x.Click += (b, e) =>
                                               {
                                                   Device = x;

                                                   if (MenuRoot != null)
                                                   {
                                                       MenuRoot.IsChecked = false;
                                                       MenuRoot.Content = x.ToString();
                                                   }
                                                };
                                });

        var hx1 = deviceTypes.Single(x => (x.DeviceType == NetworkDeviceType.NDISource));
        deviceTypes.Remove(hx1);

        var hx2 = new MenuItem {Header = "Devices"};
        hx2.MouseEnter += (b, e) => hx2.IsSubmenuOpen = true;
        hx2.MouseLeave += (b, e) => hx2.IsSubmenuOpen = false;
        deviceTypes.ForEach(x => hx2.Items.Add(x));
        menu.Items.Add(hx1);
        menu.Items.Add(hx2);
    }

    /// <summary>
    /// The view calls this with different controls, and each branch acts only on its own type and
    /// name; the PasswordBox branch also needs a secure source with a stored entry.
    /// </summary>
    public void OnLoaded(object parameter)
    {
        // The menu loads again each time its popup opens: it is filled once.
        if (parameter is Menu dropDownMenu && dropDownMenu.Name.Equals("NetworkDevicesDropdownMenu") && dropDownMenu.Items.IsEmpty)
        {
            PopulateDevicesMenu(dropDownMenu);
        }

        // Find the Name of the MenuButton in xaml to set this variable
        if (parameter is ToggleButton menuRoot && menuRoot.Name.Equals("NetworkDevicesDropdownButton"))
        {
            MenuRoot = menuRoot;
            MenuRoot.Content = Device.ToString();
        }

        if (parameter is PasswordBox passwordBox && UseSecureConnection.Value && !string.IsNullOrEmpty(_EncodedDeviceIp))
        {
            try
            {
                var bytes = Convert.FromBase64String(_EncodedDeviceIp.Replace(CryptoUrl, ""));
                var pData = Marshal.AllocHGlobal(bytes.Length);
                System.Runtime.InteropServices.Marshal.Copy(bytes, 0, pData, bytes.Length);
                var bytes2 = Encoding.ASCII.GetBytes(PasswordEntropy);
                var pData2 = Marshal.AllocHGlobal(bytes2.Length);
                System.Runtime.InteropServices.Marshal.Copy(bytes2, 0, pData2, bytes2.Length);

                var encryptedData = new DATA_BLOB(pData, bytes.Length);
                var entropy = new DATA_BLOB(pData2, bytes2.Length);
                var unencryptedData = new DATA_BLOB();
                var nullPrompt = new CRYPTPROTECT_PROMPTSTRUCT();
                Crypto.CryptUnprotectData(ref encryptedData, null, ref entropy, IntPtr.Zero, ref nullPrompt, CryptProtectFlags.CRYPTPROTECT_LOCAL_MACHINE, ref unencryptedData);
                var bytes3 = new byte[unencryptedData.cbData];
                Marshal.Copy(unencryptedData.pbData, bytes3, 0, unencryptedData.cbData);

                var unencrypted = new Uri(System.Text.Encoding.Default.GetString(bytes3));

                if (unencrypted.UserInfo.Contains(':'))
                {
                    Username.Value = unencrypted.UserInfo.Split(':')[0];
                    passwordBox.Password = unencrypted.UserInfo.Split(':')[1];
                }

                Ip = unencrypted.Host;
            }
            catch
            {
                // Any failure in decoding, decryption or URI parsing ends here with only a
                // message.
                System.Windows.Forms.MessageBox.Show("Stored IP not recognized. Please check all camera fields are correct.");
            }
        }
    }

    public ICommand EncryptPasswordAndContinueCommand => new DelegateCommand<object>(EncryptPasswordAndContinue);

    /// <summary>
    /// Without a secure connection, or when the parameter is not a PasswordBox, encryption is
    /// skipped and the dialog closes directly. A username under 3 characters or a password under 4
    /// shows a message and keeps the dialog open.
    /// </summary>
    public void EncryptPasswordAndContinue(object parameter)
    {
        if (UseSecureConnection.Value)
        {
            if (parameter is PasswordBox passwordBox)
            {
                if (Username != null && Username.Value.Length < 3)
                {
                    System.Windows.Forms.MessageBox.Show("Username must be at least 3 characters long.");
                    return;
                }

                if (passwordBox.Password.Length < 4)
                {
                    System.Windows.Forms.MessageBox.Show("Password must be at least 4 characters long.");
                    return;
                }

                try
                {
                    // Username contributes its value through ObservableProperty.ToString; ASCII
                    // encoding turns any non-ASCII character into '?'.
                    var rawData = Device.IpSchema + "://" + Username + ":" + passwordBox.Password + "@" + Ip;
                    var bytes = Encoding.ASCII.GetBytes(rawData);
                    var pData = Marshal.AllocHGlobal(bytes.Length);
                    Marshal.Copy(bytes, 0, pData, bytes.Length);

                    var bytes2 = Encoding.ASCII.GetBytes(PasswordEntropy);
                    var pData2 = Marshal.AllocHGlobal(bytes2.Length);
                    Marshal.Copy(bytes2, 0, pData2, bytes2.Length);

                    var unencryptedData = new DATA_BLOB(pData, bytes.Length);
                    var entropy = new DATA_BLOB(pData2, bytes2.Length);
                    var encryptedData = new DATA_BLOB();
                    var nullPrompt = new CRYPTPROTECT_PROMPTSTRUCT();
                    // Local-machine scope: the entry can be decrypted on this machine, not on
                    // another.
                    Crypto.CryptProtectData(ref unencryptedData, null, ref entropy, IntPtr.Zero, ref nullPrompt, CryptProtectFlags.CRYPTPROTECT_LOCAL_MACHINE, ref encryptedData);

                    var bytes3 = new byte[encryptedData.cbData];
                    Marshal.Copy(encryptedData.pbData, bytes3, 0, encryptedData.cbData);
                    var base64String = Convert.ToBase64String(bytes3);
                    _EncodedDeviceIp = CryptoUrl + base64String;
                }
                catch
                {
                    // Turns secure mode off and keeps the dialog open.
                    UseSecureConnection.Value = false;
                    System.Windows.Forms.MessageBox.Show("Failed to store password. Please attempt to re-edit or call customer support. http://www.support.example/contact-us.html");
                    return;
                }
            }
        }

        // The model's DialogResult is set either way; the dialog window is closed only if one
        // exists and is visible.
        DialogResult = true;

        if (TemplatedDialog == null || !TemplatedDialog.IsVisible)
        {
            return;
        }

        TemplatedDialog.DialogResult = true;
        TemplatedDialog.Close();
    }
}
