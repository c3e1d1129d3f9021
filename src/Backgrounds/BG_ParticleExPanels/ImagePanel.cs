/*
 * Offers sixteen particle sprites in a list whose icons are cut from one preview sheet as 32×32
 * tiles. The saved parameter is the list's Selected value plus one, so loading subtracts one and
 * saving adds one. A selection change only asks the parent to resync its parameters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.Properties;
using GalleNia.tabs;
using GalleNia.tabs.common;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
    public class ImagePanel : SEPanel
    {
        private BG_ParticleEx _parent;
        private SEListView _particlesImagesList;

        public ImagePanel(BG_ParticleEx parent, int index)
        {
            _parent = parent;
            InitializeComponent();

            Bitmap drawable;
            drawable = Resources.particles_ds_preview;
            List<Bitmap> bitmaps = new List<Bitmap>();
            // The outer loop steps x and the inner loop steps y, so tiles are cut column by
            // column: bitmaps[k] comes from x = 32·(k/4), y = 32·(k%4). For example, bitmaps[5] is
            // at (32, 32) and bitmaps[12] is at (96, 0).
            for (int i = 0; i < 128; i += 32)
            {
                for (int j = 0; j < 128; j += 32)
                {
                    Rectangle r = new Rectangle(i, j, 32, 32);
                    bitmaps.Add(drawable.Clone(r, drawable.PixelFormat));
                }
            }

            // The first argument is 4·(k%4) + k/4 for tile k, which numbers the tiles row by row
            // across the sheet. For example, bitmaps[4] gets 1 and bitmaps[13] gets 7.
            _particlesImagesList.Add(0, Resources.ParticleType_Line,
                bitmaps[0]);
            _particlesImagesList.Add(4, Resources.ParticleType_Smoke1,
                bitmaps[1]);
            _particlesImagesList.Add(8, Resources.ParticleType_Smoke2,
                bitmaps[2]);
            _particlesImagesList.Add(12, Resources.ParticleType_Star,
                bitmaps[3]);

            _particlesImagesList.Add(1, Resources.ParticleType_Snowflake,
                bitmaps[4]);
            _particlesImagesList.Add(5, Resources.ParticleType_Bubble,
                bitmaps[5]);
            _particlesImagesList.Add(9, Resources.ParticleType_Flare,
                bitmaps[6]);
            _particlesImagesList.Add(13, Resources.ParticleType_Flare4,
                bitmaps[7]);

            _particlesImagesList.Add(2, Resources.ParticleType_Ring,
                bitmaps[8]);
            _particlesImagesList.Add(6, Resources.ParticleType_Flare3,
                bitmaps[9]);
            _particlesImagesList.Add(10, Resources.ParticleType_Splash,
                bitmaps[10]);
            _particlesImagesList.Add(14, Resources.ParticleType_Heart,
                bitmaps[11]);

            _particlesImagesList.Add(3, Resources.ParticleType_Line2,
                bitmaps[12]);
            _particlesImagesList.Add(7, Resources.ParticleType_Star,
                bitmaps[13]);
            _particlesImagesList.Add(11, Resources.ParticleType_Flare2,
                bitmaps[14]);
            _particlesImagesList.Add(15, Resources.ParticleType_Snowflake2,
                bitmaps[15]);

            _particlesImagesList.SelectionChanged +=
                OnSelectParticleImage;
        }

        // pass parameters from data to controls
        public void LoadParameters(ParameterParser p)
        {
            // Stored values are one-based: a stored 1 selects 0 and a stored 16 selects 15.
            _particlesImagesList.Selected = p.GetInt() - 1;
        }

        // pass parameters from controls to data
        public void SaveParameters(ParameterParser p)
        {
            // Inverse of LoadParameters, so a load followed by a save returns the same number.
            p.SetInt(_particlesImagesList.Selected + 1);
        }

        private void OnSelectParticleImage(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void InitializeComponent()
        {
            _particlesImagesList = new SEListView();

            // _particlesImagesList
            _particlesImagesList.Location = new Point(0, 0);
            _particlesImagesList.Size = new Size(500, 250);
            _particlesImagesList.ImageSize = new Size(32, 32);

            // panel
            Add(_particlesImagesList);
            Size = new Size(500, 250);
        }
    }
}
