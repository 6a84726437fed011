using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static MDX_Tutorial1.Oyun;

namespace MDX_Tutorial1
{
    // One test a job of ../shared/JOBS.md, through MainClass as Main joins it
    public class IslerTests
    {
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
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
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
                        resimlerYuklu = Oku<object>(f, "main_menu") != null && Oku<int>(f, "EkranNo") == 0;
                        f.Close();
                    }
                    if ((DateTime.Now - basla).TotalSeconds > 60)
                        f.Close();
                }
            };
            bakici.Start();

            typeof(MainClass).GetMethod("Main", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
            bakici.Dispose();

            // a 1366x768 screen is not one of the modes the check lists, so the game takes 1024x768
            Assert.Equal(new[] { "isim: Oyuncu İsim Girişi", "About Us {Width=1024, Height=768}" }, gorulen);
            Assert.Equal("Deniz Yılmaz", Oku<string>(typeof(MainClass), "PlayerName"));
            Assert.True((DateTime.Now - basla).TotalSeconds >= 13);
            Assert.Equal(new Size(1024, 768), pencere);
            Assert.Equal(Point.Empty, yer);
            Assert.True(resimlerYuklu);
        }
    }
}
