namespace MobileDynamicImage
{
	/// <summary>
	/// Which aspect of the device screen an image is scaled to.
	/// </summary>
	public enum ScaleBasedOnType
	{
		Screen,
		Scaling_Width,
		Scaling_Height
	}

	/// <summary>
	/// How an image is reduced to black and white for a monochrome device.
	/// </summary>
	public enum DitherMethod
	{
		Dither_BlackAndWhite,
		Dither_NoDithering,
		Dither_Graytone,
		None = Dither_NoDithering
	}

	/// <summary>
	/// Relative brightness of the source image, which moves the black and white threshold.
	/// </summary>
	public enum Brightness
	{
		Brightness_Lightest,
		Brightness_Lighter,
		Brightness_Normal,
		Brightness_Darker,
		Brightness_Darkest,
		Brightness_Automatic,
		Normal = Brightness_Normal
	}

	/// <summary>
	/// The file format a converted image is saved in.
	/// </summary>
	public enum ImageFormatType
	{
		GIF,
		WBMP,
		PNG,
		BMP
	}
}
