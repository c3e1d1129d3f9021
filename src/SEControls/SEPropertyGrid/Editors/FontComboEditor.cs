/*
 * Property-grid editor that offers a property's choices in a combo box. The constructor reads the
 * current string value through SEAttributeReflection and preselects the matching choice. A click
 * on the combo writes the selected item back to the same property. refreshValue re-reads the value
 * after outside changes.
 */
using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia.SEControls.SEPropertyGrid.Editors;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class FontComboEditor : BaseEditor
    {
        public const int ID = 26;
        private SELabel _name = new SELabel();
        private SEComboBox _value = new SEComboBox();

        public FontComboEditor(SEPropertyItem item)
            : base(item)
        {
            _name.Text = item.DisplayName + ":";
            String currentFont = (String)SEAttributeReflection.GetValue(item.Object, item.Name);
            foreach (SEPropertyItem.ChoiceItem ci in item.Choices)
            {
                _value.AddItem(ci.name);
                // Only an exact string match is preselected; if no choice matches, the combo
                // starts with no selection.
                if (ci.name == currentFont)
                    _value.SelectedItem = ci.name;
            }
            _value.Clicked += new EventHandler(_value_SelectedValueChanged);

            Add(_name);
            Add(_value);
        }

        public override void refreshValue()
        {
            String currentFont = (String)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            _value.SelectedItem = currentFont;
        }

        /// <summary>
        /// Puts the label in the first column (x1, w1) and the combo in the second (x2, w2), in a
        /// row sized with dy(35).
        /// </summary>
        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            Size = new Size(Size.Width, dy(35));
            _name.Location = new Point(x1, dy(5));
            _name.Size = new Size(w1, dy(25));
            _value.Location = new Point(x2, dy(2));
            _value.Size = new Size(w2, dy(25));
        }

        void _value_SelectedValueChanged(object sender, EventArgs e)
        {
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _value.SelectedItem);
        }

    }

}
