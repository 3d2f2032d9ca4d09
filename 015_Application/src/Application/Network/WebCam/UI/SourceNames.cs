namespace Application.Network.WebCam.UI {
	/// <summary>
	/// Network-video source names: split into machine and source, and the preview address.
	/// </summary>
	internal static class SourceNames {
		/// <summary>
		/// Create our built URI for previewing
		/// </summary>
		/// <param name="source_name">Source name in URL form</param>
		/// <param name="built_uri">New URI</param>
		/// <returns>True if built</returns>
		internal static bool BuildSourceUri(string source_name, out Uri? built_uri) {
			ParseNDISourceName(source_name, out string name, out string subName);
			// Name parts are URL-encoded, so spaces and other reserved characters in them cannot
			// break the URI.
			string normalizedUrl = $"ndi:///{System.Net.WebUtility.UrlEncode(name)}/{System.Net.WebUtility.UrlEncode(subName)}?low_quality=true&audio=false&rgb=true&zennonia";
			return Uri.TryCreate(normalizedUrl, UriKind.Absolute, out built_uri);
		}

		/// <summary>
		/// Parse NDI source name into name and subName
		/// </summary>
		/// <param name="ndiName">Full name, e.g. machinename (Camera #)</param>
		/// <param name="name">Machine name, e.g. machinename</param>
		/// <param name="subName">SubName, e.g. Camera</param>
		internal static void ParseNDISourceName(string ndiName, out string name, out string subName) {
			name = subName = string.Empty;
			try {
				int leftParen = ndiName.IndexOf('(');
				// A subname is only taken when the name ends with ')' and a '(' comes before it.
				// The first '(' is used, so "PC1 (Cam (2))" gives name "PC1" and subName "Cam
				// (2)".
				int rightParen = ndiName.EndsWith(')') == true ? ndiName.Length - 1 : -1;
				if(leftParen < 0 || rightParen < 0 || rightParen < leftParen) {
					// With no usable parentheses the whole string is the name and subName stays
					// empty. For example, "PC1" gives "PC1" and "".
					name = ndiName;
					return;
				}
				// The machine name is trimmed, but the subname is kept as written between the
				// parentheses.
				name = ndiName.Substring(0, leftParen).Trim();
				subName = ndiName.Substring(leftParen + 1, rightParen - leftParen - 1);
			} catch {
				// Any failure yields two empty strings rather than a partial result.
				name = subName = string.Empty;
			}
		}
	}
}
