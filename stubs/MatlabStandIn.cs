// Stand-in for MATLAB's automation server, which cannot run here: under Mono,
// Interaction.CreateObject("Matlab.Application") creates this class. It appends each command
// to matlab.log in the working folder and returns "" (MATLAB's reply to a command that prints
// nothing); it evaluates nothing.
using System.IO;
using System.Runtime.InteropServices;

namespace ExpSuite {
	[ProgId("Matlab.Application")]
	public class MatlabStandIn {
		public string Execute(string szCommand) {
			File.AppendAllText("matlab.log", szCommand + "\r\n");
			return "";
		}
	}
}
