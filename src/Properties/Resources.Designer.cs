namespace GalleNia.Properties {
    internal partial class Resources {
        
        internal static string CloseLabel {
            get {
                return ResourceManager.GetString("CloseLabel", resourceCulture);
            }
        }
        
        internal static string CloudBackground {
            get {
                return ResourceManager.GetString("CloudBackground", resourceCulture);
            }
        }
        
        internal static string CloudColorGray {
            get {
                return ResourceManager.GetString("CloudColorGray", resourceCulture);
            }
        }
        
        internal static string CloudColorLabel {
            get {
                return ResourceManager.GetString("CloudColorLabel", resourceCulture);
            }
        }
        
        internal static string CloudColorWhite {
            get {
                return ResourceManager.GetString("CloudColorWhite", resourceCulture);
            }
        }
        
        internal static string CloudNumberHigh {
            get {
                return ResourceManager.GetString("CloudNumberHigh", resourceCulture);
            }
        }
        
        internal static string CloudNumberLabel {
            get {
                return ResourceManager.GetString("CloudNumberLabel", resourceCulture);
            }
        }
        
        internal static string CloudNumberLow {
            get {
                return ResourceManager.GetString("CloudNumberLow", resourceCulture);
            }
        }
        
        internal static string CloudNumberMedium {
            get {
                return ResourceManager.GetString("CloudNumberMedium", resourceCulture);
            }
        }
        
        internal static string ColorLabel {
            get {
                return ResourceManager.GetString("ColorLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap colors {
            get {
                object obj = ResourceManager.GetObject("colors", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ColorVariationLabel {
            get {
                return ResourceManager.GetString("ColorVariationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_button_off {
            get {
                object obj = ResourceManager.GetObject("command_icon_button_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_button_off_16 {
            get {
                object obj = ResourceManager.GetObject("command_icon_button_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_countdown2d_off {
            get {
                object obj = ResourceManager.GetObject("command_icon_countdown2d_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_countdown2d_off_16 {
            get {
                object obj = ResourceManager.GetObject("command_icon_countdown2d_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_countdown2d_on {
            get {
                object obj = ResourceManager.GetObject("command_icon_countdown2d_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_countdown3d_off {
            get {
                object obj = ResourceManager.GetObject("command_icon_countdown3d_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_countdown3d_off_16 {
            get {
                object obj = ResourceManager.GetObject("command_icon_countdown3d_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_countdown3d_on {
            get {
                object obj = ResourceManager.GetObject("command_icon_countdown3d_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_cube_off {
            get {
                object obj = ResourceManager.GetObject("command_icon_cube_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_cube_off_16 {
            get {
                object obj = ResourceManager.GetObject("command_icon_cube_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_cube_on {
            get {
                object obj = ResourceManager.GetObject("command_icon_cube_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_font2d_off {
            get {
                object obj = ResourceManager.GetObject("command_icon_font2d_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_font2d_off_16 {
            get {
                object obj = ResourceManager.GetObject("command_icon_font2d_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_font2d_on {
            get {
                object obj = ResourceManager.GetObject("command_icon_font2d_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_font2d_on_mac {
            get {
                object obj = ResourceManager.GetObject("command_icon_font2d_on_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_font3d_off {
            get {
                object obj = ResourceManager.GetObject("command_icon_font3d_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_font3d_off_16 {
            get {
                object obj = ResourceManager.GetObject("command_icon_font3d_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_font3d_on {
            get {
                object obj = ResourceManager.GetObject("command_icon_font3d_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_image_off {
            get {
                object obj = ResourceManager.GetObject("command_icon_image_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_image_off_16 {
            get {
                object obj = ResourceManager.GetObject("command_icon_image_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_image_on {
            get {
                object obj = ResourceManager.GetObject("command_icon_image_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_image_on_mac {
            get {
                object obj = ResourceManager.GetObject("command_icon_image_on_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_movie_off {
            get {
                object obj = ResourceManager.GetObject("command_icon_movie_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_movie_off_16 {
            get {
                object obj = ResourceManager.GetObject("command_icon_movie_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_movie_on {
            get {
                object obj = ResourceManager.GetObject("command_icon_movie_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ContextMenuCustomize {
            get {
                return ResourceManager.GetString("ContextMenuCustomize", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation {
            get {
                return ResourceManager.GetString("ContextMenuRotation", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation1 {
            get {
                return ResourceManager.GetString("ContextMenuRotation1", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation2 {
            get {
                return ResourceManager.GetString("ContextMenuRotation2", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation3 {
            get {
                return ResourceManager.GetString("ContextMenuRotation3", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation4 {
            get {
                return ResourceManager.GetString("ContextMenuRotation4", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation5 {
            get {
                return ResourceManager.GetString("ContextMenuRotation5", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation6 {
            get {
                return ResourceManager.GetString("ContextMenuRotation6", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation7 {
            get {
                return ResourceManager.GetString("ContextMenuRotation7", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation8 {
            get {
                return ResourceManager.GetString("ContextMenuRotation8", resourceCulture);
            }
        }
        
        internal static string ContextMenuScale {
            get {
                return ResourceManager.GetString("ContextMenuScale", resourceCulture);
            }
        }
        
        internal static string ContextMenuScale0 {
            get {
                return ResourceManager.GetString("ContextMenuScale0", resourceCulture);
            }
        }
        
        internal static string ContextMenuScale1 {
            get {
                return ResourceManager.GetString("ContextMenuScale1", resourceCulture);
            }
        }
        
        internal static string ContextMenuScale2 {
            get {
                return ResourceManager.GetString("ContextMenuScale2", resourceCulture);
            }
        }
        
        internal static string ContextMenuScale3 {
            get {
                return ResourceManager.GetString("ContextMenuScale3", resourceCulture);
            }
        }
        
        internal static string ContextMenuScale4 {
            get {
                return ResourceManager.GetString("ContextMenuScale4", resourceCulture);
            }
        }
        
        internal static string ContextMenuToBack {
            get {
                return ResourceManager.GetString("ContextMenuToBack", resourceCulture);
            }
        }
        
        internal static string ContextMenuToFront {
            get {
                return ResourceManager.GetString("ContextMenuToFront", resourceCulture);
            }
        }
        
        internal static string ConversionErrorConversion1 {
            get {
                return ResourceManager.GetString("ConversionErrorConversion1", resourceCulture);
            }
        }
        
        internal static string ConversionErrorConversion2 {
            get {
                return ResourceManager.GetString("ConversionErrorConversion2", resourceCulture);
            }
        }
        
        internal static string ConversionErrorConversion3 {
            get {
                return ResourceManager.GetString("ConversionErrorConversion3", resourceCulture);
            }
        }
        
        internal static string ConversionErrorTitle {
            get {
                return ResourceManager.GetString("ConversionErrorTitle", resourceCulture);
            }
        }
        
        internal static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        internal static string CornerLabel {
            get {
                return ResourceManager.GetString("CornerLabel", resourceCulture);
            }
        }
        
        internal static string CorrectSerial_1 {
            get {
                return ResourceManager.GetString("CorrectSerial_1", resourceCulture);
            }
        }
        
        internal static string CorrectSerial_2 {
            get {
                return ResourceManager.GetString("CorrectSerial_2", resourceCulture);
            }
        }
        
        internal static string CorrectSerial_2_Banner {
            get {
                return ResourceManager.GetString("CorrectSerial_2_Banner", resourceCulture);
            }
        }
        
        internal static string CorrectSerialPro_1 {
            get {
                return ResourceManager.GetString("CorrectSerialPro_1", resourceCulture);
            }
        }
        
        internal static string CorrectSerialPro_2 {
            get {
                return ResourceManager.GetString("CorrectSerialPro_2", resourceCulture);
            }
        }
        
        internal static string CorruptedSefFile {
            get {
                return ResourceManager.GetString("CorruptedSefFile", resourceCulture);
            }
        }
        
        internal static string CorruptedSefFileBackupButton {
            get {
                return ResourceManager.GetString("CorruptedSefFileBackupButton", resourceCulture);
            }
        }
        
        internal static string CorruptedSefFileBackupText {
            get {
                return ResourceManager.GetString("CorruptedSefFileBackupText", resourceCulture);
            }
        }
        
        internal static string CorruptedSefFileBackupTextLast {
            get {
                return ResourceManager.GetString("CorruptedSefFileBackupTextLast", resourceCulture);
            }
        }
        
        internal static string CorruptedSefFileBackupTitle {
            get {
                return ResourceManager.GetString("CorruptedSefFileBackupTitle", resourceCulture);
            }
        }
        
        internal static string CorruptedSefFileTitle {
            get {
                return ResourceManager.GetString("CorruptedSefFileTitle", resourceCulture);
            }
        }
        
        internal static string Countdown_AppTitle {
            get {
                return ResourceManager.GetString("Countdown_AppTitle", resourceCulture);
            }
        }
        
        internal static string Countdown_audioFilename {
            get {
                return ResourceManager.GetString("Countdown_audioFilename", resourceCulture);
            }
        }
        
        internal static string Countdown_BuyReminderTitle {
            get {
                return ResourceManager.GetString("Countdown_BuyReminderTitle", resourceCulture);
            }
        }
        
        internal static string Countdown_ExitConfirmation {
            get {
                return ResourceManager.GetString("Countdown_ExitConfirmation", resourceCulture);
            }
        }
        
        internal static string Countdown_ExportCountdown {
            get {
                return ResourceManager.GetString("Countdown_ExportCountdown", resourceCulture);
            }
        }
        
        internal static string Countdown_FilterDocuments {
            get {
                return ResourceManager.GetString("Countdown_FilterDocuments", resourceCulture);
            }
        }
        
        internal static string Countdown_GeneralProperties {
            get {
                return ResourceManager.GetString("Countdown_GeneralProperties", resourceCulture);
            }
        }
        
        internal static string Countdown_LeadingZero {
            get {
                return ResourceManager.GetString("Countdown_LeadingZero", resourceCulture);
            }
        }
        
        internal static string Countdown_LoopMusic {
            get {
                return ResourceManager.GetString("Countdown_LoopMusic", resourceCulture);
            }
        }
        
        internal static string Countdown_MenuWebItemFull {
            get {
                return ResourceManager.GetString("Countdown_MenuWebItemFull", resourceCulture);
            }
        }
        
        internal static string Countdown_music {
            get {
                return ResourceManager.GetString("Countdown_music", resourceCulture);
            }
        }
        
        internal static string Countdown_NewDocument {
            get {
                return ResourceManager.GetString("Countdown_NewDocument", resourceCulture);
            }
        }
        
        internal static string Countdown_nomusic {
            get {
                return ResourceManager.GetString("Countdown_nomusic", resourceCulture);
            }
        }
        
        internal static string Countdown_NotAECDFile {
            get {
                return ResourceManager.GetString("Countdown_NotAECDFile", resourceCulture);
            }
        }
        
        internal static string Countdown_OpenDemoVersionNoMoreThan3Slides_1 {
            get {
                return ResourceManager.GetString("Countdown_OpenDemoVersionNoMoreThan3Slides_1", resourceCulture);
            }
        }
        
        internal static string Countdown_OpenDemoVersionNoMoreThan3Slides_2 {
            get {
                return ResourceManager.GetString("Countdown_OpenDemoVersionNoMoreThan3Slides_2", resourceCulture);
            }
        }
        
        internal static string Countdown_Seconds {
            get {
                return ResourceManager.GetString("Countdown_Seconds", resourceCulture);
            }
        }
        
        internal static string Countdown_slogan {
            get {
                return ResourceManager.GetString("Countdown_slogan", resourceCulture);
            }
        }
        
        internal static string Countdown_ToolbarNewText {
            get {
                return ResourceManager.GetString("Countdown_ToolbarNewText", resourceCulture);
            }
        }
        
        internal static string Countdown_ToolbarOpenText {
            get {
                return ResourceManager.GetString("Countdown_ToolbarOpenText", resourceCulture);
            }
        }
        
        internal static string Countdown_ToolbarPlayText {
            get {
                return ResourceManager.GetString("Countdown_ToolbarPlayText", resourceCulture);
            }
        }
        
        internal static string Countdown_ToolbarSaveText {
            get {
                return ResourceManager.GetString("Countdown_ToolbarSaveText", resourceCulture);
            }
        }
        
        internal static string Countdown_TotalVideoLength {
            get {
                return ResourceManager.GetString("Countdown_TotalVideoLength", resourceCulture);
            }
        }
        
        internal static string Countdown_trial_buy {
            get {
                return ResourceManager.GetString("Countdown_trial_buy", resourceCulture);
            }
        }
        
        internal static string Countdown_trial_continue {
            get {
                return ResourceManager.GetString("Countdown_trial_continue", resourceCulture);
            }
        }
        
        internal static string Countdown_trial_key {
            get {
                return ResourceManager.GetString("Countdown_trial_key", resourceCulture);
            }
        }
        
        internal static string Countdown_trial_text {
            get {
                return ResourceManager.GetString("Countdown_trial_text", resourceCulture);
            }
        }
        
        internal static string Countdown_trial_title {
            get {
                return ResourceManager.GetString("Countdown_trial_title", resourceCulture);
            }
        }
        
        internal static string Countdown_trial_title2 {
            get {
                return ResourceManager.GetString("Countdown_trial_title2", resourceCulture);
            }
        }
        
        internal static string Countdown_trial_title2b {
            get {
                return ResourceManager.GetString("Countdown_trial_title2b", resourceCulture);
            }
        }
        
        internal static string CreatingSlides {
            get {
                return ResourceManager.GetString("CreatingSlides", resourceCulture);
            }
        }
        
        internal static string Cube {
            get {
                return ResourceManager.GetString("Cube", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cube_icon {
            get {
                object obj = ResourceManager.GetObject("cube_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cube_preview {
            get {
                object obj = ResourceManager.GetObject("cube_preview", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string CubeAnimEffectSettingsFace {
            get {
                return ResourceManager.GetString("CubeAnimEffectSettingsFace", resourceCulture);
            }
        }
        
        internal static string CubeAnimEffectSettingsTitle {
            get {
                return ResourceManager.GetString("CubeAnimEffectSettingsTitle", resourceCulture);
            }
        }
        
        internal static string CubeColor {
            get {
                return ResourceManager.GetString("CubeColor", resourceCulture);
            }
        }
        
        internal static string CubeTransparency {
            get {
                return ResourceManager.GetString("CubeTransparency", resourceCulture);
            }
        }
        
        internal static string CurrentSlide {
            get {
                return ResourceManager.GetString("CurrentSlide", resourceCulture);
            }
        }
        
        internal static string CustomColor {
            get {
                return ResourceManager.GetString("CustomColor", resourceCulture);
            }
        }
        
        internal static string Customize {
            get {
                return ResourceManager.GetString("Customize", resourceCulture);
            }
        }
        
        internal static string Cut {
            get {
                return ResourceManager.GetString("Cut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap decrypted {
            get {
                object obj = ResourceManager.GetObject("decrypted", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap decrypted_small {
            get {
                object obj = ResourceManager.GetObject("decrypted_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_image {
            get {
                object obj = ResourceManager.GetObject("default_image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_movie {
            get {
                object obj = ResourceManager.GetObject("default_movie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Delay {
            get {
                return ResourceManager.GetString("Delay", resourceCulture);
            }
        }
        
        internal static string DelayPropertiesClick {
            get {
                return ResourceManager.GetString("DelayPropertiesClick", resourceCulture);
            }
        }
        
        internal static string DelayPropertiesOrder {
            get {
                return ResourceManager.GetString("DelayPropertiesOrder", resourceCulture);
            }
        }
        
        internal static string DelayPropertiesTime {
            get {
                return ResourceManager.GetString("DelayPropertiesTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap deletelayer {
            get {
                object obj = ResourceManager.GetObject("deletelayer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string deleteObjectButtonLabel {
            get {
                return ResourceManager.GetString("deleteObjectButtonLabel", resourceCulture);
            }
        }
        
        internal static string DeleteTemplate {
            get {
                return ResourceManager.GetString("DeleteTemplate", resourceCulture);
            }
        }
        
        internal static string DemoVersionNoMoreThan3Slides_1 {
            get {
                return ResourceManager.GetString("DemoVersionNoMoreThan3Slides_1", resourceCulture);
            }
        }
        
        internal static string DemoVersionNoMoreThan3Slides_2 {
            get {
                return ResourceManager.GetString("DemoVersionNoMoreThan3Slides_2", resourceCulture);
            }
        }
        
        internal static string Diamond {
            get {
                return ResourceManager.GetString("Diamond", resourceCulture);
            }
        }
        
        internal static string DirectionLabel {
            get {
                return ResourceManager.GetString("DirectionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap documentinfo {
            get {
                object obj = ResourceManager.GetObject("documentinfo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DotRing {
            get {
                return ResourceManager.GetString("DotRing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap down_slide {
            get {
                object obj = ResourceManager.GetObject("down_slide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap downarrow {
            get {
                object obj = ResourceManager.GetObject("downarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DownloadMoreBackground {
            get {
                return ResourceManager.GetString("DownloadMoreBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dragdrop {
            get {
                object obj = ResourceManager.GetObject("dragdrop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }
        
        internal static string DurationLabel {
            get {
                return ResourceManager.GetString("DurationLabel", resourceCulture);
            }
        }
        
        internal static string EaseBounce {
            get {
                return ResourceManager.GetString("EaseBounce", resourceCulture);
            }
        }
        
        internal static string EaseEasingOut {
            get {
                return ResourceManager.GetString("EaseEasingOut", resourceCulture);
            }
        }
        
        internal static string EaseElastic {
            get {
                return ResourceManager.GetString("EaseElastic", resourceCulture);
            }
        }
        
        internal static string EaseMode0 {
            get {
                return ResourceManager.GetString("EaseMode0", resourceCulture);
            }
        }
        
        internal static string EaseMode1 {
            get {
                return ResourceManager.GetString("EaseMode1", resourceCulture);
            }
        }
        
        internal static string EaseMode2 {
            get {
                return ResourceManager.GetString("EaseMode2", resourceCulture);
            }
        }
        
        internal static string EaseModeLabel {
            get {
                return ResourceManager.GetString("EaseModeLabel", resourceCulture);
            }
        }
        
        internal static string EaseOvershooting {
            get {
                return ResourceManager.GetString("EaseOvershooting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EC_help {
            get {
                object obj = ResourceManager.GetObject("EC_help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EC_key {
            get {
                object obj = ResourceManager.GetObject("EC_key", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EC_New {
            get {
                object obj = ResourceManager.GetObject("EC_New", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EC_open {
            get {
                object obj = ResourceManager.GetObject("EC_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EC_Play {
            get {
                object obj = ResourceManager.GetObject("EC_Play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ec_pro_logo {
            get {
                object obj = ResourceManager.GetObject("ec_pro_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EC_Save {
            get {
                object obj = ResourceManager.GetObject("EC_Save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EC_Sound {
            get {
                object obj = ResourceManager.GetObject("EC_Sound", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ecd_ECD_Logo_Final_Black {
            get {
                object obj = ResourceManager.GetObject("ecd_ECD_Logo_Final_Black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ecd_icon128 {
            get {
                object obj = ResourceManager.GetObject("ecd_icon128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ecd_icon32 {
            get {
                object obj = ResourceManager.GetObject("ecd_icon32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ecd_icon64 {
            get {
                object obj = ResourceManager.GetObject("ecd_icon64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ecd_Logo_final_White {
            get {
                object obj = ResourceManager.GetObject("ecd_Logo_final_White", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ecd_splash {
            get {
                object obj = ResourceManager.GetObject("ecd_splash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ecd_vertical {
            get {
                object obj = ResourceManager.GetObject("ecd_vertical", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap editcopy {
            get {
                object obj = ResourceManager.GetObject("editcopy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap editcut {
            get {
                object obj = ResourceManager.GetObject("editcut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap editdelete {
            get {
                object obj = ResourceManager.GetObject("editdelete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string EditEffect {
            get {
                return ResourceManager.GetString("EditEffect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap editpaste {
            get {
                object obj = ResourceManager.GetObject("editpaste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap effect_fromleft {
            get {
                object obj = ResourceManager.GetObject("effect_fromleft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string EffectSpeedLabel {
            get {
                return ResourceManager.GetString("EffectSpeedLabel", resourceCulture);
            }
        }
        
        internal static string EffectsSection {
            get {
                return ResourceManager.GetString("EffectsSection", resourceCulture);
            }
        }
        
        internal static string EmissionShape {
            get {
                return ResourceManager.GetString("EmissionShape", resourceCulture);
            }
        }
        
        internal static string EmissionShape0 {
            get {
                return ResourceManager.GetString("EmissionShape0", resourceCulture);
            }
        }
        
        internal static string EmissionShape1 {
            get {
                return ResourceManager.GetString("EmissionShape1", resourceCulture);
            }
        }
        
        internal static string EmissionShape2 {
            get {
                return ResourceManager.GetString("EmissionShape2", resourceCulture);
            }
        }
        
        internal static string EmissionShape3 {
            get {
                return ResourceManager.GetString("EmissionShape3", resourceCulture);
            }
        }
        
        internal static string EmitterMoveAmplitudeX {
            get {
                return ResourceManager.GetString("EmitterMoveAmplitudeX", resourceCulture);
            }
        }
        
        internal static string EmitterMoveAmplitudeY {
            get {
                return ResourceManager.GetString("EmitterMoveAmplitudeY", resourceCulture);
            }
        }
        
        internal static string EmitterMoveGroupBox {
            get {
                return ResourceManager.GetString("EmitterMoveGroupBox", resourceCulture);
            }
        }
        
        internal static string EmitterMoveSpeedX {
            get {
                return ResourceManager.GetString("EmitterMoveSpeedX", resourceCulture);
            }
        }
        
        internal static string EmitterMoveSpeedY {
            get {
                return ResourceManager.GetString("EmitterMoveSpeedY", resourceCulture);
            }
        }
        
        internal static string EmitterRate {
            get {
                return ResourceManager.GetString("EmitterRate", resourceCulture);
            }
        }
        
        internal static string EmitterRateUnit {
            get {
                return ResourceManager.GetString("EmitterRateUnit", resourceCulture);
            }
        }
        
        internal static string EmitterXAngle {
            get {
                return ResourceManager.GetString("EmitterXAngle", resourceCulture);
            }
        }
        
        internal static string EmitterXPos {
            get {
                return ResourceManager.GetString("EmitterXPos", resourceCulture);
            }
        }
        
        internal static string EmitterYAngle {
            get {
                return ResourceManager.GetString("EmitterYAngle", resourceCulture);
            }
        }
        
        internal static string EmitterYPos {
            get {
                return ResourceManager.GetString("EmitterYPos", resourceCulture);
            }
        }
        
        internal static string EmitterZAngle {
            get {
                return ResourceManager.GetString("EmitterZAngle", resourceCulture);
            }
        }
        
        internal static string EnableEmitter {
            get {
                return ResourceManager.GetString("EnableEmitter", resourceCulture);
            }
        }
        
        internal static string enableMusic {
            get {
                return ResourceManager.GetString("enableMusic", resourceCulture);
            }
        }
        
        internal static string EndEffect {
            get {
                return ResourceManager.GetString("EndEffect", resourceCulture);
            }
        }
        
        internal static string EndFX30 {
            get {
                return ResourceManager.GetString("EndFX30", resourceCulture);
            }
        }
        
        internal static string EndFX31 {
            get {
                return ResourceManager.GetString("EndFX31", resourceCulture);
            }
        }
        
        internal static string EndFX33 {
            get {
                return ResourceManager.GetString("EndFX33", resourceCulture);
            }
        }
        
        internal static string EnterTextTitle {
            get {
                return ResourceManager.GetString("EnterTextTitle", resourceCulture);
            }
        }
        
        internal static string EquaColorLabel {
            get {
                return ResourceManager.GetString("EquaColorLabel", resourceCulture);
            }
        }
        
        internal static string EquaViewFaceItem {
            get {
                return ResourceManager.GetString("EquaViewFaceItem", resourceCulture);
            }
        }
        
        internal static string EquaViewLabel {
            get {
                return ResourceManager.GetString("EquaViewLabel", resourceCulture);
            }
        }
        
        internal static string EquaViewMovingItem {
            get {
                return ResourceManager.GetString("EquaViewMovingItem", resourceCulture);
            }
        }
    }
}
