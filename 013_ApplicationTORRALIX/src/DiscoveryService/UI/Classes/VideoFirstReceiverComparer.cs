using System;
using System.Collections.Generic;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;

namespace Application.TORRALIX.DiscoveryService.UI.Classes;

/// <summary>
/// Comparer class for prioritising video receivers in menus, but also naturally compares within video receivers and non-video receivers
/// </summary>
public sealed class VideoFirstReceiverComparer : IComparer<ReceiverViewModel>
{
	/// <summary>
	/// A global instance of the comparer
	/// </summary>
	public static readonly VideoFirstReceiverComparer	Instance = new();

	/// <inheritdoc/>
	public int Compare(ReceiverViewModel? x, ReceiverViewModel? y)
	{
		// A null receiver or name counts as non-video, so it sorts after every video receiver.
		bool	xIsVideo = x?.ReceiverName?.Contains("| video", StringComparison.OrdinalIgnoreCase) == true;
		bool	yIsVideo = y?.ReceiverName?.Contains("| video", StringComparison.OrdinalIgnoreCase) == true;

		if (xIsVideo != yIsVideo)
		{
			// Video receivers come first; within each group, names sort naturally, e.g. "Cam 2"
			// before "Cam 10".
			return xIsVideo ? -1 : 1;
		}

		return NaturalStringComparer.Instance.Compare(x?.ReceiverName, y?.ReceiverName);
	}
}
