/*
 * Wraps one native receiver record as bindable state. The constructor reads its UTF-8 strings and
 * command list, then splits the full name into machine and receiver names. BuildTooltip later uses
 * the copied commands and IsLocked to decide whether connecting is allowed and which tooltip to
 * show.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using Application.TORRALIX.Common;
using static Application.TORRALIX.DiscoveryService.PInvoke.NDIlibAdvanced;
using Application.TORRALIX.DiscoveryService.UI.Models;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.DiscoveryService.UI.ViewModels;

public class ReceiverViewModel : BaseViewModel
{
	[Reactive] public bool IsAvailable { get; set; }
	[Reactive] public bool IsAbleToConnect { get; set; }
	[Reactive] public bool IsPropertiesExpanded { get; set; }
	[Reactive] public bool IsLocked { get; set; }
	[Reactive] public bool IsPinned { get; set; }
	[Reactive] public string FullName { get; set; }
	[Reactive] public string InputName { get; set; }
	[Reactive] public string InputId { get; set; }
	[Reactive] public string MachineName { get; set; }
	[Reactive] public ushort Port { get; set; }
	[Reactive] public string ReceiverName { get; set; }
	[Reactive] public string ReceiverAddress { get; set; }
	[Reactive] public string ReceiverId { get; set; }
	[Reactive] public bool ReceiverEventsSubscribed { get; set; }
	[Reactive] public string ToolTip { get; set; }
	[Reactive] public SourceInformation SourceInformation { get; set; }
	[Reactive] public ObservableCollection<NDIlib_receiver_command_e> AvailableCommands { get; set; }

	public unsafe ReceiverViewModel(NDIlib_receiver_t receiver)
	{
		IsAvailable = true;
		SourceInformation = new SourceInformation();
		AvailableCommands = new ObservableCollection<NDIlib_receiver_command_e>();

		unsafe
		{
			InputName = Marshal.PtrToStringUTF8(receiver.p_input_name);
			InputId = Marshal.PtrToStringUTF8(receiver.p_input_uuid);
			ReceiverAddress = Marshal.PtrToStringUTF8(receiver.p_address);
			FullName = Marshal.PtrToStringUTF8(receiver.p_name);
			ReceiverId = Marshal.PtrToStringUTF8(receiver.p_uuid);
			ReceiverEventsSubscribed = receiver.events_subscribed;

			// Views the native command array in place, so p_commands must point to at least
			// num_commands entries; each entry is copied into AvailableCommands, so the collection
			// does not depend on the native memory afterwards.
			Span<NDIlib_receiver_command_e> commands =
				new Span<NDIlib_receiver_command_e>(receiver.p_commands.ToPointer(),
					(int)receiver.num_commands);

			foreach (NDIlib_receiver_command_e command in commands)
			{
				AvailableCommands.Add(command);
			}
		}

		Parse();
	}

	public void BuildTooltip()
	{
		// Without the connect command the receiver cannot be connected to, whatever IsLocked says.
		if (!AvailableCommands.Contains(NDIlib_receiver_command_e
			    .NDIlib_receiver_command_connect))
		{
			IsAbleToConnect = false;
			ToolTip = "Remote control is disabled on the receiver.";
			return;
		}

		// With connect available, a locked receiver gets the lock tooltip and an unlocked one an
		// empty tooltip; both stay connectable.
		ToolTip = IsLocked ? "This Discovery option is locked at right." : string.Empty;
		IsAbleToConnect = true;
	}

	private void Parse()
	{
		// FullName like "HOST (Receiver)" splits into MachineName "HOST" and ReceiverName
		// "Receiver".
		var strings = FullName?.Split('(');

		// A null FullName matches no case, leaving MachineName and ReceiverName unset.
		switch (strings?.Length)
		{
			case > 1:
				MachineName = strings[0].Trim();
				var result = strings[1];
				// TrimEnd removes every trailing ')', so 'Receiver)' becomes 'Receiver'.
				ReceiverName = result.TrimEnd(')'); //cut )
				break;
			// With no '(' the whole name becomes ReceiverName, so 'Studio' gives MachineName ''
			// and ReceiverName 'Studio'.
			case 1:
				MachineName = "";
				ReceiverName = strings[0];
				break;
			case 0:
				break;
		}
	}
}
