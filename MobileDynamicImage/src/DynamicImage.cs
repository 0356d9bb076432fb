using System;
using System.IO;
using System.Web;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web.Mobile;
using System.Web.UI.MobileControls;
using System.Configuration;

namespace MobileDynamicImage
{
	[Editor(typeof(DynamicImageComponentEditor), typeof(ComponentEditor))]
	[Description("Automatically converts images to the appropriate format and size for a mobile device"), DefaultProperty("DynamicImageSource"), Designer(typeof(DynamicImageDesigner))]
	public class DynamicImage: System.Web.UI.MobileControls.Image {
		// Held while a request checks for and writes a converted file, so two requests do not write one file at once.
		private static readonly object saveLock = new object();

		/// <summary>
		/// Represents the path to the source image.     
		/// </summary>
		[Description("Location of the source image.  May be physical folder, or web location"),Category("Dynamic File Info")]
		public String DynamicImageSource 
		{
			get
			{
				String tmp = (String)ViewState["DynamicImageSource"];
				// An unset source reads as empty, so callers never see null.
				return (tmp == null) ? String.Empty : tmp;
			}
			set 
			{ 
				ViewState["DynamicImageSource"]=value;
			}
		}

		/// <summary>
		/// Represents a boolean value to indicate if the image should be scaled to fit the device.
		/// </summary>
		[Description("Determines if the image will be resized"),DefaultValue(true),Category("Dynamic Scaling")]
		public Boolean AutoSizeImage
		{
			get
			{
				object tmp = ViewState["AutoSizeImage"];
				// Defaults to true when never set, matching the DefaultValue attribute.
				return (tmp == null) ? true : (Boolean)tmp;
			}
			set 
			{ 
				ViewState["AutoSizeImage"]=value;
			}
		}

        /// <summary>
        /// Gets or sets the ScaleBasedOn property
        /// </summary>
        [Description("Determines which aspect of the device screen that should be used for scaling"), Category("Dynamic Scaling"), DefaultValueAttribute(ScaleBasedOnType.Screen)]
        public ScaleBasedOnType ScaleBasedOn
        {
            get
            {
                object tmp = ViewState["ScaleBasedOnType"];
                return (tmp == null) ? ScaleBasedOnType.Screen : (ScaleBasedOnType)tmp;
            }
            set
            {
                ViewState["ScaleBasedOnType"] = value;
            }
        }



		/// <summary>
		/// Represents the scaled percent size of the device screen that the image should be.
		/// Should only be used in conjunction with AutoSize and ScaleBasedOn.
		/// </summary>
		[Description("Percent of Screen that the image should be scaled to.  Used in conjuction with the ScaleBasedOn property."),Category("Dynamic Scaling"),DefaultValue(100)]
		public Int32 ScalePercent
		{	
			
			get
			{
				object tmp = ViewState["ScalePercent"];
				// Unset means 100 percent, matching the DefaultValue attribute.
				return (tmp == null) ? 100 : (int)tmp;
			}	
			set
			{
			    
			    // Values above 100 are stored as 100; zero and negatives are kept as given.
			    if(value<=100)
    				ViewState["ScalePercent"]=value;
  			    else
			      ViewState["ScalePercent"] = 100;
			}	
		}


        
   
		/// <summary>
		/// Gets or sets the MaintainAspectRatio property.
		/// </summary>
		[Category("Dynamic Scaling"),Description("Determines if the aspect ratio of the image will be maintained durring scaling"),DefaultValue(true)]
		public Boolean MaintainAspectRatio
		{
			get 
			{
				object tmp = ViewState["MaintainAspectRatio"];
				return (tmp == null) ? true : (Boolean)tmp;
			}
			set
			{
				ViewState["MaintainAspectRatio"] = value;
			}
		}

		/// <summary>
		/// Represents a boolean value to indicate if the image should be auto converted.
		/// If false the control will act like a Mobile:Image control
		/// </summary>
		[Description("Determines if the image should be auto converted.  If false the control will act like a Mobile:Image control"),DefaultValue(true),Category("Dynamic File Info")]
		public Boolean AutoConvert
		{
			get
			{
				object tmp = ViewState["AutoConvert"];
				return (tmp == null) ? true : (Boolean)tmp;
			}
			set 
			{ 
				ViewState["AutoConvert"]=value;
			}
		}

		/// <summary>
		/// Represents the Type of Dithering used if the image is converted to an indexed format.
		/// </summary>
		[DefaultValue(DitherMethod.None),Category("Dynamic Dithering"),Description("The Dithering technique to use for dithering the image")]
		public DitherMethod ImageDitherMethod
		{
			get
			{
				object tmp = ViewState["ImageDitherMethod"];
				return (tmp == null) ? DitherMethod.None : (DitherMethod)tmp;
			}	
			set { ViewState["ImageDitherMethod"] = value; }
		}

		/// <summary>
		/// Represents the relative brightness of the source image.  This value affects the accuracy of the dithering technique.
		/// Set the brightness property to best capture the darker and lighter parts of the image.       
		/// </summary>
		[Category("Dynamic Dithering"),Description("Relative Brightness of the source image.  Used when the image is dithered."),DefaultValue(Brightness.Normal)]
		public Brightness ImageBrightness
		{
			get
			{
				object tmp = ViewState["ImageBrightness"];
				return (tmp == null) ? Brightness.Normal : (Brightness)tmp;
			}
			set  
			{
				ViewState["ImageBrightness"] = value;
			}
		}

		#region HELPER METHODS

		protected override void Render(HtmlTextWriter writer)
		{
			if(AutoConvert) 
			{	
				try
				{
					// The generated URL replaces ImageUrl before the base render, so the base
					// Image control emits the converted copy instead of the source.
					ImageUrl = GenerateDynamicImage();
				}
				catch 
				{
					// Rethrowing here leaves a render failure visible rather than falling back to
					// the unconverted source.
					throw;
				}
			}
			
			base.Render (writer);
		}

		/// <summary>
		/// This method dynamically generates a new image to match the format
		/// and properties specified or selected by the browsing device.
		/// </summary>
		protected string GenerateDynamicImage() 
		{
			//LOAD origin image
			System.Drawing.Image imgLoadedImage = DynamicImageConverter.LoadImage(DynamicImageSource);

			//GET target device screen size															 
			Size sizeScreen = GetDeviceScreenSize();

			//DETERMINE target format, format type, color capable
			ImageFormatType targetType = determineMimeType();
			Boolean isColorDevice = determineColorDevice();

			//DETERMINE calculated size
			Size sizeTarget = DynamicImageConverter.CalculateImageDimensions(imgLoadedImage.Size,
				sizeScreen,
				ScaleBasedOn,
				ScalePercent,
				MaintainAspectRatio);
			if(!AutoSizeImage)
				sizeTarget = imgLoadedImage.Size;

			//DETERMINE new dynamic image name
			Boolean isWebImage = DynamicImageSource.StartsWith("http://");

			// The file name encodes size, format and, for a monochrome device, dither settings; it is
			// the cache key checked below.
			string strDynamicImageName = determineDynamicImageName(sizeTarget,
				targetType,
				isWebImage);
			
			// This may create the default folder as a side effect.
			string imagePath = determineSaveLocation();

			//DETERMINE if dynamic image has been generated -- (there is a check before the Image is created)
			lock(saveLock)
			if(!File.Exists(imagePath + strDynamicImageName)) 
			{
                // Conversion only runs when no file with this name exists yet; an existing file is
                // served as is, even if the source image has since changed.
                System.Drawing.Image imgGeneratedImage = DynamicImageConverter.GenerateImage(imgLoadedImage,
					sizeTarget,
					isColorDevice,
					ImageDitherMethod,
					ImageBrightness);                

				DynamicImageConverter.SaveDynamicImage(imgGeneratedImage,
					targetType,
					imagePath + strDynamicImageName);
				imgGeneratedImage.Dispose();
			}
			imgLoadedImage.Dispose();

			//SET URL
			return determineSaveURL() + strDynamicImageName;         
		}


       private Size GetDeviceScreenSize() 
        {
            MobileCapabilities dcDevInfo = (MobileCapabilities) Page.Request.Browser;
            return new Size(dcDevInfo.ScreenPixelsWidth,dcDevInfo.ScreenPixelsHeight);
        }

        private ImageFormatType determineMimeType()
        {
            MobileCapabilities dcDevInfo = (MobileCapabilities)Page.Request.Browser;
            // Any unrecognised or missing preferred MIME type falls back to GIF.
            switch (dcDevInfo.PreferredImageMime)
            {
                case "image/gif":
                    return ImageFormatType.GIF;
                case "image/vnd.wap.wbmp":
                    return ImageFormatType.WBMP;
                case "image/png":
                    return ImageFormatType.PNG;
                case "image/bmp":
                    return ImageFormatType.BMP;
                default:
                    return ImageFormatType.GIF;
            }
        }

        private Boolean determineColorDevice()
        {
            MobileCapabilities dcDevInfo = (MobileCapabilities)Page.Request.Browser;

            return dcDevInfo.IsColor;

        }



		/// <summary>
		/// Provides a unique name for the dynamic image, based on the source image name and folder, mime type and dimensions
		/// (Last_Path_Fragment_before_period_FolderHash_ImageDimensions.format) = myImage_1A2B3C4D_H90_W90.GIF       
		/// </summary>
		private string determineDynamicImageName(Size imageDimensions,
			ImageFormatType targetFormat,
			Boolean isWebImage) 
		{
			string strDynamicImageName = string.Empty;
			int nStart;
			int nEnd;

			if(isWebImage) 
			{
				// Web sources get a time-based name instead of one from the path, so they rarely
				// match an existing file and are usually regenerated on each render.
				strDynamicImageName = "web" + DateTime.Now.GetHashCode();
			} 
			else 
			{
				// Backslash and slash both separate folders; with none, nStart is 0 and the name
				// starts at the beginning of the source string.
				nStart = DynamicImageSource.LastIndexOfAny(new char[] {'\\', '/'}) + 1;
				// Example: "C:\img\logo.png" gives nStart 7, nEnd 4, name "logo".
				nEnd = DynamicImageSource.LastIndexOf(".") - nStart;
				// With no period in the last fragment the whole fragment is the name.
				if(nEnd < 0)
					nEnd = DynamicImageSource.Length - nStart;
				// The folder goes in as a hash, so files of one name in different folders stay apart.
				strDynamicImageName = DynamicImageSource.Substring(nStart,nEnd) + "_" + DynamicImageSource.Substring(0,nStart).GetHashCode().ToString("X8");
			}   

            // Example: a 90 by 120 target yields "logo_1A2B3C4D_H90_W120".
            strDynamicImageName = strDynamicImageName + "_H" + imageDimensions.Height + "_W" + imageDimensions.Width;

			

			// Dither information is only relevent if the device is monochrome, so it also keeps a
			// colour and a monochrome device of the same size and format apart
			if (!determineColorDevice())  
            {
				// GetHashCode on these enums gives their underlying numeric values, so each dither
				// and brightness pair gets its own cached file.
				strDynamicImageName = strDynamicImageName +
					"_D" + ImageDitherMethod.GetHashCode()  +
					"_B" + ImageBrightness.GetHashCode();
			}       
         
			// The extension is the enum name, e.g. "logo_1A2B3C4D_H90_W120.GIF".
			strDynamicImageName = strDynamicImageName + "." + targetFormat.ToString();

			return strDynamicImageName;
		}



		/// <summary>
		/// This method determines the path where Dynamic Image should save the file.
		/// </summary>

		private string determineSaveLocation()
		{
			//GET Application Physical Path
			string strAppPath = Page.Request.PhysicalApplicationPath;


			//GET the MobileDynamicImagePath from web.config - Determines where MobileDynamicImages
			//will save files, if specified.
			if(ConfigurationSettings.AppSettings["MobileDynamicImagePath"] != null &&
				Directory.Exists(ConfigurationSettings.AppSettings["MobileDynamicImagePath"].ToString()))
			{
				//DETERMINE "/" or "\" Generated Paths

				if(ConfigurationSettings.AppSettings["MobileDynamicImagePath"].ToString().EndsWith("/"))
				{
					// The configured folder is used only when it already exists; otherwise the
					// application folder is used instead.
					return ConfigurationSettings.AppSettings["MobileDynamicImagePath"].ToString();
				}
				else
				{
					// A trailing "/" is appended so the file name can be concatenated directly.
					return ConfigurationSettings.AppSettings["MobileDynamicImagePath"].ToString()+"/";
				}
			}
			else
			{
				//USES Application Path
				string strPath = strAppPath + "MobileDynamicImages" + Path.DirectorySeparatorChar;

				if(!Directory.Exists(strPath))
				{
					// Created on first use so the existence check and the save have a folder to
					// work with.
					Directory.CreateDirectory(strPath);
				}

				return strPath;
			}
		}

		/// <summary>
		/// Determines what the path should be after the file name part of the URL
		/// for which the Dynamic Image is saved to.
		/// </summary>
		private string determineSaveURL()
		{
			// This URL must point at the same place as the save location, or the emitted address
			// will not find the file.
			if(ConfigurationSettings.AppSettings["MobileDynamicImageURL"] != null)
			{
				//DETERMINE "/" to Path 
				if(ConfigurationSettings.AppSettings["MobileDynamicImageURL"].ToString().EndsWith("/"))
				{
					return ConfigurationSettings.AppSettings["MobileDynamicImageURL"].ToString();
				}
				else
				{
					return ConfigurationSettings.AppSettings["MobileDynamicImageURL"].ToString()+"/";
				}
			}
			else
			{
                // Rooted at the application, matching the default "MobileDynamicImages" folder under
                // the application root from a page in any folder.
                return ResolveUrl("~/MobileDynamicImages/");
			}
		}



		#endregion
	}
}
