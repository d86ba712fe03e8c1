/*
 * Named integer constants for two panel modes, 1 and 2.
 */
namespace AlarmSettings {
	public class PanelModes {
		public const int FirstMode = 1;
		public const int SecondMode = 2;
	}
}
