using System;

namespace GalleNia.SelraFen.ExportWizard
{
    /// <summary>
    /// The export wizard's choices. The pages read them when shown and write them when left;
    /// SEFile saves all of them but the FTP user and password in the document header, so they
    /// come back with the project.
    /// </summary>
    public static class PublicationSettings
    {
        /// <summary>
        /// 0 a local folder, 1 the hosting server, 2 the user's FTP server.
        /// </summary>
        public static int Destination { get; set; } = 0;

        /// <summary>
        /// The user's e-mail, which names the folder on the hosting server.
        /// </summary>
        public static string Email { get; set; } = string.Empty;

        public static bool Flash { get; set; } = true;

        public static bool Html5 { get; set; } = true;

        /// <summary>
        /// Quality of the rendered texts, 0 to 10 (best).
        /// </summary>
        public static int QualityText { get; set; } = 10;

        /// <summary>
        /// Quality of the pictures, 0 to 10 (best).
        /// </summary>
        public static int QualityPicture { get; set; } = 10;

        /// <summary>
        /// The banner's name: the exported files and their folder are named after it.
        /// </summary>
        public static string Name { get; set; } = string.Empty;

        /// <summary>
        /// The folder a local export goes to.
        /// </summary>
        public static string OutDir { get; set; } = string.Empty;

        public static string FTPHost { get; set; } = string.Empty;

        public static string FTPDir { get; set; } = string.Empty;

        /// <summary>
        /// The folder on the FTP server that the host's web address shows.
        /// </summary>
        public static string FTPDefaultHost { get; set; } = string.Empty;

        public static bool FTPAnon { get; set; } = false;

        /// <summary>
        /// Kept for the session only, never saved in a document.
        /// </summary>
        public static string FTPUser { get; set; } = string.Empty;

        public static string FTPPass { get; set; } = string.Empty;
    }
}
