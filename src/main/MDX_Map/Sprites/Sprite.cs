/*
 * Wraps a Direct3D texture and a Sprite batcher to draw a region from the image's top-left at an
 * integer screen position, either at natural size or scaled by a whole percentage. Every instance
 * takes an Id from a static counter shared with Sanal_Animasyon, which reuses these fields to draw
 * sheet frames.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using System.Drawing;

namespace MDX_1
{
    class Sanal_Resim
    {
        //sprite özellikleri
        public static Int32 Sanal_Nesne_Sayisi = -1;

        public Texture g_SpriteTexture;
        public Sprite   g_Sprite;

        public Int32    Id;
        public Int32    width;
        public Int32    height;
        public Int32    x = 0;
        public Int32    y = 0;
        public float    transparent = 0;
        public bool     visible;

        
        public Sanal_Resim()
        {
            Sanal_Nesne_Sayisi++;
            Id          = Sanal_Nesne_Sayisi;
            g_SpriteTexture=null;
            g_Sprite    = null;
            width       = 0;
            height      = 0;
            transparent = 0;
            visible     = true;
        }
    
        /// <summary>
        /// width1 and height1 size the loaded texture, while width2 and height2 set the region
        /// drawn from its top-left. The loader makes pink pixels transparent.
        /// </summary>
        public Sanal_Resim(Device d3dDevice, string filename, int width1, int height1,int width2, int height2, float trnsprnt)
        {           
            x = 0;
            y = 0;
            Sanal_Nesne_Sayisi++;
            Id = Sanal_Nesne_Sayisi;                        
            g_SpriteTexture     = TextureLoader.FromFile(d3dDevice, filename, width1, height1, -1, 0, Format.Unknown, Pool.Managed, Filter.Point, Filter.Point, Color.Pink.ToArgb());
            // These filters apply to sampler stage 0 of the whole device, not only to this image.
            d3dDevice.SamplerState[0].MinFilter=TextureFilter.Linear;
            d3dDevice.SamplerState[0].MagFilter=TextureFilter.Linear;
            g_Sprite            = new Sprite(d3dDevice);
            width   = width2;
            height  = height2;
            transparent = trnsprnt;
            visible     = true;
        }

        public void setPos(Int32 x1, Int32 y1)
        {
            x = x1;
            y = y1;
        }       

        public virtual void DrawImage(Device d3dDevice)//yazdır
        {
            if (visible)
            {
                Rectangle srcRect   = new Rectangle();
                srcRect.X           = 0;
                srcRect.Y           = 0;
                srcRect.Width       = width;
                srcRect.Height      = height;

                // Each call opens and closes its own sprite batch, so images stack in the order
                // they are drawn.
                g_Sprite.Begin(SpriteFlags.AlphaBlend | SpriteFlags.SortDepthBackToFront);
                g_Sprite.Draw(g_SpriteTexture, srcRect, new Vector3(0, 0, 0), new Vector3(x, y, 0), Color.White.ToArgb());
                g_Sprite.End();
            }
        }
        
        public virtual void DrawImageWithScale(Device d3dDevice, int ScalePercent)//ölçeklendirerek yazdır
        {
            try
            {
                if((visible) && (ScalePercent>0))
                {
                    Rectangle srcRect   = new Rectangle();
                    srcRect.X           = 0;
                    srcRect.Y           = 0;
                    srcRect.Width       = width;
                    srcRect.Height      = height;

                    Rectangle destrect = new Rectangle();
                    destrect.X = x;
                    destrect.Y = y;
                    // Integer arithmetic rounds down: a 180-pixel side becomes 90 at 50 percent
                    // and 59 at 33 percent.
                    destrect.Width = width * ScalePercent / 100;
                    destrect.Height = height * ScalePercent / 100;

                    g_Sprite.Begin(SpriteFlags.AlphaBlend | SpriteFlags.SortDepthBackToFront);
                    g_Sprite.Draw2D(g_SpriteTexture, srcRect, destrect, new Point(0, 0), Color.White.ToArgb());
                    g_Sprite.End();
                }
            }
            catch(Exception exc)
            { MessageBox.Show("Error #20. ("+exc.Message+")"); }
        }    
    }
}
