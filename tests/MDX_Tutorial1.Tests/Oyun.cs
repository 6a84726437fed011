using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MDX_Tutorial1
{
    // The game as Main opens it, on a thread of its own that runs its message loop (Application.Run) and so its
    // frames. The test moves the pointer with Cursor.Position and presses buttons and keys on the display with
    // xdotool; what it does to the game itself it does on the game's thread (Calistir), between two frames.
    sealed class Oyun : IDisposable
    {
        /// <summary>
        /// The game's non-public fields and methods are reached through reflection with these
        /// flags.
        /// </summary>
        const BindingFlags Gizli = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public MainClass Form;
        // the game's MessageBox texts ("Error #N") and any other window that opens, closed as they come so that
        // no test waits on them
        public List<string> Hatalar = new List<string>();
        Thread dongu;

        public Oyun()
        {
            ManualResetEvent acildi = new ManualResetEvent(false);
            dongu = new Thread(delegate()
            {
                // MainClass's constructor is not public. It is created on this thread, so the
                // window handle and every BeginInvoke belong to this thread's loop.
                Form = (MainClass)Activator.CreateInstance(typeof(MainClass), true);
                // InitGraphics has to run first, because the fonts below are built on m_device.
                Cagir(Form, "InitGraphics");
                Cagir(Form, "SetUpCamera");
                Cagir(Form, "InitializeKeyboard");
                Cagir(Form, "InitMouse");
                Yaz(Form, "text1", new Microsoft.DirectX.Direct3D.Font(Form.m_device, new System.Drawing.Font("Arial", 12.0f, FontStyle.Bold)));
                Yaz(Form, "text2", new Microsoft.DirectX.Direct3D.Font(Form.m_device, new System.Drawing.Font("Arial", 18.0f, FontStyle.Bold)));
                Yaz(Form, "text3", new Microsoft.DirectX.Direct3D.Font(Form.m_device, new System.Drawing.Font("Arial", 24.0f, FontStyle.Bold)));

                System.Windows.Forms.Timer hataBekcisi = new System.Windows.Forms.Timer();
                hataBekcisi.Interval = 100;
                // Any other form, a modal MessageBox included, would block Calistir, so each is
                // recorded and closed.
                hataBekcisi.Tick += delegate
                {
                    foreach (Form f in new ArrayList(Application.OpenForms))
                        if (f != Form)
                        {
                            FieldInfo metin = f.GetType().GetField("msgbox_text", Gizli);
                            Hatalar.Add(metin != null ? (string)metin.GetValue(f) : f.Text);
                            f.Close();
                        }
                };
                hataBekcisi.Start();
                // The constructor returns once the window is shown, or after 20 s at the latest.
                Form.Shown += delegate { acildi.Set(); };
                Application.Run(Form);
                hataBekcisi.Dispose();
            });
            // The pointer is parked at (5, 5), so every game starts with it in the same place.
            Cursor.Position = new Point(5, 5);
            dongu.Start();
            acildi.WaitOne(20000);
        }

        public void Dispose()
        {
            // The form belongs to the loop thread, so it is closed through BeginInvoke.
            if (!Form.IsDisposed)
                Form.BeginInvoke((Action)(() => Form.Close())).AsyncWaitHandle.WaitOne(10000);
            // If the loop does not end within 10 s, the thread is aborted so the next test can
            // start.
            if (!dongu.Join(10000))
                dongu.Abort();
        }

        // a new game chosen from the main menu (item 1), the button let go again
        public static Oyun YeniOyun()
        {
            Oyun oyun = new Oyun();
            oyun.Tikla("menu_1", () => Oku<int>(oyun.Form, "EkranNo") == 3);
            return oyun;
        }

        public void Calistir(Action yap)
        {
            // The action runs on the game thread between messages, and so between frames.
            // EndInvoke rethrows its exception, failed asserts included, on the test thread.
            IAsyncResult sonuc = Form.BeginInvoke(yap);
            if (!sonuc.AsyncWaitHandle.WaitOne(30000))
                throw new TimeoutException("The game's thread did not come round: " + string.Join(", ", Hatalar.Distinct()));
            Form.EndInvoke(sonuc);
        }

        public T Oku<T>(string alan)
        {
            T deger = default(T);
            Calistir(() => deger = Oku<T>(Form, alan));
            return deger;
        }

        public ArrayList Liste(string ad)
        {
            // This reads the list reference off the game thread. Its contents should only be
            // touched inside Calistir.
            return Oku<ArrayList>(Form, ad);
        }

        public static ArrayList Liste(MainClass oyun, string ad)
        {
            return Oku<ArrayList>(oyun, ad);
        }

        // lets the game run until the condition holds or the time is up
        public bool Bekle(Func<bool> kosul, int ms)
        {
            Stopwatch saat = Stopwatch.StartNew();
            bool oldu = false;
            // The condition is checked every 10 ms, and the wait stops early once the form is
            // disposed.
            while (!Form.IsDisposed && !(oldu = kosul()) && saat.ElapsedMilliseconds < ms)
                Thread.Sleep(10);
            // One more check after the time runs out, so a condition met during the last sleep
            // still counts.
            return oldu || kosul();
        }

        // the pointer on the picture, the left button pressed until the condition holds, then let go
        public void Tikla(string resim, Func<bool> kosul)
        {
            MDX_1.Sanal_Resim r = Oku<MDX_1.Sanal_Resim>(resim);
            Cursor.Position = new Point(r.x + r.width / 2, r.y + r.height / 2);
            Xdotool("mousedown 1");
            Bekle(kosul, 5000);
            Xdotool("mouseup 1");
            // The wait for the system to report no button held, plus 100 ms, keeps the next step
            // from seeing the button still down.
            Bekle(() => Control.MouseButtons == MouseButtons.None, 5000);
            Thread.Sleep(100);
        }

        public static object Cagir(object nesne, string metot, params object[] degerler)
        {
            return nesne.GetType().GetMethod(metot, Gizli).Invoke(nesne, degerler);
        }

        // a field of the object, or a static one of the type
        public static T Oku<T>(object nesne, string alan)
        {
            Type tip = nesne as Type ?? nesne.GetType();
            // When a Type is passed, the field is read as a static one.
            return (T)tip.GetField(alan, Gizli).GetValue(nesne is Type ? null : nesne);
        }

        public static void Yaz(object nesne, string alan, object deger)
        {
            Type tip = nesne as Type ?? nesne.GetType();
            tip.GetField(alan, Gizli).SetValue(nesne is Type ? null : nesne, deger);
        }

        // one frame, as the window paints it
        public static void Kare(MainClass oyun)
        {
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
            {
                // The Graphics is there only to fill PaintEventArgs. The tests read the frame from
                // m_device.backBuffer.
                Cagir(oyun, "OnPaint", new PaintEventArgs(g, Rectangle.Empty));
            }
        }

        public static void Xdotool(string komut)
        {
            ProcessStartInfo bilgi = new ProcessStartInfo("xdotool", komut);
            bilgi.UseShellExecute = false;
            // Waiting for xdotool to exit makes sure the key or button change has happened before
            // the next step.
            Process.Start(bilgi).WaitForExit();
        }

        // what the mouse device reports for the buttons held: 0 left, 1 right
        public static void Dugmeler(MainClass oyun, bool sol, bool sag)
        {
            // A set high bit (0x80) marks a held button, as in DirectInput mouse state bytes.
            Yaz(oyun, "mouseButtons", new byte[] { (byte)(sol ? 0x80 : 0), (byte)(sag ? 0x80 : 0) });
        }

        // the colour a picture shows, and the colour on the game's screen at a point
        public static Color Renk(MDX_1.Sanal_Resim r)
        {
            return r.g_SpriteTexture.bitmap.GetPixel(r.width / 2, r.height / 2);
        }

        public static Color Ekranda(MainClass oyun, int x, int y)
        {
            return oyun.m_device.backBuffer.GetPixel(x, y);
        }

        // table oyuncular in Ortak/all.x, as the game finds it
        static SqliteConnection Veritabani()
        {
            // The path is relative, so it is resolved against the working directory.
            SqliteConnection baglanti = new SqliteConnection("Data Source=Ortak/all.x");
            baglanti.Open();
            return baglanti;
        }

        public static void Tablo(params object[] satirlar)
        {
            using (SqliteConnection baglanti = Veritabani())
            {
                // The table is emptied first. satirlar holds name and score pairs, so its length
                // must be even.
                new SqliteCommand("DELETE FROM oyuncular", baglanti).ExecuteNonQuery();
                for (int i = 0; i < satirlar.Length; i += 2)
                {
                    SqliteCommand ekle = new SqliteCommand("INSERT INTO oyuncular VALUES(@ad, @puan)", baglanti);
                    ekle.Parameters.AddWithValue("@ad", satirlar[i]);
                    ekle.Parameters.AddWithValue("@puan", satirlar[i + 1]);
                    ekle.ExecuteNonQuery();
                }
            }
        }

        public static List<string> TabloOku()
        {
            List<string> satirlar = new List<string>();
            using (SqliteConnection baglanti = Veritabani())
            using (SqliteDataReader okuyucu = new SqliteCommand("SELECT AdiSoyadi, Puan FROM oyuncular ORDER BY Puan DESC, AdiSoyadi", baglanti).ExecuteReader())
            {
                while (okuyucu.Read())
                    satirlar.Add(okuyucu[0] + " : " + okuyucu[1]);
            }
            return satirlar;
        }
    }
}
