/*
 * Animates a sprite sheet by drawing one frame rectangle per call and stepping a frame index on a
 * fixed timer. Frames are laid out row by row with spr_cols columns. The same index picks both the
 * drawn rectangle and, in IntersectionControl, the pixel read from a Bitmap of the sheet. One
 * constructor loads its own file; the other reuses a bitmap and texture already held in a
 * SpriteResimler list.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using System.Drawing;

namespace MDX_1
{
    class Sanal_Animasyon : Sanal_Resim
    {
        private float   fAnimTimer;
        private float   CurTimer;
        
        private Int32   spr_cols;
        private Int32   nFrame;
        private Int32   FrameCount;
        private bool    played;

        private Bitmap mybitmap;

        public Sanal_Animasyon(Device d3dDevice, string filename, int width1, int height1, int width2, int height2, float trnsprnt, int frmcnt, float speed, bool Played)
        {
            played = true;
            Sanal_Nesne_Sayisi++;//nesneleri ID'ler.
            Id = Sanal_Nesne_Sayisi;

            // The file is loaded twice here, once as a Bitmap for pixel tests and once as a
            // texture for drawing.
            mybitmap = new Bitmap(filename);
            g_SpriteTexture = TextureLoader.FromFile(d3dDevice, filename, width1, height1, -1, 0, Format.Unknown, Pool.Managed, Filter.Point, Filter.Point, Color.Pink.ToArgb());
            d3dDevice.SamplerState[0].MinFilter=TextureFilter.Linear;
            d3dDevice.SamplerState[0].MagFilter=TextureFilter.Linear;
            g_Sprite = new Sprite(d3dDevice);
            width = width2; //animedilen sprite ın 1 karesi
            height = height2;
            transparent = trnsprnt;
            visible = true;
            fAnimTimer = speed;//animasyonun ilerleme hızı
            played = Played; //animasyon çalışıyormu?
            nFrame = 0;
            // Columns per row; a 900-wide sheet of 180-wide frames gives 5.
            spr_cols = width1 / width2;
            FrameCount = frmcnt;
            CurTimer = 0;
        }

        public Sanal_Animasyon(Device d3dDevice, SpriteResimler[] SpriteImageList1, string filename, int width1, int height1, int width2, int height2, float trnsprnt, int frmcnt, float speed, bool Played)
        {
            played = true;
            Sanal_Nesne_Sayisi++;//nesneleri ID'ler.
            Id = Sanal_Nesne_Sayisi;

            // Takes the entry whose filename equals filename exactly. If several match, the last
            // one wins; if none matches, the bitmap and texture stay null. width1 and height1 only
            // set the column count here.
            for (int i = 0; i < SpriteImageList1.Length; i++)
            {
                if (SpriteImageList1[i].filename == filename)
                {
                    mybitmap = SpriteImageList1[i].mybitmap;
                    g_SpriteTexture = SpriteImageList1[i].g_SpriteTexture;
                }
            }
            d3dDevice.SamplerState[0].MinFilter = TextureFilter.Linear;
            d3dDevice.SamplerState[0].MagFilter = TextureFilter.Linear;
            g_Sprite = new Sprite(d3dDevice);
            width = width2; //animedilen sprite ın 1 karesi
            height = height2;
            transparent = trnsprnt;
            visible = true;
            fAnimTimer = speed;//animasyonun ilerleme hızı
            played = Played; //animasyon çalışıyormu?
            nFrame = 0;
            spr_cols = width1 / width2;
            FrameCount = frmcnt;
            CurTimer = 0;
        }
        
        public void DrawAnim(Device d3dDevice)//yazdır
        {
            if (visible)
            {
                Rectangle srcRect = new Rectangle();
                // Example: frame 7 on a sheet with 5 columns of 180 by 180 frames reads from (360,
                // 180). Its column is 7 % 5 = 2 and its row is 7 / 5 = 1.
                srcRect.X = (nFrame % spr_cols) * width;
                srcRect.Y = (nFrame / spr_cols) * height;
                srcRect.Width = width;
                srcRect.Height = height;

                g_Sprite.Begin(SpriteFlags.AlphaBlend | SpriteFlags.SortDepthBackToFront);
                g_Sprite.Draw(g_SpriteTexture, srcRect, new Vector3(0, 0, 0), new Vector3(x, y, 0), Color.White.ToArgb());
                g_Sprite.End();

                // The timer gains 0.1 per drawn call, so with a speed of 1/5 the frame advances
                // about every second draw. The index wraps to 0 after FrameCount frames and does
                // not move while the sprite is hidden.
                if (played)
                {
                    CurTimer = CurTimer + ((1.0f) / 10);
                    if (CurTimer >= fAnimTimer)
                    {
                        CurTimer = 0;
                        ++nFrame;
                        nFrame %= FrameCount;
                    }
                }
            }
        }

        public void PauseAnim()
        {
            played = false;
        }

        /// <summary>
        /// Returns the sheet pixel at a point given relative to the current frame's top-left.
        /// Points outside the frame, and lookups that throw, return the sheet's pixel at (0, 0).
        /// </summary>
        public Color IntersectionControl(int x1, int y1)// Intersection control ile çarpışma kontrolu yapabilriiz.
        {
            if ((x1 >= 0) && (x1 < width) && (y1 >= 0) && (y1 < height))
            {
                try
                {
                    Color colorfromimage;

                    colorfromimage = mybitmap.GetPixel((nFrame % spr_cols) * width + x1, (nFrame / spr_cols) * height + y1);

                    return colorfromimage;
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Intersection Error. (" + exc.Message + ")");
                    return mybitmap.GetPixel(0, 0);
                }
            }
            else
                return mybitmap.GetPixel(0, 0);
        }     
    }
}
