using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Net;

namespace MobileDynamicImage
{
	/// <summary>
	/// Loads, sizes, converts and saves the images that DynamicImage, its designer and its editor show.
	/// </summary>
	public static class DynamicImageConverter
	{
		// 4x4 ordered dither pattern: a grey tone turns into that share of white dots.
		private static readonly int[,] graytonePattern = { { 0, 8, 2, 10 }, { 12, 4, 14, 6 }, { 3, 11, 1, 9 }, { 15, 7, 13, 5 } };

		/// <summary>
		/// Loads the source image from a file path or an http:// address.
		/// </summary>
		public static System.Drawing.Image LoadImage(string source)
		{
			byte[] data;
			if (source.StartsWith("http://"))
				using (WebClient client = new WebClient())
					data = client.DownloadData(source);
			else
				data = File.ReadAllBytes(source);
			return System.Drawing.Image.FromStream(new MemoryStream(data));
		}

		/// <summary>
		/// The size of the image when scaled to scalePercent percent of the screen's width, height or whole screen,
		/// keeping the image's proportions when maintainAspectRatio is set.
		/// </summary>
		public static Size CalculateImageDimensions(Size imageSize, Size screenSize, ScaleBasedOnType scaleBasedOn, int scalePercent, bool maintainAspectRatio)
		{
			double width = screenSize.Width * scalePercent / 100.0;
			double height = screenSize.Height * scalePercent / 100.0;
			if (scaleBasedOn == ScaleBasedOnType.Scaling_Width)
				height = maintainAspectRatio ? width * imageSize.Height / imageSize.Width : imageSize.Height;
			else if (scaleBasedOn == ScaleBasedOnType.Scaling_Height)
				width = maintainAspectRatio ? height * imageSize.Width / imageSize.Height : imageSize.Width;
			else if (maintainAspectRatio)
			{
				double factor = Math.Min(width / imageSize.Width, height / imageSize.Height);
				width = imageSize.Width * factor;
				height = imageSize.Height * factor;
			}
			return new Size(Math.Max(1, (int)Math.Round(width)), Math.Max(1, (int)Math.Round(height)));
		}

		/// <summary>
		/// The image drawn at the given size: in colour for a colour device, else in black and white by the dither method,
		/// with the brightness moving the black and white threshold.
		/// </summary>
		public static System.Drawing.Image GenerateImage(System.Drawing.Image image, Size size, bool isColorDevice, DitherMethod ditherMethod, Brightness brightness)
		{
			Bitmap result = new Bitmap(size.Width, size.Height);
			using (Graphics graphics = Graphics.FromImage(result))
			{
				graphics.Clear(Color.White);
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				// Mirrored edges keep the white background from bleeding into the image's border.
				using (ImageAttributes edges = new ImageAttributes())
				{
					edges.SetWrapMode(WrapMode.TileFlipXY);
					graphics.DrawImage(image, new Rectangle(Point.Empty, size), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, edges);
				}
			}
			if (isColorDevice)
				return result;

			double[,] grey = new double[size.Width, size.Height];
			double total = 0;
			for (int y = 0; y < size.Height; y++)
				for (int x = 0; x < size.Width; x++)
					total += grey[x, y] = Grey(result.GetPixel(x, y));
			// Moving every grey level by the distance from the threshold to the middle moves the threshold to 128.
			double shift = 128 - Threshold(brightness, total / (size.Width * size.Height));

			for (int y = 0; y < size.Height; y++)
				for (int x = 0; x < size.Width; x++)
				{
					double level = grey[x, y] + shift;
					bool white = (ditherMethod == DitherMethod.Dither_Graytone)
						? level > (graytonePattern[y % 4, x % 4] + 0.5) * 16
						: level >= 128;
					result.SetPixel(x, y, white ? Color.White : Color.Black);
					if (ditherMethod == DitherMethod.Dither_BlackAndWhite)
						Diffuse(grey, x, y, level - (white ? 255 : 0));
				}
			return result;
		}

		/// <summary>
		/// Saves the image as GIF, PNG or BMP through System.Drawing, or as a type 0 wireless bitmap.
		/// </summary>
		public static void SaveDynamicImage(System.Drawing.Image image, ImageFormatType format, string path)
		{
			switch (format)
			{
				case ImageFormatType.WBMP:
					using (Bitmap bitmap = new Bitmap(image))
						File.WriteAllBytes(path, Wbmp(bitmap));
					break;
				case ImageFormatType.PNG: image.Save(path, ImageFormat.Png); break;
				case ImageFormatType.BMP: image.Save(path, ImageFormat.Bmp); break;
				default: image.Save(path, ImageFormat.Gif); break;
			}
		}

		private static double Grey(Color color)
		{
			return 0.299 * color.R + 0.587 * color.G + 0.114 * color.B;
		}

		private static double Threshold(Brightness brightness, double averageGrey)
		{
			switch (brightness)
			{
				case Brightness.Brightness_Lightest: return 208;
				case Brightness.Brightness_Lighter: return 168;
				case Brightness.Brightness_Darker: return 88;
				case Brightness.Brightness_Darkest: return 48;
				case Brightness.Brightness_Automatic: return averageGrey;
				default: return 128;
			}
		}

		// Floyd-Steinberg error diffusion: the error of one pixel goes on to its unvisited neighbours.
		private static void Diffuse(double[,] grey, int x, int y, double error)
		{
			Spread(grey, x + 1, y, error * 7 / 16);
			Spread(grey, x - 1, y + 1, error * 3 / 16);
			Spread(grey, x, y + 1, error * 5 / 16);
			Spread(grey, x + 1, y + 1, error / 16);
		}

		private static void Spread(double[,] grey, int x, int y, double error)
		{
			if (x >= 0 && x < grey.GetLength(0) && y < grey.GetLength(1))
				grey[x, y] += error;
		}

		// Type 0 WBMP: type and fix header, width and height as multi-byte integers, then rows of one bit a pixel
		// (1 white, 0 black), each padded to a whole byte.
		private static byte[] Wbmp(Bitmap bitmap)
		{
			MemoryStream wbmp = new MemoryStream();
			wbmp.WriteByte(0);
			wbmp.WriteByte(0);
			WriteMultiByteInteger(wbmp, bitmap.Width);
			WriteMultiByteInteger(wbmp, bitmap.Height);
			for (int y = 0; y < bitmap.Height; y++)
			{
				byte[] row = new byte[(bitmap.Width + 7) / 8];
				for (int x = 0; x < bitmap.Width; x++)
					if (Grey(bitmap.GetPixel(x, y)) >= 128)
						row[x / 8] |= (byte)(0x80 >> (x % 8));
				wbmp.Write(row, 0, row.Length);
			}
			return wbmp.ToArray();
		}

		// Seven bits a byte, most significant first; every byte but the last has its top bit set.
		private static void WriteMultiByteInteger(Stream stream, int value)
		{
			int bytes = 1;
			while ((value >> (7 * bytes)) != 0)
				bytes++;
			for (int i = bytes - 1; i >= 0; i--)
				stream.WriteByte((byte)(((value >> (7 * i)) & 0x7F) | (i > 0 ? 0x80 : 0)));
		}
	}
}
