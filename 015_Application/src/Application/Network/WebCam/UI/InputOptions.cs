using Components.UI.WindowedControls;

namespace Application.Network.WebCam.UI {
	/// <summary>
	/// An input's menu options and the library values behind them, both ways (the main window's menus use them).
	/// </summary>
	internal static class InputOptions {
		/// <summary>
		/// Converts value to enum option type
		/// </summary>
		/// <param name="value">Option value from library</param>
		/// <param name="option_type">Type of option from OptionMenuItem.MenuOption</param>
		/// <returns></returns>
		internal static OptionMenuItem.MenuOption ValueToOption(int value, OptionMenuItem.MenuOption option_type) {
			// Maps library values back to menu options. Any value not listed falls back to the
			// automatic or all option passed in. For example, a gain of int.MaxValue shows
			// "Automatic Levels", a channel value of -1 shows "All Channels", and a resolution of
			// 0 shows "Automatic".
			if(option_type == OptionMenuItem.MenuOption.VideoAutomatic) {
				if(value == 2160) { return OptionMenuItem.MenuOption.Video2160p30; }
				if(value == 1080) { return OptionMenuItem.MenuOption.Video1080p30; }
				if(value == 720) { return OptionMenuItem.MenuOption.Video720p30; }
				if(value == 480) { return OptionMenuItem.MenuOption.Video480p30; }
			} else if(option_type == OptionMenuItem.MenuOption.AudioAutomaticLevels) {
				// These gain values must stay in step with those written in SetAudioOption. A
				// value of 0 means the +20dB item, -80 means mute.
				if(value == 0) { return OptionMenuItem.MenuOption.Audio20dB; }
				if(value == -10) { return OptionMenuItem.MenuOption.Audio10dB; }
				if(value == -14) { return OptionMenuItem.MenuOption.Audio6dB; }
				if(value == -20) { return OptionMenuItem.MenuOption.Audio0dB; }
				if(value == -80) { return OptionMenuItem.MenuOption.AudioMute; }
			} else if(option_type == OptionMenuItem.MenuOption.AudioAllChannels) {
				// Channel values are the zero-based first channel of each pair. For example, 2
				// selects channels 3 and 4.
				if(value == 0) { return OptionMenuItem.MenuOption.AudioChannels12; }
				if(value == 2) { return OptionMenuItem.MenuOption.AudioChannels34; }
				if(value == 4) { return OptionMenuItem.MenuOption.AudioChannels56; }
				if(value == 6) { return OptionMenuItem.MenuOption.AudioChannels78; }
			}
			return option_type;
		}

		/// <summary>
		/// Sets the library value of a clicked menu option
		/// </summary>
		/// <param name="wcl">The library</param>
		/// <param name="input_index">Target input index</param>
		/// <param name="option">OptionMenu to change</param>
		internal static void SetAudioOption(LibraryAccess wcl, int input_index, OptionMenuItem.MenuOption option) {
			switch(option) {
				case OptionMenuItem.MenuOption.VideoAutomatic:
					wcl.SetResolution(input_index, 0);
					break;
				case OptionMenuItem.MenuOption.Video2160p30:
					wcl.SetResolution(input_index, 2160);
					break;
				case OptionMenuItem.MenuOption.Video1080p30:
					wcl.SetResolution(input_index, 1080);
					break;
				case OptionMenuItem.MenuOption.Video720p30:
					wcl.SetResolution(input_index, 720);
					break;
				case OptionMenuItem.MenuOption.Video480p30:
					wcl.SetResolution(input_index, 480);
					break;
				case OptionMenuItem.MenuOption.AudioAutomaticLevels:
					// int.MaxValue is the value written for automatic levels. ValueToOption does
					// not list it, so it reads back through the fallback.
					wcl.SetAudioGain(input_index, int.MaxValue);
					break;
				case OptionMenuItem.MenuOption.Audio20dB:
					wcl.SetAudioGain(input_index, 0);
					break;
				case OptionMenuItem.MenuOption.Audio10dB:
					wcl.SetAudioGain(input_index, -10);
					break;
				case OptionMenuItem.MenuOption.Audio6dB:
					wcl.SetAudioGain(input_index, -14);
					break;
				case OptionMenuItem.MenuOption.Audio0dB:
					wcl.SetAudioGain(input_index, -20);
					break;
				case OptionMenuItem.MenuOption.AudioMute:
					wcl.SetAudioGain(input_index, -80);
					break;
				case OptionMenuItem.MenuOption.AudioAllChannels:
					// -1 selects all channels. It is not a listed pair start, so it reads back as
					// AudioAllChannels.
					wcl.SetAudioChannels(input_index, -1);
					break;
				case OptionMenuItem.MenuOption.AudioChannels12:
					wcl.SetAudioChannels(input_index, 0);
					break;
				case OptionMenuItem.MenuOption.AudioChannels34:
					wcl.SetAudioChannels(input_index, 2);
					break;
				case OptionMenuItem.MenuOption.AudioChannels56:
					wcl.SetAudioChannels(input_index, 4);
					break;
				case OptionMenuItem.MenuOption.AudioChannels78:
					wcl.SetAudioChannels(input_index, 6);
					break;
			};
		}
	}
}
