/*
 * Property-grid editor for a bold/italic text attribute, shown as two square toggle buttons beside
 * a caption label. The constructor and refreshValue read the attribute by reflection into _value
 * and set each button's pushed state from it. Any button click copies both buttons' states back
 * into _value and writes it to the object by reflection.
 */
using System;
using System.Drawing;
using GalleNia.SEControls.SEPropertyGrid;
using SEForms.Forms;
using GalleNia.DataHandling.Objects;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class BoldItalicEditor : BaseEditor
    {
        SEText2DObject.TBoldItalic _value;
        SEPushButton _bold = new SEPushButton();
        SEPushButton _italic = new SEPushButton();
        SELabel _name = new SELabel();
        public const int ID = 25;
        /// <summary>
        /// The cast throws if the property named by item does not hold a TBoldItalic value.
        /// </summary>
        public BoldItalicEditor(SEPropertyItem item)
            : base(item)
        {
            _name.Text = item.DisplayName + ":";
            _value = (SEText2DObject.TBoldItalic)SEAttributeReflection.GetValue(item.Object, item.Name);

            _bold.Pushed = _value._bold;
            _italic.Pushed = _value._italic;
            _bold.SquareButton = true;
            _italic.SquareButton = true;
			_bold.Image = GalleNia.Properties.Resources.bold1;
			_italic.Image = GalleNia.Properties.Resources.italic1;
            _bold.Clicked += new EventHandler(_bold_Click);
            _italic.Clicked += new EventHandler(_italic_Click);

            Add(_bold);
            Add(_italic);
            Add(_name);
        }
        /// <summary>
        /// Pulls the object's current value into the buttons without writing anything back to the
        /// object.
        /// </summary>
        public override void refreshValue()
        {
            _value = (SEText2DObject.TBoldItalic)SEAttributeReflection.GetValue(_item.Object, _item.Name);

            _bold.Pushed = _value._bold;
            _italic.Pushed = _value._italic;
        }
        /// <summary>
        /// x1 and w1 place the caption and x2 the buttons; the italic button sits 30 + 5 units
        /// right of bold, which is one button width plus a 5-unit gap.
        /// </summary>
        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            Size = new Size(Size.Width, dy(30));

            _bold.Size = new Size(dx(30), dy(ID));
            _italic.Size = new Size(dx(30), dy(ID));
            _bold.Location = new Point(x2, dy(2));
            _italic.Location = new Point(x2 + dx(30 + 5), dy(2));
            _name.Location = new Point(x1, dy(0));
            _name.Size = new Size(w1, dy(15));

        }

        private void _value_SelectedValueChanged(object sender, EventArgs e)
        {
            _value._bold = _bold.Pushed;
            _value._italic = _italic.Pushed;
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _value);
        }

        /// <summary>
        /// Both states are copied, not only bold, so the stored value always matches both buttons
        /// as they stand after the click.
        /// </summary>
        private void _bold_Click(object sender, EventArgs e)
        {
            _value._bold = _bold.Pushed;
            _value._italic = _italic.Pushed;
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _value);
        }

        /// <summary>
        /// Same write-back as the bold handler, so either click stores both flags.
        /// </summary>
        private void _italic_Click(object sender, EventArgs e)
        {
            _value._bold = _bold.Pushed;
            _value._italic = _italic.Pushed;
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _value);
        }
    }
}
