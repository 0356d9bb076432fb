/*
 * Serves the mobile page example over HTTP and checks the image URLs it writes and the image files
 * it produces for several user agents. A class fixture starts one site for all tests of the class,
 * after adding variant pages built by text replacement on Default.aspx, an extensionless copy of
 * the picture, a copy in a subfolder, and a monochrome 240 by 320 PNG device. Tests read the first
 * img src of a page, fetch that path from the site root, and inspect the response or the cached
 * file under DynamicImages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace GarrirelTustena.Tests
{
    /// <summary>
    /// The mobile page example as served, with a few more pages and one more device beside its own.
    /// </summary>
    public class DynamicImageSite : IDisposable
    {
        public readonly WebSite Site = new WebSite("MobileDynamicImage/example", folder =>
        {
            // The cache folder is emptied so that leftover files in the source folder cannot
            // change which cached files the tests see.
            string images = Path.Combine(folder, "DynamicImages");
            if (Directory.Exists(images))
                Directory.Delete(images, true);
            Directory.CreateDirectory(images);
            File.Copy(Path.Combine(folder, "picture.png"), Path.Combine(folder, "picture"));
            string page = File.ReadAllText(Path.Combine(folder, "Default.aspx"));
            // Replace adds AutoSizeImage="false" after every occurrence of runat="server" followed
            // by a space, so it depends on that exact spacing in Default.aspx.
            File.WriteAllText(Path.Combine(folder, "NoAutoSize.aspx"), page.Replace("runat=\"server\" ", "runat=\"server\" AutoSizeImage=\"false\" "));
            // Each variant differs from Default.aspx only in its source path: no extension, a
            // missing file, or the same picture in another folder.
            File.WriteAllText(Path.Combine(folder, "NoPeriod.aspx"), page.Replace("~/picture.png", "~/picture"));
            File.WriteAllText(Path.Combine(folder, "Missing.aspx"), page.Replace("~/picture.png", "~/missing.png"));
            Directory.CreateDirectory(Path.Combine(folder, "other"));
            File.Copy(Path.Combine(folder, "picture.png"), Path.Combine(folder, "other", "picture.png"));
            File.WriteAllText(Path.Combine(folder, "Other.aspx"), page.Replace("~/picture.png", "~/other/picture.png"));
            // Declares a MonoHandheld device matched by user agent, with a 240 by 320 screen, PNG
            // images and no colour.
            File.WriteAllText(Path.Combine(folder, "App_Browsers", "test.browser"),
                "<browsers><browser id=\"MonoHandheld\" parentID=\"Default\"><identification><userAgent match=\"MonoHandheld\" /></identification><capabilities>" +
                "<capability name=\"screenPixelsWidth\" value=\"240\" /><capability name=\"screenPixelsHeight\" value=\"320\" />" +
                "<capability name=\"preferredImageMime\" value=\"image/png\" /><capability name=\"isColor\" value=\"false\" /></capabilities></browser></browsers>");
        });

        public void Dispose()
        {
            Site.Dispose();
        }
    }

    /// <summary>
    /// One DynamicImageSite is shared across all tests in the class, so cached images made by one
    /// test are visible to the others.
    /// </summary>
    public class DynamicImagePageTests : IClassFixture<DynamicImageSite>
    {
        readonly WebSite site;

        public DynamicImagePageTests(DynamicImageSite fixture)
        {
            site = fixture.Site;
        }

        string ImageUrl(string page, string userAgent)
        {
            // Takes the first img src on the page, or an empty string if none matches.
            return Regex.Match(site.Get(page, userAgent), "<img src=\"([^\"]*)\"").Groups[1].Value;
        }

        KeyValuePair<string, byte[]> Image(string page, string userAgent)
        {
            // The src is relative to the site root, so a slash is prefixed.
            return site.Fetch("/" + ImageUrl(page, userAgent), null, null);
        }

        static Size PngSize(KeyValuePair<string, byte[]> image)
        {
            Assert.Equal("image/png", image.Key);
            return System.Drawing.Image.FromStream(new MemoryStream(image.Value)).Size;
        }

        [Fact]
        public void EachDeviceGetsTheImageInItsFormatSizedForItsScreen()
        {
            string url = ImageUrl("/Default.aspx", "WapPhone/1.0");
            KeyValuePair<string, byte[]> phone = site.Fetch("/" + url, null, null);
            Assert.Equal("image/vnd.wap.wbmp", phone.Key);
            // The first four bytes are checked exactly, and the total length is those four plus 11
            // times 65 bytes.
            Assert.Equal(new byte[] { 0, 0, 87, 65 }, new ArraySegment<byte>(phone.Value, 0, 4));
            Assert.Equal(4 + 11 * 65, phone.Value.Length);
            Assert.Equal(new Size(240, 180), PngSize(Image("/Default.aspx", "ColorHandheld/1.0")));
            // The served URL is also the cached file's path relative to the site folder, and that
            // file holds exactly the bytes that were served.
            Assert.Equal(phone.Value, File.ReadAllBytes(Path.Combine(site.Folder, url)));
        }

        [Fact]
        public void SecondRenderServesTheSavedFile()
        {
            string url = ImageUrl("/NoAutoSize.aspx", "WapPhone/1.0");
            // Overwriting the cached file with five arbitrary bytes shows that the next render
            // keeps the same name and serves the existing file without regenerating it.
            File.WriteAllBytes(Path.Combine(site.Folder, url), new byte[] { 0, 0, 1, 1, 0 });
            Assert.Equal(url, ImageUrl("/NoAutoSize.aspx", "WapPhone/1.0"));
            Assert.Equal(new byte[] { 0, 0, 1, 1, 0 }, site.Fetch("/" + url, null, null).Value);
        }

        [Fact]
        public void ColourAndMonochromeDevicesOfOneSizeAndFormatGetTheirOwnFiles()
        {
            string colour = ImageUrl("/Default.aspx", "ColorHandheld/1.0");
            string mono = ImageUrl("/Default.aspx", "MonoHandheld/1.0");
            Assert.NotEqual(colour, mono);
            // Samples every seventh pixel along the middle row; each must be pure black or pure
            // white.
            Bitmap bitmap = (Bitmap)System.Drawing.Image.FromFile(Path.Combine(site.Folder, mono));
            for (int x = 0; x < bitmap.Width; x += 7)
                Assert.Contains(bitmap.GetPixel(x, bitmap.Height / 2).ToArgb(), new[] { Color.Black.ToArgb(), Color.White.ToArgb() });
        }

        [Fact]
        public void AutoSizeOffKeepsTheSourceSize()
        {
            // With auto-size off, the colour device gets the picture at its own 200 by 150 size
            // instead of 240 by 180.
            Assert.Equal(new Size(200, 150), PngSize(Image("/NoAutoSize.aspx", "ColorHandheld/1.0")));
        }

        [Fact]
        public void CachedFileIsNamedByTheSourcesLastPathFragmentAndItsFolder()
        {
            // The folder part of the name is eight upper-case hex digits of the string hash of the
            // site folder plus a trailing slash. Because the source has no period, the whole last
            // fragment, picture, becomes the stem, followed by height and width.
            string folder = (site.Folder + "/").GetHashCode().ToString("X8");
            Assert.Equal("DynamicImages/picture_" + folder + "_H180_W240.PNG", ImageUrl("/NoPeriod.aspx", "ColorHandheld/1.0"));
            // The same file name in two folders must still give two different cached names.
            Assert.NotEqual(ImageUrl("/Default.aspx", "ColorHandheld/1.0"), ImageUrl("/Other.aspx", "ColorHandheld/1.0"));
        }

        [Fact]
        public void WithoutConfiguredFolderAPageInASubfolderGetsTheImageFromTheApplicationsFolder()
        {
            using (WebSite plain = new WebSite("MobileDynamicImage/example", folder =>
            {
                string config = Path.Combine(folder, "web.config");
                // Strips every MobileDynamicImage appSettings entry, so the control has no
                // configured folder.
                File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "<add key=\"MobileDynamicImage[^>]*>", ""));
                Directory.CreateDirectory(Path.Combine(folder, "sub"));
                File.Copy(Path.Combine(folder, "Default.aspx"), Path.Combine(folder, "sub", "Default.aspx"));
            }))
            {
                string url = Regex.Match(plain.Get("/sub/Default.aspx", "ColorHandheld/1.0"), "<img src=\"([^\"]*)\"").Groups[1].Value;
                // The src is resolved against /sub/ as a browser would before it is fetched.
                Assert.Equal(new Size(240, 180), PngSize(plain.Fetch(new Uri(new Uri("http://site/sub/"), url).AbsolutePath, null, null)));
            }
        }

        [Fact]
        public void MissingSourceGivesTheRenderError()
        {
            // Get throws WebException for the error status, and the exception's response carries
            // 500.
            WebException error = Assert.Throws<WebException>(() => site.Get("/Missing.aspx", "ColorHandheld/1.0"));
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)error.Response).StatusCode);
        }
    }
}
