/*
 * Asks the user for a banner size and keeps it in BannerSize, which starts at 468 by 60. The first
 * tab lists ten standard sizes, each with an icon cut from one image strip. The second tab takes a
 * custom width and height between 1 and 5000. The add button and a double-click on the list both
 * run _addButton_Click. That handler reads the selected tab, stores the size and closes the form,
 * and the caller reads BannerSize afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

using GalleNia.Properties;
using GalleNia.tabs.common;

using SEForms.Forms;
using System;

namespace GalleNia.SelraFen {
    internal class BannerSizeDlg : SEForm {

        private SEButton _addButton;
        private SEListView _listBanner;
        private SETabControl _tabCtrl = new SETabControl(false);
        private SELabel _customWLabel = new SELabel();
        private SELabel _customHLabel = new SELabel();
        private SENumericUpDown _customWTextBox = new SENumericUpDown();
        private SENumericUpDown _customHTextBox = new SENumericUpDown();
        /// <summary>
        /// Current result. The custom spinners are seeded from it, and it keeps its default if the
        /// form closes without the add handler running.
        /// </summary>
        private Size _size = new Size(468, 60);




        public BannerSizeDlg()
            : base(690, 380, false, false, MainForm.Instance()) {
                _listBanner = new SEListView(false);
                _addButton = new SEButton();
                _customHLabel.Text = Resources.BannerSelectSizeCustomHeightLabel;
                _customWLabel.Text = Resources.BannerSelectSizeCustomWidthLabel;


                _customWLabel.Location = new Point(20, 40);
                _customHLabel.Location = new Point(20, 70);
                _customWTextBox.Location = new Point(200, 40);
                _customHTextBox.Location = new Point(200, 70);
                _customWLabel.Size = new Size(170, 18);
                _customHLabel.Size = new Size(170, 18);

                _customHTextBox.Size = new Size(170, 22);
                _customWTextBox.Size = new Size(170, 22);
                // Limits width and height to 1 through 5000, so a custom size never has a zero or
                // negative dimension.
                _customWTextBox.Min = 1;
                _customWTextBox.Max = 5000;
                _customHTextBox.Min = 1;
                _customHTextBox.Max = 5000;
                // Seeded after Min and Max are set, so 468 and 60 fall inside the range.
                _customWTextBox.Value = _size.Width;
                _customHTextBox.Value = _size.Height;
                SEPanel _banner = new SEPanel();
                SEPanel _custom = new SEPanel();
                _tabCtrl.AddTab(Resources.BannerSizeTabAdword, _banner);
                _tabCtrl.AddTab(Resources.BannerSizeTabCustom, _custom);
                _tabCtrl.Location = new Point(5, 5);
                _tabCtrl.Size = new Size(670, 280);
                Controls.Add(_tabCtrl);

                _listBanner.Location = new Point(12, 12);
                _listBanner.Size = new Size(646, 240);
                // Double-clicking a list entry has the same effect as pressing the add button.
                _listBanner.DoubleClick += new EventHandler(_addButton_Click);


                _addButton.Location = new Point(505, 350);
                _addButton.Size = new Size(175, 23);
                _addButton.Clicked += new EventHandler(_addButton_Click);




                _banner.Add(_listBanner);
               

                _custom.Add(_customHLabel);
                _custom.Add(_customWLabel);
                _custom.Add(_customWTextBox);
                _custom.Add(_customHTextBox);
                Controls.Add(_addButton);

                setText();
                // Selects the first entry after setText has filled the list, so the dialog opens
                // on the 468 by 60 banner that matches _size.
                _listBanner.Selected = 0;

        }
        public Size BannerSize {
            get { return _size; }
        }

        private void setText() {
            Text = Properties.Resources.BannerChooseSize;
            _addButton.Text = Properties.Resources.BannerNewBanner;

            // AddStrip cuts the strip into frames of ImageSize width. Indices 0 to 9 below must
            // exist, so the strip needs at least ten 64-pixel frames in item order.
            ImageList imageList = new ImageList();
            imageList.ImageSize = new Size(64, 64);
            
            imageList.Images.AddStrip(Properties.Resources.banner_size);
            // Item keys 0 to 9 are the numbers that the switch in _addButton_Click maps to pixel
            // sizes. A new entry therefore needs a matching case there.
            _listBanner.Add(0, Properties.Resources.BannerSizeBanner, imageList.Images[0]);
            _listBanner.Add(1, Properties.Resources.BannerSizeLeaderboard, imageList.Images[1]);
            _listBanner.Add(2, Properties.Resources.BannerSizeSquare, imageList.Images[2]);
            _listBanner.Add(3, Properties.Resources.BannerSizeSmallSquare, imageList.Images[3]);
            _listBanner.Add(4, Properties.Resources.BannerSizeLargeRectangle, imageList.Images[4]);
            _listBanner.Add(5, Properties.Resources.BannerSizeInlineRectangle, imageList.Images[5]);
            _listBanner.Add(6, Properties.Resources.BannerSizeSkyscraper, imageList.Images[6]);
            _listBanner.Add(7, Properties.Resources.BannerSizeWideSkyscraper, imageList.Images[7]);
            _listBanner.Add(8, Properties.Resources.BannerSizeMobileLeaderboard, imageList.Images[8]);
            _listBanner.Add(9, Properties.Resources.BannerSizeHalfPage, imageList.Images[9]);

           

        }
        /// <summary>
        /// On the custom tab (index 1), the spinner values are cast to int and stored. On the list
        /// tab, having no selection shows a message and leaves the dialog open.
        /// </summary>
        private void _addButton_Click(object sender, EventArgs e) {
            if (_tabCtrl.SelectedIndex == 1) {
                _size.Width = (int)_customWTextBox.Value;
                _size.Height = (int)_customHTextBox.Value;
            } else {
                if (_listBanner.Selected == -1) {
                    MainForm.DisplayMessage(Resources.BannerSelectSize);
                    return;
                }

                // Example: entry 1 stores 728 by 90 and entry 6 stores 120 by 600. A selection
                // with no case leaves _size unchanged, but the dialog still closes.
                switch (_listBanner.Selected) {
                    case 0:
                        _size.Width = 468;
                        _size.Height = 60;
                        break;

                    case 1:
                        _size.Width = 728;
                        _size.Height = 90;
                        break;
                    case 2:
                        _size.Width = 250;
                        _size.Height = 250;
                        break;
                    case 3:
                        _size.Width = 200;
                        _size.Height = 200;
                        break;
                    case 4:
                        _size.Width = 336;
                        _size.Height = 280;
                        break;
                    case 5:
                        _size.Width = 300;
                        _size.Height = 250;
                        break;
                    case 6:
                        _size.Width = 120;
                        _size.Height = 600;
                        break;
                    case 7:
                        _size.Width = 160;
                        _size.Height = 600;
                        break;
                    case 8:
                        _size.Width = 300;
                        _size.Height = 50;
                        break;
                    case 9:
                        _size.Width = 300;
                        _size.Height = 600;
                        break;

                }
            }
            // Closing only after _size has been written is what lets BannerSize return the chosen
            // value to the caller.
            Close();
        }
    }
}
