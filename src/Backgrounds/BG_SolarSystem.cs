/*
 * Edits the settings of a solar system background: a planet choice and a camera movement choice,
 * each kept as a combo index. getValues and setValues read and write those two ints in the same
 * order, and setValues also sets MainForm's background colour to black. The static SetMediaList
 * copies the bundled files into tmp and lists the ones the chosen planet needs.
 * InitializeComponent must run before SetText, which fills the combos it creates.
 */
using System;
using System.Drawing;
using SEForms;
using SEForms.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.Properties;

namespace GalleNia.Backgrounds
{
    public class BG_SolarSystem : BaseBackground
    {
        public static int BASE_BACKGROUND_ID = 90;

        public const bool FULL_ONLY = true;

        /// <summary>
        /// Index into the planet combo, from 0 for the PlanetMercury item to 8 for the PlanetPluto
        /// item, matching the planetN.jpg file names.
        /// </summary>
        private int _planet;
        private int _move;

        private SEForms.Forms.SEComboBox _planetComboBox;
        private SEForms.Forms.SELabel _planetLabel;
        private SEForms.Forms.SEComboBox _moveComboBox;
        private SEForms.Forms.SELabel _moveLabel;
        public BG_SolarSystem()
            : base()
        {
            InitializeComponent();
            SetText();
        }
        /// <summary>
        /// BaseBackgroundInit runs after SetText, once every control exists and both combos hold
        /// their items.
        /// </summary>
        public BG_SolarSystem(SEBackground b)
            : base(b)
        {
            InitializeComponent();
            SetText();
            BaseBackgroundInit();
        }

        private void SetText()
        {
            _planetLabel.Text = Resources.PlanetLabel;
            _moveLabel.Text = Resources.CameraMoveLabel;

            // Item order defines the stored planet index and the texture SetMediaList lists:
            // PlanetEarth is index 2 and uses planet2.jpg.
            _planetComboBox.AddItem(Resources.PlanetMercury);
            _planetComboBox.AddItem(Resources.PlanetVenus);
            _planetComboBox.AddItem(Resources.PlanetEarth);
            _planetComboBox.AddItem(Resources.PlanetMars);
            _planetComboBox.AddItem(Resources.PlanetJupiter);
            _planetComboBox.AddItem(Resources.PlanetSaturn);
            _planetComboBox.AddItem(Resources.PlanetUranus);
            _planetComboBox.AddItem(Resources.PlanetNeptun);
            _planetComboBox.AddItem(Resources.PlanetPluto);

            _moveComboBox.AddItem(Resources.CameraMove0);
            _moveComboBox.AddItem(Resources.CameraMove1);
            _moveComboBox.AddItem(Resources.CameraMove2);
            _moveComboBox.AddItem(Resources.CameraMove3);
        }

        /// <summary>
        /// Planet index 1 selects the second item, PlanetVenus, and move 0 selects the first camera
        /// move.
        /// </summary>
        protected override void initValues()
        {
            _move = 0;
            _planet = 1;
        }

        protected override void getValues(ParameterParser p)
        {
            _planet = p.GetInt();
            _move = p.GetInt();
        }

        /// <summary>
        /// This background has no colour setting, so setValues always sets MainForm's colour to
        /// black.
        /// </summary>
        protected override void setValues(ParameterParser p)
        {
            p.SetInt(_planet);
            p.SetInt(_move);
            MainForm.Instance().setBackColor(Color.Black);
        }
        protected override void updateGUI()
        {
            _planetComboBox.SelectedIndex = _planet;
            _moveComboBox.SelectedIndex = _move;
        }
        #region SetMediaList
        /// <summary>
        /// Copies every asset to tmp first, then lists the fixed files plus the chosen planet's
        /// texture. Planets 5 and 6 also get a ring image: planet 6 adds tmp/planet6.jpg and
        /// tmp/planet6ring.png.
        /// </summary>
        static public void SetMediaList(SEBackground b)
        {
            CopyFilesInTmp();
            ParameterParser p = new ParameterParser(b.Parameters);
            int planet = p.GetInt();
            int move = p.GetInt();

            b.ClearMediaList();
            b.AddToMediaList("tmp/lens1.jpg");
            b.AddToMediaList("tmp/lens2.jpg");
            b.AddToMediaList("tmp/lens3.jpg");
            b.AddToMediaList("tmp/lens4.jpg");
            b.AddToMediaList("tmp/skybox.jpg");
            b.AddToMediaList("tmp/halo.png");
            // The index goes straight into the file name, so only 0 to 8 have a file copied by
            // CopyFilesInTmp.
            b.AddToMediaList("tmp/planet" + planet + ".jpg");
            b.AddToMediaList("tmp/ring.3ds");
            if (planet == 5)
            {
                b.AddToMediaList("tmp/planet5ring.png");
            }
            if (planet == 6)
            {
                b.AddToMediaList("tmp/planet6ring.png");
            }
        }
        #endregion

        private void _planetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _planet = _planetComboBox.SelectedIndex;
            ValuesToParameter();
        }

        private void _moveComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _move = _moveComboBox.SelectedIndex;
            ValuesToParameter();

        }
        

        /// <summary>
        /// Copies all assets, not only those of the chosen planet, from the data folder into tmp
        /// under the names SetMediaList lists.
        /// </summary>
        private static void CopyFilesInTmp()
        {
            GeneralTool.CopyFromDataToTmp("lens1.jpg", "lens1.jpg");
            GeneralTool.CopyFromDataToTmp("lens2.jpg", "lens2.jpg");
            GeneralTool.CopyFromDataToTmp("lens3.jpg", "lens3.jpg");
            GeneralTool.CopyFromDataToTmp("lens4.jpg", "lens4.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/skybox.jpg", "skybox.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/halo.png", "halo.png");
            GeneralTool.CopyFromDataToTmp("Planets/planet0.jpg", "planet0.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet1.jpg", "planet1.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet2.jpg", "planet2.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet3.jpg", "planet3.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet4.jpg", "planet4.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet5.jpg", "planet5.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet6.jpg", "planet6.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet7.jpg", "planet7.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet8.jpg", "planet8.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/ring.3ds", "ring.3ds");
            GeneralTool.CopyFromDataToTmp("Planets/planet5ring.png", "planet5ring.png");
            GeneralTool.CopyFromDataToTmp("Planets/planet6ring.png", "planet6ring.png");
        }


        #region Component Designer generated code
        /// <summary>
        /// Designer layout. SetText replaces the placeholder label texts, and each combo's Clicked
        /// event drives its change handler.
        /// </summary>
        private void InitializeComponent()
        {
            this._planetComboBox = new SEForms.Forms.SEComboBox();
            this._planetLabel = new SEForms.Forms.SELabel();
            this._moveComboBox = new SEForms.Forms.SEComboBox();
            this._moveLabel = new SEForms.Forms.SELabel();
            // 
            // _planetComboBox
            // 
            this._planetComboBox.Location = new System.Drawing.Point(216, 19);
            this._planetComboBox.Size = new System.Drawing.Size(109, 21);
            this._planetComboBox.Clicked += new System.EventHandler(this._planetComboBox_SelectedIndexChanged);
            // 
            // _planetLabel
            // 
            this._planetLabel.AutoSize = true;
            this._planetLabel.Location = new System.Drawing.Point(19, 22);
            this._planetLabel.Size = new System.Drawing.Size(84, 13);
            this._planetLabel.Text = "Rotation Speed:";
            // 
            // _moveComboBox
            // 
            this._moveComboBox.Location = new System.Drawing.Point(216, 46);
            this._moveComboBox.Size = new System.Drawing.Size(109, 21);
            this._moveComboBox.Clicked += new System.EventHandler(this._moveComboBox_SelectedIndexChanged);
            // 
            // _moveLabel
            // 
            this._moveLabel.AutoSize = true;
            this._moveLabel.Location = new System.Drawing.Point(19, 49);
            this._moveLabel.Size = new System.Drawing.Size(84, 13);
            this._moveLabel.Text = "Rotation Speed:";
            // 
            // BG_SolarSystem
            // 
            this.Add(this._moveComboBox);
            this.Add(this._moveLabel);
            this.Add(this._planetComboBox);
            this.Add(this._planetLabel);
            this.Size = new System.Drawing.Size(361, 227);
        }
        #endregion
    }
}
