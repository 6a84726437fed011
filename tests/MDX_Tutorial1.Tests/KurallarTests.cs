/*
 * Checks single rules the jobs rest on, one call or a few frames at a time. It covers birds and
 * butterflies reaching their targets by repeated PlayAnim while facing the way they fly, and a
 * nest's catching box. It also covers hit tests on the frame an animation shows, broken eggs
 * raising the bird count and difficulty before going away, and a held egg's release. Objects that
 * need the Direct3D device are made on the game's thread through Oyun, and the game is stepped by
 * calling YapayZeka directly.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static MDX_Tutorial1.Oyun;

namespace MDX_Tutorial1
{
    // The rules that the jobs rest on
    public class KurallarTests
    {
        // a bird sent to a nest (YuvaSaldir) or a point (GezDolas) gets there by its PlayAnim steps, facing the way
        // it flies (yon 0 left, 1 right) with the picture of that side
        [Theory]
        [InlineData(-180, 400, 0, -1, -1, 1)]
        [InlineData(1204, 100, 3, -1, -1, 0)]
        [InlineData(500, -180, -1, 100, 600, 0)]
        [InlineData(100, -180, -1, 900, 500, 1)]
        public void Kus_HedefineVarir_UctuguYoneBakar(int x, int y, int yuvaNo, int hedefX, int hedefY, int yon)
        {
            // From (-180, 400) to nest 0 the bird faces right (yon 1), and from (1204, 100) to
            // nest 3 it faces left. With GezDolas, going from x 500 to x 100 faces left, and from
            // x 100 to x 900 faces right.
            using (Oyun oyun = new Oyun())
            {
                MainClass o = oyun.Form;
                oyun.Calistir(delegate
                {
                    Kus kus = new Kus(o.m_device, 1, x, y, 0, 2);
                    if (yuvaNo >= 0)
                    {
                        Yuva yuva = Oku<Yuva[]>(o, "yuvalar")[yuvaNo];
                        kus.YuvaSaldir(o.m_device, yuvaNo, yuva.x, yuva.y);
                    }
                    else
                        kus.GezDolas(o.m_device, hedefX, hedefY);

                    Assert.Equal(yon, kus.yon);
                    Assert.Equal(yon == 1, kus.x_velocity > 0);
                    // The sprite for each side sits at 4 + 2 × yon, so 4 for left and 6 for right;
                    // the bird must share that sprite's texture object.
                    Assert.Same(MainClass.KusSprites[4 + 2 * yon].g_SpriteTexture, kus.bird.g_SpriteTexture);
                    int adim = 0;
                    // Capped at 2000 steps so a bird that never arrives fails the assert instead
                    // of looping forever.
                    while (!kus.HedefeVardinmi() && adim < 2000)
                    {
                        kus.PlayAnim(o.m_device);
                        adim++;
                    }
                    Assert.True(kus.HedefeVardinmi());
                });
            }
        }

        [Theory]
        [InlineData(-180, 100, 700, 600, 1)]
        [InlineData(1200, 600, 100, 50, 0)]
        public void Kelebek_HedefineVarir_UctuguYoneBakar(int x, int y, int hedefX, int hedefY, int yon)
        {
            using (Oyun oyun = new Oyun())
            {
                MainClass o = oyun.Form;
                oyun.Calistir(delegate
                {
                    Kelebek kelebek = new Kelebek(o.m_device, 2, x, y, 0, 3);
                    kelebek.GezDolas(o.m_device, hedefX, hedefY);
                    Assert.Equal(yon, kelebek.yon);
                    // Butterflies use 4 + yon, so index 4 or 5, and get up to 5000 steps.
                    Assert.Same(MainClass.KelebekSprites[4 + yon].g_SpriteTexture, kelebek.kelebek.g_SpriteTexture);
                    int adim = 0;
                    while (!kelebek.HedefeVardinmi() && adim < 5000)
                    {
                        kelebek.PlayAnim(o.m_device);
                        adim++;
                    }
                    Assert.True(kelebek.HedefeVardinmi());
                });
            }
        }

        [Theory]
        [InlineData(4, 0, true)]
        [InlineData(69, 39, true)]
        [InlineData(3, 10, false)]
        [InlineData(70, 10, false)]
        [InlineData(30, -1, false)]
        [InlineData(30, 40, false)]
        public void Yuva_YumurtayiKutusununIcindeYakalar(int dx, int dy, bool yakalar)
        {
            // For a nest at (100, 200) the rows show its box takes x offsets 4 to 69 and y offsets
            // 0 to 39, both ends included, and nothing just outside them.
            Yuva yuva = new Yuva(100, 200, 3);
            Assert.Equal(yakalar, yuva.YumurtaYakaladinmi(100 + dx, 200 + dy));
        }

        // two frames of 4x4: the first opaque but for (0,0) and (2,2), the second opaque all over
        [Fact]
        public void IntersectionControl_GosterilenKareninNoktasiniVerir_DisindaIlkNoktayi()
        {
            // Saved as a PNG file because Sanal_Animasyon loads its sheet from a file name.
            string dosya = Path.Combine(Path.GetTempPath(), "yimita_kare.png");
            using (Bitmap resim = new Bitmap(8, 4, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(resim))
                    g.Clear(Color.Blue);
                resim.SetPixel(0, 0, Color.Transparent);
                resim.SetPixel(2, 2, Color.Transparent);
                resim.Save(dosya, ImageFormat.Png);
            }

            using (Oyun oyun = new Oyun())
            {
                oyun.Calistir(delegate
                {
                    MDX_1.Sanal_Animasyon anim = new MDX_1.Sanal_Animasyon(oyun.Form.m_device, dosya, 8, 4, 4, 4, Color.Pink.ToArgb(), 2, 0.1f, true);
                    // Before any draw the first frame is tested: (1, 1) is opaque and (2, 2) is
                    // transparent. (4, 1) and (1, -1) lie outside the 4x4 frame and fall back to
                    // (0, 0), which is transparent.
                    Assert.NotEqual(0, anim.IntersectionControl(1, 1).A);
                    Assert.Equal(0, anim.IntersectionControl(2, 2).A);
                    Assert.Equal(0, anim.IntersectionControl(4, 1).A);
                    Assert.Equal(0, anim.IntersectionControl(1, -1).A);

                    // After DrawAnim the second frame, opaque all over, is the one tested, so (2,
                    // 2) now hits.
                    anim.DrawAnim(oyun.Form.m_device);
                    Assert.NotEqual(0, anim.IntersectionControl(2, 2).A);
                });
            }
        }

        [Fact]
        public void KirilanYumurta_BirSureKalir_OnVeBesYumurtadaKusArtar()
        {
            using (Oyun oyun = Oyun.YeniOyun())
            {
                MainClass o = oyun.Form;
                oyun.Calistir(delegate
                {
                    // Breaking an egg with 11 left takes the count to 10, raising the bird limit
                    // from 5 to 6 and the difficulty from 75 to 85. Breaking one with 6 left gives
                    // 7 birds, with difficulty still 85.
                    ArrayList kiriklar = Liste(o, "KirikYumurtalar");
                    Yaz(o, "KalanYumurtaSay", 11);
                    Liste(o, "Yumurtalar").Add(new Yumurta(500, 700));
                    Dugmeler(o, false, false);
                    Cagir(o, "YapayZeka");
                    Assert.Equal(10, Oku<int>(o, "KalanYumurtaSay"));
                    Assert.Equal(6, Oku<int>(o, "Max_KusSayisi"));
                    Assert.Equal(85, Oku<int>(o, "ZorlukYuzdesi"));

                    Yaz(o, "KalanYumurtaSay", 6);
                    Liste(o, "Yumurtalar").Add(new Yumurta(500, 700));
                    Cagir(o, "YapayZeka");
                    Assert.Equal(7, Oku<int>(o, "Max_KusSayisi"));
                    Assert.Equal(85, Oku<int>(o, "ZorlukYuzdesi"));

                    KirikYumurta kirik = (KirikYumurta)kiriklar[0];
                    // The frames already run plus 249 ticks still leave the first broken egg in
                    // the list; one more tick and a frame remove it.
                    for (int i = 0; i < 249; i++)
                        kirik.KirikYumurtaSayacIslet();
                    Cagir(o, "YapayZeka");
                    Assert.True(kiriklar.Contains(kirik));
                    kirik.KirikYumurtaSayacIslet();
                    Cagir(o, "YapayZeka");
                    Assert.False(kiriklar.Contains(kirik));
                });
            }
        }

        // an egg held with the right button is let go after 200 frames
        [Fact]
        public void TutulanYumurta_IkiYuzKaredeBirakilir()
        {
            using (Oyun oyun = Oyun.YeniOyun())
            {
                MainClass o = oyun.Form;
                oyun.Calistir(delegate
                {
                    Liste(o, "Yumurtalar").Add(new Yumurta(400, 300));
                    Cursor.Position = new Point(408, 310);
                    Dugmeler(o, false, true);
                    // mouseButtons stays at right-pressed for all 201 frames, so the release comes
                    // from the frame count alone.
                    for (int kare = 0; kare < 200; kare++)
                        Cagir(o, "YapayZeka");
                    Assert.Equal(0, Oku<int>(o, "Yumurtayi_Tuttum"));
                    Cagir(o, "YapayZeka");
                    Assert.Equal(-1, Oku<int>(o, "Yumurtayi_Tuttum"));
                });
            }
        }
    }
}
