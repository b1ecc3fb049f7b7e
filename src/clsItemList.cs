using System;
using System.Data;
using System.IO;

namespace ExpSuite {
	/// <summary>
	/// Items of a tab-separated text file, first line the column names, one item a line. Column
	/// names match regardless of case.
	/// </summary>
	class clsItemList {
		public enum Status { NotFinished, FinishedOK }

		public DataTable Table = new DataTable();

		public void Load(string szFileName) {
			string[] szLines = File.ReadAllLines(szFileName);
			Table = new DataTable();
			foreach (string szColumn in szLines[0].Split('\t')) {
				Table.Columns.Add(szColumn);
			}
			for (int i = 1; i < szLines.Length; i++) {
				Table.Rows.Add(szLines[i].Split('\t'));
			}
		}

		public int ItemCount {
			get { return Table.Rows.Count; }
		}

		public string get_Item(int lIndex, int lColumn) {
			return Convert.ToString(Table.Rows[lIndex][lColumn]);
		}

		public string get_Item(int lIndex, string szColumn) {
			return Convert.ToString(Table.Rows[lIndex][szColumn]);
		}

		public void set_Item(int lIndex, string szColumn, string szValue) {
			Table.Rows[lIndex][szColumn] = szValue;
		}

		/// <summary>The Status value named in the item's column "Status".</summary>
		public Status get_ItemStatus(int lIndex, string szColumn) {
			Status lStatus;
			Enum.TryParse(get_Item(lIndex, "Status"), out lStatus);
			return lStatus;
		}
	}
}
