namespace GalleNia.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GalleNia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _3dcountdown_preview {
            get {
                object obj = ResourceManager.GetObject("_3dcountdown_preview", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _3dcountdown_preview2 {
            get {
                object obj = ResourceManager.GetObject("_3dcountdown_preview2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _3dtext_preview {
            get {
                object obj = ResourceManager.GetObject("_3dtext_preview", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap add_image {
            get {
                object obj = ResourceManager.GetObject("add_image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap add_movie {
            get {
                object obj = ResourceManager.GetObject("add_movie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string AdditiveBlendCheck1 {
            get {
                return ResourceManager.GetString("AdditiveBlendCheck1", resourceCulture);
            }
        }
        
        internal static string AdditiveBlendCheck2 {
            get {
                return ResourceManager.GetString("AdditiveBlendCheck2", resourceCulture);
            }
        }
        
        internal static string AdvancedButtonCancel {
            get {
                return ResourceManager.GetString("AdvancedButtonCancel", resourceCulture);
            }
        }
        
        internal static string AdvancedButtonOK {
            get {
                return ResourceManager.GetString("AdvancedButtonOK", resourceCulture);
            }
        }
        
        internal static string AdvancedParticleTitle {
            get {
                return ResourceManager.GetString("AdvancedParticleTitle", resourceCulture);
            }
        }
        
        internal static string advancedSettingsButtonText {
            get {
                return ResourceManager.GetString("advancedSettingsButtonText", resourceCulture);
            }
        }
        
        internal static string AdvancedSettingsTitle {
            get {
                return ResourceManager.GetString("AdvancedSettingsTitle", resourceCulture);
            }
        }
        
        internal static string Align {
            get {
                return ResourceManager.GetString("Align", resourceCulture);
            }
        }
        
        internal static string Alpha01 {
            get {
                return ResourceManager.GetString("Alpha01", resourceCulture);
            }
        }
        
        internal static string Alpha05 {
            get {
                return ResourceManager.GetString("Alpha05", resourceCulture);
            }
        }
        
        internal static string Alpha08 {
            get {
                return ResourceManager.GetString("Alpha08", resourceCulture);
            }
        }
        
        internal static string Alpha10 {
            get {
                return ResourceManager.GetString("Alpha10", resourceCulture);
            }
        }
        
        internal static string AlphaLabel {
            get {
                return ResourceManager.GetString("AlphaLabel", resourceCulture);
            }
        }
        
        internal static string AlphaLevelOpaque {
            get {
                return ResourceManager.GetString("AlphaLevelOpaque", resourceCulture);
            }
        }
        
        internal static string AlphaLevelSemiTransparent {
            get {
                return ResourceManager.GetString("AlphaLevelSemiTransparent", resourceCulture);
            }
        }
        
        internal static string AlphaLevelTransparent {
            get {
                return ResourceManager.GetString("AlphaLevelTransparent", resourceCulture);
            }
        }
        
        internal static string Amplitude {
            get {
                return ResourceManager.GetString("Amplitude", resourceCulture);
            }
        }
        
        internal static string Amplitude1 {
            get {
                return ResourceManager.GetString("Amplitude1", resourceCulture);
            }
        }
        
        internal static string Amplitude2 {
            get {
                return ResourceManager.GetString("Amplitude2", resourceCulture);
            }
        }
        
        internal static string Amplitude3 {
            get {
                return ResourceManager.GetString("Amplitude3", resourceCulture);
            }
        }
        
        internal static string Amplitude4 {
            get {
                return ResourceManager.GetString("Amplitude4", resourceCulture);
            }
        }
        
        internal static string Amplitude5 {
            get {
                return ResourceManager.GetString("Amplitude5", resourceCulture);
            }
        }
        
        internal static string Amplitude6 {
            get {
                return ResourceManager.GetString("Amplitude6", resourceCulture);
            }
        }
        
        internal static string AmplitudeStandard {
            get {
                return ResourceManager.GetString("AmplitudeStandard", resourceCulture);
            }
        }
        
        internal static string AngleProperty {
            get {
                return ResourceManager.GetString("AngleProperty", resourceCulture);
            }
        }
        
        internal static string AngleX {
            get {
                return ResourceManager.GetString("AngleX", resourceCulture);
            }
        }
        
        internal static string AngleY {
            get {
                return ResourceManager.GetString("AngleY", resourceCulture);
            }
        }
        
        internal static string Animation {
            get {
                return ResourceManager.GetString("Animation", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemBlink {
            get {
                return ResourceManager.GetString("AnimEffectItemBlink", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemComplex1 {
            get {
                return ResourceManager.GetString("AnimEffectItemComplex1", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemMusicBass {
            get {
                return ResourceManager.GetString("AnimEffectItemMusicBass", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemMusicMedium {
            get {
                return ResourceManager.GetString("AnimEffectItemMusicMedium", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemMusicTreble {
            get {
                return ResourceManager.GetString("AnimEffectItemMusicTreble", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemMusicVolume {
            get {
                return ResourceManager.GetString("AnimEffectItemMusicVolume", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemNone {
            get {
                return ResourceManager.GetString("AnimEffectItemNone", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemRotationAll {
            get {
                return ResourceManager.GetString("AnimEffectItemRotationAll", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemRotationAll2 {
            get {
                return ResourceManager.GetString("AnimEffectItemRotationAll2", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemRotationX {
            get {
                return ResourceManager.GetString("AnimEffectItemRotationX", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemRotationX2 {
            get {
                return ResourceManager.GetString("AnimEffectItemRotationX2", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemRotationY {
            get {
                return ResourceManager.GetString("AnimEffectItemRotationY", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemRotationY2 {
            get {
                return ResourceManager.GetString("AnimEffectItemRotationY2", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemRotationZ {
            get {
                return ResourceManager.GetString("AnimEffectItemRotationZ", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemRotationZ2 {
            get {
                return ResourceManager.GetString("AnimEffectItemRotationZ2", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemShake {
            get {
                return ResourceManager.GetString("AnimEffectItemShake", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemSinRotate {
            get {
                return ResourceManager.GetString("AnimEffectItemSinRotate", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemSinus {
            get {
                return ResourceManager.GetString("AnimEffectItemSinus", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemTurnLetter {
            get {
                return ResourceManager.GetString("AnimEffectItemTurnLetter", resourceCulture);
            }
        }
        
        internal static string AnimEffectItemZoomLetter {
            get {
                return ResourceManager.GetString("AnimEffectItemZoomLetter", resourceCulture);
            }
        }
        
        internal static string AnimFX400b {
            get {
                return ResourceManager.GetString("AnimFX400b", resourceCulture);
            }
        }
        
        internal static string AnimFXCubeStd1 {
            get {
                return ResourceManager.GetString("AnimFXCubeStd1", resourceCulture);
            }
        }
        
        internal static string AnimFXCubeStd1Fast {
            get {
                return ResourceManager.GetString("AnimFXCubeStd1Fast", resourceCulture);
            }
        }
        
        internal static string AnimFXCubeStd1Slow {
            get {
                return ResourceManager.GetString("AnimFXCubeStd1Slow", resourceCulture);
            }
        }
        
        internal static string AnimFXCubeStd2 {
            get {
                return ResourceManager.GetString("AnimFXCubeStd2", resourceCulture);
            }
        }
        
        internal static string AnimFXCubeStd2Fast {
            get {
                return ResourceManager.GetString("AnimFXCubeStd2Fast", resourceCulture);
            }
        }
        
        internal static string AnimFXCubeStd2Slow {
            get {
                return ResourceManager.GetString("AnimFXCubeStd2Slow", resourceCulture);
            }
        }
        
        internal static string AnimFXCubeStd3 {
            get {
                return ResourceManager.GetString("AnimFXCubeStd3", resourceCulture);
            }
        }
        
        internal static string AnimFXCubeStd3Fast {
            get {
                return ResourceManager.GetString("AnimFXCubeStd3Fast", resourceCulture);
            }
        }
        
        internal static string AnimFXCubeStd3Slow {
            get {
                return ResourceManager.GetString("AnimFXCubeStd3Slow", resourceCulture);
            }
        }
        
        internal static string animGroupText {
            get {
                return ResourceManager.GetString("animGroupText", resourceCulture);
            }
        }
        
        internal static string AnimImgFX100 {
            get {
                return ResourceManager.GetString("AnimImgFX100", resourceCulture);
            }
        }
        
        internal static string AnimImgFX103 {
            get {
                return ResourceManager.GetString("AnimImgFX103", resourceCulture);
            }
        }
        
        internal static string AnimImgFX108 {
            get {
                return ResourceManager.GetString("AnimImgFX108", resourceCulture);
            }
        }
        
        internal static string AppTitle_banner {
            get {
                return ResourceManager.GetString("AppTitle_banner", resourceCulture);
            }
        }
        
        internal static string AreYouSureYouWantToQuitTitle {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToQuitTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap audio_button_audio_on {
            get {
                object obj = ResourceManager.GetObject("audio_button_audio_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap audio_button_audio_over {
            get {
                object obj = ResourceManager.GetObject("audio_button_audio_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap audio_button_audio_std {
            get {
                object obj = ResourceManager.GetObject("audio_button_audio_std", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap audio_button_noaudio_on {
            get {
                object obj = ResourceManager.GetObject("audio_button_noaudio_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap audio_button_noaudio_over {
            get {
                object obj = ResourceManager.GetObject("audio_button_noaudio_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap audio_button_noaudio_std {
            get {
                object obj = ResourceManager.GetObject("audio_button_noaudio_std", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap audio_button_nothing_on {
            get {
                object obj = ResourceManager.GetObject("audio_button_nothing_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap audio_button_nothing_over {
            get {
                object obj = ResourceManager.GetObject("audio_button_nothing_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap audio_button_nothing_std {
            get {
                object obj = ResourceManager.GetObject("audio_button_nothing_std", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Audio_fadein {
            get {
                return ResourceManager.GetString("Audio_fadein", resourceCulture);
            }
        }
        
        internal static string Audio_fadeout {
            get {
                return ResourceManager.GetString("Audio_fadeout", resourceCulture);
            }
        }
        
        internal static string Audio_loop {
            get {
                return ResourceManager.GetString("Audio_loop", resourceCulture);
            }
        }
        
        internal static string Audio_noAudioChangeTitle {
            get {
                return ResourceManager.GetString("Audio_noAudioChangeTitle", resourceCulture);
            }
        }
        
        internal static string Audio_noChangeDesc {
            get {
                return ResourceManager.GetString("Audio_noChangeDesc", resourceCulture);
            }
        }
        
        internal static string Audio_playAudioDesc {
            get {
                return ResourceManager.GetString("Audio_playAudioDesc", resourceCulture);
            }
        }
        
        internal static string Audio_playAudioTitle {
            get {
                return ResourceManager.GetString("Audio_playAudioTitle", resourceCulture);
            }
        }
        
        internal static string Audio_stopAudioDesc {
            get {
                return ResourceManager.GetString("Audio_stopAudioDesc", resourceCulture);
            }
        }
        
        internal static string Audio_stopAudioTitle {
            get {
                return ResourceManager.GetString("Audio_stopAudioTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap background {
            get {
                object obj = ResourceManager.GetObject("background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap background_24 {
            get {
                object obj = ResourceManager.GetObject("background_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BackgroundColorLabel {
            get {
                return ResourceManager.GetString("BackgroundColorLabel", resourceCulture);
            }
        }
        
        internal static string BackgroundColorTitle {
            get {
                return ResourceManager.GetString("BackgroundColorTitle", resourceCulture);
            }
        }
        
        internal static string BackgroundColorTransparent {
            get {
                return ResourceManager.GetString("BackgroundColorTransparent", resourceCulture);
            }
        }
        
        internal static string BackgroundEffectTitle {
            get {
                return ResourceManager.GetString("BackgroundEffectTitle", resourceCulture);
            }
        }
        
        internal static string BackgroundImageBrowse {
            get {
                return ResourceManager.GetString("BackgroundImageBrowse", resourceCulture);
            }
        }
        
        internal static string BackgroundImageCheck {
            get {
                return ResourceManager.GetString("BackgroundImageCheck", resourceCulture);
            }
        }
        
        internal static string BackgroundImageFile {
            get {
                return ResourceManager.GetString("BackgroundImageFile", resourceCulture);
            }
        }
        
        internal static string BackgroundImageGroupBox {
            get {
                return ResourceManager.GetString("BackgroundImageGroupBox", resourceCulture);
            }
        }
        
        internal static string BackgroundImageTitle {
            get {
                return ResourceManager.GetString("BackgroundImageTitle", resourceCulture);
            }
        }
        
        internal static string BackgroundPlainColor {
            get {
                return ResourceManager.GetString("BackgroundPlainColor", resourceCulture);
            }
        }
        
        internal static string BackgroundTypeLabel {
            get {
                return ResourceManager.GetString("BackgroundTypeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap banner_export_wizard_destination {
            get {
                object obj = ResourceManager.GetObject("banner_export_wizard_destination", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap banner_export_wizard_final {
            get {
                object obj = ResourceManager.GetObject("banner_export_wizard_final", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap banner_export_wizard_format {
            get {
                object obj = ResourceManager.GetObject("banner_export_wizard_format", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap banner_export_wizard_ftp {
            get {
                object obj = ResourceManager.GetObject("banner_export_wizard_ftp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap banner_export_wizard_name {
            get {
                object obj = ResourceManager.GetObject("banner_export_wizard_name", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap banner_export_wizard_size {
            get {
                object obj = ResourceManager.GetObject("banner_export_wizard_size", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap banner_export_wizard_upload {
            get {
                object obj = ResourceManager.GetObject("banner_export_wizard_upload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap banner_size {
            get {
                object obj = ResourceManager.GetObject("banner_size", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BannerAnimScaleEffect {
            get {
                return ResourceManager.GetString("BannerAnimScaleEffect", resourceCulture);
            }
        }
        
        internal static string BannerChooseSize {
            get {
                return ResourceManager.GetString("BannerChooseSize", resourceCulture);
            }
        }
        
        internal static string BannerNewBanner {
            get {
                return ResourceManager.GetString("BannerNewBanner", resourceCulture);
            }
        }
        
        internal static string BannerSelectSize {
            get {
                return ResourceManager.GetString("BannerSelectSize", resourceCulture);
            }
        }
        
        internal static string BannerSelectSizeCustomHeightLabel {
            get {
                return ResourceManager.GetString("BannerSelectSizeCustomHeightLabel", resourceCulture);
            }
        }
        
        internal static string BannerSelectSizeCustomWidthLabel {
            get {
                return ResourceManager.GetString("BannerSelectSizeCustomWidthLabel", resourceCulture);
            }
        }
        
        internal static string BannerSettingsButtonCreate {
            get {
                return ResourceManager.GetString("BannerSettingsButtonCreate", resourceCulture);
            }
        }
        
        internal static string BannerSettingsGifColors {
            get {
                return ResourceManager.GetString("BannerSettingsGifColors", resourceCulture);
            }
        }
        
        internal static string BannerSettingsGoogleComputingCurrent {
            get {
                return ResourceManager.GetString("BannerSettingsGoogleComputingCurrent", resourceCulture);
            }
        }
        
        internal static string BannerSettingsGoogleComputingTitle {
            get {
                return ResourceManager.GetString("BannerSettingsGoogleComputingTitle", resourceCulture);
            }
        }
        
        internal static string BannerSettingsGoogleComputingTitle2 {
            get {
                return ResourceManager.GetString("BannerSettingsGoogleComputingTitle2", resourceCulture);
            }
        }
        
        internal static string BannerSettingsGoogleComputingTotal {
            get {
                return ResourceManager.GetString("BannerSettingsGoogleComputingTotal", resourceCulture);
            }
        }
        
        internal static string BannerSettingsImageQuality {
            get {
                return ResourceManager.GetString("BannerSettingsImageQuality", resourceCulture);
            }
        }
        
        internal static string BannerSettingsImageTitle {
            get {
                return ResourceManager.GetString("BannerSettingsImageTitle", resourceCulture);
            }
        }
        
        internal static string BannerSettingsJpegQuality {
            get {
                return ResourceManager.GetString("BannerSettingsJpegQuality", resourceCulture);
            }
        }
        
        internal static string BannerSettingsPreset {
            get {
                return ResourceManager.GetString("BannerSettingsPreset", resourceCulture);
            }
        }
        
        internal static string BannerSettingsPresetAdWords {
            get {
                return ResourceManager.GetString("BannerSettingsPresetAdWords", resourceCulture);
            }
        }
        
        internal static string BannerSettingsPresetCustom {
            get {
                return ResourceManager.GetString("BannerSettingsPresetCustom", resourceCulture);
            }
        }
        
        internal static string BannerSettingsPresetHigh {
            get {
                return ResourceManager.GetString("BannerSettingsPresetHigh", resourceCulture);
            }
        }
        
        internal static string BannerSettingsPresetLow {
            get {
                return ResourceManager.GetString("BannerSettingsPresetLow", resourceCulture);
            }
        }
        
        internal static string BannerSettingsPresetMedium {
            get {
                return ResourceManager.GetString("BannerSettingsPresetMedium", resourceCulture);
            }
        }
        
        internal static string BannerSettingsSize {
            get {
                return ResourceManager.GetString("BannerSettingsSize", resourceCulture);
            }
        }
        
        internal static string BannerSettingsTextQuality {
            get {
                return ResourceManager.GetString("BannerSettingsTextQuality", resourceCulture);
            }
        }
        
        internal static string BannerSettingsTextTitle {
            get {
                return ResourceManager.GetString("BannerSettingsTextTitle", resourceCulture);
            }
        }
        
        internal static string BannerSettingsTitle {
            get {
                return ResourceManager.GetString("BannerSettingsTitle", resourceCulture);
            }
        }
        
        internal static string BannerSettingsTransparencyHigh {
            get {
                return ResourceManager.GetString("BannerSettingsTransparencyHigh", resourceCulture);
            }
        }
        
        internal static string BannerSettingsTransparencyLow {
            get {
                return ResourceManager.GetString("BannerSettingsTransparencyLow", resourceCulture);
            }
        }
        
        internal static string BannerSettingsTransparencyNone {
            get {
                return ResourceManager.GetString("BannerSettingsTransparencyNone", resourceCulture);
            }
        }
        
        internal static string BannerSettingsTransparencyQuality {
            get {
                return ResourceManager.GetString("BannerSettingsTransparencyQuality", resourceCulture);
            }
        }
        
        internal static string BannerSettingsUnableToCompressForAdwords {
            get {
                return ResourceManager.GetString("BannerSettingsUnableToCompressForAdwords", resourceCulture);
            }
        }
        
        internal static string BannerSizeBanner {
            get {
                return ResourceManager.GetString("BannerSizeBanner", resourceCulture);
            }
        }
        
        internal static string BannerSizeHalfPage {
            get {
                return ResourceManager.GetString("BannerSizeHalfPage", resourceCulture);
            }
        }
        
        internal static string BannerSizeInlineRectangle {
            get {
                return ResourceManager.GetString("BannerSizeInlineRectangle", resourceCulture);
            }
        }
        
        internal static string BannerSizeLargeRectangle {
            get {
                return ResourceManager.GetString("BannerSizeLargeRectangle", resourceCulture);
            }
        }
        
        internal static string BannerSizeLeaderboard {
            get {
                return ResourceManager.GetString("BannerSizeLeaderboard", resourceCulture);
            }
        }
        
        internal static string BannerSizeMobileLeaderboard {
            get {
                return ResourceManager.GetString("BannerSizeMobileLeaderboard", resourceCulture);
            }
        }
        
        internal static string BannerSizeSkyscraper {
            get {
                return ResourceManager.GetString("BannerSizeSkyscraper", resourceCulture);
            }
        }
        
        internal static string BannerSizeSmallSquare {
            get {
                return ResourceManager.GetString("BannerSizeSmallSquare", resourceCulture);
            }
        }
        
        internal static string BannerSizeSquare {
            get {
                return ResourceManager.GetString("BannerSizeSquare", resourceCulture);
            }
        }
        
        internal static string BannerSizeTabAdword {
            get {
                return ResourceManager.GetString("BannerSizeTabAdword", resourceCulture);
            }
        }
        
        internal static string BannerSizeTabCustom {
            get {
                return ResourceManager.GetString("BannerSizeTabCustom", resourceCulture);
            }
        }
        
        internal static string BannerSizeWideSkyscraper {
            get {
                return ResourceManager.GetString("BannerSizeWideSkyscraper", resourceCulture);
            }
        }
        
        internal static string BannerWizard_title {
            get {
                return ResourceManager.GetString("BannerWizard_title", resourceCulture);
            }
        }
        
        internal static string BannerWizardDest_Banner {
            get {
                return ResourceManager.GetString("BannerWizardDest_Banner", resourceCulture);
            }
        }
        
        internal static string BannerWizardDest_EmailInfo {
            get {
                return ResourceManager.GetString("BannerWizardDest_EmailInfo", resourceCulture);
            }
        }
        
        internal static string BannerWizardDest_EmailLabel {
            get {
                return ResourceManager.GetString("BannerWizardDest_EmailLabel", resourceCulture);
            }
        }
        
        internal static string BannerWizardDest_Ftp {
            get {
                return ResourceManager.GetString("BannerWizardDest_Ftp", resourceCulture);
            }
        }
        
        internal static string BannerWizardDest_Locally {
            get {
                return ResourceManager.GetString("BannerWizardDest_Locally", resourceCulture);
            }
        }
        
        internal static string BannerWizardDest_Subtitle {
            get {
                return ResourceManager.GetString("BannerWizardDest_Subtitle", resourceCulture);
            }
        }
        
        internal static string BannerWizardDest_Title {
            get {
                return ResourceManager.GetString("BannerWizardDest_Title", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_codeLabel {
            get {
                return ResourceManager.GetString("BannerWizardFinal_codeLabel", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_copyButton {
            get {
                return ResourceManager.GetString("BannerWizardFinal_copyButton", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_error {
            get {
                return ResourceManager.GetString("BannerWizardFinal_error", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_openButton {
            get {
                return ResourceManager.GetString("BannerWizardFinal_openButton", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_previewButton {
            get {
                return ResourceManager.GetString("BannerWizardFinal_previewButton", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_Subtitle0 {
            get {
                return ResourceManager.GetString("BannerWizardFinal_Subtitle0", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_Subtitle1 {
            get {
                return ResourceManager.GetString("BannerWizardFinal_Subtitle1", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_Subtitle2 {
            get {
                return ResourceManager.GetString("BannerWizardFinal_Subtitle2", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_Title {
            get {
                return ResourceManager.GetString("BannerWizardFinal_Title", resourceCulture);
            }
        }
        
        internal static string BannerWizardFormat_flash1 {
            get {
                return ResourceManager.GetString("BannerWizardFormat_flash1", resourceCulture);
            }
        }
        
        internal static string BannerWizardFormat_flash2 {
            get {
                return ResourceManager.GetString("BannerWizardFormat_flash2", resourceCulture);
            }
        }
        
        internal static string BannerWizardFormat_html51 {
            get {
                return ResourceManager.GetString("BannerWizardFormat_html51", resourceCulture);
            }
        }
        
        internal static string BannerWizardFormat_html52 {
            get {
                return ResourceManager.GetString("BannerWizardFormat_html52", resourceCulture);
            }
        }
        
        internal static string BannerWizardFormat_note {
            get {
                return ResourceManager.GetString("BannerWizardFormat_note", resourceCulture);
            }
        }
        
        internal static string BannerWizardFormat_title {
            get {
                return ResourceManager.GetString("BannerWizardFormat_title", resourceCulture);
            }
        }
        
        internal static string BannerWizardFormat_title2 {
            get {
                return ResourceManager.GetString("BannerWizardFormat_title2", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_Anon {
            get {
                return ResourceManager.GetString("BannerWizardFtp_Anon", resourceCulture);
            }
        }
        
        internal static string BannerWizardFTP_defaultHostError {
            get {
                return ResourceManager.GetString("BannerWizardFTP_defaultHostError", resourceCulture);
            }
        }
        
        internal static string BannerWizardFTP_defaultHostInfoLabel {
            get {
                return ResourceManager.GetString("BannerWizardFTP_defaultHostInfoLabel", resourceCulture);
            }
        }
        
        internal static string BannerWizardFTP_defaultHostLabel {
            get {
                return ResourceManager.GetString("BannerWizardFTP_defaultHostLabel", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_Dir {
            get {
                return ResourceManager.GetString("BannerWizardFtp_Dir", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_Host {
            get {
                return ResourceManager.GetString("BannerWizardFtp_Host", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_info {
            get {
                return ResourceManager.GetString("BannerWizardFtp_info", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_Pass {
            get {
                return ResourceManager.GetString("BannerWizardFtp_Pass", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_Test {
            get {
                return ResourceManager.GetString("BannerWizardFtp_Test", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_TestError {
            get {
                return ResourceManager.GetString("BannerWizardFtp_TestError", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_TestOk {
            get {
                return ResourceManager.GetString("BannerWizardFtp_TestOk", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_Title {
            get {
                return ResourceManager.GetString("BannerWizardFtp_Title", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_User {
            get {
                return ResourceManager.GetString("BannerWizardFtp_User", resourceCulture);
            }
        }
        
        internal static string BannerWizardHtmlTemplate_desc1 {
            get {
                return ResourceManager.GetString("BannerWizardHtmlTemplate_desc1", resourceCulture);
            }
        }
        
        internal static string BannerWizardHtmlTemplate_desc2 {
            get {
                return ResourceManager.GetString("BannerWizardHtmlTemplate_desc2", resourceCulture);
            }
        }
        
        internal static string BannerWizardHtmlTemplate_desc3 {
            get {
                return ResourceManager.GetString("BannerWizardHtmlTemplate_desc3", resourceCulture);
            }
        }
        
        internal static string BannerWizardHtmlTemplate_desc_warning {
            get {
                return ResourceManager.GetString("BannerWizardHtmlTemplate_desc_warning", resourceCulture);
            }
        }
        
        internal static string BatchPictures_Menu {
            get {
                return ResourceManager.GetString("BatchPictures_Menu", resourceCulture);
            }
        }
        
        internal static string BE_background_particlemode1 {
            get {
                return ResourceManager.GetString("BE_background_particlemode1", resourceCulture);
            }
        }
        
        internal static string BE_background_particlemode2 {
            get {
                return ResourceManager.GetString("BE_background_particlemode2", resourceCulture);
            }
        }
        
        internal static string BE_background_particlemode3 {
            get {
                return ResourceManager.GetString("BE_background_particlemode3", resourceCulture);
            }
        }
        
        internal static string BE_background_particlemode4 {
            get {
                return ResourceManager.GetString("BE_background_particlemode4", resourceCulture);
            }
        }
        
        internal static string BE_background_particlemode5 {
            get {
                return ResourceManager.GetString("BE_background_particlemode5", resourceCulture);
            }
        }
        
        internal static string BE_background_particlemode6 {
            get {
                return ResourceManager.GetString("BE_background_particlemode6", resourceCulture);
            }
        }
        
        internal static string BE_background_particlemode7 {
            get {
                return ResourceManager.GetString("BE_background_particlemode7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap be_part0 {
            get {
                object obj = ResourceManager.GetObject("be_part0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap be_part1 {
            get {
                object obj = ResourceManager.GetObject("be_part1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap be_part2 {
            get {
                object obj = ResourceManager.GetObject("be_part2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap be_part3 {
            get {
                object obj = ResourceManager.GetObject("be_part3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BEOldVersionFileImportWarning {
            get {
                return ResourceManager.GetString("BEOldVersionFileImportWarning", resourceCulture);
            }
        }
        
        internal static string BigSize {
            get {
                return ResourceManager.GetString("BigSize", resourceCulture);
            }
        }
        
        internal static string Blur {
            get {
                return ResourceManager.GetString("Blur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bold1 {
            get {
                object obj = ResourceManager.GetObject("bold1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BorderAlphaTitle {
            get {
                return ResourceManager.GetString("BorderAlphaTitle", resourceCulture);
            }
        }
        
        internal static string BorderEffect1 {
            get {
                return ResourceManager.GetString("BorderEffect1", resourceCulture);
            }
        }
        
        internal static string BorderEffect10 {
            get {
                return ResourceManager.GetString("BorderEffect10", resourceCulture);
            }
        }
        
        internal static string BorderEffect11 {
            get {
                return ResourceManager.GetString("BorderEffect11", resourceCulture);
            }
        }
        
        internal static string BorderEffect12 {
            get {
                return ResourceManager.GetString("BorderEffect12", resourceCulture);
            }
        }
        
        internal static string BorderEffect13 {
            get {
                return ResourceManager.GetString("BorderEffect13", resourceCulture);
            }
        }
        
        internal static string BorderEffect2 {
            get {
                return ResourceManager.GetString("BorderEffect2", resourceCulture);
            }
        }
        
        internal static string BorderEffect3 {
            get {
                return ResourceManager.GetString("BorderEffect3", resourceCulture);
            }
        }
        
        internal static string BorderEffect4 {
            get {
                return ResourceManager.GetString("BorderEffect4", resourceCulture);
            }
        }
        
        internal static string BorderEffect5 {
            get {
                return ResourceManager.GetString("BorderEffect5", resourceCulture);
            }
        }
        
        internal static string BorderEffect6 {
            get {
                return ResourceManager.GetString("BorderEffect6", resourceCulture);
            }
        }
        
        internal static string BorderEffect7 {
            get {
                return ResourceManager.GetString("BorderEffect7", resourceCulture);
            }
        }
        
        internal static string BorderEffect8 {
            get {
                return ResourceManager.GetString("BorderEffect8", resourceCulture);
            }
        }
        
        internal static string BorderEffect9 {
            get {
                return ResourceManager.GetString("BorderEffect9", resourceCulture);
            }
        }
        
        internal static string BorderOutline {
            get {
                return ResourceManager.GetString("BorderOutline", resourceCulture);
            }
        }
        
        internal static string BorderOutlineColor {
            get {
                return ResourceManager.GetString("BorderOutlineColor", resourceCulture);
            }
        }
        
        internal static string BorderOutlineWidth {
            get {
                return ResourceManager.GetString("BorderOutlineWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap borders24 {
            get {
                object obj = ResourceManager.GetObject("borders24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BorderTitle {
            get {
                return ResourceManager.GetString("BorderTitle", resourceCulture);
            }
        }
        
        internal static string browseLabel {
            get {
                return ResourceManager.GetString("browseLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bullet_text {
            get {
                object obj = ResourceManager.GetObject("bullet_text", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Button {
            get {
                return ResourceManager.GetString("Button", resourceCulture);
            }
        }
        
        internal static string ButtonCreatorBlurRadius {
            get {
                return ResourceManager.GetString("ButtonCreatorBlurRadius", resourceCulture);
            }
        }
        
        internal static string ButtonCreatorInset {
            get {
                return ResourceManager.GetString("ButtonCreatorInset", resourceCulture);
            }
        }
        
        internal static string ButtonCreatorRadius {
            get {
                return ResourceManager.GetString("ButtonCreatorRadius", resourceCulture);
            }
        }
        
        internal static string ButtonCreatorShadowText {
            get {
                return ResourceManager.GetString("ButtonCreatorShadowText", resourceCulture);
            }
        }
        
        internal static string ButtonCreatorSpreadRadius {
            get {
                return ResourceManager.GetString("ButtonCreatorSpreadRadius", resourceCulture);
            }
        }
        
        internal static string ButtonCreatorTitle {
            get {
                return ResourceManager.GetString("ButtonCreatorTitle", resourceCulture);
            }
        }
        
        internal static string ButtonLicense {
            get {
                return ResourceManager.GetString("ButtonLicense", resourceCulture);
            }
        }
        
        internal static string ButtonSubscription {
            get {
                return ResourceManager.GetString("ButtonSubscription", resourceCulture);
            }
        }
        
        internal static string CameraMove0 {
            get {
                return ResourceManager.GetString("CameraMove0", resourceCulture);
            }
        }
        
        internal static string CameraMove1 {
            get {
                return ResourceManager.GetString("CameraMove1", resourceCulture);
            }
        }
        
        internal static string CameraMove2 {
            get {
                return ResourceManager.GetString("CameraMove2", resourceCulture);
            }
        }
        
        internal static string CameraMove3 {
            get {
                return ResourceManager.GetString("CameraMove3", resourceCulture);
            }
        }
        
        internal static string CameraMoveLabel {
            get {
                return ResourceManager.GetString("CameraMoveLabel", resourceCulture);
            }
        }
        
        internal static string cancelButton {
            get {
                return ResourceManager.GetString("cancelButton", resourceCulture);
            }
        }
        
        internal static string Center {
            get {
                return ResourceManager.GetString("Center", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap center_text {
            get {
                object obj = ResourceManager.GetObject("center_text", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ChangeMeText {
            get {
                return ResourceManager.GetString("ChangeMeText", resourceCulture);
            }
        }
        
        internal static string checkSpaceStart {
            get {
                return ResourceManager.GetString("checkSpaceStart", resourceCulture);
            }
        }
        
        internal static string Choose {
            get {
                return ResourceManager.GetString("Choose", resourceCulture);
            }
        }
        
        internal static string ChooseLabel {
            get {
                return ResourceManager.GetString("ChooseLabel", resourceCulture);
            }
        }
        
        internal static string Circle {
            get {
                return ResourceManager.GetString("Circle", resourceCulture);
            }
        }
        
        internal static string ClickEditorJavascript {
            get {
                return ResourceManager.GetString("ClickEditorJavascript", resourceCulture);
            }
        }
        
        internal static string ClickEditorJavascriptHelp {
            get {
                return ResourceManager.GetString("ClickEditorJavascriptHelp", resourceCulture);
            }
        }
        
        internal static string ClickEditorSlide {
            get {
                return ResourceManager.GetString("ClickEditorSlide", resourceCulture);
            }
        }
        
        internal static string ClickEditorSlideHelp {
            get {
                return ResourceManager.GetString("ClickEditorSlideHelp", resourceCulture);
            }
        }
        
        internal static string ClickTargetBlank {
            get {
                return ResourceManager.GetString("ClickTargetBlank", resourceCulture);
            }
        }
        
        internal static string ClickTargetJavascript {
            get {
                return ResourceManager.GetString("ClickTargetJavascript", resourceCulture);
            }
        }
        
        internal static string ClickTargetNone {
            get {
                return ResourceManager.GetString("ClickTargetNone", resourceCulture);
            }
        }
        
        internal static string ClickTargetSection {
            get {
                return ResourceManager.GetString("ClickTargetSection", resourceCulture);
            }
        }
        
        internal static string ClickTargetSelf {
            get {
                return ResourceManager.GetString("ClickTargetSelf", resourceCulture);
            }
        }
        
        internal static string ClickTargetSlide {
            get {
                return ResourceManager.GetString("ClickTargetSlide", resourceCulture);
            }
        }
        
        internal static string EquaViewSideItem {
            get {
                return ResourceManager.GetString("EquaViewSideItem", resourceCulture);
            }
        }
        
        internal static string ErrorDoNotAcceptMoreThan8Char {
            get {
                return ResourceManager.GetString("ErrorDoNotAcceptMoreThan8Char", resourceCulture);
            }
        }
        
        internal static string ErrorDoNotAcceptNoAsciiChar {
            get {
                return ResourceManager.GetString("ErrorDoNotAcceptNoAsciiChar", resourceCulture);
            }
        }
        
        internal static string ErrorFile {
            get {
                return ResourceManager.GetString("ErrorFile", resourceCulture);
            }
        }
        
        internal static string ErrorNotASEFileDocument {
            get {
                return ResourceManager.GetString("ErrorNotASEFileDocument", resourceCulture);
            }
        }
        
        internal static string ErrorTitle_Banner {
            get {
                return ResourceManager.GetString("ErrorTitle_Banner", resourceCulture);
            }
        }
        
        internal static string ErrorUnrecognizedChunk {
            get {
                return ResourceManager.GetString("ErrorUnrecognizedChunk", resourceCulture);
            }
        }
        
        internal static string ErrorWrongVersionDocument {
            get {
                return ResourceManager.GetString("ErrorWrongVersionDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap exit {
            get {
                object obj = ResourceManager.GetObject("exit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ExitConfirmation {
            get {
                return ResourceManager.GetString("ExitConfirmation", resourceCulture);
            }
        }
        
        internal static string ExitConfirmation_Banner {
            get {
                return ResourceManager.GetString("ExitConfirmation_Banner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export {
            get {
                object obj = ResourceManager.GetObject("export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export_exe {
            get {
                object obj = ResourceManager.GetObject("export_exe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export_exe2 {
            get {
                object obj = ResourceManager.GetObject("export_exe2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export_movie {
            get {
                object obj = ResourceManager.GetObject("export_movie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export_saver {
            get {
                object obj = ResourceManager.GetObject("export_saver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ExportBrowseFilename {
            get {
                return ResourceManager.GetString("ExportBrowseFilename", resourceCulture);
            }
        }
        
        internal static string ExportButtonCancel {
            get {
                return ResourceManager.GetString("ExportButtonCancel", resourceCulture);
            }
        }
        
        internal static string ExportButtonFinish {
            get {
                return ResourceManager.GetString("ExportButtonFinish", resourceCulture);
            }
        }
        
        internal static string ExportButtonNext {
            get {
                return ResourceManager.GetString("ExportButtonNext", resourceCulture);
            }
        }
        
        internal static string ExportButtonPrevious {
            get {
                return ResourceManager.GetString("ExportButtonPrevious", resourceCulture);
            }
        }
        
        internal static string ExportCannotClick {
            get {
                return ResourceManager.GetString("ExportCannotClick", resourceCulture);
            }
        }
        
        internal static string ExportCannotLoop {
            get {
                return ResourceManager.GetString("ExportCannotLoop", resourceCulture);
            }
        }
        
        internal static string ExportCannotNoLoop {
            get {
                return ResourceManager.GetString("ExportCannotNoLoop", resourceCulture);
            }
        }
        
        internal static string ExportChooseFilename {
            get {
                return ResourceManager.GetString("ExportChooseFilename", resourceCulture);
            }
        }
        
        internal static string ExportFreeSize1 {
            get {
                return ResourceManager.GetString("ExportFreeSize1", resourceCulture);
            }
        }
        
        internal static string ExportFreeSize2 {
            get {
                return ResourceManager.GetString("ExportFreeSize2", resourceCulture);
            }
        }
        
        internal static string ExportFreeSize3 {
            get {
                return ResourceManager.GetString("ExportFreeSize3", resourceCulture);
            }
        }
        
        internal static string ExportFreeSize4 {
            get {
                return ResourceManager.GetString("ExportFreeSize4", resourceCulture);
            }
        }
        
        internal static string ExportMovieGroupTitle {
            get {
                return ResourceManager.GetString("ExportMovieGroupTitle", resourceCulture);
            }
        }
        
        internal static string ExportMovieStep1 {
            get {
                return ResourceManager.GetString("ExportMovieStep1", resourceCulture);
            }
        }
        
        internal static string ExportMovieStep2a {
            get {
                return ResourceManager.GetString("ExportMovieStep2a", resourceCulture);
            }
        }
        
        internal static string ExportMovieStep2b {
            get {
                return ResourceManager.GetString("ExportMovieStep2b", resourceCulture);
            }
        }
        
        internal static string ExportMovieStep4 {
            get {
                return ResourceManager.GetString("ExportMovieStep4", resourceCulture);
            }
        }
        
        internal static string ExportMovieStep5 {
            get {
                return ResourceManager.GetString("ExportMovieStep5", resourceCulture);
            }
        }
        
        internal static string ExportNameCaption {
            get {
                return ResourceManager.GetString("ExportNameCaption", resourceCulture);
            }
        }
        
        internal static string ExportNameCaption2 {
            get {
                return ResourceManager.GetString("ExportNameCaption2", resourceCulture);
            }
        }
        
        internal static string ExportNameFilename {
            get {
                return ResourceManager.GetString("ExportNameFilename", resourceCulture);
            }
        }
        
        internal static string ExportNameLabel {
            get {
                return ResourceManager.GetString("ExportNameLabel", resourceCulture);
            }
        }
        
        internal static string ExportProgress {
            get {
                return ResourceManager.GetString("ExportProgress", resourceCulture);
            }
        }
        
        internal static string ExportResultText {
            get {
                return ResourceManager.GetString("ExportResultText", resourceCulture);
            }
        }
        
        internal static string ExportTestInstallation {
            get {
                return ResourceManager.GetString("ExportTestInstallation", resourceCulture);
            }
        }
        
        internal static string ExportTime0 {
            get {
                return ResourceManager.GetString("ExportTime0", resourceCulture);
            }
        }
        
        internal static string ExportTitle {
            get {
                return ResourceManager.GetString("ExportTitle", resourceCulture);
            }
        }
        
        internal static string ExportToExeTextButton {
            get {
                return ResourceManager.GetString("ExportToExeTextButton", resourceCulture);
            }
        }
        
        internal static string ExportToExeTextButton2 {
            get {
                return ResourceManager.GetString("ExportToExeTextButton2", resourceCulture);
            }
        }
        
        internal static string ExportToMovieTextButton {
            get {
                return ResourceManager.GetString("ExportToMovieTextButton", resourceCulture);
            }
        }
        
        internal static string ExportToSaverTextButton {
            get {
                return ResourceManager.GetString("ExportToSaverTextButton", resourceCulture);
            }
        }
        
        internal static string ExportVerticalTitle {
            get {
                return ResourceManager.GetString("ExportVerticalTitle", resourceCulture);
            }
        }
        
        internal static string Fast {
            get {
                return ResourceManager.GetString("Fast", resourceCulture);
            }
        }
        
        internal static string FifthPicture {
            get {
                return ResourceManager.GetString("FifthPicture", resourceCulture);
            }
        }
        
        internal static string FileSaving {
            get {
                return ResourceManager.GetString("FileSaving", resourceCulture);
            }
        }
        
        internal static string FilterBefDocuments {
            get {
                return ResourceManager.GetString("FilterBefDocuments", resourceCulture);
            }
        }
        
        internal static string FilterImages {
            get {
                return ResourceManager.GetString("FilterImages", resourceCulture);
            }
        }
        
        internal static string FilterMusic {
            get {
                return ResourceManager.GetString("FilterMusic", resourceCulture);
            }
        }
        
        internal static string FilterMusicNoWMA {
            get {
                return ResourceManager.GetString("FilterMusicNoWMA", resourceCulture);
            }
        }
        
        internal static string FilterSefDocuments {
            get {
                return ResourceManager.GetString("FilterSefDocuments", resourceCulture);
            }
        }
        
        internal static string FilterSwfDocuments {
            get {
                return ResourceManager.GetString("FilterSwfDocuments", resourceCulture);
            }
        }
        
        internal static string FilterVideos {
            get {
                return ResourceManager.GetString("FilterVideos", resourceCulture);
            }
        }
        
        internal static string FirstColorLabel {
            get {
                return ResourceManager.GetString("FirstColorLabel", resourceCulture);
            }
        }
        
        internal static string FirstPicture {
            get {
                return ResourceManager.GetString("FirstPicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap folder {
            get {
                object obj = ResourceManager.GetObject("folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Font {
            get {
                return ResourceManager.GetString("Font", resourceCulture);
            }
        }
        
        internal static string FontCreatorCharNotFound {
            get {
                return ResourceManager.GetString("FontCreatorCharNotFound", resourceCulture);
            }
        }
        
        internal static string FontCreatorConvertButton {
            get {
                return ResourceManager.GetString("FontCreatorConvertButton", resourceCulture);
            }
        }
        
        internal static string FontCreatorErrorFontNotFound {
            get {
                return ResourceManager.GetString("FontCreatorErrorFontNotFound", resourceCulture);
            }
        }
        
        internal static string FontCreatorGroupFontList {
            get {
                return ResourceManager.GetString("FontCreatorGroupFontList", resourceCulture);
            }
        }
        
        internal static string FontCreatorGroupPreview {
            get {
                return ResourceManager.GetString("FontCreatorGroupPreview", resourceCulture);
            }
        }
        
        internal static string FontCreatorTitle {
            get {
                return ResourceManager.GetString("FontCreatorTitle", resourceCulture);
            }
        }
        
        internal static string FontNotAvailableInFull1 {
            get {
                return ResourceManager.GetString("FontNotAvailableInFull1", resourceCulture);
            }
        }
        
        internal static string FontNotAvailableInFull2 {
            get {
                return ResourceManager.GetString("FontNotAvailableInFull2", resourceCulture);
            }
        }
        
        internal static string FourthPicture {
            get {
                return ResourceManager.GetString("FourthPicture", resourceCulture);
            }
        }
        
        internal static string Gears {
            get {
                return ResourceManager.GetString("Gears", resourceCulture);
            }
        }
        
        internal static string GeneralSection {
            get {
                return ResourceManager.GetString("GeneralSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ghost {
            get {
                object obj = ResourceManager.GetObject("ghost", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Globe {
            get {
                object obj = ResourceManager.GetObject("Globe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gradient0 {
            get {
                object obj = ResourceManager.GetObject("gradient0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gradient1 {
            get {
                object obj = ResourceManager.GetObject("gradient1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gradient2 {
            get {
                object obj = ResourceManager.GetObject("gradient2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gradient3 {
            get {
                object obj = ResourceManager.GetObject("gradient3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string GradientBackground {
            get {
                return ResourceManager.GetString("GradientBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap help16 {
            get {
                object obj = ResourceManager.GetObject("help16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string High {
            get {
                return ResourceManager.GetString("High", resourceCulture);
            }
        }
        
        internal static string Horizontal {
            get {
                return ResourceManager.GetString("Horizontal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_blink {
            get {
                object obj = ResourceManager.GetObject("icon_anim_blink", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_musbass {
            get {
                object obj = ResourceManager.GetObject("icon_anim_musbass", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_musicmedium {
            get {
                object obj = ResourceManager.GetObject("icon_anim_musicmedium", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_mustreble {
            get {
                object obj = ResourceManager.GetObject("icon_anim_mustreble", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_musvolume {
            get {
                object obj = ResourceManager.GetObject("icon_anim_musvolume", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_rotx {
            get {
                object obj = ResourceManager.GetObject("icon_anim_rotx", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_rotxyz {
            get {
                object obj = ResourceManager.GetObject("icon_anim_rotxyz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_roty {
            get {
                object obj = ResourceManager.GetObject("icon_anim_roty", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_rotz {
            get {
                object obj = ResourceManager.GetObject("icon_anim_rotz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_shake {
            get {
                object obj = ResourceManager.GetObject("icon_anim_shake", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_sinus {
            get {
                object obj = ResourceManager.GetObject("icon_anim_sinus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_turnletter {
            get {
                object obj = ResourceManager.GetObject("icon_anim_turnletter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_turnzoomletter {
            get {
                object obj = ResourceManager.GetObject("icon_anim_turnzoomletter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_zoomletter {
            get {
                object obj = ResourceManager.GetObject("icon_anim_zoomletter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_border {
            get {
                object obj = ResourceManager.GetObject("Icon_border", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_boing {
            get {
                object obj = ResourceManager.GetObject("icon_trans_boing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_charcol {
            get {
                object obj = ResourceManager.GetObject("icon_trans_charcol", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_charfade {
            get {
                object obj = ResourceManager.GetObject("icon_trans_charfade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_fade {
            get {
                object obj = ResourceManager.GetObject("icon_trans_fade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_fire {
            get {
                object obj = ResourceManager.GetObject("icon_trans_fire", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_frombottom {
            get {
                object obj = ResourceManager.GetObject("icon_trans_frombottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_fromleft {
            get {
                object obj = ResourceManager.GetObject("icon_trans_fromleft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MovieExportQuality {
            get {
                return ResourceManager.GetString("MovieExportQuality", resourceCulture);
            }
        }
        
        internal static string MovieExportQuality1 {
            get {
                return ResourceManager.GetString("MovieExportQuality1", resourceCulture);
            }
        }
        
        internal static string MovieExportQuality2 {
            get {
                return ResourceManager.GetString("MovieExportQuality2", resourceCulture);
            }
        }
        
        internal static string MovieExportQuality3 {
            get {
                return ResourceManager.GetString("MovieExportQuality3", resourceCulture);
            }
        }
        
        internal static string MovieExportQuality4 {
            get {
                return ResourceManager.GetString("MovieExportQuality4", resourceCulture);
            }
        }
        
        internal static string MovieExportVideoGroup {
            get {
                return ResourceManager.GetString("MovieExportVideoGroup", resourceCulture);
            }
        }
        
        internal static string MovieExportWarning1 {
            get {
                return ResourceManager.GetString("MovieExportWarning1", resourceCulture);
            }
        }
        
        internal static string MovieExportWarning2 {
            get {
                return ResourceManager.GetString("MovieExportWarning2", resourceCulture);
            }
        }
        
        internal static string MovieExportWarning3 {
            get {
                return ResourceManager.GetString("MovieExportWarning3", resourceCulture);
            }
        }
        
        internal static string MovieExportWidth {
            get {
                return ResourceManager.GetString("MovieExportWidth", resourceCulture);
            }
        }
        
        internal static string MovieFilter {
            get {
                return ResourceManager.GetString("MovieFilter", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem0 {
            get {
                return ResourceManager.GetString("MovieFilterItem0", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem1 {
            get {
                return ResourceManager.GetString("MovieFilterItem1", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem10 {
            get {
                return ResourceManager.GetString("MovieFilterItem10", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem11 {
            get {
                return ResourceManager.GetString("MovieFilterItem11", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem12 {
            get {
                return ResourceManager.GetString("MovieFilterItem12", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem13 {
            get {
                return ResourceManager.GetString("MovieFilterItem13", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem14 {
            get {
                return ResourceManager.GetString("MovieFilterItem14", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem2 {
            get {
                return ResourceManager.GetString("MovieFilterItem2", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem3 {
            get {
                return ResourceManager.GetString("MovieFilterItem3", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem4 {
            get {
                return ResourceManager.GetString("MovieFilterItem4", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem5 {
            get {
                return ResourceManager.GetString("MovieFilterItem5", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem6 {
            get {
                return ResourceManager.GetString("MovieFilterItem6", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem7 {
            get {
                return ResourceManager.GetString("MovieFilterItem7", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem8 {
            get {
                return ResourceManager.GetString("MovieFilterItem8", resourceCulture);
            }
        }
        
        internal static string MovieFilterItem9 {
            get {
                return ResourceManager.GetString("MovieFilterItem9", resourceCulture);
            }
        }
        
        internal static string MovingShapes {
            get {
                return ResourceManager.GetString("MovingShapes", resourceCulture);
            }
        }
        
        internal static string MovingShapes2 {
            get {
                return ResourceManager.GetString("MovingShapes2", resourceCulture);
            }
        }
        
        internal static string musicGroupText {
            get {
                return ResourceManager.GetString("musicGroupText", resourceCulture);
            }
        }
        
        internal static string musicLabel {
            get {
                return ResourceManager.GetString("musicLabel", resourceCulture);
            }
        }
        
        internal static string NameMovie {
            get {
                return ResourceManager.GetString("NameMovie", resourceCulture);
            }
        }
        
        internal static string NewDocumentBanner {
            get {
                return ResourceManager.GetString("NewDocumentBanner", resourceCulture);
            }
        }
        
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        internal static string NotAvailable {
            get {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }
        
        internal static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        
        internal static string objEffect3DLetterFade {
            get {
                return ResourceManager.GetString("objEffect3DLetterFade", resourceCulture);
            }
        }
        
        internal static string objEffect3DLetterHide {
            get {
                return ResourceManager.GetString("objEffect3DLetterHide", resourceCulture);
            }
        }
        
        internal static string objEffect3DLetterShow {
            get {
                return ResourceManager.GetString("objEffect3DLetterShow", resourceCulture);
            }
        }
        
        internal static string objEffect3DParticle {
            get {
                return ResourceManager.GetString("objEffect3DParticle", resourceCulture);
            }
        }
        
        internal static string objEffect3DSparks {
            get {
                return ResourceManager.GetString("objEffect3DSparks", resourceCulture);
            }
        }
        
        internal static string objEffect3DTorch {
            get {
                return ResourceManager.GetString("objEffect3DTorch", resourceCulture);
            }
        }
        
        internal static string objEffect3DTurnAndZoom {
            get {
                return ResourceManager.GetString("objEffect3DTurnAndZoom", resourceCulture);
            }
        }
        
        internal static string objEffectBoing {
            get {
                return ResourceManager.GetString("objEffectBoing", resourceCulture);
            }
        }
        
        internal static string ObjEffectCharSpacingBoing {
            get {
                return ResourceManager.GetString("ObjEffectCharSpacingBoing", resourceCulture);
            }
        }
        
        internal static string objEffectFade {
            get {
                return ResourceManager.GetString("objEffectFade", resourceCulture);
            }
        }
        
        internal static string ObjEffectFollowPath {
            get {
                return ResourceManager.GetString("ObjEffectFollowPath", resourceCulture);
            }
        }
        
        internal static string ObjEffectFromBottom {
            get {
                return ResourceManager.GetString("ObjEffectFromBottom", resourceCulture);
            }
        }
        
        internal static string ObjEffectFromBottom2 {
            get {
                return ResourceManager.GetString("ObjEffectFromBottom2", resourceCulture);
            }
        }
        
        internal static string ObjEffectFromBottom3 {
            get {
                return ResourceManager.GetString("ObjEffectFromBottom3", resourceCulture);
            }
        }
        
        internal static string ObjEffectFromLeft {
            get {
                return ResourceManager.GetString("ObjEffectFromLeft", resourceCulture);
            }
        }
        
        internal static string ObjEffectFromLeft2 {
            get {
                return ResourceManager.GetString("ObjEffectFromLeft2", resourceCulture);
            }
        }
        
        internal static string ObjEffectFromLeft3 {
            get {
                return ResourceManager.GetString("ObjEffectFromLeft3", resourceCulture);
            }
        }
        
        internal static string ObjEffectFromRight {
            get {
                return ResourceManager.GetString("ObjEffectFromRight", resourceCulture);
            }
        }
        
        internal static string ObjEffectFromRight2 {
            get {
                return ResourceManager.GetString("ObjEffectFromRight2", resourceCulture);
            }
        }
        
        internal static string ObjEffectFromRight3 {
            get {
                return ResourceManager.GetString("ObjEffectFromRight3", resourceCulture);
            }
        }
        
        internal static string ObjEffectFromTop {
            get {
                return ResourceManager.GetString("ObjEffectFromTop", resourceCulture);
            }
        }
        
        internal static string ObjEffectFromTop2 {
            get {
                return ResourceManager.GetString("ObjEffectFromTop2", resourceCulture);
            }
        }
        
        internal static string ObjEffectFromTop3 {
            get {
                return ResourceManager.GetString("ObjEffectFromTop3", resourceCulture);
            }
        }
        
        internal static string objEffectNone {
            get {
                return ResourceManager.GetString("objEffectNone", resourceCulture);
            }
        }
        
        internal static string ObjEffectRotation {
            get {
                return ResourceManager.GetString("ObjEffectRotation", resourceCulture);
            }
        }
        
        internal static string ObjEffectRotation2 {
            get {
                return ResourceManager.GetString("ObjEffectRotation2", resourceCulture);
            }
        }
        
        internal static string ObjEffectToBottom {
            get {
                return ResourceManager.GetString("ObjEffectToBottom", resourceCulture);
            }
        }
        
        internal static string ObjEffectToBottom2 {
            get {
                return ResourceManager.GetString("ObjEffectToBottom2", resourceCulture);
            }
        }
        
        internal static string ObjEffectToBottom3 {
            get {
                return ResourceManager.GetString("ObjEffectToBottom3", resourceCulture);
            }
        }
        
        internal static string ObjEffectToLeft {
            get {
                return ResourceManager.GetString("ObjEffectToLeft", resourceCulture);
            }
        }
        
        internal static string ObjEffectToLeft2 {
            get {
                return ResourceManager.GetString("ObjEffectToLeft2", resourceCulture);
            }
        }
        
        internal static string ObjEffectToLeft3 {
            get {
                return ResourceManager.GetString("ObjEffectToLeft3", resourceCulture);
            }
        }
        
        internal static string ObjEffectToRight {
            get {
                return ResourceManager.GetString("ObjEffectToRight", resourceCulture);
            }
        }
        
        internal static string ObjEffectToRight2 {
            get {
                return ResourceManager.GetString("ObjEffectToRight2", resourceCulture);
            }
        }
        
        internal static string ObjEffectToRight3 {
            get {
                return ResourceManager.GetString("ObjEffectToRight3", resourceCulture);
            }
        }
        
        internal static string ObjEffectToTop {
            get {
                return ResourceManager.GetString("ObjEffectToTop", resourceCulture);
            }
        }
        
        internal static string ObjEffectToTop2 {
            get {
                return ResourceManager.GetString("ObjEffectToTop2", resourceCulture);
            }
        }
        
        internal static string ObjEffectToTop3 {
            get {
                return ResourceManager.GetString("ObjEffectToTop3", resourceCulture);
            }
        }
        
        internal static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        
        internal static string OffsetStartX {
            get {
                return ResourceManager.GetString("OffsetStartX", resourceCulture);
            }
        }
        
        internal static string OffsetStartY {
            get {
                return ResourceManager.GetString("OffsetStartY", resourceCulture);
            }
        }
        
        internal static string OffsetStartZ {
            get {
                return ResourceManager.GetString("OffsetStartZ", resourceCulture);
            }
        }
        
        internal static string OffsetWidthX {
            get {
                return ResourceManager.GetString("OffsetWidthX", resourceCulture);
            }
        }
        
        internal static string OffsetWidthY {
            get {
                return ResourceManager.GetString("OffsetWidthY", resourceCulture);
            }
        }
        
        internal static string OffsetWidthZ {
            get {
                return ResourceManager.GetString("OffsetWidthZ", resourceCulture);
            }
        }
        
        internal static string okLabel {
            get {
                return ResourceManager.GetString("okLabel", resourceCulture);
            }
        }
        
        internal static string Opacity {
            get {
                return ResourceManager.GetString("Opacity", resourceCulture);
            }
        }
        
        internal static string OptionHardware {
            get {
                return ResourceManager.GetString("OptionHardware", resourceCulture);
            }
        }
        
        internal static string OptionLanguage {
            get {
                return ResourceManager.GetString("OptionLanguage", resourceCulture);
            }
        }
        
        internal static string OptionLanguage_de {
            get {
                return ResourceManager.GetString("OptionLanguage_de", resourceCulture);
            }
        }
        
        internal static string OptionLanguage_en {
            get {
                return ResourceManager.GetString("OptionLanguage_en", resourceCulture);
            }
        }
        
        internal static string OptionLanguage_es {
            get {
                return ResourceManager.GetString("OptionLanguage_es", resourceCulture);
            }
        }
        
        internal static string OptionLanguage_fr {
            get {
                return ResourceManager.GetString("OptionLanguage_fr", resourceCulture);
            }
        }
        
        internal static string OptionLanguage_it {
            get {
                return ResourceManager.GetString("OptionLanguage_it", resourceCulture);
            }
        }
        
        internal static string OptionLanguage_nl {
            get {
                return ResourceManager.GetString("OptionLanguage_nl", resourceCulture);
            }
        }
        
        internal static string OptionLanguageDefault {
            get {
                return ResourceManager.GetString("OptionLanguageDefault", resourceCulture);
            }
        }
        
        internal static string OptionLanguageDescription {
            get {
                return ResourceManager.GetString("OptionLanguageDescription", resourceCulture);
            }
        }
        
        internal static string OptionLanguageTitle {
            get {
                return ResourceManager.GetString("OptionLanguageTitle", resourceCulture);
            }
        }
        
        internal static string OptionMovieCodecCaution1 {
            get {
                return ResourceManager.GetString("OptionMovieCodecCaution1", resourceCulture);
            }
        }
        
        internal static string OptionMovieCodecCaution2 {
            get {
                return ResourceManager.GetString("OptionMovieCodecCaution2", resourceCulture);
            }
        }
        
        internal static string OptionSecondScreen {
            get {
                return ResourceManager.GetString("OptionSecondScreen", resourceCulture);
            }
        }
        
        internal static string OptionsMovieCodecLabel {
            get {
                return ResourceManager.GetString("OptionsMovieCodecLabel", resourceCulture);
            }
        }
        
        internal static string OptionsSkin1 {
            get {
                return ResourceManager.GetString("OptionsSkin1", resourceCulture);
            }
        }
        
        internal static string OptionsSkin2 {
            get {
                return ResourceManager.GetString("OptionsSkin2", resourceCulture);
            }
        }
        
        internal static string OptionsSkin3 {
            get {
                return ResourceManager.GetString("OptionsSkin3", resourceCulture);
            }
        }
        
        internal static string OptionsSkin4 {
            get {
                return ResourceManager.GetString("OptionsSkin4", resourceCulture);
            }
        }
        
        internal static string OptionsSkinLabel {
            get {
                return ResourceManager.GetString("OptionsSkinLabel", resourceCulture);
            }
        }
        
        internal static string OptionsTitleBanner {
            get {
                return ResourceManager.GetString("OptionsTitleBanner", resourceCulture);
            }
        }
        
        internal static string OuterAngle {
            get {
                return ResourceManager.GetString("OuterAngle", resourceCulture);
            }
        }
        
        internal static string ParticleChangeSizeLabel {
            get {
                return ResourceManager.GetString("ParticleChangeSizeLabel", resourceCulture);
            }
        }
        
        internal static string ParticleEndColorLabel {
            get {
                return ResourceManager.GetString("ParticleEndColorLabel", resourceCulture);
            }
        }
        
        internal static string ParticleInitialSizeLabel {
            get {
                return ResourceManager.GetString("ParticleInitialSizeLabel", resourceCulture);
            }
        }
        
        internal static string ParticleMaxSizeLabel {
            get {
                return ResourceManager.GetString("ParticleMaxSizeLabel", resourceCulture);
            }
        }
        
        internal static string ParticleOtherBlend {
            get {
                return ResourceManager.GetString("ParticleOtherBlend", resourceCulture);
            }
        }
        
        internal static string ParticleOtherBlend0 {
            get {
                return ResourceManager.GetString("ParticleOtherBlend0", resourceCulture);
            }
        }
        
        internal static string ParticleOtherBlend1 {
            get {
                return ResourceManager.GetString("ParticleOtherBlend1", resourceCulture);
            }
        }
        
        internal static string ParticleOtherNearCamera {
            get {
                return ResourceManager.GetString("ParticleOtherNearCamera", resourceCulture);
            }
        }
        
        internal static string ParticleOtherPulsation {
            get {
                return ResourceManager.GetString("ParticleOtherPulsation", resourceCulture);
            }
        }
        
        internal static string ParticlePhysicsElasticity {
            get {
                return ResourceManager.GetString("ParticlePhysicsElasticity", resourceCulture);
            }
        }
        
        internal static string ParticlePhysicsGroundHeight {
            get {
                return ResourceManager.GetString("ParticlePhysicsGroundHeight", resourceCulture);
            }
        }
        
        internal static string ParticlePhysicsLifetime {
            get {
                return ResourceManager.GetString("ParticlePhysicsLifetime", resourceCulture);
            }
        }
        
        internal static string PArticlePhysicsMaxBounce {
            get {
                return ResourceManager.GetString("PArticlePhysicsMaxBounce", resourceCulture);
            }
        }
        
        internal static string ParticlePhysicsWeight {
            get {
                return ResourceManager.GetString("ParticlePhysicsWeight", resourceCulture);
            }
        }
        
        internal static string ParticlePhysicsWeightVariation {
            get {
                return ResourceManager.GetString("ParticlePhysicsWeightVariation", resourceCulture);
            }
        }
        
        internal static string ParticleRotationCircularMotion {
            get {
                return ResourceManager.GetString("ParticleRotationCircularMotion", resourceCulture);
            }
        }
        
        internal static string ParticleRotationHorizontalAlign {
            get {
                return ResourceManager.GetString("ParticleRotationHorizontalAlign", resourceCulture);
            }
        }
        
        internal static string ParticleRotationHorizontalAlign0 {
            get {
                return ResourceManager.GetString("ParticleRotationHorizontalAlign0", resourceCulture);
            }
        }
        
        internal static string ParticleRotationHorizontalAlign1 {
            get {
                return ResourceManager.GetString("ParticleRotationHorizontalAlign1", resourceCulture);
            }
        }
        
        internal static string ParticleRotationMode {
            get {
                return ResourceManager.GetString("ParticleRotationMode", resourceCulture);
            }
        }
        
        internal static string ParticleRotationMode0 {
            get {
                return ResourceManager.GetString("ParticleRotationMode0", resourceCulture);
            }
        }
        
        internal static string ParticleRotationMode1 {
            get {
                return ResourceManager.GetString("ParticleRotationMode1", resourceCulture);
            }
        }
        
        internal static string ParticleRotationMode2 {
            get {
                return ResourceManager.GetString("ParticleRotationMode2", resourceCulture);
            }
        }
        
        internal static string ParticleRotationValue {
            get {
                return ResourceManager.GetString("ParticleRotationValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap particles_ds_preview {
            get {
                object obj = ResourceManager.GetObject("particles_ds_preview", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ParticlesH {
            get {
                return ResourceManager.GetString("ParticlesH", resourceCulture);
            }
        }
        
        internal static string ParticleSpeedChangeLabel {
            get {
                return ResourceManager.GetString("ParticleSpeedChangeLabel", resourceCulture);
            }
        }
        
        internal static string ParticleSpeedLabel {
            get {
                return ResourceManager.GetString("ParticleSpeedLabel", resourceCulture);
            }
        }
        
        internal static string ParticleSpeedRandomX {
            get {
                return ResourceManager.GetString("ParticleSpeedRandomX", resourceCulture);
            }
        }
        
        internal static string ParticleSpeedRandomY {
            get {
                return ResourceManager.GetString("ParticleSpeedRandomY", resourceCulture);
            }
        }
        
        internal static string ParticleSpeedRandomZ {
            get {
                return ResourceManager.GetString("ParticleSpeedRandomZ", resourceCulture);
            }
        }
        
        internal static string ParticleSpeedVariationLabel {
            get {
                return ResourceManager.GetString("ParticleSpeedVariationLabel", resourceCulture);
            }
        }
        
        internal static string ParticleStartColorLabel {
            get {
                return ResourceManager.GetString("ParticleStartColorLabel", resourceCulture);
            }
        }
        
        internal static string ParticlesV {
            get {
                return ResourceManager.GetString("ParticlesV", resourceCulture);
            }
        }
        
        internal static string ParticleType_Bubble {
            get {
                return ResourceManager.GetString("ParticleType_Bubble", resourceCulture);
            }
        }
        
        internal static string ParticleType_Flare {
            get {
                return ResourceManager.GetString("ParticleType_Flare", resourceCulture);
            }
        }
        
        internal static string ParticleType_Flare2 {
            get {
                return ResourceManager.GetString("ParticleType_Flare2", resourceCulture);
            }
        }
        
        internal static string ParticleType_Flare3 {
            get {
                return ResourceManager.GetString("ParticleType_Flare3", resourceCulture);
            }
        }
        
        internal static string ParticleType_Flare4 {
            get {
                return ResourceManager.GetString("ParticleType_Flare4", resourceCulture);
            }
        }
        
        internal static string ParticleType_Heart {
            get {
                return ResourceManager.GetString("ParticleType_Heart", resourceCulture);
            }
        }
        
        internal static string ParticleType_Line {
            get {
                return ResourceManager.GetString("ParticleType_Line", resourceCulture);
            }
        }
        
        internal static string ParticleType_Line2 {
            get {
                return ResourceManager.GetString("ParticleType_Line2", resourceCulture);
            }
        }
        
        internal static string ParticleType_Ring {
            get {
                return ResourceManager.GetString("ParticleType_Ring", resourceCulture);
            }
        }
        
        internal static string ParticleType_Smoke1 {
            get {
                return ResourceManager.GetString("ParticleType_Smoke1", resourceCulture);
            }
        }
        
        internal static string ParticleType_Smoke2 {
            get {
                return ResourceManager.GetString("ParticleType_Smoke2", resourceCulture);
            }
        }
        
        internal static string ParticleType_Snowflake {
            get {
                return ResourceManager.GetString("ParticleType_Snowflake", resourceCulture);
            }
        }
        
        internal static string ParticleType_Snowflake2 {
            get {
                return ResourceManager.GetString("ParticleType_Snowflake2", resourceCulture);
            }
        }
        
        internal static string ParticleType_Splash {
            get {
                return ResourceManager.GetString("ParticleType_Splash", resourceCulture);
            }
        }
        
        internal static string ParticleType_Star {
            get {
                return ResourceManager.GetString("ParticleType_Star", resourceCulture);
            }
        }
        
        internal static string ParticleVariationSizeLabel {
            get {
                return ResourceManager.GetString("ParticleVariationSizeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap password16 {
            get {
                object obj = ResourceManager.GetObject("password16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        internal static string Picture {
            get {
                return ResourceManager.GetString("Picture", resourceCulture);
            }
        }
        
        internal static string PlanetEarth {
            get {
                return ResourceManager.GetString("PlanetEarth", resourceCulture);
            }
        }
        
        internal static string PlanetJupiter {
            get {
                return ResourceManager.GetString("PlanetJupiter", resourceCulture);
            }
        }
        
        internal static string PlanetLabel {
            get {
                return ResourceManager.GetString("PlanetLabel", resourceCulture);
            }
        }
        
        internal static string PlanetMars {
            get {
                return ResourceManager.GetString("PlanetMars", resourceCulture);
            }
        }
        
        internal static string PlanetMercury {
            get {
                return ResourceManager.GetString("PlanetMercury", resourceCulture);
            }
        }
        
        internal static string PlanetNeptun {
            get {
                return ResourceManager.GetString("PlanetNeptun", resourceCulture);
            }
        }
        
        internal static string PlanetPluto {
            get {
                return ResourceManager.GetString("PlanetPluto", resourceCulture);
            }
        }
        
        internal static string PlanetSaturn {
            get {
                return ResourceManager.GetString("PlanetSaturn", resourceCulture);
            }
        }
        
        internal static string PlanetUranus {
            get {
                return ResourceManager.GetString("PlanetUranus", resourceCulture);
            }
        }
        
        internal static string PlanetVenus {
            get {
                return ResourceManager.GetString("PlanetVenus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap player_one16 {
            get {
                object obj = ResourceManager.GetObject("player_one16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap player_play16 {
            get {
                object obj = ResourceManager.GetObject("player_play16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PPExportSuccess {
            get {
                return ResourceManager.GetString("PPExportSuccess", resourceCulture);
            }
        }
        
        internal static string PPImportSlideNumber {
            get {
                return ResourceManager.GetString("PPImportSlideNumber", resourceCulture);
            }
        }
        
        internal static string PPMovieNotAvailable {
            get {
                return ResourceManager.GetString("PPMovieNotAvailable", resourceCulture);
            }
        }
        
        internal static string PPTitleExport {
            get {
                return ResourceManager.GetString("PPTitleExport", resourceCulture);
            }
        }
        
        internal static string PPTitleImport {
            get {
                return ResourceManager.GetString("PPTitleImport", resourceCulture);
            }
        }
        
        internal static string previewBrowserLabel {
            get {
                return ResourceManager.GetString("previewBrowserLabel", resourceCulture);
            }
        }
        
        internal static string previewLabel {
            get {
                return ResourceManager.GetString("previewLabel", resourceCulture);
            }
        }
        
        internal static string PreviewOneLabel {
            get {
                return ResourceManager.GetString("PreviewOneLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap printer16 {
            get {
                object obj = ResourceManager.GetObject("printer16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap printer64 {
            get {
                object obj = ResourceManager.GetObject("printer64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PrintHandout {
            get {
                return ResourceManager.GetString("PrintHandout", resourceCulture);
            }
        }
        
        internal static string PrintHandoutNote {
            get {
                return ResourceManager.GetString("PrintHandoutNote", resourceCulture);
            }
        }
        
        internal static string PrintMenu {
            get {
                return ResourceManager.GetString("PrintMenu", resourceCulture);
            }
        }
        
        internal static string PrintPage {
            get {
                return ResourceManager.GetString("PrintPage", resourceCulture);
            }
        }
        
        internal static string PrintPagePreview {
            get {
                return ResourceManager.GetString("PrintPagePreview", resourceCulture);
            }
        }
        
        internal static string PrintPageSetup {
            get {
                return ResourceManager.GetString("PrintPageSetup", resourceCulture);
            }
        }
        
        internal static string PrintSlide {
            get {
                return ResourceManager.GetString("PrintSlide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pro {
            get {
                object obj = ResourceManager.GetObject("pro", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string RandomMovesCheck1 {
            get {
                return ResourceManager.GetString("RandomMovesCheck1", resourceCulture);
            }
        }
        
        internal static string RandomMovesCheck2 {
            get {
                return ResourceManager.GetString("RandomMovesCheck2", resourceCulture);
            }
        }
        
        internal static string Rectangle {
            get {
                return ResourceManager.GetString("Rectangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap redo {
            get {
                object obj = ResourceManager.GetObject("redo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Reflection {
            get {
                return ResourceManager.GetString("Reflection", resourceCulture);
            }
        }
        
        internal static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        internal static string RefreshingThumbnails {
            get {
                return ResourceManager.GetString("RefreshingThumbnails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap right_text {
            get {
                object obj = ResourceManager.GetObject("right_text", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string RightFast {
            get {
                return ResourceManager.GetString("RightFast", resourceCulture);
            }
        }
        
        internal static string RightSlow {
            get {
                return ResourceManager.GetString("RightSlow", resourceCulture);
            }
        }
        
        internal static string RightVeryFast {
            get {
                return ResourceManager.GetString("RightVeryFast", resourceCulture);
            }
        }
        
        internal static string RightVerySlow {
            get {
                return ResourceManager.GetString("RightVerySlow", resourceCulture);
            }
        }
        
        internal static string RotateSpeedLabel {
            get {
                return ResourceManager.GetString("RotateSpeedLabel", resourceCulture);
            }
        }
        
        internal static string SaveAccessDenied {
            get {
                return ResourceManager.GetString("SaveAccessDenied", resourceCulture);
            }
        }
        
        internal static string SaveAsTemplate {
            get {
                return ResourceManager.GetString("SaveAsTemplate", resourceCulture);
            }
        }
        
        internal static string ScaleLabel {
            get {
                return ResourceManager.GetString("ScaleLabel", resourceCulture);
            }
        }
        
        internal static string ScaleProperty {
            get {
                return ResourceManager.GetString("ScaleProperty", resourceCulture);
            }
        }
        
        internal static string SecondColorLabel {
            get {
                return ResourceManager.GetString("SecondColorLabel", resourceCulture);
            }
        }
        
        internal static string SecondPicture {
            get {
                return ResourceManager.GetString("SecondPicture", resourceCulture);
            }
        }
        
        internal static string SecondsLabel {
            get {
                return ResourceManager.GetString("SecondsLabel", resourceCulture);
            }
        }
        
        internal static string SEFLoading {
            get {
                return ResourceManager.GetString("SEFLoading", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_EnterLabel_Banner {
            get {
                return ResourceManager.GetString("SerialNumberDialog_EnterLabel_Banner", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_LinkLabel_Banner {
            get {
                return ResourceManager.GetString("SerialNumberDialog_LinkLabel_Banner", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_QuitButton {
            get {
                return ResourceManager.GetString("SerialNumberDialog_QuitButton", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_RegisterButton {
            get {
                return ResourceManager.GetString("SerialNumberDialog_RegisterButton", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_SerialLabel {
            get {
                return ResourceManager.GetString("SerialNumberDialog_SerialLabel", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_SubTitleLabel_Banner {
            get {
                return ResourceManager.GetString("SerialNumberDialog_SubTitleLabel_Banner", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_Title {
            get {
                return ResourceManager.GetString("SerialNumberDialog_Title", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_TitleLabel_Banner {
            get {
                return ResourceManager.GetString("SerialNumberDialog_TitleLabel_Banner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap settings_global {
            get {
                object obj = ResourceManager.GetObject("settings_global", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string SettingsClickTagRadioClickTag {
            get {
                return ResourceManager.GetString("SettingsClickTagRadioClickTag", resourceCulture);
            }
        }
        
        internal static string SettingsClickTagTitle {
            get {
                return ResourceManager.GetString("SettingsClickTagTitle", resourceCulture);
            }
        }
        
        internal static string SettingsClickTagUrl {
            get {
                return ResourceManager.GetString("SettingsClickTagUrl", resourceCulture);
            }
        }
        
        internal static string SettingsClickTagUrlExample {
            get {
                return ResourceManager.GetString("SettingsClickTagUrlExample", resourceCulture);
            }
        }
        
        internal static string SettingsFPS {
            get {
                return ResourceManager.GetString("SettingsFPS", resourceCulture);
            }
        }
        
        internal static string SettingsHeight {
            get {
                return ResourceManager.GetString("SettingsHeight", resourceCulture);
            }
        }
        
        internal static string SettingsMSClickTagRadioClickTag {
            get {
                return ResourceManager.GetString("SettingsMSClickTagRadioClickTag", resourceCulture);
            }
        }
        
        internal static string SettingsWidth {
            get {
                return ResourceManager.GetString("SettingsWidth", resourceCulture);
            }
        }
        
        internal static string Shadow {
            get {
                return ResourceManager.GetString("Shadow", resourceCulture);
            }
        }
        
        internal static string ShapeColor {
            get {
                return ResourceManager.GetString("ShapeColor", resourceCulture);
            }
        }
        
        internal static string ShapeLabel {
            get {
                return ResourceManager.GetString("ShapeLabel", resourceCulture);
            }
        }
        
        internal static string SixthPicture {
            get {
                return ResourceManager.GetString("SixthPicture", resourceCulture);
            }
        }
        
        internal static string SizeLabel {
            get {
                return ResourceManager.GetString("SizeLabel", resourceCulture);
            }
        }
        
        internal static string SizeProperty {
            get {
                return ResourceManager.GetString("SizeProperty", resourceCulture);
            }
        }
        
        internal static string Slow {
            get {
                return ResourceManager.GetString("Slow", resourceCulture);
            }
        }
        
        internal static string SmallSize {
            get {
                return ResourceManager.GetString("SmallSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap sound48 {
            get {
                object obj = ResourceManager.GetObject("sound48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string SpeedLabel {
            get {
                return ResourceManager.GetString("SpeedLabel", resourceCulture);
            }
        }
        
        internal static string StandardMode {
            get {
                return ResourceManager.GetString("StandardMode", resourceCulture);
            }
        }
        
        internal static string Star {
            get {
                return ResourceManager.GetString("Star", resourceCulture);
            }
        }
        
        internal static string Star2 {
            get {
                return ResourceManager.GetString("Star2", resourceCulture);
            }
        }
        
        internal static string StartEffect {
            get {
                return ResourceManager.GetString("StartEffect", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX100 {
            get {
                return ResourceManager.GetString("StartEndImgFX100", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX101 {
            get {
                return ResourceManager.GetString("StartEndImgFX101", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX102 {
            get {
                return ResourceManager.GetString("StartEndImgFX102", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX103 {
            get {
                return ResourceManager.GetString("StartEndImgFX103", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX104 {
            get {
                return ResourceManager.GetString("StartEndImgFX104", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX105 {
            get {
                return ResourceManager.GetString("StartEndImgFX105", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX106 {
            get {
                return ResourceManager.GetString("StartEndImgFX106", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX201 {
            get {
                return ResourceManager.GetString("StartEndImgFX201", resourceCulture);
            }
        }
        
        internal static string Stopped {
            get {
                return ResourceManager.GetString("Stopped", resourceCulture);
            }
        }
        
        internal static string Stretch {
            get {
                return ResourceManager.GetString("Stretch", resourceCulture);
            }
        }
        
        internal static string SubscriptionDescription {
            get {
                return ResourceManager.GetString("SubscriptionDescription", resourceCulture);
            }
        }
        
        internal static string SubscriptionEmail {
            get {
                return ResourceManager.GetString("SubscriptionEmail", resourceCulture);
            }
        }
        
        internal static string SubscriptionMenu {
            get {
                return ResourceManager.GetString("SubscriptionMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap success128 {
            get {
                object obj = ResourceManager.GetObject("success128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Sun1 {
            get {
                return ResourceManager.GetString("Sun1", resourceCulture);
            }
        }
        
        internal static string Sun2 {
            get {
                return ResourceManager.GetString("Sun2", resourceCulture);
            }
        }
        
        internal static string t2dTextLabel {
            get {
                return ResourceManager.GetString("t2dTextLabel", resourceCulture);
            }
        }
        
        internal static string TabBack {
            get {
                return ResourceManager.GetString("TabBack", resourceCulture);
            }
        }
        
        internal static string TabBorder {
            get {
                return ResourceManager.GetString("TabBorder", resourceCulture);
            }
        }
        
        internal static string TabEndTransition {
            get {
                return ResourceManager.GetString("TabEndTransition", resourceCulture);
            }
        }
        
        internal static string TabMain {
            get {
                return ResourceManager.GetString("TabMain", resourceCulture);
            }
        }
        
        internal static string TabStartTransition {
            get {
                return ResourceManager.GetString("TabStartTransition", resourceCulture);
            }
        }
    }
}
