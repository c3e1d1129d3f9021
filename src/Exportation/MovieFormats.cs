/*
 * Catalogue of movie container formats held as a lazily filled static list of name, description
 * and extension. The list order is significant, because MoviePresets turns format names into
 * positions in this list and positions back into names.
 */
using System.Collections.Generic;


namespace GalleNia.Exportation
{
    class MovieFormats
    {
        private string _name;
        private string _description;
        private string _extension;

        public MovieFormats(string name, string desc, string ext)
        {
            _name = name;
            _description = desc;
            _extension = ext;
        }

        public string Name
        {
            get { return _name; }
        }

        public string Description
        {
            get { return _description; }
        }

        public string Extension
        {
            get { return _extension; }
        }

        /// <summary>
        /// Shared by every caller. GetFormats hands out this same list, not a copy.
        /// </summary>
        private static List<MovieFormats> _formats = new List<MovieFormats>();

        public static List<MovieFormats> GetFormats()
        {
            // Filled only while empty, so repeated calls keep five entries. The list name is what
            // presets match on, and it can differ from the extension, as with asf and wmv.
            if (_formats.Count == 0)
            {
                _formats.Add(new MovieFormats("avi", "AVI format", "avi"));
                _formats.Add(new MovieFormats("asf", "WMV format", "wmv"));
                _formats.Add(new MovieFormats("flv", "FLV format", "flv"));
                _formats.Add(new MovieFormats("mov", "MOV format", "mov"));
                _formats.Add(new MovieFormats("mp4", "MP4 format", "mp4"));
            }
            return _formats;
        }
    }
}
