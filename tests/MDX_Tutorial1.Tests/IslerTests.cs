/*
 * Drives jobs of the game through the Oyun helper, which runs MainClass's message loop on its own
 * thread: tests set private fields there by reflection between frames, step the game by calling
 * YapayZeka or painting one frame with Kare, and assert on fields, lists and back-buffer pixels.
 * Tikla holds the left button on a menu picture until a condition holds, and Bekle polls while the
 * game runs. The first test instead calls Main itself and plays the user from a timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static MDX_Tutorial1.Oyun;

namespace MDX_Tutorial1
{
    // One test for each thing the game does, through MainClass as Main joins it
    public class IslerTests
    {
        /// <summary>
        /// Main runs until its windows close, so a WinForms timer made on this thread plays the
        /// user from within the message loop Main runs. Every 100 ms it answers the name dialog and
        /// records the About Us window. Once the main window's title reads as a positive number, it
        /// samples that window and then closes it.
        /// </summary>
        [Fact]
        public void Baslat_IsimSorar_TanitimGosterir_SonraOyunPenceresiniMenuyleAcar()
        {
            List<string> gorulen = new List<string>();
            Size pencere = Size.Empty;
            Point yer = new Point(-1, -1);
            bool resimlerYuklu = false;
            DateTime basla = DateTime.Now;
            Timer bakici = new Timer();
            bakici.Interval = 100;
            bakici.Tick += delegate
            {
                // OpenForms is copied first because closing a form removes it from that collection
                // while the loop is walking it.
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    // A form with an AcceptButton is taken for the name dialog; pressing OK
                    // accepts the text in its box, which is matched against PlayerName afterwards.
                    if (f.AcceptButton != null)
                    {
                        gorulen.Add("isim: " + f.Text);
                        f.AcceptButton.PerformClick();
                    }
                    else if (f.Text == "About Us" && !gorulen.Contains("About Us " + f.Size))
                        gorulen.Add("About Us " + f.Size);
                    else if (f is MainClass && f.Visible && int.TryParse(f.Text, out int kare) && kare > 0)
                    {
                        pencere = f.Size;
                        yer = f.Location;
                        // A loaded main_menu picture together with EkranNo 0 shows that the window
                        // opened on the main menu.
                        resimlerYuklu = Oku<object>(f, "main_menu") != null && Oku<int>(f, "EkranNo") == 0;
                        f.Close();
                    }
                    // After 60 s every form still open is closed, so Main returns and the asserts
                    // fail instead of the run hanging.
                    if ((DateTime.Now - basla).TotalSeconds > 60)
                        f.Close();
                }
            };
            bakici.Start();

            // Main is static and non-public, so it is reached by reflection and called with no
            // arguments.
            typeof(MainClass).GetMethod("Main", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
            bakici.Dispose();

            // a 1366x768 screen is not one of the 4:3 modes the check lists, so the game takes 1366x768
            Assert.Equal(new[] { "isim: Oyuncu İsim Girişi", "About Us {Width=1366, Height=768}" }, gorulen);
            Assert.Equal("Deniz Yılmaz", Oku<string>(typeof(MainClass), "PlayerName"));
            // The run up to the closing of the main window, name dialog and About Us included,
            // must take at least 13 s.
            Assert.True((DateTime.Now - basla).TotalSeconds >= 13);
            Assert.Equal(new Size(1366, 768), pencere);
            // The window sits at the screen's top left.
            Assert.Equal(Point.Empty, yer);
            Assert.True(resimlerYuklu);
        }
        /// <summary>
        /// For each of the four items the pointer goes 10 px right and 20 px down from the item's
        /// corner, and one frame is painted. 200 px into each item's picture the screen must show
        /// the centre colour of menu_N_r for the hovered item and of menu_N for the rest. EkranNo
        /// stays 0 because no button is down.
        /// </summary>
        [Fact]
        public void Menu_UzerineGelinenSecenekVurgulanir()
        {
            using (Oyun oyun = new Oyun())
            {
                MainClass o = oyun.Form;
                oyun.Calistir(delegate
                {
                    for (int i = 1; i <= 4; i++)
                    {
                        MDX_1.Sanal_Resim secilen = Oku<MDX_1.Sanal_Resim>(o, "menu_" + i);
                        Cursor.Position = new Point(secilen.x + 10, secilen.y + 20);
                        Kare(o);

                        for (int j = 1; j <= 4; j++)
                        {
                            MDX_1.Sanal_Resim menu = Oku<MDX_1.Sanal_Resim>(o, "menu_" + j);
                            string resim = j == i ? "menu_" + j + "_r" : "menu_" + j;
                            Assert.Equal(Renk(Oku<MDX_1.Sanal_Resim>(o, resim)), Ekranda(o, menu.x + 200, menu.y + 5));
                        }
                        Assert.Equal(0, Oku<int>(o, "EkranNo"));
                    }
                });
            }
        }

        /// <summary>
        /// Leftovers of an earlier game are planted first, and menu_1 must reset them: six eggs in
        /// every nest (24 in all, so four nests), score 0, difficulty 75, at most five birds, no
        /// egg held, and a start time under 5 s old.
        /// </summary>
        [Fact]
        public void YeniOyun_DortYuvadaAltiYumurta_KuslarGelipYumurtaKacirir()
        {
            using (Oyun oyun = new Oyun())
            {
                MainClass o = oyun.Form;
                Yuva[] yuvalar = Oku<Yuva[]>(o, "yuvalar");
                oyun.Calistir(delegate
                {
                    Yaz(o, "Puan", 900.0);
                    yuvalar[2].yimitaSay = 1;
                    // what a game before leaves: harder birds, and an egg held when Escape emptied the list
                    Yaz(o, "ZorlukYuzdesi", 105);
                    Yaz(o, "Max_KusSayisi", 7);
                    Yaz(o, "Yumurtayi_Tuttum", 0);
                });
                oyun.Tikla("menu_1", () => Oku<int>(o, "EkranNo") == 3);

                oyun.Calistir(delegate
                {
                    Assert.Equal(3, Oku<int>(o, "EkranNo"));
                    Assert.All(yuvalar, y => Assert.Equal(6, y.yimitaSay));
                    Assert.Equal(24, Oku<int>(o, "KalanYumurtaSay"));
                    Assert.Equal(0.0, Oku<double>(o, "Puan"));
                    Assert.Equal(75, Oku<int>(o, "ZorlukYuzdesi"));
                    Assert.Equal(5, Oku<int>(o, "Max_KusSayisi"));
                    Assert.Equal(-1, Oku<int>(o, "Yumurtayi_Tuttum"));
                    Assert.InRange((DateTime.Now - Oku<DateTime>(o, "PlayStartTime")).TotalSeconds, 0, 5);
                });

                // The list object is fetched once; each poll re-reads its Count on the game's
                // thread and so sees birds the game adds to this same list.
                ArrayList kuslar = oyun.Liste("Kuslar");
                Kus ilk = null;
                Assert.True(oyun.Bekle(delegate
                {
                    oyun.Calistir(() => ilk = kuslar.Count > 0 ? (Kus)kuslar[0] : null);
                    return ilk != null;
                }, 30000));
                // The first bird starts off screen: left of it, right of the 1366-wide screen, or
                // above its top.
                Assert.True(ilk.x < 0 || ilk.x > 1366 || ilk.y < 0);

                // Waits up to 60 s for the eggs in play to drop below 24.
                Assert.True(oyun.Bekle(() => Oku<int>(o, "KalanYumurtaSay") < 24, 60000));
                // Both sums are counted in one frame so nothing moves between them: eggs in nests
                // plus eggs carried by birds must equal the count, 23.
                oyun.Calistir(delegate
                {
                    int yumurta = 0;
                    foreach (Kus kus in kuslar)
                        if (kus.yimita_aldi)
                            yumurta++;
                    foreach (Yuva yuva in yuvalar)
                        yumurta += yuva.yimitaSay;
                    Assert.Equal(23, Oku<int>(o, "KalanYumurtaSay"));
                    Assert.Equal(23, yumurta);
                });
                // Hatalar gathers any message box or other window the game opened; none are
                // expected.
                Assert.Empty(oyun.Hatalar);
            }
        }
        /// <summary>
        /// A bird at (300, 300) carrying an egg is shot with the left button at (390, 390) in one
        /// YapayZeka call. That gives +100 with its text, marks the bird shot on animation 1 and
        /// makes three feathers. The carried egg drops as a new egg at (370, 425), listed after the
        /// one at (700, 200), and the held egg is let go (-1). A shot bird then stays where it is
        /// through PlayAnim.
        /// </summary>
        [Fact]
        public void KusVurmak_Yuz_VurulmaKaresi_UcTuy_TasidigiYumurtaDuser()
        {
            using (Oyun oyun = Oyun.YeniOyun())
            {
                MainClass o = oyun.Form;
                oyun.Calistir(delegate
                {
                    Kus kus = new Kus(o.m_device, 0, 300, 300, 0, 2);
                    kus.yimita_aldi = true;
                    kus.PlayAnim(o.m_device);
                    Liste(o, "Kuslar").Add(kus);
                    Liste(o, "Yumurtalar").Add(new Yumurta(700, 200));
                    Yaz(o, "Yumurtayi_Tuttum", 0);

                    Cursor.Position = new Point(390, 390);
                    Dugmeler(o, true, false);
                    Cagir(o, "YapayZeka");

                    Assert.Equal(100.0, Oku<double>(o, "Puan"));
                    Assert.Equal("+ 100", ((EkranText)Liste(o, "PuanTextler")[0]).textcontent);
                    Assert.True(kus.vuruldu);
                    Assert.Equal(1, kus.animno);
                    Assert.Equal(3, Liste(o, "Tuyler").Count);
                    Assert.False(kus.yimita_aldi);
                    Assert.Equal(-1, Oku<int>(o, "Yumurtayi_Tuttum"));
                    Yumurta dusen = (Yumurta)Liste(o, "Yumurtalar")[1];
                    Assert.Equal(new PointF(370, 425), new PointF(dusen.x, dusen.y));

                    kus.PlayAnim(o.m_device);
                    Assert.Equal(new PointF(300, 300), new PointF(kus.x, kus.y));
                });
            }
        }

        /// <summary>
        /// In one frame with the right button down at (408, 310), the egg inside nest 0's box lands
        /// there (5 to 6) for +150. The egg at (500, 700) leaves the list, and the egg under the
        /// pointer becomes the held one (Yumurtayi_Tuttum 0).
        /// </summary>
        [Fact]
        public void Yumurta_SagTusYakalar_YuvayaBirakilir_YereDuseniKirilir()
        {
            using (Oyun oyun = Oyun.YeniOyun())
            {
                MainClass o = oyun.Form;
                oyun.Calistir(delegate
                {
                    ArrayList yumurtalar = Liste(o, "Yumurtalar");
                    Yuva ilkYuva = Oku<Yuva[]>(o, "yuvalar")[0];
                    ilkYuva.yimitaSay = 5;
                    yumurtalar.Add(new Yumurta(500, 700));
                    yumurtalar.Add(new Yumurta(ilkYuva.x + 30, ilkYuva.y + 10));
                    Yumurta tutulan = new Yumurta(400, 300);
                    yumurtalar.Add(tutulan);
                    Cursor.Position = new Point(408, 310);
                    Dugmeler(o, false, true);
                    Cagir(o, "YapayZeka");
                    Assert.Equal(6, ilkYuva.yimitaSay);
                    Assert.Equal(new object[] { tutulan }, yumurtalar.ToArray());
                    Assert.Equal(0, Oku<int>(o, "Yumurtayi_Tuttum"));
                    Assert.Equal(150.0, Oku<double>(o, "Puan"));
                    Assert.Equal("+ 150", ((EkranText)Liste(o, "PuanTextler")[0]).textcontent);

                    // With the buttons let go over nest 1, the held egg drops into that nest, 5 to
                    // 6.
                    Yuva yuva = Oku<Yuva[]>(o, "yuvalar")[1];
                    yuva.yimitaSay = 5;
                    Cursor.Position = new Point(yuva.x + 30, yuva.y + 20);
                    Dugmeler(o, false, false);
                    Cagir(o, "YapayZeka");
                    Assert.Equal(6, yuva.yimitaSay);
                    Assert.Empty(yumurtalar);

                    // An egg at (500, 700) becomes a broken egg; two broken eggs take the eggs in
                    // play from 24 to 22.
                    yumurtalar.Add(new Yumurta(500, 700));
                    Cagir(o, "YapayZeka");
                    Assert.Empty(yumurtalar);
                    Assert.Equal(2, Liste(o, "KirikYumurtalar").Count);
                    Assert.Equal(22, Oku<int>(o, "KalanYumurtaSay"));
                });
            }
        }

        /// <summary>
        /// The right button on a butterfly catches it for +250, and the left button on another
        /// shoots it for -200, leaving 250 - 200 = 50. Either way the butterfly leaves the list,
        /// and the two score texts appear in that order.
        /// </summary>
        [Fact]
        public void Kelebek_SagTusYakalar_Arti250_VurmakEksi200()
        {
            using (Oyun oyun = Oyun.YeniOyun())
            {
                MainClass o = oyun.Form;
                oyun.Calistir(delegate
                {
                    ArrayList kelebekler = Liste(o, "Kelebekler");
                    kelebekler.Add(new Kelebek(o.m_device, 0, 300, 300, 0, 3));
                    Cursor.Position = new Point(320, 320);
                    Dugmeler(o, false, true);
                    Cagir(o, "YapayZeka");
                    Assert.Equal(250.0, Oku<double>(o, "Puan"));
                    Assert.Empty(kelebekler);

                    Kelebek vurulan = new Kelebek(o.m_device, 1, 600, 300, 0, 3);
                    vurulan.PlayAnim(o.m_device);
                    kelebekler.Add(vurulan);
                    Cursor.Position = new Point(620, 320);
                    Dugmeler(o, true, false);
                    Cagir(o, "YapayZeka");
                    Assert.Equal(50.0, Oku<double>(o, "Puan"));
                    Assert.Empty(kelebekler);

                    ArrayList yazilar = Liste(o, "PuanTextler");
                    Assert.Equal("+ 250", ((EkranText)yazilar[0]).textcontent);
                    Assert.Equal("- 200", ((EkranText)yazilar[1]).textcontent);
                });
            }
        }

        /// <summary>
        /// All five table rows score enIyiBesPuan. The last egg breaks with the start time set 10.5
        /// s back, which must give a time score of 500, the whole score. 500 beats five rows of 100
        /// but not five rows of 5000. Only a record makes RekorSayac pass 1 within a second and
        /// adds the player's row at the top of the table; otherwise the table stays as it was.
        /// </summary>
        [Theory]
        [InlineData(100, true)]
        [InlineData(5000, false)]
        public void OyunBitti_SurePuaniEklenir_RekorsaTabloyaYazilir(int enIyiBesPuan, bool rekor)
        {
            Tablo("A", enIyiBesPuan, "B", enIyiBesPuan, "C", enIyiBesPuan, "D", enIyiBesPuan, "E", enIyiBesPuan);
            List<string> once = TabloOku();
            Yaz(typeof(MainClass), "PlayerName", "Ayşe Kaya");
            using (Oyun oyun = Oyun.YeniOyun())
            {
                MainClass o = oyun.Form;
                oyun.Calistir(delegate
                {
                    Yaz(o, "PlayStartTime", DateTime.Now.AddSeconds(-10.5));
                    Yaz(o, "KalanYumurtaSay", 1);
                    Liste(o, "Yumurtalar").Add(new Yumurta(500, 700));
                    Cagir(o, "YapayZeka");
                });

                Assert.True(oyun.Oku<bool>("GameOver"));
                Assert.Equal(500.0, oyun.Oku<double>("Puan"));
                Assert.Contains(oyun.Liste("PuanTextler").ToArray(), t => ((EkranText)t).textcontent == "Süre Puanı : 500");
                Assert.Equal(rekor, oyun.Oku<bool>("RekorVar"));
                Assert.Equal(rekor, oyun.Bekle(() => Oku<int>(o, "RekorSayac") > 1, 1000));
                if (rekor)
                {
                    once.Insert(0, "Ayşe Kaya : 500");
                    oyun.Calistir(delegate
                    {
                        // At RekorSayac 74 a painted frame shows the record picture's colour 180
                        // px into it, but not 200 px in and not at (100, 100). Drawn straight onto
                        // the back buffer at scale 150, the picture reaches 300 px in.
                        MDX_1.Sanal_Resim resim = Oku<MDX_1.Sanal_Resim>(o, "rekor");
                        Yaz(o, "RekorSayac", 74);
                        Kare(o);
                        Assert.Equal(Renk(resim), Ekranda(o, resim.x + 180, resim.y + 180));
                        Assert.NotEqual(Renk(resim), Ekranda(o, resim.x + 200, resim.y + 200));
                        Assert.NotEqual(Renk(resim), Ekranda(o, 100, 100));
                        resim.DrawImageWithScale(o.m_device, 150);
                        Assert.Equal(Renk(resim), Ekranda(o, resim.x + 300, resim.y + 300));
                    });
                }
                Assert.Equal(once, TabloOku());
                Assert.Empty(oyun.Hatalar);

                oyun.Tikla("geri", () => Oku<int>(o, "EkranNo") == 0);
                Assert.Equal(0, oyun.Oku<int>("EkranNo"));
            }
        }

        /// <summary>
        /// Of the six rows, HighScore1 keeps the five best as "name : score", highest first, which
        /// leaves out the row with 0.
        /// </summary>
        [Fact]
        public void EnIyiSkorlar_TablonunEnIyiBesiAdPuanOlarak()
        {
            Tablo("Ali", 300, "Veli", 1200, "Ayşe", 50, "Can", 800, "Ece", 0, "Deniz", 400);
            using (Oyun oyun = new Oyun())
            {
                oyun.Tikla("menu_2", () => Oku<int>(oyun.Form, "EkranNo") == 2);
                Assert.Equal(2, oyun.Oku<int>("EkranNo"));
                Assert.Equal(new[] { "Veli : 1200", "Can : 800", "Deniz : 400", "Ali : 300", "Ayşe : 50" }, oyun.Oku<string[]>("HighScore1"));
                Assert.Empty(oyun.Hatalar);

                oyun.Tikla("geri", () => Oku<int>(oyun.Form, "EkranNo") == 0);
                Assert.Equal(0, oyun.Oku<int>("EkranNo"));
            }
        }

        /// <summary>
        /// menu_3 leads to screen 1, whose painted frame shows the yapanlaa_menu colour at (10,
        /// 10); geri goes back to the menu.
        /// </summary>
        [Fact]
        public void Yapanlar_ResimGosterilir_GeriMenuyeDoner()
        {
            using (Oyun oyun = new Oyun())
            {
                MainClass o = oyun.Form;
                oyun.Tikla("menu_3", () => Oku<int>(o, "EkranNo") == 1);
                oyun.Calistir(delegate
                {
                    Assert.Equal(1, Oku<int>(o, "EkranNo"));
                    Kare(o);
                    Assert.Equal(Renk(Oku<MDX_1.Sanal_Resim>(o, "yapanlaa_menu")), Ekranda(o, 10, 10));
                });

                oyun.Tikla("geri", () => Oku<int>(o, "EkranNo") == 0);
                Assert.Equal(0, oyun.Oku<int>("EkranNo"));
            }
        }

        /// <summary>
        /// One object goes into each of the six lists; Escape must bring back the menu (EkranNo 0)
        /// with all six lists emptied.
        /// </summary>
        [Fact]
        public void Escape_AlaniTemizlerMenuyeDoner()
        {
            using (Oyun oyun = Oyun.YeniOyun())
            {
                MainClass o = oyun.Form;
                string[] listeler = { "Kuslar", "Yumurtalar", "KirikYumurtalar", "Tuyler", "Kelebekler", "PuanTextler" };
                oyun.Calistir(delegate
                {
                    Liste(o, "Kuslar").Add(new Kus(o.m_device, 1, 300, 300, 0, 2));
                    Liste(o, "Yumurtalar").Add(new Yumurta(400, 100));
                    Liste(o, "KirikYumurtalar").Add(new KirikYumurta(400, 700));
                    Liste(o, "Tuyler").Add(new Tuy(1, 400, 100));
                    Liste(o, "Kelebekler").Add(new Kelebek(o.m_device, 2, 500, 300, 0, 3));
                    Liste(o, "PuanTextler").Add(new EkranText("+ 100", 400, 100));
                });

                // The key is held until the menu shows or 5 s pass; Bekle's result is not checked,
                // because the asserts below decide.
                Xdotool("keydown Escape");
                oyun.Bekle(() => Oku<int>(o, "EkranNo") == 0, 5000);
                Xdotool("keyup Escape");

                oyun.Calistir(delegate
                {
                    Assert.Equal(0, Oku<int>(o, "EkranNo"));
                    foreach (string liste in listeler)
                        Assert.Empty(Liste(o, liste));
                });
            }
        }

        [Fact]
        public void Cikis_PencereKapanir()
        {
            using (Oyun oyun = new Oyun())
            {
                // menu_4 ends the program: the button is held until the form is disposed, and
                // Bekle stops polling at that point.
                oyun.Tikla("menu_4", () => oyun.Form.IsDisposed);
                Assert.True(oyun.Form.IsDisposed);
            }
        }
    }
}
