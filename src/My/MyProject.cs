namespace ExpSuite.My {
	static class MyProject {
		internal static class Forms {
			static frmMain m_frmMain;

			/// <summary>The main window's default instance, created on first use.</summary>
			public static frmMain frmMain {
				get {
					if (m_frmMain == null || m_frmMain.IsDisposed) {
						m_frmMain = new frmMain();
					}
					return m_frmMain;
				}
			}
		}
	}
}
