/*
 * Drives the image control's editor dialog, component editor and designer in this process. The
 * dialog tests open the editor through Modal, which runs Windows Forms timers on the dialog's own
 * message loop to act on its controls and dismiss message boxes, then assert on the control's
 * properties once the dialog returns. A per-test BMP copy of the example picture gives a second,
 * valid source path. The designer tests call GetDesignTimeHtml and check both the HTML and the
 * temporary preview file it points to.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MobileDynamicImage;
using MobileDynamicImage.Example;
using Xunit;

namespace GarrirelTustena.Tests
{
    /// <summary>
    /// The editor dialog, the designer and the component editor, on the display that the test command starts (Xvfb).
    /// </summary>
    public class DynamicImageEditorTests : IDisposable
    {
        /// <summary>
        /// Shared, read-only source that every test starts from.
        /// </summary>
        static readonly string Picture = Path.Combine(WebSite.Root, "MobileDynamicImage", "example", "picture.png");
        /// <summary>
        /// Fresh temporary path for each test instance, since xUnit builds a new instance for every
        /// test; it serves as a valid source that differs from Picture.
        /// </summary>
        readonly string bmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");

        public DynamicImageEditorTests()
        {
            // Re-encodes the PNG as BMP so the source typed into the dialog is a real, loadable
            // file that differs from Picture.
            System.Drawing.Image.FromFile(Picture).Save(bmp, ImageFormat.Bmp);
        }

        public void Dispose()
        {
            // Removes this test's BMP once the test has finished.
            File.Delete(bmp);
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches child controls recursively, and Single throws unless exactly one control
            // has the name, so a renamed or duplicated control fails the test at once.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Types into the source box and leaves it, as a user does.</summary>
        static void TypeSource(Form editor, string source)
        {
            TextBox box = Find<TextBox>(editor, "imageSourceFileTextBox");
            editor.ActiveControl = box;
            box.Text = source;
            // Moving focus to the OK button makes the box lose focus, which fires its leave and
            // validation handling before anything else is clicked; the rejected-path test relies
            // on this to see the old text restored.
            editor.ActiveControl = Find<Button>(editor, "okButton");
        }

        /// <summary>
        /// Runs show, which opens the editor modally; a timer on this thread runs act on the editor once and closes
        /// every other window (a message box) that opens, counting them.
        /// </summary>
        static int Modal(Action show, Action<DynamicImageEditor> act)
        {
            int messages = 0;
            // These are Windows Forms timers, so their ticks run on this thread inside the message
            // loop that ShowDialog starts. show blocks until the dialog closes, and it is these
            // ticks that close it.
            using (Timer actor = new Timer { Interval = 100 })
            using (Timer closer = new Timer { Interval = 100 })
            {
                actor.Tick += (sender, e) =>
                {
                    // Until ShowDialog has put the editor into OpenForms the tick does nothing,
                    // and the timer polls again 100 ms later.
                    DynamicImageEditor editor = Application.OpenForms.OfType<DynamicImageEditor>().FirstOrDefault();
                    if (editor == null)
                        return;
                    // Stopped before act so that a nested message loop inside act, such as a
                    // message box, cannot run it a second time.
                    actor.Stop();
                    act(editor);
                };
                closer.Tick += (sender, e) =>
                {
                    // ToList takes a snapshot first because closing a form changes OpenForms
                    // during the loop; the count is how a test sees how many message boxes
                    // appeared.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => !(form is DynamicImageEditor)).ToList())
                    {
                        messages++;
                        form.Close();
                    }
                };
                actor.Start();
                closer.Start();
                show();
            }
            // Read only after show has returned, that is, once the editor has closed.
            return messages;
        }

        static void Click(Form editor, string button)
        {
            Find<Button>(editor, button).PerformClick();
        }

        [Fact]
        public void OkCopiesEveryEditedSettingAndCancelLeavesTheControlUntouched()
        {
            // The same edits are made twice, each time on a fresh control. With OK every property
            // takes the edited value; with Cancel each keeps its starting value (100, Screen,
            // aspect kept, no dither, Normal, auto-size on).
            foreach (bool ok in new[] { true, false })
            {
                DynamicImage control = new DynamicImage { DynamicImageSource = Picture };
                Modal(() => new DynamicImageEditor(control).ShowDialog(), editor =>
                {
                    TypeSource(editor, bmp);
                    Find<NumericUpDown>(editor, "scalePercent").Value = 40;
                    // As the asserts below show, index 1 of this list gives Scaling_Width, index 2
                    // of the dither list gives Dither_Graytone, and index 5 of the brightness list
                    // gives Brightness_Automatic.
                    Find<ComboBox>(editor, "scaleOnComboBox").SelectedIndex = 1;
                    Find<CheckBox>(editor, "aspectCheckBox").Checked = false;
                    Find<ComboBox>(editor, "ditherComboBox").SelectedIndex = 2;
                    Find<ComboBox>(editor, "brightnessComboBox").SelectedIndex = 5;
                    Find<CheckBox>(editor, "autoSizeCheckBox").Checked = false;
                    Click(editor, ok ? "okButton" : "cancelButton");
                });
                Assert.Equal(ok ? bmp : Picture, control.DynamicImageSource);
                Assert.Equal(ok ? 40 : 100, control.ScalePercent);
                Assert.Equal(ok ? ScaleBasedOnType.Scaling_Width : ScaleBasedOnType.Screen, control.ScaleBasedOn);
                Assert.Equal(!ok, control.MaintainAspectRatio);
                Assert.Equal(ok ? DitherMethod.Dither_Graytone : DitherMethod.None, control.ImageDitherMethod);
                Assert.Equal(ok ? Brightness.Brightness_Automatic : Brightness.Normal, control.ImageBrightness);
                Assert.Equal(!ok, control.AutoSizeImage);
            }
        }

        /// <summary>
        /// Counts pixels that are exactly opaque white by comparing ARGB values, a cheap
        /// fingerprint that changes when dithering alters the preview.
        /// </summary>
        static int WhitePixels(PictureBox preview)
        {
            Bitmap image = (Bitmap)preview.Image;
            int white = 0;
            for (int y = 0; y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                    if (image.GetPixel(x, y).ToArgb() == Color.White.ToArgb())
                        white++;
            return white;
        }

        [Fact]
        public void PreviewsFollowTheDitherAndSizeSettings()
        {
            Modal(() => new DynamicImageEditor(new DynamicImage { DynamicImageSource = Picture }).ShowDialog(), editor =>
            {
                PictureBox nokia = Find<PictureBox>(editor, "nokiaPreviewPictureBox");
                // At the default 100 percent the nokiaPreviewPictureBox image is 208 pixels high;
                // at 50 percent it is 208 * 50 / 100 = 104.
                Assert.Equal(208, nokia.Image.Height);
                int plain = WhitePixels(nokia);
                Find<ComboBox>(editor, "ditherComboBox").SelectedIndex = 2;
                // Changing the dither list redraws the preview straight away, without pressing OK.
                Assert.NotEqual(plain, WhitePixels(nokia));
                Find<NumericUpDown>(editor, "scalePercent").Value = 50;
                Assert.Equal(104, nokia.Image.Height);
                // The iPaqPreviewPictureBox image is checked only after the change, at 160.
                Assert.Equal(160, Find<PictureBox>(editor, "iPaqPreviewPictureBox").Image.Height);
                Click(editor, "cancelButton");
            });
        }

        [Fact]
        public void RejectedSourcePathShowsTheErrorAndKeepsTheOldSource()
        {
            DynamicImage control = new DynamicImage { DynamicImageSource = Picture };
            int messages = Modal(() => new DynamicImageEditor(control).ShowDialog(), editor =>
            {
                TypeSource(editor, "/no/such/picture.png");
                // Once focus has left the box, the rejected text has already been replaced by the
                // old path.
                Assert.Equal(Picture, Find<TextBox>(editor, "imageSourceFileTextBox").Text);
                Click(editor, "okButton");
            });
            // Exactly one extra window, the error message, is counted, and pressing OK afterwards
            // still leaves the control's source unchanged.
            Assert.Equal(1, messages);
            Assert.Equal(Picture, control.DynamicImageSource);
        }

        [Fact]
        public void EditComponentAnswersWhetherTheDialogWasClosedWithOk()
        {
            DynamicImage control = new DynamicImage { DynamicImageSource = Picture };
            bool changed = false;
            // EditComponent is given a null context and returns true only when the dialog ends
            // with OK.
            Modal(() => changed = new DynamicImageComponentEditor().EditComponent(null, control), editor => Click(editor, "okButton"));
            Assert.True(changed);
            Modal(() => changed = new DynamicImageComponentEditor().EditComponent(null, control), editor => Click(editor, "cancelButton"));
            Assert.False(changed);
        }

        [Fact]
        public void DesignTimeHtmlShowsTheConvertedPreviewThatDisposeRemoves()
        {
            DynamicImageDesigner designer = new DynamicImageDesigner();
            designer.Initialize(new DynamicImage { DynamicImageSource = bmp });
            string html = designer.GetDesignTimeHtml();
            string preview = html.Substring(html.IndexOf("file:///") + 8).Split('"')[0];
            Assert.Equal("<div><img src=\"file:///" + preview + "\" alt=\"Image Not Found\"></div>", html);
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(preview))
            {
                Assert.Equal(ImageFormat.Bmp, image.RawFormat);
                // The BMP source becomes a 240 by 180 BMP preview file.
                Assert.Equal(new Size(240, 180), image.Size);
            }
            designer.Dispose();
            // Disposing the designer deletes that preview file.
            Assert.False(File.Exists(preview));
        }

        [Fact]
        public void DesignTimeHtmlForNoSourceAndForASourceThatFails()
        {
            DynamicImageDesigner designer = new DynamicImageDesigner();
            DynamicImage control = new DynamicImage();
            designer.Initialize(control);
            // Without a source the designer returns an empty img tag; a path that cannot be loaded
            // gives plain error text instead of HTML.
            Assert.Equal("<div><img src=''></div>", designer.GetDesignTimeHtml());
            control.DynamicImageSource = "/no/such/picture.png";
            Assert.Equal("Unable to Render Dynamic Image", designer.GetDesignTimeHtml());
        }

        [Fact]
        public void VerbOpensTheEditorAndRaisesTheChangeNotifications()
        {
            DynamicImage control = new DynamicImage { DynamicImageSource = Picture };
            // The site's Notifications list is what the last assert reads, so the control is sited
            // before Initialize.
            DesignSite site = new DesignSite(control);
            control.Site = site;
            DynamicImageDesigner designer = new DynamicImageDesigner();
            designer.Initialize(control);
            Assert.Equal("Property Builder and Preview", designer.Verbs[0].Text);
            Modal(() => designer.Verbs[0].Invoke(), editor => Click(editor, "okButton"));
            // Closing the editor with OK from the verb raises a changing notification and then a
            // changed one, in that order.
            Assert.Equal(new[] { "changing", "changed" }, site.Notifications);
        }
    }
}
