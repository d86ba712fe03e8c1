using A;

namespace AlarmSettings
{
	public static class ReaderComparer {
		/// <summary>True when both selections name the same reader, or neither names one.</summary>
		public static bool A(ReaderSelection stored, ReaderSelection current) {
			return string.Equals(stored?.ToString(), current?.ToString());
		}
	}
}
