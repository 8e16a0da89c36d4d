/*
 * Drives MainForm through reflection on its private controls, fields and handlers, with each
 * camera supplied as one picture file in a fresh temporary folder named by the CAMERA_DIR
 * environment variable. A test builds that folder with Cameras and opens the form with Open. It
 * then clicks, ticks, hovers, resizes or closes, and checks list items, box sizes, pixel colours,
 * label text and the Tag tuple on each PictureBox. CAMERA_DIR is process-wide, so Open sets it
 * again before each form is created.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DirectShowLib;
using SnapShot;
using Xunit;

namespace EyesOnTrain.Tests
{
    // One class, so that the tests run one at a time on one UI thread.
    public class MainFormTests
    {
        /// <summary>
        /// Lowercase because Guid formats itself that way, and each list item ends with the
        /// device's ClassID as text.
        /// </summary>
        private const string VideoInputDevice = "860bb310-5d01-11d0-bd3b-00a0c911ce86";

        // A camera folder with one picture per colour, top half that colour and bottom half black.
        private static string Cameras(params Color[] colours)
        {
            // A random folder per call keeps tests from seeing each other's cameras; camera0,
            // camera1 and so on sort ordinally in index order only up to ten colours, since
            // camera10 would come before camera2.
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            for (var i = 0; i < colours.Length; i++)
                Picture(Path.Combine(folder, "camera" + i + ".png"), colours[i]);
            return folder;
        }

        private static void Picture(string path, Color top)
        {
            // At 160 by 120 the picture has the capture's 4:3 shape, so scaled to 640 by 480 the
            // colour fills rows 0 to 239 and black fills rows 240 to 479, which is why rows 10 and
            // 470 are sampled.
            using (var picture = new Bitmap(160, 120))
            using (var graphics = Graphics.FromImage(picture))
            {
                graphics.Clear(Color.Black);
                graphics.FillRectangle(new SolidBrush(top), 0, 0, 160, 60);
                picture.Save(path, ImageFormat.Png);
            }
        }

        // Starts the form as Program does, on the given camera folder; Show runs MainForm_Load.
        private static MainForm Open(string cameraFolder)
        {
            // Null removes the variable, which leaves the device list empty; it is set before the
            // form is created so that the listing made at start sees this folder.
            Environment.SetEnvironmentVariable("CAMERA_DIR", cameraFolder);
            var form = new MainForm();
            form.Show();
            return form;
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static void Call(object target, string name)
        {
            // Handlers take a sender and EventArgs, so a null sender is passed and the handler
            // runs at once, without waiting for the timer.
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        private static void Raise(Control control, string onEvent)
        {
            // Control's protected On methods raise the event to its subscribers, as a real click
            // or hover would.
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static PictureBox[] Boxes(MainForm form)
        {
            return Field<PictureBox[]>(form, "_pictureBoxes");
        }

        private static string Remaining(MainForm form)
        {
            return Field<Label>(form, "remainingTextLabel").Text;
        }

        private static int Colour(PictureBox box, int x, int y)
        {
            // Comparing ToArgb values rather than Color objects matches by value, since a named
            // Color and the same pixel read back are not equal.
            return ((Bitmap)box.Image).GetPixel(x, y).ToArgb();
        }

        [Fact]
        public void Start_ListsEachCameraAndGivesItABox()
        {
            var folder = Cameras(Color.Red, Color.Blue);
            using (var form = Open(folder))
            {
                // Items read Name:DevicePath, ClassID, so camera0 in folder F gives camera0, a
                // colon, F combined with camera0.png, a comma and the GUID; F is already absolute,
                // so it matches the full path the listing stores.
                var expected = new[] { "camera0", "camera1" }
                    .Select(name => string.Format("{0}:{1}, {2}", name, Path.Combine(folder, name + ".png"), VideoInputDevice));
                Assert.Equal(expected, Field<ListBox>(form, "capDevicesListBox").Items.Cast<string>());
                Assert.Equal(2, Field<FlowLayoutPanel>(form, "pictureWallFlowLayoutPanel").Controls.Count);
                // Ten seconds is the interval the form starts with.
                Assert.Equal("Remain 10 seconds to re-capture.", Remaining(form));
            }
        }

        [Fact]
        public void Layout_ThreeColumnsOfFourToThreeBoxesThatFollowResizes()
        {
            using (var form = Open(Cameras(Color.Red, Color.Green, Color.Blue, Color.Yellow)))
            {
                var panel = Field<FlowLayoutPanel>(form, "pictureWallFlowLayoutPanel");
                // Widening the form resizes the panel and the boxes; a panel 615 wide gives boxes
                // 615/3-15=190 wide and 190/4*3=141 high, the integer division rounding down
                // first.
                form.Width += 90;
                var width = panel.Width / 3 - 15;
                Assert.All(Boxes(form), box => Assert.Equal(new Size(width, width / 4 * 3), box.Size));
            }
        }

        [Fact]
        public void Layout_NoCameraFolderOpensAnEmptyWall()
        {
            using (var form = Open(null))
            {
                Assert.Empty(Field<ListBox>(form, "capDevicesListBox").Items);
                Assert.Empty(Field<FlowLayoutPanel>(form, "pictureWallFlowLayoutPanel").Controls);
            }
        }

        [Fact]
        public void Click_ShowsThatCamerasPictureUpright()
        {
            using (var form = Open(Cameras(Color.Red, Color.Blue)))
            {
                var box = Boxes(form)[1];
                // A click captures only that box's camera, so box 0 stays empty; the image is the
                // 640 by 480 capture size, not the file's 160 by 120, and blue is still on top
                // although the frame arrives bottom-up.
                Raise(box, "OnClick");
                Assert.Equal(new Size(640, 480), box.Image.Size);
                Assert.Equal(Color.Blue.ToArgb(), Colour(box, 320, 10));
                Assert.Equal(Color.Black.ToArgb(), Colour(box, 320, 470));
                Assert.Null(Boxes(form)[0].Image);
                // The frame's memory is handed on in the Tag, to be freed at the next capture.
                Assert.NotEqual(IntPtr.Zero, ((Tuple<int, DsDevice, Capture, IntPtr>)box.Tag).Item4);
            }
        }

        [Fact]
        public void Click_ACameraThatFailsShowsItsErrorAndStartCapturesTheOthers()
        {
            var folder = Cameras(Color.Red);
            // Text saved under a .png name cannot be read as an image, so capturing camera1
            // throws.
            File.WriteAllText(Path.Combine(folder, "camera1.png"), "not a picture");
            using (var form = Open(folder))
            {
                var broken = Boxes(form)[1];
                Raise(broken, "OnClick");
                Assert.Equal(broken.Size, broken.Image.Size);
                var text = (Bitmap)broken.Image;
                // The error picture has the box's size, and a pixel in row 6 that is not fully
                // transparent shows that text was drawn across that row.
                Assert.Contains(Enumerable.Range(0, text.Width), x => text.GetPixel(x, 6).A != 0);
                Field<Button>(form, "startButton").PerformClick();
                Assert.Equal(new Size(640, 480), Boxes(form)[0].Image.Size);
            }
        }

        [Fact]
        public void Start_CapturesEveryBoxAndStartsTheTimer()
        {
            using (var form = Open(Cameras(Color.Red, Color.Blue)))
            {
                Field<Button>(form, "startButton").PerformClick();
                Assert.All(Boxes(form), box => Assert.Equal(new Size(640, 480), box.Image.Size));
                Assert.True(Field<Timer>(form, "pictureRecaptureTimer").Enabled);
            }
        }

        [Fact]
        public void Interval_CountsDownAndRecapturesEveryBoxOnTheLastTick()
        {
            var folder = Cameras(Color.Red, Color.Blue);
            using (var form = Open(folder))
            {
                // Nine ticks count the label from 10 down to 1 without capturing, so every box is
                // still empty.
                for (var tick = 0; tick < 9; tick++)
                    Call(form, "pictureRecaptureTimer_Tick");
                Assert.Equal("Remain 1 seconds to re-capture.", Remaining(form));
                Assert.All(Boxes(form), box => Assert.Null(box.Image));

                // Repainting camera0 lime before the tenth tick shows that the recapture reads the
                // file again.
                Picture(Path.Combine(folder, "camera0.png"), Color.Lime);
                Call(form, "pictureRecaptureTimer_Tick");
                Assert.Equal(Color.Lime.ToArgb(), Colour(Boxes(form)[0], 320, 10));
                Assert.Equal(Color.Blue.ToArgb(), Colour(Boxes(form)[1], 320, 10));
                Assert.Equal("Remain 10 seconds to re-capture.", Remaining(form));

                // Changing the interval resets the countdown text to the new value at once and
                // leaves the timer running.
                Field<NumericUpDown>(form, "refreshIntervalNumericUpDown").Value = 20;
                Assert.Equal("Remain 20 seconds to re-capture.", Remaining(form));
                Assert.True(Field<Timer>(form, "pictureRecaptureTimer").Enabled);
            }
        }

        [Fact]
        public void Hover_ShowsTheCamerasNameInTheToolTip()
        {
            using (var form = Open(Cameras(Color.Red, Color.Blue)))
            {
                var box = Boxes(form)[1];
                // The tooltip text is the device Name, the file name without its extension.
                Raise(box, "OnMouseHover");
                Assert.Equal("camera1", Field<ToolTip>(form, "pictureBoxToolTip").GetToolTip(box));
            }
        }

        [Fact]
        public void Close_ReleasesEveryCamera()
        {
            using (var form = Open(Cameras(Color.Red, Color.Blue)))
            {
                var boxes = Boxes(form);
                // Closing the form disposes each box's Capture, after which CaptureStillPicture
                // throws ObjectDisposedException.
                form.Close();
                Assert.All(boxes, box => Assert.Throws<ObjectDisposedException>(
                    () => ((Tuple<int, DsDevice, Capture, IntPtr>)box.Tag).Item3.CaptureStillPicture()));
            }
        }
    }
}
