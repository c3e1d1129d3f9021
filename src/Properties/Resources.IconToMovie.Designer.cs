namespace GalleNia.Properties
{
  internal partial class Resources {
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap icon_trans_fromright {
      get {
        object obj = ResourceManager.GetObject("icon_trans_fromright", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap icon_trans_fromtop {
      get {
        object obj = ResourceManager.GetObject("icon_trans_fromtop", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap icon_trans_none {
      get {
        object obj = ResourceManager.GetObject("icon_trans_none", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap icon_trans_rotate {
      get {
        object obj = ResourceManager.GetObject("icon_trans_rotate", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap icon_trans_sparks {
      get {
        object obj = ResourceManager.GetObject("icon_trans_sparks", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap icon_trans_stars {
      get {
        object obj = ResourceManager.GetObject("icon_trans_stars", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap icon_trans_tobottom {
      get {
        object obj = ResourceManager.GetObject("icon_trans_tobottom", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap icon_trans_toleft {
      get {
        object obj = ResourceManager.GetObject("icon_trans_toleft", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap icon_trans_toright {
      get {
        object obj = ResourceManager.GetObject("icon_trans_toright", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap icon_trans_totop {
      get {
        object obj = ResourceManager.GetObject("icon_trans_totop", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap icon_transition {
      get {
        object obj = ResourceManager.GetObject("icon_transition", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap icon_transition_24 {
      get {
        object obj = ResourceManager.GetObject("icon_transition_24", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_3dhorz {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_3dhorz", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_3drot1 {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_3drot1", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_3drot2 {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_3drot2", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_3dvert {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_3dvert", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_3dwin {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_3dwin", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap icon_transition_abc {
      get {
        object obj = ResourceManager.GetObject("icon_transition_abc", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_be230 {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_be230", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_be240 {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_be240", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_blur {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_blur", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_cube {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_cube", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_door {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_door", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_explosion {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_explosion", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_fade {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_fade", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_falldown {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_falldown", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_flippage {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_flippage", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_glass {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_glass", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_glow {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_glow", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_grayscale {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_grayscale", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_melt {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_melt", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_nextpage {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_nextpage", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_none {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_none", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_panning {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_panning", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_panning_particle {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_panning_particle", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_paperroll {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_paperroll", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_scissors {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_scissors", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_sparks {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_sparks", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_television {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_television", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap icon_transition_textnoorder {
      get {
        object obj = ResourceManager.GetObject("icon_transition_textnoorder", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_tilealpha {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_tilealpha", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_tilepattern {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_tilepattern", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_windowsblin {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_windowsblin", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Icon_transition_youtube {
      get {
        object obj = ResourceManager.GetObject("Icon_transition_youtube", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap image {
      get {
        object obj = ResourceManager.GetObject("image", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string ImageCheckBoxLabel {
      get {
        return ResourceManager.GetString("ImageCheckBoxLabel", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string ImageGBLabel {
      get {
        return ResourceManager.GetString("ImageGBLabel", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap imageicon {
      get {
        object obj = ResourceManager.GetObject("imageicon", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string ImageLabel {
      get {
        return ResourceManager.GetString("ImageLabel", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap imageMode01 {
      get {
        object obj = ResourceManager.GetObject("imageMode01", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap imageMode11 {
      get {
        object obj = ResourceManager.GetObject("imageMode11", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap imageMode21 {
      get {
        object obj = ResourceManager.GetObject("imageMode21", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap imageMode31 {
      get {
        object obj = ResourceManager.GetObject("imageMode31", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap imageMode41 {
      get {
        object obj = ResourceManager.GetObject("imageMode41", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap imageMode51 {
      get {
        object obj = ResourceManager.GetObject("imageMode51", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap imageMode61 {
      get {
        object obj = ResourceManager.GetObject("imageMode61", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap imageMode71 {
      get {
        object obj = ResourceManager.GetObject("imageMode71", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap imageMode81 {
      get {
        object obj = ResourceManager.GetObject("imageMode81", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap imageMode91 {
      get {
        object obj = ResourceManager.GetObject("imageMode91", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string imageNameLabel {
      get {
        return ResourceManager.GetString("imageNameLabel", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string InfiniteLabel {
      get {
        return ResourceManager.GetString("InfiniteLabel", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string Infinity {
      get {
        return ResourceManager.GetString("Infinity", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string InitialAlphaLabel {
      get {
        return ResourceManager.GetString("InitialAlphaLabel", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string InitialColorLabel {
      get {
        return ResourceManager.GetString("InitialColorLabel", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string InitialTransitionTitle {
      get {
        return ResourceManager.GetString("InitialTransitionTitle", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string InnerAngle {
      get {
        return ResourceManager.GetString("InnerAngle", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string InTrialVersion {
      get {
        return ResourceManager.GetString("InTrialVersion", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string InvertLabel {
      get {
        return ResourceManager.GetString("InvertLabel", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string Italic {
      get {
        return ResourceManager.GetString("Italic", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap italic1 {
      get {
        object obj = ResourceManager.GetObject("italic1", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string KenBurnsMode0 {
      get {
        return ResourceManager.GetString("KenBurnsMode0", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string KenBurnsMode1 {
      get {
        return ResourceManager.GetString("KenBurnsMode1", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string KenBurnsMode2 {
      get {
        return ResourceManager.GetString("KenBurnsMode2", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string KenBurnsMode3 {
      get {
        return ResourceManager.GetString("KenBurnsMode3", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap kpersonalizer {
      get {
        object obj = ResourceManager.GetObject("kpersonalizer", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string labelAnimEffect {
      get {
        return ResourceManager.GetString("labelAnimEffect", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LabelGradientObject {
      get {
        return ResourceManager.GetString("LabelGradientObject", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LabelGradientSlide {
      get {
        return ResourceManager.GetString("LabelGradientSlide", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LabelImageMode {
      get {
        return ResourceManager.GetString("LabelImageMode", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LabelNoProperties {
      get {
        return ResourceManager.GetString("LabelNoProperties", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string labelShadow {
      get {
        return ResourceManager.GetString("labelShadow", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LabelSlideKeyTransition {
      get {
        return ResourceManager.GetString("LabelSlideKeyTransition", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LabelSlideTimeTransition {
      get {
        return ResourceManager.GetString("LabelSlideTimeTransition", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LabelSlideTimeTransitionLabel {
      get {
        return ResourceManager.GetString("LabelSlideTimeTransitionLabel", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string Layers {
      get {
        return ResourceManager.GetString("Layers", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string Left {
      get {
        return ResourceManager.GetString("Left", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap left_text {
      get {
        object obj = ResourceManager.GetObject("left_text", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LeftFast {
      get {
        return ResourceManager.GetString("LeftFast", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LeftSlow {
      get {
        return ResourceManager.GetString("LeftSlow", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LeftToRight {
      get {
        return ResourceManager.GetString("LeftToRight", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LeftVeryFast {
      get {
        return ResourceManager.GetString("LeftVeryFast", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LeftVerySlow {
      get {
        return ResourceManager.GetString("LeftVerySlow", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LegacyMode {
      get {
        return ResourceManager.GetString("LegacyMode", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LegacyModeHelp {
      get {
        return ResourceManager.GetString("LegacyModeHelp", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap logo_be {
      get {
        object obj = ResourceManager.GetObject("logo_be", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap logo_pro {
      get {
        object obj = ResourceManager.GetObject("logo_pro", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap logo_pro_be {
      get {
        object obj = ResourceManager.GetObject("logo_pro_be", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap logo_se {
      get {
        object obj = ResourceManager.GetObject("logo_se", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap logo_se_v {
      get {
        object obj = ResourceManager.GetObject("logo_se_v", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LogoEnabled {
      get {
        return ResourceManager.GetString("LogoEnabled", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LogoGroupBox {
      get {
        return ResourceManager.GetString("LogoGroupBox", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string logoModeLabel {
      get {
        return ResourceManager.GetString("logoModeLabel", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string loopGlobalText {
      get {
        return ResourceManager.GetString("loopGlobalText", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string loopGlobalTextBanner {
      get {
        return ResourceManager.GetString("loopGlobalTextBanner", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LoopMovie {
      get {
        return ResourceManager.GetString("LoopMovie", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string loopMusicText {
      get {
        return ResourceManager.GetString("loopMusicText", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string loopOption1 {
      get {
        return ResourceManager.GetString("loopOption1", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string loopOption2 {
      get {
        return ResourceManager.GetString("loopOption2", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string LoveBackground {
      get {
        return ResourceManager.GetString("LoveBackground", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string Low {
      get {
        return ResourceManager.GetString("Low", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MaskBackgroundImageGroupBox {
      get {
        return ResourceManager.GetString("MaskBackgroundImageGroupBox", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MaterialLabel {
      get {
        return ResourceManager.GetString("MaterialLabel", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MaterialShinny {
      get {
        return ResourceManager.GetString("MaterialShinny", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MaterialStandard {
      get {
        return ResourceManager.GetString("MaterialStandard", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string Medium {
      get {
        return ResourceManager.GetString("Medium", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MediumSize {
      get {
        return ResourceManager.GetString("MediumSize", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string Menu_MusicSyncMode {
      get {
        return ResourceManager.GetString("Menu_MusicSyncMode", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string Menu_TalkOverMode {
      get {
        return ResourceManager.GetString("Menu_TalkOverMode", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuAboutItem {
      get {
        return ResourceManager.GetString("MenuAboutItem", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuEditEdit {
      get {
        return ResourceManager.GetString("MenuEditEdit", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuEditRedo {
      get {
        return ResourceManager.GetString("MenuEditRedo", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuEditUndo {
      get {
        return ResourceManager.GetString("MenuEditUndo", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuFile {
      get {
        return ResourceManager.GetString("MenuFile", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuFileExit {
      get {
        return ResourceManager.GetString("MenuFileExit", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuFileMerge {
      get {
        return ResourceManager.GetString("MenuFileMerge", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuFileNew {
      get {
        return ResourceManager.GetString("MenuFileNew", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuFileOpen {
      get {
        return ResourceManager.GetString("MenuFileOpen", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuFilePPExport {
      get {
        return ResourceManager.GetString("MenuFilePPExport", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuFilePPImport {
      get {
        return ResourceManager.GetString("MenuFilePPImport", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuFileSave {
      get {
        return ResourceManager.GetString("MenuFileSave", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuFileSaveAs {
      get {
        return ResourceManager.GetString("MenuFileSaveAs", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuFonts {
      get {
        return ResourceManager.GetString("MenuFonts", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuHelpItem {
      get {
        return ResourceManager.GetString("MenuHelpItem", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuHelpMenu {
      get {
        return ResourceManager.GetString("MenuHelpMenu", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuItemFileExport {
      get {
        return ResourceManager.GetString("MenuItemFileExport", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuItemFileExportBanner {
      get {
        return ResourceManager.GetString("MenuItemFileExportBanner", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuItemFileExportGif {
      get {
        return ResourceManager.GetString("MenuItemFileExportGif", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuItemPlayAll {
      get {
        return ResourceManager.GetString("MenuItemPlayAll", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuItemPlayOne {
      get {
        return ResourceManager.GetString("MenuItemPlayOne", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap menuNewItem {
      get {
        object obj = ResourceManager.GetObject("menuNewItem", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap menuOpenItem {
      get {
        object obj = ResourceManager.GetObject("menuOpenItem", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuOptions {
      get {
        return ResourceManager.GetString("MenuOptions", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuProject {
      get {
        return ResourceManager.GetString("MenuProject", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuProjectSettings {
      get {
        return ResourceManager.GetString("MenuProjectSettings", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap menuSaveItem {
      get {
        object obj = ResourceManager.GetObject("menuSaveItem", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuShuffleTransitions {
      get {
        return ResourceManager.GetString("MenuShuffleTransitions", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuTools {
      get {
        return ResourceManager.GetString("MenuTools", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuUpgradePro {
      get {
        return ResourceManager.GetString("MenuUpgradePro", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuWebItemBgFull {
      get {
        return ResourceManager.GetString("MenuWebItemBgFull", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuWebItemDemo {
      get {
        return ResourceManager.GetString("MenuWebItemDemo", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuWebItemFull {
      get {
        return ResourceManager.GetString("MenuWebItemFull", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MenuWebItemFullBanner {
      get {
        return ResourceManager.GetString("MenuWebItemFullBanner", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MergingPresentations {
      get {
        return ResourceManager.GetString("MergingPresentations", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MessageTitle {
      get {
        return ResourceManager.GetString("MessageTitle", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MessageTitle_Banner {
      get {
        return ResourceManager.GetString("MessageTitle_Banner", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MetalStyle {
      get {
        return ResourceManager.GetString("MetalStyle", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap microphone_128 {
      get {
        object obj = ResourceManager.GetObject("microphone_128", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MirroredHorizontal {
      get {
        return ResourceManager.GetString("MirroredHorizontal", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MirroredVertical {
      get {
        return ResourceManager.GetString("MirroredVertical", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string Mode {
      get {
        return ResourceManager.GetString("Mode", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string ModeLabel {
      get {
        return ResourceManager.GetString("ModeLabel", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap modern_add {
      get {
        object obj = ResourceManager.GetObject("modern_add", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap modern_buy {
      get {
        object obj = ResourceManager.GetObject("modern_buy", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap modern_command_icon_button_off {
      get {
        object obj = ResourceManager.GetObject("modern_command_icon_button_off", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap modern_command_icon_font2d_off {
      get {
        object obj = ResourceManager.GetObject("modern_command_icon_font2d_off", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap modern_command_icon_image_off {
      get {
        object obj = ResourceManager.GetObject("modern_command_icon_image_off", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap modern_down {
      get {
        object obj = ResourceManager.GetObject("modern_down", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap modern_help {
      get {
        object obj = ResourceManager.GetObject("modern_help", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap modern_new {
      get {
        object obj = ResourceManager.GetObject("modern_new", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap modern_open {
      get {
        object obj = ResourceManager.GetObject("modern_open", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap modern_play {
      get {
        object obj = ResourceManager.GetObject("modern_play", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap modern_playone {
      get {
        object obj = ResourceManager.GetObject("modern_playone", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap modern_remove {
      get {
        object obj = ResourceManager.GetObject("modern_remove", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap modern_save {
      get {
        object obj = ResourceManager.GetObject("modern_save", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap modern_up {
      get {
        object obj = ResourceManager.GetObject("modern_up", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap mouse {
      get {
        object obj = ResourceManager.GetObject("mouse", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string Movie {
      get {
        return ResourceManager.GetString("Movie", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MovieExport4_3 {
      get {
        return ResourceManager.GetString("MovieExport4_3", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MovieExport4_3Check {
      get {
        return ResourceManager.GetString("MovieExport4_3Check", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MovieExportAudioGroup {
      get {
        return ResourceManager.GetString("MovieExportAudioGroup", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MovieExportAudioQualityLabel {
      get {
        return ResourceManager.GetString("MovieExportAudioQualityLabel", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MovieExportBitRate {
      get {
        return ResourceManager.GetString("MovieExportBitRate", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MovieExportBitRateDefault {
      get {
        return ResourceManager.GetString("MovieExportBitRateDefault", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MovieExportCodec {
      get {
        return ResourceManager.GetString("MovieExportCodec", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MovieExportConstraint {
      get {
        return ResourceManager.GetString("MovieExportConstraint", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MovieExportCustom {
      get {
        return ResourceManager.GetString("MovieExportCustom", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MovieExportFormat {
      get {
        return ResourceManager.GetString("MovieExportFormat", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MovieExportFPS {
      get {
        return ResourceManager.GetString("MovieExportFPS", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MovieExportHeight {
      get {
        return ResourceManager.GetString("MovieExportHeight", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string MovieExportPresetLabel {
      get {
        return ResourceManager.GetString("MovieExportPresetLabel", resourceCulture);
      }
    }
  }
}
