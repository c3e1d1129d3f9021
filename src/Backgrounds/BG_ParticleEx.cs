using System;
using System.Drawing;
using System.Windows.Forms;

using SEForms.Forms;

using GalleNia.DataHandling;
using GalleNia.Properties;
using GalleNia.Backgrounds.BG_ParticleExPanels;

namespace GalleNia.Backgrounds
{
	/// <summary>
	/// Particle background with several emitters, each with its own particles. A tree on the left
	/// lists the general page and one node per emitter; an enabled emitter's node holds the pages
	/// of its particles (image, speed, size, rotation, physics, start position, other). The page
	/// of the selected node is shown on the right. The pages keep the values in their controls;
	/// the parameters are the general page, then for each emitter its enabled flag followed by its
	/// eight pages, each page reading and writing its own fixed list of fields.
	/// </summary>
	public class BG_ParticleEx : BaseBackground
	{
		public static int BASE_BACKGROUND_ID = 50;

		private const int EMITTER_COUNT = 4;
		private static readonly string[] PAGE_NAMES = { "Image", "Speed", "Size", "Rotation", "Physics", "Start position", "Other" };

		/// <summary>
		/// The pages of one emitter.
		/// </summary>
		private class Emitter
		{
			public EmitterPanel emitter;
			public ImagePanel image;
			public SpeedPanel speed;
			public SizePanel size;
			public RotationPanel rotation;
			public PhysicsPanel physics;
			public StartPosPanel startPos;
			public OtherPanel other;
			/// <summary>
			/// The particle pages in the order of PAGE_NAMES.
			/// </summary>
			public SEPanel[] pages;

			public Emitter(BG_ParticleEx parent, int index)
			{
				emitter = new EmitterPanel(parent, index);
				image = new ImagePanel(parent, index);
				speed = new SpeedPanel(parent, index);
				size = new SizePanel(parent, index);
				rotation = new RotationPanel(parent, index);
				physics = new PhysicsPanel(parent, index);
				startPos = new StartPosPanel(parent, index);
				other = new OtherPanel(parent, index);
				pages = new SEPanel[] { image, speed, size, rotation, physics, startPos, other };
			}

			public void Load(ParameterParser p)
			{
				emitter.EmitterEnabled = (p.GetInt() == 1);
				emitter.LoadParameters(p);
				image.LoadParameters(p);
				speed.LoadParameters(p);
				size.LoadParameters(p);
				rotation.LoadParameters(p);
				physics.LoadParameters(p);
				startPos.LoadParameters(p);
				other.LoadParameters(p);
			}

			public void Save(ParameterParser p)
			{
				p.SetInt(emitter.EmitterEnabled ? 1 : 0);
				emitter.SaveParameters(p);
				image.SaveParameters(p);
				speed.SaveParameters(p);
				size.SaveParameters(p);
				rotation.SaveParameters(p);
				physics.SaveParameters(p);
				startPos.SaveParameters(p);
				other.SaveParameters(p);
			}
		}

		/// <summary>
		/// The page tree: a Windows Forms tree view whose nodes carry their page in Tag.
		/// </summary>
		private class PageTree : SEControl
		{
			public PageTree()
			{
				TreeView tree = new TreeView();
				tree.HideSelection = false;
				_innerControl = tree;
			}

			public TreeView Tree
			{
				get { return (TreeView)_innerControl; }
			}
		}

		private PageTree _tree;
		private GeneralPanel _generalPanel;
		private Emitter[] _emitters = new Emitter[EMITTER_COUNT];

		public BG_ParticleEx()
		{
			InitializeComponent();
		}

		public BG_ParticleEx(SEBackground b): base(b)
		{
			InitializeComponent();
			BaseBackgroundInit();
		}

		/// <summary>
		/// A black background without images and one enabled emitter of stars in the middle.
		/// </summary>
		protected override void initValues()
		{
			ParameterParser p = new ParameterParser();
			// general: colour, background image, mask image
			p.SetInt(0); p.SetInt(0); p.SetInt(0);
			p.SetInt(0); p.SetString(string.Empty); p.SetInt(0); p.SetInt(0); p.SetInt(0);
			p.SetInt(0); p.SetString(string.Empty); p.SetInt(0); p.SetInt(0); p.SetInt(0);
			for (int i = 0; i < EMITTER_COUNT; i++)
			{
				p.SetInt(i == 0 ? 1 : 0);
				// emitter: rate, position X/Y, angles X/Y/Z, move speed X/Y, move amplitude X/Y
				p.SetInt(50); p.SetInt(0); p.SetInt(0); p.SetInt(0); p.SetInt(0); p.SetInt(0);
				p.SetInt(0); p.SetInt(0); p.SetInt(0); p.SetInt(0);
				// image: particle id + 1 (id 7 is the star)
				p.SetInt(8);
				// speed: speed, variation, change, random X/Y/Z
				p.SetFloat(1f); p.SetFloat(0.2f); p.SetFloat(0f); p.SetFloat(0.05f); p.SetFloat(0.05f); p.SetFloat(0.05f);
				// size: initial, variation, change, maximum
				p.SetFloat(1f); p.SetFloat(0.2f); p.SetFloat(0f); p.SetFloat(10f);
				// rotation: mode, angle, horizontal alignment, circular motion
				p.SetInt(0); p.SetInt(0); p.SetInt(0); p.SetInt(0);
				// physics: weight, weight variation, lifetime, ground height, elasticity, bounces
				p.SetFloat(0f); p.SetFloat(0f); p.SetInt(3000); p.SetFloat(-100f); p.SetFloat(0.5f); p.SetInt(0);
				// start position: offset X/Y/Z, spread X/Y/Z, emission shape, inner and outer angle
				p.SetFloat(0f); p.SetFloat(0f); p.SetFloat(0f); p.SetFloat(0f); p.SetFloat(0f); p.SetFloat(0f);
				p.SetInt(0); p.SetInt(0); p.SetInt(30);
				// other: pulsation, blending, fade near the camera
				p.SetFloat(0f); p.SetInt(0); p.SetFloat(0f);
			}
			getValues(new ParameterParser(p.Buffer));
		}

		protected override void getValues(ParameterParser p)
		{
			_generalPanel.LoadParameters(p);
			foreach (Emitter e in _emitters)
				e.Load(p);
		}

		protected override void setValues(ParameterParser p)
		{
			_generalPanel.SaveParameters(p);
			foreach (Emitter e in _emitters)
				e.Save(p);
		}

		protected override void updateGUI()
		{
			for (int i = 0; i < EMITTER_COUNT; i++)
				RefreshEmitterNode(_emitters[i].emitter.EmitterEnabled, i);
		}

		/// <summary>
		/// Only the two image paths of the general page are media: the fields before them are
		/// skipped in the order GeneralPanel reads them.
		/// </summary>
		public new static void SetMediaList(SEBackground b)
		{
			ParameterParser p = new ParameterParser(b.Parameters);

			p.GetInt();
			p.GetInt();
			p.GetInt();

			bool imageEnabled = (p.GetInt() != 0);
			string image = p.GetPath();
			p.GetInt();
			p.GetInt();
			p.GetInt();

			bool fgImageEnabled = (p.GetInt() != 0);
			string fgImage = p.GetPath();

			b.ClearMediaList();

			if (imageEnabled)
				b.AddToMediaList(image);

			if (fgImageEnabled)
				b.AddToMediaList(fgImage);
		}

		/// <summary>
		/// Called by the pages after each change.
		/// </summary>
		public void CallValuesToParameter()
		{
			ValuesToParameter();
		}

		/// <summary>
		/// Called by an emitter page when its emitter is switched on or off: the emitter's
		/// particle pages are shown in the tree only while it is enabled, and the flag is stored.
		/// </summary>
		public void UpdateTree(bool emitterEnabled, int index)
		{
			RefreshEmitterNode(emitterEnabled, index);
			ValuesToParameter();
		}

		/// <summary>
		/// Shows the background colour and images in the preview.
		/// </summary>
		public void SetBackground(Color c, string image, int w, int h, int mode, string fgImage, int fgW, int fgH, int fgMode)
		{
			MainForm.Instance().setBackColor(c, image, w, h, mode, fgImage, fgW, fgH, fgMode);
		}

		private void RefreshEmitterNode(bool emitterEnabled, int index)
		{
			TreeNode node = _tree.Tree.Nodes[index + 1];
			node.Nodes.Clear();
			if (emitterEnabled)
			{
				for (int i = 0; i < PAGE_NAMES.Length; i++)
				{
					TreeNode child = new TreeNode(PAGE_NAMES[i]);
					child.Tag = _emitters[index].pages[i];
					node.Nodes.Add(child);
				}
				node.Expand();
			}
		}

		private void OnTreeSelect(object sender, TreeViewEventArgs e)
		{
			ShowPage(e.Node.Tag as SEPanel);
		}

		private void ShowPage(SEPanel page)
		{
			_generalPanel.Visible = (page == _generalPanel);
			foreach (Emitter em in _emitters)
			{
				em.emitter.Visible = (page == em.emitter);
				foreach (SEPanel p in em.pages)
					p.Visible = (page == p);
			}
		}

		#region GUI part
		private void InitializeComponent()
		{
			Point pageLocation = new Point(158, 0);

			_tree = new PageTree();
			_tree.Location = new Point(4, 4);
			_tree.Size = new Size(150, 244);
			_tree.Tree.AfterSelect += OnTreeSelect;
			Add(_tree);

			_generalPanel = new GeneralPanel(this);
			_generalPanel.Location = pageLocation;
			Add(_generalPanel);
			TreeNode general = new TreeNode(Resources.GeneralSection);
			general.Tag = _generalPanel;
			_tree.Tree.Nodes.Add(general);

			for (int i = 0; i < EMITTER_COUNT; i++)
			{
				_emitters[i] = new Emitter(this, i);
				_emitters[i].emitter.Location = pageLocation;
				Add(_emitters[i].emitter);
				foreach (SEPanel p in _emitters[i].pages)
				{
					p.Location = pageLocation;
					Add(p);
				}
				TreeNode node = new TreeNode("Emitter " + (i + 1));
				node.Tag = _emitters[i].emitter;
				_tree.Tree.Nodes.Add(node);
			}

			ShowPage(_generalPanel);
			this.Size = new Size(662, 252);
		}
		#endregion
	}
}
