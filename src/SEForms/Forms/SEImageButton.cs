using System;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A button drawn with images: OffImage normally, OnImage under the mouse and SelectedImage
    /// while Value is true. A click selects it, or unselects a selected one when CanUnSelect
    /// allows, then raises Clicked; setting Value in code raises nothing.
    /// </summary>
    public class SEImageButton : SEControl
    {
        private Image _onImage;
        private Image _offImage;
        private Image _selectedImage;
        private bool _value;
        private bool _hover;
        private bool _canUnSelect = true;

        public SEImageButton()
        {
            Label view = new Label();
            view.ImageAlign = ContentAlignment.MiddleCenter;
            view.MouseEnter += delegate { _hover = true; UpdateImage(); };
            view.MouseLeave += delegate { _hover = false; UpdateImage(); };
            view.Click += delegate(object s, EventArgs e)
            {
                if (!_value)
                    _value = true;
                else if (_canUnSelect)
                    _value = false;
                UpdateImage();
                RaiseClicked(e);
            };
            _innerControl = view;
        }

        public Image OnImage
        {
            set { _onImage = value; UpdateImage(); }
        }

        public Image OffImage
        {
            set { _offImage = value; UpdateImage(); }
        }

        public Image SelectedImage
        {
            set { _selectedImage = value; UpdateImage(); }
        }

        public bool Value
        {
            get { return _value; }
            set { _value = value; UpdateImage(); }
        }

        public bool CanUnSelect
        {
            set { _canUnSelect = value; }
        }

        private void UpdateImage()
        {
            ((Label)_innerControl).Image = _value ? _selectedImage : (_hover ? _onImage : _offImage);
        }
    }
}
