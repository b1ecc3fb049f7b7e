using System.Globalization;

namespace ExpSuite {
	static class Proc {
		/// <summary>The number as text with a decimal point whatever the culture, as MATLAB reads it.</summary>
		public static string TStr(double dValue) {
			return dValue.ToString(CultureInfo.InvariantCulture);
		}
	}
}
