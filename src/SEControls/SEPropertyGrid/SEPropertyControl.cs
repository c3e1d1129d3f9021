/*
 * Shows the properties of one selected component as a vertical stack of editors, one per item,
 * built by EditorFactory. A gradient header label is inserted whenever the section changes.
 * Assigning a different component rebuilds everything through initValues, while reassigning the
 * same one only refreshes each editor's value through updateValues.
 */
using System.Drawing;

using SEForms.Forms;
using GalleNia.SEControls.SEPropertyGrid.Editors;


namespace GalleNia.SEControls.SEPropertyGrid
{
	public class SEPropertyControl : SEPanel
    {
        private SEBasePropertyComponent _item;

        public SEPropertyControl()
        {
		    InitializeComponent();
		}
		
        public SEBasePropertyComponent SelectedItem
        {
            get
            {
                return _item;
            }

            set
            {
				// Reassigning the same object skips the rebuild and only refreshes the values.
				if (_item == value)
				{
					updateValues();
					return;
				}
				_item = value;
				initValues();
			}
		}

        public bool NeedKeyEvents
        { 
            get 
            {
                for (int i = 0; i < NumberControls; ++i)
                {
                    SEControl c = GetControl(i);
                    if (c is BaseEditor && (c as BaseEditor).NeedKeyEvents)
                    {
                        return true;
                    }
                }

                return false;
            } 
        }
				
		private void InitializeComponent()
        {
		}
		
        public void initValues()
        {
            SEPerf.Start("SEPropertyControlLayout");
			
			// Old editors get CleanUp before ClearControls drops them.
			for (int i = 0; i < NumberControls; ++i)
            {
				SEControl c = GetControl(i);
				if (c is BaseEditor)
				{
					(c as BaseEditor).CleanUp();
				}
			}
			ClearControls();
			
			if (_item == null)
			{
                Size = new Size(0, 0);
				return;
			}

			int py = 0;
			int px = 5;
			
			// Starting from this sentinel makes the first item open a header. Headers appear only
			// when the section differs between consecutive items, so a section split across the
			// list gets its header twice.
			string csection = "SE_unknown";
            foreach (SEPropertyItem c in _item.PropertyItems)
            {
				if (c.Section != csection)
				{
					// If the DPI conversion leaves values unchanged, the first header sits at y=10
					// and its first editor at y=35.
					py += GeneralTool.ConvertUsingDPIY(10);

					csection = c.Section;
					SELabel l = new SELabel(SELabel.LabelType.GRADIENT2);
					l.Text = c.Section;
                    l.Location = new Point(px, py);
					l.Size = new Size(GeneralTool.ConvertUsingDPIX(250) - 5, GeneralTool.ConvertUsingDPIY(20));
					py += GeneralTool.ConvertUsingDPIY(25);
					Add(l);
				}

				BaseEditor e = EditorFactory.Create(c);

				e.Location = new Point(px, py);
				e.InitSize();
				int h = e.Size.Height;
				py += h;
				Add(e);
			}
			// Adds a margin below the last editor before the panel is sized.
			py += 50;
            Size = new Size(GeneralTool.ConvertUsingDPIX(250), GeneralTool.ConvertUsingDPIX(py));

            SEPerf.End("SEPropertyControlLayout");
		}
		
        public void updateValues()
        {
			for (int i = 0; i < NumberControls; ++i)
            {
				SEControl c = GetControl(i);
                if (c is BaseEditor)
				{
					((BaseEditor)c).refreshValue();
				}
			}
		}
	}
}
