namespace FTPW
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// The program's main window: an MDI container that holds the Configuration Window and the
	/// FTP session windows it opens.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuRecording;
		private System.Windows.Forms.MenuItem mitemStartRecording;
		private System.Windows.Forms.MenuItem mitemStopRecording;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem mitemAbout;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private Form1 frmConfig;
		private XmlTestCaseLogger logger;
		private string recordFile;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MainForm()
		{
			//
			// Required for Windows form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuRecording = new System.Windows.Forms.MenuItem();
			this.mitemStartRecording = new System.Windows.Forms.MenuItem();
			this.mitemStopRecording = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.mitemAbout = new System.Windows.Forms.MenuItem();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuRecording,
																					   this.menuHelp});
			// 
			// menuRecording
			// 
			this.menuRecording.Index = 0;
			this.menuRecording.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mitemStartRecording,
																						  this.mitemStopRecording});
			this.menuRecording.Text = "&Recording";
			this.menuRecording.Popup += new System.EventHandler(this.menuRecording_Popup);
			// 
			// mitemStartRecording
			// 
			this.mitemStartRecording.Enabled = false;
			this.mitemStartRecording.Index = 0;
			this.mitemStartRecording.Text = "&Start recording...";
			this.mitemStartRecording.Click += new System.EventHandler(this.mitemStartRecording_Click);
			// 
			// mitemStopRecording
			// 
			this.mitemStopRecording.Enabled = false;
			this.mitemStopRecording.Index = 1;
			this.mitemStopRecording.Text = "S&top recording";
			this.mitemStopRecording.Click += new System.EventHandler(this.mitemStopRecording_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 1;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mitemAbout});
			this.menuHelp.Text = "&Help";
			// 
			// mitemAbout
			// 
			this.mitemAbout.Index = 0;
			this.mitemAbout.Text = "&About";
			this.mitemAbout.Click += new System.EventHandler(this.mitemAbout_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xml";
			this.saveFileDialog1.Filter = "Xml Files|*.xml";
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FTPW";
			this.Load += new System.EventHandler(this.MainForm_Load);

		}
		#endregion

		/// <summary>
		/// Enables the command that starts a recording while a session window is open. A
		/// recording that runs keeps its Stop command.
		/// </summary>
		public void EnableRecording(bool enabled)
		{
			mitemStartRecording.Enabled = enabled && logger == null;
		}

		private mdiChildWindow activeSession()
		{
			foreach(Form child in MdiChildren)
			{
				if(child is mdiChildWindow && child.Visible)
					return child as mdiChildWindow;
			}
			return null;
		}

		/// <summary>
		/// Starts recording the session window's configuration and actions into a test case
		/// named after file.
		/// </summary>
		public void StartRecording(string file)
		{
			recordFile = file;
			logger = new XmlTestCaseLogger(System.IO.Path.GetFileNameWithoutExtension(file));
			activeSession().StartRecording(logger);
			mitemStartRecording.Enabled = false;
			mitemStopRecording.Enabled = true;
		}

		/// <summary>
		/// Ends the recording and saves it; false when the file could not be written.
		/// </summary>
		public bool StopRecording()
		{
			mdiChildWindow session = activeSession();
			if(session != null)
				session.StopRecording();
			bool saved = logger.Save(recordFile);
			logger = null;
			mitemStopRecording.Enabled = false;
			EnableRecording(session != null);
			return saved;
		}

		//
		// The window may show a copy of this menu, merged with an MDI child's menu once and kept
		// as it was then, so the commands' state is handed to the menu that opens.
		//
		private void menuRecording_Popup(object sender, System.EventArgs e)
		{
			MenuItem menu = sender as MenuItem;
			menu.MenuItems[0].Enabled = mitemStartRecording.Enabled;
			menu.MenuItems[1].Enabled = mitemStopRecording.Enabled;
		}

		private void mitemStartRecording_Click(object sender, System.EventArgs e)
		{
			if(saveFileDialog1.ShowDialog() == DialogResult.OK)
				StartRecording(saveFileDialog1.FileName);
		}

		private void mitemStopRecording_Click(object sender, System.EventArgs e)
		{
			if(!StopRecording())
				MessageBox.Show("The test case could not be saved to " + recordFile);
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			frmConfig = new Form1();
			frmConfig.MdiParent = this;
			frmConfig.onDis += new OnDisconnect(this.frmConfig_onDis);
			frmConfig.onCan += new OnDisconnect(this.frmConfig_onCan);
			frmConfig.Show();
		}

		private void frmConfig_onDis()
		{
			frmConfig.Show();
			EnableRecording(false);
		}

		private void frmConfig_onCan()
		{
			Close();
		}

		private void mitemAbout_Click(object sender, System.EventArgs e)
		{
			About a = new About();
			a.ShowDialog();
		}
	}
}
