/*
 * Holds the state of a bird-and-egg scene and a per-frame step method for each object. Nests test
 * whether a point lands in their catch box, eggs fall with growing speed, broken eggs count down,
 * feathers sway as they drop, birds and butterflies steer toward a point, and on-screen text
 * counts down. Each step method advances its object by one frame, so the caller must invoke it
 * once per frame. Countdown fields only decrement here, and nothing in this code acts when one
 * reaches zero. Birds and butterflies draw through a Sanal_Animasyon taken by file name from
 * MainClass.KusSprites or MainClass.KelebekSprites, and they rebuild it whenever their facing
 * changes.
 */
using System;

namespace MDX_Tutorial1
{
    class Yuva
    {
        public int x = 0;
        public int y = 0;
        public int yimitaSay = 0;

        public Yuva(int x1, int y1,int YimitaSay)
        {
            x = x1;
            y = y1;
            yimitaSay = YimitaSay;
        }

        /// <summary>
        /// A point is caught only inside the box running from x+4 up to but not including x+70, and
        /// from y up to but not including y+40. For a nest at (100, 200), the point (104, 200) is
        /// caught and (170, 200) is not.
        /// </summary>
        public bool YumurtaYakaladinmi(int x1, int y1)
        {
            if ((x1 >= x+4) && (x1 < x + 70) && (y1 >= y) && (y1 < y + 40))
                return true;
            else
                return false;
        }
    }

    class Yumurta
    {
        public float x = 0;
        public float y = 0;
        public float velocity = 0;
        public bool kirildi = false;

        public Yumurta(float x1, float y1)
        {
            x = x1;
            y = y1;
        }

        /// <summary>
        /// Position moves by the old speed before gravity is added. An egg starting at rest
        /// therefore stays put on its first call, then moves 0.0981, 0.1962 and so on. kirildi is
        /// only stored here.
        /// </summary>
        public void YumurtaDusuyor()
        {
            y += velocity;
            velocity += 0.0981f;
        }
    }

    class KirikYumurta
    {
        public float x = 0;
        public float y = 0;

        /// <summary>
        /// Starts at 250 and drops by one per KirikYumurtaSayacIslet call, with no lower bound
        /// here.
        /// </summary>
        public int sayac = 250;

        public KirikYumurta(float x1, float y1)
        {
            x = x1;
            y = y1;
        }

        public void KirikYumurtaSayacIslet()
        {
            sayac--;
        }
    }

    class Tuy
    {
        public int birdtype = 0;
        public float x = 0;
        public float y = 0;
        public float velocity = 1;
        /// <summary>
        /// Sideways step per call; yon picks the sign, with false meaning x grows.
        /// </summary>
        public float salinim_x = 1;
        
        /// <summary>
        /// Calls made since the last change of drift direction.
        /// </summary>
        private int sayac = 0;
        public int sayacmax = 60;
        public bool yon=false;

        public Tuy(int birdType, float x1, float y1)
        {
            birdtype = birdType;
            x = x1;
            y = y1;
        }

        /// <summary>
        /// Each call drops the feather by a slowly growing speed and drifts it sideways. After
        /// sayacmax calls the drift reverses and the next swing lasts 15 calls longer, so swings
        /// run 60, 75, 90 calls and so on, widening the sway.
        /// </summary>
        public void TuyDusuyor()
        {
            y += velocity;
            velocity += 0.0015f;

            if (!yon)
                x += salinim_x;
            else
                x -= salinim_x;

            sayac++;
            if (sayac >= sayacmax)
            {
                yon = !yon;
                sayac = 0;
                sayacmax += 15;
            }
        }
    }

    class Kus
    {
        public MDX_1.Sanal_Animasyon bird;
        /// <summary>
        /// Counts frames after the bird is hit; only PlayAnim increases it.
        /// </summary>
        public int yokolmasayac = 0;
        public int birdtype = 0;
        public int animno = 0;
        
        public int yon = 0; // 0 sola , 1 ise sağa bakıyor

        /// <summary>
        /// Index of the nest being attacked, or -1 while wandering; only YuvaSaldir and GezDolas
        /// set it.
        /// </summary>
        public int hedef_yuva=-1;
        public float x = 0;
        public float y = 0;
        /// <summary>
        /// Step size along the leading axis that the steering methods scale offsets to, before
        /// their halving loop.
        /// </summary>
        private float x_velocity_default = 6;
        public float x_velocity = 0;
        public float y_velocity = 0;
        public float hedef_x = 0;
        public float hedef_y = 0;
        public int hedef_say = 0;
        public bool yimita_aldi = false;

        /// <summary>
        /// Once set, PlayAnim stops moving the bird and counts yokolmasayac up instead.
        /// </summary>
        public bool vuruldu = false;

        public Kus(Microsoft.DirectX.Direct3D.Device m__device,int birdType, int x1,int y1,int yon1,int HedefSay)
        {
            setPos(x1, y1);
            birdtype = birdType;
            yon = yon1;
            hedef_say = HedefSay;

            // animno is still 0 when this runs, so a new bird always gets the 20-frame sheet. That
            // sheet is a 900 by 720 image cut into 180 by 180 frames, five per row. The name
            // bird_{type}_{facing}_{animno}.png must match an entry in MainClass.KusSprites.
            if (animno == 0)
                bird = new MDX_1.Sanal_Animasyon(m__device, MainClass.KusSprites, "Ortak//bird_" + birdtype + "_" + yon + "_" + animno + ".png", 900, 720, 180, 180, System.Drawing.Color.Pink.ToArgb(), 20, (1.0f) / 5, true);
            else
                bird = new MDX_1.Sanal_Animasyon(m__device, MainClass.KusSprites, "Ortak//bird_" + birdtype + "_" + yon + "_" + animno + ".png", 180, 180, 180, 180, System.Drawing.Color.Pink.ToArgb(), 1, (1.0f) / 5, true);
        }

        /// <summary>
        /// Moves by the current velocity unless hit, then draws at the position truncated to whole
        /// pixels. The frame also advances inside DrawAnim, so this must run exactly once per
        /// frame.
        /// </summary>
        public void PlayAnim(Microsoft.DirectX.Direct3D.Device m__device)
        {
            if (!vuruldu)
            {
                x += x_velocity;
                y += y_velocity;
            }
            else
                yokolmasayac++;

            bird.setPos((int)x , (int)y);
            bird.DrawAnim(m__device);
        }
        /// <summary>
        /// Replaces the animation outright, which restarts its frame and timer at zero. Any animno
        /// other than 0 selects a single-frame 180 by 180 image.
        /// </summary>
        public void ChangeAnimation(Microsoft.DirectX.Direct3D.Device m__device, int birdType, int x1, int y1, int yon1, int animno1)
        {
            setPos(x1, y1);
            birdtype = birdType;
            animno = animno1;
            yon = yon1;
            bird = null;
            if (animno == 0)
                bird = new MDX_1.Sanal_Animasyon(m__device, MainClass.KusSprites, "Ortak//bird_" + birdtype + "_" + yon + "_" + animno + ".png", 900, 720, 180, 180, System.Drawing.Color.Pink.ToArgb(), 20, (1.0f) / 5, true);
            else
                bird = new MDX_1.Sanal_Animasyon(m__device, MainClass.KusSprites, "Ortak//bird_" + birdtype + "_" + yon + "_" + animno + ".png", 180, 180, 180, 180, System.Drawing.Color.Pink.ToArgb(), 1, (1.0f) / 5, true);
        }

        public void setPos(float x1, float y1)
        {
            x = x1;
            y = y1;
        }

        /// <summary>
        /// Arrival is tested against the aim point the steering uses, (x+90, y+120). The target
        /// must lie from 10 left of that point up to it on x, and within 10 above or below it on y.
        /// </summary>
        public bool HedefeVardinmi()
        {
            if ((hedef_x >= x+80) && (hedef_x < x+90) && (hedef_y >= y+110) && (hedef_y < y+130))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Aims the bird's point (x+90, y+120) at a target 39 pixels right of the given x1, then
        /// scales the offset into per-frame steps.
        /// </summary>
        public void YuvaSaldir(Microsoft.DirectX.Direct3D.Device m__device,int yuvaNo, float x1, float y1)
        {
            bool yon_degisti=false;

            hedef_yuva = yuvaNo;
            hedef_x = x1+39;
            hedef_y = y1;
            // Example: a bird at (0, 0) attacking a nest at (200, 300) gets offsets 149 and 180.
            // div becomes 149/6, about 24.8, so the steps are 6 and about 7.25.
            x_velocity = hedef_x - (x + 90);
            y_velocity = hedef_y - (y+120);

            float div;


            // div first comes from the x offset. Offsets beyond 6 divide by offset/6, making the x
            // step ±6; smaller nonzero ones divide by themselves, making it ±1.
            if (x_velocity < 0)
            {
                if(-x_velocity>x_velocity_default)
                    div =  - x_velocity / x_velocity_default;
                else
                    div =  - x_velocity ;
                if (yon != 0)
                    yon_degisti = true;
                yon = 0;
            }
            else
            {
                if(x_velocity>x_velocity_default)
                    div =  x_velocity / x_velocity_default;
                else
                    div =  x_velocity ;
                if (yon != 1)
                    yon_degisti = true;
                yon = 1;
            }

            // When the signed x offset exceeds the y offset, div is taken from the y offset
            // instead, so y gets the ±6 or ±1 step. Example: offsets 300 and -60 give div 50, then
            // 10, so the steps are 30 and -6.
            if (x_velocity > y_velocity)
            {
                if (y_velocity < 0)
                {
                    if (-y_velocity > x_velocity_default)
                        div =  - y_velocity / x_velocity_default;
                    else
                        div =  - y_velocity;
                }
                else
                {
                    if (y_velocity > x_velocity_default)
                        div = y_velocity / x_velocity_default;
                    else
                        div = y_velocity;
                }
            }

            // div is zero only when the offset it came from is zero, and then the raw offsets are
            // kept as the steps.
            if (div != 0)
            {
                x_velocity /= div;
                y_velocity /= div;
            }

            // Halves both steps until neither is 10 or more. Only values of 10 or more are tested,
            // so a negative step is not reduced here. The example steps 30 and -6 become 7.5 and
            // -1.5.
            while (x_velocity >= 10 || y_velocity >= 10)
            {
                x_velocity /= 2;
                y_velocity /= 2;
            }

            // A facing change loads the sprite for the new side, which restarts the animation at
            // frame 0.
            if (yon_degisti)
                if (animno == 0)
                    bird = new MDX_1.Sanal_Animasyon(m__device, MainClass.KusSprites, "Ortak//bird_" + birdtype + "_" + yon + "_" + animno + ".png", 900, 720, 180, 180, System.Drawing.Color.Pink.ToArgb(), 20, (1.0f) / 5, true);
                else
                    bird = new MDX_1.Sanal_Animasyon(m__device, MainClass.KusSprites, "Ortak//bird_" + birdtype + "_" + yon + "_" + animno + ".png", 180, 180, 180, 180, System.Drawing.Color.Pink.ToArgb(), 1, (1.0f) / 5, true);
        }

        /// <summary>
        /// Uses the same steering as YuvaSaldir toward any point, without the 39-pixel offset. It
        /// marks the bird as having no nest target.
        /// </summary>
        public void GezDolas(Microsoft.DirectX.Direct3D.Device m__device,float x1, float y1)
        {
            bool yon_degisti = false;
 
            hedef_yuva = -1;
            hedef_x = x1;
            hedef_y = y1;
            x_velocity = hedef_x - (x+90);
            y_velocity = hedef_y - (y+120);

            float div;


            if (x_velocity < 0)
            {
                if(-x_velocity>x_velocity_default)
                    div =  - x_velocity / x_velocity_default;
                else
                    div =  - x_velocity ;
                if (yon != 0)
                    yon_degisti = true;
                yon = 0;
            }
            else
            {
                if(x_velocity>x_velocity_default)
                    div =  x_velocity / x_velocity_default;
                else
                    div =  x_velocity ;
                if (yon != 1)
                    yon_degisti = true;
                yon = 1;
            }

            if (x_velocity > y_velocity)
            {
                if (y_velocity < 0)
                {
                    if (-y_velocity > x_velocity_default)
                        div = - y_velocity / x_velocity_default;
                    else
                        div = - y_velocity;
                }
                else
                {
                    if (y_velocity > x_velocity_default)
                        div = y_velocity / x_velocity_default;
                    else
                        div = y_velocity;
                }
            }

            if (div != 0)
            {
                x_velocity /=  div;
                y_velocity /=  div;
            }

            while (x_velocity >= 10 || y_velocity >= 10)
            {
                x_velocity /= 2;
                y_velocity /= 2;
            }

            if (yon_degisti)
                if (animno == 0)
                    bird = new MDX_1.Sanal_Animasyon(m__device, MainClass.KusSprites, "Ortak//bird_" + birdtype + "_" + yon + "_" + animno + ".png", 900, 720, 180, 180, System.Drawing.Color.Pink.ToArgb(), 20, (1.0f) / 5, true);
                else
                    bird = new MDX_1.Sanal_Animasyon(m__device, MainClass.KusSprites, "Ortak//bird_" + birdtype + "_" + yon + "_" + animno + ".png", 180, 180, 180, 180, System.Drawing.Color.Pink.ToArgb(), 1, (1.0f) / 5, true);

        }
    }

    class Kelebek
    {
        public MDX_1.Sanal_Animasyon kelebek;
        public int butterflytype = 0;

        public int yon = 0; // 0 sola , 1 ise sağa bakıyor

        public float x = 0;
        public float y = 0;
        private float x_velocity_default = 6;
        public float x_velocity = 0;
        public float y_velocity = 0;
        public float hedef_x = 0;
        public float hedef_y = 0;
        public int hedef_say = 0;

        public Kelebek(Microsoft.DirectX.Direct3D.Device m__device, int butterflyType, int x1, int y1, int yon1, int HedefSay)
        {
            setPos(x1, y1);
            butterflytype = butterflyType;
            yon = yon1;
            hedef_say = HedefSay;

            // Butterfly sheet: a 300 by 180 image cut into 60 by 45 frames, five per row, 20
            // frames. The name kelebek_{type}_{facing}.png must match an entry in
            // MainClass.KelebekSprites.
            kelebek = new MDX_1.Sanal_Animasyon(m__device, MainClass.KelebekSprites, "Ortak//kelebek_" + butterflytype + "_" + yon + ".png", 300, 180, 60, 45, System.Drawing.Color.Pink.ToArgb(), 20, (1.0f) / 5, true);
        }

        /// <summary>
        /// Butterflies have no hit state: each call moves by the velocity, then draws.
        /// </summary>
        public void PlayAnim(Microsoft.DirectX.Direct3D.Device m__device)
        {
            x += x_velocity;
            y += y_velocity;

            kelebek.setPos((int)x, (int)y);
            kelebek.DrawAnim(m__device);
        }
        public void ChangeAnimation(Microsoft.DirectX.Direct3D.Device m__device, int butterflyType, int x1, int y1, int yon1)
        {
            setPos(x1, y1);
            butterflytype = butterflyType;
            yon = yon1;
            kelebek = null;
            kelebek = new MDX_1.Sanal_Animasyon(m__device, MainClass.KelebekSprites, "Ortak//kelebek_" + butterflytype + "_" + yon + ".png", 300, 180, 60, 45, System.Drawing.Color.Pink.ToArgb(), 20, (1.0f) / 5, true);
        }

        public void setPos(float x1, float y1)
        {
            x = x1;
            y = y1;
        }

        /// <summary>
        /// Arrival means the target lies within 10 pixels of the top-left point on each axis, from
        /// -10 inclusive to +10 exclusive.
        /// </summary>
        public bool HedefeVardinmi()
        {
            if ((hedef_x >= x-10) && (hedef_x < x+10) && (hedef_y >= y-10) && (hedef_y < y + 10))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Steers like Kus.GezDolas but aims from the top-left point itself, and later halves the
        /// steps until both are under 2.
        /// </summary>
        public void GezDolas(Microsoft.DirectX.Direct3D.Device m__device, float x1, float y1)
        {
            bool yon_degisti = false;
 
            hedef_x = x1;
            hedef_y = y1;
            x_velocity = hedef_x - x;
            y_velocity = hedef_y - y;

            float div;


            if (x_velocity < 0)
            {
                if (-x_velocity > x_velocity_default)
                    div = -x_velocity / x_velocity_default;
                else
                    div = -x_velocity;
                if (yon != 0)
                    yon_degisti = true;
                yon = 0;
            }
            else
            {
                if(x_velocity > x_velocity_default)
                    div = x_velocity / x_velocity_default;
                else
                    div = x_velocity;
                if (yon != 1)
                    yon_degisti = true;
                yon = 1;
            }

            if (x_velocity > y_velocity)
            {
                if (y_velocity < 0)
                {
                    if (-y_velocity > x_velocity_default)
                        div = -y_velocity / x_velocity_default;
                    else
                        div = -y_velocity;
                }
                else
                {
                    if (y_velocity > x_velocity_default)
                        div = y_velocity / x_velocity_default;
                    else
                        div = y_velocity;
                }
            }

            if (div != 0)
            {
                x_velocity /= div;
                y_velocity /= div;
            }

            // Example: offsets 120 and 30 give div 20, then 5 because 120 > 30, so the steps are
            // 24 and 6. Halving ends at 1.5 and 0.375.
            while (x_velocity >= 2 || y_velocity >= 2)
            {
                x_velocity /= 2;
                y_velocity /= 2;
            }


            if (yon_degisti)  
               kelebek = new MDX_1.Sanal_Animasyon(m__device, MainClass.KelebekSprites, "Ortak//kelebek_" + butterflytype + "_" + yon + ".png", 300, 180, 60, 45, System.Drawing.Color.Pink.ToArgb(), 20, (1.0f) / 5, true);
        }
    }

    class EkranText
    {
        public String textcontent = "";
        public float x = 0;
        public float y = 0;
        /// <summary>
        /// Starts at 100 and drops by one per EkranTextSayacIslet call; nothing here acts at zero.
        /// </summary>
        public int sayac = 100;

        public EkranText(String Text, float x1, float y1)
        {
            textcontent = Text;
            x = x1;
            y = y1;
        }

        public void EkranTextSayacIslet()
        {
            sayac--;  
        }
    }
}
