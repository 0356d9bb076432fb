namespace MobileDynamicImage
{
	public partial class DynamicImageEditor
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.FileInfoGroupBox = new System.Windows.Forms.GroupBox();
			this.imageSourceLabel = new System.Windows.Forms.Label();
			this.imageSourceFileTextBox = new System.Windows.Forms.TextBox();
			this.imageSourceBrowseButton = new System.Windows.Forms.Button();
			this.scalingGroupBox = new System.Windows.Forms.GroupBox();
			this.autoSizeCheckBox = new System.Windows.Forms.CheckBox();
			this.scalePanel = new System.Windows.Forms.Panel();
			this.scaleLabel = new System.Windows.Forms.Label();
			this.scalePercent = new System.Windows.Forms.NumericUpDown();
			this.scaleOnLabel = new System.Windows.Forms.Label();
			this.scaleOnComboBox = new System.Windows.Forms.ComboBox();
			this.aspectCheckBox = new System.Windows.Forms.CheckBox();
			this.transformGroupBox = new System.Windows.Forms.GroupBox();
			this.ditherLabel = new System.Windows.Forms.Label();
			this.ditherComboBox = new System.Windows.Forms.ComboBox();
			this.brightnessPanel = new System.Windows.Forms.Panel();
			this.brightnessLabel = new System.Windows.Forms.Label();
			this.brightnessComboBox = new System.Windows.Forms.ComboBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.ericssonPictureBox = new System.Windows.Forms.PictureBox();
			this.ericssonPreviewPictureBox = new System.Windows.Forms.PictureBox();
			this.nokiaPictureBox = new System.Windows.Forms.PictureBox();
			this.nokiaPreviewPictureBox = new System.Windows.Forms.PictureBox();
			this.iPaqPictureBox = new System.Windows.Forms.PictureBox();
			this.iPaqPreviewPictureBox = new System.Windows.Forms.PictureBox();
			this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
			this.components.Add(this.openFileDialog2);
			this.imageSourceFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.components.Add(this.imageSourceFileDialog);
			this.saveFolderDialog = new System.Windows.Forms.OpenFileDialog();
			this.components.Add(this.saveFolderDialog);
			this.FileInfoGroupBox.SuspendLayout();
			this.scalingGroupBox.SuspendLayout();
			this.scalePanel.SuspendLayout();
			this.transformGroupBox.SuspendLayout();
			this.brightnessPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scalePercent)).BeginInit();
			this.SuspendLayout();
			//
			// FileInfoGroupBox
			//
			this.FileInfoGroupBox.Location = new System.Drawing.Point(12, 12);
			this.FileInfoGroupBox.Size = new System.Drawing.Size(330, 80);
			this.FileInfoGroupBox.Text = "Image source";
			this.FileInfoGroupBox.Name = "FileInfoGroupBox";
			this.FileInfoGroupBox.Controls.Add(this.imageSourceLabel);
			this.FileInfoGroupBox.Controls.Add(this.imageSourceFileTextBox);
			this.FileInfoGroupBox.Controls.Add(this.imageSourceBrowseButton);
			//
			// imageSourceLabel
			//
			this.imageSourceLabel.AutoSize = true;
			this.imageSourceLabel.Location = new System.Drawing.Point(10, 22);
			this.imageSourceLabel.Text = "Source file or http:// address";
			this.imageSourceLabel.Name = "imageSourceLabel";
			//
			// imageSourceFileTextBox
			//
			this.imageSourceFileTextBox.Location = new System.Drawing.Point(10, 44);
			this.imageSourceFileTextBox.Size = new System.Drawing.Size(230, 20);
			this.imageSourceFileTextBox.Name = "imageSourceFileTextBox";
			this.imageSourceFileTextBox.Leave += new System.EventHandler(this.imageSourceFileTextBox_Leave);
			//
			// imageSourceBrowseButton
			//
			this.imageSourceBrowseButton.Location = new System.Drawing.Point(248, 42);
			this.imageSourceBrowseButton.Size = new System.Drawing.Size(72, 24);
			this.imageSourceBrowseButton.Text = "Browse...";
			this.imageSourceBrowseButton.Name = "imageSourceBrowseButton";
			this.imageSourceBrowseButton.Click += new System.EventHandler(this.imageSourceBrowseButton_Click);
			//
			// scalingGroupBox
			//
			this.scalingGroupBox.Location = new System.Drawing.Point(12, 100);
			this.scalingGroupBox.Size = new System.Drawing.Size(330, 130);
			this.scalingGroupBox.Text = "Scaling";
			this.scalingGroupBox.Name = "scalingGroupBox";
			this.scalingGroupBox.Controls.Add(this.autoSizeCheckBox);
			this.scalingGroupBox.Controls.Add(this.scalePanel);
			//
			// autoSizeCheckBox
			//
			this.autoSizeCheckBox.AutoSize = true;
			this.autoSizeCheckBox.Location = new System.Drawing.Point(10, 22);
			this.autoSizeCheckBox.Text = "Auto size image";
			this.autoSizeCheckBox.Name = "autoSizeCheckBox";
			this.autoSizeCheckBox.CheckedChanged += new System.EventHandler(this.autoSizeCheckBox_Changed);
			//
			// scalePanel
			//
			this.scalePanel.Location = new System.Drawing.Point(10, 46);
			this.scalePanel.Size = new System.Drawing.Size(310, 78);
			this.scalePanel.Name = "scalePanel";
			this.scalePanel.Controls.Add(this.scaleLabel);
			this.scalePanel.Controls.Add(this.scalePercent);
			this.scalePanel.Controls.Add(this.scaleOnLabel);
			this.scalePanel.Controls.Add(this.scaleOnComboBox);
			this.scalePanel.Controls.Add(this.aspectCheckBox);
			//
			// scaleLabel
			//
			this.scaleLabel.AutoSize = true;
			this.scaleLabel.Location = new System.Drawing.Point(0, 4);
			this.scaleLabel.Text = "Scale percent";
			this.scaleLabel.Name = "scaleLabel";
			//
			// scalePercent
			//
			this.scalePercent.Location = new System.Drawing.Point(110, 2);
			this.scalePercent.Maximum = new decimal(100);
			this.scalePercent.Minimum = new decimal(1);
			this.scalePercent.Size = new System.Drawing.Size(60, 20);
			this.scalePercent.Name = "scalePercent";
			this.scalePercent.ValueChanged += new System.EventHandler(this.scalePercent_Changed);
			//
			// scaleOnLabel
			//
			this.scaleOnLabel.AutoSize = true;
			this.scaleOnLabel.Location = new System.Drawing.Point(0, 30);
			this.scaleOnLabel.Text = "Scale on";
			this.scaleOnLabel.Name = "scaleOnLabel";
			//
			// scaleOnComboBox
			//
			this.scaleOnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.scaleOnComboBox.Items.AddRange(new object[] { "Height", "Width" });
			this.scaleOnComboBox.Location = new System.Drawing.Point(110, 28);
			this.scaleOnComboBox.Size = new System.Drawing.Size(120, 21);
			this.scaleOnComboBox.Name = "scaleOnComboBox";
			this.scaleOnComboBox.SelectedIndexChanged += new System.EventHandler(this.scaleOnComboBox_Changed);
			//
			// aspectCheckBox
			//
			this.aspectCheckBox.AutoSize = true;
			this.aspectCheckBox.Location = new System.Drawing.Point(0, 56);
			this.aspectCheckBox.Text = "Maintain aspect ratio";
			this.aspectCheckBox.Name = "aspectCheckBox";
			this.aspectCheckBox.CheckedChanged += new System.EventHandler(this.aspectCheckBox_CheckedChanged);
			//
			// transformGroupBox
			//
			this.transformGroupBox.Location = new System.Drawing.Point(12, 238);
			this.transformGroupBox.Size = new System.Drawing.Size(330, 92);
			this.transformGroupBox.Text = "Dithering";
			this.transformGroupBox.Name = "transformGroupBox";
			this.transformGroupBox.Controls.Add(this.ditherLabel);
			this.transformGroupBox.Controls.Add(this.ditherComboBox);
			this.transformGroupBox.Controls.Add(this.brightnessPanel);
			//
			// ditherLabel
			//
			this.ditherLabel.AutoSize = true;
			this.ditherLabel.Location = new System.Drawing.Point(10, 24);
			this.ditherLabel.Text = "Dither";
			this.ditherLabel.Name = "ditherLabel";
			//
			// ditherComboBox
			//
			this.ditherComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ditherComboBox.Items.AddRange(new object[] { "Black and white", "No dithering", "Graytone" });
			this.ditherComboBox.Location = new System.Drawing.Point(120, 20);
			this.ditherComboBox.Size = new System.Drawing.Size(180, 21);
			this.ditherComboBox.Name = "ditherComboBox";
			this.ditherComboBox.SelectedIndexChanged += new System.EventHandler(this.ditherComboBox_Changed);
			//
			// brightnessPanel
			//
			this.brightnessPanel.Location = new System.Drawing.Point(10, 50);
			this.brightnessPanel.Size = new System.Drawing.Size(310, 30);
			this.brightnessPanel.Name = "brightnessPanel";
			this.brightnessPanel.Controls.Add(this.brightnessLabel);
			this.brightnessPanel.Controls.Add(this.brightnessComboBox);
			//
			// brightnessLabel
			//
			this.brightnessLabel.AutoSize = true;
			this.brightnessLabel.Location = new System.Drawing.Point(0, 4);
			this.brightnessLabel.Text = "Brightness";
			this.brightnessLabel.Name = "brightnessLabel";
			//
			// brightnessComboBox
			//
			this.brightnessComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.brightnessComboBox.Items.AddRange(new object[] { "Lightest", "Lighter", "Normal", "Darker", "Darkest", "Automatic" });
			this.brightnessComboBox.Location = new System.Drawing.Point(110, 0);
			this.brightnessComboBox.Size = new System.Drawing.Size(180, 21);
			this.brightnessComboBox.Name = "brightnessComboBox";
			this.brightnessComboBox.SelectedIndexChanged += new System.EventHandler(this.BrightnessComboBox_Changed);
			//
			// okButton
			//
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(186, 400);
			this.okButton.Size = new System.Drawing.Size(75, 24);
			this.okButton.Text = "OK";
			this.okButton.Name = "okButton";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			//
			// cancelButton
			//
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(267, 400);
			this.cancelButton.Size = new System.Drawing.Size(75, 24);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			//
			// ericssonPictureBox
			//
			this.ericssonPictureBox.BackColor = System.Drawing.Color.DimGray;
			this.ericssonPictureBox.Location = new System.Drawing.Point(360, 12);
			this.ericssonPictureBox.Size = new System.Drawing.Size(160, 236);
			this.ericssonPictureBox.Name = "ericssonPictureBox";
			//
			// ericssonPreviewPictureBox
			//
			this.ericssonPreviewPictureBox.BackColor = System.Drawing.Color.White;
			this.ericssonPreviewPictureBox.Location = new System.Drawing.Point(376, 50);
			this.ericssonPreviewPictureBox.Size = new System.Drawing.Size(128, 160);
			this.ericssonPreviewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.ericssonPreviewPictureBox.Name = "ericssonPreviewPictureBox";
			//
			// nokiaPictureBox
			//
			this.nokiaPictureBox.BackColor = System.Drawing.Color.DimGray;
			this.nokiaPictureBox.Location = new System.Drawing.Point(532, 12);
			this.nokiaPictureBox.Size = new System.Drawing.Size(208, 284);
			this.nokiaPictureBox.Name = "nokiaPictureBox";
			//
			// nokiaPreviewPictureBox
			//
			this.nokiaPreviewPictureBox.BackColor = System.Drawing.Color.White;
			this.nokiaPreviewPictureBox.Location = new System.Drawing.Point(548, 50);
			this.nokiaPreviewPictureBox.Size = new System.Drawing.Size(176, 208);
			this.nokiaPreviewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.nokiaPreviewPictureBox.Name = "nokiaPreviewPictureBox";
			//
			// iPaqPictureBox
			//
			this.iPaqPictureBox.BackColor = System.Drawing.Color.DimGray;
			this.iPaqPictureBox.Location = new System.Drawing.Point(752, 12);
			this.iPaqPictureBox.Size = new System.Drawing.Size(272, 412);
			this.iPaqPictureBox.Name = "iPaqPictureBox";
			//
			// iPaqPreviewPictureBox
			//
			this.iPaqPreviewPictureBox.BackColor = System.Drawing.Color.White;
			this.iPaqPreviewPictureBox.Location = new System.Drawing.Point(768, 58);
			this.iPaqPreviewPictureBox.Size = new System.Drawing.Size(240, 320);
			this.iPaqPreviewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.iPaqPreviewPictureBox.Name = "iPaqPreviewPictureBox";
			//
			// openFileDialog2
			//
			//
			// imageSourceFileDialog
			//
			this.imageSourceFileDialog.Filter = "Image files (*.bmp;*.gif;*.jpg;*.jpeg;*.png)|*.bmp;*.gif;*.jpg;*.jpeg;*.png|All files (*.*)|*.*";
			this.imageSourceFileDialog.Title = "Dynamic Image source";
			//
			// saveFolderDialog
			//
			//
			// DynamicImageEditor
			//
			this.ClientSize = new System.Drawing.Size(1036, 436);
			this.Controls.Add(this.ericssonPreviewPictureBox);
			this.Controls.Add(this.nokiaPreviewPictureBox);
			this.Controls.Add(this.iPaqPreviewPictureBox);
			this.Controls.Add(this.ericssonPictureBox);
			this.Controls.Add(this.nokiaPictureBox);
			this.Controls.Add(this.iPaqPictureBox);
			this.Controls.Add(this.FileInfoGroupBox);
			this.Controls.Add(this.scalingGroupBox);
			this.Controls.Add(this.transformGroupBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DynamicImageEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Dynamic Image Properties";
			((System.ComponentModel.ISupportInitialize)(this.scalePercent)).EndInit();
			this.FileInfoGroupBox.ResumeLayout(false);
			this.scalingGroupBox.ResumeLayout(false);
			this.scalePanel.ResumeLayout(false);
			this.transformGroupBox.ResumeLayout(false);
			this.brightnessPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
