// Stand-in for DirectShowLib, which no registry here serves and whose COM calls cannot run under
// Mono on Linux. The video capture devices are the files of the folder that the environment
// variable CAMERA_DIR names, one camera each; no variable or no such folder means no camera.
using System;
using System.IO;
using System.Linq;

namespace DirectShowLib
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
    }

    public class DsDevice
    {
        public string Name { get; private set; }
        public string DevicePath { get; private set; }
        public Guid ClassID { get; private set; }

        public static DsDevice[] GetDevicesOfCat(Guid category)
        {
            var folder = Environment.GetEnvironmentVariable("CAMERA_DIR");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return new DsDevice[0];
            // Sorted, so that index i always means the same camera.
            return Directory.GetFiles(folder)
                .OrderBy(file => Path.GetFileName(file), StringComparer.Ordinal)
                .Select(file => new DsDevice
                {
                    Name = Path.GetFileNameWithoutExtension(file),
                    DevicePath = Path.GetFullPath(file),
                    ClassID = category
                })
                .ToArray();
        }
    }
}
