using System;
using System.Windows.Forms;
using App.Resources;
namespace QuaroRio
{

public partial class QuaroRio : System.Windows.Forms.Form
{
	/// <summary>
	/// Builds all controls; every layout value comes from embedded data offsets.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuaroRio));
		this.progressBar = new System.Windows.Forms.ProgressBar();
		this.downloadButton = new System.Windows.Forms.Button();
		this.cancelButton = new System.Windows.Forms.Button();
		this.gpsCaptionLabel = new System.Windows.Forms.Label();
		this.rdCaptionLabel = new System.Windows.Forms.Label();
		this.percentLabel = new System.Windows.Forms.Label();
		this.continueCheckBox = new System.Windows.Forms.CheckBox();
		this.logoPictureBox = new System.Windows.Forms.PictureBox();
		this.iconPictureBox = new System.Windows.Forms.PictureBox();
		this.rdVersionLabel = new System.Windows.Forms.Label();
		this.gpsVersionLabel = new System.Windows.Forms.Label();
		this.mainPanel = new System.Windows.Forms.Panel();
		this.fileInfoLabel = new System.Windows.Forms.Label();
		this.countLabel = new System.Windows.Forms.Label();
		this.titleLabel = new System.Windows.Forms.Label();
		this.imageList = new System.Windows.Forms.ImageList(this.components);
		((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
		this.mainPanel.SuspendLayout();
		this.SuspendLayout();
		// progressBar
		this.progressBar.BackColor = System.Drawing.Color.White;
		this.progressBar.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(380), EmbeddedDataReader.ReadInt32(384));
		this.progressBar.Name = LocalizedStrings.GetString(167);
		this.progressBar.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(388), EmbeddedDataReader.ReadInt32(392));
		this.progressBar.Style = (System.Windows.Forms.ProgressBarStyle)EmbeddedDataReader.ReadInt32(396);
		this.progressBar.TabIndex = EmbeddedDataReader.ReadInt32(400);
		// downloadButton
		this.downloadButton.FlatStyle = (System.Windows.Forms.FlatStyle)EmbeddedDataReader.ReadInt32(404);
		this.downloadButton.Font = new System.Drawing.Font(LocalizedStrings.GetString(192), EmbeddedDataReader.ReadSingle(408), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt32(412), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt32(416), (byte)EmbeddedDataReader.ReadInt32(420));
		this.downloadButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(424), EmbeddedDataReader.ReadInt32(428));
		this.downloadButton.Name = LocalizedStrings.GetString(205);
		this.downloadButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(432), EmbeddedDataReader.ReadInt32(436));
		this.downloadButton.TabIndex = EmbeddedDataReader.ReadInt32(440);
		this.downloadButton.Text = LocalizedStrings.GetString(226);
		this.downloadButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(444) != 0;
		this.downloadButton.Click += new System.EventHandler(this.OnDownloadClicked);
		// cancelButton
		this.cancelButton.Enabled = EmbeddedDataReader.ReadInt32(448) != 0;
		this.cancelButton.FlatStyle = (System.Windows.Forms.FlatStyle)EmbeddedDataReader.ReadInt32(452);
		this.cancelButton.Font = new System.Drawing.Font(LocalizedStrings.GetString(192), EmbeddedDataReader.ReadSingle(456), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt32(460), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt32(464), (byte)EmbeddedDataReader.ReadInt32(468));
		this.cancelButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(472), EmbeddedDataReader.ReadInt32(476));
		this.cancelButton.Name = LocalizedStrings.GetString(243);
		this.cancelButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(480), EmbeddedDataReader.ReadInt32(484));
		this.cancelButton.TabIndex = EmbeddedDataReader.ReadInt32(488);
		this.cancelButton.Text = LocalizedStrings.GetString(270);
		this.cancelButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(492) != 0;
		this.cancelButton.Click += new System.EventHandler(this.OnCancelClicked);
		// gpsCaptionLabel
		this.gpsCaptionLabel.AutoSize = EmbeddedDataReader.ReadInt32(496) != 0;
		this.gpsCaptionLabel.Font = new System.Drawing.Font(LocalizedStrings.GetString(192), EmbeddedDataReader.ReadSingle(500), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt32(504), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt32(508), (byte)EmbeddedDataReader.ReadInt32(512));
		this.gpsCaptionLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(516), EmbeddedDataReader.ReadInt32(520));
		this.gpsCaptionLabel.Name = LocalizedStrings.GetString(291);
		this.gpsCaptionLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(524), EmbeddedDataReader.ReadInt32(528));
		this.gpsCaptionLabel.TabIndex = EmbeddedDataReader.ReadInt32(532);
		this.gpsCaptionLabel.Text = LocalizedStrings.GetString(318);
		// rdCaptionLabel
		this.rdCaptionLabel.AutoSize = EmbeddedDataReader.ReadInt32(536) != 0;
		this.rdCaptionLabel.Font = new System.Drawing.Font(LocalizedStrings.GetString(192), EmbeddedDataReader.ReadSingle(540), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt32(544), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt32(548), (byte)EmbeddedDataReader.ReadInt32(552));
		this.rdCaptionLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(556), EmbeddedDataReader.ReadInt32(560));
		this.rdCaptionLabel.Name = LocalizedStrings.GetString(353);
		this.rdCaptionLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(564), EmbeddedDataReader.ReadInt32(568));
		this.rdCaptionLabel.TabIndex = EmbeddedDataReader.ReadInt32(572);
		this.rdCaptionLabel.Text = LocalizedStrings.GetString(378);
		// percentLabel
		this.percentLabel.AutoSize = EmbeddedDataReader.ReadInt32(576) != 0;
		this.percentLabel.BackColor = System.Drawing.Color.Transparent;
		this.percentLabel.Font = new System.Drawing.Font(LocalizedStrings.GetString(192), EmbeddedDataReader.ReadSingle(580), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt32(584), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt32(588), (byte)EmbeddedDataReader.ReadInt32(592));
		this.percentLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(596), EmbeddedDataReader.ReadInt32(600));
		this.percentLabel.Name = LocalizedStrings.GetString(405);
		this.percentLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(604), EmbeddedDataReader.ReadInt32(608));
		this.percentLabel.TabIndex = EmbeddedDataReader.ReadInt32(612);
		this.percentLabel.Text = LocalizedStrings.GetString(438);
		this.percentLabel.TextAlign = (System.Drawing.ContentAlignment)EmbeddedDataReader.ReadInt32(616);
		// continueCheckBox
		this.continueCheckBox.AutoSize = EmbeddedDataReader.ReadInt32(620) != 0;
		this.continueCheckBox.Checked = EmbeddedDataReader.ReadInt32(624) != 0;
		this.continueCheckBox.CheckState = (System.Windows.Forms.CheckState)EmbeddedDataReader.ReadInt32(628);
		this.continueCheckBox.Enabled = EmbeddedDataReader.ReadInt32(632) != 0;
		this.continueCheckBox.Font = new System.Drawing.Font(LocalizedStrings.GetString(192), EmbeddedDataReader.ReadSingle(636), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt32(640), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt32(644), (byte)EmbeddedDataReader.ReadInt32(648));
		this.continueCheckBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(652), EmbeddedDataReader.ReadInt32(656));
		this.continueCheckBox.Name = LocalizedStrings.GetString(445);
		this.continueCheckBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(660), EmbeddedDataReader.ReadInt32(664));
		this.continueCheckBox.TabIndex = EmbeddedDataReader.ReadInt32(668);
		this.continueCheckBox.Text = LocalizedStrings.GetString(472);
		this.continueCheckBox.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(672) != 0;
		this.continueCheckBox.Visible = EmbeddedDataReader.ReadInt32(676) != 0;
		// logoPictureBox
		this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject(LocalizedStrings.GetString(487))));
		this.logoPictureBox.InitialImage = ((System.Drawing.Image)(resources.GetObject(LocalizedStrings.GetString(522))));
		this.logoPictureBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(680), EmbeddedDataReader.ReadInt32(684));
		this.logoPictureBox.Name = LocalizedStrings.GetString(571);
		this.logoPictureBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(688), EmbeddedDataReader.ReadInt32(692));
		this.logoPictureBox.TabIndex = EmbeddedDataReader.ReadInt32(696);
		this.logoPictureBox.TabStop = EmbeddedDataReader.ReadInt32(700) != 0;
		// iconPictureBox
		this.iconPictureBox.Image = ((System.Drawing.Image)(resources.GetObject(LocalizedStrings.GetString(594))));
		this.iconPictureBox.InitialImage = ((System.Drawing.Image)(resources.GetObject(LocalizedStrings.GetString(629))));
		this.iconPictureBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(704), EmbeddedDataReader.ReadInt32(708));
		this.iconPictureBox.Name = LocalizedStrings.GetString(678);
		this.iconPictureBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(712), EmbeddedDataReader.ReadInt32(716));
		this.iconPictureBox.TabIndex = EmbeddedDataReader.ReadInt32(720);
		this.iconPictureBox.TabStop = EmbeddedDataReader.ReadInt32(724) != 0;
		this.iconPictureBox.Visible = EmbeddedDataReader.ReadInt32(728) != 0;
		// rdVersionLabel
		this.rdVersionLabel.AutoSize = EmbeddedDataReader.ReadInt32(732) != 0;
		this.rdVersionLabel.Font = new System.Drawing.Font(LocalizedStrings.GetString(192), EmbeddedDataReader.ReadSingle(736), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt32(740), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt32(744), (byte)EmbeddedDataReader.ReadInt32(748));
		this.rdVersionLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(752), EmbeddedDataReader.ReadInt32(756));
		this.rdVersionLabel.Name = LocalizedStrings.GetString(701);
		this.rdVersionLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(760), EmbeddedDataReader.ReadInt32(764));
		this.rdVersionLabel.TabIndex = EmbeddedDataReader.ReadInt32(768);
		// gpsVersionLabel
		this.gpsVersionLabel.AutoSize = EmbeddedDataReader.ReadInt32(772) != 0;
		this.gpsVersionLabel.Font = new System.Drawing.Font(LocalizedStrings.GetString(192), EmbeddedDataReader.ReadSingle(776), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt32(780), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt32(784), (byte)EmbeddedDataReader.ReadInt32(788));
		this.gpsVersionLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(792), EmbeddedDataReader.ReadInt32(796));
		this.gpsVersionLabel.Name = LocalizedStrings.GetString(720);
		this.gpsVersionLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(800), EmbeddedDataReader.ReadInt32(804));
		this.gpsVersionLabel.TabIndex = EmbeddedDataReader.ReadInt32(808);
		// mainPanel
		this.mainPanel.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt32(812);
		this.mainPanel.Controls.Add(this.iconPictureBox);
		this.mainPanel.Controls.Add(this.fileInfoLabel);
		this.mainPanel.Controls.Add(this.countLabel);
		this.mainPanel.Controls.Add(this.titleLabel);
		this.mainPanel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(816), EmbeddedDataReader.ReadInt32(820));
		this.mainPanel.Name = LocalizedStrings.GetString(741);
		this.mainPanel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(824), EmbeddedDataReader.ReadInt32(828));
		this.mainPanel.TabIndex = EmbeddedDataReader.ReadInt32(832);
		// fileInfoLabel
		this.fileInfoLabel.AutoSize = EmbeddedDataReader.ReadInt32(836) != 0;
		this.fileInfoLabel.Font = new System.Drawing.Font(LocalizedStrings.GetString(754), EmbeddedDataReader.ReadSingle(840), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt32(844), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt32(848), (byte)EmbeddedDataReader.ReadInt32(852));
		this.fileInfoLabel.ForeColor = System.Drawing.Color.Navy;
		this.fileInfoLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(856), EmbeddedDataReader.ReadInt32(860));
		this.fileInfoLabel.Name = LocalizedStrings.GetString(759);
		this.fileInfoLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(864), EmbeddedDataReader.ReadInt32(868));
		this.fileInfoLabel.TabIndex = EmbeddedDataReader.ReadInt32(872);
		this.fileInfoLabel.Text = LocalizedStrings.GetString(318);
		// countLabel
		this.countLabel.AutoSize = EmbeddedDataReader.ReadInt32(876) != 0;
		this.countLabel.Font = new System.Drawing.Font(LocalizedStrings.GetString(754), EmbeddedDataReader.ReadSingle(880), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt32(884), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt32(888), (byte)EmbeddedDataReader.ReadInt32(892));
		this.countLabel.ForeColor = System.Drawing.Color.Navy;
		this.countLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(896), EmbeddedDataReader.ReadInt32(900));
		this.countLabel.Name = LocalizedStrings.GetString(788);
		this.countLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(904), EmbeddedDataReader.ReadInt32(908));
		this.countLabel.TabIndex = EmbeddedDataReader.ReadInt32(912);
		this.countLabel.Text = LocalizedStrings.GetString(378);
		// titleLabel
		this.titleLabel.AutoSize = EmbeddedDataReader.ReadInt32(916) != 0;
		this.titleLabel.Font = new System.Drawing.Font(LocalizedStrings.GetString(192), EmbeddedDataReader.ReadSingle(920), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt32(924), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt32(928), (byte)EmbeddedDataReader.ReadInt32(932));
		this.titleLabel.ForeColor = System.Drawing.Color.Navy;
		this.titleLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt32(936), EmbeddedDataReader.ReadInt32(940));
		this.titleLabel.Name = LocalizedStrings.GetString(815);
		this.titleLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(944), EmbeddedDataReader.ReadInt32(948));
		this.titleLabel.TabIndex = EmbeddedDataReader.ReadInt32(952);
		// imageList
		this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(LocalizedStrings.GetString(848))));
		this.imageList.TransparentColor = System.Drawing.Color.Transparent;
		this.imageList.Images.SetKeyName(EmbeddedDataReader.ReadInt32(956), LocalizedStrings.GetString(893));
		this.imageList.Images.SetKeyName(EmbeddedDataReader.ReadInt32(960), LocalizedStrings.GetString(914));
		this.imageList.Images.SetKeyName(EmbeddedDataReader.ReadInt32(964), LocalizedStrings.GetString(939));
		this.imageList.Images.SetKeyName(EmbeddedDataReader.ReadInt32(968), LocalizedStrings.GetString(962));
		//-- main form
		this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)EmbeddedDataReader.ReadInt32(972);
		this.AutoSizeMode = (System.Windows.Forms.AutoSizeMode)EmbeddedDataReader.ReadInt32(976);
		this.ClientSize = new System.Drawing.Size(EmbeddedDataReader.ReadInt32(980), EmbeddedDataReader.ReadInt32(984));
		this.Controls.Add(this.mainPanel);
		this.Controls.Add(this.rdVersionLabel);
		this.Controls.Add(this.gpsVersionLabel);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.percentLabel);
		this.Controls.Add(this.logoPictureBox);
		this.Controls.Add(this.downloadButton);
		this.Controls.Add(this.progressBar);
		this.Controls.Add(this.continueCheckBox);
		this.Controls.Add(this.gpsCaptionLabel);
		this.Controls.Add(this.rdCaptionLabel);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject(LocalizedStrings.GetString(989))));
		this.Name = LocalizedStrings.GetString(1010);
		this.ShowInTaskbar = EmbeddedDataReader.ReadInt32(988) != 0;
		this.StartPosition = (System.Windows.Forms.FormStartPosition)EmbeddedDataReader.ReadInt32(992);
		this.Text = LocalizedStrings.GetString(1037);
		this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HandleFormClosed);
		((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
		this.mainPanel.ResumeLayout(EmbeddedDataReader.ReadInt32(996) != 0);
		this.mainPanel.PerformLayout();
		this.ResumeLayout(EmbeddedDataReader.ReadInt32(1000) != 0);
		this.PerformLayout();
	}
}
}
