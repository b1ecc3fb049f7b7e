/*
 * Parses a Key=Value options file into static fields, leaving unknown keys and the fields they do
 * not name untouched.
 */
using System.IO;

namespace ExpSuite {
	static class INIOptions {
		public static bool gblnUseMATLAB;
		public static string gszOutputHost;
		public static int glOutputPort;

		/// <summary>Reads the Key=Value lines of the options file.</summary>
		public static void Load(string szFileName) {
			foreach (string szLine in File.ReadAllLines(szFileName)) {
				// A limit of 2 keeps any later '=' in the value, so OutputHost=a=b gives a=b.
				string[] szKeyValue = szLine.Split(new char[] { '=' }, 2);
				switch (szKeyValue[0]) {
					case "UseMATLAB":
						gblnUseMATLAB = szKeyValue[1] == "1";
						break;
					case "OutputHost":
						gszOutputHost = szKeyValue[1];
						break;
					case "OutputPort":
						glOutputPort = int.Parse(szKeyValue[1]);
						break;
				}
			}
		}
	}
}
