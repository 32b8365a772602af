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
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem mitemAbout;
		private Form1 frmConfig;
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
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.mitemAbout = new System.Windows.Forms.MenuItem();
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
																						  this.mitemStartRecording});
			this.menuRecording.Text = "&Recording";
			// 
			// mitemStartRecording
			// 
			this.mitemStartRecording.Enabled = false;
			this.mitemStartRecording.Index = 0;
			this.mitemStartRecording.Text = "&Start recording...";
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
		/// Enables the command that starts a recording while a session window is open.
		/// </summary>
		public void EnableRecording(bool enabled)
		{
			mitemStartRecording.Enabled = enabled;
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
