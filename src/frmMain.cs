/*
 * Main window: options are loaded from the startup folder before the form runs. Its menu handlers
 * load an item list, edit the wave-file path, connect output and run result commands by menu
 * position. The handlers share data through FWintern's static fields rather than through form
 * state.
 */
using ExpSuite.My.Resources;
using Microsoft.VisualBasic;
using System;
using System.IO;
using System.Windows.Forms;

namespace ExpSuite {
	class frmMain : Form {
		DataGridView dgvItemList = new DataGridView();
		ToolStripMenuItem mnuResult = new ToolStripMenuItem("&Result");
		ToolStripStatusLabel lblOutput = new ToolStripStatusLabel(Resources.disconnected);
		ToolStripStatusLabel lblStatus = new ToolStripStatusLabel();

		[STAThread]
		static void Main() {
			INIOptions.Load(Path.Combine(Application.StartupPath, "ExpSuite.ini"));
			Application.Run(My.MyProject.Forms.frmMain);
		}

		public frmMain() {
			MenuStrip mnuMain = new MenuStrip();
			StatusStrip stsMain = new StatusStrip();
			Text = "ExpSuite";
			Icon = Resources.Icon;
			// Both items share one handler, which passes the clicked item's position, so this
			// order makes index 0 the durations and index 1 the plotting.
			mnuResult.DropDownItems.Add("Get Wave Files' Durations", null, mnuResult_Click);
			mnuResult.DropDownItems.Add("Plot Results", null, mnuResult_Click);
			mnuMain.Items.AddRange(new ToolStripItem[] {
				new ToolStripMenuItem("&File", null, new ToolStripMenuItem("&Open...", null, mnuOpen_Click)),
				new ToolStripMenuItem("&Settings", null, new ToolStripMenuItem("&General...", null, mnuGeneral_Click)),
				new ToolStripMenuItem("&Output", null, new ToolStripMenuItem("&Connect", null, mnuConnect_Click)),
				mnuResult });
			stsMain.Items.AddRange(new ToolStripItem[] { lblOutput, lblStatus });
			dgvItemList.Dock = DockStyle.Fill;
			dgvItemList.AllowUserToAddRows = false;
			// Docking is processed from the last control in the collection, so the menu and status
			// strips claim their edges before the grid fills what remains.
			Controls.AddRange(new Control[] { dgvItemList, stsMain, mnuMain });
			MainMenuStrip = mnuMain;
		}

		public void SetStatus(string szStatus) {
			lblStatus.Text = szStatus;
		}

		void mnuOpen_Click(object sender, EventArgs e) {
			OpenFileDialog dlgOpen = new OpenFileDialog();
			if (dlgOpen.ShowDialog() == DialogResult.OK) {
				FWintern.ItemList.Load(dlgOpen.FileName);
				// The name is stored only after Load returns, so a load that throws leaves the
				// previous name in place.
				FWintern.gszSettingFileName = dlgOpen.FileName;
				dgvItemList.DataSource = FWintern.ItemList.Table;
			}
		}

		void mnuGeneral_Click(object sender, EventArgs e) {
			// InputBox returns an empty string on Cancel, so cancelling clears the path.
			FWintern.DataDirectory.set_Path(0, Interaction.InputBox("Wave File Path:", "General", FWintern.DataDirectory.get_Path(0)));
		}

		void mnuConnect_Click(object sender, EventArgs e) {
			STIM.Connect();
			if (FWintern.gblnOutputStable) {
				lblOutput.Image = Resources.connected;
			}
		}

		void mnuResult_Click(object sender, EventArgs e) {
			int lIndex = mnuResult.DropDownItems.IndexOf((ToolStripItem)sender);
			Result.Execute(ref lIndex);
		}
	}
}
