// Stand-in for Managed DirectX 1.1's AudioVideoPlayback (Microsoft.DirectX.AudioVideoPlayback): Windows only,
// served by no registry. Like the real classes it fails on a missing file; otherwise it makes no sound and shows
// no picture. Only the members the game calls.
using System.IO;
using System.Windows.Forms;

namespace Microsoft.DirectX.AudioVideoPlayback
{
    public class Audio
    {
        public Audio(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Audio file not found.", fileName);
        }

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public class Video
    {
        public Control Owner;
        public double Duration = 0;

        public Video(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Video file not found.", fileName);
        }

        public void Play()
        {
        }
    }
}
