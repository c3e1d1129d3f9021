using System;
using SEForms.Forms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  /// <summary>
  /// Picture file of a cube face (a GeneralTool.TImageInfo property): the file name and a button
  /// that picks another picture. The picture is resized into the working folder as the cube's
  /// property-grid editor did, and the new TImageInfo is written to the object.
  /// </summary>
  class ImageEditor : BaseEditor
  {
    public const int ID = (int)SEPropertyType.IMAGE;

    private SELabel _name = new SELabel();
    private SELabel _file = new SELabel();
    private SEButton _browse = new SEButton();

    public ImageEditor(SEPropertyItem item) : base(item)
    {
      _name.Text = item.DisplayName + ":";
      _browse.Text = "...";
      showValue();
      _browse.Clicked += new EventHandler(_browse_Clicked);

      Add(_name);
      Add(_file);
      Add(_browse);
    }

    public override void refreshValue()
    {
      showValue();
    }

    private void showValue()
    {
      GeneralTool.TImageInfo info = (GeneralTool.TImageInfo)SEAttributeReflection.GetValue(_item.Object, _item.Name);
      _file.Text = GeneralTool.GetFilenameNoTimestamp(GeneralTool.GetFilename(info.filename));
    }

    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {
      Size = new System.Drawing.Size(Size.Width, dy(25));
      _name.Location = new System.Drawing.Point(x1, 8);
      _name.Size = new System.Drawing.Size(w1, dy(15));
      _file.Location = new System.Drawing.Point(x2, 8);
      _file.Size = new System.Drawing.Size(w2 - dx(35), dy(15));
      _browse.Location = new System.Drawing.Point(x2 + w2 - dx(30), 3);
      _browse.Size = new System.Drawing.Size(dx(30), dy(20));
    }

    /// <summary>
    /// Cancel leaves the property as it is.
    /// </summary>
    void _browse_Clicked(object sender, EventArgs e)
    {
      SEOpenDialog dlg = new SEOpenDialog();
      dlg.SetFilter(Properties.Resources.FilterImages);
      if (dlg.Show())
      {
        GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(dlg.Filename, GeneralTool.GetFilename(dlg.Filename), false);
        SEAttributeReflection.SetValue(_item.Object, _item.Name, info);
        showValue();
      }
    }
  }
}
