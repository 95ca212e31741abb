/*
 * A five-step wizard that lists the zip, tar and gz files in a source folder, lets the user tick
 * which ones to extract, asks for destination, overwrite and delete options, then extracts each
 * ticked archive through Unpacker and ends on a Completed page. Back and Next clicks first run
 * validate_Step, which checks the current step and hides its panel. They then move the Wizard's
 * ActiveStep and call control_Activation, which shows the panel for the new index. The indices 0
 * to 4 used in both switches must match the order in which formMain_Load adds the steps.
 * currentDir is the shared state: it is set by the constructor or validate_Source, and read when
 * listing and extracting. Extraction runs on the UI thread inside activate_Extraction, which moves
 * the wizard on to Completed by itself.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using ExtractAll.Wizard_;
using ExtractAll.Unpacker_;

namespace ExtractAll
{
	public class formMain : Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.Label labelStepDescription;
		private System.Windows.Forms.Label labelStepTitle;
		private System.Windows.Forms.Panel panelSelection;
		private System.Windows.Forms.Panel panelSource;
		private System.Windows.Forms.Button buttonBrowseFolder;
		private System.Windows.Forms.Label labelPath;
		private System.Windows.Forms.ListView listViewArchives;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Panel panelDestination;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButtonExtractSubfolder;
		private System.Windows.Forms.RadioButton radioButtonExtractUserFolder;
		private System.Windows.Forms.TextBox textBoxUserFolder;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioButtonDeleteConfirm;
		private System.Windows.Forms.RadioButton radioButtonDoNotDelete;
		private System.Windows.Forms.Panel panelExtraction;
		private System.Windows.Forms.RadioButton radioButtonDeleteNoConfirm;
		private enum DeleteOption {DoNotDelete = 1, Confirm, NoConfirm}
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelArchive;
		private System.Windows.Forms.Label labelLocation;
		private System.Windows.Forms.Label labelTargetFolder;
		private System.Windows.Forms.Panel panelCompleted;
		private System.Windows.Forms.RadioButton radioButtonRestart;
		private System.Windows.Forms.RadioButton radioButtonEnd;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonSelectAll;
		private System.Windows.Forms.Button buttonDeselectAll;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton radioButtonOverwriteNoConfirm;
		private System.Windows.Forms.RadioButton radioButtonOverwriteConfirm;
		private System.Windows.Forms.RadioButton radioButtonDoNotOverwrite;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		/// <summary>
		/// Created in formMain_Load; its ActiveStep index decides which panel control_Activation
		/// shows and which check validate_Step runs.
		/// </summary>
		private Wizard wizMain;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Source folder for listing and for building archive paths; "" means none was given at
		/// start-up.
		/// </summary>
		private string currentDir = "";

		/// <summary>
		/// dir is only stored here; formMain_Load reads it later to choose the first page.
		/// </summary>
		public formMain(string dir)
		{
			InitializeComponent();
			currentDir = dir;
		}


		#region Prozeduren


		/// <summary>
		/// components stays null in this form because InitializeComponent never creates it, so only
		/// the base disposal does any work.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// All five step panels are created hidden and at scattered positions; formMain_Load moves
		/// them onto one spot. Next is the AcceptButton and Exit the CancelButton, so Enter
		/// triggers Next and Escape triggers Exit.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonBack = new System.Windows.Forms.Button();
			this.buttonExit = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelStepDescription = new System.Windows.Forms.Label();
			this.labelStepTitle = new System.Windows.Forms.Label();
			this.panelSelection = new System.Windows.Forms.Panel();
			this.buttonDeselectAll = new System.Windows.Forms.Button();
			this.buttonSelectAll = new System.Windows.Forms.Button();
			this.listViewArchives = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.panelSource = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.buttonBrowseFolder = new System.Windows.Forms.Button();
			this.labelPath = new System.Windows.Forms.Label();
			this.panelDestination = new System.Windows.Forms.Panel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.radioButtonOverwriteNoConfirm = new System.Windows.Forms.RadioButton();
			this.radioButtonOverwriteConfirm = new System.Windows.Forms.RadioButton();
			this.radioButtonDoNotOverwrite = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioButtonDeleteNoConfirm = new System.Windows.Forms.RadioButton();
			this.radioButtonDeleteConfirm = new System.Windows.Forms.RadioButton();
			this.radioButtonDoNotDelete = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBoxUserFolder = new System.Windows.Forms.TextBox();
			this.radioButtonExtractUserFolder = new System.Windows.Forms.RadioButton();
			this.radioButtonExtractSubfolder = new System.Windows.Forms.RadioButton();
			this.panelExtraction = new System.Windows.Forms.Panel();
			this.labelTargetFolder = new System.Windows.Forms.Label();
			this.labelLocation = new System.Windows.Forms.Label();
			this.labelArchive = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.panelCompleted = new System.Windows.Forms.Panel();
			this.radioButtonRestart = new System.Windows.Forms.RadioButton();
			this.radioButtonEnd = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.panel1.SuspendLayout();
			this.panelSelection.SuspendLayout();
			this.panelSource.SuspendLayout();
			this.panelDestination.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panelExtraction.SuspendLayout();
			this.panelCompleted.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonNext
			// 
			this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonNext.Location = new System.Drawing.Point(394, 384);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(72, 24);
			this.buttonNext.TabIndex = 0;
			this.buttonNext.Text = ">>";
			this.buttonNext.Click += new System.EventHandler(this.nextButton_Click);
			// 
			// buttonBack
			// 
			this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonBack.Location = new System.Drawing.Point(322, 384);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(72, 24);
			this.buttonBack.TabIndex = 1;
			this.buttonBack.Text = "<<";
			this.buttonBack.Click += new System.EventHandler(this.backButton_Click);
			// 
			// buttonExit
			// 
			this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonExit.Location = new System.Drawing.Point(474, 384);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(72, 24);
			this.buttonExit.TabIndex = 2;
			this.buttonExit.Text = "E&xit";
			this.buttonExit.Click += new System.EventHandler(this.exitButton_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panel1.Controls.Add(this.labelStepDescription);
			this.panel1.Controls.Add(this.labelStepTitle);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(560, 64);
			this.panel1.TabIndex = 3;
			// 
			// labelStepDescription
			// 
			this.labelStepDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelStepDescription.Location = new System.Drawing.Point(32, 24);
			this.labelStepDescription.Name = "labelStepDescription";
			this.labelStepDescription.Size = new System.Drawing.Size(416, 32);
			this.labelStepDescription.TabIndex = 6;
			this.labelStepDescription.Text = "label2";
			// 
			// labelStepTitle
			// 
			this.labelStepTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelStepTitle.Location = new System.Drawing.Point(16, 8);
			this.labelStepTitle.Name = "labelStepTitle";
			this.labelStepTitle.Size = new System.Drawing.Size(432, 16);
			this.labelStepTitle.TabIndex = 5;
			this.labelStepTitle.Text = "label1";
			// 
			// panelSelection
			// 
			this.panelSelection.Controls.Add(this.buttonDeselectAll);
			this.panelSelection.Controls.Add(this.buttonSelectAll);
			this.panelSelection.Controls.Add(this.listViewArchives);
			this.panelSelection.Location = new System.Drawing.Point(448, 40);
			this.panelSelection.Name = "panelSelection";
			this.panelSelection.Size = new System.Drawing.Size(528, 280);
			this.panelSelection.TabIndex = 7;
			this.panelSelection.Visible = false;
			// 
			// buttonDeselectAll
			// 
			this.buttonDeselectAll.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonDeselectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDeselectAll.Location = new System.Drawing.Point(448, 32);
			this.buttonDeselectAll.Name = "buttonDeselectAll";
			this.buttonDeselectAll.Size = new System.Drawing.Size(80, 24);
			this.buttonDeselectAll.TabIndex = 2;
			this.buttonDeselectAll.Text = "Deselect all";
			this.buttonDeselectAll.Click += new System.EventHandler(this.buttonDeselectAll_Click);
			// 
			// buttonSelectAll
			// 
			this.buttonSelectAll.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSelectAll.Location = new System.Drawing.Point(448, 0);
			this.buttonSelectAll.Name = "buttonSelectAll";
			this.buttonSelectAll.Size = new System.Drawing.Size(80, 24);
			this.buttonSelectAll.TabIndex = 1;
			this.buttonSelectAll.Text = "Select all";
			this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
			// 
			// listViewArchives
			// 
			this.listViewArchives.CheckBoxes = true;
			this.listViewArchives.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																												this.columnHeader1,
																																												this.columnHeader2,
																																												this.columnHeader3});
			this.listViewArchives.Location = new System.Drawing.Point(0, 0);
			this.listViewArchives.Name = "listViewArchives";
			this.listViewArchives.Size = new System.Drawing.Size(440, 272);
			this.listViewArchives.TabIndex = 0;
			this.listViewArchives.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Filename";
			this.columnHeader1.Width = 210;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Size (bytes)";
			this.columnHeader2.Width = 80;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Date";
			this.columnHeader3.Width = 115;
			// 
			// panelSource
			// 
			this.panelSource.Controls.Add(this.label6);
			this.panelSource.Controls.Add(this.buttonBrowseFolder);
			this.panelSource.Controls.Add(this.labelPath);
			this.panelSource.Location = new System.Drawing.Point(24, 424);
			this.panelSource.Name = "panelSource";
			this.panelSource.Size = new System.Drawing.Size(528, 280);
			this.panelSource.TabIndex = 8;
			this.panelSource.Visible = false;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 24);
			this.label6.Name = "label6";
			this.label6.TabIndex = 2;
			this.label6.Text = "Path: ";
			// 
			// buttonBrowseFolder
			// 
			this.buttonBrowseFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonBrowseFolder.Location = new System.Drawing.Point(432, 48);
			this.buttonBrowseFolder.Name = "buttonBrowseFolder";
			this.buttonBrowseFolder.TabIndex = 1;
			this.buttonBrowseFolder.Text = "Select...";
			this.buttonBrowseFolder.Click += new System.EventHandler(this.folderButton_Click);
			// 
			// labelPath
			// 
			this.labelPath.Location = new System.Drawing.Point(16, 48);
			this.labelPath.Name = "labelPath";
			this.labelPath.Size = new System.Drawing.Size(408, 23);
			this.labelPath.TabIndex = 0;
			this.labelPath.Text = "(Select a directory)";
			// 
			// panelDestination
			// 
			this.panelDestination.Controls.Add(this.groupBox3);
			this.panelDestination.Controls.Add(this.groupBox2);
			this.panelDestination.Controls.Add(this.groupBox1);
			this.panelDestination.Location = new System.Drawing.Point(24, 80);
			this.panelDestination.Name = "panelDestination";
			this.panelDestination.Size = new System.Drawing.Size(528, 280);
			this.panelDestination.TabIndex = 9;
			this.panelDestination.Visible = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.radioButtonOverwriteNoConfirm);
			this.groupBox3.Controls.Add(this.radioButtonOverwriteConfirm);
			this.groupBox3.Controls.Add(this.radioButtonDoNotOverwrite);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox3.Location = new System.Drawing.Point(8, 168);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(512, 72);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			// 
			// radioButtonOverwriteNoConfirm
			// 
			this.radioButtonOverwriteNoConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButtonOverwriteNoConfirm.Location = new System.Drawing.Point(8, 48);
			this.radioButtonOverwriteNoConfirm.Name = "radioButtonOverwriteNoConfirm";
			this.radioButtonOverwriteNoConfirm.Size = new System.Drawing.Size(408, 16);
			this.radioButtonOverwriteNoConfirm.TabIndex = 6;
			this.radioButtonOverwriteNoConfirm.Text = "Overwrite existing files without confirmation. (Use with caution!)";
			// 
			// radioButtonOverwriteConfirm
			// 
			this.radioButtonOverwriteConfirm.Checked = true;
			this.radioButtonOverwriteConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButtonOverwriteConfirm.Location = new System.Drawing.Point(8, 32);
			this.radioButtonOverwriteConfirm.Name = "radioButtonOverwriteConfirm";
			this.radioButtonOverwriteConfirm.Size = new System.Drawing.Size(344, 16);
			this.radioButtonOverwriteConfirm.TabIndex = 5;
			this.radioButtonOverwriteConfirm.TabStop = true;
			this.radioButtonOverwriteConfirm.Text = "Overwrite existing files after individual confirmation.";
			// 
			// radioButtonDoNotOverwrite
			// 
			this.radioButtonDoNotOverwrite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButtonDoNotOverwrite.Location = new System.Drawing.Point(8, 16);
			this.radioButtonDoNotOverwrite.Name = "radioButtonDoNotOverwrite";
			this.radioButtonDoNotOverwrite.Size = new System.Drawing.Size(232, 16);
			this.radioButtonDoNotOverwrite.TabIndex = 4;
			this.radioButtonDoNotOverwrite.Text = "Do not overwrite existing files.";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioButtonDeleteNoConfirm);
			this.groupBox2.Controls.Add(this.radioButtonDeleteConfirm);
			this.groupBox2.Controls.Add(this.radioButtonDoNotDelete);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox2.Location = new System.Drawing.Point(8, 88);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(512, 72);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			// 
			// radioButtonDeleteNoConfirm
			// 
			this.radioButtonDeleteNoConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButtonDeleteNoConfirm.Location = new System.Drawing.Point(8, 48);
			this.radioButtonDeleteNoConfirm.Name = "radioButtonDeleteNoConfirm";
			this.radioButtonDeleteNoConfirm.Size = new System.Drawing.Size(408, 16);
			this.radioButtonDeleteNoConfirm.TabIndex = 3;
			this.radioButtonDeleteNoConfirm.Text = "Delete extracted archives without confirmation. (Use with caution!)";
			// 
			// radioButtonDeleteConfirm
			// 
			this.radioButtonDeleteConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButtonDeleteConfirm.Location = new System.Drawing.Point(8, 32);
			this.radioButtonDeleteConfirm.Name = "radioButtonDeleteConfirm";
			this.radioButtonDeleteConfirm.Size = new System.Drawing.Size(344, 16);
			this.radioButtonDeleteConfirm.TabIndex = 2;
			this.radioButtonDeleteConfirm.Text = "Delete extracted archives after individual confirmation.";
			// 
			// radioButtonDoNotDelete
			// 
			this.radioButtonDoNotDelete.Checked = true;
			this.radioButtonDoNotDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButtonDoNotDelete.Location = new System.Drawing.Point(8, 16);
			this.radioButtonDoNotDelete.Name = "radioButtonDoNotDelete";
			this.radioButtonDoNotDelete.Size = new System.Drawing.Size(232, 16);
			this.radioButtonDoNotDelete.TabIndex = 1;
			this.radioButtonDoNotDelete.TabStop = true;
			this.radioButtonDoNotDelete.Text = "Do not delete archive after extraction.";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBoxUserFolder);
			this.groupBox1.Controls.Add(this.radioButtonExtractUserFolder);
			this.groupBox1.Controls.Add(this.radioButtonExtractSubfolder);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox1.Location = new System.Drawing.Point(8, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(512, 80);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// textBoxUserFolder
			// 
			this.textBoxUserFolder.Enabled = false;
			this.textBoxUserFolder.Location = new System.Drawing.Point(24, 48);
			this.textBoxUserFolder.Name = "textBoxUserFolder";
			this.textBoxUserFolder.Size = new System.Drawing.Size(480, 20);
			this.textBoxUserFolder.TabIndex = 2;
			this.textBoxUserFolder.Text = "";
			// 
			// radioButtonExtractUserFolder
			// 
			this.radioButtonExtractUserFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButtonExtractUserFolder.Location = new System.Drawing.Point(8, 32);
			this.radioButtonExtractUserFolder.Name = "radioButtonExtractUserFolder";
			this.radioButtonExtractUserFolder.Size = new System.Drawing.Size(232, 16);
			this.radioButtonExtractUserFolder.TabIndex = 1;
			this.radioButtonExtractUserFolder.Text = "Extract to subfolder of user defined folder:";
			this.radioButtonExtractUserFolder.CheckedChanged += new System.EventHandler(this.radioButtonExtractUserFolder_CheckedChanged);
			// 
			// radioButtonExtractSubfolder
			// 
			this.radioButtonExtractSubfolder.Checked = true;
			this.radioButtonExtractSubfolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButtonExtractSubfolder.Location = new System.Drawing.Point(8, 16);
			this.radioButtonExtractSubfolder.Name = "radioButtonExtractSubfolder";
			this.radioButtonExtractSubfolder.Size = new System.Drawing.Size(232, 16);
			this.radioButtonExtractSubfolder.TabIndex = 0;
			this.radioButtonExtractSubfolder.TabStop = true;
			this.radioButtonExtractSubfolder.Text = "Extract to subfolder of source folder.";
			// 
			// panelExtraction
			// 
			this.panelExtraction.Controls.Add(this.labelTargetFolder);
			this.panelExtraction.Controls.Add(this.labelLocation);
			this.panelExtraction.Controls.Add(this.labelArchive);
			this.panelExtraction.Controls.Add(this.label4);
			this.panelExtraction.Controls.Add(this.label3);
			this.panelExtraction.Controls.Add(this.label2);
			this.panelExtraction.Controls.Add(this.label1);
			this.panelExtraction.Controls.Add(this.progressBar1);
			this.panelExtraction.Location = new System.Drawing.Point(432, 336);
			this.panelExtraction.Name = "panelExtraction";
			this.panelExtraction.Size = new System.Drawing.Size(528, 280);
			this.panelExtraction.TabIndex = 10;
			this.panelExtraction.Visible = false;
			// 
			// labelTargetFolder
			// 
			this.labelTargetFolder.Location = new System.Drawing.Point(96, 128);
			this.labelTargetFolder.Name = "labelTargetFolder";
			this.labelTargetFolder.Size = new System.Drawing.Size(416, 16);
			this.labelTargetFolder.TabIndex = 8;
			this.labelTargetFolder.Text = "---";
			// 
			// labelLocation
			// 
			this.labelLocation.Location = new System.Drawing.Point(96, 112);
			this.labelLocation.Name = "labelLocation";
			this.labelLocation.Size = new System.Drawing.Size(416, 16);
			this.labelLocation.TabIndex = 7;
			this.labelLocation.Text = "---";
			// 
			// labelArchive
			// 
			this.labelArchive.Location = new System.Drawing.Point(96, 88);
			this.labelArchive.Name = "labelArchive";
			this.labelArchive.Size = new System.Drawing.Size(416, 16);
			this.labelArchive.TabIndex = 6;
			this.labelArchive.Text = "---";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 128);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 5;
			this.label4.Text = "Target folder:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Location:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Archive:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(288, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Please wait while the archives are being extracted...";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(16, 56);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(496, 16);
			this.progressBar1.TabIndex = 1;
			// 
			// panelCompleted
			// 
			this.panelCompleted.Controls.Add(this.radioButtonRestart);
			this.panelCompleted.Controls.Add(this.radioButtonEnd);
			this.panelCompleted.Controls.Add(this.label5);
			this.panelCompleted.Location = new System.Drawing.Point(432, 456);
			this.panelCompleted.Name = "panelCompleted";
			this.panelCompleted.Size = new System.Drawing.Size(528, 280);
			this.panelCompleted.TabIndex = 11;
			this.panelCompleted.Visible = false;
			// 
			// radioButtonRestart
			// 
			this.radioButtonRestart.Location = new System.Drawing.Point(16, 64);
			this.radioButtonRestart.Name = "radioButtonRestart";
			this.radioButtonRestart.Size = new System.Drawing.Size(288, 16);
			this.radioButtonRestart.TabIndex = 5;
			this.radioButtonRestart.Text = "Restart";
			// 
			// radioButtonEnd
			// 
			this.radioButtonEnd.Checked = true;
			this.radioButtonEnd.Location = new System.Drawing.Point(16, 48);
			this.radioButtonEnd.Name = "radioButtonEnd";
			this.radioButtonEnd.Size = new System.Drawing.Size(288, 16);
			this.radioButtonEnd.TabIndex = 4;
			this.radioButtonEnd.TabStop = true;
			this.radioButtonEnd.Text = "End";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(288, 16);
			this.label5.TabIndex = 3;
			this.label5.Text = "The wizard was completed.";
			// 
			// groupBox4
			// 
			this.groupBox4.Location = new System.Drawing.Point(0, 60);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(552, 4);
			this.groupBox4.TabIndex = 12;
			this.groupBox4.TabStop = false;
			// 
			// groupBox5
			// 
			this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox5.Location = new System.Drawing.Point(16, 368);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(528, 4);
			this.groupBox5.TabIndex = 13;
			this.groupBox5.TabStop = false;
			// 
			// formMain
			// 
			this.AcceptButton = this.buttonNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonExit;
			this.ClientSize = new System.Drawing.Size(554, 416);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.panelSource);
			this.Controls.Add(this.panelCompleted);
			this.Controls.Add(this.panelDestination);
			this.Controls.Add(this.panelSelection);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.buttonExit);
			this.Controls.Add(this.buttonBack);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.panelExtraction);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "formMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Tool Bucket: Extract All";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.formMain_Closing);
			this.Load += new System.EventHandler(this.formMain_Load);
			this.panel1.ResumeLayout(false);
			this.panelSelection.ResumeLayout(false);
			this.panelSource.ResumeLayout(false);
			this.panelDestination.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.panelExtraction.ResumeLayout(false);
			this.panelCompleted.ResumeLayout(false);
			this.ResumeLayout(false);
		}


		/// <summary>
		/// Close raises Closing, whose handler below does nothing, so the form always closes.
		/// </summary>
		private void exitButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		/// <summary>
		/// Stacking every panel at (8, 80) leaves each panel's Visible flag as the only thing that
		/// tells the steps apart. The five steps are added in the order that fixes indices 0 to 4.
		/// </summary>
		private void formMain_Load(object sender, System.EventArgs e)
		{
			// Adjust size
			this.Width = 552;
			this.Height = 440;
			panelSource.Left = 8;
			panelSource.Top = 80;
			panelSelection.Left = 8;
			panelSelection.Top = 80;
			panelDestination.Left = 8;
			panelDestination.Top = 80;
			panelExtraction.Left = 8;
			panelExtraction.Top = 80;
			panelCompleted.Left = 8;
			panelCompleted.Top = 80;

			// Intitalize wizard
			wizMain = new Wizard(labelStepTitle, labelStepDescription, buttonBack, buttonNext);
			WizardStep newWizStep;

			// Source
			newWizStep = new WizardStep();
			newWizStep.Title = "Source (step 1 of 5)";
			newWizStep.Description = "Select the source directory that contains the archives.";
			newWizStep.Type = WizardStepTypes.First;
			wizMain.Steps.Add(newWizStep);

			// Selection
			newWizStep = new WizardStep();
			newWizStep.Title = "Selection (step 2 of 5)";
			newWizStep.Description = "Select the archives that should be extracted.";
			newWizStep.Type = WizardStepTypes.Standard;
			wizMain.Steps.Add(newWizStep);

			// Destination
			newWizStep = new WizardStep();
			newWizStep.Title = "Destination (step 3 of 5)";
			newWizStep.Description = "Select the destination location and options.";
			newWizStep.Type = WizardStepTypes.Start;
			wizMain.Steps.Add(newWizStep);

			// Extraction
			newWizStep = new WizardStep();
			newWizStep.Title = "Extraction (step 4 of 5)";
			newWizStep.Description = "The archives are being extracted.";
			newWizStep.Type = WizardStepTypes.NoAction;
			wizMain.Steps.Add(newWizStep);

			// Completed
			newWizStep = new WizardStep();
			newWizStep.Title = "Completed (step 5 of 5)";
			newWizStep.Description = "Archive extraction has been completed.";
			newWizStep.Type = WizardStepTypes.Finish;
			wizMain.Steps.Add(newWizStep);

			// Activate first step
			if (currentDir != "") 
			{
				labelPath.Text = currentDir;
				// With a folder passed at start-up, the step is set to 0 so that the NextStep
				// below moves straight on to Selection, skipping the Source panel; with no folder,
				// NextStep is expected to open step 0.
				wizMain.ActiveStep = 0;
			}
			// control_Activation must follow NextStep, because NextStep does not show or hide any
			// panel.
			wizMain.NextStep();
			control_Activation();
		}


		/// <summary>
		/// Validation runs before PreviousStep, so going back from Destination still asks the
		/// folder and delete questions, and a No answer keeps the user on Destination.
		/// </summary>
		private void backButton_Click(object sender, System.EventArgs e)
		{
			// Let button receive focus before step change
			buttonNext.Focus();

			// Validate step before proceeding
			if (!validate_Step()) 
			{
				return;
			}

			// Previous step
			wizMain.PreviousStep();
			control_Activation();
		}


		/// <summary>
		/// Example: on Selection (1), validate_Selection hides the list, NextStep moves to 2 and
		/// Destination is shown. On Completed (4) with Restart chosen, validate_Completed sets the
		/// step to -1, which is not Count-1, so NextStep lands on Source (0).
		/// </summary>
		private void nextButton_Click(object sender, System.EventArgs e)
		{
			if (!validate_Step()) 
			{
				return;
			}
			// On the last step validate_Completed has already run, so reaching the else branch
			// means the wizard was finished with End or Restart was not taken.
			if (wizMain.ActiveStep != wizMain.Steps.Count-1)
			{
				wizMain.NextStep();
				control_Activation();
			}
			else 
			{
				this.Close();
			}
		}


		private void buttonSelectAll_Click(object sender, System.EventArgs e)
		{
			// Let button receive focus before step change
			buttonNext.Focus();

			// Check all
			select_Items(true);
		}


		private void buttonDeselectAll_Click(object sender, System.EventArgs e)
		{
			// Let button receive focus before step change
			buttonNext.Focus();

			// Uncheck all
			select_Items(false);
		}


		/// <summary>
		/// Sets the same state on every row; with an empty list nothing happens.
		/// </summary>
		private void select_Items(bool option)
		{
			foreach (ListViewItem item in listViewArchives.Items) 
			{
				item.Checked = option;
			}
		}


		/// <summary>
		/// An index outside 0 to 4, such as the -1 set for Restart, matches no case and shows no
		/// panel.
		/// </summary>
		private void control_Activation()
		{
			// Activate controls in current step
			switch (wizMain.ActiveStep)  
			{
				case 0:  // Source
					activate_Source();
					break;
				case 1:  // Selection
					activate_Selection();
					break;
				case 2:  // Destination
					activate_Destination();
					break;
				case 3:  // Extraction
					activate_Extraction();
					break;
				case 4:  // Completed
					activate_Completed();
					break;
			}
		}


		private void activate_Source()
		{
			// Show panel
			panelSource.Visible = true;
		}


		/// <summary>
		/// The list is rebuilt each time this step is entered. Coming back from Destination
		/// therefore lists the folder again and re-checks every file, undoing any earlier
		/// unticking.
		/// </summary>
		private void activate_Selection()
		{
			DirectoryInfo dir;
			FileInfo[] fileList;	// Directory contents
			string ext;						// File extension
			ListViewItem newArchiveItem;		// New entry in listview

			// Flush ListView
			listViewArchives.Items.Clear();
			// Fill directory listing
			dir = new DirectoryInfo(currentDir);
			// GetFiles with no arguments returns only the files directly in the folder, not those
			// in subfolders.
			fileList = dir.GetFiles();  // Directory contents
			foreach (FileInfo file in fileList)  // For each list item
			{
				ext = file.Extension.ToLower();  // Get file extension
				// Only the extension after the last dot is compared, and case is ignored, so
				// "A.ZIP" and "b.tar.gz" are both listed.
				if (ext == ".zip" || ext == ".tar" || ext == ".gz") 
				{
					newArchiveItem = listViewArchives.Items.Add(file.Name);
					newArchiveItem.SubItems.Add(Convert.ToString(file.Length));
					// The date column uses DateTime's default conversion, so its format follows
					// the current culture.
					newArchiveItem.SubItems.Add(Convert.ToString(file.LastWriteTime));
				}
			}

			// Check all files by default
			select_Items(true);

			// Show panel
			panelSelection.Visible = true;
		}


		private void activate_Destination()
		{
			// Show panel
			panelDestination.Visible = true;
		}


		/// <summary>
		/// First it collects the ticked rows into Archive objects, then it extracts them one at a
		/// time. At the end it calls validate_Step and NextStep itself, so the user never presses
		/// Next on this step.
		/// </summary>
		private void activate_Extraction()
		{
			// Wait cursor to indicate unavailability
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			Unpacker unpacker;		// Handles unpacking
			ArrayList archiveList = new ArrayList();
			string subfolder;
			// Stays false unless the confirm option is chosen. In that case each archive's answer
			// replaces it before it is read, so an answer never carries over to the next archive.
			bool confirmDelete = false;


			// Which archives are selected?
			Archive currArchive;
			foreach (ListViewItem item in listViewArchives.Items) 
			{
				if (item.Checked) 
				{
					currArchive = new Archive();
					// The row text is the bare file name, so this path holds only while currentDir
					// is the folder that was listed.
					currArchive.Source = Path.Combine(currentDir, item.Text);
					// Each archive gets its own folder named after the file without its last
					// extension, e.g. "data.tar.gz" extracts into "data.tar".
					subfolder = Path.GetFileNameWithoutExtension(item.Text);
					if (radioButtonExtractSubfolder.Checked)
					{
						currArchive.Destination = Path.Combine(currentDir, subfolder);
					}
					else 
					{
						// If this base folder was missing, validate_Destination has already
						// created it or refused to leave the step.
						currArchive.Destination = Path.Combine(textBoxUserFolder.Text, subfolder);
					}
					archiveList.Add(currArchive);
				}
			}

			// Show panel
			panelExtraction.Visible = true;

			// Initialize Progress Bar
			progressBar1.Value = 0;
			progressBar1.Step = 1;
			// The maximum is the number of checked archives, so one PerformStep per archive fills
			// the bar; with none checked the loop does not run and the wizard goes straight to
			// Completed.
			progressBar1.Maximum = archiveList.Count;

			// Initiate unpacking
			unpacker = new Unpacker();
			// Catch existing file event
			unpacker.ExistingFile += new ExtractAll.Unpacker_.ExistingFileEventHandler(this.unpacker_ExistingFile);
			foreach (Archive archive in archiveList)
			{
				// Update labels
				labelArchive.Text = (progressBar1.Value+1) + "/" + archiveList.Count;
				// Location shows the full path of the archive file, while Target folder shows the
				// folder it is unpacked into.
				labelLocation.Text = archive.Source;
				labelTargetFolder.Text = archive.Destination;
				// Unpack archive
				unpacker.Unpack(archive.Source, archive.Destination);
				// Confirm deletion of extracted archive?
				if (radioButtonDeleteConfirm.Checked) 
				{
					// This prompt comes after Unpack returns, so the user is only asked about an
					// archive once it has been extracted.
					confirmDelete = (MessageBox.Show("Do you want to delete '" + archive.Source + "'?","FastXtract",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes);
				}
				// Delete extracted archive if confirmed or without confirmation
				if (confirmDelete || radioButtonDeleteNoConfirm.Checked) 
				{
					// The archive is deleted only after Unpack has returned for it.
					File.Delete(archive.Source);
				}
				// Progress bar
				progressBar1.PerformStep();
				// DoEvents lets the labels and progress bar repaint between archives, because
				// extraction runs on the UI thread.
				Application.DoEvents();
			}	

			// Release existing file event
			unpacker.ExistingFile -= new ExtractAll.Unpacker_.ExistingFileEventHandler(this.unpacker_ExistingFile);

			// Set default cursor
			this.Cursor = System.Windows.Forms.Cursors.Default;

			// Leave extraction step
			validate_Step();

			// Jump to Completed panel
			wizMain.NextStep();
			control_Activation();
		}


		/// <summary>
		/// Called during Unpack for each file that already exists at the target. Do not overwrite
		/// sets false, confirm asks the user, and the no-confirm option leaves e.Overwrite true.
		/// </summary>
		private void unpacker_ExistingFile(object sender, ExistingFileEventArgs e)
		{
			// Overwrite is the default, so only the "do not overwrite" option or a No answer to
			// the prompt keeps an existing file.
			e.Overwrite = true;
			if (radioButtonDoNotOverwrite.Checked)
			{
				e.Overwrite = false;
				return;
			}
			if (radioButtonOverwriteConfirm.Checked)
			{
				// The No button is the default, so pressing Enter keeps the existing file.
				if (MessageBox.Show("File already exists: \r\r" + e.FileName + "\r\r" + "Overwrite?","Existing file warning",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.No)
					e.Overwrite = false;
			}
		}



		/// <summary>
		/// Only shows the final page; what Next does here is decided in validate_Completed.
		/// </summary>
		private void activate_Completed()
		{
			// Let button receive focus before step change
			buttonNext.Focus(); 

			// Show panel
			panelCompleted.Visible = true;
		}


		/// <summary>
		/// Each validate_ method hides its panel only when it returns true, so a failed check
		/// leaves the current panel in view.
		/// </summary>
		private bool validate_Step()
		{
			// Validate controls in current step
			switch (wizMain.ActiveStep) 
			{
				case 0:  // Source
					return validate_Source();
				case 1:  // Selection
					return validate_Selection();  
				case 2:  // Destination
					return validate_Destination();
				case 3:  // Extraction
					return validate_Extraction();
				case 4:  // Completed
					return validate_Completed();
			}
			// An unknown step index fails validation, which blocks Next.
			return false;
		}
		

		/// <summary>
		/// Only a path that passes this check is copied into currentDir, and that is the folder
		/// activate_Selection lists.
		/// </summary>
		private bool validate_Source()
		{
			// Is path valid?
			if (!Directory.Exists(labelPath.Text)) 
			{
				MessageBox.Show("Invalid directory.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}

			// Save path
			currentDir = labelPath.Text;

			// Hide panel
			panelSource.Visible = false;

			return true;
		}


		private bool validate_Selection()
		{
			// Hide panel
			panelSelection.Visible = false;

			return true;
		}


		/// <summary>
		/// The folder check runs first and the delete warning second; refusing either one keeps the
		/// user on Destination. Only the user-defined base folder is checked here. Subfolders of
		/// the source folder are not created in this step.
		/// </summary>
		private bool validate_Destination()
		{
			// Check, if specified folder exists and create on demand
			if (radioButtonExtractUserFolder.Checked && !Directory.Exists(textBoxUserFolder.Text)) 
			{
				// Example: with the user-folder option and an empty text box, Directory.Exists("")
				// is false. Answering Yes makes CreateDirectory("") throw, and the catch below
				// shows the error and keeps the step.
				if (MessageBox.Show("The specified target base directory does not exist. Do you want to create it?","FastXtract",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes) 
				{
					try 
					{
						// CreateDirectory also creates any missing parent folders in the path.
						Directory.CreateDirectory(textBoxUserFolder.Text);
					} 
					catch 
					{
						// The bare catch turns any creation failure into a refusal to leave the
						// Destination step, so the user stays on it and can correct the path.
						MessageBox.Show("The directory could not be created.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
						return false;
					}
				} 
				else 
				{
					return false;
				}
			}

			// Alert in case of deletion without confirmation
			if (radioButtonDeleteNoConfirm.Checked) 
			{
				// Deleting without confirmation gets one extra warning here, so the user cannot
				// leave this step with that option without agreeing to it.
				if (MessageBox.Show("Do you want to delete all extracted archives without confirmation?","FastXtract",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No) 
				{
					return false;
				}
			}

			// Hide panel
			panelDestination.Visible = false;

			return true;
		}


		private bool validate_Extraction()
		{
			// Hide panel
			panelExtraction.Visible = false;

			return true;
		}


		/// <summary>
		/// Returns true in both branches, so nextButton_Click goes on and either closes the form or
		/// restarts.
		/// </summary>
		private bool validate_Completed()
		{
			if (radioButtonEnd.Checked) 
			{
				this.Close();
			} 
			else 
			{
				// Setting the active step to -1 lets the following NextStep call in
				// nextButton_Click land on step 0, which restarts the wizard at Source.
				wizMain.ActiveStep = -1;
			}

			// Hide panel
			panelCompleted.Visible = false;

			return true;
		}

		private void radioButtonExtractUserFolder_CheckedChanged(object sender, System.EventArgs e)
		{
			// The folder box can only be edited while its radio button is chosen.
			textBoxUserFolder.Enabled = radioButtonExtractUserFolder.Checked;
		}

		/// <summary>
		/// Leaves e.Cancel untouched, so closing is never stopped.
		/// </summary>
		private void formMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		#endregion

		/// <summary>
		/// The chosen path only changes labelPath. currentDir is updated when Next passes
		/// validate_Source.
		/// </summary>
		private void folderButton_Click(object sender, System.EventArgs e)
		{
			// Let button receive focus before step change
			buttonNext.Focus();

			// Launch the browse folder dialog
			Bricks.Windows.Forms.ShellFolderBrowser folderBrowser = new Bricks.Windows.Forms.ShellFolderBrowser();
			folderBrowser.Title = "Select a directory.";
			folderBrowser.ShowDialog();
			string newPath = folderBrowser.FolderPath;
			// An empty path from the dialog is taken as no selection, and the placeholder text is
			// put back.
			if (newPath != "") 
			{
				labelPath.Text = newPath;
			} 
			else 
			{
				labelPath.Text = "(Select a directory)";
			}
		}


	}
}
