/*
 * Holds bindable state for one discovered source. It is built either from a native sender record,
 * which supplies advertiser data with groups and a port, or from a native source record, whose URL
 * supplies the IP and port. Both constructors split the full name into machine and display names.
 * Update copies a newer snapshot's fields onto an existing instance and resets its missing count,
 * while GoingOffline marks it unavailable and disconnected.
 */
using System;
using System.Runtime.InteropServices;
using Application.TORRALIX.Common;
using static Application.TORRALIX.DiscoveryService.PInvoke.NDIlibAdvanced;
using Application.TORRALIX.DiscoveryService.UI.Models;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.DiscoveryService.UI.ViewModels;

public class SourceViewModel : BaseViewModel
{
	[Reactive] public bool Show { get; set; }
	[Reactive] public bool IsAdvertiser { get; set; }
	[Reactive] public bool IsAvailable { get; set; }
	[Reactive] public bool EventsSubscribed { get; set; }
	[Reactive] public bool IsExpanded { get; set; }
	[Reactive] public bool IsPinned { get; set; }
	[Reactive] public string MachineName { get; set; }
	[Reactive] public string Metadata { get; set; }
	[Reactive] public string Groups { get; set; }
	[Reactive] public string[] ParsedSubNames { get; set; }
	[Reactive] public string Name { get; set; }
	[Reactive] public string FullName { get; set; }
	[Reactive] public string IpAddress { get; set; }
	[Reactive] public string Id { get; set; }
	[Reactive] public string FullIpAddress { get; set; }
	[Reactive] public uint Port { get; set; }
	[Reactive] public uint MissingCount { get; set; }
	[Reactive] public SourceInformation Information { get; set; }

	public unsafe SourceViewModel(NDIlib_sender_t source)
	{
		Show = true;
		IsAvailable = true;
		Information = new SourceInformation();

		FullName = Marshal.PtrToStringUTF8(source.p_name);
		FullIpAddress = Marshal.PtrToStringUTF8(source.p_address);
		IpAddress = Marshal.PtrToStringUTF8(source.p_address);
		Metadata = Marshal.PtrToStringUTF8(source.p_metadata);
		EventsSubscribed = source.events_subscribed;
		IsAdvertiser = true;
		Id = Marshal.PtrToStringUTF8(source.p_uuid);
		Port = source.port;

		// Each group pointer is read as UTF-8. Empty names, and names already found as text within
		// Groups, are skipped, so groups A, B, A build 'A, B'.
		Span<nint> groups = new Span<nint>(source.p_groups.ToPointer(), source.num_groups);
		foreach (nint group in groups)
		{
			string result = Marshal.PtrToStringUTF8(group);
			if (!string.IsNullOrEmpty(result) &&
			    (Groups == null || !Groups.Contains(result)))
			{
				if (string.IsNullOrEmpty(Groups))
				{
					Groups += result;
				}
				else
				{
					Groups += ", " + result;
				}
			}
		}

		ParseName();
	}

	/// <summary>
	/// Unlike the sender constructor, this one leaves IsAdvertiser false, and Port comes only from
	/// the URL.
	/// </summary>
	public SourceViewModel(NDIlib_source_v2_t source)
	{
		Show = true;
		IsAvailable = true;
		Information = new SourceInformation();

		FullName = Marshal.PtrToStringUTF8(source.p_ndi_name);
		FullIpAddress = Marshal.PtrToStringUTF8(source.p_url_address);
		Metadata = Marshal.PtrToStringUTF8(source.p_metadata);
		ParseName();
		ParseIp();
	}

	public bool Update(SourceViewModel source)
	{
		MissingCount = 0;

		IsAvailable = true;
		IpAddress = source.IpAddress;
		Metadata = source.Metadata;
		EventsSubscribed = source.EventsSubscribed;
		Id = source.Id;
		Port = source.Port;
		Groups = source.Groups;
		Show = source.Show;

		// Returns true only when the advertiser flag changed; Name, FullName and MachineName are
		// not copied.
		if (IsAdvertiser != source.IsAdvertiser)
		{
			IsAdvertiser = source.IsAdvertiser;
			return true;
		}

		return false;
	}

	private void ParseName()
	{
		var strings = FullName?.Split('(');

		switch (strings?.Length)
		{
			// For 'HOST (Cam)' the parts are 'HOST ' and 'Cam)'. MachineName becomes 'HOST', Name
			// drops one trailing character to give 'Cam', and ParsedSubNames is empty because only
			// a first and a last part exist.
			case > 1:
				MachineName = strings[0].Trim();
				var strLast = strings[^1];
				int lastSubLenth = strings.Length - 1;
				Name = strLast.Substring(0, strLast.Length - lastSubLenth);
				ParsedSubNames = strings[1..^1];
				break;
			case 1:
				MachineName = "";
				Name = strings[0];
				break;
			case 0:
				break;
		}
	}

	private void ParseIp()
	{
		var strings = FullIpAddress?.Split(':');
		// A null address, or one without ':', is kept whole as IpAddress.
		if (strings is { Length: < 2 } or null)
		{
			IpAddress = FullIpAddress;
		}
		else
		{
			IpAddress = strings[0];
			if (ushort.TryParse(strings[^1], out var port))
			{
				Port = port;
			}
		}
	}

	public void GoingOffline()
	{
		IsAvailable = false;
		Information.IsConnected = false;
	}
}
