/*
 * Loads one image file into both a Bitmap and a Direct3D texture, with pink made transparent.
 * Sanal_Animasyon instances can then share them by matching filename instead of loading the file
 * again.
 */
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using System.Drawing;

namespace MDX_1
{
    public class SpriteResimler
    {
        public string filename = "";
        public Bitmap mybitmap = null;
        public Texture g_SpriteTexture = null;

        public SpriteResimler(Device d3dDevice, string filename1, int width1, int height1)
        {
            filename = filename1;
            mybitmap = new Bitmap(filename);
            g_SpriteTexture = TextureLoader.FromFile(d3dDevice, filename, width1, height1, -1, 0, Format.Unknown, Pool.Managed, Filter.Point, Filter.Point, Color.Pink.ToArgb());
        }
    }
}
