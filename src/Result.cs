/*
 * Runs one of two result actions chosen by index: 0 stores each item's wave file duration in the
 * item list, and 1 plots finished items through MATLAB. Plotting needs a connected output and
 * MATLAB enabled. It first creates a nine-column cell array C sized to the count of finished
 * items, then sends the per-item assignments, then calls PlotResults with the data directory and
 * settings file name. Any failure ends with an error status and a message box.
 */
using Microsoft.VisualBasic;
using System;
using System.IO;

namespace ExpSuite {
	static class Result {

		/// <summary>
		/// Any index other than 0 or 1 does nothing.
		/// </summary>
		public static void Execute(ref int lIndex) {
			switch (lIndex) {
				case 0:
					GetWaveFilesDurations();
					break;
				case 1:
					PlotResults();
					break;
			}
		}

		/// <summary>
		/// Doubles single quotes so the text fits inside a MATLAB single-quoted literal; O'Neil
		/// becomes O''Neil.
		/// </summary>
		static string MatlabQuote(string value) {
			return value == null ? null : value.Replace("'", "''");
		}

		static void PlotResults() {
			int lCount;
			int i;
			int j;
			string lClntRet = null;
			string lCmdStr = null;

			lCount = 0;

			if (!FWintern.gblnOutputStable) {
				lClntRet = "Not connected to Output!";
			} else if (!INIOptions.gblnUseMATLAB) {
				lClntRet = "Matlab not available!";
			} else {
				My.MyProject.Forms.frmMain.SetStatus("Plotting results...");
				clsItemList LList = FWintern.ItemList;
				for (i = 0; i < LList.ItemCount; i++) {
					if (LList.get_ItemStatus(i, "") == clsItemList.Status.FinishedOK) {
						lCount = lCount + 1;
						for (j = 0; j < 9; j++) {
							// Columns 0, 1 and 8 go into cell arrays as quoted text, and the
							// others are pasted unquoted into NaN arrays. The MATLAB row is
							// lCount, not i, so rows stay contiguous; for j=0 and lCount=2 this
							// gives C{1}{2,1} = '...'.
							switch (j) {
								case 0:
								case 1:
								case 8:
									lCmdStr = lCmdStr + "\r\nC{" + Proc.TStr(j + 1) + "}{" + Proc.TStr(lCount) + ",1} = '" + MatlabQuote(LList.get_Item(i, j)) + "';";
									break;
								default:
									lCmdStr = lCmdStr + "\r\nC{" + Proc.TStr(j + 1) + "}(" + Proc.TStr(lCount) + ",1) = " + LList.get_Item(i, j) + ";";
									break;
							}
						}
					}
				}
				LList = null;

				if (lCount == 0) {
					// no valid items
					lClntRet = "No valid items in item list!";
				} else {
					// An empty reply from STIM.Matlab counts as success, which lets the next steps
					// run.
					lClntRet = STIM.Matlab("C=cell(1,9); C{1}=cell(" + lCount + ",1);C{2}=cell(" + lCount + ",1);C{3}=NaN(" + lCount + ",1);C{4}=NaN(" + lCount + ",1);C{5}=NaN(" + lCount + ",1);C{6}=NaN(" + lCount + ",1);C{7}=NaN(" + lCount + ",1);C{8}=NaN(" + lCount + ",1);C{9}=cell(" + lCount + ",1);");
				}
				if (Strings.Len(lClntRet) == 0) {
					lClntRet = STIM.Matlab(lCmdStr);
					// A reply containing "error" in any letter case counts as a failure.
					if (Strings.InStr(Strings.LCase(lClntRet), "error", CompareMethod.Binary) == 0) {
						lClntRet = STIM.Matlab("PlotResults('" + MatlabQuote(FWintern.DataDirectory.get_Path(0)) + "', '" + MatlabQuote(FWintern.gszSettingFileName) + "', C)");
						if (Strings.InStr(Strings.LCase(lClntRet), "error", CompareMethod.Binary) == 0) {
							My.MyProject.Forms.frmMain.SetStatus("Results plotted.");
							return;
						}
					}
				}
			}

			My.MyProject.Forms.frmMain.SetStatus("Error when plotting results.");
			Interaction.MsgBox(lClntRet, MsgBoxStyle.Critical, "Plot Staircase");
		}

		static void GetWaveFilesDurations() {
			string lPath;
			string lErrorMsg = null;
			lPath = "";

			if (Strings.Len(FWintern.DataDirectory.get_Path(0)) == 0) {
				lErrorMsg = "Wave File Path not defined! (Settings -> General)";
			} else {
				for (int i = 0; i < FWintern.ItemList.ItemCount; i++) {
					lPath = FWintern.DataDirectory.get_Path(0) + "\\" + FWintern.ItemList.get_Item(i, "WAVE FILE");
					if (!File.Exists(lPath)) {
						lErrorMsg = lErrorMsg + "\r\nFile not found:\t" + FWintern.ItemList.get_Item(i, "WAVE FILE");
					} else {
						int channels = 0;
						int sampleRate = 0;
						int bitsPerSample = 0;
						int headerOffset = 0;
						double duration = STIM.GetWavDuration(lPath, ref channels, ref sampleRate, ref bitsPerSample, ref headerOffset);
						FWintern.ItemList.set_Item(i, "Duration", Proc.TStr(duration));
					}
				}
				// Durations of the files that were found are already stored, even when other files
				// are missing.
				if (lErrorMsg == null) {
					return;
				}
			}

			Interaction.MsgBox(lErrorMsg, MsgBoxStyle.Critical, "Get Wave Files' Durations");
		}
	}
}
