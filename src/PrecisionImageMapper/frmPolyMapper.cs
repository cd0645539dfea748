/*
 * Lets a user load an image, click points on it to build polygon areas, name and save them, and
 * see matching HTML image-map markup. Each click adds a Coordinate with an empty AreaName to the
 * shared coors collection. Saving stamps the chosen name on every unnamed point and adds that name
 * to lstAreas, so the list and the collection together define the areas. GenerateCode rebuilds the
 * markup from both after most changes, and the Draw methods paint dots and edges straight onto the
 * picture box. When the Licensed flag is false, the collection is held to four points and the list
 * to one area.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;

using Utilities;

namespace PolyMapper
{
	/// <summary>
	/// Main form for mapping polygon areas on an image.
	/// </summary>
	public class frmPolyMapper : System.Windows.Forms.Form
	{
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		
		
		/// <summary>
		/// Holds every clicked point, saved or not, in click order, which is also the vertex order.
		/// An empty AreaName marks a point of the area being drawn. Saved points carry their area's
		/// name, which is how GetCoordinates and the Draw methods group them.
		/// </summary>
		private Coordinates coors = null;
		private System.Windows.Forms.Button cmdClose;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Must be set before the form loads, because frmPolyMapper_Load reads it only once to set
		/// up the banner, timer and enlarge link; the click and save limits read it each time they
		/// run.
		/// </summary>
		public bool Licensed
		{
			get
			{
				return mblnLicensed;
			}
			set
			{
				mblnLicensed = value;
			}
		}
        private System.Windows.Forms.GroupBox grpMapInfo;
        private System.Windows.Forms.TextBox txtImageFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdSelectImage;
        private System.Windows.Forms.GroupBox image;
        private System.Windows.Forms.PictureBox imageToMap;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox lstAreas;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.LinkLabel llEnlarge;
        private System.Windows.Forms.Button cmdDeleteArea;
        private System.Windows.Forms.Button cmdClear;
        private System.Windows.Forms.Button cmdRefreshArea;
        private System.Windows.Forms.Button cmdRegister;
        private System.Windows.Forms.Button cmdSaveArea;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.LinkLabel llValvitoSolutions;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// The sizes in this message must match the check in LoadImageToMap and the 615 by 400
        /// picture box set up in InitializeComponent.
        /// </summary>
        private string imageSizeErrMessage = "Your image must be less than the following size: \n\nWidth: 615\nHeight: 400\n\nPlease select an image that fits the size restriction.";
        private System.Windows.Forms.Label lblUnregisteredMessage;
        private System.Windows.Forms.Button cmdShowAllAreas;
		private bool imageSizeError = false;
		/// <summary>
		/// True while LoadImageToMap runs, so its own write to txtImageFile takes the clearing
		/// branch of txtImageFile_TextChanged instead of loading the file a second time.
		/// </summary>
		private bool imageIsLoading = false;
		/// <summary>
		/// Each Draw method sets this when it draws a point, and nothing in this form sets it back
		/// to false, so after the first drawn point the paint handlers always draw the unsaved area
		/// rather than the selected saved one.
		/// </summary>
		private bool newAreaStarted = false;
		/// <summary>
		/// Drawing done through CreateGraphics is not kept by the picture box, so it is lost on the
		/// next Refresh unless a paint handler draws it again.
		/// </summary>
		private Graphics objGraphics = null;
        private bool mblnLicensed = false;

        public frmPolyMapper()
        {
            InitializeComponent();
			coors = new Coordinates();
			cmdSaveArea.Enabled = false;
			cmdClear.Enabled = false;
			cmdShowAllAreas.Enabled = false;
			cmdRefreshArea.Enabled = false;
			cmdDeleteArea.Enabled = false;
			cmdCancel.Enabled=false;
            // With no points and no areas yet, this fills txtCode with an empty map element.
            GenerateCode();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPolyMapper));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.cmdClose = new System.Windows.Forms.Button();
			this.grpMapInfo = new System.Windows.Forms.GroupBox();
			this.txtImageFile = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdSelectImage = new System.Windows.Forms.Button();
			this.image = new System.Windows.Forms.GroupBox();
			this.lblUnregisteredMessage = new System.Windows.Forms.Label();
			this.imageToMap = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lstAreas = new System.Windows.Forms.ListBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.llEnlarge = new System.Windows.Forms.LinkLabel();
			this.cmdRefreshArea = new System.Windows.Forms.Button();
			this.cmdDeleteArea = new System.Windows.Forms.Button();
			this.cmdClear = new System.Windows.Forms.Button();
			this.cmdRegister = new System.Windows.Forms.Button();
			this.cmdSaveArea = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.llValvitoSolutions = new System.Windows.Forms.LinkLabel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.cmdShowAllAreas = new System.Windows.Forms.Button();
			this.grpMapInfo.SuspendLayout();
			this.image.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
			// 
			// cmdClose
			// 
			this.cmdClose.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(229)), ((System.Byte)(229)), ((System.Byte)(229)));
			this.cmdClose.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdClose.ForeColor = System.Drawing.Color.Black;
			this.cmdClose.Image = ((System.Drawing.Image)(resources.GetObject("cmdClose.Image")));
			this.cmdClose.Location = new System.Drawing.Point(676, 650);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(146, 29);
			this.cmdClose.TabIndex = 11;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// grpMapInfo
			// 
			this.grpMapInfo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(202)), ((System.Byte)(208)), ((System.Byte)(238)));
			this.grpMapInfo.Controls.Add(this.txtImageFile);
			this.grpMapInfo.Controls.Add(this.label1);
			this.grpMapInfo.Controls.Add(this.cmdSelectImage);
			this.grpMapInfo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpMapInfo.ForeColor = System.Drawing.Color.Black;
			this.grpMapInfo.Location = new System.Drawing.Point(6, 5);
			this.grpMapInfo.Name = "grpMapInfo";
			this.grpMapInfo.Size = new System.Drawing.Size(816, 56);
			this.grpMapInfo.TabIndex = 0;
			this.grpMapInfo.TabStop = false;
			this.grpMapInfo.Text = "Select the image you would like to map";
			// 
			// txtImageFile
			// 
			this.txtImageFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtImageFile.Location = new System.Drawing.Point(85, 25);
			this.txtImageFile.Name = "txtImageFile";
			this.txtImageFile.Size = new System.Drawing.Size(677, 21);
			this.txtImageFile.TabIndex = 0;
			this.txtImageFile.Text = "";
			this.txtImageFile.TextChanged += new System.EventHandler(this.txtImageFile_TextChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(7, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 13;
			this.label1.Text = "Image Path:";
			// 
			// cmdSelectImage
			// 
			this.cmdSelectImage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(229)), ((System.Byte)(229)), ((System.Byte)(229)));
			this.cmdSelectImage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdSelectImage.Image = ((System.Drawing.Image)(resources.GetObject("cmdSelectImage.Image")));
			this.cmdSelectImage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.cmdSelectImage.Location = new System.Drawing.Point(768, 22);
			this.cmdSelectImage.Name = "cmdSelectImage";
			this.cmdSelectImage.Size = new System.Drawing.Size(38, 26);
			this.cmdSelectImage.TabIndex = 1;
			this.cmdSelectImage.Click += new System.EventHandler(this.cmdSelectImage_Click);
			// 
			// image
			// 
			this.image.BackColor = System.Drawing.Color.Transparent;
			this.image.Controls.Add(this.lblUnregisteredMessage);
			this.image.Controls.Add(this.imageToMap);
			this.image.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.image.Location = new System.Drawing.Point(6, 62);
			this.image.Name = "image";
			this.image.Size = new System.Drawing.Size(625, 419);
			this.image.TabIndex = 1;
			this.image.TabStop = false;
			// 
			// lblUnregisteredMessage
			// 
			this.lblUnregisteredMessage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.lblUnregisteredMessage.Font = new System.Drawing.Font("Tahoma", 14.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUnregisteredMessage.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.lblUnregisteredMessage.Location = new System.Drawing.Point(168, 116);
			this.lblUnregisteredMessage.Name = "lblUnregisteredMessage";
			this.lblUnregisteredMessage.Size = new System.Drawing.Size(286, 20);
			this.lblUnregisteredMessage.TabIndex = 38;
			this.lblUnregisteredMessage.Text = "UN-REGISTERED VERSION";
			this.lblUnregisteredMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblUnregisteredMessage.Visible = false;
			// 
			// imageToMap
			// 
			this.imageToMap.BackColor = System.Drawing.Color.Transparent;
			this.imageToMap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.imageToMap.Image = ((System.Drawing.Image)(resources.GetObject("imageToMap.Image")));
			this.imageToMap.Location = new System.Drawing.Point(5, 12);
			this.imageToMap.Name = "imageToMap";
			this.imageToMap.Size = new System.Drawing.Size(615, 400);
			this.imageToMap.TabIndex = 9;
			this.imageToMap.TabStop = false;
			this.imageToMap.Paint += new System.Windows.Forms.PaintEventHandler(this.imageToMap_Paint);
			this.imageToMap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageToMap_MouseDown);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(202)), ((System.Byte)(208)), ((System.Byte)(238)));
			this.groupBox1.Controls.Add(this.lstAreas);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(638, 62);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(184, 419);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Your Mapped Areas";
			// 
			// lstAreas
			// 
			this.lstAreas.BackColor = System.Drawing.Color.White;
			this.lstAreas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstAreas.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstAreas.ItemHeight = 14;
			this.lstAreas.Location = new System.Drawing.Point(7, 20);
			this.lstAreas.Name = "lstAreas";
			this.lstAreas.ScrollAlwaysVisible = true;
			this.lstAreas.Size = new System.Drawing.Size(171, 394);
			this.lstAreas.TabIndex = 0;
			this.lstAreas.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstAreas_MouseUp);
			this.lstAreas.SelectedIndexChanged += new System.EventHandler(this.lstAreas_SelectedIndexChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(202)), ((System.Byte)(208)), ((System.Byte)(238)));
			this.groupBox2.Controls.Add(this.txtCode);
			this.groupBox2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(6, 518);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(816, 126);
			this.groupBox2.TabIndex = 8;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Your Generated Map Code";
			// 
			// txtCode
			// 
			this.txtCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCode.Location = new System.Drawing.Point(5, 17);
			this.txtCode.Multiline = true;
			this.txtCode.Name = "txtCode";
			this.txtCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtCode.Size = new System.Drawing.Size(805, 103);
			this.txtCode.TabIndex = 0;
			this.txtCode.Text = "";
			// 
			// llEnlarge
			// 
			this.llEnlarge.BackColor = System.Drawing.Color.Transparent;
			this.llEnlarge.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.llEnlarge.Location = new System.Drawing.Point(6, 646);
			this.llEnlarge.Name = "llEnlarge";
			this.llEnlarge.Size = new System.Drawing.Size(218, 19);
			this.llEnlarge.TabIndex = 9;
			this.llEnlarge.TabStop = true;
			this.llEnlarge.Text = "(+) View Enlarged Code Screen";
			this.llEnlarge.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llEnlarge_LinkClicked);
			// 
			// cmdRefreshArea
			// 
			this.cmdRefreshArea.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(229)), ((System.Byte)(229)), ((System.Byte)(229)));
			this.cmdRefreshArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdRefreshArea.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdRefreshArea.Enabled = false;
			this.cmdRefreshArea.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdRefreshArea.ForeColor = System.Drawing.Color.Black;
			this.cmdRefreshArea.Image = ((System.Drawing.Image)(resources.GetObject("cmdRefreshArea.Image")));
			this.cmdRefreshArea.Location = new System.Drawing.Point(523, 485);
			this.cmdRefreshArea.Name = "cmdRefreshArea";
			this.cmdRefreshArea.Size = new System.Drawing.Size(108, 28);
			this.cmdRefreshArea.TabIndex = 6;
			this.cmdRefreshArea.Click += new System.EventHandler(this.cmdRefreshArea_Click);
			// 
			// cmdDeleteArea
			// 
			this.cmdDeleteArea.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(229)), ((System.Byte)(229)), ((System.Byte)(229)));
			this.cmdDeleteArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdDeleteArea.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdDeleteArea.Enabled = false;
			this.cmdDeleteArea.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdDeleteArea.ForeColor = System.Drawing.Color.Black;
			this.cmdDeleteArea.Image = ((System.Drawing.Image)(resources.GetObject("cmdDeleteArea.Image")));
			this.cmdDeleteArea.Location = new System.Drawing.Point(222, 485);
			this.cmdDeleteArea.Name = "cmdDeleteArea";
			this.cmdDeleteArea.Size = new System.Drawing.Size(100, 28);
			this.cmdDeleteArea.TabIndex = 4;
			this.cmdDeleteArea.Click += new System.EventHandler(this.cmdDeleteArea_Click);
			// 
			// cmdClear
			// 
			this.cmdClear.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(229)), ((System.Byte)(229)), ((System.Byte)(229)));
			this.cmdClear.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClear.Enabled = false;
			this.cmdClear.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdClear.ForeColor = System.Drawing.Color.Black;
			this.cmdClear.Image = ((System.Drawing.Image)(resources.GetObject("cmdClear.Image")));
			this.cmdClear.Location = new System.Drawing.Point(330, 485);
			this.cmdClear.Name = "cmdClear";
			this.cmdClear.Size = new System.Drawing.Size(122, 28);
			this.cmdClear.TabIndex = 5;
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// cmdRegister
			// 
			this.cmdRegister.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(229)), ((System.Byte)(229)), ((System.Byte)(229)));
			this.cmdRegister.Image = ((System.Drawing.Image)(resources.GetObject("cmdRegister.Image")));
			this.cmdRegister.Location = new System.Drawing.Point(458, 650);
			this.cmdRegister.Name = "cmdRegister";
			this.cmdRegister.Size = new System.Drawing.Size(188, 29);
			this.cmdRegister.TabIndex = 10;
			this.cmdRegister.Click += new System.EventHandler(this.cmdRegister_Click);
			// 
			// cmdSaveArea
			// 
			this.cmdSaveArea.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(229)), ((System.Byte)(229)), ((System.Byte)(229)));
			this.cmdSaveArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdSaveArea.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdSaveArea.Enabled = false;
			this.cmdSaveArea.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdSaveArea.ForeColor = System.Drawing.Color.Black;
			this.cmdSaveArea.Image = ((System.Drawing.Image)(resources.GetObject("cmdSaveArea.Image")));
			this.cmdSaveArea.Location = new System.Drawing.Point(6, 485);
			this.cmdSaveArea.Name = "cmdSaveArea";
			this.cmdSaveArea.Size = new System.Drawing.Size(100, 28);
			this.cmdSaveArea.TabIndex = 2;
			this.cmdSaveArea.Click += new System.EventHandler(this.cmdSaveArea_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(229)), ((System.Byte)(229)), ((System.Byte)(229)));
			this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Enabled = false;
			this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdCancel.ForeColor = System.Drawing.Color.Black;
			this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
			this.cmdCancel.Location = new System.Drawing.Point(114, 485);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(100, 28);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(242, 649);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(29, 30);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 37;
			this.pictureBox2.TabStop = false;
			// 
			// llValvitoSolutions
			// 
			this.llValvitoSolutions.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.llValvitoSolutions.Location = new System.Drawing.Point(277, 655);
			this.llValvitoSolutions.Name = "llValvitoSolutions";
			this.llValvitoSolutions.Size = new System.Drawing.Size(163, 18);
			this.llValvitoSolutions.TabIndex = 12;
			this.llValvitoSolutions.TabStop = true;
			this.llValvitoSolutions.Text = "www.vendor-site.example";
			this.llValvitoSolutions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llValvitoSolutions_LinkClicked);
			// 
			// timer1
			// 
			this.timer1.Interval = 800;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// cmdShowAllAreas
			// 
			this.cmdShowAllAreas.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(229)), ((System.Byte)(229)), ((System.Byte)(229)));
			this.cmdShowAllAreas.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdShowAllAreas.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdShowAllAreas.Enabled = false;
			this.cmdShowAllAreas.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdShowAllAreas.ForeColor = System.Drawing.Color.Black;
			this.cmdShowAllAreas.Image = ((System.Drawing.Image)(resources.GetObject("cmdShowAllAreas.Image")));
			this.cmdShowAllAreas.Location = new System.Drawing.Point(638, 485);
			this.cmdShowAllAreas.Name = "cmdShowAllAreas";
			this.cmdShowAllAreas.Size = new System.Drawing.Size(184, 28);
			this.cmdShowAllAreas.TabIndex = 7;
			this.cmdShowAllAreas.Click += new System.EventHandler(this.cmdShowAllAreas_Click);
			// 
			// frmPolyMapper
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(828, 685);
			this.Controls.Add(this.cmdShowAllAreas);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.llValvitoSolutions);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdSaveArea);
			this.Controls.Add(this.cmdRegister);
			this.Controls.Add(this.cmdRefreshArea);
			this.Controls.Add(this.cmdDeleteArea);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.llEnlarge);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.image);
			this.Controls.Add(this.grpMapInfo);
			this.Controls.Add(this.cmdClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmPolyMapper";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Precision Image Mapper - Example Software Co.";
			this.Load += new System.EventHandler(this.frmPolyMapper_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmPolyMapper_Paint);
			this.grpMapInfo.ResumeLayout(false);
			this.image.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdSelectImage_Click(object sender, System.EventArgs e)
		{
		
			try
			{
				openFileDialog1.Filter = "gif (*.gif)|*.gif|bmp (*.bmp)|*.bmp|jpg (*.jpg)|*.jpg";
				// The chosen file is loaded by openFileDialog1_FileOk, which is raised only when
				// the user confirms a file.
				openFileDialog1.ShowDialog();
			}
			catch (Exception ex)
			{
				throw(ex);
			}

		}

		/// <summary>
		/// Click positions are picture box pixels, and these equal image pixels because
		/// LoadImageToMap sizes the box to the image.
		/// </summary>
		private void imageToMap_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A file must exist at the typed path, so clicks on the placeholder image before any
			// load are refused.
			if (txtImageFile.Text.Length > 0 && System.IO.File.Exists(txtImageFile.Text))
			{
				if (mblnLicensed)
				{
					Coordinate coordinate = new Coordinate();
					coordinate.X_Value = e.X;
					coordinate.Y_Value = e.Y;
					coors.Add(coordinate);

					DrawNewAreaPolygon();
					cmdSaveArea.Enabled = true;
					cmdCancel.Enabled = true;

				}
				else
				{
					//Stop any more points and polygons from being made when the application is not licensed.
					if (coors.Count < 4)
					{
						// The count includes saved points too. For example, three points clicked
						// gives Count 3, so the fourth click is kept and a fifth is refused.
						Coordinate coordinate = new Coordinate();
						coordinate.X_Value = e.X;
						coordinate.Y_Value = e.Y;
						coors.Add(coordinate);

						DrawNewAreaPolygon();
						cmdSaveArea.Enabled = true;
						cmdCancel.Enabled = true;
					}
					else
					{
						MessageBox.Show("Only 4 coordinate points are allowed in the UN-REGISTERED version.","Validation", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}

			}
			else
			{
				MessageBox.Show("You must select a valid image file before beginning the mapping process.","Validation",MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtImageFile.Focus();
			}

			// Refresh is enabled whenever any point exists, saved or not.
			if (coors.Count > 0)
			{
				cmdRefreshArea.Enabled = true;
			}
			else
			{
				cmdRefreshArea.Enabled = false;
			}

			GenerateCode();
		}

		/// <summary>
		/// Writes one area tag per name in lstAreas, in list order, with that area's points from
		/// GetCoordinates, then one more tag for any unsaved points. The result goes into txtCode
		/// and is also returned for frmViewCode.
		/// </summary>
		private string GenerateCode()
		{
			// generate the map code.

			string strCode = "";
			// Becomes true once an area tag has been written, so each later tag is preceded by a
			// line break.
			bool blnFirstArea = false;

			strCode = "<map name = " + '"' + "Your Map Name" + '"' + ">\r\n";

			for (int i=0;i<lstAreas.Items.Count;i++)
			{
				if (blnFirstArea == false)
				{
					// Example: area A with points (10,20), (30,40) and (50,60) gives alt="A" and
					// coords="10,20,30,40,50,60".
					strCode = strCode + "   " + "<area shape=" + '"' + "polygon" + '"' +  " alt=" + '"' + lstAreas.Items[i].ToString() + '"' + " coords=" + '"' + GetCoordinates(lstAreas.Items[i].ToString()) + '"' +" href=" + '"' + "http://www.areaurl.com" + '"' + ">";
				}
				else
				{
					strCode = strCode + "\r\n" + "   " + "<area shape=" + '"' + "polygon" + '"' + " alt=" + '"' + lstAreas.Items[i].ToString() + '"' + " coords=" + '"' + GetCoordinates(lstAreas.Items[i].ToString()) + '"' +" href=" + '"' + "http://www.areaurl.com" + '"' + ">";
				}

				blnFirstArea = true;
			}

			if (HasNewCoordinates())
			{
				// Comparing with the bare header shows whether any saved tag was written, which
				// decides whether the new area's tag needs a leading line break.
				if (strCode != "<map name = " + '"' + "Your Map Name" + '"' + ">\r\n")
				{
					strCode = strCode + "\r\n" + "   " + "<area shape=" + '"' + "polygon" + '"' + " alt=" + '"' + "<New Area>" + '"' + " coords=" + '"' + GetUnsavedCoordinates() + '"' +" href=" + '"' + "http://www.areaurl.com" + '"' + ">";
				}
				else
				{
					strCode = strCode + "   " + "<area shape=" + '"' + "polygon" + '"' + " alt=" + '"' + "<New Area>" + '"' + " coords=" + '"' + GetUnsavedCoordinates() + '"' +" href=" + '"' + "http://www.areaurl.com" + '"' + ">";
				}
			}

			strCode = strCode + "\r\n</map>";

			txtCode.Text = strCode;

			return strCode;
		}

		private string GetUnsavedCoordinates()
		{
			// get all the coordinates that do not yet belong to a saved area.

			string strCode = "";
		
			// Points (10,20) and (30,40) give "10,20,30,40"; with no unsaved points the result is
			// an empty string.
			foreach (Coordinate coordinate in coors)
			{
				if (coordinate.AreaName == "")
				{
					if (strCode.Length == 0)
					{
						strCode = coordinate.X_Value + "," + coordinate.Y_Value;
					}
					else
					{
						strCode = strCode + "," + coordinate.X_Value + "," + coordinate.Y_Value;
					}
				}
			}

			return strCode;
		}

		private string GetCoordinates(string AreaName)
		{
			// get all the coordinates for a particular area.

			string strCode = "";
		
			// Names are matched exactly, so two saved areas given the same name share all their
			// points here and in each tag that uses the name.
			foreach (Coordinate coordinate in coors)
			{
				if (coordinate.AreaName == AreaName)
				{
					if (strCode.Length == 0)
					{
						strCode = coordinate.X_Value + "," + coordinate.Y_Value;
					}
					else
					{
						strCode = strCode + "," + coordinate.X_Value + "," + coordinate.Y_Value;
					}
				}
			}

			return strCode;
		}

		/// <summary>
		/// Draws a 7 by 7 dot centred on each unsaved point, spanning x-3 to x+3, and a line to the
		/// next point in the collection. Unsaved points always trail the saved ones, because clicks
		/// append and saving stamps all unsaved points at once. The last point is not joined back
		/// to the first.
		/// </summary>
		private void DrawNewAreaPolygon()
		{
			if (this.txtImageFile.Text.Length > 0 && System.IO.File.Exists(txtImageFile.Text) && this.imageToMap.Image != null)
			{
				objGraphics = null;

				objGraphics = imageToMap.CreateGraphics();

				SolidBrush objBrush = new SolidBrush(System.Drawing.Color.Red);
				Pen objPen = new Pen(System.Drawing.Color.Red, 1.0F);

				for (int i = 0;i<coors.Count;i++)
				{
					if (coors[i].AreaName == "")
					{
						newAreaStarted = true;

						objGraphics.FillEllipse(objBrush, coors[i].X_Value - 3, coors[i].Y_Value - 3, 7, 7);

						if (coors.Count > i + 1)
						{
							objGraphics.DrawLine(objPen, coors[i].X_Value, coors[i].Y_Value, coors[i + 1].X_Value, coors[i + 1].Y_Value);

						}

					}
				}

			}
		}


		/// <summary>
		/// For each listed area, this walks the whole collection and joins a point to the next only
		/// when both carry that area's name, so separate areas are never linked to each other.
		/// </summary>
		private void DrawAllSavedAreaPolygon()
		{
			string AreaName = "";

			if (this.txtImageFile.Text.Length > 0 && System.IO.File.Exists(txtImageFile.Text) && this.imageToMap.Image != null)
			{
				objGraphics = null;

				objGraphics = imageToMap.CreateGraphics();

				if (lstAreas.Items.Count > 0)
				{
					for (int j = 0;j<lstAreas.Items.Count;j++)
					{

						AreaName = lstAreas.Items[j].ToString();

						SolidBrush objBrush = new SolidBrush(System.Drawing.Color.Red);
						Pen objPen = new Pen(System.Drawing.Color.Red, 1.0F);

						for (int i = 0;i<coors.Count;i++)
						{
							if (coors[i].AreaName == AreaName)
							{
								newAreaStarted = true;

								objGraphics.FillEllipse(objBrush, coors[i].X_Value - 3, coors[i].Y_Value - 3, 7, 7);

								if (coors.Count > i + 1)
								{
									if (coors[i + 1].AreaName == AreaName)
									{
										objGraphics.DrawLine(objPen, coors[i].X_Value, coors[i].Y_Value, coors[i + 1].X_Value, coors[i + 1].Y_Value);
									}
								}
							}
						}
					}
				}

			}
		}

		/// <summary>
		/// Draws like DrawAllSavedAreaPolygon but only for the one selected list entry; with no
		/// selection it creates the Graphics and draws nothing.
		/// </summary>
		private void DrawSavedAreaPolygon()
		{
			string AreaName = "";

			if (this.txtImageFile.Text.Length > 0 && System.IO.File.Exists(txtImageFile.Text) && this.imageToMap.Image != null)
			{
				objGraphics = null;

				objGraphics = imageToMap.CreateGraphics();

				if (lstAreas.SelectedItems.Count == 1)
				{
					AreaName = lstAreas.SelectedItem.ToString();

					SolidBrush objBrush = new SolidBrush(System.Drawing.Color.Red);
					Pen objPen = new Pen(System.Drawing.Color.Red, 1.0F);

					for (int i = 0;i<coors.Count;i++)
					{
						if (coors[i].AreaName == AreaName)
						{
							newAreaStarted = true;

							objGraphics.FillEllipse(objBrush, coors[i].X_Value - 3, coors[i].Y_Value - 3, 7, 7);

							if (coors.Count > i + 1)
							{
								if (coors[i + 1].AreaName == AreaName)
								{
									objGraphics.DrawLine(objPen, coors[i].X_Value, coors[i].Y_Value, coors[i + 1].X_Value, coors[i + 1].Y_Value);
								}
							}
						}
					}
				}

			}


		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Are you sure you want to delete all mapped areas?", "Verify Deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				ClearMap();
				GenerateCode();

				// After ClearMap both collections are empty, so each check below takes its
				// disabling branch.
				if (lstAreas.SelectedItems.Count == 1)
				{
					cmdDeleteArea.Enabled = true;
				}
				else
				{
					cmdDeleteArea.Enabled = false;
				}

				if (lstAreas.Items.Count > 0)
				{
					cmdClear.Enabled = true;
					cmdShowAllAreas.Enabled = true;
				}
				else
				{
					cmdClear.Enabled = false;
					cmdShowAllAreas.Enabled = false;
				}

				if (coors.Count > 0)
				{
					cmdRefreshArea.Enabled = true;
				}
				else
				{
					cmdRefreshArea.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Empties points and names together so the two never disagree. The Refresh wipes the dots,
		/// since the paint handler then finds no points to draw.
		/// </summary>
		private void ClearMap()
		{
			this.coors.Clear();
			this.lstAreas.Items.Clear();

			//Refresh the picture box image.
			imageToMap.Refresh();

		}

		/// <summary>
		/// Draws the overlay again after the picture box repaints its image; newAreaStarted decides
		/// which overlay.
		/// </summary>
		private void imageToMap_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (newAreaStarted == true)
			{
				DrawNewAreaPolygon();
			}
            else
            {
                DrawSavedAreaPolygon(); 
            }
		}

		private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			LoadImageToMap(openFileDialog1.FileName);
		}

		/// <summary>
		/// An image that fits is loaded and clears all points and areas, since they belong to the
		/// previous image. An oversize image leaves the current image, path and areas untouched.
		/// GenerateCode runs on every path through the finally block.
		/// </summary>
		private void LoadImageToMap(string strFileName)
		{
			try
			{
				imageSizeError = false;
				imageIsLoading = true;

				if (strFileName.Length > 0)
				{
					System.Drawing.Image img = System.Drawing.Image.FromFile(strFileName);

					// Example: 615 by 400 is accepted, while 616 by 10 is refused.
					if (img.Width > 615 || img.Height > 400)
					{
						imageSizeError = true;
						cmdSaveArea.Enabled = false;
						cmdCancel.Enabled = false;
						cmdDeleteArea.Enabled = false;
					}
					else
					{
						// Setting the text raises TextChanged while imageIsLoading is true, which
						// clears the map; the ClearMap call that follows does the same again.
						this.txtImageFile.Text = strFileName;

						this.ClearMap();

						// A 300 by 200 image gives a 300 by 200 box, so every click falls on the
						// image.
						this.imageToMap.Width = img.Width;
						this.imageToMap.Height = img.Height;

						//load the image into the picture box.
						this.imageToMap.Image = img;
					}

					if (imageSizeError == true)
					{
						MessageBox.Show(imageSizeErrMessage,"Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					}
				}
			}
			catch (Exception ex)
			{
				cmdSaveArea.Enabled = false;
				cmdCancel.Enabled = false;
				cmdDeleteArea.Enabled = false;

				MessageBox.Show("The selected file could not be loaded as an image.\n\n" + ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
			finally
			{
				imageIsLoading = false;
				GenerateCode();

			}
		}

		/// <summary>
		/// A typed path loads as soon as it names an existing file. Any other text, including a
		/// half-typed path, clears all points and areas.
		/// </summary>
		private void txtImageFile_TextChanged(object sender, System.EventArgs e)
		{
			if (!imageIsLoading && System.IO.File.Exists(txtImageFile.Text))
			{
				LoadImageToMap(txtImageFile.Text);
			}
			else
			{
				ClearMap();

				cmdSaveArea.Enabled = false;
				cmdCancel.Enabled = false;
				cmdDeleteArea.Enabled = false;
			}

		}

		/// <summary>
		/// True when at least one point has no area name yet; the loop scans the whole collection
		/// even after a match.
		/// </summary>
		private bool HasNewCoordinates()
		{
			bool retVal = false;

			foreach (Coordinate coordinate in coors)
			{
				if (coordinate.AreaName == "")
				{
					retVal = true;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Asks for a name and stamps it on every unsaved point. Cancelling the input box leaves
		/// the points unsaved and redraws them.
		/// </summary>
		private void cmdSaveArea_Click(object sender, System.EventArgs e)
		{
			string strAreaName = "";
			bool blnAllowToSave = false;

			try
			{
				if (HasNewCoordinates())
				{
					if (mblnLicensed)
					{
						blnAllowToSave = true;
					}
					else
					{
						// When unlicensed, saving is refused once one area is listed.
						if (lstAreas.Items.Count == 1)
						{
							blnAllowToSave = false;
						}
						else
						{
							blnAllowToSave = true;
						}
					}

					if (blnAllowToSave == true)
					{
						Utilities.InputBoxResult result;
	
						result = InputBox.Show("Enter a name for your area", "New Area", "");

						if (result.ReturnCode != System.Windows.Forms.DialogResult.Cancel)
						{

							strAreaName = result.Text;
							// An empty name is refused because an empty AreaName is what marks a
							// point as unsaved, so stamping it would change nothing.
							if (strAreaName.Length > 0)
							{
								lstAreas.Items.Add(strAreaName);
								lstAreas.ColumnWidth = 25;
									// The name is the only link between the points and the list
									// entry, so a name equal to an existing one merges both areas
									// in GetCoordinates and drawing.
									foreach (Coordinate coordinate in coors)
									{
										if (coordinate.AreaName == "")
										{
											coordinate.AreaName = strAreaName;
										}
									}

									cmdSaveArea.Enabled = false;
									cmdCancel.Enabled = false;

							}
							else
							{
								MessageBox.Show("You must enter the name of your area. (Example: Alberta)");
							}
						}
						else
						{
							if (newAreaStarted == true)
							{
								DrawNewAreaPolygon();
							}
                            else
                            {
                                DrawSavedAreaPolygon(); 
                            }
						}
					}
					else
					{
						MessageBox.Show("Only 1 area is allowed in the UN-REGISTERED version.","Validation", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}

				}
			}
			catch (Exception ex)
			{
				throw(ex);
			}
			finally
			{
				// Runs on every path, so the picture, markup and buttons match the collections
				// whether the save succeeded, was cancelled or was refused.
				imageToMap.Refresh();
				GenerateCode();

				if (lstAreas.SelectedItems.Count == 1)
				{
					cmdDeleteArea.Enabled = true;
				}
				else
				{
					cmdDeleteArea.Enabled = false;
				}

				if (lstAreas.Items.Count > 0)
				{
					cmdClear.Enabled = true;
					cmdShowAllAreas.Enabled = true;
				}
				else
				{
					cmdClear.Enabled = false;
					cmdShowAllAreas.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Refresh clears earlier dots and lets the paint handler draw its overlay; the selected
		/// area is then drawn on top.
		/// </summary>
		private void lstAreas_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			imageToMap.Refresh();
        
			DrawSavedAreaPolygon();

		}

		/// <summary>
		/// Redraws like the selection handler and enables Delete only when exactly one item is
		/// selected.
		/// </summary>
		private void lstAreas_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			imageToMap.Refresh();

			DrawSavedAreaPolygon();

			if (lstAreas.SelectedItems.Count == 1)
			{
				cmdDeleteArea.Enabled = true;
			}
			else
			{
				cmdDeleteArea.Enabled = false;
			}
		}

		/// <summary>
		/// Redraws the overlay when the form repaints, using the same newAreaStarted choice as the
		/// picture box handler.
		/// </summary>
		private void frmPolyMapper_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (newAreaStarted == true)
			{
				DrawNewAreaPolygon();
			}
			else
			{
				DrawSavedAreaPolygon();
			}
		}

		/// <summary>
		/// No Refresh comes first, so dots already on screen stay and are drawn over.
		/// </summary>
		private void cmdRefreshArea_Click(object sender, System.EventArgs e)
		{
			if (newAreaStarted == true)
			{
				DrawNewAreaPolygon();
			}
			else
			{
				DrawSavedAreaPolygon();
			}

			GenerateCode();

		}

		/// <summary>
		/// Rebuilds coors without the deleted name's points, keeping the others in their order.
		/// </summary>
		private void cmdDeleteArea_Click(object sender, System.EventArgs e)
		{
			string strAreaName = "";

			if (lstAreas.SelectedItems.Count > 0)
			{
				strAreaName = lstAreas.SelectedItem.ToString();

				if (MessageBox.Show("Are you sure you want to delete the following area: " + strAreaName + "?", "Verify Deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// With duplicate names only one list entry is removed, yet every point with
					// that name is dropped below.
					lstAreas.Items.Remove(strAreaName);

					//add just the coorindates that are not with the selected area.
					Coordinates coorsToKeep = new Coordinates();
		
					foreach (Coordinate coordinate in coors)
					{
						if (coordinate.AreaName != strAreaName)
						{
							coorsToKeep.Add(coordinate);
						}
					}

					coors.Clear();
					coors = coorsToKeep;

					// These settings of the delete button are replaced below, where the list
					// selection decides it.
					if (coors.Count > 0)
					{
						cmdDeleteArea.Enabled = true;
						cmdRefreshArea.Enabled = true;
					}
					else
					{
						cmdDeleteArea.Enabled = false;
						cmdRefreshArea.Enabled = false;
					}
				}
			}
			GenerateCode();

			if (lstAreas.SelectedItems.Count == 1)
			{
				cmdDeleteArea.Enabled = true;
			}
			else
			{
				cmdDeleteArea.Enabled = false;
			}

			if (lstAreas.Items.Count > 0)
			{
				cmdClear.Enabled = true;
				cmdShowAllAreas.Enabled = true;
			}
			else
			{
				cmdClear.Enabled = false;
				cmdShowAllAreas.Enabled = false;
			}
		}

		/// <summary>
		/// The markup passed in is generated fresh, and the overlay is drawn again once the modal
		/// window closes.
		/// </summary>
		private void llEnlarge_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			frmViewCode frm = new frmViewCode();

			frm.Code = GenerateCode();
			frm.ShowDialog(this);

			if (newAreaStarted == true)
			{
				DrawNewAreaPolygon();
			}
            else
            {
                DrawSavedAreaPolygon(); 
            }
		}

		/// <summary>
		/// Unlicensed, this shows the register button and the blinking banner, turns off the
		/// enlarged code view and shows a notice.
		/// </summary>
		private void frmPolyMapper_Load(object sender, System.EventArgs e)
		{
			if (!mblnLicensed)
			{
				cmdRegister.Visible = true;
				lblUnregisteredMessage.Visible = true;
				timer1.Enabled = true;
				llEnlarge.Enabled = false;

				MessageBox.Show("You are using an UN-REGISTERED version of this software.\n\nThe registered version includes the following additional features:\n\n- Unlimited areas can be mapped and code generated.  (Un-Registered only 1 area allowed)\n- Unlimited coordinate points can be included in a mapped area.  (Un-Registered only 4 coordinate points allowed)\n- Generated code can be viewed in a larger screen.\n- Registration reminders will be removed.","Un-Registered Software",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			else
			{
				llEnlarge.Enabled = true;
				cmdRegister.Visible = false;
				timer1.Enabled = false;
				lblUnregisteredMessage.Visible = false;
			}

		}

		private void cmdRegister_Click(object sender, System.EventArgs e)
		{
			frmRegister frm = new frmRegister();

			frm.ShowDialog(this);
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Are you sure you want to cancel the current area?", "Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				//remove any new coordinates.  just refresh picture box by removing new points.
				Coordinates coorsToKeep = new Coordinates();
		
				foreach (Coordinate coordinate in coors)
				{
					if (coordinate.AreaName != "")
					{
						coorsToKeep.Add(coordinate);
					}
				}

				coors.Clear();
				coors = coorsToKeep;

				if (coors.Count > 0)
				{
					cmdDeleteArea.Enabled = true;
					cmdRefreshArea.Enabled = true;
				}
				else
				{
					cmdDeleteArea.Enabled = false;
					cmdRefreshArea.Enabled = false;
				}


				// Refresh repaints the image so the dropped points disappear, and no unsaved
				// points remain to be drawn again.
				imageToMap.Refresh();
				cmdCancel.Enabled = false;
				cmdSaveArea.Enabled = false;
				GenerateCode();
			}
		}

		/// <summary>
		/// Starts a browser process at the site shown on the link.
		/// </summary>
		private void llValvitoSolutions_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Process.Start("IExplore", "http://www.vendor-site.example");
		}

		/// <summary>
		/// Every 800 ms the banner switches between Red and DarkRed. Its starting colour is
		/// neither, so the first tick sets Red.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (lblUnregisteredMessage.ForeColor == System.Drawing.Color.Red)
			{
				this.lblUnregisteredMessage.ForeColor = System.Drawing.Color.DarkRed;
			}
			else
			{
				this.lblUnregisteredMessage.ForeColor = System.Drawing.Color.Red;
			}
		}

		/// <summary>
		/// Draws every saved area over the screen without a Refresh first; the drawing lasts until
		/// the next repaint.
		/// </summary>
		private void cmdShowAllAreas_Click(object sender, System.EventArgs e)
		{
			DrawAllSavedAreaPolygon();
			GenerateCode();
		}
}
}
