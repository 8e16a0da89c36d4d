/*
 * Shows a grid of still frames, one per DirectShow video input device, and re-captures all of them
 * on a countdown counted in whole seconds. On load the devices are listed by name, path and class
 * ID, and each gets a PictureBox whose Tag holds its index, device, capture object and the
 * unmanaged buffer behind its current frame. A one-second timer raises IntervalCounter up to the
 * chosen interval, then every box is refreshed and the count restarts; clicking a box captures
 * just that one. Each box's buffer pointer is freed at that box's next capture, and capture
 * objects are disposed when the form closes.
 */
using System;
using System.Windows.Forms;
using DirectShowLib;
using SnapShot;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Drawing;

namespace EyesOnTrain
{
    public partial class MainForm : Form
    {
        #region secondInterval
        /// <summary>
        /// Lower bound of the interval in seconds; also the starting interval and the value the
        /// spinner is set to on load.
        /// </summary>
        private const int _MIN_INTERVAL = 10;
        private const int _MAX_INTERVAL = 60;
        private int _secondInterval = _MIN_INTERVAL;
        /// <summary>
        /// One box per enumerated device, in device order; filled by SetupPictureWall and read by
        /// the refresh, layout and closing code.
        /// </summary>
        private PictureBox[] _pictureBoxes;
        /// <summary>
        /// Seconds elapsed in the current countdown; change it through IntervalCounter so the label
        /// stays in step.
        /// </summary>
        private int _secondCount;
        #endregion


        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            var capDevices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            UpdateCapDeviceListBox(capDevices);
            SetupPictureWall(capDevices);
            refreshIntervalNumericUpDown.Value = _MIN_INTERVAL;

            // Going through the property writes the remaining-time text before the timer has ever
            // ticked.
            IntervalCounter = 0;


            // Subscribed only after the boxes exist, because the layout code reads _pictureBoxes.
            pictureWallFlowLayoutPanel.Resize += new EventHandler(pictureWallFlowLayoutPanel_Resize);

            RelayoutPictureBox();

        }

        private void UpdateCapDeviceListBox(DsDevice[] capDevices)
        {
            capDevicesListBox.Items.Clear();
            if (capDevices == null)
                return;
            foreach (var capDevice in capDevices)
            {
                capDevicesListBox.Items.Add(string.Format("{0}:{1}, {2}", capDevice.Name, capDevice.DevicePath, capDevice.ClassID));
            }
        }

        private void SetupPictureWall(DsDevice[] capDevices)
        {
            pictureWallFlowLayoutPanel.Controls.Clear();
            _pictureBoxes = new PictureBox[capDevices.Length];
            for (var i = 0; i < capDevices.Length; i++)
            {
                _pictureBoxes[i] = new PictureBox();
                // Item4 starts as IntPtr.Zero, meaning no frame buffer yet; tuples are immutable,
                // so CapturePicture builds a new one after each capture.
                _pictureBoxes[i].Tag = Tuple.Create(
                    i,
                    capDevices[i],
                    new Capture(i, 640, 480, 16, _pictureBoxes[i]),
                    IntPtr.Zero);
                _pictureBoxes[i].SizeMode = PictureBoxSizeMode.StretchImage;
                _pictureBoxes[i].Click += new EventHandler(pictureBox_Click);
                _pictureBoxes[i].MouseHover += new EventHandler(pictureBox_MouseHover);
                _pictureBoxes[i].BorderStyle = BorderStyle.FixedSingle;
                pictureWallFlowLayoutPanel.Controls.Add(_pictureBoxes[i]);
            }
        }

        void pictureBox_MouseHover(object sender, EventArgs e)
        {
            var pictureBox = sender as PictureBox;
            pictureBoxToolTip.SetToolTip(pictureBox, (pictureBox.Tag as Tuple<int, DsDevice, Capture, IntPtr>).Item2.Name);
        }

        void pictureBox_Click(object sender, EventArgs e)
        {
            CapturePicture(sender as PictureBox);
        }



        private void CapturePicture(PictureBox pictureBox)
        {
            if (pictureBox == null)
                return;
            var captureSettingTuple = pictureBox.Tag as Tuple<int, DsDevice, Capture, IntPtr>;
            var capture = captureSettingTuple.Item3;
            var previousImage = pictureBox.Image;
            
            // The pointer is freed only when it is non-zero. The Tag is rebuilt below with the
            // new frame's pointer, so the previous frame is freed here.
            if (captureSettingTuple.Item4 != IntPtr.Zero)
                Marshal.FreeCoTaskMem(captureSettingTuple.Item4);
            IntPtr origPtr = IntPtr.Zero;
            try
            {
                origPtr = capture.CaptureStillPicture();


                // This Bitmap constructor wraps the memory at origPtr without copying it, which is
                // why the pointer is kept in the Tag until the box's next capture.
                Bitmap realImage = new Bitmap(capture.Width, capture.Height, capture.Stride, PixelFormat.Format24bppRgb, origPtr);
                // Rotate180FlipX amounts to a vertical flip, putting the buffer's rows in reverse
                // order.
                realImage.RotateFlip(RotateFlipType.Rotate180FlipX);
                pictureBox.Image = realImage;
            }
            catch(Exception ex)
            {
                Trace.TraceError(ex.Message);
                Trace.TraceInformation(ex.StackTrace);
                // On any failure the box shows the exception message on a blank bitmap of its own
                // size. If the capture succeeded but the Bitmap failed, origPtr is non-zero and
                // still goes into the Tag to be freed next time.
                Bitmap b = new Bitmap(pictureBox.Width, pictureBox.Height);
                using (Graphics gp = Graphics.FromImage(b))
                    gp.DrawString(ex.Message, this.Font, Brushes.Black, new PointF(0, 0));
                pictureBox.Image = b;
            }
            // The box shows the new image by now, so the one it replaced is released.
            previousImage?.Dispose();
            pictureBox.Tag = Tuple.Create(
                    captureSettingTuple.Item1,
                    captureSettingTuple.Item2,
                    captureSettingTuple.Item3,
                    origPtr);
            
        }

        private void pictureRecaptureTimer_Tick(object sender, EventArgs e)
        {
            IntervalCounter++;
            // With the 1000 ms tick and an interval of 10, the label counts down to Remain 0; on
            // the tenth tick every box is recaptured and the counter goes back to 0.
            if (IntervalCounter >= _secondInterval)
            {
                // Stopping keeps the time spent capturing out of the count; the finally block
                // resets the count and restarts the timer even if the refresh throws.
                pictureRecaptureTimer.Stop();
                try
                {
                    RefreshPictureBox();
                }
                finally
                {
                    IntervalCounter = 0;
                    pictureRecaptureTimer.Start();
                }
            }
        }
        private void RefreshPictureBox()
        {
            // Boxes are captured one after another on the UI thread, so the form waits until every
            // call returns.
            foreach (var pictureBox in _pictureBoxes)
            {
                CapturePicture(pictureBox);
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_pictureBoxes != null)
            {
                foreach (var pictureBox in _pictureBoxes)
                {
                    var boxTag = pictureBox.Tag as Tuple<int, DsDevice, Capture, IntPtr>;
                    if (boxTag != null && boxTag.Item3 != null)
                    {
                        boxTag.Item3.Dispose();
                    }
                }
            }
        }

        void pictureWallFlowLayoutPanel_Resize(object sender, EventArgs e)
        {
            RelayoutPictureBox();
        }

        void RelayoutPictureBox()
        {
            // At most three columns; with no devices the count is raised to 1 so the division
            // below never divides by zero.
            var allowColumns = _pictureBoxes.Length < 3 ? _pictureBoxes.Length : 3;
            allowColumns = allowColumns == 0 ? 1 : allowColumns;
            // Width is a column less 15 pixels; height is three quarters of it after integer
            // division. A 756-pixel panel with three devices gives 756/3-15 = 237 wide and 237/4*3
            // = 177 high.
            var widthPerColumn = pictureWallFlowLayoutPanel.Width / allowColumns - 15;
            var heightPerColumns = widthPerColumn / 4 * 3;
            foreach (var picturebox in _pictureBoxes)
            {
                picturebox.Width = widthPerColumn;
                picturebox.Height = heightPerColumns;
            }
            pictureWallFlowLayoutPanel.PerformLayout();
        }

        private void refreshIntervalNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Start runs whether or not the Start button was pressed, so changing the interval
            // also begins a fresh countdown.
            pictureRecaptureTimer.Stop();
            ResetRefreshInterval((int)refreshIntervalNumericUpDown.Value);
            pictureRecaptureTimer.Start();
           
        }

        private void ResetRefreshInterval(int seconds)
        {
            // The interval is set before the counter so the label written by the IntervalCounter
            // setter shows the new full interval.
            _secondInterval = seconds;
            IntervalCounter = 0; 
        }

        private int IntervalCounter {
            get { return _secondCount; }
            set { _secondCount = value;
                UpdateRemainingText();
            }
        }

        private void UpdateRemainingText()
        {
            // For example, interval 30 after 12 ticks shows Remain 18 seconds.
            remainingTextLabel.Text = string.Format("Remain {0} seconds to re-capture.", _secondInterval - _secondCount);
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
        }

        private void startButton_Click(object sender, EventArgs e)
        {
            // The first capture happens at once; later ones follow the countdown, which continues
            // from the current IntervalCounter.
            pictureRecaptureTimer.Enabled = true;
            RefreshPictureBox();
        }

    }
}
