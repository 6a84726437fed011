// Stand-in for Managed DirectX 1.1 (Microsoft.DirectX, Microsoft.DirectX.Direct3D): Windows only, served by no
// registry. It is no renderer: the Device keeps a back-buffer Bitmap, the Sprite and Font draw the game's 2D
// pictures and texts into it with System.Drawing, and Present copies it onto the window. Matrices, render and
// sampler states only hold what is set. Only the members that the game calls are here.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.DirectX
{
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public struct Matrix
    {
        /// <summary>
        /// Gives a default Matrix whatever the arguments, unlike Managed DirectX, which builds a
        /// left-handed perspective projection; LookAtLH below likewise builds no view matrix.
        /// </summary>
        public static Matrix PerspectiveFovLH(float fieldOfViewY, float aspectRatio, float znearPlane, float zfarPlane)
        {
            return new Matrix();
        }

        public static Matrix LookAtLH(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            return new Matrix();
        }
    }
}

namespace Microsoft.DirectX.Direct3D
{
    public enum Format { Unknown, X8R8G8B8 }
    public enum DepthFormat { D16 }
    public enum SwapEffect { Discard }
    public enum DeviceType { Hardware }
    public enum CreateFlags { SoftwareVertexProcessing }
    public enum ClearFlags { Target }
    public enum Pool { Managed }
    public enum Filter { Point }
    public enum TextureFilter { Linear }
    [Flags]
    public enum SpriteFlags { AlphaBlend = 1, SortDepthBackToFront = 2 }

    public struct DisplayMode
    {
        public int Width;
        public int Height;
        public Format Format;
    }

    public class AdapterInformation
    {
        public int Adapter = 0;

        // the current mode of the screen the game runs on
        public DisplayMode CurrentDisplayMode
        {
            get
            {
                DisplayMode mode = new DisplayMode();
                mode.Width = Screen.PrimaryScreen.Bounds.Width;
                mode.Height = Screen.PrimaryScreen.Bounds.Height;
                mode.Format = Format.X8R8G8B8;
                return mode;
            }
        }
    }

    public class AdapterListCollection
    {
        public AdapterInformation Default = new AdapterInformation();

        public AdapterInformation this[int adapter]
        {
            // Any index gives the same Default adapter, unlike Managed DirectX, which gives the
            // adapter at that index.
            get { return Default; }
        }
    }

    public static class Manager
    {
        public static AdapterListCollection Adapters = new AdapterListCollection();
    }

    public class PresentParameters
    {
        public Format BackBufferFormat;
        public int BackBufferWidth;
        public int BackBufferHeight;
        public SwapEffect SwapEffect;
        public bool Windowed = true;
        public DepthFormat AutoDepthStencilFormat;
        public bool EnableAutoDepthStencil;
    }

    public class RenderStateManager
    {
        public bool Lighting = true;
    }

    public class Transforms
    {
        public Matrix Projection;
        public Matrix View;
    }

    public class SamplerStateManager
    {
        public TextureFilter MinFilter;
        public TextureFilter MagFilter;
    }

    public class SamplerStateManagerCollection
    {
        SamplerStateManager[] samplers = { new SamplerStateManager() };

        public SamplerStateManager this[int index]
        {
            get { return samplers[index]; }
        }
    }

    public class Device
    {
        public RenderStateManager RenderState = new RenderStateManager();
        public Transforms Transform = new Transforms();
        public SamplerStateManagerCollection SamplerState = new SamplerStateManagerCollection();
#pragma warning disable 67 // the device events only hold their handlers
        public event EventHandler DeviceLost;
        public event EventHandler DeviceReset;
        public event EventHandler Disposing;
        public event CancelEventHandler DeviceResizing;
#pragma warning restore 67

        internal Bitmap backBuffer;
        internal Graphics graphics;
        Control renderWindow;
        int lastPresent = Environment.TickCount;

        public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, PresentParameters presentationParameters)
        {
            this.renderWindow = renderWindow;
            backBuffer = new Bitmap(presentationParameters.BackBufferWidth, presentationParameters.BackBufferHeight);
            graphics = Graphics.FromImage(backBuffer);

            // full screen: the window covers the screen from its top-left corner at the back buffer's size
            if (!presentationParameters.Windowed)
            {
                ((Form)renderWindow).StartPosition = FormStartPosition.Manual;
                renderWindow.Bounds = new Rectangle(Point.Empty, backBuffer.Size);
            }
        }

        /// <summary>
        /// Clears the back buffer whatever the flags, and ignores depth and stencil, as this device
        /// has neither.
        /// </summary>
        public void Clear(ClearFlags flags, int color, float zdepth, int stencil)
        {
            graphics.Clear(Color.FromArgb(color));
        }

        public void BeginScene()
        {
        }

        public void EndScene()
        {
        }

        // one frame a screen refresh (60 Hz), as the default presentation interval waits for it
        public void Present()
        {
            int wait = lastPresent + 1000 / 60 - Environment.TickCount;
            if (wait > 0)
                System.Threading.Thread.Sleep(wait);
            lastPresent = Environment.TickCount;
            if (renderWindow.IsDisposed)
                return;

            using (Graphics g = renderWindow.CreateGraphics())
            {
                g.DrawImageUnscaled(backBuffer, 0, 0);
            }
        }
    }

    public class Texture
    {
        internal Bitmap bitmap;

        internal Texture(Bitmap bitmap)
        {
            this.bitmap = bitmap;
        }
    }

    public static class TextureLoader
    {
        // the picture at the given size, the colour key made transparent
        public static Texture FromFile(Device device, string srcFile, int width, int height, int mipLevels, int usage, Format format, Pool pool, Filter filter, Filter mipFilter, int colorKey)
        {
            Bitmap bitmap;
            using (Bitmap file = new Bitmap(srcFile))
            {
                bitmap = new Bitmap(file, width, height);
            }
            bitmap.MakeTransparent(Color.FromArgb(colorKey));
            return new Texture(bitmap);
        }
    }

    public class Sprite
    {
        Device device;

        public Sprite(Device device)
        {
            this.device = device;
        }

        /// <summary>
        /// Empty: each Draw paints at once, so alpha blending and back-to-front sorting are not
        /// done here, unlike Managed DirectX, which batches sprites until End.
        /// </summary>
        public void Begin(SpriteFlags flags)
        {
        }

        public void End()
        {
        }

        /// <summary>
        /// The color argument is ignored, unlike Managed DirectX, which tints the texture with it.
        /// </summary>
        public void Draw(Texture srcTexture, Rectangle srcRectangle, Vector3 center, Vector3 position, int color)
        {
            RectangleF destination = new RectangleF(position.X - center.X, position.Y - center.Y, srcRectangle.Width, srcRectangle.Height);
            device.graphics.DrawImage(srcTexture.bitmap, destination, srcRectangle, GraphicsUnit.Pixel);
        }

        public void Draw2D(Texture srcTexture, Rectangle srcRectangle, Rectangle destinationRectangle, Point center, int color)
        {
            device.graphics.DrawImage(srcTexture.bitmap, destinationRectangle, srcRectangle, GraphicsUnit.Pixel);
        }
    }

    public class Font
    {
        Device device;
        System.Drawing.Font font;

        public Font(Device device, System.Drawing.Font font)
        {
            this.device = device;
            this.font = font;
        }

        public void DrawText(Sprite sprite, string text, Point pos, Color color)
        {
            if (text == null)
                return;

            using (SolidBrush brush = new SolidBrush(color))
            {
                device.graphics.DrawString(text, font, brush, pos);
            }
        }
    }
}
