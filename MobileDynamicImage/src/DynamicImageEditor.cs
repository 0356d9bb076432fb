using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace MobileDynamicImage
{	
	/// <summary>
	/// Form used to configure the ASP.Net Server Control for Mobile Dynamic Images.
	/// </summary>
	public partial class DynamicImageEditor : System.Windows.Forms.Form
	{
        private System.Windows.Forms.GroupBox FileInfoGroupBox;		
        private System.Windows.Forms.OpenFileDialog openFileDialog2;		
        private System.Windows.Forms.OpenFileDialog imageSourceFileDialog;		
        private System.Windows.Forms.PictureBox ericssonPictureBox;		
        private System.Windows.Forms.GroupBox transformGroupBox;		
        private System.Windows.Forms.Label ditherLabel;		
        private System.Windows.Forms.ComboBox ditherComboBox;		
        private System.Windows.Forms.Panel brightnessPanel;		
        private System.Windows.Forms.Label brightnessLabel;		
        private System.Windows.Forms.ComboBox brightnessComboBox;		
        private System.Windows.Forms.PictureBox iPaqPreviewPictureBox;		
        private System.Windows.Forms.Button okButton;		
        private System.Windows.Forms.Label imageSourceLabel;		
        private System.Windows.Forms.TextBox imageSourceFileTextBox;		
        private System.Windows.Forms.Button imageSourceBrowseButton;		
        private System.Windows.Forms.PictureBox iPaqPictureBox;		
        private System.Windows.Forms.Button cancelButton;		
        private System.Windows.Forms.PictureBox nokiaPreviewPictureBox;		
        private System.Windows.Forms.GroupBox scalingGroupBox;		
        private System.Windows.Forms.CheckBox autoSizeCheckBox;		
        private System.Windows.Forms.Panel scalePanel;		
        private System.Windows.Forms.Label scaleLabel;		
        private System.Windows.Forms.NumericUpDown scalePercent;		
        private System.Windows.Forms.ComboBox scaleOnComboBox;		
        private System.Windows.Forms.Label scaleOnLabel;		
        private System.Windows.Forms.PictureBox nokiaPictureBox;		
        private System.Windows.Forms.PictureBox ericssonPreviewPictureBox;		
        private System.Windows.Forms.OpenFileDialog saveFolderDialog;	
        private DynamicImage _dynamicImageControl;
        private DynamicImage _scratchControl;
        private System.Windows.Forms.CheckBox aspectCheckBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Setup the editor form based on the supplied Dynamic Image control
        /// </summary>
        /// <param name="dImage">Control to be used for setup.</param>
		public DynamicImageEditor(DynamicImage dImage)
		{			
		    _dynamicImageControl = dImage;
		    // The scratch copy is made before anything else so that every edit in this dialog goes
		    // to _scratchControl; the supplied control is changed only by UpdateControl when OK is
		    // pressed.
		    CreateControlCopy();                            
			InitializeComponent();
			// This must run after InitializeComponent because it writes to the form's controls,
			// which do not exist before that call.
			SetControlValues();
		}

        /// <summary>
        /// Create a copy of the supplied control
        /// </summary>
        private void CreateControlCopy()
        {
            _scratchControl = new DynamicImage();
            _scratchControl.AutoConvert = _dynamicImageControl.AutoConvert;
            _scratchControl.AutoSizeImage = _dynamicImageControl.AutoSizeImage;
            _scratchControl.DynamicImageSource = _dynamicImageControl.DynamicImageSource;
            _scratchControl.ImageBrightness = _dynamicImageControl.ImageBrightness;
            _scratchControl.ImageDitherMethod = _dynamicImageControl.ImageDitherMethod;
            _scratchControl.ImageUrl = _dynamicImageControl.ImageUrl;
            _scratchControl.ScaleBasedOn = _dynamicImageControl.ScaleBasedOn;
            _scratchControl.ScalePercent = _dynamicImageControl.ScalePercent;
            _scratchControl.MaintainAspectRatio = _dynamicImageControl.MaintainAspectRatio;
        }

        /// <summary>
        /// Update the properties of the supplied control
        /// </summary>
        private void UpdateControl()
        {
            // This must list the same properties as CreateControlCopy; a property added to one
            // list but not the other is either lost on OK or never shown in the editor.
            _dynamicImageControl.AutoConvert = _scratchControl.AutoConvert;
            _dynamicImageControl.AutoSizeImage = _scratchControl.AutoSizeImage;
            _dynamicImageControl.DynamicImageSource = _scratchControl.DynamicImageSource;
            _dynamicImageControl.ImageBrightness = _scratchControl.ImageBrightness;
            _dynamicImageControl.ImageDitherMethod = _scratchControl.ImageDitherMethod;
            _dynamicImageControl.ImageUrl = _scratchControl.ImageUrl;
            _dynamicImageControl.ScaleBasedOn = _scratchControl.ScaleBasedOn;
            _dynamicImageControl.ScalePercent = _scratchControl.ScalePercent;
            _dynamicImageControl.MaintainAspectRatio = _scratchControl.MaintainAspectRatio;
        }

        /// <summary>
        /// Update all editor content based on the supplied control
        /// </summary>
        private void SetControlValues()
        {
            SetFileOptions();
            SetResizeOptions();
            SetDitherOptions();
            UpdatePreviewImages();
        }

        /// <summary>
        /// Update content based on supplied control file options
        /// </summary>
        private void SetFileOptions()
        {            
            imageSourceFileTextBox.Text = _scratchControl.DynamicImageSource;
        }

        /// <summary>
        /// Update content based on supplied resize options
        /// </summary>
        private void SetResizeOptions()
        {
            // With auto size off, the scale controls are only disabled and keep their last values;
            // the scratch scale settings are not written to them.
            if(_scratchControl.AutoSizeImage)
            {
                autoSizeCheckBox.Checked = true;
                scalePanel.Enabled = true;
                // Setting Value or SelectedIndex can raise the change handlers, which call back
                // into this method. They write back the same values, and these controls raise
                // change events only when a value differs, so the re-entry ends.
                scalePercent.Value = _scratchControl.ScalePercent;
                // Index 1 means width and any other value means height. This must stay in step
                // with scaleOnComboBox_Changed.
                if(_scratchControl.ScaleBasedOn == ScaleBasedOnType.Scaling_Width)
                    scaleOnComboBox.SelectedIndex = 1;
                else
                    scaleOnComboBox.SelectedIndex = 0;

                aspectCheckBox.Checked = _scratchControl.MaintainAspectRatio;
            }
            else
            {
                autoSizeCheckBox.Checked = false;
                scalePanel.Enabled = false;                
            }
        }

        /// <summary>
        /// Update content based on supplied dither options
        /// </summary>
        private void SetDitherOptions()
        {
            // The combo index order here must match ditherComboBox_Changed. Brightness is enabled
            // only for the two dithering modes. An enum value not listed leaves the previous
            // selection in place.
            switch(_scratchControl.ImageDitherMethod)
            {
                case DitherMethod.Dither_BlackAndWhite: ditherComboBox.SelectedIndex = 0; brightnessPanel.Enabled = true; break;
                case DitherMethod.Dither_NoDithering: ditherComboBox.SelectedIndex = 1; brightnessPanel.Enabled = false; break;
                case DitherMethod.Dither_Graytone: ditherComboBox.SelectedIndex = 2; brightnessPanel.Enabled = true; break;

            }
            // Index order must match BrightnessComboBox_Changed.
            switch(_scratchControl.ImageBrightness)
            {
                case Brightness.Brightness_Lightest: brightnessComboBox.SelectedIndex = 0; break;
                case Brightness.Brightness_Lighter: brightnessComboBox.SelectedIndex = 1; break;
                case Brightness.Brightness_Normal: brightnessComboBox.SelectedIndex = 2; break;
                case Brightness.Brightness_Darker: brightnessComboBox.SelectedIndex = 3; break;
                case Brightness.Brightness_Darkest: brightnessComboBox.SelectedIndex = 4; break;
                case Brightness.Brightness_Automatic: brightnessComboBox.SelectedIndex = 5; break;
            }
        }

        /// <summary>
        /// Update preview images to display according to the selected settings.
        /// </summary>
        private void UpdatePreviewImages()
        {
            // An empty source skips loading, so the previews keep whatever images they last
            // showed.
            if(_scratchControl.DynamicImageSource != string.Empty)
            {
                // Any failure in loading, sizing or generating is shown in a message once the dialog is
                // open (not for each change handler that runs while it is built), and the previews keep
                // their last images.
                try
                {
                    System.Drawing.Image image = DynamicImageConverter.LoadImage(_scratchControl.DynamicImageSource);

                    Size ericssonSize, nokiaSize, iPaqSize;
                    // With auto size off, all three previews use the source image's own size,
                    // whatever the preview box sizes are.
                    if(_scratchControl.AutoSizeImage)
                    {
                        ericssonSize = DynamicImageConverter.CalculateImageDimensions(image.Size, ericssonPreviewPictureBox.Size, _scratchControl.ScaleBasedOn, _scratchControl.ScalePercent, _scratchControl.MaintainAspectRatio);
                        nokiaSize = DynamicImageConverter.CalculateImageDimensions(image.Size, nokiaPreviewPictureBox.Size, _scratchControl.ScaleBasedOn, _scratchControl.ScalePercent, _scratchControl.MaintainAspectRatio);
                        iPaqSize = DynamicImageConverter.CalculateImageDimensions(image.Size, iPaqPreviewPictureBox.Size, _scratchControl.ScaleBasedOn, _scratchControl.ScalePercent, _scratchControl.MaintainAspectRatio);
                    }
                    else
                    {
                        ericssonSize = image.Size;
                        nokiaSize = image.Size;
                        iPaqSize = image.Size;
                    }

                    // The replaced previews and the loaded source are released once the new previews are shown.
                    System.Drawing.Image[] replaced = { ericssonPreviewPictureBox.Image, nokiaPreviewPictureBox.Image, iPaqPreviewPictureBox.Image };
                    ericssonPreviewPictureBox.Image = DynamicImageConverter.GenerateImage(image, ericssonSize, false, _scratchControl.ImageDitherMethod, _scratchControl.ImageBrightness);
                    nokiaPreviewPictureBox.Image    = DynamicImageConverter.GenerateImage(image, nokiaSize, false, _scratchControl.ImageDitherMethod, _scratchControl.ImageBrightness);
                    iPaqPreviewPictureBox.Image     = DynamicImageConverter.GenerateImage(image, iPaqSize, true, _scratchControl.ImageDitherMethod, _scratchControl.ImageBrightness);
                    image.Dispose();
                    foreach(System.Drawing.Image old in replaced)
                        if(old != null)
                            old.Dispose();
                }
                catch(Exception error)
                {
                    if(Visible)
                        MessageBox.Show(error.Message, "Error");
                }
            }
        }

        /// <summary>
        /// Handle click of file browse buton.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">Events arguments for this event.</param>
        private void imageSourceBrowseButton_Click(object sender, System.EventArgs e)
        {            
            // A cancelled dialog leaves the source as it was.
            if(imageSourceFileDialog.ShowDialog() != DialogResult.OK)
                return;
            if(File.Exists(imageSourceFileDialog.FileName))
            {
                imageSourceFileTextBox.Text = imageSourceFileDialog.FileName;
                _scratchControl.DynamicImageSource = imageSourceFileDialog.FileName;
                UpdatePreviewImages();            
            }
            else
                MessageBox.Show("Please select a valid image file to be used as the Dynamic Image source.", "Error");
        }

        /// <summary>
        /// Handle leave of file text box.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">Events arguments for this event.</param>
        private void imageSourceFileTextBox_Leave(object sender, System.EventArgs e)
        {
            if(File.Exists(imageSourceFileTextBox.Text) || imageSourceFileTextBox.Text.StartsWith("http://"))
            {               
                _scratchControl.DynamicImageSource = imageSourceFileTextBox.Text;
                UpdatePreviewImages();            
            }
            else
            {
                MessageBox.Show("Please enter a valid image file to be used as the Dynamic Image source.", "Error");                
                // A rejected entry is replaced by the current scratch source, so the box never
                // keeps a value the scratch control does not hold.
                imageSourceFileTextBox.Text = _scratchControl.DynamicImageSource;
            }
        }

        /// <summary>
        /// Handle change to auto size check box.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">Events arguments for this event.</param>
        private void autoSizeCheckBox_Changed(object sender, System.EventArgs e)
        {
            // The scratch value is set first because SetResizeOptions reads AutoSizeImage to
            // decide whether to enable the scale panel.
            _scratchControl.AutoSizeImage = autoSizeCheckBox.Checked;            
            SetResizeOptions();
            UpdatePreviewImages();
        }

        /// <summary>
        /// Handle change to scaling percentage.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">Events arguments for this event.</param>
        private void scalePercent_Changed(object sender, System.EventArgs e)
        {
            // Convert.ToInt32 rounds a decimal to the nearest even integer on a tie, so 12.5
            // becomes 12 and 13.5 becomes 14.
            _scratchControl.ScalePercent = Convert.ToInt32(scalePercent.Value);
            SetResizeOptions();
            UpdatePreviewImages();
        }

        /// <summary>
        /// Handle change to scale on options.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">Events arguments for this event.</param>
        private void scaleOnComboBox_Changed(object sender, System.EventArgs e)
        {
            if(scaleOnComboBox.SelectedIndex == 1)
                _scratchControl.ScaleBasedOn = ScaleBasedOnType.Scaling_Width;
            else
                _scratchControl.ScaleBasedOn = ScaleBasedOnType.Scaling_Height;
            SetResizeOptions();
            UpdatePreviewImages();
        }

        /// <summary>
        /// Handle change to aspect ratio.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">Events arguments for this event.</param>
        private void aspectCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the preview is refreshed here; the other resize controls do not depend on this
            // setting.
            _scratchControl.MaintainAspectRatio = aspectCheckBox.Checked;            
            UpdatePreviewImages();
        }

        /// <summary>
        /// Handle change to ditering options.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">Events arguments for this event.</param>
        private void ditherComboBox_Changed(object sender, System.EventArgs e)
        {
            // The index order must match SetDitherOptions. No dithering disables brightness, since
            // only the dithering modes use it.
            switch(ditherComboBox.SelectedIndex)
            {
                case 0: _scratchControl.ImageDitherMethod = DitherMethod.Dither_BlackAndWhite; brightnessPanel.Enabled = true; break;
                case 1: _scratchControl.ImageDitherMethod = DitherMethod.Dither_NoDithering; brightnessPanel.Enabled = false; break;
                case 2: _scratchControl.ImageDitherMethod = DitherMethod.Dither_Graytone; brightnessPanel.Enabled = true; break;
            }

            UpdatePreviewImages();
        }

        /// <summary>
        /// Handle change to brightness options.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">Events arguments for this event.</param>
        private void BrightnessComboBox_Changed(object sender, System.EventArgs e)
        {
            // The index order must match SetDitherOptions.
            switch(brightnessComboBox.SelectedIndex)
            {
                case 0: _scratchControl.ImageBrightness = Brightness.Brightness_Lightest; break;
                case 1: _scratchControl.ImageBrightness = Brightness.Brightness_Lighter; break;
                case 2: _scratchControl.ImageBrightness = Brightness.Brightness_Normal; break;
                case 3: _scratchControl.ImageBrightness = Brightness.Brightness_Darker; break;
                case 4: _scratchControl.ImageBrightness = Brightness.Brightness_Darkest; break;
                case 5: _scratchControl.ImageBrightness = Brightness.Brightness_Automatic; break;
            }

            UpdatePreviewImages();
        }

        /// <summary>
        /// Handle button press.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">Events arguments for this event.</param>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            // Closing without UpdateControl discards every edit, because all edits went to the
            // scratch copy.
            this.Close();
        }

        /// <summary>
        /// Handle button press.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">Events arguments for this event.</param>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            // The scratch settings are copied to the supplied control before the form closes. This
            // is the only path that changes it.
            UpdateControl();
            this.Close();
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
