using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MDX_Tutorial1
{
    // Opens the game as Main does and plays it: the pointer is moved with Cursor.Position, buttons and keys are
    // pressed on the display with xdotool, and frames run as the window paints them.
    static class Oyun
    {
        const BindingFlags Gizli = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        // the game's MessageBox texts ("Error #N"), closed as they come so that no test waits on them
        public static List<string> Hatalar = new List<string>();
        static Timer hataBekcisi;

        public static MainClass Ac()
        {
            if (hataBekcisi == null)
            {
                hataBekcisi = new Timer();
                hataBekcisi.Interval = 100;
                hataBekcisi.Tick += delegate
                {
                    foreach (Form f in new ArrayList(Application.OpenForms))
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            Hatalar.Add((string)f.GetType().GetField("msgbox_text", Gizli).GetValue(f));
                            f.Close();
                        }
                };
                hataBekcisi.Start();
            }
            Hatalar.Clear();

            MainClass oyun = (MainClass)Activator.CreateInstance(typeof(MainClass), true);
            Cagir(oyun, "InitGraphics");
            Cagir(oyun, "SetUpCamera");
            Cagir(oyun, "InitializeKeyboard");
            Cagir(oyun, "InitMouse");
            Yaz(oyun, "text1", new Microsoft.DirectX.Direct3D.Font(oyun.m_device, new System.Drawing.Font("Arial", 12.0f, FontStyle.Bold)));
            Yaz(oyun, "text2", new Microsoft.DirectX.Direct3D.Font(oyun.m_device, new System.Drawing.Font("Arial", 18.0f, FontStyle.Bold)));
            Yaz(oyun, "text3", new Microsoft.DirectX.Direct3D.Font(oyun.m_device, new System.Drawing.Font("Arial", 24.0f, FontStyle.Bold)));
            Cursor.Position = new Point(5, 5);
            oyun.Show();
            Oynat(oyun, () => false, 200);
            return oyun;
        }

        // a new game chosen from the main menu (item 1), the button let go again
        public static MainClass YeniOyun()
        {
            MainClass oyun = Ac();
            Tikla(oyun, "menu_1", () => Oku<int>(oyun, "EkranNo") == 3);
            return oyun;
        }

        public static object Cagir(object nesne, string metot, params object[] degerler)
        {
            return nesne.GetType().GetMethod(metot, Gizli).Invoke(nesne, degerler);
        }

        // a field of the object, or a static one of the type
        public static T Oku<T>(object nesne, string alan)
        {
            Type tip = nesne as Type ?? nesne.GetType();
            return (T)tip.GetField(alan, Gizli).GetValue(nesne is Type ? null : nesne);
        }

        public static void Yaz(object nesne, string alan, object deger)
        {
            Type tip = nesne as Type ?? nesne.GetType();
            tip.GetField(alan, Gizli).SetValue(nesne is Type ? null : nesne, deger);
        }

        public static ArrayList Liste(MainClass oyun, string ad)
        {
            return Oku<ArrayList>(oyun, ad);
        }

        // one frame, as the window paints it
        public static void Kare(MainClass oyun)
        {
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
            {
                Cagir(oyun, "OnPaint", new PaintEventArgs(g, Rectangle.Empty));
            }
        }

        // runs the window's frames until the condition holds or the time is up
        public static bool Oynat(MainClass oyun, Func<bool> kosul, int ms)
        {
            Stopwatch saat = Stopwatch.StartNew();
            while (!kosul() && saat.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(1);
            }
            return kosul();
        }

        public static void Xdotool(string komut)
        {
            ProcessStartInfo bilgi = new ProcessStartInfo("xdotool", komut);
            bilgi.UseShellExecute = false;
            Process.Start(bilgi).WaitForExit();
        }

        // the pointer on the picture, the left button pressed until the condition holds, then let go
        public static void Tikla(MainClass oyun, string resim, Func<bool> kosul)
        {
            MDX_1.Sanal_Resim r = Oku<MDX_1.Sanal_Resim>(oyun, resim);
            Cursor.Position = new Point(r.x + r.width / 2, r.y + r.height / 2);
            Xdotool("mousedown 1");
            Oynat(oyun, () => Control.MouseButtons == MouseButtons.Left && kosul(), 3000);
            Xdotool("mouseup 1");
            Oynat(oyun, () => Control.MouseButtons == MouseButtons.None && Oku<int>(oyun, "MouseClick_Count") == 0, 3000);
        }

        // what the mouse device reports for the buttons held: 0 left, 1 right
        public static void Dugmeler(MainClass oyun, bool sol, bool sag)
        {
            Yaz(oyun, "mouseButtons", new byte[] { (byte)(sol ? 0x80 : 0), (byte)(sag ? 0x80 : 0), 0 });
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
            SqliteConnection baglanti = new SqliteConnection("Data Source=Ortak/all.x");
            baglanti.Open();
            return baglanti;
        }

        public static void Tablo(params object[] satirlar)
        {
            using (SqliteConnection baglanti = Veritabani())
            {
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
