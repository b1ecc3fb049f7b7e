/*
 * Holds process-wide static state shared by the form and the tests: the loaded item list, the
 * wave-file directory and some flags.
 */
namespace ExpSuite {
	static class FWintern {
		public static bool gblnOutputStable;
		public static string gszSettingFileName;
		public static clsItemList ItemList = new clsItemList();
		public static clsDataDirectory DataDirectory = new clsDataDirectory();
	}

	class clsDataDirectory {
		// index 0: wave file path
		string[] m_szPath = new string[1];

		/// <summary>
		/// Only index 0 exists, so any other index throws IndexOutOfRangeException.
		/// </summary>
		public string get_Path(int lIndex) {
			return m_szPath[lIndex];
		}

		public void set_Path(int lIndex, string szPath) {
			m_szPath[lIndex] = szPath;
		}
	}
}
