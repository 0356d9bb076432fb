/*
 * These tests drive DynamicImageConverter's public paths: sizing to a screen, making colour and
 * monochrome images, and saving a WBMP. Filled builds solid bitmaps. WhitePixels counts white
 * pixels and fails on any pixel that is neither pure white nor pure black.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using MobileDynamicImage;
using Xunit;

namespace GarrirelTustena.Tests
{
    public class DynamicImageConverterTests
    {
        [Fact]
        public void DimensionsFollowScaleBasedOnAndAspectRatio()
        {
            Size image = new Size(200, 100), screen = new Size(120, 160);
            // With Screen, the 120x160 screen at 50% gives 60x80. Keeping the aspect ratio uses
            // the factor min(60/200, 80/100) = 0.3, so 200x100 becomes 60x30.
            Assert.Equal(new Size(60, 30), DynamicImageConverter.CalculateImageDimensions(image, screen, ScaleBasedOnType.Screen, 50, true));
            Assert.Equal(new Size(60, 80), DynamicImageConverter.CalculateImageDimensions(image, screen, ScaleBasedOnType.Screen, 50, false));
            // Scaling on width at 100% gives width 120 and height 120*100/200 = 60. Without the
            // aspect ratio, the image's own height of 100 stays.
            Assert.Equal(new Size(120, 60), DynamicImageConverter.CalculateImageDimensions(image, screen, ScaleBasedOnType.Scaling_Width, 100, true));
            Assert.Equal(new Size(120, 100), DynamicImageConverter.CalculateImageDimensions(image, screen, ScaleBasedOnType.Scaling_Width, 100, false));
            // Scaling on height at 50% gives height 80 and width 80*200/100 = 160. Without the
            // aspect ratio, the width of 200 stays.
            Assert.Equal(new Size(160, 80), DynamicImageConverter.CalculateImageDimensions(image, screen, ScaleBasedOnType.Scaling_Height, 50, true));
            Assert.Equal(new Size(200, 80), DynamicImageConverter.CalculateImageDimensions(image, screen, ScaleBasedOnType.Scaling_Height, 50, false));
        }

        static Bitmap Filled(Color color, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
                graphics.Clear(color);
            return bitmap;
        }

        static int WhitePixels(Image image)
        {
            Bitmap bitmap = (Bitmap)image;
            int white = 0;
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                {
                    int argb = bitmap.GetPixel(x, y).ToArgb();
                    Assert.True(argb == Color.White.ToArgb() || argb == Color.Black.ToArgb());
                    if (argb == Color.White.ToArgb())
                        white++;
                }
            return white;
        }

        [Fact]
        public void MonochromeImageHoldsOnlyBlackAndWhiteByDitherAndBrightness()
        {
            Bitmap grey = Filled(Color.FromArgb(100, 100, 100), 40, 40);
            Size size = new Size(16, 16);
            // Grey 100 with the Normal threshold of 128 gives a shift of 0, so every pixel falls
            // below 128 and turns black.
            Assert.Equal(0, WhitePixels(DynamicImageConverter.GenerateImage(grey, size, false, DitherMethod.Dither_NoDithering, Brightness.Normal)));
            // Darker's threshold of 88 gives a shift of 40, so every level is 140 and all 256
            // pixels turn white.
            Assert.Equal(256, WhitePixels(DynamicImageConverter.GenerateImage(grey, size, false, DitherMethod.None, Brightness.Brightness_Darker)));
            Bitmap dark = Filled(Color.FromArgb(20, 20, 20), 40, 40);
            using (Graphics graphics = Graphics.FromImage(dark))
                graphics.FillRectangle(new SolidBrush(Color.FromArgb(60, 60, 60)), 20, 0, 20, 40);
            // The halves at 20 and 60 average 40, so Automatic shifts by 88. The left half becomes
            // 108 and turns black; the right half becomes 148 and turns white.
            Bitmap automatic = (Bitmap)DynamicImageConverter.GenerateImage(dark, size, false, DitherMethod.None, Brightness.Brightness_Automatic);
            Assert.Equal(128, WhitePixels(automatic));
            Assert.Equal(Color.White.ToArgb(), automatic.GetPixel(15, 0).ToArgb());
            // Error diffusion whitens about 100/255 of the 256 pixels, roughly 100, hence the
            // range.
            int diffused = WhitePixels(DynamicImageConverter.GenerateImage(grey, size, false, DitherMethod.Dither_BlackAndWhite, Brightness.Normal));
            // Level 100 beats (p+0.5)*16 only for pattern cells 0 to 5. That is 6 of 16 cells, so
            // 6/16 of 256 gives 96.
            int pattern = WhitePixels(DynamicImageConverter.GenerateImage(grey, size, false, DitherMethod.Dither_Graytone, Brightness.Normal));
            Assert.InRange(diffused, 90, 110);
            Assert.Equal(96, pattern);
            // Lightest shifts grey 100 down to 20, which beats only cell 0: 16 white pixels.
            Assert.Equal(16, WhitePixels(DynamicImageConverter.GenerateImage(grey, size, false, DitherMethod.Dither_Graytone, Brightness.Brightness_Lightest)));

            Image colour = DynamicImageConverter.GenerateImage(Filled(Color.Red, 40, 40), new Size(8, 4), true, DitherMethod.Dither_BlackAndWhite, Brightness.Normal);
            Assert.Equal(new Size(8, 4), colour.Size);
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)colour).GetPixel(3, 2).ToArgb());
        }

        [Fact]
        public void WbmpHoldsHeaderMultiByteSizeAndPaddedRowsOfBits()
        {
            Bitmap bitmap = Filled(Color.White, 130, 2);
            for (int x = 0; x < 130; x += 2)
                bitmap.SetPixel(x, 1, Color.Black);
            string path = Path.GetTempFileName();
            DynamicImageConverter.SaveDynamicImage(bitmap, ImageFormatType.WBMP, path);
            byte[] wbmp = File.ReadAllBytes(path);
            File.Delete(path);

            // The width 130 is written as 0x81 0x02, since 130 = 1*128 + 2. The height 2 fits in
            // one byte.
            Assert.Equal(new byte[] { 0, 0, 0x81, 0x02, 0x02 }, wbmp.Take(5).ToArray());
            // Each row of 130 pixels takes (130+7)/8 = 17 bytes.
            Assert.Equal(5 + 2 * 17, wbmp.Length);
            Assert.Equal(0xFF, wbmp[5]);
            // The last byte of row 0 holds pixels 128 and 129 as its top two bits; the rest is
            // zero padding.
            Assert.Equal(0xC0, wbmp[5 + 16]);
            // In row 1 the even pixels are black, so only the odd bits 0x40, 0x10, 0x04 and 0x01
            // are set.
            Assert.Equal(0x55, wbmp[5 + 17]);
            Assert.Equal(0x40, wbmp[5 + 33]);
        }
    }
}
