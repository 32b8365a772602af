/*
 * Builds and drives a tabbed dialog that collects FTP connection settings and copies them onto a
 * TBSDKLib.tbFTPClass. The Load handler sets the application directory, disables the option
 * groups, binds every fixed choice list through fillComboBoxes and lists the named configurations
 * stored in Config.xml. Settings move along three paths: saveConfig and loadConfig use a
 * ConfigManager and the Xpaths keys for currentConfig.xml or a chosen XML file, and
 * SaveConfigurations and LoadConfigurations use an FTPConfig for the named entries in Config.xml.
 * ConfigureFtp reads the controls straight into an FTP object, mapping each displayed choice to a
 * library enum. Connect saves the current settings, opens an MDI child window that gets this form
 * through its frm field, and hides the dialog.
 */
namespace FTPW
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml;

	/// <summary>
	/// Holds all connection settings in its controls; the other code reads them back through
	/// ConfigureFtp or the save methods rather than from separate fields.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox gbServer;
		private System.Windows.Forms.ComboBox cmbServerType;
		private System.Windows.Forms.TextBox txtServerHostname;
		private System.Windows.Forms.TextBox txtServerPort;
		private System.Windows.Forms.GroupBox gbServerAuthentication;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cmbOTP;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtBindIP;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtProxyPort;
		private System.Windows.Forms.TextBox txtProxyPassword;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtLogfile;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.ComboBox cmbTimeZoneDiff;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txtUploadBufferSize;
		private System.Windows.Forms.TextBox txtDownloadBufferSize;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.ComboBox cmbFilenameCaseUl;
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.TabPage tabPage7;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox txtSSLPrivateKey;
		private System.Windows.Forms.TextBox txtSSLPrivateKeyPassword;
		/// <summary>
		/// Public FTP client field, handed out unchanged by the FTPObject property.
		/// </summary>
		public TBSDKLib.tbFTPClass objFtp;
		private System.Windows.Forms.CheckBox chkAnonymous;
		private System.Windows.Forms.TextBox txtServerPassword;
		private System.Windows.Forms.CheckBox chckPortRangeIncluded;
		private System.Windows.Forms.TextBox txtPortRangeTo;
		private System.Windows.Forms.TextBox txtPortRangeFrom;
		private System.Windows.Forms.CheckBox chckAntiIdle;
		private System.Windows.Forms.CheckBox chckBlocking;
		private System.Windows.Forms.TextBox txtProxyServer;
		private System.Windows.Forms.ComboBox comboProxyType;
		private System.Windows.Forms.TextBox txtProxyUserID;
		private System.Windows.Forms.ComboBox comboSecurityOptions;
		private System.Windows.Forms.CheckBox chckUseSSLCert;
		private System.Windows.Forms.TextBox txtSSLCert;
		private System.Windows.Forms.CheckBox chckUseCCC;
		private System.Windows.Forms.TextBox txtDialUpEntry;
		private System.Windows.Forms.TextBox txtDialUpUserID;
		private System.Windows.Forms.TextBox txtDialUpPassword;
		private System.Windows.Forms.CheckBox chckAutoDial;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mitemOpen;
		private System.Windows.Forms.MenuItem mitemSave;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.TextBox txtServerUserID;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.CheckBox chckUseProxy;
		private System.Windows.Forms.CheckBox chkSSL;
		private System.Windows.Forms.CheckBox chckUseDialUp;
		private System.Windows.Forms.CheckBox chckAdvancedSetting;
		private System.Windows.Forms.CheckBox chckProxyAnonymous;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Button btnBrowsLogPath;		
		private System.Windows.Forms.Button btnSaveConfig;
		private System.Windows.Forms.ComboBox cmbConfigList;
		/// <summary>
		/// Configurations read from Config.xml by FillConfigsCombo; it is converted to a ComboItems
		/// array and becomes the data source of cmbConfigList, and each refresh replaces it.
		/// </summary>
		private System.Collections.ArrayList ConfigsArray;
		/// <summary>
		/// Backing field for ApplicationDir; Form1_Load sets it, and every Config.xml and
		/// currentConfig.xml path is built from it.
		/// </summary>
		private string m_applicationDir;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txtLocalDir;
		private System.Windows.Forms.Button btnBrowseLocalDir;
		/// <summary>
		/// Public so that code outside the form can read whether FTP log output should be shown.
		/// </summary>
		public System.Windows.Forms.CheckBox chkLogEventOnLogString;
		private System.Windows.Forms.Button btnSSLCertBrowse;
		private System.Windows.Forms.Button btnSSLPrivateKeyBrowse;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.CheckBox chckPasv;
		private System.Windows.Forms.TextBox txtDlSpdLmt;
		private System.Windows.Forms.TextBox txtUplSpdLmt;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.RichTextBox richTextBox1;

		private System.Windows.Forms.ComboBox cmbFilenameCaseDl;
		private System.Windows.Forms.Label label36;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Toggle state for button1_Click_1: true means the next click grows the form to reveal the
		/// log box, false means it shrinks the form again.
		/// </summary>
		public bool log=true;
		/// <summary>
		/// Only builds the controls; the combo boxes stay empty until Form1_Load binds them.
		/// </summary>
		public Form1()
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
			// Only a managed dispose frees the designer container, which owns the main menu; the
			// base call always runs.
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
			components = new System.ComponentModel.Container();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.gbServerAuthentication = new System.Windows.Forms.GroupBox();
			this.txtServerPassword = new System.Windows.Forms.TextBox();
			this.txtServerUserID = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.chkAnonymous = new System.Windows.Forms.CheckBox();
			this.gbServer = new System.Windows.Forms.GroupBox();
			this.txtServerPort = new System.Windows.Forms.TextBox();
			this.txtServerHostname = new System.Windows.Forms.TextBox();
			this.cmbServerType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.chckAdvancedSetting = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.txtPortRangeTo = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtPortRangeFrom = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.chckPortRangeIncluded = new System.Windows.Forms.CheckBox();
			this.txtBindIP = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chckPasv = new System.Windows.Forms.CheckBox();
			this.chckAntiIdle = new System.Windows.Forms.CheckBox();
			this.chckBlocking = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbOTP = new System.Windows.Forms.ComboBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.chckUseProxy = new System.Windows.Forms.CheckBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.txtProxyPassword = new System.Windows.Forms.TextBox();
			this.txtProxyUserID = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.chckProxyAnonymous = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.txtProxyPort = new System.Windows.Forms.TextBox();
			this.txtProxyServer = new System.Windows.Forms.TextBox();
			this.comboProxyType = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.chckUseDialUp = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.txtDialUpPassword = new System.Windows.Forms.TextBox();
			this.txtDialUpUserID = new System.Windows.Forms.TextBox();
			this.txtDialUpEntry = new System.Windows.Forms.TextBox();
			this.chckAutoDial = new System.Windows.Forms.CheckBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.chkSSL = new System.Windows.Forms.CheckBox();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.chckUseCCC = new System.Windows.Forms.CheckBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.btnSSLPrivateKeyBrowse = new System.Windows.Forms.Button();
			this.btnSSLCertBrowse = new System.Windows.Forms.Button();
			this.txtSSLPrivateKeyPassword = new System.Windows.Forms.TextBox();
			this.txtSSLPrivateKey = new System.Windows.Forms.TextBox();
			this.txtSSLCert = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.chckUseSSLCert = new System.Windows.Forms.CheckBox();
			this.comboSecurityOptions = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.label35 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.btnBrowseLocalDir = new System.Windows.Forms.Button();
			this.txtLocalDir = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.btnBrowsLogPath = new System.Windows.Forms.Button();
			this.cmbFilenameCaseDl = new System.Windows.Forms.ComboBox();
			this.label36 = new System.Windows.Forms.Label();
			this.cmbFilenameCaseUl = new System.Windows.Forms.ComboBox();
			this.label24 = new System.Windows.Forms.Label();
			this.txtDlSpdLmt = new System.Windows.Forms.TextBox();
			this.txtUplSpdLmt = new System.Windows.Forms.TextBox();
			this.txtDownloadBufferSize = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.txtUploadBufferSize = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.cmbTimeZoneDiff = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txtLogfile = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnConnect = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mitemOpen = new System.Windows.Forms.MenuItem();
			this.mitemSave = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.button1 = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.btnSaveConfig = new System.Windows.Forms.Button();
			this.cmbConfigList = new System.Windows.Forms.ComboBox();
			this.chkLogEventOnLogString = new System.Windows.Forms.CheckBox();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.gbServerAuthentication.SuspendLayout();
			this.gbServer.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.tabPage7.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage7);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(488, 280);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.gbServerAuthentication);
			this.tabPage1.Controls.Add(this.gbServer);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(480, 254);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Server";
			this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
			// 
			// gbServerAuthentication
			// 
			this.gbServerAuthentication.Controls.Add(this.txtServerPassword);
			this.gbServerAuthentication.Controls.Add(this.txtServerUserID);
			this.gbServerAuthentication.Controls.Add(this.label5);
			this.gbServerAuthentication.Controls.Add(this.label4);
			this.gbServerAuthentication.Controls.Add(this.chkAnonymous);
			this.gbServerAuthentication.Location = new System.Drawing.Point(32, 136);
			this.gbServerAuthentication.Name = "gbServerAuthentication";
			this.gbServerAuthentication.Size = new System.Drawing.Size(352, 104);
			this.gbServerAuthentication.TabIndex = 5;
			this.gbServerAuthentication.TabStop = false;
			this.gbServerAuthentication.Text = " Account Information";
			// 
			// txtServerPassword
			// 
			this.txtServerPassword.Enabled = false;
			this.txtServerPassword.Location = new System.Drawing.Point(120, 48);
			this.txtServerPassword.Name = "txtServerPassword";
			this.txtServerPassword.PasswordChar = '*';
			this.txtServerPassword.Size = new System.Drawing.Size(176, 20);
			this.txtServerPassword.TabIndex = 3;
			this.txtServerPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtServerPassword_KeyUp);
			// 
			// txtServerUserID
			// 
			this.txtServerUserID.Enabled = false;
			this.txtServerUserID.Location = new System.Drawing.Point(120, 24);
			this.txtServerUserID.Name = "txtServerUserID";
			this.txtServerUserID.Size = new System.Drawing.Size(176, 20);
			this.txtServerUserID.TabIndex = 2;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 50);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 23);
			this.label5.TabIndex = 1;
			this.label5.Text = "Password";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 23);
			this.label4.TabIndex = 0;
			this.label4.Text = "Username";
			// 
			// chkAnonymous
			// 
			this.chkAnonymous.Checked = true;
			this.chkAnonymous.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAnonymous.Location = new System.Drawing.Point(192, 72);
			this.chkAnonymous.Name = "chkAnonymous";
			this.chkAnonymous.Size = new System.Drawing.Size(136, 24);
			this.chkAnonymous.TabIndex = 4;
			this.chkAnonymous.Text = "Anonymous";
			this.chkAnonymous.CheckStateChanged += new System.EventHandler(this.chkAnonymous_CheckStateChanged);
			this.chkAnonymous.CheckedChanged += new System.EventHandler(this.chkAnonymous_CheckedChanged);
			// 
			// gbServer
			// 
			this.gbServer.Controls.Add(this.txtServerPort);
			this.gbServer.Controls.Add(this.txtServerHostname);
			this.gbServer.Controls.Add(this.cmbServerType);
			this.gbServer.Controls.Add(this.label1);
			this.gbServer.Controls.Add(this.label2);
			this.gbServer.Controls.Add(this.label3);
			this.gbServer.Location = new System.Drawing.Point(32, 24);
			this.gbServer.Name = "gbServer";
			this.gbServer.Size = new System.Drawing.Size(352, 104);
			this.gbServer.TabIndex = 3;
			this.gbServer.TabStop = false;
			this.gbServer.Text = "Server Configuration";
			// 
			// txtServerPort
			// 
			this.txtServerPort.Location = new System.Drawing.Point(120, 72);
			this.txtServerPort.Name = "txtServerPort";
			this.txtServerPort.Size = new System.Drawing.Size(184, 20);
			this.txtServerPort.TabIndex = 5;
			this.txtServerPort.Text = "21";
			// 
			// txtServerHostname
			// 
			this.txtServerHostname.Location = new System.Drawing.Point(120, 48);
			this.txtServerHostname.Name = "txtServerHostname";
			this.txtServerHostname.Size = new System.Drawing.Size(184, 20);
			this.txtServerHostname.TabIndex = 4;
			this.txtServerHostname.Text = "localhost";
			// 
			// cmbServerType
			// 
			this.cmbServerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbServerType.Location = new System.Drawing.Point(120, 24);
			this.cmbServerType.Name = "cmbServerType";
			this.cmbServerType.Size = new System.Drawing.Size(184, 21);
			this.cmbServerType.TabIndex = 3;
			this.cmbServerType.SelectedIndexChanged += new System.EventHandler(this.cmbServerType_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Server type";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Host name";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "Port";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.chckAdvancedSetting);
			this.tabPage2.Controls.Add(this.groupBox3);
			this.tabPage2.Controls.Add(this.groupBox2);
			this.tabPage2.Controls.Add(this.groupBox1);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(480, 254);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Advanced Settings";
			// 
			// chckAdvancedSetting
			// 
			this.chckAdvancedSetting.Location = new System.Drawing.Point(24, 8);
			this.chckAdvancedSetting.Name = "chckAdvancedSetting";
			this.chckAdvancedSetting.Size = new System.Drawing.Size(208, 24);
			this.chckAdvancedSetting.TabIndex = 6;
			this.chckAdvancedSetting.Text = "Use advanced settings";
			this.chckAdvancedSetting.CheckedChanged += new System.EventHandler(this.chckAdvancedSetting_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.txtPortRangeTo);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.txtPortRangeFrom);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.chckPortRangeIncluded);
			this.groupBox3.Controls.Add(this.txtBindIP);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Location = new System.Drawing.Point(16, 144);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(448, 100);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Port";
			// 
			// txtPortRangeTo
			// 
			this.txtPortRangeTo.Location = new System.Drawing.Point(137, 64);
			this.txtPortRangeTo.Name = "txtPortRangeTo";
			this.txtPortRangeTo.Size = new System.Drawing.Size(168, 20);
			this.txtPortRangeTo.TabIndex = 6;
			this.txtPortRangeTo.Text = "2048";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(12, 65);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(96, 23);
			this.label11.TabIndex = 5;
			this.label11.Text = "To port";
			// 
			// txtPortRangeFrom
			// 
			this.txtPortRangeFrom.Location = new System.Drawing.Point(137, 40);
			this.txtPortRangeFrom.Name = "txtPortRangeFrom";
			this.txtPortRangeFrom.Size = new System.Drawing.Size(168, 20);
			this.txtPortRangeFrom.TabIndex = 4;
			this.txtPortRangeFrom.Text = "1024";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(12, 43);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(115, 19);
			this.label10.TabIndex = 3;
			this.label10.Text = "From port";
			// 
			// chckPortRangeIncluded
			// 
			this.chckPortRangeIncluded.Location = new System.Drawing.Point(320, 16);
			this.chckPortRangeIncluded.Name = "chckPortRangeIncluded";
			this.chckPortRangeIncluded.Size = new System.Drawing.Size(120, 40);
			this.chckPortRangeIncluded.TabIndex = 2;
			this.chckPortRangeIncluded.Text = "Include port range";
			this.chckPortRangeIncluded.CheckedChanged += new System.EventHandler(this.chckPortRangeIncluded_CheckedChanged);
			// 
			// txtBindIP
			// 
			this.txtBindIP.Location = new System.Drawing.Point(137, 16);
			this.txtBindIP.Name = "txtBindIP";
			this.txtBindIP.Size = new System.Drawing.Size(168, 20);
			this.txtBindIP.TabIndex = 1;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(12, 18);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(123, 14);
			this.label9.TabIndex = 0;
			this.label9.Text = "Bind local ports to IP";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chckPasv);
			this.groupBox2.Controls.Add(this.chckAntiIdle);
			this.groupBox2.Controls.Add(this.chckBlocking);
			this.groupBox2.Location = new System.Drawing.Point(296, 32);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(168, 104);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Connection";
			// 
			// chckPasv
			// 
			this.chckPasv.Checked = true;
			this.chckPasv.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chckPasv.Location = new System.Drawing.Point(24, 16);
			this.chckPasv.Name = "chckPasv";
			this.chckPasv.Size = new System.Drawing.Size(128, 24);
			this.chckPasv.TabIndex = 2;
			this.chckPasv.Text = "PASV";
			// 
			// chckAntiIdle
			// 
			this.chckAntiIdle.Checked = true;
			this.chckAntiIdle.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chckAntiIdle.Location = new System.Drawing.Point(24, 64);
			this.chckAntiIdle.Name = "chckAntiIdle";
			this.chckAntiIdle.Size = new System.Drawing.Size(128, 24);
			this.chckAntiIdle.TabIndex = 1;
			this.chckAntiIdle.Text = "AntiIdle";
			// 
			// chckBlocking
			// 
			this.chckBlocking.Checked = true;
			this.chckBlocking.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chckBlocking.Location = new System.Drawing.Point(24, 40);
			this.chckBlocking.Name = "chckBlocking";
			this.chckBlocking.Size = new System.Drawing.Size(128, 24);
			this.chckBlocking.TabIndex = 0;
			this.chckBlocking.Text = "Synchronous";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBox2);
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.cmbOTP);
			this.groupBox1.Location = new System.Drawing.Point(16, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(264, 104);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Login";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(128, 72);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(120, 20);
			this.textBox2.TabIndex = 5;
			this.textBox2.Text = "2";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(128, 48);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(120, 20);
			this.textBox1.TabIndex = 4;
			this.textBox1.Text = "2";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 74);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(112, 14);
			this.label8.TabIndex = 3;
			this.label8.Text = "Delay";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 50);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(104, 14);
			this.label7.TabIndex = 2;
			this.label7.Text = "Login retries";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 26);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(112, 14);
			this.label6.TabIndex = 1;
			this.label6.Text = "Password Encryption";
			// 
			// cmbOTP
			// 
			this.cmbOTP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOTP.Location = new System.Drawing.Point(128, 24);
			this.cmbOTP.Name = "cmbOTP";
			this.cmbOTP.Size = new System.Drawing.Size(121, 21);
			this.cmbOTP.TabIndex = 0;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.chckUseProxy);
			this.tabPage3.Controls.Add(this.groupBox5);
			this.tabPage3.Controls.Add(this.groupBox4);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(480, 254);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Proxy";
			// 
			// chckUseProxy
			// 
			this.chckUseProxy.Location = new System.Drawing.Point(48, 16);
			this.chckUseProxy.Name = "chckUseProxy";
			this.chckUseProxy.Size = new System.Drawing.Size(224, 16);
			this.chckUseProxy.TabIndex = 2;
			this.chckUseProxy.Text = "Use proxy server";
			this.chckUseProxy.CheckedChanged += new System.EventHandler(this.chckUseProxy_CheckedChanged);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.txtProxyPassword);
			this.groupBox5.Controls.Add(this.txtProxyUserID);
			this.groupBox5.Controls.Add(this.label16);
			this.groupBox5.Controls.Add(this.label15);
			this.groupBox5.Controls.Add(this.chckProxyAnonymous);
			this.groupBox5.Location = new System.Drawing.Point(96, 152);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(328, 98);
			this.groupBox5.TabIndex = 1;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Account information";
			// 
			// txtProxyPassword
			// 
			this.txtProxyPassword.Enabled = false;
			this.txtProxyPassword.Location = new System.Drawing.Point(120, 48);
			this.txtProxyPassword.Name = "txtProxyPassword";
			this.txtProxyPassword.PasswordChar = '*';
			this.txtProxyPassword.Size = new System.Drawing.Size(152, 20);
			this.txtProxyPassword.TabIndex = 3;
			// 
			// txtProxyUserID
			// 
			this.txtProxyUserID.Enabled = false;
			this.txtProxyUserID.Location = new System.Drawing.Point(120, 24);
			this.txtProxyUserID.Name = "txtProxyUserID";
			this.txtProxyUserID.Size = new System.Drawing.Size(152, 20);
			this.txtProxyUserID.TabIndex = 2;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(24, 50);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(88, 14);
			this.label16.TabIndex = 1;
			this.label16.Text = "Password";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(24, 26);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(88, 14);
			this.label15.TabIndex = 0;
			this.label15.Text = "Username";
			// 
			// chckProxyAnonymous
			// 
			this.chckProxyAnonymous.Checked = true;
			this.chckProxyAnonymous.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chckProxyAnonymous.Location = new System.Drawing.Point(208, 72);
			this.chckProxyAnonymous.Name = "chckProxyAnonymous";
			this.chckProxyAnonymous.Size = new System.Drawing.Size(104, 16);
			this.chckProxyAnonymous.TabIndex = 4;
			this.chckProxyAnonymous.Text = "Anonymous";
			this.chckProxyAnonymous.CheckStateChanged += new System.EventHandler(this.chckProxyAnonymous_CheckStateChanged);
			this.chckProxyAnonymous.CheckedChanged += new System.EventHandler(this.chckProxyAnonymous_CheckedChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.txtProxyPort);
			this.groupBox4.Controls.Add(this.txtProxyServer);
			this.groupBox4.Controls.Add(this.comboProxyType);
			this.groupBox4.Controls.Add(this.label14);
			this.groupBox4.Controls.Add(this.label13);
			this.groupBox4.Controls.Add(this.label12);
			this.groupBox4.Location = new System.Drawing.Point(96, 40);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(328, 104);
			this.groupBox4.TabIndex = 0;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Proxy Configurations";
			// 
			// txtProxyPort
			// 
			this.txtProxyPort.Location = new System.Drawing.Point(120, 72);
			this.txtProxyPort.Name = "txtProxyPort";
			this.txtProxyPort.Size = new System.Drawing.Size(152, 20);
			this.txtProxyPort.TabIndex = 5;
			this.txtProxyPort.Text = "80";
			// 
			// txtProxyServer
			// 
			this.txtProxyServer.Location = new System.Drawing.Point(120, 48);
			this.txtProxyServer.Name = "txtProxyServer";
			this.txtProxyServer.Size = new System.Drawing.Size(152, 20);
			this.txtProxyServer.TabIndex = 4;
			// 
			// comboProxyType
			// 
			this.comboProxyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboProxyType.Location = new System.Drawing.Point(120, 24);
			this.comboProxyType.Name = "comboProxyType";
			this.comboProxyType.Size = new System.Drawing.Size(152, 21);
			this.comboProxyType.TabIndex = 3;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(16, 74);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(96, 14);
			this.label14.TabIndex = 2;
			this.label14.Text = "Port";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(16, 50);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(96, 14);
			this.label13.TabIndex = 1;
			this.label13.Text = "Hostname";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 26);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(96, 14);
			this.label12.TabIndex = 0;
			this.label12.Text = "Server type";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.chckUseDialUp);
			this.tabPage4.Controls.Add(this.groupBox6);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(480, 254);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Dialup";
			// 
			// chckUseDialUp
			// 
			this.chckUseDialUp.Location = new System.Drawing.Point(32, 16);
			this.chckUseDialUp.Name = "chckUseDialUp";
			this.chckUseDialUp.Size = new System.Drawing.Size(224, 24);
			this.chckUseDialUp.TabIndex = 3;
			this.chckUseDialUp.Text = "Dialup settings";
			this.chckUseDialUp.CheckedChanged += new System.EventHandler(this.chckUseDialUp_CheckedChanged);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.txtDialUpPassword);
			this.groupBox6.Controls.Add(this.txtDialUpUserID);
			this.groupBox6.Controls.Add(this.txtDialUpEntry);
			this.groupBox6.Controls.Add(this.chckAutoDial);
			this.groupBox6.Controls.Add(this.label19);
			this.groupBox6.Controls.Add(this.label18);
			this.groupBox6.Controls.Add(this.label17);
			this.groupBox6.Location = new System.Drawing.Point(32, 56);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(328, 136);
			this.groupBox6.TabIndex = 0;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Dialup configuration";
			// 
			// txtDialUpPassword
			// 
			this.txtDialUpPassword.Location = new System.Drawing.Point(120, 72);
			this.txtDialUpPassword.Name = "txtDialUpPassword";
			this.txtDialUpPassword.PasswordChar = '*';
			this.txtDialUpPassword.Size = new System.Drawing.Size(136, 20);
			this.txtDialUpPassword.TabIndex = 6;
			// 
			// txtDialUpUserID
			// 
			this.txtDialUpUserID.Location = new System.Drawing.Point(120, 48);
			this.txtDialUpUserID.Name = "txtDialUpUserID";
			this.txtDialUpUserID.Size = new System.Drawing.Size(136, 20);
			this.txtDialUpUserID.TabIndex = 5;
			// 
			// txtDialUpEntry
			// 
			this.txtDialUpEntry.Location = new System.Drawing.Point(120, 24);
			this.txtDialUpEntry.Name = "txtDialUpEntry";
			this.txtDialUpEntry.Size = new System.Drawing.Size(136, 20);
			this.txtDialUpEntry.TabIndex = 4;
			// 
			// chckAutoDial
			// 
			this.chckAutoDial.Location = new System.Drawing.Point(160, 104);
			this.chckAutoDial.Name = "chckAutoDial";
			this.chckAutoDial.Size = new System.Drawing.Size(152, 16);
			this.chckAutoDial.TabIndex = 3;
			this.chckAutoDial.Text = "Autodial";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(16, 74);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(96, 14);
			this.label19.TabIndex = 2;
			this.label19.Text = "Password";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(16, 54);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(96, 14);
			this.label18.TabIndex = 1;
			this.label18.Text = "Username";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(16, 32);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(96, 16);
			this.label17.TabIndex = 0;
			this.label17.Text = "Dialup Entry";
			// 
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.chkSSL);
			this.tabPage7.Controls.Add(this.groupBox9);
			this.tabPage7.Controls.Add(this.groupBox8);
			this.tabPage7.Controls.Add(this.comboSecurityOptions);
			this.tabPage7.Controls.Add(this.label26);
			this.tabPage7.Location = new System.Drawing.Point(4, 22);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.Size = new System.Drawing.Size(480, 254);
			this.tabPage7.TabIndex = 6;
			this.tabPage7.Text = "Security";
			// 
			// chkSSL
			// 
			this.chkSSL.Location = new System.Drawing.Point(24, 8);
			this.chkSSL.Name = "chkSSL";
			this.chkSSL.Size = new System.Drawing.Size(160, 24);
			this.chkSSL.TabIndex = 4;
			this.chkSSL.Text = "Use secure connection";
			this.chkSSL.CheckedChanged += new System.EventHandler(this.chkSSL_CheckedChanged);
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.chckUseCCC);
			this.groupBox9.Enabled = false;
			this.groupBox9.Location = new System.Drawing.Point(40, 192);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(424, 48);
			this.groupBox9.TabIndex = 3;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "TLS Settings";
			// 
			// chckUseCCC
			// 
			this.chckUseCCC.Location = new System.Drawing.Point(16, 16);
			this.chckUseCCC.Name = "chckUseCCC";
			this.chckUseCCC.Size = new System.Drawing.Size(280, 24);
			this.chckUseCCC.TabIndex = 0;
			this.chckUseCCC.Text = "Clear Command Channel";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.btnSSLPrivateKeyBrowse);
			this.groupBox8.Controls.Add(this.btnSSLCertBrowse);
			this.groupBox8.Controls.Add(this.txtSSLPrivateKeyPassword);
			this.groupBox8.Controls.Add(this.txtSSLPrivateKey);
			this.groupBox8.Controls.Add(this.txtSSLCert);
			this.groupBox8.Controls.Add(this.label29);
			this.groupBox8.Controls.Add(this.label28);
			this.groupBox8.Controls.Add(this.label27);
			this.groupBox8.Controls.Add(this.chckUseSSLCert);
			this.groupBox8.Enabled = false;
			this.groupBox8.Location = new System.Drawing.Point(40, 64);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(424, 120);
			this.groupBox8.TabIndex = 2;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Authentication";
			// 
			// btnSSLPrivateKeyBrowse
			// 
			this.btnSSLPrivateKeyBrowse.Enabled = false;
			this.btnSSLPrivateKeyBrowse.Location = new System.Drawing.Point(368, 64);
			this.btnSSLPrivateKeyBrowse.Name = "btnSSLPrivateKeyBrowse";
			this.btnSSLPrivateKeyBrowse.Size = new System.Drawing.Size(32, 23);
			this.btnSSLPrivateKeyBrowse.TabIndex = 8;
			this.btnSSLPrivateKeyBrowse.Text = "...";
			this.btnSSLPrivateKeyBrowse.Click += new System.EventHandler(this.btnSSLPrivateKeyBrowse_Click);
			// 
			// btnSSLCertBrowse
			// 
			this.btnSSLCertBrowse.Enabled = false;
			this.btnSSLCertBrowse.Location = new System.Drawing.Point(368, 40);
			this.btnSSLCertBrowse.Name = "btnSSLCertBrowse";
			this.btnSSLCertBrowse.Size = new System.Drawing.Size(32, 23);
			this.btnSSLCertBrowse.TabIndex = 7;
			this.btnSSLCertBrowse.Text = "...";
			this.btnSSLCertBrowse.Click += new System.EventHandler(this.btnSSLCertBrowse_Click);
			// 
			// txtSSLPrivateKeyPassword
			// 
			this.txtSSLPrivateKeyPassword.Enabled = false;
			this.txtSSLPrivateKeyPassword.Location = new System.Drawing.Point(184, 88);
			this.txtSSLPrivateKeyPassword.Name = "txtSSLPrivateKeyPassword";
			this.txtSSLPrivateKeyPassword.PasswordChar = '*';
			this.txtSSLPrivateKeyPassword.Size = new System.Drawing.Size(184, 20);
			this.txtSSLPrivateKeyPassword.TabIndex = 6;
			// 
			// txtSSLPrivateKey
			// 
			this.txtSSLPrivateKey.Enabled = false;
			this.txtSSLPrivateKey.Location = new System.Drawing.Point(184, 64);
			this.txtSSLPrivateKey.Name = "txtSSLPrivateKey";
			this.txtSSLPrivateKey.ReadOnly = true;
			this.txtSSLPrivateKey.Size = new System.Drawing.Size(184, 20);
			this.txtSSLPrivateKey.TabIndex = 5;
			// 
			// txtSSLCert
			// 
			this.txtSSLCert.Enabled = false;
			this.txtSSLCert.Location = new System.Drawing.Point(184, 40);
			this.txtSSLCert.Name = "txtSSLCert";
			this.txtSSLCert.ReadOnly = true;
			this.txtSSLCert.Size = new System.Drawing.Size(184, 20);
			this.txtSSLCert.TabIndex = 4;
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(16, 90);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(160, 14);
			this.label29.TabIndex = 3;
			this.label29.Text = "SSL Private Key Password";
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(16, 66);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(152, 14);
			this.label28.TabIndex = 2;
			this.label28.Text = "SSL PrivateKey";
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(16, 42);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(160, 14);
			this.label27.TabIndex = 1;
			this.label27.Text = "SSL Certificate";
			// 
			// chckUseSSLCert
			// 
			this.chckUseSSLCert.Location = new System.Drawing.Point(16, 16);
			this.chckUseSSLCert.Name = "chckUseSSLCert";
			this.chckUseSSLCert.Size = new System.Drawing.Size(256, 16);
			this.chckUseSSLCert.TabIndex = 0;
			this.chckUseSSLCert.Text = "Use client certificate";
			this.chckUseSSLCert.CheckStateChanged += new System.EventHandler(this.chckUseSSLCert_CheckStateChanged);
			this.chckUseSSLCert.CheckedChanged += new System.EventHandler(this.chckUseSSLCert_CheckedChanged);
			// 
			// comboSecurityOptions
			// 
			this.comboSecurityOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSecurityOptions.Location = new System.Drawing.Point(280, 40);
			this.comboSecurityOptions.Name = "comboSecurityOptions";
			this.comboSecurityOptions.Size = new System.Drawing.Size(144, 21);
			this.comboSecurityOptions.TabIndex = 1;
			this.comboSecurityOptions.SelectedIndexChanged += new System.EventHandler(this.comboSecurityOptions_SelectedIndexChanged);
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(80, 40);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(192, 16);
			this.label26.TabIndex = 0;
			this.label26.Text = "Secure connection type";
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.label35);
			this.tabPage5.Controls.Add(this.label34);
			this.tabPage5.Controls.Add(this.label33);
			this.tabPage5.Controls.Add(this.label32);
			this.tabPage5.Controls.Add(this.btnBrowseLocalDir);
			this.tabPage5.Controls.Add(this.txtLocalDir);
			this.tabPage5.Controls.Add(this.label25);
			this.tabPage5.Controls.Add(this.btnBrowsLogPath);
			this.tabPage5.Controls.Add(this.cmbFilenameCaseDl);
			this.tabPage5.Controls.Add(this.label36);
			this.tabPage5.Controls.Add(this.cmbFilenameCaseUl);
			this.tabPage5.Controls.Add(this.label24);
			this.tabPage5.Controls.Add(this.txtDlSpdLmt);
			this.tabPage5.Controls.Add(this.txtUplSpdLmt);
			this.tabPage5.Controls.Add(this.txtDownloadBufferSize);
			this.tabPage5.Controls.Add(this.label31);
			this.tabPage5.Controls.Add(this.txtUploadBufferSize);
			this.tabPage5.Controls.Add(this.label30);
			this.tabPage5.Controls.Add(this.label23);
			this.tabPage5.Controls.Add(this.label22);
			this.tabPage5.Controls.Add(this.cmbTimeZoneDiff);
			this.tabPage5.Controls.Add(this.label21);
			this.tabPage5.Controls.Add(this.txtLogfile);
			this.tabPage5.Controls.Add(this.label20);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(480, 254);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "Options";
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(350, 122);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(31, 13);
			this.label35.TabIndex = 17;
			this.label35.Text = "KB/s";
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(350, 98);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(31, 13);
			this.label34.TabIndex = 16;
			this.label34.Text = "KB/s";
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(350, 75);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(21, 13);
			this.label33.TabIndex = 15;
			this.label33.Text = "KB";
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(350, 51);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(21, 13);
			this.label32.TabIndex = 14;
			this.label32.Text = "KB";
			// 
			// btnBrowseLocalDir
			// 
			this.btnBrowseLocalDir.Location = new System.Drawing.Point(432, 215);
			this.btnBrowseLocalDir.Name = "btnBrowseLocalDir";
			this.btnBrowseLocalDir.Size = new System.Drawing.Size(32, 22);
			this.btnBrowseLocalDir.TabIndex = 13;
			this.btnBrowseLocalDir.Text = "...";
			this.btnBrowseLocalDir.Click += new System.EventHandler(this.btnBrowseLocalDir_Click);
			// 
			// txtLocalDir
			// 
			this.txtLocalDir.Location = new System.Drawing.Point(168, 217);
			this.txtLocalDir.Name = "txtLocalDir";
			this.txtLocalDir.ReadOnly = true;
			this.txtLocalDir.Size = new System.Drawing.Size(264, 20);
			this.txtLocalDir.TabIndex = 12;
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(16, 219);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(136, 16);
			this.label25.TabIndex = 11;
			this.label25.Text = "Local Directory";
			// 
			// btnBrowsLogPath
			// 
			this.btnBrowsLogPath.Location = new System.Drawing.Point(432, 192);
			this.btnBrowsLogPath.Name = "btnBrowsLogPath";
			this.btnBrowsLogPath.Size = new System.Drawing.Size(32, 22);
			this.btnBrowsLogPath.TabIndex = 10;
			this.btnBrowsLogPath.Text = "...";
			this.btnBrowsLogPath.Click += new System.EventHandler(this.btnBrowsLogPath_Click);
			// 
			// cmbFilenameCaseDl
			// 
			this.cmbFilenameCaseDl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFilenameCaseDl.Location = new System.Drawing.Point(168, 146);
			this.cmbFilenameCaseDl.Name = "cmbFilenameCaseDl";
			this.cmbFilenameCaseDl.Size = new System.Drawing.Size(176, 21);
			this.cmbFilenameCaseDl.TabIndex = 9;
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(16, 148);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(144, 19);
			this.label36.TabIndex = 8;
			this.label36.Text = "Download Filename case";
			// 
			// cmbFilenameCaseUl
			// 
			this.cmbFilenameCaseUl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFilenameCaseUl.Location = new System.Drawing.Point(168, 169);
			this.cmbFilenameCaseUl.Name = "cmbFilenameCaseUl";
			this.cmbFilenameCaseUl.Size = new System.Drawing.Size(176, 21);
			this.cmbFilenameCaseUl.TabIndex = 9;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(16, 171);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(144, 23);
			this.label24.TabIndex = 8;
			this.label24.Text = "Upload Filename case";
			// 
			// txtDlSpdLmt
			// 
			this.txtDlSpdLmt.Location = new System.Drawing.Point(168, 120);
			this.txtDlSpdLmt.Name = "txtDlSpdLmt";
			this.txtDlSpdLmt.Size = new System.Drawing.Size(176, 20);
			this.txtDlSpdLmt.TabIndex = 7;
			this.txtDlSpdLmt.Text = "0";
			// 
			// txtUplSpdLmt
			// 
			this.txtUplSpdLmt.Location = new System.Drawing.Point(168, 96);
			this.txtUplSpdLmt.Name = "txtUplSpdLmt";
			this.txtUplSpdLmt.Size = new System.Drawing.Size(176, 20);
			this.txtUplSpdLmt.TabIndex = 6;
			this.txtUplSpdLmt.Text = "0";
			// 
			// txtDownloadBufferSize
			// 
			this.txtDownloadBufferSize.Location = new System.Drawing.Point(168, 72);
			this.txtDownloadBufferSize.Name = "txtDownloadBufferSize";
			this.txtDownloadBufferSize.Size = new System.Drawing.Size(176, 20);
			this.txtDownloadBufferSize.TabIndex = 7;
			this.txtDownloadBufferSize.Text = "8192";
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(16, 122);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(144, 14);
			this.label31.TabIndex = 5;
			this.label31.Text = "Download Speed Limit";
			// 
			// txtUploadBufferSize
			// 
			this.txtUploadBufferSize.Location = new System.Drawing.Point(168, 48);
			this.txtUploadBufferSize.Name = "txtUploadBufferSize";
			this.txtUploadBufferSize.Size = new System.Drawing.Size(176, 20);
			this.txtUploadBufferSize.TabIndex = 6;
			this.txtUploadBufferSize.Text = "8192";
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(16, 98);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(144, 22);
			this.label30.TabIndex = 4;
			this.label30.Text = "Upload Speed Limit";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(16, 74);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(144, 14);
			this.label23.TabIndex = 5;
			this.label23.Text = "Download buffer size";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(16, 50);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(144, 22);
			this.label22.TabIndex = 4;
			this.label22.Text = "Upload buffer size";
			// 
			// cmbTimeZoneDiff
			// 
			this.cmbTimeZoneDiff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTimeZoneDiff.Items.AddRange(new object[] {
																 "+24",
																 "+23",
																 "+22",
																 "+21",
																 "+20",
																 "+19",
																 "+18",
																 "+17",
																 "+16",
																 "+15",
																 "+14",
																 "+13",
																 "+12",
																 "+11",
																 "+10",
																 "+09",
																 "+08",
																 "+07",
																 "+06",
																 "+05",
																 "+04",
																 "+03",
																 "+02",
																 "+01",
																 "0",
																 "-01",
																 "-02",
																 "-03",
																 "-04",
																 "-05",
																 "-06",
																 "-07",
																 "-08",
																 "-09",
																 "-10",
																 "-11",
																 "-12",
																 "-13",
																 "-14",
																 "-15",
																 "-16",
																 "-17",
																 "-18",
																 "-19",
																 "-20",
																 "-21",
																 "-22",
																 "-23",
																 "-24"});
			this.cmbTimeZoneDiff.Location = new System.Drawing.Point(168, 24);
			this.cmbTimeZoneDiff.Name = "cmbTimeZoneDiff";
			this.cmbTimeZoneDiff.Size = new System.Drawing.Size(88, 21);
			this.cmbTimeZoneDiff.TabIndex = 3;
			this.cmbTimeZoneDiff.SelectedIndexChanged += new System.EventHandler(this.cmbTimeZoneDiff_SelectedIndexChanged);
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(16, 26);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(144, 22);
			this.label21.TabIndex = 2;
			this.label21.Text = "Timezone difference";
			// 
			// txtLogfile
			// 
			this.txtLogfile.Location = new System.Drawing.Point(168, 193);
			this.txtLogfile.Name = "txtLogfile";
			this.txtLogfile.ReadOnly = true;
			this.txtLogfile.Size = new System.Drawing.Size(264, 20);
			this.txtLogfile.TabIndex = 1;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(16, 195);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(136, 14);
			this.label20.TabIndex = 0;
			this.label20.Text = "Log Folder";
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(336, 304);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(75, 23);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "&Cancel";
			this.btnNext.Visible = false;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnConnect
			// 
			this.btnConnect.Location = new System.Drawing.Point(416, 304);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(75, 23);
			this.btnConnect.TabIndex = 2;
			this.btnConnect.Text = "Connect";
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mitemOpen,
																					  this.mitemSave});
			this.menuItem1.Text = "File";
			this.menuItem1.Visible = false;
			// 
			// mitemOpen
			// 
			this.mitemOpen.Index = 0;
			this.mitemOpen.Text = "&New";
			this.mitemOpen.Click += new System.EventHandler(this.mitemOpen_Click);
			// 
			// mitemSave
			// 
			this.mitemSave.Index = 1;
			this.mitemSave.Text = "Save";
			this.mitemSave.Click += new System.EventHandler(this.mitemSave_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = -1;
			this.menuItem3.Text = "";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(-48, 296);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(48, 23);
			this.button1.TabIndex = 5;
			this.button1.Text = "&Log";
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(336, 304);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSaveConfig
			// 
			this.btnSaveConfig.Location = new System.Drawing.Point(256, 304);
			this.btnSaveConfig.Name = "btnSaveConfig";
			this.btnSaveConfig.Size = new System.Drawing.Size(75, 23);
			this.btnSaveConfig.TabIndex = 7;
			this.btnSaveConfig.Text = "Save";
			this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
			// 
			// cmbConfigList
			// 
			this.cmbConfigList.Location = new System.Drawing.Point(128, 304);
			this.cmbConfigList.Name = "cmbConfigList";
			this.cmbConfigList.Size = new System.Drawing.Size(121, 21);
			this.cmbConfigList.TabIndex = 8;
			this.cmbConfigList.SelectedIndexChanged += new System.EventHandler(this.cmbConfigList_SelectedIndexChanged);
			// 
			// chkLogEventOnLogString
			// 
			this.chkLogEventOnLogString.Checked = true;
			this.chkLogEventOnLogString.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLogEventOnLogString.Location = new System.Drawing.Point(24, 304);
			this.chkLogEventOnLogString.Name = "chkLogEventOnLogString";
			this.chkLogEventOnLogString.Size = new System.Drawing.Size(104, 16);
			this.chkLogEventOnLogString.TabIndex = 0;
			this.chkLogEventOnLogString.Text = "Show FTP Log";
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new System.Drawing.Point(5, 344);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(496, 10);
			this.richTextBox1.TabIndex = 3;
			this.richTextBox1.Text = "";
			// 
			// Form1
			// 
			this.ClientSize = new System.Drawing.Size(509, 342);
			this.ControlBox = false;
			this.Controls.Add(this.cmbConfigList);
			this.Controls.Add(this.btnSaveConfig);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.chkLogEventOnLogString);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Configuration Window";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.gbServerAuthentication.ResumeLayout(false);
			this.gbServerAuthentication.PerformLayout();
			this.gbServer.ResumeLayout(false);
			this.gbServer.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.tabPage7.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Folder that holds Config.xml and currentConfig.xml; Form1_Load sets it to the process
		/// working directory at that moment.
		/// </summary>
		public string ApplicationDir
		{
			get { return m_applicationDir; }
			set { m_applicationDir = value; }
		}
		/// <summary>
		/// Read-only access to objFtp; nothing in this form assigns that field.
		/// </summary>
		public TBSDKLib.tbFTPClass FTPObject
		{
			get{return objFtp;}
		}

		/// <summary>
		/// Switches the proxy, security, dial-up and advanced option groups on or off together; the
		/// proxy account group and the server and options tabs are left alone. Form1_Load calls it
		/// with false so these groups start disabled until their own check boxes turn them on.
		/// </summary>
		private void enableCustomConfig(bool enabled)
		{
			groupBox4.Enabled = enabled;
			chckProxyAnonymous.Enabled = enabled;
			comboSecurityOptions.Enabled = enabled;
			groupBox8.Enabled = enabled;
			groupBox9.Enabled = enabled;
			groupBox6.Enabled = enabled;
			groupBox1.Enabled = enabled;
			groupBox2.Enabled = enabled;
			groupBox3.Enabled = enabled;
		}

		private int getNextConfigTabIndex()
		{
			int index = 0;

			return index;
		}
		//
		// Writes a log string on screen
		//
		private void makeLog(string logmesg)
		{
			// The focus and scroll calls keep the newest line in view; the same timestamped text,
			// without the trailing newline, also goes to the trace listeners.
			richTextBox1.Focus();
			richTextBox1.AppendText("[" + DateTime.Now.ToLongTimeString() + "] " + logmesg + "\n");
			richTextBox1.ScrollToCaret();
			System.Diagnostics.Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] " + logmesg);
		}
		/// <summary>
		/// Writes the visible settings to currentConfig.xml in ApplicationDir through
		/// ConfigManager, keyed by the Xpaths constants. Only sections whose check box is on get
		/// their detail values, and user names and passwords are stored as plain text. It always
		/// returns true, so Connect and the Save menu item cannot tell whether the write worked.
		/// </summary>
		private bool saveConfig()
		{
			ConfigManager cfgMgr = new ConfigManager();
			
			cfgMgr.SetConfigValue(Xpaths.Server, txtServerHostname.Text);
			cfgMgr.SetConfigValue(Xpaths.Port,txtServerPort.Text);
			// The cast yields null when nothing is selected, and null is not equal to
			// string.Empty, so only a truly empty value is replaced by serverTypeUnknown; a null
			// goes to the else branch.
			if(cmbServerType.SelectedValue as string == string.Empty)
			{
				cfgMgr.SetConfigValue(Xpaths.ServerType, "serverTypeUnknown");
			}
			else
			{
				cfgMgr.SetConfigValue(Xpaths.ServerType, cmbServerType.SelectedValue as string);
			}
			cfgMgr.SetConfigValue(Xpaths.IsAnonymous, chkAnonymous.Checked.ToString());
			if(!chkAnonymous.Checked)
			{
				cfgMgr.SetConfigValue(Xpaths.UserID, txtServerUserID.Text);
				cfgMgr.SetConfigValue(Xpaths.Password, txtServerPassword.Text);
			}
			cfgMgr.SetConfigValue(Xpaths.IsPortRangInclude, chckPortRangeIncluded.Checked.ToString());
			cfgMgr.SetConfigValue(Xpaths.FromPort, txtPortRangeFrom.Text);
			cfgMgr.SetConfigValue(Xpaths.ToPort, txtPortRangeTo.Text);
			
			cfgMgr.SetConfigValue(Xpaths.IsAntiIdle, chckAntiIdle.Checked.ToString());
			cfgMgr.SetConfigValue(Xpaths.IsBlocking, chckBlocking.Checked.ToString());
			cfgMgr.SetConfigValue(Xpaths.IsUsePasv , chckPasv.Checked.ToString());

			cfgMgr.SetConfigValue(Xpaths.IsUseProxy, chckUseProxy.Checked.ToString());
			if(chckUseProxy.Checked)
			{
				cfgMgr.SetConfigValue(Xpaths.ProxyServer, txtProxyServer.Text);
				// Proxy port and type are written only when the type value is not an empty string;
				// the host and the anonymous flag are written whenever the proxy is used.
				if(comboProxyType.SelectedValue as string != string.Empty)
				{
					cfgMgr.SetConfigValue(Xpaths.ProxyPort, txtProxyPort.Text);
					cfgMgr.SetConfigValue(Xpaths.ProxyType, comboProxyType.SelectedValue as string);
				}
				cfgMgr.SetConfigValue(Xpaths.IsProxyAnonymous, chckProxyAnonymous.Checked.ToString());
				if(!chckProxyAnonymous.Checked)
				{
					cfgMgr.SetConfigValue(Xpaths.ProxyUser, txtProxyUserID.Text);
					cfgMgr.SetConfigValue(Xpaths.ProxyPassword, txtProxyPassword.Text);
				}
			}
			// An empty security value is stored as connStandard, so a later load selects the
			// Standard entry.
			if(comboSecurityOptions.SelectedValue as string != string.Empty)
			{
				cfgMgr.SetConfigValue(Xpaths.SecureConnectionType, comboSecurityOptions.SelectedValue as string);
			}
			else
			{
				cfgMgr.SetConfigValue(Xpaths.SecureConnectionType, "connStandard");
			}
			// The three SSL/TLS types share one branch that writes the client certificate flag,
			// the certificate files and the CCC flag. SFTP writes the same three text boxes under
			// the SSH key paths, and Standard writes nothing more.
			switch(comboSecurityOptions.SelectedValue as string)
			{
				case "connStandard":
					break;
				case "connSSLImplicit":
				case "connSSLExplicit":
				case "connTLSExplicit":
					cfgMgr.SetConfigValue(Xpaths.IsUseSSLClientCert, chckUseSSLCert.Checked.ToString());
					if(chckUseSSLCert.Checked)
					{
						cfgMgr.SetConfigValue(Xpaths.SSLCert, txtSSLCert.Text);
						cfgMgr.SetConfigValue(Xpaths.SSLPrivateKey, txtSSLPrivateKey.Text);
						cfgMgr.SetConfigValue(Xpaths.SSLPrivateKeyPassword, txtSSLPrivateKeyPassword.Text);
					}
					cfgMgr.SetConfigValue(Xpaths.IsUseCCC, chckUseCCC.Checked.ToString());
					
					break;
				// In SFTP mode the certificate, private key and password boxes hold the SSH public
				// key, private key and passphrase, which is why the same controls feed different
				// keys.
				case "connSFTP":
					cfgMgr.SetConfigValue(Xpaths.IsUseSshPubkey, chckUseSSLCert.Checked.ToString());
					if(chckUseSSLCert.Checked)
					{
						cfgMgr.SetConfigValue(Xpaths.SshPubKey, txtSSLCert.Text);
						cfgMgr.SetConfigValue(Xpaths.SshPriKey, txtSSLPrivateKey.Text);
						cfgMgr.SetConfigValue(Xpaths.SshPriKeyPasswd, txtSSLPrivateKeyPassword.Text);
					}
					break;
					
			}
			
			
			cfgMgr.SetConfigValue(Xpaths.IsUseDUN, chckUseDialUp.Checked.ToString());
			if(chckUseDialUp.Checked)
			{
				cfgMgr.SetConfigValue(Xpaths.DunEntry, txtDialUpEntry.Text);
				cfgMgr.SetConfigValue(Xpaths.DunUser, txtDialUpUserID.Text);
				cfgMgr.SetConfigValue(Xpaths.DunPassword, txtDialUpPassword.Text);
				cfgMgr.SetConfigValue(Xpaths.IsUseAutoDial, chckAutoDial.Checked.ToString());
			}

			// The file name is fixed, so each save replaces the previous current configuration.
			cfgMgr.Save(ApplicationDir + "\\currentConfig.xml");			
			return true;
		}

		/// <summary>
		/// Reads an XML file through ConfigManager into the controls and returns false, touching
		/// nothing, if the file cannot be loaded. Flags stored as text go through bool.Parse, which
		/// throws on anything other than True or False in any letter case. It reads the same keys
		/// that saveConfig writes.
		/// </summary>
		private bool loadConfig(string configFile)
		{
			
			ConfigManager cfgMgr = new ConfigManager();

			// Stops before any control changes, so a failed load leaves the current form values in
			// place.
			if(!cfgMgr.LoadConfig(configFile)){ return false;}

			txtServerHostname.Text = cfgMgr.GetConfigValue(Xpaths.Server);
			txtServerPort.Text = cfgMgr.GetConfigValue(Xpaths.Port);

			cmbServerType.SelectedValue = cfgMgr.GetConfigValue(Xpaths.ServerType);
			string isAnonymous = cfgMgr.GetConfigValue(Xpaths.IsAnonymous);
			// A missing anonymous flag counts as true, so the user name and password are read only
			// when the file explicitly says False.
			chkAnonymous.Checked =isAnonymous.Equals("") || bool.Parse(isAnonymous);
			
			if(!chkAnonymous.Checked)
			{
				txtServerUserID.Text =  cfgMgr.GetConfigValue(Xpaths.UserID);
				txtServerPassword.Text =  cfgMgr.GetConfigValue(Xpaths.Password);
			}

			
			string isInclude = cfgMgr.GetConfigValue(Xpaths.IsPortRangInclude);
			chckPortRangeIncluded.Checked = isInclude.Equals("") || bool.Parse(isInclude);
			if(chckPortRangeIncluded.Checked)
			{
				txtPortRangeFrom.Text =  cfgMgr.GetConfigValue(Xpaths.FromPort);
				txtPortRangeTo.Text= cfgMgr.GetConfigValue(Xpaths.ToPort);
			}
			
			string isIdle = cfgMgr.GetConfigValue(Xpaths.IsAntiIdle);
			// Anti-idle and proxy use default to false when the value is empty, while anonymous,
			// port range, blocking and PASV default to true.
			chckAntiIdle.Checked =!isIdle.Equals("") && bool.Parse(isIdle);
			
			string isBlocking = cfgMgr.GetConfigValue(Xpaths.IsBlocking);
			chckBlocking.Checked = isBlocking.Equals("") || bool.Parse(isBlocking);

			string isPasv = cfgMgr.GetConfigValue(Xpaths.IsUsePasv);
			chckPasv.Checked = isPasv.Equals("") || bool.Parse(isPasv);
			
			string useProxy = cfgMgr.GetConfigValue(Xpaths.IsUseProxy);
			chckUseProxy.Checked = !useProxy.Equals("") && bool.Parse(useProxy);

			if(chckUseProxy.Checked)
			{
				
				txtProxyServer.Text = cfgMgr.GetConfigValue(Xpaths.ProxyServer);
				
				comboProxyType.SelectedValue = cfgMgr.GetConfigValue(Xpaths.ProxyType);
				txtProxyPort.Text = cfgMgr.GetConfigValue(Xpaths.ProxyPort);
				string isProxyAnomyous = cfgMgr.GetConfigValue(Xpaths.IsProxyAnonymous);
				chckProxyAnonymous.Checked = isProxyAnomyous.Equals("") || bool.Parse(isProxyAnomyous);
				if(!chckProxyAnonymous.Checked)
				{
					txtProxyUserID.Text = cfgMgr.GetConfigValue(Xpaths.ProxyUser);
					txtProxyPassword.Text = cfgMgr.GetConfigValue(Xpaths.ProxyPassword);
				}
			}
			comboSecurityOptions.SelectedValue = cfgMgr.GetConfigValue(Xpaths.SecureConnectionType);
			// The switch tests the display text chosen by the SelectedValue assignment above, so
			// the names must match the Display strings in fillComboBoxes. SSLImplicit reads no
			// extra values, and TLSExplicit reads only the CCC flag.
			switch(comboSecurityOptions.Text)
			{
				case "Standard":
				case "SSLImplicit":
					break;
				case "SSLExplicit":
					
					string isSslCert = cfgMgr.GetConfigValue(Xpaths.IsUseSSLClientCert);
					chckUseSSLCert.Checked = !isSslCert.Equals("") && bool.Parse(isSslCert);
					if(chckUseSSLCert.Checked)
					{
						txtSSLCert.Text = cfgMgr.GetConfigValue(Xpaths.SSLCert);
						txtSSLPrivateKey.Text = cfgMgr.GetConfigValue(Xpaths.SSLPrivateKey);
						txtSSLPrivateKeyPassword.Text = cfgMgr.GetConfigValue(Xpaths.SSLPrivateKeyPassword);
					}
					break;
				case "TLSExplicit":
					
					string isCCC = cfgMgr.GetConfigValue(Xpaths.IsUseCCC);
					chckUseCCC.Checked = !isCCC.Equals("") && bool.Parse(isCCC);
					break;
					
				case "SFTP":

					string isSshPub = cfgMgr.GetConfigValue(Xpaths.IsUseSshPubkey );
					chckUseSSLCert.Checked = !isSshPub.Equals("") && bool.Parse(isSshPub);
					if(chckUseSSLCert.Checked)
					{
						txtSSLCert.Text = cfgMgr.GetConfigValue(Xpaths.SshPubKey );
						txtSSLPrivateKey.Text = cfgMgr.GetConfigValue(Xpaths.SshPriKey );
						txtSSLPrivateKeyPassword.Text = cfgMgr.GetConfigValue(Xpaths.SshPriKeyPasswd );
					}
					break;
			}
				
		
			string isUseDial = cfgMgr.GetConfigValue(Xpaths.IsUseDUN);
			chckUseDialUp.Checked = !isUseDial.Equals("") && bool.Parse(isUseDial);
			if(chckUseDialUp.Checked)
			{
				txtDialUpEntry.Text = cfgMgr.GetConfigValue(Xpaths.DunEntry);
				txtDialUpUserID.Text = cfgMgr.GetConfigValue(Xpaths.DunUser);
				txtDialUpPassword.Text = cfgMgr.GetConfigValue(Xpaths.DunPassword);
				string isAutodial = cfgMgr.GetConfigValue(Xpaths.IsUseAutoDial);
				chckAutoDial.Checked = !isAutodial.Equals("") && bool.Parse(isAutodial);
			}
			return true;
		}
		
		/// <summary>
		/// Rebuilds the list of named configurations from Config.xml in ApplicationDir. Any
		/// exception, including a missing or unreadable file, is caught, which leaves the combo
		/// empty but still editable so a new name can be typed.
		/// </summary>
		private void FillConfigsCombo()
		{
			try{
				// The data source has to be removed before Items.Clear, because WinForms does not
				// allow the item collection to change while a data source is bound.
				cmbConfigList.DataSource = null;
				cmbConfigList.Items.Clear();

				FTPConfig config = new FTPConfig();
				if(config.Load(ApplicationDir + "\\Config.xml"))
				{
					
					ConfigsArray = config.GetTestCases();
					// When binding selects an entry, SelectedIndexChanged fires and
					// cmbConfigList_SelectedIndexChanged loads that configuration into the form.
					cmbConfigList.DataSource = ConfigsArray.ToArray(typeof(ComboItems));
					
					
					cmbConfigList.DisplayMember ="Display";
					cmbConfigList.ValueMember =  "Value";

				}
			}
			catch{}
			
			
		}
		/// <summary>
		/// Writes every setting into the configuration already selected in the passed FTPConfig and
		/// then saves the whole document to Config.xml in ApplicationDir. The caller must select or
		/// create the target entry first, as btnSaveConfig_Click does.
		/// </summary>
		private void SaveConfigurations(FTPConfig config)
		{
			
			// Save Server configurations
			config.SetProperty("Server", txtServerHostname.Text, "");
			// Port is the only property saved with the "int" type marker; every other property
			// passes an empty type.
			config.SetProperty("Port", txtServerPort.Text, "int");
			
			if(cmbServerType.SelectedValue as string == string.Empty)
				config.SetProperty("ServerType", "serverTypeUnknown", "");
			else
				config.SetProperty("ServerType", cmbServerType.SelectedValue as string, "");
			
			config.SetProperty("IsAnonymous", chkAnonymous.Checked.ToString(), "");
			if(!chkAnonymous.Checked)
			{
				config.SetProperty("UserID", txtServerUserID.Text, "");
				config.SetProperty("Password", txtServerPassword.Text, "");
			}
			config.SetProperty("UseSSL", chkSSL.Checked.ToString(), "");
			
			// Save Secure COnnection Type
			if(comboSecurityOptions.SelectedValue as string != string.Empty)
				config.SetProperty("SecureConnectionType", comboSecurityOptions.SelectedValue as string, "");
			else
				config.SetProperty("SecureConnectionType", "connStandard", "");
			
			// Unlike saveConfig, SSLImplicit stores nothing extra here, SSLExplicit stores only
			// certificate data, and TLSExplicit stores only the CCC flag. SFTP keys are saved
			// under the shared IsUseSSLClientCert flag.
			switch(comboSecurityOptions.SelectedValue as string)
			{
				case "connStandard":
				case "connSSLImplicit":
					break;
				case "connSSLExplicit":
					
					config.SetProperty("IsUseSSLClientCert", chckUseSSLCert.Checked.ToString(), "");
					if(chckUseSSLCert.Checked)
					{
						config.SetProperty("SSLCert", txtSSLCert.Text, "");
						config.SetProperty("SSLPrivateKey", txtSSLPrivateKey.Text, "");
						config.SetProperty("SSLPrivateKeyPassword", txtSSLPrivateKeyPassword.Text, "");
					}
					break;
				case "connTLSExplicit":
					config.SetProperty("IsUseCCC", chckUseCCC.Checked.ToString(), "");
					break;
				case "connSFTP":
					config.SetProperty("IsUseSSLClientCert", chckUseSSLCert.Checked.ToString(), "");
					if(chckUseSSLCert.Checked)
					{
						config.SetProperty("SshPublicKey", txtSSLCert.Text, "");
						config.SetProperty("SshPrivateKey", txtSSLPrivateKey.Text, "");
						config.SetProperty("SshPrivateKeyPassword", txtSSLPrivateKeyPassword.Text, "");
					}
					break;
					
			}
			// Save advanced settings
			config.SetProperty("UseAdvancedSettings", chckAdvancedSetting.Checked.ToString(), "");
			// Advanced values are saved even when the advanced check box is off;
			// LoadConfigurations reads the bind IP, OTP and retry values back only when that flag
			// is True.
			config.SetProperty("BindLocalPort2IP", txtBindIP.Text , "");
			config.SetProperty("OTP", cmbOTP.SelectedValue as string, "");
			config.SetProperty("LoginRetry", textBox1.Text , "");
			config.SetProperty("LoginRetryDelay", textBox2.Text, "");
			config.SetProperty("IsPortRangInclude", chckPortRangeIncluded.Checked.ToString(), "");
			config.SetProperty("FromPort", txtPortRangeFrom.Text, "");
			config.SetProperty("ToPort", txtPortRangeTo.Text, "");
			config.SetProperty("IsAntiIdle", chckAntiIdle.Checked.ToString(), "");
			config.SetProperty("IsUsePasv", chckPasv.Checked.ToString(), "");
			config.SetProperty("IsBlocking", chckBlocking.Checked.ToString(), "");
			
			// Save proxy
			config.SetProperty("IsUseProxy", chckUseProxy.Checked.ToString(), "");
			if(chckUseProxy.Checked)
			{
				config.SetProperty("ProxyServer", txtProxyServer.Text, "");
				if(comboProxyType.SelectedValue as string != string.Empty)
				{
					config.SetProperty("ProxyPort", txtProxyPort.Text, "");
					config.SetProperty("ProxyType", comboProxyType.SelectedValue as string, "");
				}
				config.SetProperty("IsProxyAnonymous", chckProxyAnonymous.Checked.ToString(), "");
				if(!chckProxyAnonymous.Checked)
				{
					config.SetProperty("ProxyUser", txtProxyUserID.Text, "");
					config.SetProperty("ProxyPassword", txtProxyPassword.Text, "");
				}
					
			}
			
			config.SetProperty("IsUseDUN", chckUseDialUp.Checked.ToString(), "");
			if(chckUseDialUp.Checked)
			{
				// Enables the dial-up group as a side effect of saving when dial-up is on.
				groupBox6.Enabled = true;
				config.SetProperty("DunEntry", txtDialUpEntry.Text, "");
				config.SetProperty("DunUser", txtDialUpUserID.Text, "");
				config.SetProperty("DunPassword", txtDialUpPassword.Text, "");
				config.SetProperty("IsUseAutoDial", chckAutoDial.Checked.ToString(), "");
			}
			// A blank local directory is not written, so loading later returns whatever
			// GetPropertyValue gives for a missing key.
			if(txtLocalDir.Text.Trim() != string.Empty)
				config.SetProperty("LocalDir", txtLocalDir.Text , "");
			config.SetProperty("TimeZoneDiff", cmbTimeZoneDiff.Text, "");
			
			config.SetProperty("UploadBufferSize", txtUploadBufferSize.Text, "");
			config.SetProperty("DownloadBufferSize", txtDownloadBufferSize.Text, "");
			config.SetProperty("UploadSpdLimit", txtUplSpdLmt.Text, "");
			config.SetProperty("DownloadSpdLimit", txtDlSpdLmt.Text, "");
			config.SetProperty("FileNameCaseDl", (cmbFilenameCaseDl.SelectedValue as string), "");
			config.SetProperty("FileNameCaseUl", (cmbFilenameCaseUl.SelectedValue as string), "");
			config.SetProperty("LogFilePath", txtLogfile.Text, "");
			
			//Save the configuration settings to File System
			config.SaveConfig(ApplicationDir + "\\Config.xml");
			
		}
		/// <summary>
		/// Fills the controls from the selected configuration.
		/// </summary>
		/// <param name="config"></param>
		private void LoadConfigurations(FTPConfig config)
		{
			
			// Empties the text boxes and rebinds the combos first, so values not present in the
			// chosen entry do not carry over from the previous one.
			ClearControls();
			// Load Server
			txtServerHostname.Text = config.GetPropertyValue("Server", "value");
			txtServerPort.Text = config.GetPropertyValue("Port", "value");
			
			cmbServerType.SelectedValue = config.GetPropertyValue("ServerType", "value");;
			
			string isAnonymous = config.GetPropertyValue("IsAnonymous", "value");
			// An empty anonymous flag counts as anonymous, so credentials are read only when the
			// stored value is False.
			chkAnonymous.Checked = isAnonymous.Equals("") || bool.Parse(isAnonymous);
			if(!chkAnonymous.Checked)
			{
				txtServerUserID.Text = config.GetPropertyValue("UserID", "value");
				txtServerPassword.Text = config.GetPropertyValue("Password", "value");
			}
			
			string isSecure = config.GetPropertyValue("UseSSL", "value");
			chkSSL.Checked = !isSecure.Equals("") && bool.Parse(isSecure);;
			if(chkSSL.Checked)
			{
				chkSSL.Checked = true;
				comboSecurityOptions.Enabled = true;
					
			}
			// Setting SelectedValue raises comboSecurityOptions_SelectedIndexChanged, which
			// relabels and enables the certificate groups; the switch below runs afterwards, so
			// its Enabled values win. For TLSExplicit the handler enables both groups and the
			// switch then disables the certificate group.
			comboSecurityOptions.SelectedValue = config.GetPropertyValue("SecureConnectionType", "value");
			// Branches on display text, so with SelectedValue "connTLSExplicit" the Text is
			// "TLSExplicit" and the CCC flag is loaded.
			switch(comboSecurityOptions.Text)
			{
				case "Standard":
					groupBox8.Enabled = groupBox9.Enabled = false;
					
					break;
				case "SSLImplicit":
					groupBox8.Enabled = groupBox9.Enabled = false;
					break;
				case "SSLExplicit":
					groupBox8.Enabled = true;
					groupBox9.Enabled = false;
					

					string isSslCert = config.GetPropertyValue("IsUseSSLClientCert", "value");
					chckUseSSLCert.Checked = !isSslCert.Equals("") && bool.Parse(isSslCert);
					if(chckUseSSLCert.Checked)
					{
						txtSSLCert.Text = config.GetPropertyValue("SSLCert", "value");
						txtSSLPrivateKey.Text = config.GetPropertyValue("SSLPrivateKey", "value");
						txtSSLPrivateKeyPassword.Text =  config.GetPropertyValue("SSLPrivateKeyPassword", "value");
					}
					break;
				case "TLSExplicit":
					groupBox8.Enabled = false;
					groupBox9.Enabled = true;
					string isCCC= config.GetPropertyValue("IsUseCCC", "value");
					chckUseCCC.Checked = !isCCC.Equals("") && bool.Parse(isCCC);
					break;
					
				case "SFTP":
					groupBox8.Enabled = true;
					groupBox9.Enabled = false;
					
					string isSshPub = config.GetPropertyValue("IsUseSSLClientCert", "value");
					chckUseSSLCert.Checked = !isSshPub.Equals("") && bool.Parse(isSshPub);
					if(chckUseSSLCert.Checked)
					{
						txtSSLCert.Text = config.GetPropertyValue("SshPublicKey", "value" );
						txtSSLPrivateKey.Text = config.GetPropertyValue("SshPrivateKey", "value" );
						txtSSLPrivateKeyPassword.Text=config.GetPropertyValue("SshPrivateKeyPassword", "value" );
					}
					break;
					
			}
			
			string isAdvanced = config.GetPropertyValue("UseAdvancedSettings", "value");
			chckAdvancedSetting.Checked = !isAdvanced.Equals("") && bool.Parse(isAdvanced);
			
			txtPortRangeFrom.Text = config.GetPropertyValue("FromPort", "value");
			txtPortRangeTo.Text = config.GetPropertyValue("ToPort", "value");
			string isBlocking = config.GetPropertyValue("IsBlocking", "value");
			chckBlocking.Checked = isBlocking.Equals("") || bool.Parse(isBlocking);

			string isInclude = config.GetPropertyValue("IsPortRangInclude", "value");
			chckPortRangeIncluded.Checked = isInclude.Equals("") || bool.Parse(isInclude);
			string isIdle = config.GetPropertyValue("IsAntiIdle", "value");
			chckAntiIdle.Checked = !isIdle.Equals("") && bool.Parse(isIdle);
			string isPasv = config.GetPropertyValue("IsUsePasv", "value");
			chckPasv.Checked = isPasv.Equals("") || bool.Parse(isPasv);
			// The port, blocking, anti-idle and PASV values above load whatever the flag says;
			// only the bind IP, OTP and retry values depend on the advanced flag.
			if(chckAdvancedSetting.Checked)
			{
				groupBox1.Enabled = groupBox2.Enabled = 
					groupBox3.Enabled = chckAdvancedSetting.Checked;
				txtBindIP.Text  = config.GetPropertyValue("BindLocalPort2IP", "value" );
				cmbOTP.SelectedValue = config.GetPropertyValue("OTP", "value" );
				textBox1.Text  = config.GetPropertyValue("LoginRetry", "value" );
				textBox2.Text  = config.GetPropertyValue("LoginRetryDelay", "value" );
			}
			string isUseProxy = config.GetPropertyValue("IsUseProxy", "value");
			chckUseProxy.Checked =!isUseProxy.Equals("") && bool.Parse(isUseProxy);
			if(chckUseProxy.Checked)
			{
				groupBox4.Enabled = groupBox5.Enabled =  true;
				
				txtProxyServer.Text = config.GetPropertyValue("ProxyServer", "value" );
				
				comboProxyType.SelectedValue = config.GetPropertyValue("ProxyType", "value" );
				txtProxyPort.Text = config.GetPropertyValue("ProxyPort", "value" );
				string isPAnonymous = config.GetPropertyValue("IsProxyAnonymous", "value" );
				// Here an empty proxy-anonymous value counts as false, the opposite of loadConfig,
				// so an entry without the flag loads the proxy user and password.
				chckProxyAnonymous.Checked = !isPAnonymous.Equals("") && bool.Parse(isPAnonymous);
				if(!chckProxyAnonymous.Checked)
				{
					txtProxyUserID.Text = config.GetPropertyValue("ProxyUser", "value" );
					txtProxyPassword.Text = config.GetPropertyValue("ProxyPassword", "value" );
				}
			}
			else
			{
				groupBox4.Enabled = groupBox5.Enabled = false;
			}
			string isDunCon = config.GetPropertyValue("IsUseDUN", "value");
			chckUseDialUp.Checked =  !isDunCon.Equals("") && bool.Parse(isDunCon);
			if(chckUseDialUp.Checked)
			{
				groupBox6.Enabled = true;
				txtDialUpEntry.Text = config.GetPropertyValue("DunEntry", "value" );
				txtDialUpUserID.Text = config.GetPropertyValue("DunUser", "value" );
				txtDialUpPassword.Text = config.GetPropertyValue("DunPassword", "value" );
				string isAutoCon = config.GetPropertyValue("IsUseAutoDial", "value" );
				chckAutoDial.Checked = !isAutoCon.Equals("") && bool.Parse(isAutoCon);
			}
			else
				groupBox6.Enabled = false;
			// The time zone list is a drop-down list, so the stored text selects an entry only
			// when it matches one of the fixed strings from "+24" to "-24".
			cmbTimeZoneDiff.Text = config.GetPropertyValue("TimeZoneDiff", "value" );
			txtLogfile.Text  =config.GetPropertyValue("LogFilePath", "value" );
			txtUploadBufferSize.Text = config.GetPropertyValue("UploadBufferSize", "value" );
			txtDownloadBufferSize.Text = config.GetPropertyValue("DownloadBufferSize", "value" );
			txtUplSpdLmt.Text = config.GetPropertyValue("UploadSpdLimit", "value" );
			txtDlSpdLmt.Text = config.GetPropertyValue("DownloadSpdLimit", "value" );
			cmbFilenameCaseDl.SelectedValue = config.GetPropertyValue("FileNameCaseDl", "value" );
			cmbFilenameCaseUl.SelectedValue = config.GetPropertyValue("FileNameCaseUl", "value" );
			txtLocalDir.Text = config.GetPropertyValue("LocalDir", "value" );
			
		}

		/// <summary>
		/// Clears text boxes only; check boxes keep their state. Rebinding the combos at the end
		/// puts each one back on its first entry.
		/// </summary>
		private void ClearControls()
		{
			txtBindIP.Text = string.Empty;
			txtDialUpEntry.Text = string.Empty ;
			txtDialUpPassword.Text = string.Empty;
			txtDialUpUserID.Text = string.Empty;
			txtDownloadBufferSize.Text = string.Empty;
			txtLocalDir.Text = string.Empty;
			txtLogfile.Text = string.Empty;
			txtPortRangeFrom.Text = string.Empty;
			txtPortRangeTo.Text = string.Empty;
			txtProxyPassword.Text = string.Empty ;
			txtProxyPort.Text = string.Empty;
			txtProxyServer.Text = string.Empty;
			txtProxyUserID.Text = string.Empty ;
			txtServerHostname.Text = string.Empty;
			txtServerPassword.Text = string.Empty;
			txtServerPort.Text = string.Empty;
			txtServerUserID.Text = string.Empty;
			txtSSLCert.Text = string.Empty;
			txtSSLPrivateKey.Text = string.Empty;
			txtSSLPrivateKeyPassword.Text = string.Empty;
			txtUploadBufferSize.Text = string.Empty;
			fillComboBoxes();
		}
		/// <summary>
		/// Binds each fixed choice list as ComboItems with Display and Value members. ConfigureFtp
		/// maps server, proxy and security types by display text and OTP and file name case by
		/// value, so both strings must stay in step with those switches.
		/// </summary>
		public void fillComboBoxes()
		{

			
			ArrayList arrlist = new ArrayList();
			arrlist.Add(new ComboItems("Auto Detected", "serverTypeUnknown"));
			arrlist.Add(new ComboItems("Unix", "serverTypeUnix"));
			arrlist.Add(new ComboItems("VMS", "serverTypeVMS"));
			arrlist.Add(new ComboItems("Netware", "serverTypeNetware"));
			arrlist.Add(new ComboItems("NT", "serverTypeNT"));
			arrlist.Add(new ComboItems("MacOS", "serverTypeMacOS"));
			arrlist.Add(new ComboItems("MVS", "serverTypeMVS"));
			arrlist.Add(new ComboItems("AS400", "serverTypeAS400"));
			arrlist.Add(new ComboItems("OS2", "serverTypeOS2"));
			arrlist.Add(new ComboItems("Tandem", "serverTypeTandem"));
			arrlist.Add(new ComboItems("VOS", "serverTypeVOS"));
			arrlist.Add(new ComboItems("AIX", "serverTypeAIX"));
			
			// DataSource is assigned before ValueMember, so during binding SelectedValue can
			// briefly be the ComboItems object rather than a string;
			// comboSecurityOptions_SelectedIndexChanged checks for this.
			cmbServerType.DataSource = arrlist;
			
			cmbServerType.DisplayMember = "Display";
			cmbServerType.ValueMember = "Value";

			ArrayList arrlist1 = new ArrayList();
			arrlist1.Add(new ComboItems("None", "proxyNone"));
			arrlist1.Add(new ComboItems("HTTP", "proxyHTTP"));
			arrlist1.Add(new ComboItems("SOCKS5", "proxySOCKS5"));
			arrlist1.Add(new ComboItems("SOCKS4A", "proxySOCKS4A"));
			arrlist1.Add(new ComboItems("SOCKS4", "proxySOCKS4"));
			arrlist1.Add(new ComboItems("SiteUser", "proxySiteUser"));
			arrlist1.Add(new ComboItems("OPEN", "proxyOPEN"));
			arrlist1.Add(new ComboItems("Transparent", "proxyTransparent"));
			arrlist1.Add(new ComboItems("USERremoteID_remotehost_port", "proxyUSERremoteID_remotehost_port"));
			arrlist1.Add(new ComboItems("USERremoteID_remotehost32port", "proxyUSERremoteID_remotehost32port"));
			arrlist1.Add(new ComboItems("USERfireID_remotehost", "proxyUSERfireID_remotehost"));
			arrlist1.Add(new ComboItems("USERremoteID_remotehost32fireID", "proxyUSERremoteID_remotehost32fireID"));    
			arrlist1.Add(new ComboItems("USERremoteID_fireID_remotehost", "proxyUSERremoteID_fireID_remotehost"));
			arrlist1.Add(new ComboItems("Checkpoint", "proxyCheckpoint"));
			
			comboProxyType.DataSource = arrlist1;
			comboProxyType.DisplayMember = "Display";
			comboProxyType.ValueMember = "Value";

			ArrayList arrlist2 = new ArrayList();
			arrlist2.Add(new ComboItems("Standard", "connStandard"));
			arrlist2.Add(new ComboItems("SSLImplicit", "connSSLImplicit"));
			arrlist2.Add(new ComboItems("SSLExplicit", "connSSLExplicit"));
			arrlist2.Add(new ComboItems("TLSExplicit", "connTLSExplicit")); 
			arrlist2.Add(new ComboItems("SFTP", "connSFTP")); 
			
			comboSecurityOptions.DataSource = arrlist2;
			comboSecurityOptions.DisplayMember = "Display";
			comboSecurityOptions.ValueMember = "Value";

			ArrayList arrlist3 = new ArrayList();
			arrlist3.Add(new ComboItems("None", "otpNone"));
			arrlist3.Add(new ComboItems("MD4", "otpMD4"));
			arrlist3.Add(new ComboItems("MD5", "otpMD5"));
			cmbOTP.DataSource = arrlist3;
			cmbOTP.DisplayMember = "Display";
			cmbOTP.ValueMember = "Value";

			
			
			ArrayList arrlist4 = new ArrayList();
			arrlist4.Add(new ComboItems("Preserve", "casePreserve"));
			arrlist4.Add(new ComboItems("ForceLower", "caseForceLower"));
			arrlist4.Add(new ComboItems("ForceUpper", "caseForceUpper"));
			arrlist4.Add(new ComboItems("FirstCharUpper", "caseFirstCharUpper"));
			cmbFilenameCaseUl.DataSource = arrlist4;
			cmbFilenameCaseUl.DisplayMember = "Display";
			cmbFilenameCaseUl.ValueMember = "Value";

			// Separate copy so the download combo keeps its own position; if both combos were
			// bound to the same list they would share one currency manager and always show the
			// same choice.
			ArrayList arrlist5 = new ArrayList(arrlist4);
			cmbFilenameCaseDl.DataSource = arrlist5;
			cmbFilenameCaseDl.DisplayMember = "Display";
			cmbFilenameCaseDl.ValueMember = "Value";

		}

		/// <summary>
		/// Copies the form settings onto the given FTP object and returns that same object. Each
		/// number parse sits in its own try block, so bad text leaves that property as it was. Any
		/// other exception returns null, and some properties may already be set at that point.
		/// Advanced, proxy, security and dial-up values are applied only when their check box is
		/// on.
		/// </summary>
		public TBSDKLib.tbFTPClass ConfigureFtp(TBSDKLib.tbFTPClass obj)
		{
			try{
				obj.Hostname = txtServerHostname.Text.Trim();
				
				// A port such as "abc" or "70000" fails int.Parse or overflows only where the text
				// is not an int; the exception is swallowed and the object keeps its previous
				// port.
				try
				{
					obj.Port = int.Parse(txtServerPort.Text.Trim());
				}
				catch{}
				// Matches on display text, so a name missing from the cases, or an empty
				// selection, falls to serverTypeUnknown.
				string serverType =cmbServerType.Text.Trim();
				
				switch(serverType)
				{
					case "Auto Detected":
						obj.FTPServerType = TBSDKLib.enumFTPServerType.serverTypeUnknown;
						break;
					case "Unix":
						obj.FTPServerType = TBSDKLib.enumFTPServerType.serverTypeUnix;
						break;
					case "VMS":
						obj.FTPServerType = TBSDKLib.enumFTPServerType.serverTypeVMS;
						break;
					case "Netware":
						obj.FTPServerType = TBSDKLib.enumFTPServerType.serverTypeNetware;
						break;
					case "NT":
						obj.FTPServerType = TBSDKLib.enumFTPServerType.serverTypeNT;
						break;
					case "MacOS":
						obj.FTPServerType = TBSDKLib.enumFTPServerType.serverTypeMacOS;
						break;
					case "MVS":
						obj.FTPServerType = TBSDKLib.enumFTPServerType.serverTypeMVS;
						break;
					case "AS400":
						obj.FTPServerType = TBSDKLib.enumFTPServerType.serverTypeAS400;
						break;
					case "OS2":
						obj.FTPServerType = TBSDKLib.enumFTPServerType.serverTypeOS2;
						break;
					case "Tandem":
						obj.FTPServerType = TBSDKLib.enumFTPServerType.serverTypeTandem;
						break;
					case "VOS":
						obj.FTPServerType = TBSDKLib.enumFTPServerType.serverTypeVOS;
						break;
					case "AIX":
						obj.FTPServerType = TBSDKLib.enumFTPServerType.serverTypeAIX;
						break;
					default:
						obj.FTPServerType = TBSDKLib.enumFTPServerType.serverTypeUnknown;
						break;
				}
			
				if(!chkAnonymous.Checked)
				{
					obj.User = txtServerUserID.Text;
					obj.Password = txtServerPassword.Text;
				}
				else
				{
					// Anonymous login always sends the literal user "anonymous" with an empty
					// password, whatever the user and password boxes hold.
					obj.User = "anonymous";
					obj.Password = "";
				}
				// Every setting in this block is skipped when advanced settings are off, so the
				// object keeps its defaults for blocking, PASV, anti-idle and port range.
				if(chckAdvancedSetting.Checked)
				{
					obj.IsPortRangeInclude = chckPortRangeIncluded.Checked;
					
					if(chckPortRangeIncluded.Checked)
					{
						try
						{
							obj.PortRangeFrom = int.Parse(txtPortRangeFrom.Text);
							obj.PortRangeTo = int.Parse(txtPortRangeTo.Text);
						}
						catch{}
					
					}
					obj.IsAntiIdle = chckAntiIdle.Checked;
					obj.IsBlocking = chckBlocking.Checked;
					obj.IsUsePasv = chckPasv.Checked;
					// A null selection skips the OTP assignment, and so does a value matching none
					// of the three cases.
					if(cmbOTP.SelectedValue != null)
					{
						switch(cmbOTP.SelectedValue as string)
						{
							case "otpNone":
								obj.OTP = TBSDKLib.enumOTP.otpNone;
								break;
							case "otpMD4":
								obj.OTP = TBSDKLib.enumOTP.otpMD4;
								break;
							case "otpMD5":
								obj.OTP = TBSDKLib.enumOTP.otpMD5;
								break;
						}
					}
					if(textBox1.Text.Trim() != string.Empty)
					{
						try
						{
							obj.LoginRetryCount = int.Parse(textBox1.Text.Trim());
						}
						catch{}
					}
					if(textBox2.Text.Trim() != string.Empty)
					{
						try
						{
							obj.LoginRetryDelay = int.Parse(textBox2.Text.Trim());
						}
						catch{}
					}
					if(txtBindIP.Text.Trim() != string.Empty)
					{
						obj.BindLocalPort2IP = txtBindIP.Text.Trim();
					}
				}

				if(chckUseProxy.Checked)
				{
					// Maps by display text; an unknown text falls back to proxyNone. Blank host or
					// port text leaves the object's existing proxy values.
					switch(comboProxyType.Text )
					{
						case "None":
							obj.ProxyType = TBSDKLib.enumProxyType.proxyNone;
							break;
						case "HTTP":
							obj.ProxyType = TBSDKLib.enumProxyType.proxyHTTP;
							break;
						case "SOCKS5":
							obj.ProxyType = TBSDKLib.enumProxyType.proxySOCKS5;
							break;
						case "SOCKS4A":
							obj.ProxyType = TBSDKLib.enumProxyType.proxySOCKS4A;
							break;
						case "SOCKS4":
							obj.ProxyType = TBSDKLib.enumProxyType.proxySOCKS4;
							break;
						case "SiteUser":
							obj.ProxyType = TBSDKLib.enumProxyType.proxySiteUser;
							break;
						case "OPEN":
							obj.ProxyType = TBSDKLib.enumProxyType.proxyOPEN;
							break;
						case "Transparent":
							obj.ProxyType = TBSDKLib.enumProxyType.proxyTransparent;
							break;
						case "USERremoteID_remotehost_port":
							obj.ProxyType = TBSDKLib.enumProxyType.proxyUSERremoteID_remotehost_port;
							break;
						case "USERremoteID_remotehost32port":
							obj.ProxyType = TBSDKLib.enumProxyType.proxyUSERremoteID_remotehost32port;
							break;
						case "USERfireID_remotehost":
							obj.ProxyType = TBSDKLib.enumProxyType.proxyUSERfireID_remotehost;
							break;
						case "USERremoteID_remotehost32fireID":
							obj.ProxyType = TBSDKLib.enumProxyType.proxyUSERremoteID_remotehost32fireID;
							break;
						case "USERremoteID_fireID_remotehost":
							obj.ProxyType = TBSDKLib.enumProxyType.proxyUSERremoteID_fireID_remotehost;
							break;
						case "Checkpoint":
							obj.ProxyType = TBSDKLib.enumProxyType.proxyCheckpoint;
							break;
						default:
							obj.ProxyType = TBSDKLib.enumProxyType.proxyNone;
							break;
					}
					if(txtProxyServer.Text.Trim() != string.Empty)
					{
						obj.ProxyHostname = txtProxyServer.Text;
					}
					try{
						if(txtProxyPort.Text.Trim() != string.Empty)
						{
							obj.ProxyPort = int.Parse(txtProxyPort.Text.Trim());
						}
					}
					catch{}
					if(!chckProxyAnonymous.Checked)
					{
						obj.ProxyUser = txtProxyUserID.Text.Trim();
						obj.ProxyPassword = txtProxyPassword.Text.Trim();
					}
				}

				if(txtLogfile.Text.Trim() != string.Empty)
				{
					obj.LogFilePath = txtLogfile.Text.Trim();
				}

				// The security type is applied only when "Use secure connection" is checked, even
				// if the combo shows another choice. Client certificate or SSH key files are
				// passed only when the certificate box is checked.
				if(chkSSL.Checked)
				{
					switch(comboSecurityOptions.Text)
					{
						case "Standard":
							obj.SecureConnType = TBSDKLib.enumSecureConnType.connStandard;
							break;
						case "SSLImplicit":
							obj.SecureConnType = TBSDKLib.enumSecureConnType.connSSLImplicit;
							break;
						case "SSLExplicit":
							obj.SecureConnType = TBSDKLib.enumSecureConnType.connSSLExplicit;
							if(chckUseSSLCert.Checked)
							{
								obj.IsUseSSLClientCert = true;
								obj.SSLCert = txtSSLCert.Text;
								obj.SSLPrivateKey = txtSSLPrivateKey.Text;
								obj.SSLPrivateKeyPassword = txtSSLPrivateKeyPassword.Text;
							}
							break;
						case "TLSExplicit":
							obj.SecureConnType = TBSDKLib.enumSecureConnType.connTLSExplicit;
							obj.IsUseCCC = chckUseCCC.Checked;
							break;
						case "SFTP":
							obj.SecureConnType = TBSDKLib.enumSecureConnType.connSFTP;
							if(chckUseSSLCert.Checked)
							{
								obj.IsUseSSLClientCert = true;
								obj.SshPublicKey = txtSSLCert.Text;
								obj.SshPrivateKey = txtSSLPrivateKey.Text;
								obj.SshPrivateKeyPassword = txtSSLPrivateKeyPassword.Text;
							}
							break;
						default:
							obj.SecureConnType = TBSDKLib.enumSecureConnType.connStandard;
							break;
					}
				}
				
				if(chckUseDialUp.Checked)
				{
					obj.DunEntry = txtDialUpEntry.Text.Trim();
					obj.DunUser = txtDialUpUserID.Text.Trim();
					obj.DunPassword = txtDialUpPassword.Text.Trim();
					obj.IsUseAutoDial = chckAutoDial.Checked;

				}
				try{
					if(cmbTimeZoneDiff.Text.Trim() != string.Empty)
					{
						// short.Parse accepts the leading sign in the list strings, so "+05"
						// becomes 5, "-12" becomes -12 and "0" becomes 0.
						obj.TimezoneDiff = short.Parse(cmbTimeZoneDiff.Text);
					}
				}
				catch{}

				try{
					if(txtUploadBufferSize.Text.Trim() != string.Empty)
					{
						obj.SndBuffer = int.Parse(txtUploadBufferSize.Text);
					}
				}
				catch{}
				try{
					if(txtDownloadBufferSize.Text.Trim() != string.Empty)
					{
						obj.RecvBuffer = int.Parse(txtDownloadBufferSize.Text);
					}
				}
				catch{}

				// The upload choice sets both the upload and the download case; the download
				// choice handled below runs later and sets the download case again, so the
				// download combo decides the final download value.
				if(cmbFilenameCaseUl.SelectedValue as string != string.Empty)
				{
					switch(cmbFilenameCaseUl.SelectedValue as string)
					{
						case "casePreserve":
							obj.FilenameCaseDownload = TBSDKLib.enumFilenameCase.casePreserve;
							obj.FilenameCaseUpload = TBSDKLib.enumFilenameCase.casePreserve;
							break;
						case "caseForceLower":
							obj.FilenameCaseDownload = TBSDKLib.enumFilenameCase.caseForceLower;
							obj.FilenameCaseUpload = TBSDKLib.enumFilenameCase.caseForceLower;
							break;
						case "caseForceUpper":
							obj.FilenameCaseDownload = TBSDKLib.enumFilenameCase.caseForceUpper;
							obj.FilenameCaseUpload = TBSDKLib.enumFilenameCase.caseForceUpper;
							break;
						case "caseFirstCharUpper":
							obj.FilenameCaseDownload = TBSDKLib.enumFilenameCase.caseFirstCharUpper;
							obj.FilenameCaseUpload = TBSDKLib.enumFilenameCase.caseFirstCharUpper;
							break;
						
					}
				}
				// With a null selection the cast yields null, which differs from string.Empty, so
				// the switch runs and, matching no case, changes nothing.
				if(cmbFilenameCaseDl.SelectedValue as string != string.Empty)
				{
					switch(cmbFilenameCaseDl.SelectedValue as string)
					{
						case "casePreserve":
							obj.FilenameCaseDownload = TBSDKLib.enumFilenameCase.casePreserve;
							obj.FilenameCaseDownload = TBSDKLib.enumFilenameCase.casePreserve;
							break;
						case "caseForceLower":
							obj.FilenameCaseDownload = TBSDKLib.enumFilenameCase.caseForceLower;
							obj.FilenameCaseDownload = TBSDKLib.enumFilenameCase.caseForceLower;
							break;
						case "caseForceUpper":
							obj.FilenameCaseDownload = TBSDKLib.enumFilenameCase.caseForceUpper;
							obj.FilenameCaseDownload = TBSDKLib.enumFilenameCase.caseForceUpper;
							break;
						case "caseFirstCharUpper":
							obj.FilenameCaseDownload = TBSDKLib.enumFilenameCase.caseFirstCharUpper;
							obj.FilenameCaseDownload = TBSDKLib.enumFilenameCase.caseFirstCharUpper;
							break;
					}
				}
				// The local directory is applied only if it exists on disk at this moment;
				// otherwise the object keeps its current local directory.
				if((txtLocalDir.Text.Trim() != string.Empty) && System.IO.Directory.Exists(txtLocalDir.Text.Trim()))
				{
					obj.CurrentLocalDir = txtLocalDir.Text;
				}
				return obj;
			}
			catch{return null;}
		}//end of configureFTP 
		public event OnDisconnect onDis;
		public event OnDisconnect onCan;
		public event SimpleNoArgMethodDelegate OnConnectButtonClick;
		/// <summary>
		/// Relays the MDI child window's disconnect notification to whoever subscribed to onDis;
		/// nothing happens when there are no subscribers.
		/// </summary>
		public void onDC()
		{
			if(onDis != null)
				onDis();
		}
		/// <summary>
		/// Program entry point; it runs MainForm, not this dialog, as the main window.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// With a ThreadException handler attached, exceptions on the UI thread go to that
			// handler instead of the default error dialog, and the handler here has an empty body.
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			Application.Run(new MainForm());
		}
		private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
		}
		private static void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
		{
		}

		private void cmbServerType_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Closes the form and then marks the result as Cancel; this button is hidden by the
		/// designer settings.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			Close();
			DialogResult = DialogResult.Cancel;
		}

		private void rbCustom_CheckedChanged(object sender, System.EventArgs e)
		{
			
			
		}

		/// <summary>
		/// ApplicationDir must be set before FillConfigsCombo, which builds the Config.xml path
		/// from it. The fixed lists are bound before the configuration list so that a configuration
		/// loaded on selection can pick values in them.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			ApplicationDir = System.Environment.CurrentDirectory;
			enableCustomConfig(false);
			ConfigsArray = new ArrayList();
			fillComboBoxes();
			FillConfigsCombo();
		}

		/// <summary>
		/// Saves the current settings to currentConfig.xml first, then opens the session window as
		/// an MDI child of this form's MDI parent.
		/// </summary>
		private void btnConnect_Click(object sender, System.EventArgs e) {
			saveConfig();

			mdiChildWindow mdiCW = new mdiChildWindow();
			// Disconnects from the child window reach onDis through onDC, and the child gets this
			// form through frm.
			mdiCW.onDisconnect += new OnDisconnect(this.onDC);
			mdiCW.frm = this;
			mdiCW.MdiParent = this.MdiParent;
			mdiCW.Show();
			if(MdiParent is MainForm){
				(MdiParent as MainForm).EnableRecording(true);
			}
			
			DialogResult = DialogResult.OK;
			// The dialog is hidden, not closed, so the instance and its control values stay
			// reachable through the child's frm field.
			this.Hide();
		}

		private void chkAnonymous_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void chkAnonymous_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Credentials can only be typed when anonymous login is off, which matches the save
			// and configure code that uses them only in that case.
			txtServerUserID.Enabled = !chkAnonymous.Checked;
			txtServerPassword.Enabled = !chkAnonymous.Checked;
		}

		private void mitemSave_Click(object sender, System.EventArgs e)
		{
			saveConfig();
		}

		/// <summary>
		/// Lets the user pick any XML file and load it through loadConfig; a false result from
		/// loadConfig is ignored here.
		/// </summary>
		private void mitemOpen_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.Filter = "Xml Files|*.xml";
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				loadConfig(openFileDialog1.FileName);
			}
		}

		private void chckProxyAnonymous_CheckStateChanged(object sender, System.EventArgs e) {
			txtProxyUserID.Enabled = !chckProxyAnonymous.Checked;
			txtProxyPassword.Enabled = !chckProxyAnonymous.Checked;
		}

		private void chckUseSSLCert_CheckStateChanged(object sender, System.EventArgs e) {
			// Chained assignment: the three certificate or key text boxes and both browse buttons
			// follow the check box state together.
			txtSSLCert.Enabled =
				txtSSLPrivateKey.Enabled =
				txtSSLPrivateKeyPassword.Enabled =
				btnSSLCertBrowse.Enabled =
				btnSSLPrivateKeyBrowse.Enabled =
				chckUseSSLCert.Checked;
		}
		/// <summary>
		/// Moves back one tab, skipping tabs whose feature check box is off, and re-enables
		/// btnNext. The checks use the current tab index, so the tab order in tabControl1 must
		/// match these numbers.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			btnNext.Enabled = true;
			// Worked case: on index 5 with dial-up off, SSL on and proxy on, the SSL check comes
			// first and index 3 is selected.
			if( this.tabControl1.SelectedIndex >=2 && this.tabControl1.SelectedIndex <= 5)
			{
				if(this.tabControl1.SelectedIndex==2)
				{
					tabControl1.SelectedTab = tabControl1.TabPages[1];
				}		
				else if(this.tabControl1.SelectedIndex==3)
				{
					if(chckUseProxy.Checked)
						tabControl1.SelectedTab = tabControl1.TabPages[2];
				}
				else if(this.tabControl1.SelectedIndex==4)
				{
					// From index 4 the SSL tab is tried first, then proxy, then advanced settings
					// at index 1.
					if(chkSSL.Checked)
						tabControl1.SelectedTab = tabControl1.TabPages[3];
					else if(chckUseProxy.Checked)
						tabControl1.SelectedTab = tabControl1.TabPages[2];
					else
						tabControl1.SelectedTab = tabControl1.TabPages[1];
					
				}
				else if(this.tabControl1.SelectedIndex==5)
				{
					if(chckUseDialUp.Checked)
						tabControl1.SelectedTab = tabControl1.TabPages[4];
					else if(chkSSL.Checked)
						tabControl1.SelectedTab = tabControl1.TabPages[3];
					else if(chckUseProxy.Checked)
						tabControl1.SelectedTab = tabControl1.TabPages[2];
					else
						tabControl1.SelectedTab = tabControl1.TabPages[1];
					
				}
				
			}
			else
			{
				if(this.tabControl1.SelectedIndex==1)
				{
					tabControl1.SelectedTab = tabControl1.TabPages[0];
				}
				else if(this.tabControl1.SelectedIndex==6)
				{
					if(chckAdvancedSetting.Checked)
						tabControl1.SelectedTab = tabControl1.TabPages[5];
					else if(chckUseDialUp.Checked)
						tabControl1.SelectedTab = tabControl1.TabPages[4];
					else if(chkSSL.Checked)
						tabControl1.SelectedTab = tabControl1.TabPages[3];
					else if(chckUseProxy.Checked)
						tabControl1.SelectedTab = tabControl1.TabPages[2];
					else
						tabControl1.SelectedTab = tabControl1.TabPages[1];
				}
				
			}
		}

		private void chckPortRangeIncluded_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void tabPage1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void mitemExit_Click(object sender, System.EventArgs e)
		{
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void cmbTimeZoneDiff_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Toggles the form height between 504 and 375 to show or hide the log box placed at y=344;
		/// starting with log true, the first click grows the form to 504 and sets log to false.
		/// </summary>
		private void button1_Click_1(object sender, System.EventArgs e)
		{
			if(log){
			this.Height = 504;
			log = !log;
		}
			else{
			this.Height =375;
				log = !log;
		}
		}

		/// <summary>
		/// The proxy server group, the proxy account group and the proxy anonymous box all follow
		/// the "Use proxy" state.
		/// </summary>
		private void chckUseProxy_CheckedChanged(object sender, System.EventArgs e) {
			groupBox4.Enabled = groupBox5.Enabled = chckProxyAnonymous.Enabled = chckUseProxy.Checked;
		}

		private void chckProxyAnonymous_CheckedChanged(object sender, System.EventArgs e) {
		
		}

		private void chkSSL_CheckedChanged(object sender, System.EventArgs e) {
			comboSecurityOptions.Enabled = chkSSL.Checked;
		}

		private void chckUseDialUp_CheckedChanged(object sender, System.EventArgs e) {
			groupBox6.Enabled = chckUseDialUp.Checked;
		}

		private void chckAdvancedSetting_CheckedChanged(object sender, System.EventArgs e) {
			groupBox1.Enabled = groupBox2.Enabled = groupBox3.Enabled = chckAdvancedSetting.Checked;
		}

		/// <summary>
		/// Closes, marks the result as Cancel, then notifies onCan subscribers if there are any.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
			DialogResult = DialogResult.Cancel;
			if(onCan != null)
				onCan();
		}

		private void txtServerPassword_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Pressing Enter in the password box triggers Connect, with the same effect as
			// clicking the button.
			if(e.KeyCode == Keys.Return){
				this.btnConnect.PerformClick();
			}
		}

		private void btnBrowsLogPath_Click(object sender, System.EventArgs e)
		{
			if(folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				string filePath = folderBrowserDialog1.SelectedPath;
				// Adds a trailing backslash only when it is missing; "D:\logs" becomes "D:\logs\"
				// while a drive root such as "D:\" stays as it is.
				if(!filePath.EndsWith("\\"))
					filePath += "\\";
				txtLogfile.Text = filePath;
			}
		}

		/// <summary>
		/// Relabels and enables the certificate group and the TLS group to suit the chosen
		/// connection type. The labels are reset to SSL wording first, so leaving SFTP always
		/// restores them.
		/// </summary>
		private void comboSecurityOptions_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Skips the calls made while binding, when SelectedValue is still a ComboItems object
			// and not a string.
			if(comboSecurityOptions.SelectedValue is string)
			{
				label27.Text = "SSL certificate";
				label28.Text = "SSL private key";
				label29.Text = "SSL private key password ";
				chckUseSSLCert.Text = "Use client certificate";
				groupBox8.Text = "SSL Setting";
				switch(comboSecurityOptions.SelectedValue as string)
				{
					
					case "connSFTP":
						groupBox8.Enabled = true;
						groupBox9.Enabled = false;
						label27.Text = "Public key";
						label28.Text = "Private key";
						label29.Text = "Private key passphase";
						chckUseSSLCert.Text = "Use public key authentication";
						groupBox8.Text = "SSH Setting";
								break;
					case "connSSLExplicit":
						groupBox8.Enabled = true;
						groupBox9.Enabled = false;
						break;
					case "connTLSExplicit":
						groupBox8.Enabled = true;
						groupBox9.Enabled = true;
						break;
					// Standard and SSLImplicit land here: both option check boxes are cleared and
					// both groups disabled, so no stale certificate or CCC choice remains.
					default:
						chckUseSSLCert.Checked = false;
						chckUseCCC.Checked = false;
						groupBox8.Enabled = false;
						groupBox9.Enabled = false;
					break;

				}
			}
				
		}

		/// <summary>
		/// Saves the form under the name typed or chosen in cmbConfigList into Config.xml, creating
		/// the file or the entry when missing. A blank name stops with a message and changes
		/// nothing.
		/// </summary>
		private void btnSaveConfig_Click(object sender, System.EventArgs e) {
			if(cmbConfigList.Text.Trim() == string.Empty)
			{
				MessageBox.Show("Configuration name is required");
				return;
			}
			string selectedConfig = cmbConfigList.Text;

			FTPConfig config = new FTPConfig();
			// When Config.xml cannot be loaded, a new document is created, taking the
			// configuration name as its argument.
			if(!config.Load(ApplicationDir + "\\Config.xml"))
				config.CreateNewDocument(cmbConfigList.Text.Trim());
			// check whether the config exists
			if(config.SelectConfig(cmbConfigList.Text.Trim()))
			{
				// The entry exists, so its values are overwritten in place.
				SaveConfigurations(config);
			}
			else
			{
				config.CreateConfig(cmbConfigList.Text.Trim());
				SaveConfigurations(config);
			}
			//refresh config list
			FillConfigsCombo();
			// The list is rebuilt after saving, which loses the selection; this restores it by the
			// saved name, which can also reload that entry through SelectedIndexChanged.
			cmbConfigList.SelectedValue = selectedConfig;
		}

		private void cmbConfigList_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Loads the entry whose name is shown in the combo into the form. It returns quietly
			// when the default configuration file cannot be loaded or the name is not found,
			// leaving the controls unchanged.
			FTPConfig config = new FTPConfig();
			if(!config.Load())
			{
				return;
			}
			if(!config.SelectConfig(cmbConfigList.Text))
			{
				return;
			}
				
			LoadConfigurations(config);
		}

		private void btnBrowseLocalDir_Click(object sender, System.EventArgs e)
		{
			if(folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				string filePath = folderBrowserDialog1.SelectedPath;
				if(!filePath.EndsWith("\\"))
					filePath += "\\";
				txtLocalDir.Text = filePath;
			}
		}

		private void btnSSLCertBrowse_Click(object sender, System.EventArgs e)
		{
			// The chosen file path goes into the read-only certificate box; in SFTP mode the same
			// box holds the SSH public key path.
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
				txtSSLCert.Text = openFileDialog1.FileName;
		}

		private void btnSSLPrivateKeyBrowse_Click(object sender, System.EventArgs e) {
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
				txtSSLPrivateKey.Text = openFileDialog1.FileName;
		}

		private void chckUseSSLCert_CheckedChanged(object sender, System.EventArgs e) {
		
		}

		private void menuItem2_Click(object sender, System.EventArgs e) {
		
		}

		private void menuItem2_Click_1(object sender, System.EventArgs e) {
			About a = new About();
			a.ShowDialog();
		
		}
	}
}
