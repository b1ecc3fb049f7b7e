/*
 * xUnit tests that write an item list and wave files to temporary folders and point FWintern at
 * them. They run Result.Execute by menu index and check the stored durations, the MATLAB log
 * written for plotting, and number text under a decimal-comma culture.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

namespace ExpSuite {
	public class ResultTests {
		static string WriteItemList(string szDir, string szText) {
			Directory.CreateDirectory(szDir);
			string szFile = Path.Combine(szDir, "items.txt");
			File.WriteAllText(szFile, szText);
			FWintern.ItemList.Load(szFile);
			FWintern.DataDirectory.set_Path(0, szDir);
			return szFile;
		}

		static void WriteWav(string szFile, short nChannels, int lRate, int lBytes, int lExtra) {
			using (BinaryWriter bw = new BinaryWriter(File.Create(szFile))) {
				bw.Write("RIFF\0\0\0\0WAVEfmt ".ToCharArray());
				// "fmt " chunk: size, PCM and channels, rate, byte rate, block align and 16 bits
				foreach (int l in new int[] { 16, 1 + nChannels * 65536, lRate, lRate * nChannels * 2, nChannels * 2 + 16 * 65536 }) {
					bw.Write(l);
				}
				bw.Write("LIST".ToCharArray());
				bw.Write(lExtra);
				// An odd-sized chunk gets one pad byte, so lExtra 3 writes 4 bytes and the data
				// chunk stays even-aligned.
				bw.Write(new byte[lExtra + (lExtra & 1)]);
				bw.Write("data".ToCharArray());
				bw.Write(lBytes);
				bw.Write(new byte[lBytes]);
			}
		}

		[Fact]
		public void GetWaveFilesDurationsStoresEachDuration() {
			string szDir = Path.Combine(Path.GetTempPath(), "ExpSuiteWav");
			WriteItemList(szDir, "Wave File\tDuration\na.wav\t\nb.wav\t\n");
			// 132300 bytes / (44100 Hz * 2 bytes per frame) = 1.5 s; below, 8000 / (8000 * 4) =
			// 0.25 s, with a 3-byte LIST chunk to skip.
			WriteWav(Path.Combine(szDir, "a.wav"), 1, 44100, 66150 * 2, 0);
			WriteWav(Path.Combine(szDir, "b.wav"), 2, 8000, 8000, 3);
			int lIndex = 0;
			Result.Execute(ref lIndex);
			Assert.Equal("1.5", FWintern.ItemList.get_Item(0, "DURATION"));
			Assert.Equal("0.25", FWintern.ItemList.get_Item(1, "DURATION"));
		}

		[Fact]
		public void PlotResultsWritesFinishedItemsToRowsOneToCount() {
			string szDir = Path.Combine(Path.GetTempPath(), "ExpSuitePlot");
			FWintern.gszSettingFileName = WriteItemList(szDir, "Wave File\tName\tA\tB\tC\tD\tE\tF\tRemark\tStatus\n" +
				"a.wav\tx\t1\t2\t3\t4\t5\t6\tO'Brien\tFinishedOK\n" +
				"b.wav\ty\t1\t2\t3\t4\t5\t6\t-\tNotFinished\n" +
				"c.wav\tz\t1\t2\t3\t4\t5\t6\t-\tFinishedOK\n");
			FWintern.gblnOutputStable = true;
			INIOptions.gblnUseMATLAB = true;
			File.Delete("matlab.log");
			// Index 1 selects plotting; only the two FinishedOK rows should appear, as rows 1 and
			// 2, with the quote in O'Brien doubled.
			int lIndex = 1;
			Result.Execute(ref lIndex);
			string szLog = File.ReadAllText("matlab.log");
			Assert.Contains("C{1}{1,1} = 'a.wav';", szLog);
			Assert.Contains("C{1}{2,1} = 'c.wav';", szLog);
			Assert.DoesNotContain("(3,1)", szLog);
			Assert.Contains("C{9}{1,1} = 'O''Brien';", szLog);
			Assert.Contains("PlotResults('" + szDir + "', '" + FWintern.gszSettingFileName + "', C)", szLog);
		}

		[Fact]
		public void TStrWritesADecimalPointUnderADecimalCommaCulture() {
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			Assert.Equal("1.5", Proc.TStr(1.5));
		}
	}
}
