/*
 * Snapshots, once in the static constructor, every Ethernet adapter that is up, and offers lookups
 * by adapter name or IPv4 address over that snapshot; adapters added or brought up later are not
 * seen. _InterfaceNames starts with an "Auto (Preferred)" entry followed by the adapter names in
 * snapshot order, so name i maps to adapter i-1.
 */
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Collections.Generic;

namespace PrisaDex.NdiGroupEditor.Network;

public static class NicInfo
{
    public static readonly List<string> _InterfaceNames = new ();
    public static readonly List<NetworkInterface> _NewtorkInterfaces = new ();

    static NicInfo()
    {
        var newtorkInterfaces = NetworkInterface.GetAllNetworkInterfaces().Where(x => (x.NetworkInterfaceType == NetworkInterfaceType.Ethernet) && (x.OperationalStatus == OperationalStatus.Up));
        _NewtorkInterfaces.AddRange(newtorkInterfaces);

        _InterfaceNames.Add("Auto (Preferred)");
        _NewtorkInterfaces.ForEach(x => _InterfaceNames.Add(x.Name));
    }

    public static NetworkInterface GetInterface(string name)
    {
        var @interface = _NewtorkInterfaces.FirstOrDefault(x => x.Name.Equals(name));
        if (@interface == null)
        {
            // The "Auto (Preferred)" entry has no adapter, so passing it lands here.
            throw new System.InvalidOperationException($"NetworkInterface '{name}' not found.");
        }

        return @interface;
    }

    public static IPAddress GetIpV4Address(string name)
    {
        return GetIpV4Address(GetInterface(name));
    }

    public static IPAddress GetIpV4Address(NetworkInterface netInterface)
    {
        foreach (var inetAddress in netInterface.GetIPProperties().UnicastAddresses)
        {
            if (inetAddress.Address.AddressFamily == AddressFamily.InterNetwork)
            {
                return inetAddress.Address;
            }
        }

        // An adapter with no IPv4 unicast address yields IPAddress.Any, 0.0.0.0.
        return IPAddress.Any;
    }

    public static NetworkInterface? GetInterfaceFromIp(string ip)
    {
        if (ip.Contains('/'))
        {
            ip = ip.Split('/')[0];
        }

        if (!IPAddress.TryParse(ip, out _))
        {
            return null;
        }

        return _NewtorkInterfaces.Where(x => GetIpV4Address(x).ToString().Equals(ip)).FirstOrDefault();
    }
}
