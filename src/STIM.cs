using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace ExpSuite {
	static class STIM {
		static TcpClient m_tcpOutput;
		static object m_objMatlab;

		/// <summary>Connects to the output at INIOptions' host and port.</summary>
		public static void Connect() {
			try {
				m_tcpOutput = new TcpClient(INIOptions.gszOutputHost, INIOptions.glOutputPort);
				FWintern.gblnOutputStable = true;
			} catch (Exception ex) {
				Interaction.MsgBox(ex.Message, MsgBoxStyle.Critical, "Connect");
			}
		}

		/// <summary>Executes a command in MATLAB's automation server and returns its reply.</summary>
		public static string Matlab(string szCommand) {
			if (m_objMatlab == null) {
				m_objMatlab = Interaction.CreateObject("Matlab.Application");
			}
			return Conversions.ToString(NewLateBinding.LateGet(m_objMatlab, null, "Execute", new object[] { szCommand }, null, null, null));
		}

		/// <summary>
		/// Reads a RIFF/WAVE file's chunks up to "data" and returns the duration in seconds;
		/// lHeaderOffset is set to the byte offset where the samples start.
		/// </summary>
		public static double GetWavDuration(string szFileName, ref int lChannels, ref int lSampleRate, ref int lBitsPerSample, ref int lHeaderOffset) {
			using (BinaryReader brWav = new BinaryReader(File.OpenRead(szFileName))) {
				brWav.ReadBytes(12); // "RIFF", size, "WAVE"
				while (true) {
					string szChunk = Encoding.ASCII.GetString(brWav.ReadBytes(4));
					int lSize = brWav.ReadInt32();
					if (szChunk == "data") {
						lHeaderOffset = (int)brWav.BaseStream.Position;
						return (double)lSize / (lSampleRate * lChannels * lBitsPerSample / 8);
					}
					if (szChunk == "fmt ") {
						brWav.ReadInt16(); // format tag
						lChannels = brWav.ReadInt16();
						lSampleRate = brWav.ReadInt32();
						brWav.ReadBytes(6); // byte rate, block align
						lBitsPerSample = brWav.ReadInt16();
						lSize = lSize - 16;
					}
					// odd chunk sizes are padded by one byte
					brWav.BaseStream.Seek(lSize + (lSize & 1), SeekOrigin.Current);
				}
			}
		}
	}
}
