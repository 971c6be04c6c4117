using System;
using System.Globalization;
using System.Text;

namespace Zenrorel.AirlineTycoon {
	public static class AirlineTycoonExtensions {
		/// <summary>
		/// The text of a localization key in the current language.
		/// </summary>
		public static string ToLocalizedString(this string key) {
			return Language.Get(key);
		}

		/// <summary>
		/// Seconds as "m:ss", or as "h:mm:ss" from one hour on or when showHours; below zero is zero.
		/// </summary>
		public static string ToTimeString(this int seconds, bool showHours = false) {
			TimeSpan time = TimeSpan.FromSeconds(Math.Max(0, seconds));
			int hours = (int)time.TotalHours;
			if (hours > 0 || showHours) {
				return string.Format("{0}:{1:00}:{2:00}", hours, time.Minutes, time.Seconds);
			}
			return string.Format("{0}:{1:00}", time.Minutes, time.Seconds);
		}

		public static string ToTimeString(this double seconds) {
			return ((int)seconds).ToTimeString();
		}

		/// <summary>
		/// A whole amount with thousands separators, e.g. 12345 as "12,345".
		/// </summary>
		public static string ToFormattedPrice(this int value) {
			return value.ToString("N0", CultureInfo.InvariantCulture);
		}

		public static string ToFormattedPrice(this float value) {
			return value.ToString("N0", CultureInfo.InvariantCulture);
		}

		public static string ToFormattedPrice(this double value) {
			return value.ToString("N0", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The text typed for a name, keeping only its letters, digits and spaces.
		/// </summary>
		public static string SanitizedString(this string text) {
			StringBuilder sanitized = new StringBuilder(text.Length);
			foreach (char c in text) {
				if (char.IsLetterOrDigit(c) || c == ' ') {
					sanitized.Append(c);
				}
			}
			return sanitized.ToString();
		}
	}
}
