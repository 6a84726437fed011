/*
 * Runs a full-screen Direct3D mouse game in a borderless form. Before the game it asks for a
 * player name and plays an intro video. Each OnPaint call clears the device, reads DirectInput
 * keyboard and mouse state, then draws one of four screens chosen by EkranNo: 0 is the main menu,
 * 1 and 2 are background screens with a back button (2 also lists high scores), and 3 is the game.
 * On the game screen YapayZeka applies the per-frame rules to shared ArrayLists of Kus, Yumurta,
 * KirikYumurta, Tuy, Kelebek and EkranText objects and to four Yuva nests, and the same lists are
 * then drawn. When KalanYumurtaSay reaches zero the game stops, and the score is compared with,
 * and possibly added to, a Jet OLE DB score table. Invalidate at the end of each paint requests
 * the next one, so painting forms the frame loop.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX.DirectInput;
using Microsoft.DirectX.AudioVideoPlayback;
using MDX_1;

namespace MDX_Tutorial1
{
	internal class MainClass : System.Windows.Forms.Form
	{
        /// <summary>
        /// Public static, so it can be reached without a MainClass instance; InitGraphics fills all
        /// eight slots, and no Kus is created before that.
        /// </summary>
        public static SpriteResimler[] KusSprites = new SpriteResimler[8];
        /// <summary>
        /// Six sheets loaded from the kelebek_*.png files by InitGraphics; Kelebek objects are only
        /// created later, during play.
        /// </summary>
        public static SpriteResimler[] KelebekSprites = new SpriteResimler[6];

        /// <summary>
        /// One Random serves every spawn, exit side, target point and flicker choice, so all of
        /// them draw from a single sequence.
        /// </summary>
        Random rnd = new Random();
        /// <summary>
        /// Screen selector read by OnPaint: 0 main menu, 1 yapanlaa_menu screen, 2 high scores, 3
        /// game. Escape (ReadKeyboard) and each back button set it back to 0; the menu items set 1,
        /// 2 or 3.
        /// </summary>
        int EkranNo = 0;
        /// <summary>
        /// Running score: +100 per Kus shot, +150 per egg grabbed, +250 per Kelebek caught, -200
        /// per Kelebek shot, plus 50 per whole second of play at game over. It is a double, so it
        /// can go below zero, and it is written to the database as a double.
        /// </summary>
        double Puan = 0;
        /// <summary>
        /// Per-game tallies that a new game sets back to zero.
        /// </summary>
        int VurulanKusSay = 0;
        int TutulanYumurtaSay = 0;
        int TutulanKelebekSay = 0;
        int VurulanKelebekSay = 0;
        int KaptırılanyumurtaSay = 0;
        /// <summary>
        /// Eggs still in play. A new game sets it to 24 (four nests of six). It drops when an egg
        /// breaks and when a Kus carrying an egg is removed. Reaching 0 ends the game.
        /// </summary>
        int KalanYumurtaSay = 0;

        /// <summary>
        /// Start is set when a game begins and stop at game over, so the on-screen timer freezes
        /// once the game ends.
        /// </summary>
        System.DateTime PlayStartTime, PlayStopTime;
        /// <summary>
        /// Set once at game over, so the time bonus and database work run a single time and
        /// YapayZeka is no longer called.
        /// </summary>
        bool GameOver = false;
        /// <summary>
        /// RekorVar turns on the growing rekor image. RekorSayac is its scale step and counts from
        /// 1 up to 100.
        /// </summary>
        bool RekorVar = false;
        int RekorSayac = 1;

        /// <summary>
        /// Created by InitGraphics. Every Sanal_Resim, SpriteResimler and font takes this device,
        /// so it must exist before any of them is made.
        /// </summary>
        public Microsoft.DirectX.Direct3D.Device m_device = null;
        /// <summary>
        /// OnPaint checks this flag before drawing anything.
        /// </summary>
        private bool deviceLost = false;
        /// <summary>
        /// Chosen in InitializeComponent: 1024 or 1366 by 768. These values also name the
        /// per-resolution asset folder, for example 1024x768.
        /// </summary>
        int ScrWidth=0;
        int ScrHeight=0;
        /// <summary>
        /// Consecutive frames the left button has been held, reset to 0 on release. Hits are only
        /// tested while it is 0..15, so one press gives at most 16 hit-test frames.
        /// </summary>
        int MouseClick_Count = 0;
        private Microsoft.DirectX.DirectInput.Device keyb;
        private Microsoft.DirectX.DirectInput.Device mouse;
        /// <summary>
        /// Refreshed by ReadMouse each frame. Index 0 is treated as the left button and index 1 as
        /// the right one; a nonzero byte means pressed.
        /// </summary>
        private byte[] mouseButtons;

        /// <summary>
        /// Five display lines for the high-score screen, filled from the query when menu item 2 is
        /// clicked.
        /// </summary>
        string[] HighScore1 = new string[5];

        /// <summary>
        /// Each menu item has a plain image and an _r image placed at the same spot; the _r image
        /// is drawn while the cursor is over the item.
        /// </summary>
        Sanal_Resim main_menu;
        Sanal_Resim menu_1;
        Sanal_Resim menu_1_r;
        Sanal_Resim menu_2;
        Sanal_Resim menu_2_r;
        Sanal_Resim menu_3;
        Sanal_Resim menu_3_r;
        Sanal_Resim menu_4;
        Sanal_Resim menu_4_r;
        Sanal_Resim geri;
        Sanal_Resim geri_r;
        Sanal_Resim yapanlaa_menu;
        Sanal_Resim high_scores;

        /// <summary>
        /// Game-screen images. The single yumurta, yumurta_kirik, tuy_0 and tuy_1 images are moved
        /// with setPos and drawn once per object, so one texture serves every egg, broken egg or
        /// feather.
        /// </summary>
        Sanal_Resim back_ground;
        Sanal_Resim top_ui;
        Sanal_Resim menu_cursor;
        Sanal_Resim tutamac_cursor;
        Sanal_Resim shot_normal;
        Sanal_Resim shot_red;
        Sanal_Resim yumurta;
        Sanal_Resim yumurta_kirik;
        Sanal_Resim tuy_0;
        Sanal_Resim tuy_1;
        Sanal_Resim rekor;
        /// <summary>
        /// Nest images indexed by egg count 0..6. A Yuva's yimitaSay must stay within 0..6 or the
        /// draw loop indexes outside this array.
        /// </summary>
        Sanal_Resim[] yuva = new Sanal_Resim[7];

        /// <summary>
        /// Index into Yumurtalar of the egg held with the right button, or -1 when none is held.
        /// Every removal from Yumurtalar at a lower index must decrement it so it keeps pointing at
        /// the same egg.
        /// </summary>
        int Yumurtayi_Tuttum = -1;
        /// <summary>
        /// Frames the right button has been down. Once it reaches 200 while an egg is held, the egg
        /// is let go. A left click resets it.
        /// </summary>
        int YumurtaTutmaSayac = 0;

        /// <summary>
        /// Four nests. InitGraphics sets their positions per resolution, and each new game refills
        /// them to 6 eggs.
        /// </summary>
        Yuva[] yuvalar = new Yuva[4];
        /// <summary>
        /// Sets the spawn odds. The dice range is 116 - ZorlukYuzdesi for Kus and 250 -
        /// ZorlukYuzdesi for Kelebek, so a larger value makes spawns likelier. It starts at 75 and
        /// gains 10 when 10 eggs remain.
        /// </summary>
        int ZorlukYuzdesi = 75;
        /// <summary>
        /// Cap on live Kus objects: 5 at the start, +1 at 10 and again at 5 remaining eggs, giving
        /// at most 7.
        /// </summary>
        int Max_KusSayisi = 5;

        /// <summary>
        /// Frames since the last Kus spawn; a new Kus needs more than 60.
        /// </summary>
        int KusEkleTimer = 0;
        int Max_KelebekSayisi = 3;
        /// <summary>
        /// Frames since the last Kelebek spawn; a new one needs more than 200.
        /// </summary>
        int KelebekEkleTimer = 0;

        /// <summary>
        /// Lists of live objects. The loops below remove items while iterating, so each removal
        /// steps the index back by one to avoid skipping the next item.
        /// </summary>
        ArrayList Kuslar = new ArrayList();
        ArrayList Yumurtalar = new ArrayList();
        ArrayList KirikYumurtalar = new ArrayList();
        ArrayList Tuyler = new ArrayList();
        ArrayList Kelebekler = new ArrayList();
        ArrayList PuanTextler = new ArrayList();

        /// <summary>
        /// Frame counter and last time stamp for the frames-per-second number written to the window
        /// title.
        /// </summary>
        int sayac = 0;
        long TickCount = 0;

        /// <summary>
        /// 12, 18 and 24 point bold Arial fonts, created in Main once the device exists. text1
        /// draws the top-bar text, text2 the score popups and high scores, and text3 the game-over
        /// text.
        /// </summary>
        Microsoft.DirectX.Direct3D.Font text1;
        Microsoft.DirectX.Direct3D.Font text2;
        Microsoft.DirectX.Direct3D.Font text3;

        /// <summary>
        /// Sound clips opened from the Sounds folder when the form is constructed. Each use calls
        /// Stop before Play, so a clip that is still playing is halted first.
        /// </summary>
        Audio silah_sesi = new Microsoft.DirectX.AudioVideoPlayback.Audio("Sounds//silah_sesi.wav");
        Audio kusvur_sesi = new Microsoft.DirectX.AudioVideoPlayback.Audio("Sounds//kusvur_sesi.mp3");
        Audio yimitayakala_sesi = new Microsoft.DirectX.AudioVideoPlayback.Audio("Sounds//yimitayakala.mp3");
        Audio bonus_sesi = new Microsoft.DirectX.AudioVideoPlayback.Audio("Sounds//bonus.mp3");
        Audio kirilanyumurta_sesi = new Microsoft.DirectX.AudioVideoPlayback.Audio("Sounds//kirikyimita.mp3");
        Audio kelebekvur_sesi = new Microsoft.DirectX.AudioVideoPlayback.Audio("Sounds//kelebek_vur.mp3");
        Audio kelebektut_sesi = new Microsoft.DirectX.AudioVideoPlayback.Audio("Sounds//kelebek_tut.aif");

        /// <summary>
        /// Name typed in the opening prompt. It is stored in the database together with a record
        /// score.
        /// </summary>
        static string PlayerName;
        /// <summary>
        /// Splash form for the intro video. It is static so that the static tm_Tick handler can
        /// close it.
        /// </summary>
        static Form form;

        /// <summary>
        /// Timer handler that closes the splash form. Closing it returns ShowDialog in Main and
        /// lets game setup continue.
        /// </summary>
        static void tm_Tick(object sender, EventArgs e)
        {
            form.Close();
        }

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main()
		{
            // Ask for the player name, with the box pre-filled with a default.
            PlayerName = Microsoft.VisualBasic.Interaction.InputBox("Lütfen İsminizi Giriniz.", "Oyuncu İsim Girişi", "Deniz Yılmaz", 500, 300);
            form = new Form();
            // Do all our form creation stuff in a using clause for automatic disposal of our form
            using (form)
            {
                form.Text = "About Us";
                DisplayMode mode;
                // Match the splash size to the desktop mode. The four listed modes give a width of
                // 1024 and any other mode gives 1366; the height is always 768.
                // InitializeComponent applies the same rule to the game window.
                mode = Microsoft.DirectX.Direct3D.Manager.Adapters[Microsoft.DirectX.Direct3D.Manager.Adapters.Default.Adapter].CurrentDisplayMode;
                bool check = (mode.Width == 640 && mode.Height == 480) ||
                    (mode.Width == 800 && mode.Height == 600) ||
                    (mode.Width == 1024 && mode.Height == 768) ||
                    (mode.Width == 1280 && mode.Height == 1024);

                int WdtE, HghtE;

                if (check)
                    WdtE = 1024;
                else
                    WdtE = 1366;
                HghtE = 768;

                form.Size = new Size(WdtE, HghtE);
                form.FormBorderStyle = FormBorderStyle.None;
                // The video comes from the folder named after the size, for example
                // 1024x768//video.wmv. Setting clip.Owner to the form makes the video play inside
                // the borderless window.
                Video clip = new Video(WdtE.ToString() + "x" + HghtE.ToString() + "//video.wmv");

                clip.Owner = form;
                clip.Play();

                System.Windows.Forms.Timer tm = new System.Windows.Forms.Timer();
                // Interval is in milliseconds: the truncated clip.Duration value plus 13000. The
                // first Tick closes the splash form.
                tm.Interval = (int)clip.Duration + 13000;
                tm.Tick += new System.EventHandler(tm_Tick);
                tm.Start();
                // Blocks until tm_Tick closes the form; the using block then disposes it.
                form.ShowDialog();
            }

            // Order matters. The constructor picks ScrWidth and ScrHeight, and InitGraphics builds
            // the device from them and loads every image. SetUpCamera and the fonts need that
            // device. Both input devices must be acquired before the first OnPaint reads them.
            MainClass frm = new MainClass();
            frm.InitGraphics();
            frm.SetUpCamera();
            frm.InitializeKeyboard();
            frm.InitMouse();

            System.Drawing.Font f1 = new System.Drawing.Font("Arial", 12.0f, FontStyle.Bold);
            frm.text1 = new Microsoft.DirectX.Direct3D.Font(frm.m_device, f1);
            System.Drawing.Font f2 = new System.Drawing.Font("Arial", 18.0f, FontStyle.Bold);
            frm.text2 = new Microsoft.DirectX.Direct3D.Font(frm.m_device, f2);
            System.Drawing.Font f3 = new System.Drawing.Font("Arial", 24.0f, FontStyle.Bold);
            frm.text3 = new Microsoft.DirectX.Direct3D.Font(frm.m_device, f3);

            // Runs the message loop. OnPaint repeats through Invalidate until Close is called,
            // either from menu item 4 or on device loss.
            Application.Run(frm);

            // After the loop ends, empty the lists, stop the sounds and drop image references,
            // then show the cursor that InitializeComponent hid.
            frm.ClearMemory();

            System.Windows.Forms.Cursor.Show();
		}
        /// <summary>
        /// InitializeComponent runs first and sets ScrWidth and ScrHeight, which InitGraphics reads
        /// later when it sizes the back buffer and picks asset folders.
        /// </summary>
        private MainClass()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // We're using DirectX any WM_PAINT messages that happen are NOT important!
            SetStyle(ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
		}

    	/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            DisplayMode mode;
            mode = Microsoft.DirectX.Direct3D.Manager.Adapters[Microsoft.DirectX.Direct3D.Manager.Adapters.Default.Adapter].CurrentDisplayMode;
            bool check = (mode.Width == 640 && mode.Height == 480) ||
                (mode.Width == 800 && mode.Height == 600) ||
                (mode.Width == 1024 && mode.Height == 768) ||
                (mode.Width == 1280 && mode.Height == 1024);


            if (check)
                ScrWidth = 1024;
            else
                ScrWidth = 1366;
            ScrHeight = 768;

            Size = new System.Drawing.Size(ScrWidth, ScrHeight);
            this.FormBorderStyle = FormBorderStyle.None; 
            this.SuspendLayout();
            this.Name = "MainClass";
            this.Text = "YIMITA";
            this.ResumeLayout(false);
            TopMost = true;

            System.Windows.Forms.Cursor.Hide();
		}
        #region Device Events
        /// <summary>
        /// We've lost control of the graphics device (we're focusing a window on top of the app, another graphics app came up).
        /// </summary>
        protected virtual void InvalidateDeviceObjects(object sender, EventArgs e)
        {
            // Losing the device ends the program: Close returns Application.Run in Main, which
            // then runs ClearMemory.
            Close();
        }
        /// <summary>
        /// The device was just reset.
        /// </summary>
        protected virtual void RestoreDeviceObjects(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The main device is being disposed along with the form.
        /// </summary>
        protected virtual void DeleteDeviceObjects(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The window/screen is resizing.
        /// </summary>
        protected virtual void EnvironmentResizing(object sender, CancelEventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Creates a full-screen hardware device sized ScrWidth by ScrHeight, hooks its events,
        /// loads every image and sprite sheet, and sets the resolution-specific positions. It must
        /// run after the constructor and before any drawing or font creation.
        /// </summary>
        private void InitGraphics()
        {
            DisplayMode d3ddm;

            d3ddm = Microsoft.DirectX.Direct3D.Manager.Adapters[Microsoft.DirectX.Direct3D.Manager.Adapters.Default.Adapter].CurrentDisplayMode;

            PresentParameters presentParams = new PresentParameters();
            // Full-screen mode uses the pixel format the adapter is already showing, so the back
            // buffer copies the current display mode format.
            presentParams.BackBufferFormat = d3ddm.Format;
            presentParams.BackBufferWidth = ScrWidth;
            presentParams.BackBufferHeight = ScrHeight;
            presentParams.SwapEffect = Microsoft.DirectX.Direct3D.SwapEffect.Discard;
            // Windowed false makes the device take the whole screen at the back buffer size.
            presentParams.Windowed = false;

            // A 16-bit depth buffer is created together with the device.
            presentParams.AutoDepthStencilFormat = DepthFormat.D16;
            presentParams.EnableAutoDepthStencil = true;

            // Adapter 0, hardware device type, software vertex processing, and this form as the
            // focus window.
            m_device = new Microsoft.DirectX.Direct3D.Device(0, Microsoft.DirectX.Direct3D.DeviceType.Hardware, this,
                CreateFlags.SoftwareVertexProcessing,
                presentParams);

            // With lighting off, vertices are drawn with their own colors and textures instead of
            // being lit.
            m_device.RenderState.Lighting = false;

            // Hook the device events
            m_device.DeviceLost += new EventHandler(this.InvalidateDeviceObjects);
            // DeviceLost closes the form. The other three handlers are empty.
            m_device.DeviceReset += new EventHandler(this.RestoreDeviceObjects);
            m_device.Disposing += new EventHandler(this.DeleteDeviceObjects);
            m_device.DeviceResizing += new CancelEventHandler(this.EnvironmentResizing);

            // Full-screen images come from the resolution folder and cover the whole back buffer.
            // Color.Pink is passed as the final argument to every Sanal_Resim.
            main_menu = new Sanal_Resim(m_device, ScrWidth.ToString() + "x" + ScrHeight.ToString() + "//main_menu.png", ScrWidth, ScrHeight, ScrWidth, ScrHeight, Color.Pink.ToArgb());
            yapanlaa_menu = new Sanal_Resim(m_device, ScrWidth.ToString() + "x" + ScrHeight.ToString() + "//yapanlaa_menu.png", ScrWidth, ScrHeight, ScrWidth, ScrHeight, Color.Pink.ToArgb());
            high_scores = new Sanal_Resim(m_device, ScrWidth.ToString() + "x" + ScrHeight.ToString() + "//highscores.png", ScrWidth, ScrHeight, ScrWidth, ScrHeight, Color.Pink.ToArgb());
            back_ground = new Sanal_Resim(m_device, ScrWidth.ToString() + "x" + ScrHeight.ToString() + "//background.jpg", ScrWidth, ScrHeight, ScrWidth, ScrHeight, Color.Pink.ToArgb());
            // The top bar is 51 pixels tall across the full width; the game draws its text at y 7
            // on top of it.
            top_ui = new Sanal_Resim(m_device, ScrWidth.ToString() + "x" + ScrHeight.ToString() + "//top_ui.png", ScrWidth, 51, ScrWidth, 51, Color.Pink.ToArgb());
            
            // Shared images come from the Ortak folder and are the same size at both resolutions;
            // only their positions differ.
            menu_1 = new Sanal_Resim(m_device, "Ortak//menu_1.png", 229, 40, 229, 40, Color.Pink.ToArgb());
            menu_1_r = new Sanal_Resim(m_device, "Ortak//menu_1_r.png", 229, 40, 229, 40, Color.Pink.ToArgb());
            menu_2 = new Sanal_Resim(m_device, "Ortak//menu_2.png", 229, 40, 229, 40, Color.Pink.ToArgb());
            menu_2_r = new Sanal_Resim(m_device, "Ortak//menu_2_r.png", 229, 40, 229, 40, Color.Pink.ToArgb());
            menu_3 = new Sanal_Resim(m_device, "Ortak//menu_3.png", 229, 40, 229, 40, Color.Pink.ToArgb());
            menu_3_r = new Sanal_Resim(m_device, "Ortak//menu_3_r.png", 229, 40, 229, 40, Color.Pink.ToArgb());
            menu_4 = new Sanal_Resim(m_device, "Ortak//menu_4.png", 229, 40, 229, 40, Color.Pink.ToArgb());
            menu_4_r = new Sanal_Resim(m_device, "Ortak//menu_4_r.png", 229, 40, 229, 40, Color.Pink.ToArgb());
            geri = new Sanal_Resim(m_device, "Ortak//geri.png", 53, 60, 53, 60, Color.Pink.ToArgb());
            geri_r = new Sanal_Resim(m_device, "Ortak//geri_r.png", 53, 60, 53, 60, Color.Pink.ToArgb());

            menu_cursor = new Sanal_Resim(m_device, "Ortak//menu_cursor.png", 49, 50, 49, 50, Color.Pink.ToArgb());
            tutamac_cursor = new Sanal_Resim(m_device, "Ortak//Tutamac_cursor.png", 36, 36, 36, 36, Color.Pink.ToArgb());
            shot_normal = new Sanal_Resim(m_device, "Ortak//shot_normal.png", 42, 42, 42, 42, Color.Pink.ToArgb());
            shot_red = new Sanal_Resim(m_device, "Ortak//shot_red.png", 42, 42, 42, 42, Color.Pink.ToArgb());
            yumurta = new Sanal_Resim(m_device, "Ortak//Yimita.png", 16, 21, 16, 21, Color.Pink.ToArgb());
            yumurta_kirik = new Sanal_Resim(m_device, "Ortak//yimita_Kirik_.png", 52, 26, 52, 26, Color.Pink.ToArgb());
            tuy_0 = new Sanal_Resim(m_device, "Ortak//tuy_0.png", 52, 26, 52, 26, Color.Pink.ToArgb());
            tuy_1 = new Sanal_Resim(m_device, "Ortak//tuy_1.png", 52, 26, 52, 26, Color.Pink.ToArgb());

            rekor = new Sanal_Resim(m_device, "Ortak//rekor.png", 256, 256, 256, 256, Color.Pink.ToArgb());

            // Even slots hold 900x720 sheets and odd slots hold 180x180 sheets, each loaded from
            // its own file.
            KusSprites[0] = new SpriteResimler(m_device, "Ortak//bird_0_0_0.png", 900, 720);
            KusSprites[1] = new SpriteResimler(m_device, "Ortak//bird_0_0_1.png", 180, 180);
            KusSprites[2] = new SpriteResimler(m_device, "Ortak//bird_0_1_0.png", 900, 720);
            KusSprites[3] = new SpriteResimler(m_device, "Ortak//bird_0_1_1.png", 180, 180);
            KusSprites[4] = new SpriteResimler(m_device, "Ortak//bird_1_0_0.png", 900, 720);
            KusSprites[5] = new SpriteResimler(m_device, "Ortak//bird_1_0_1.png", 180, 180);
            KusSprites[6] = new SpriteResimler(m_device, "Ortak//bird_1_1_0.png", 900, 720);
            KusSprites[7] = new SpriteResimler(m_device, "Ortak//bird_1_1_1.png", 180, 180);

            // Six 300x180 sheets.
            KelebekSprites[0] = new SpriteResimler(m_device, "Ortak//kelebek_0_0.png", 300, 180);
            KelebekSprites[1] = new SpriteResimler(m_device, "Ortak//kelebek_0_1.png", 300, 180);
            KelebekSprites[2] = new SpriteResimler(m_device, "Ortak//kelebek_1_0.png", 300, 180);
            KelebekSprites[3] = new SpriteResimler(m_device, "Ortak//kelebek_1_1.png", 300, 180);
            KelebekSprites[4] = new SpriteResimler(m_device, "Ortak//kelebek_2_0.png", 300, 180);
            KelebekSprites[5] = new SpriteResimler(m_device, "Ortak//kelebek_2_1.png", 300, 180);
            
            // Seven nest images, yuva_0 to yuva_6, one for each possible egg count from 0 to 6.
            for (int i = 0; i < 7; i++)
            {
                yuva[i] = new Sanal_Resim(m_device, "Ortak//yuva_" + i.ToString() + ".png", 79, 42, 79, 42, Color.Pink.ToArgb());
            }

            // Nest and menu positions are fixed pixel coordinates for each of the two widths. The
            // third Yuva argument is 6 for all four nests.
            if (ScrWidth == 1366)
            {
                yuvalar[0] = new Yuva(735, 260, 6);
                yuvalar[1] = new Yuva(901, 292, 6);
                yuvalar[2] = new Yuva(493, 336, 6);
                yuvalar[3] = new Yuva(350, 673, 6);

                menu_1.setPos(568, 460);
                menu_1_r.setPos(568, 460);
                menu_2.setPos(568, 520);
                menu_2_r.setPos(568, 520);
                menu_3.setPos(568, 580);
                menu_3_r.setPos(568, 580);
                menu_4.setPos(568, 640);
                menu_4_r.setPos(568, 640);
            }
            else
            {
                yuvalar[0] = new Yuva(535, 278, 6);
                yuvalar[1] = new Yuva(701, 308, 6);
                yuvalar[2] = new Yuva(305, 350, 6);
                yuvalar[3] = new Yuva(167, 676, 6);

                menu_1.setPos(398, 418);
                menu_1_r.setPos(398, 418);
                menu_2.setPos(398, 483);
                menu_2_r.setPos(398, 483);
                menu_3.setPos(398, 551);
                menu_3_r.setPos(398, 551);
                menu_4.setPos(398, 622);
                menu_4_r.setPos(398, 622);
            }

            // The back button sits 83 px from the right and 93 px from the bottom: at 1024x768
            // that is (941, 675), and at 1366x768 it is (1283, 675).
            geri.setPos(ScrWidth - 83, ScrHeight - 93);
            geri_r.setPos(ScrWidth - 83, ScrHeight - 93);
            // Centre the 256x256 rekor image: (384, 256) at 1024x768 and (555, 256) at 1366x768.
            rekor.setPos((ScrWidth-256)/2, (ScrHeight-256)/2);
		}
        /// <summary>
        /// Empties the object lists, stops every sound and clears the image references; the device
        /// and fonts are not touched. Main calls it once, after Application.Run returns.
        /// </summary>
        public void ClearMemory()
        {
            while (Kuslar.Count > 0)
            {
                Kuslar.RemoveAt(0);
            }
            while (Yumurtalar.Count > 0)
            {
                Yumurtalar.RemoveAt(0);
            }
            while (KirikYumurtalar.Count > 0)
            {
                KirikYumurtalar.RemoveAt(0);
            }
            while (Tuyler.Count > 0)
            {
                Tuyler.RemoveAt(0);
            }
            while (Kelebekler.Count > 0)
            {
                Kelebekler.RemoveAt(0);
            }
            while (PuanTextler.Count > 0)
            {
                PuanTextler.RemoveAt(0);
            }

            kirilanyumurta_sesi.Stop();
            bonus_sesi.Stop();
            kusvur_sesi.Stop();
            kelebekvur_sesi.Stop();
            yimitayakala_sesi.Stop();
            kelebektut_sesi.Stop();
            silah_sesi.Stop();

            // The references are nulled one by one and the yuva array itself is set to null as
            // well, so no drawing may run after this.
            main_menu = null;
            menu_1 = null;
            menu_1_r = null;
            menu_2 = null;
            menu_2_r = null;
            menu_3 = null;
            menu_3_r = null;
            menu_4 = null;
            menu_4_r = null;
            high_scores = null;
            geri = null;
            geri_r = null;
            yapanlaa_menu = null;

            back_ground = null;
            top_ui = null;
            menu_cursor = null;
            tutamac_cursor = null;
            shot_normal = null;
            shot_red = null;
            yumurta = null;
            yumurta_kirik = null;
            tuy_0 = null;
            tuy_1 = null;
            rekor = null;

            for (int i = 0; i < 7; i++)
            {
                yuva[i] = null;
            }
            yuva = null;
        }
        /// <summary>
        /// Create the Keyboard object and assign it to our keyboard variable
        /// </summary>
        public void InitializeKeyboard()
        {
            // Non-exclusive and background: the keyboard is read even when the form lacks focus,
            // and other programs still receive keys.
            keyb = new Microsoft.DirectX.DirectInput.Device(SystemGuid.Keyboard);
            keyb.SetCooperativeLevel(this, CooperativeLevelFlags.NonExclusive | CooperativeLevelFlags.Background);
            keyb.SetDataFormat(DeviceDataFormat.Keyboard); //Say we're using keyboard
            keyb.Acquire(); //Then acquire the device.
        }
        /// <summary>
        /// Escape on any screen other than the menu clears the lists, stops the sounds and returns
        /// to the menu. Scores and counters stay as they are until the next new game resets them.
        /// </summary>
        void ReadKeyboard()
        {
            //Create the keyboard buffer
            KeyboardState keys = keyb.GetCurrentKeyboardState();

            //Check to see if the Escape key was pressed.
            if (keys[Key.Escape] && EkranNo != 0)
            {
                // The same clearing a new game does, so nothing from the abandoned game is drawn
                // or updated later.
                while (Kuslar.Count > 0)
                {
                    Kuslar.RemoveAt(0);
                }
                while (Yumurtalar.Count > 0)
                {
                    Yumurtalar.RemoveAt(0);
                }
                while (KirikYumurtalar.Count > 0)
                {
                    KirikYumurtalar.RemoveAt(0);
                }
                while (Tuyler.Count > 0)
                {
                    Tuyler.RemoveAt(0);
                }
                while (Kelebekler.Count > 0)
                {
                    Kelebekler.RemoveAt(0);
                }
                while (PuanTextler.Count > 0)
                {
                    PuanTextler.RemoveAt(0);
                }

                kirilanyumurta_sesi.Stop();
                bonus_sesi.Stop();
                kusvur_sesi.Stop();
                kelebekvur_sesi.Stop();
                yimitayakala_sesi.Stop();
                kelebektut_sesi.Stop();
                silah_sesi.Stop();
                // Back to the menu. Holding Escape on the menu does nothing because the check
                // requires EkranNo to be nonzero.
                EkranNo = 0;
            }
        }
        private void InitMouse()
        {
            // The mouse is acquired with no owner window, non-exclusive and in the background, so
            // the Windows cursor keeps moving. All hit tests use that cursor's position, and
            // DirectInput supplies only the buttons.
            mouse = new Microsoft.DirectX.DirectInput.Device(SystemGuid.Mouse);
            mouse.SetCooperativeLevel(null, CooperativeLevelFlags.NonExclusive | CooperativeLevelFlags.Background);
            mouse.SetDataFormat(DeviceDataFormat.Mouse); //Say we're using mouse data
            mouse.Acquire();
        }
        private void ReadMouse()
        {
            //Create the mouse buffer
            MouseState mouseState = mouse.CurrentMouseState;

            // Each cursor image is placed so its centre sits on the Windows cursor; the offsets
            // are half the image size. For example, the 49x50 menu_cursor is offset by 24 and 25,
            // and the 42x42 shot images by 21.
            menu_cursor.setPos(System.Windows.Forms.Cursor.Position.X - 24, System.Windows.Forms.Cursor.Position.Y - 25);
            tutamac_cursor.setPos(System.Windows.Forms.Cursor.Position.X - 18, System.Windows.Forms.Cursor.Position.Y - 18);
            shot_normal.setPos(System.Windows.Forms.Cursor.Position.X - 21, System.Windows.Forms.Cursor.Position.Y - 21);
            shot_red.setPos(System.Windows.Forms.Cursor.Position.X - 21, System.Windows.Forms.Cursor.Position.Y - 21);
            // Button bytes for this frame. YapayZeka and the menu code read them after this call
            // in the same frame.
            mouseButtons = mouseState.GetMouseButtons();

        }
        /// <summary>
        /// Applies the game rules for one frame of screen 3: left-button shooting, right-button
        /// grabbing and catching, Kus decisions, Kelebek retargeting, egg breaking and nest
        /// catching, cleanup, spawning and the game-over check. Each stage has its own try, so an
        /// error shows a numbered message box and the stages after it still run. It relies on
        /// ReadMouse having filled mouseButtons earlier in the frame.
        /// </summary>
        private void YapayZeka()
        {
            #region MouseInput
            // Left button: shooting.
            if (mouseButtons[0] != 0)
            {
                // The gun sound plays only on the first frame of a press.
                if (MouseClick_Count == 0)
                {
                    silah_sesi.Stop();
                    silah_sesi.Play();
                }

                try
                {       
                    // A left click drops any egg held with the right button at the cursor, with
                    // zero velocity, and clears the held index.
                    if (Yumurtayi_Tuttum >= 0)
                    {
                        ((Yumurta)Yumurtalar[Yumurtayi_Tuttum]).x = System.Windows.Forms.Cursor.Position.X - 8;
                        ((Yumurta)Yumurtalar[Yumurtayi_Tuttum]).y = System.Windows.Forms.Cursor.Position.Y - 10;
                        ((Yumurta)Yumurtalar[Yumurtayi_Tuttum]).velocity = 0;
                        Yumurtayi_Tuttum = -1;
                    }
                }
                catch (Exception EX)
                {
                    MessageBox.Show("Error #1. (" + EX.Message + ")");
                }

                // Only the first 16 frames of a press (count 0..15) test for hits, so holding the
                // button down cannot sweep across targets.
                if (MouseClick_Count <= 15)
                {
                    try
                    {
                        for (int i = 0; i < Kuslar.Count; i++)
                        {
                            // A cheap bounding-box test comes first, and birds already shot are
                            // skipped. The box is inclusive at x, y and exclusive at x + width, y
                            // + height.
                            if (
                                    !((Kus)Kuslar[i]).vuruldu &&
                                    System.Windows.Forms.Cursor.Position.X >= ((Kus)Kuslar[i]).x &&
                                    System.Windows.Forms.Cursor.Position.X < ((Kus)Kuslar[i]).x + ((Kus)Kuslar[i]).bird.width &&
                                    System.Windows.Forms.Cursor.Position.Y >= ((Kus)Kuslar[i]).y &&
                                    System.Windows.Forms.Cursor.Position.Y < ((Kus)Kuslar[i]).y + ((Kus)Kuslar[i]).bird.height
                                )
                            {
                                // Exact test: IntersectionControl receives the cursor offset from
                                // bird.x, bird.y, and a returned color with nonzero alpha counts
                                // as a hit, so clicks on transparent parts of the box miss.
                                System.Drawing.Color result = ((Kus)Kuslar[i]).bird.IntersectionControl(System.Windows.Forms.Cursor.Position.X - ((Kus)Kuslar[i]).bird.x, System.Windows.Forms.Cursor.Position.Y - ((Kus)Kuslar[i]).bird.y);
                                if (result.A != 0)
                                {
                                    ((Kus)Kuslar[i]).vuruldu = true;
                                    // A +100 popup appears 90 px right of and 20 px above the
                                    // bird.
                                    Puan += 100;
                                    PuanTextler.Add(new EkranText("+ 100", ((Kus)Kuslar[i]).x + 90, ((Kus)Kuslar[i]).y - 20));
                                    VurulanKusSay++;

                                    kusvur_sesi.Stop();
                                    kusvur_sesi.Play();

                                    // A shot bird that was carrying an egg lets it fall: a new
                                    // Yumurta appears at (x + 70, y + 125), close to where the
                                    // carried egg is drawn. The egg is back in play, so
                                    // KalanYumurtaSay does not change.
                                    if (((Kus)Kuslar[i]).yimita_aldi)
                                    {
                                        ((Kus)Kuslar[i]).yimita_aldi = false;
                                        Yumurtalar.Add(new Yumurta(((Kus)Kuslar[i]).x + 70, ((Kus)Kuslar[i]).y + 125));

                                        kirilanyumurta_sesi.Stop();
                                    }

                                    ((Kus)Kuslar[i]).ChangeAnimation(m_device, ((Kus)Kuslar[i]).birdtype, (int)((Kus)Kuslar[i]).x, (int)((Kus)Kuslar[i]).y, ((Kus)Kuslar[i]).yon, 1);
                                    ((Kus)Kuslar[i]).bird.PauseAnim();

                                    // Three feathers spawn at different points on the bird. They
                                    // get alternating yon values, and their sayacmax is random
                                    // 40..49, fixed 60 and random 100..109.
                                    Tuyler.Add(new Tuy(((Kus)Kuslar[i]).birdtype, ((Kus)Kuslar[i]).x + 30, ((Kus)Kuslar[i]).y + 80));
                                    ((Tuy)Tuyler[Tuyler.Count - 1]).yon = true;
                                    ((Tuy)Tuyler[Tuyler.Count - 1]).sayacmax = rnd.Next(40, 50);
                                    Tuyler.Add(new Tuy(((Kus)Kuslar[i]).birdtype, ((Kus)Kuslar[i]).x + 130, ((Kus)Kuslar[i]).y + 30));
                                    ((Tuy)Tuyler[Tuyler.Count - 1]).yon = false;
                                    ((Tuy)Tuyler[Tuyler.Count - 1]).sayacmax = 60;
                                    Tuyler.Add(new Tuy(((Kus)Kuslar[i]).birdtype, ((Kus)Kuslar[i]).x + 75, ((Kus)Kuslar[i]).y + 130));
                                    ((Tuy)Tuyler[Tuyler.Count - 1]).yon = true;
                                    ((Tuy)Tuyler[Tuyler.Count - 1]).sayacmax = rnd.Next(100, 110);
                                }
                            }
                        }
                    }
                    catch (Exception EX)
                    {
                        MessageBox.Show("Error #2. (" + EX.Message + ")");
                    }

                    try
                    {
                        // Shooting a Kelebek uses the same box-then-pixel test as for birds, but
                        // costs 200 points and removes it at once.
                        for (int i = 0; i < Kelebekler.Count; i++)
                        {
                            if (
                                    System.Windows.Forms.Cursor.Position.X >= ((Kelebek)Kelebekler[i]).x &&
                                    System.Windows.Forms.Cursor.Position.X < ((Kelebek)Kelebekler[i]).x + ((Kelebek)Kelebekler[i]).kelebek.width &&
                                    System.Windows.Forms.Cursor.Position.Y >= ((Kelebek)Kelebekler[i]).y &&
                                    System.Windows.Forms.Cursor.Position.Y < ((Kelebek)Kelebekler[i]).y + ((Kelebek)Kelebekler[i]).kelebek.height
                                )
                            {
                                System.Drawing.Color result = ((Kelebek)Kelebekler[i]).kelebek.IntersectionControl(System.Windows.Forms.Cursor.Position.X - ((Kelebek)Kelebekler[i]).kelebek.x, System.Windows.Forms.Cursor.Position.Y - ((Kelebek)Kelebekler[i]).kelebek.y);

                                if (result.A != 0)
                                {
                                    Puan -= 200;
                                    PuanTextler.Add(new EkranText("- 200", ((Kelebek)Kelebekler[i]).x + 30, ((Kelebek)Kelebekler[i]).y - 20));
                                    // Removing item i shifts the rest down, which is why i is
                                    // stepped back below.
                                    Kelebekler.RemoveAt(i);
                                    VurulanKelebekSay++;

                                    kelebekvur_sesi.Stop();
                                    kelebekvur_sesi.Play();

                                    i--;
                                }
                            }
                        }
                    }
                    catch (Exception EX)
                    {
                        MessageBox.Show("Error #3. (" + EX.Message + ")");
                    }
                }
                else
                {
                    // After 16 frames of holding, the shot sounds are cut.
                    silah_sesi.Stop();
                    kusvur_sesi.Stop();
                    kelebekvur_sesi.Stop();
                }

                MouseClick_Count++;
                // Any left press restarts the right-button hold counter.
                YumurtaTutmaSayac = 0;
            }
            else
            {
                // Release: the next press counts as a new shot and plays the gun sound again.
                MouseClick_Count = 0;
            }

            // Right button: grabbing eggs and catching Kelebek.
            if(mouseButtons[1] != 0)// basili
            {
                #region Yumurta
                try
                {
                    // Look for an egg only when none is already held.
                    if (Yumurtayi_Tuttum == -1)
                    {
                        YumurtaTutmaSayac = 0;
                        for (int i = 0; i < Yumurtalar.Count; i++)
                        {
                            // The 16x21 egg must sit entirely inside a 36x36 box around the
                            // cursor. For a cursor at (500, 400), egg.x must be 482..502 and egg.y
                            // 382..397. Once an egg is taken, the Yumurtayi_Tuttum check blocks
                            // further matches in this frame.
                            if (Yumurtayi_Tuttum == -1 && YumurtaTutmaSayac < 200 &&
                                System.Windows.Forms.Cursor.Position.X - 18 <= ((Yumurta)Yumurtalar[i]).x &&
                                (System.Windows.Forms.Cursor.Position.X + 18) >= ((Yumurta)Yumurtalar[i]).x + 16 &&
                                System.Windows.Forms.Cursor.Position.Y - 18 <= ((Yumurta)Yumurtalar[i]).y &&
                                (System.Windows.Forms.Cursor.Position.Y + 18) >= ((Yumurta)Yumurtalar[i]).y + 21
                                )
                            {
                                // Each grab scores 150, so dropping an egg and grabbing it again
                                // scores again.
                                Yumurtayi_Tuttum = i;
                                YumurtaTutmaSayac = 0;
                                TutulanYumurtaSay++;
                                Puan += 150;
                                PuanTextler.Add(new EkranText("+ 150", System.Windows.Forms.Cursor.Position.X + 21, System.Windows.Forms.Cursor.Position.Y - 20));

                                yimitayakala_sesi.Stop();
                                yimitayakala_sesi.Play();
                            }
                        }
                    }
                    else
                    {
                        // Automatic release after 200 held frames: the egg is set down just below
                        // the cursor (y + 5) with zero velocity.
                        if (YumurtaTutmaSayac >= 200)
                        {
                            if (Yumurtayi_Tuttum >= 0)
                            {
                                ((Yumurta)Yumurtalar[Yumurtayi_Tuttum]).x = System.Windows.Forms.Cursor.Position.X - 8;
                                ((Yumurta)Yumurtalar[Yumurtayi_Tuttum]).y = System.Windows.Forms.Cursor.Position.Y + 5;
                                ((Yumurta)Yumurtalar[Yumurtayi_Tuttum]).velocity = 0;
                                Yumurtayi_Tuttum = -1;

                                YumurtaTutmaSayac = 0;
                            }
                        }
                    }
                }
                catch (Exception EX)
                {
                    MessageBox.Show("Error #4. (" + EX.Message + ")");
                }
                #endregion
                #region Kelebek
                try
                {
                    for (int i = 0; i < Kelebekler.Count; i++)
                    {
                        // The catch area is a fixed 70x50 box from the Kelebek's x, y, with
                        // inclusive edges and no pixel test. Several Kelebek can be caught in the
                        // same frame.
                        if (System.Windows.Forms.Cursor.Position.X >= ((Kelebek)Kelebekler[i]).x && System.Windows.Forms.Cursor.Position.X <= ((Kelebek)Kelebekler[i]).x + 70 && System.Windows.Forms.Cursor.Position.Y >= ((Kelebek)Kelebekler[i]).y && System.Windows.Forms.Cursor.Position.Y <= ((Kelebek)Kelebekler[i]).y + 50)
                        {
                            Puan += 250;
                            PuanTextler.Add(new EkranText("+ 250", ((Kelebek)Kelebekler[i]).x + 30, ((Kelebek)Kelebekler[i]).y - 20));
                            Kelebekler.RemoveAt(i);
                            TutulanKelebekSay++;

                            kelebektut_sesi.Stop();
                            kelebektut_sesi.Play();

                            i--;
                        }
                    }
                }
                catch (Exception EX)
                {
                    MessageBox.Show("Error #5. (" + EX.Message + ")");
                }
                #endregion

                // Counts frames while the right button is down; the grab and auto-release checks
                // above read it.
                YumurtaTutmaSayac++;
            }
            else
            {
                // Right button up: a held egg is released at the cursor with zero velocity.
                try
                {
                    if (Yumurtayi_Tuttum >= 0)
                    {
                        ((Yumurta)Yumurtalar[Yumurtayi_Tuttum]).x = System.Windows.Forms.Cursor.Position.X - 8;
                        ((Yumurta)Yumurtalar[Yumurtayi_Tuttum]).y = System.Windows.Forms.Cursor.Position.Y - 10;
                        ((Yumurta)Yumurtalar[Yumurtayi_Tuttum]).velocity = 0;
                        Yumurtayi_Tuttum = -1;

                        kelebektut_sesi.Stop();
                    }
                }
                catch (Exception EX)
                {
                    MessageBox.Show("Error #6. (" + EX.Message + ")");
                }

                yimitayakala_sesi.Stop();
                YumurtaTutmaSayac = 0;
            }
            #endregion
            #region Kuslar
            try
            {
                // A Kus only makes a decision on a frame when HedefeVardinmi returns true and it
                // has not been shot. Each decision first lowers hedef_say by one.
                for (int i = 0; i < Kuslar.Count; i++)
                {
                    if (((Kus)Kuslar[i]).HedefeVardinmi() == true && !((Kus)Kuslar[i]).vuruldu)
                    {
                        ((Kus)Kuslar[i]).hedef_say--;

                        // A hedef_yuva other than -1 marks a bird that was sent to a nest with
                        // YuvaSaldir.
                        if (((Kus)Kuslar[i]).hedef_yuva != -1)
                        {
                            if (!((Kus)Kuslar[i]).yimita_aldi)
                            {
                                // If the nest still has an egg, the bird takes it: the nest count
                                // drops, yimita_aldi is set, and the bird heads for an off-screen
                                // point with hedef_say 0. If the nest is empty, hedef_say becomes
                                // 1 and the bird goes to a random screen point.
                                if (yuvalar[((Kus)Kuslar[i]).hedef_yuva].yimitaSay > 0)
                                {
                                    yuvalar[((Kus)Kuslar[i]).hedef_yuva].yimitaSay--;
                                    ((Kus)Kuslar[i]).yimita_aldi = true;
                                    KaptırılanyumurtaSay++;

                                    // Off-screen exit point: rnd.Next(1300) % 3 picks side 0
                                    // (left, x -180), 1 (right, x ScrWidth + 180) or 2 (top, y
                                    // -180). Because 1300 = 3 * 433 + 1, side 0 comes up 434 times
                                    // in 1300 and each other side 433 times.
                                    int Kenar = rnd.Next(1300) % 3;
                                    float x, y;

                                    if (Kenar == 0)
                                    {
                                        x = -180;
                                        y = rnd.Next(0, 700);
                                    }
                                    else if (Kenar == 1)
                                    {
                                        x = ScrWidth + 180;
                                        y = rnd.Next(0, 700);
                                    }
                                    else
                                    {
                                        x = rnd.Next(0, ScrWidth);
                                        y = -180;
                                    }

                                    ((Kus)Kuslar[i]).hedef_say = 0;
                                    ((Kus)Kuslar[i]).GezDolas(m_device, x, y);
                                }
                                else
                                {
                                    ((Kus)Kuslar[i]).hedef_say = 1;
                                    ((Kus)Kuslar[i]).GezDolas(m_device, rnd.Next(0, ScrWidth), rnd.Next(0, ScrHeight));
                                }
                            }
                            else
                            {
                                // A bird that already carries an egg heads off screen with
                                // hedef_say 0; the side is chosen as above.
                                int Kenar = rnd.Next(1300) % 3;
                                float x, y;

                                if (Kenar == 0)
                                {
                                    x = -180;
                                    y = rnd.Next(0, 700);
                                }
                                else if (Kenar == 1)
                                {
                                    x = ScrWidth + 180;
                                    y = rnd.Next(0, 700);
                                }
                                else
                                {
                                    x = rnd.Next(0, ScrWidth);
                                    y = -180;
                                }

                                ((Kus)Kuslar[i]).hedef_say = 0;
                                ((Kus)Kuslar[i]).GezDolas(m_device, x, y);
                            }
                        }
                        else
                        {
                            // A bird not sent to a nest picks random screen points while hedef_say
                            // stays above 1.
                            if (((Kus)Kuslar[i]).hedef_say > 1)
                            {
                                ((Kus)Kuslar[i]).GezDolas(m_device, rnd.Next(0, ScrWidth), rnd.Next(0, ScrHeight));
                            }
                            else
                            {
                                if (((Kus)Kuslar[i]).yimita_aldi)
                                {
                                    // A carrier heads for an off-screen point chosen the same way;
                                    // hedef_say is left as it is.
                                    int Kenar = rnd.Next(1300) % 3;
                                    float x, y;

                                    if (Kenar == 0)
                                    {
                                        x = -180;
                                        y = rnd.Next(0, 700);
                                    }
                                    else if (Kenar == 1)
                                    {
                                        x = ScrWidth + 180;
                                        y = rnd.Next(0, 700);
                                    }
                                    else
                                    {
                                        x = rnd.Next(0, ScrWidth);
                                        y = -180;
                                    }

                                    ((Kus)Kuslar[i]).GezDolas(m_device, x, y);
                                }
                                else
                                {
                                    // Otherwise, while hedef_say is not negative and yokolmasayac
                                    // is under 100, the bird looks for a nest with eggs; once
                                    // either limit is passed, the bird is removed.
                                    if (((Kus)Kuslar[i]).hedef_say >= 0 && ((Kus)Kuslar[i]).yokolmasayac < 100)
                                    {
                                        // Start at a random nest, then step to the next nest mod 4
                                        // up to 10 times until one has eggs. Ten steps cover all
                                        // four nests, so coming out empty means every nest is
                                        // empty.
                                        int yuvaId = (rnd.Next(1300) % 4);
                                        int sayac1 = 0;
                                        while (yuvalar[yuvaId].yimitaSay == 0 && sayac1 < 10)
                                        {
                                            yuvaId = (yuvaId + 1) % 4;
                                            sayac1++;
                                        }

                                        // No nest has eggs: the bird wanders to a random point
                                        // with hedef_say 1.
                                        if (yuvalar[yuvaId].yimitaSay > 0)
                                            ((Kus)Kuslar[i]).YuvaSaldir(m_device, yuvaId, yuvalar[yuvaId].x, yuvalar[yuvaId].y);
                                        else
                                        {
                                            ((Kus)Kuslar[i]).hedef_say = 1;
                                            ((Kus)Kuslar[i]).GezDolas(m_device, rnd.Next(0, ScrWidth), rnd.Next(0, ScrHeight));
                                        }
                                    }
                                    else
                                    {
                                        // A removed carrier takes its egg with it, so one fewer
                                        // egg remains.
                                        if (((Kus)Kuslar[i]).yimita_aldi)
                                            KalanYumurtaSay--;
                                        Kuslar.RemoveAt(i);
                                        i--;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show("Error #7. (" + EX.Message + ")");
            }
            #endregion
            #region Kelebekler
            try
            {
                for (int i = 0; i < Kelebekler.Count; i++)
                {
                    // When a Kelebek reaches its target, hedef_say drops by one and it picks a new
                    // random point while the count stays above 0. Those at 0 or below are removed
                    // further down in the same frame.
                    if (((Kelebek)Kelebekler[i]).HedefeVardinmi() == true)
                    {
                        ((Kelebek)Kelebekler[i]).hedef_say--;

                        if (((Kelebek)Kelebekler[i]).hedef_say > 0)
                        {
                            ((Kelebek)Kelebekler[i]).GezDolas(m_device, rnd.Next(0, ScrWidth), rnd.Next(0, ScrHeight));
                        }
                    }
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show("Error #8. (" + EX.Message + ")");
            }
            #endregion
            #region kirik yimita
            try
            {
                for (int i = 0; i < Yumurtalar.Count; i++)
                {
                    // A free egg with y of 700 or more breaks. A KirikYumurta takes its place and
                    // KalanYumurtaSay drops. The held egg is exempt.
                    if (((Yumurta)Yumurtalar[i]).y >= 700 && Yumurtayi_Tuttum != i)
                    {
                        KirikYumurtalar.Add(new KirikYumurta(((Yumurta)Yumurtalar[i]).x, ((Yumurta)Yumurtalar[i]).y));
                        Yumurtalar.RemoveAt(i);
                        // Keep Yumurtayi_Tuttum on the same egg after an earlier item is removed.
                        if (Yumurtayi_Tuttum > i)
                            Yumurtayi_Tuttum--;
                        KalanYumurtaSay--;

                        // Difficulty rises when the count reaches 10 and again at 5. This is
                        // checked only here, on a break. The count only ever falls, so each step
                        // happens at most once per game, and a value passed through a carrier's
                        // removal is skipped.
                        if (KalanYumurtaSay == 10)
                        {
                            ZorlukYuzdesi += 10;
                            Max_KusSayisi++;
                        }

                        if (KalanYumurtaSay == 5)
                        {
                            Max_KusSayisi++;
                        }

                        kirilanyumurta_sesi.Stop();
                        kirilanyumurta_sesi.Play();
                        i--;
                    }
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show("Error #9. (" + EX.Message + ")");
            }
            #endregion
            #region yuvaya yimita
            try
            {
                // Every nest tests every free egg. A nest already holding 6 accepts no more, which
                // keeps yimitaSay inside the 0..6 range of the yuva images.
                for (int j = 0; j < 4; j++)
                {
                    for (int i = 0; i < Yumurtalar.Count; i++)
                    {
                        // The held egg is excluded so a nest cannot take it from the cursor.
                        if (yuvalar[j].YumurtaYakaladinmi((int)((Yumurta)Yumurtalar[i]).x, (int)((Yumurta)Yumurtalar[i]).y) && yuvalar[j].yimitaSay < 6 && Yumurtayi_Tuttum != i)
                        {
                            yuvalar[j].yimitaSay++;
                            Yumurtalar.RemoveAt(i);
                            if (Yumurtayi_Tuttum > i)
                                Yumurtayi_Tuttum--;

                            bonus_sesi.Stop();
                            bonus_sesi.Play();

                            i--;
                        }
                    }
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show("Error #10. (" + EX.Message + ")");
            }
            #endregion
            #region kirik yumurta sayaci
            try
            {
                for (int i = 0; i < KirikYumurtalar.Count; i++)
                {
                    // A broken egg is removed once its sayac runs out; the drawing pass advances
                    // that counter each frame through KirikYumurtaSayacIslet.
                    if (((KirikYumurta)KirikYumurtalar[i]).sayac <= 0)
                    {
                        KirikYumurtalar.RemoveAt(i);

                        bonus_sesi.Stop();

                        i--;
                    }
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show("Error #11. (" + EX.Message + ")");
            }
            #endregion
            #region Kus ekleme zamanlayicisi
            try
            {
                // Spawn dice: with ZorlukYuzdesi 75, rnd.Next(1, 41) returns 1..40, so 15 comes up
                // once in 40 frames on average; at 85 it is once in 30. A spawn also needs fewer
                // than Max_KusSayisi birds and more than 60 frames since the last spawn.
                int zar = rnd.Next(1, 116 - ZorlukYuzdesi);

                KusEkleTimer++;

                if (zar == 15 && Kuslar.Count < Max_KusSayisi && KusEkleTimer > 60)
                {
                    // The new bird starts at an off-screen point chosen the same way as an exit
                    // point.
                    int Kenar = rnd.Next(1300) % 3;
                    float x, y;

                    if (Kenar == 0)
                    {
                        x = -180;
                        y = rnd.Next(0, 700);
                    }
                    else if (Kenar == 1)
                    {
                        x = ScrWidth + 180;
                        y = rnd.Next(0, 700);
                    }
                    else
                    {
                        x = rnd.Next(0, ScrWidth);
                        y = -180;
                    }

                    // The new Kus gets type 0 or 1, starting direction argument 0 and a last
                    // argument of 1..3.
                    Kuslar.Add(new Kus(m_device, (rnd.Next(1300) % 2), (int)x, (int)y, 0, (rnd.Next(1300) % 3 + 1)));

                    // Then it gets its first goal: a random point if hedef_say is above 1.
                    // Otherwise it goes to a nest with eggs, found by the same scan as in the
                    // decision loop, or to a random point with hedef_say 1 when every nest is
                    // empty.
                    if (((Kus)Kuslar[Kuslar.Count - 1]).hedef_say > 1)
                    {
                        ((Kus)Kuslar[Kuslar.Count - 1]).GezDolas(m_device, rnd.Next(0, ScrWidth), rnd.Next(0, ScrHeight));
                    }
                    else
                    {
                        int yuvaId = (rnd.Next(1300) % 4);
                        int sayac1 = 0;
                        while (yuvalar[yuvaId].yimitaSay == 0 && sayac1 < 10)
                        {
                            yuvaId = (yuvaId + 1) % 4;
                            sayac1++;
                        }

                        if (yuvalar[yuvaId].yimitaSay != 0)
                            ((Kus)Kuslar[Kuslar.Count - 1]).YuvaSaldir(m_device, yuvaId, yuvalar[yuvaId].x, yuvalar[yuvaId].y);
                        else
                        {
                            ((Kus)Kuslar[Kuslar.Count - 1]).hedef_say = 1;
                            ((Kus)Kuslar[Kuslar.Count - 1]).GezDolas(m_device, rnd.Next(0, ScrWidth), rnd.Next(0, ScrHeight));
                        }
                    }

                    KusEkleTimer = 0;
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show("Error #12. (" + EX.Message + ")");
            }
            #endregion
            #region Kelebek ekleme zamanlayicisi
            try
            {
                // With ZorlukYuzdesi 75, rnd.Next(1, 175) returns 1..174, so 15 comes up once in
                // 174 frames on average; at 85 it is once in 164. A spawn also needs fewer than
                // Max_KelebekSayisi (3) and more than 200 frames since the last one.
                int zar = rnd.Next(1, 250 - ZorlukYuzdesi);

                KelebekEkleTimer++;

                if (zar == 15 && Kelebekler.Count < Max_KelebekSayisi && KelebekEkleTimer > 200)
                {
                    // Off-screen start point, chosen like the bird exit points.
                    int Kenar = rnd.Next(1300) % 3;
                    float x, y;

                    if (Kenar == 0)
                    {
                        x = -180;
                        y = rnd.Next(0, 700);
                    }
                    else if (Kenar == 1)
                    {
                        x = ScrWidth + 180;
                        y = rnd.Next(0, 700);
                    }
                    else
                    {
                        x = rnd.Next(0, ScrWidth);
                        y = -180;
                    }

                    // The new Kelebek gets type 0..2 and a last argument of 1..4, then goes
                    // straight to a random screen point.
                    Kelebekler.Add(new Kelebek(m_device, (rnd.Next(1300) % 3), (int)x, (int)y, 0, (rnd.Next(1300) % 4 + 1)));
                    ((Kelebek)Kelebekler[Kelebekler.Count - 1]).GezDolas(m_device, rnd.Next(0, ScrWidth), rnd.Next(0, ScrHeight));
                    KelebekEkleTimer = 0;
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show("Error #13. (" + EX.Message + ")");
            }
            #endregion
            #region Tuy silme zamanlayicisi
            try
            {
                for (int i = 0; i < Tuyler.Count; i++)
                {
                    // A feather is removed once it falls below the bottom of the screen.
                    if (((Tuy)Tuyler[i]).y > ScrHeight)
                    {
                        Tuyler.RemoveAt(i);
                        i--;
                    }
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show("Error #14. (" + EX.Message + ")");
            }
            #endregion
            #region Kuslar (silinenlerin kontrol edilip tekrar olusmasi)
            try
            {
                for (int i = 0; i < Kuslar.Count; i++)
                {
                    // Second sweep over the birds: any whose hedef_say is below zero or whose
                    // yokolmasayac reached 100 are removed, and a carrier costs one remaining egg.
                    if (((Kus)Kuslar[i]).hedef_say < 0 || ((Kus)Kuslar[i]).yokolmasayac >= 100)
                    {
                        if (((Kus)Kuslar[i]).yimita_aldi)
                            KalanYumurtaSay--;
                        Kuslar.RemoveAt(i);
                        i--;
                    }
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show("Error #15. (" + EX.Message + ")");
            }
            #endregion
            #region Kelebekler (silinenlerin kontrol edilip tekrar olusmasi)
            try
            {
                for (int i = 0; i < Kelebekler.Count; i++)
                {
                    // A Kelebek is removed when its hedef_say is 0 or less.
                    if (((Kelebek)Kelebekler[i]).hedef_say <= 0)
                    {
                        Kelebekler.RemoveAt(i);
                        i--;
                    }
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show("Error #16. (" + EX.Message + ")");
            }
            #endregion

            #region Game_Over
            try
            {
                // Game over runs once, on the first frame with no eggs left: it stops the clock,
                // adds the time bonus, then checks the score table.
                if (KalanYumurtaSay == 0 && GameOver == false)
                {
                    GameOver = true;
                    PlayStopTime = System.DateTime.Now;
                    System.TimeSpan sure = PlayStopTime - PlayStartTime;
                    // The time bonus is 50 per whole second of play: 95.7 s gives 95 * 50 = 4750.
                    Puan += (int)sure.TotalSeconds * 50;
                    // A popup shows the bonus on the top bar, 600 px from the right edge.
                    PuanTextler.Add(new EkranText("Süre Puanı : " + ((int)sure.TotalSeconds * 50).ToString(), ScrWidth - 600, 37));

                    // The Jet OLE DB provider opens Ortak//all.x as the database file.
                    String baglantiCumlesi = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= Ortak//all.x";
                    OleDbConnection baglanti = new OleDbConnection();
                    if (baglanti.State == System.Data.ConnectionState.Open) { baglanti.Close(); }
                    // Top five rows of oyuncular, highest PUAN first.
                    String sorgu = "SELECT TOP 5 * FROM oyuncular ORDER BY PUAN DESC";

                    // veriyi oracaktmız tablo nesnesi
                    DataSet satirlar_dataseti = new DataSet();

                    // Datasource ve initial catalog bilgilerini  
                    // baglanti nesnesine gönderip baglantiyi kurmalıyız
                    baglanti.ConnectionString = baglantiCumlesi;
                    // veritabınına gönderilecek sorgulama nesnesi
                    OleDbCommand Secimsorgusu = new OleDbCommand(sorgu, baglanti);
                    OleDbDataAdapter Secim = new OleDbDataAdapter(Secimsorgusu);

                    baglanti.Open();
                    Secim.Fill(satirlar_dataseti);

                    // The score is a record if it beats any of the top five; with an empty table
                    // it never is. Setting RekorSayac to 1 restarts the rekor animation.
                    for (int i = 0; i < satirlar_dataseti.Tables[0].Rows.Count; i++)
                    {
                        if (int.Parse(satirlar_dataseti.Tables[0].Rows[i]["Puan"].ToString()) < Puan)
                        {
                            RekorVar = true;
                            RekorSayac = 1;
                        }
                    }
                    baglanti.Close();

                    if (RekorVar)
                    {
                        // The insert uses positional ? parameters, filled in the order they are
                        // added: the name (DBNull when null), then the score as a double.
                        String komutcumlesi = "INSERT INTO oyuncular VALUES(?, ?)";
                        OleDbCommand comm = new OleDbCommand(komutcumlesi, baglanti);
                        comm.Parameters.AddWithValue("@AdiSoyadi", (object)PlayerName ?? DBNull.Value);
                        comm.Parameters.AddWithValue("@Puan", Puan);
                        OleDbDataAdapter Eklesorgusu = new OleDbDataAdapter(comm);
                        baglanti.Open();
                        // Fill runs the insert command through the adapter; no rows come back.
                        Eklesorgusu.Fill(satirlar_dataseti);
                        baglanti.Close();
                    }
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show("Error #17. (" + EX.Message + ")");
            }
            #endregion
        }
        /// <summary>
        /// Projection: 45 degree field of view, aspect ScrWidth/ScrHeight (1024/768 = 1.33), depth
        /// from 0.1 to 1000. The camera sits at z 30, looks at the origin, and has +Y as up.
        /// </summary>
        private void SetUpCamera()
        {
            m_device.Transform.Projection = Matrix.PerspectiveFovLH((float)(Math.PI / 4), (float)ScrWidth / (float)ScrHeight, 0.1f, 1000);
            m_device.Transform.View = Matrix.LookAtLH(new Vector3(0, 0f, 30f), new Vector3(), new Vector3(0, 1, 0));
        }

		/// <summary>
		/// This is our WM_PAINT message, it happens automatically
		/// in a loop (because of the way .NET apps work).  This is just
		/// what we're doing each frame.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
        {
            // deviceLost gates every frame's drawing and input.
            if (deviceLost == false)
            {
                // Clears the back buffer to white each frame before the scene begins.
                m_device.Clear(ClearFlags.Target, Color.FromArgb(255, 255, 255).ToArgb(), 1.0F, 0);
                m_device.BeginScene();

                sayac++;
                // Once at least 1000 ms have passed, the frame count goes into the window title
                // and restarts, giving frames per second.
                if (Environment.TickCount - TickCount >= 1000)
                {
                    this.Text = (sayac).ToString();
                    sayac = 0;
                    TickCount = Environment.TickCount;
                }

                // Input is read before any screen logic, so mouseButtons is current and an Escape
                // can change EkranNo before this frame's screen is chosen.
                ReadKeyboard();
                ReadMouse();

                // Main menu: each item's box is tested with inclusive edges. Hovering draws the _r
                // image, and a left press while hovering performs the item's action.
                if (EkranNo == 0)
                {
                    main_menu.DrawImage(m_device);

                    if (System.Windows.Forms.Cursor.Position.X >= menu_1.x && System.Windows.Forms.Cursor.Position.X <= menu_1.x + menu_1.width && System.Windows.Forms.Cursor.Position.Y >= menu_1.y && System.Windows.Forms.Cursor.Position.Y <= menu_1.y + menu_1.height)
                    {
                        menu_1_r.DrawImage(m_device);

                        if (mouseButtons[0] != 0)
                        {
                            // New game: refill all four nests to 6, clear every list, reset the
                            // counters and difficulty, then start the clock.
                            yuvalar[0].yimitaSay = 6;
                            yuvalar[1].yimitaSay = 6;
                            yuvalar[2].yimitaSay = 6;
                            yuvalar[3].yimitaSay = 6;
                            while (Kuslar.Count > 0)
                            {
                                Kuslar.RemoveAt(0);
                            }
                            while (Yumurtalar.Count > 0)
                            {
                                Yumurtalar.RemoveAt(0);
                            }
                            while (KirikYumurtalar.Count > 0)
                            {
                                KirikYumurtalar.RemoveAt(0);
                            }
                            while (Tuyler.Count > 0)
                            {
                                Tuyler.RemoveAt(0);
                            }
                            while (Kelebekler.Count > 0)
                            {
                                Kelebekler.RemoveAt(0);
                            }
                            while (PuanTextler.Count > 0)
                            {
                                PuanTextler.RemoveAt(0);
                            }

                            Puan = 0;
                            VurulanKusSay = 0;
                            TutulanYumurtaSay = 0;
                            TutulanKelebekSay = 0;
                            VurulanKelebekSay = 0;
                            KaptırılanyumurtaSay = 0;
                            // 24 = 4 nests * 6 eggs.
                            KalanYumurtaSay = 24;
                            // Switches to the game screen; the next frame shows it.
                            EkranNo = 3;
                            PlayStartTime = System.DateTime.Now;
                            GameOver = false;
                            RekorVar = false;
                            RekorSayac = 1;
                            YumurtaTutmaSayac = 0;
                            Yumurtayi_Tuttum = -1;
                            ZorlukYuzdesi = 75;
                            Max_KusSayisi = 5;
                        }
                    }
                    else
                    {
                        menu_1.DrawImage(m_device);
                    }
                    if (System.Windows.Forms.Cursor.Position.X >= menu_2.x && System.Windows.Forms.Cursor.Position.X <= menu_2.x + menu_2.width && System.Windows.Forms.Cursor.Position.Y >= menu_2.y && System.Windows.Forms.Cursor.Position.Y <= menu_2.y + menu_2.height)
                    {
                        menu_2_r.DrawImage(m_device);

                        if (mouseButtons[0] != 0)
                        {
                            #region Highscores
                            // Loads the top five scores for the high-score screen, using the same
                            // connection and query as the game-over check.
                            String baglantiCumlesi = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= Ortak//all.x";
                            OleDbConnection baglanti = new OleDbConnection();
                            if (baglanti.State == System.Data.ConnectionState.Open) { baglanti.Close(); }
                            String sorgu = "SELECT TOP 5 * FROM oyuncular ORDER BY PUAN DESC";

                            // veriyi oracaktmız tablo nesnesi
                            DataSet satirlar_dataseti = new DataSet();

                            // Datasource ve initial catalog bilgilerini  
                            // baglanti nesnesine gönderip baglantiyi kurmalıyız
                            baglanti.ConnectionString = baglantiCumlesi;
                            // veritabınına gönderilecek sorgulama nesnesi
                            OleDbCommand Secimsorgusu = new OleDbCommand(sorgu, baglanti);
                            OleDbDataAdapter Secim = new OleDbDataAdapter(Secimsorgusu);

                            baglanti.Open();
                            Secim.Fill(satirlar_dataseti);

                            // Each row becomes a 'name : score' line. With fewer than five rows,
                            // the later slots keep whatever they held before.
                            for (int i = 0; i < satirlar_dataseti.Tables[0].Rows.Count; i++)
                            {
                                HighScore1[i] = satirlar_dataseti.Tables[0].Rows[i]["AdiSoyadi"].ToString() + " : " + satirlar_dataseti.Tables[0].Rows[i]["Puan"].ToString();
                            }
                            baglanti.Close();
                            #endregion

                            EkranNo = 2;
                        }
                    }
                    else
                    {
                        menu_2.DrawImage(m_device);
                    }
                    if (System.Windows.Forms.Cursor.Position.X >= menu_3.x && System.Windows.Forms.Cursor.Position.X <= menu_3.x + menu_3.width && System.Windows.Forms.Cursor.Position.Y >= menu_3.y && System.Windows.Forms.Cursor.Position.Y <= menu_3.y + menu_3.height)
                    {
                        menu_3_r.DrawImage(m_device);

                        if (mouseButtons[0] != 0)
                        {
                            EkranNo = 1;
                        }
                    }
                    else
                    {
                        menu_3.DrawImage(m_device);
                    }
                    if (System.Windows.Forms.Cursor.Position.X >= menu_4.x && System.Windows.Forms.Cursor.Position.X <= menu_4.x + menu_4.width && System.Windows.Forms.Cursor.Position.Y >= menu_4.y && System.Windows.Forms.Cursor.Position.Y <= menu_4.y + menu_4.height)
                    {
                        menu_4_r.DrawImage(m_device);

                        if (mouseButtons[0] != 0)
                        {
                            // Ends Application.Run in Main.
                            Close();
                        }
                    }
                    else
                    {
                        menu_4.DrawImage(m_device);
                    }
                    menu_cursor.DrawImage(m_device);
                }
                else if (EkranNo == 1)
                {
                    // Screen 1: a full-screen image plus a back button that returns to the menu.
                    yapanlaa_menu.DrawImage(m_device);

                    if (System.Windows.Forms.Cursor.Position.X >= geri.x && System.Windows.Forms.Cursor.Position.X <= geri.x + geri.width && System.Windows.Forms.Cursor.Position.Y >= geri.y && System.Windows.Forms.Cursor.Position.Y <= geri.y + geri.height)
                    {
                        geri_r.DrawImage(m_device);

                        if (mouseButtons[0] != 0)
                        {
                            EkranNo = 0;
                        }
                    }
                    else
                    {
                        geri.DrawImage(m_device);
                    }
                    menu_cursor.DrawImage(m_device);
                }
                else if (EkranNo == 2)
                {
                    // Screen 2: background and back button, then the five score lines, then the
                    // cursor on top.
                    high_scores.DrawImage(m_device);
                    geri.DrawImage(m_device);

                    if (System.Windows.Forms.Cursor.Position.X >= geri.x && System.Windows.Forms.Cursor.Position.X <= geri.x + geri.width && System.Windows.Forms.Cursor.Position.Y >= geri.y && System.Windows.Forms.Cursor.Position.Y <= geri.y + geri.height)
                    {
                        geri_r.DrawImage(m_device);

                        if (mouseButtons[0] != 0)
                        {
                            EkranNo = 0;
                        }
                    }
                    else
                    {
                        geri.DrawImage(m_device);
                    }

                    // Each line is drawn three times, one pixel apart, in black, white and black,
                    // which gives the text an outlined look.
                    for (int i = 0; i < 5; i++)
                    {
                        text2.DrawText(null, HighScore1[i], new Point(150, i * 50 + 200), System.Drawing.Color.Black);
                        text2.DrawText(null, HighScore1[i], new Point(149, i * 50 + 199), System.Drawing.Color.White);
                        text2.DrawText(null, HighScore1[i], new Point(148, i * 50 + 198), System.Drawing.Color.Black);
                    }

                    menu_cursor.DrawImage(m_device);
                }
                else if (EkranNo == 3)
                {
                    // Game screen. Background and top bar come first, then the rules while the
                    // game runs, then nests, eggs, broken eggs, birds, Kelebek, feathers, top-bar
                    // text, popups, the record image and the cursor, in that order, so later items
                    // cover earlier ones.
                    back_ground.DrawImage(m_device);
                    top_ui.DrawImage(m_device);

                    // After game over the world stops updating, but it is still drawn.
                    if (GameOver == false)
                        YapayZeka();
                    #region Cizim Kisimlari

                    try
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            // The nest image is chosen by the nest's egg count and moved to the
                            // nest's spot.
                            yuva[yuvalar[i].yimitaSay].setPos(yuvalar[i].x, yuvalar[i].y);
                            yuva[yuvalar[i].yimitaSay].DrawImage(m_device);
                        }

                        for (int i = 0; i < Yumurtalar.Count; i++)
                        {
                            // Free eggs fall through YumurtaDusuyor each frame; the held egg is
                            // drawn at the cursor instead and does not fall.
                            if (Yumurtayi_Tuttum != i)
                            {
                                ((Yumurta)Yumurtalar[i]).YumurtaDusuyor();
                                yumurta.setPos((int)((Yumurta)Yumurtalar[i]).x, (int)((Yumurta)Yumurtalar[i]).y);
                            }
                            else
                            {
                                yumurta.setPos(System.Windows.Forms.Cursor.Position.X - 8, System.Windows.Forms.Cursor.Position.Y - 10);
                            }

                            yumurta.DrawImage(m_device);
                        }

                        for (int i = 0; i < KirikYumurtalar.Count; i++)
                        {
                            ((KirikYumurta)KirikYumurtalar[i]).KirikYumurtaSayacIslet();
                            yumurta_kirik.setPos((int)((KirikYumurta)KirikYumurtalar[i]).x, (int)((KirikYumurta)KirikYumurtalar[i]).y);
                            yumurta_kirik.DrawImage(m_device);
                        }

                        for (int i = 0; i < Kuslar.Count; i++)
                        {
                            if (((Kus)Kuslar[i]).yimita_aldi)
                            {
                                // A carried egg is drawn under its bird, offset 68 or 95 px
                                // depending on yon.
                                if (((Kus)Kuslar[i]).yon == 0)
                                    yumurta.setPos((int)(((Kus)Kuslar[i]).x + 68), (int)(((Kus)Kuslar[i]).y + 125));
                                else
                                    yumurta.setPos((int)(((Kus)Kuslar[i]).x + 95), (int)(((Kus)Kuslar[i]).y + 125));
                                
                                yumurta.DrawImage(m_device);
                            }
                            
                            ((Kus)Kuslar[i]).PlayAnim(m_device);
                        }

                        for (int i = 0; i < Kelebekler.Count; i++)
                        {
                            ((Kelebek)Kelebekler[i]).PlayAnim(m_device);
                        }

                        for (int i = 0; i < Tuyler.Count; i++)
                        {
                            ((Tuy)Tuyler[i]).TuyDusuyor();
                            // The feather image is chosen by the bird type the feather came from.
                            if (((Tuy)Tuyler[i]).birdtype == 0)
                            {
                                tuy_0.setPos((int)((Tuy)Tuyler[i]).x, (int)((Tuy)Tuyler[i]).y);
                                tuy_0.DrawImage(m_device);
                            }
                            else
                            {
                                tuy_1.setPos((int)((Tuy)Tuyler[i]).x, (int)((Tuy)Tuyler[i]).y);
                                tuy_1.DrawImage(m_device);
                            }
                        }

                        // Top bar: egg icon and remaining count, score, and elapsed seconds.
                        yumurta.setPos(ScrWidth - 350, 7);
                        yumurta.DrawImage(m_device);

                        text1.DrawText(null, String.Format(" x {0}", KalanYumurtaSay), new Point(ScrWidth - 320, 7), Color.White);
                        text1.DrawText(null, String.Format(" {0}", Puan), new Point(ScrWidth - 140, 7), Color.White);
                        System.TimeSpan sure;
                        // The timer runs during play and freezes at PlayStopTime after game over.
                        if (GameOver == false)
                            sure = System.DateTime.Now - PlayStartTime;
                        else
                            sure = PlayStopTime - PlayStartTime;

                        text1.DrawText(null, String.Format("Süre : {0}", (int)sure.TotalSeconds), new Point(ScrWidth - 500, 7), Color.White);

                        for (int i = 0; i < PuanTextler.Count; i++)
                        {
                            ((EkranText)PuanTextler[i]).EkranTextSayacIslet();

                            // Popups count down through EkranTextSayacIslet and are removed at 0.
                            if (((EkranText)PuanTextler[i]).sayac <= 0)
                            {
                                PuanTextler.RemoveAt(i);
                                i--;
                            }
                            else
                                text2.DrawText(null, ((EkranText)PuanTextler[i]).textcontent, new Point((int)((EkranText)PuanTextler[i]).x, (int)((EkranText)PuanTextler[i]).y), Color.White);

                        }

                        if (RekorVar)
                        {
                            // The rekor scale step grows by one per frame up to 100, then stays
                            // there.
                            if (RekorSayac < 100)
                                RekorSayac++;

                            rekor.DrawImageWithScale(m_device, RekorSayac);
                        }

                        if (GameOver)
                        {
                            // rnd.Next(1, 2) always returns 1, so the text does not move. Its
                            // color gets a random red 0..254 and green and blue 0..24 every frame,
                            // which makes it flicker.
                            text3.DrawText(null, "Oyun Bitti!", new Point((ScrWidth - 100) / 2 + rnd.Next(1, 2), (ScrHeight - 18) / 2 + rnd.Next(1, 2) + 150), Color.FromArgb(rnd.Next(0, 255), rnd.Next(0, 25), rnd.Next(0, 25)));
                            // The back button is only offered once the game is over.
                            if (System.Windows.Forms.Cursor.Position.X >= geri.x && System.Windows.Forms.Cursor.Position.X <= geri.x + geri.width && System.Windows.Forms.Cursor.Position.Y >= geri.y && System.Windows.Forms.Cursor.Position.Y <= geri.y + geri.height)
                            {
                                geri_r.DrawImage(m_device);

                                if (mouseButtons[0] != 0)
                                {
                                    EkranNo = 0;
                                }
                            }
                            else
                            {
                                geri.DrawImage(m_device);
                            }
                        }

                        // Cursor image: the grab image while the right button is held, the red
                        // shot image during the 16 shot frames of a left press, and the normal
                        // image otherwise.
                        if (mouseButtons[1] != 0)
                            tutamac_cursor.DrawImage(m_device);
                        else
                        {
                            if (mouseButtons[0] != 0 && MouseClick_Count <= 15)
                                shot_red.DrawImage(m_device);
                            else
                                shot_normal.DrawImage(m_device);
                        }
                    }
                    catch (Exception EX) 
                    {
                        MessageBox.Show("Error #18. (" + EX.Message + ")");
                    }
                    #endregion
                }

                // Ends and presents the frame. The Invalidate call after it asks Windows for the
                // next OnPaint, which keeps the loop going.
                m_device.EndScene();
                m_device.Present();

                // Invalidate the canvas for another round of painting
                this.Invalidate();
            }
        }
	}
}
