/*
 * Builds the pick list for a 2D font property from the PNG files in the folder given by
 * MainForm.Instance().Font2DPath, one entry per file with the extension removed. The folder is
 * read once, in the constructor, so files added later appear only in converters created
 * afterwards.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GalleNia.Tools;
using System.Windows.Forms;
using System.IO;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    public class Fonts2DConverter : TypeConverter
    {
        private List<string> _fonts = new List<string>();

        public Fonts2DConverter()
        {
            FileInfo[] flist = GetDirFiles(MainForm.Instance().Font2DPath, "*.png");

            foreach (FileInfo file in flist)
                _fonts.Add(file.Name.Substring(0, file.Name.Length - 4));
        }

        protected FileInfo[] GetDirFiles(string path, string pattern)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(path);
            // DirectoryInfo.GetFiles throws DirectoryNotFoundException when the folder does not
            // exist, which makes the constructor fail.
            FileInfo[] files = dirInfo.GetFiles(pattern);
            return files;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            string[] pool = new string[_fonts.Count];
            for (int i = 0; i < _fonts.Count; i++)
            {
                pool[i] = _fonts[i];
            }
            return new TypeConverter.StandardValuesCollection(pool);
        }

    }


}
