// Stand-in for SnapShot.Capture, the DirectShow still capture, which no registry serves and no
// webcam here could feed. Camera deviceNum is the file that DsDevice.GetDevicesOfCat lists at that
// index, and a still is that file's picture at the moment of capture. No preview is drawn into the
// control, as a renderer is not rebuilt.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DirectShowLib;

namespace SnapShot
{
    public class Capture : IDisposable
    {
        private string _cameraFile;

        public Capture(int deviceNum, int width, int height, short bpp, Control control)
        {
            _cameraFile = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice)[deviceNum].DevicePath;
            Width = width;
            Height = height;
            // libgdiplus under Mono reads a 24bpp bitmap over outside memory at 4 bytes a pixel
            // (B, G, R, unused) and draws nothing when Stride is less than Width*4, so the frame
            // whatever bpp was asked is handed on in that layout.
            Stride = width * 4;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public int Stride { get; private set; }

        // Returns a frame of Height rows of Stride bytes, bottom-up, in memory from
        // Marshal.AllocCoTaskMem that the caller frees.
        public IntPtr CaptureStillPicture()
        {
            if (_cameraFile == null)
                throw new ObjectDisposedException(GetType().FullName);
            using (var picture = Image.FromFile(_cameraFile))
            using (var frame = new Bitmap(Width, Height, PixelFormat.Format32bppRgb))
            {
                using (var graphics = Graphics.FromImage(frame))
                    graphics.DrawImage(picture, 0, 0, Width, Height);
                frame.RotateFlip(RotateFlipType.RotateNoneFlipY);
                var bits = frame.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
                var bytes = new byte[Stride * Height];
                Marshal.Copy(bits.Scan0, bytes, 0, bytes.Length);
                frame.UnlockBits(bits);
                var buffer = Marshal.AllocCoTaskMem(bytes.Length);
                Marshal.Copy(bytes, 0, buffer, bytes.Length);
                return buffer;
            }
        }

        public void Dispose()
        {
            _cameraFile = null;
        }
    }
}
