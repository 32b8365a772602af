/*
 * Runs one FTP session over an FtpController. On Load it builds the controller from
 * currentConfig.xml in the configuration form's folder, applies that form's settings, binds the
 * controller's events and connects. Controller events refill the file list and write the log box.
 * Button and double-click actions call the controller and, while a recording runs, first log the
 * matching component call. Closing the window, by the Disconnect button or otherwise, disconnects
 * and raises onDisconnect; the main window sets and clears the logger through StartRecording and
 * StopRecording.
 */
namespace FTPW
{
	using System;
	using System.Collections;
	using System.Windows.Forms;

	/// <summary>
	/// The FTP session window: connects with the connection file that the Configuration Window
	/// wrote, lists the remote folder and takes the user's FTP actions.
	/// </summary>
	public class mdiChildWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblRemoteDir;
		private System.Windows.Forms.ListView lvFiles;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colSize;
		private System.Windows.Forms.ColumnHeader colType;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.Button btnDownload;
		private System.Windows.Forms.Button btnDisconnect;
		private System.Windows.Forms.TextBox txtLog;
		/// <summary>
		/// Created in Load and null before it, so StartRecording needs the window loaded.
		/// </summary>
		private FtpController controller;
		/// <summary>
		/// Null when no recording runs; logMethod checks it before each log.
		/// </summary>
		private XmlTestCaseLogger logger;
		/// <summary>
		/// Must be set before Load, which reads its folder, settings and log checkbox, as makeLog
		/// does later.
		/// </summary>
		public Form1 frm;
		public event OnDisconnect onDisconnect;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public mdiChildWindow()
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
			this.lblRemoteDir = new System.Windows.Forms.Label();
			this.lvFiles = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colSize = new System.Windows.Forms.ColumnHeader();
			this.colType = new System.Windows.Forms.ColumnHeader();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDownload = new System.Windows.Forms.Button();
			this.btnDisconnect = new System.Windows.Forms.Button();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblRemoteDir
			// 
			this.lblRemoteDir.Location = new System.Drawing.Point(8, 8);
			this.lblRemoteDir.Name = "lblRemoteDir";
			this.lblRemoteDir.Size = new System.Drawing.Size(464, 16);
			this.lblRemoteDir.TabIndex = 0;
			// 
			// lvFiles
			// 
			this.lvFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.colName,
																					  this.colSize,
																					  this.colType});
			this.lvFiles.FullRowSelect = true;
			this.lvFiles.HideSelection = false;
			this.lvFiles.Location = new System.Drawing.Point(8, 28);
			this.lvFiles.MultiSelect = false;
			this.lvFiles.Name = "lvFiles";
			this.lvFiles.Size = new System.Drawing.Size(464, 232);
			this.lvFiles.TabIndex = 1;
			this.lvFiles.View = System.Windows.Forms.View.Details;
			this.lvFiles.DoubleClick += new System.EventHandler(this.lvFiles_DoubleClick);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 260;
			// 
			// colSize
			// 
			this.colSize.Text = "Size";
			this.colSize.Width = 100;
			// 
			// colType
			// 
			this.colType.Text = "Type";
			this.colType.Width = 80;
			// 
			// btnUp
			// 
			this.btnUp.Location = new System.Drawing.Point(8, 268);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(75, 23);
			this.btnUp.TabIndex = 2;
			this.btnUp.Text = "&Up";
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDownload
			// 
			this.btnDownload.Location = new System.Drawing.Point(88, 268);
			this.btnDownload.Name = "btnDownload";
			this.btnDownload.Size = new System.Drawing.Size(75, 23);
			this.btnDownload.TabIndex = 3;
			this.btnDownload.Text = "&Download";
			this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
			// 
			// btnDisconnect
			// 
			this.btnDisconnect.Location = new System.Drawing.Point(384, 268);
			this.btnDisconnect.Name = "btnDisconnect";
			this.btnDisconnect.Size = new System.Drawing.Size(88, 23);
			this.btnDisconnect.TabIndex = 4;
			this.btnDisconnect.Text = "Dis&connect";
			this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
			// 
			// txtLog
			// 
			this.txtLog.Location = new System.Drawing.Point(8, 300);
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ReadOnly = true;
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtLog.Size = new System.Drawing.Size(464, 96);
			this.txtLog.TabIndex = 5;
			// 
			// mdiChildWindow
			// 
			this.ClientSize = new System.Drawing.Size(480, 404);
			this.Controls.Add(this.txtLog);
			this.Controls.Add(this.btnDisconnect);
			this.Controls.Add(this.btnDownload);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.lvFiles);
			this.Controls.Add(this.lblRemoteDir);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "mdiChildWindow";
			this.Text = "FTP Session";
			this.Load += new System.EventHandler(this.mdiChildWindow_Load);
			this.Closed += new System.EventHandler(this.mdiChildWindow_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		//
		// Writes an event to the log box when "Show FTP Log" is checked
		//
		private void makeLog(string logmesg)
		{
			// A controller event can still arrive after Close has disposed the window, and is
			// dropped then.
			if(IsDisposed || !frm.chkLogEventOnLogString.Checked)
				return;
			txtLog.AppendText("[" + DateTime.Now.ToLongTimeString() + "] " + logmesg + "\r\n");
		}

		/// <summary>
		/// Logs each setting of the component that the session applied, then each FTP action
		/// that the user takes, until StopRecording.
		/// </summary>
		public void StartRecording(XmlTestCaseLogger testCaseLogger)
		{
			logger = testCaseLogger;
			// Reads every public property, then logs only the writable, non-null ones as name,
			// value text and the type's short name, such as Boolean.
			foreach(System.Reflection.PropertyInfo property in controller.FTPObject.GetType().GetProperties())
			{
				object val = property.GetValue(controller.FTPObject, null);
				if(property.CanWrite && val != null)
					logger.LogConfigProperty(property.Name, val.ToString(), property.PropertyType.Name);
			}
		}

		public void StopRecording()
		{
			logger = null;
		}

		//
		// Logs a call of the component's method with its arguments, given as type and value pairs
		//
		private void logMethod(string name, params string[] typesAndValues)
		{
			if(logger == null)
				return;
			ArrayList arguments = new ArrayList();
			// Arguments come as type, value pairs, so the count must be even: "String", "pub"
			// gives one argument.
			for(int i = 0; i < typesAndValues.Length; i += 2)
				arguments.Add(new MethodArgument(typesAndValues[i], typesAndValues[i + 1]));
			// Int32 is logged as the return type of each component call.
			logger.LogMethod(name, "Int32", arguments);
		}

		private void mdiChildWindow_Load(object sender, System.EventArgs e)
		{
			txtLog.Visible = frm.chkLogEventOnLogString.Checked;
			controller = new FtpController();
			controller.LoadController(frm.ApplicationDir + "\\currentConfig.xml");
			frm.ConfigureFtp(controller.FTPObject);
			// Handlers are bound before Connect so its outcome has a receiver.
			controller.OnConnected += new SingleStringArgMethod(this.controller_OnConnected);
			controller.OnDirChanged += new SingleStringArgMethod(this.controller_OnDirChanged);
			controller.OnListDone += new SingleStringArgMethod(this.controller_OnListDone);
			controller.OnGetFile += new SingleStringArgMethod(this.controller_OnGetFile);
			controller.OnDisconnected += new SingleStringArgMethod(this.controller_OnDisconnected);
			controller.OnError += new SingleStringArgMethod(this.controller_OnError);
			Text = "FTP Session - " + controller.FTPObject.Hostname;
			controller.Connect();
		}

		private void controller_OnConnected(string arg)
		{
			makeLog("Connected to " + controller.FTPObject.Hostname);
		}

		private void controller_OnDirChanged(string arg)
		{
			makeLog("Folder changed to " + controller.CurrentRemoteDir);
		}

		private void controller_OnListDone(string arg)
		{
			TBSDKLib.IListItems items = controller.Items;
			lblRemoteDir.Text = controller.CurrentRemoteDir;
			lvFiles.Items.Clear();
			for(int i = 0; i < items.Count; i++)
			{
				ListViewItem item = new ListViewItem(items.Name(i));
				item.SubItems.Add(items.Size(i).ToString());
				// This literal Folder or File text is what the double-click and Download handlers
				// test.
				item.SubItems.Add(items.IsFolder(i) ? "Folder" : "File");
				lvFiles.Items.Add(item);
			}
			makeLog("Listed " + items.Count + " entries of " + controller.CurrentRemoteDir);
		}

		private void controller_OnGetFile(string arg)
		{
			makeLog("Downloaded into " + controller.CurrentLocalDir);
		}

		private void controller_OnDisconnected(string arg)
		{
			makeLog("Disconnected");
		}

		private void controller_OnError(string arg)
		{
			makeLog("Error: " + arg);
			MessageBox.Show(arg, "FTP error");
		}

		private void lvFiles_DoubleClick(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so a count of 1 means one row is selected; only folders are
			// entered.
			if(lvFiles.SelectedItems.Count == 1 && lvFiles.SelectedItems[0].SubItems[2].Text == "Folder")
			{
				// Logged before the call, so the test case keeps the user's order of actions.
				logMethod("ChangeDir", "String", lvFiles.SelectedItems[0].Text);
				controller.ChangeDir(lvFiles.SelectedItems[0].Text);
			}
		}

		private void btnUp_Click(object sender, System.EventArgs e)
		{
			logMethod("Cdup");
			controller.CdUp();
		}

		private void btnDownload_Click(object sender, System.EventArgs e)
		{
			if(lvFiles.SelectedItems.Count == 1 && lvFiles.SelectedItems[0].SubItems[2].Text == "File")
			{
				string name = lvFiles.SelectedItems[0].Text;
				// Logged with the component's four GetFile arguments, the last as 0, while the
				// controller takes three; the file keeps its remote name inside CurrentLocalDir.
				logMethod("GetFile", "String", name, "String", controller.CurrentLocalDir, "String", name, "Int32", "0");
				controller.GetFile(name, controller.CurrentLocalDir, name);
			}
		}

		private void btnDisconnect_Click(object sender, System.EventArgs e)
		{
			// Disconnecting happens in mdiChildWindow_Closed, so this button and the window's
			// close box act alike.
			Close();
		}

		private void mdiChildWindow_Closed(object sender, System.EventArgs e)
		{
			// Logged first; onDisconnect is raised only after Disconnect has been called.
			logMethod("Disconnect");
			controller.Disconnect();
			if(onDisconnect != null)
				onDisconnect();
		}
	}
}
