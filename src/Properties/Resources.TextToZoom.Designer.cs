namespace GalleNia.Properties {
    internal partial class Resources {

        internal static global::System.Drawing.Bitmap tb_help {
            get {
                object obj = ResourceManager.GetObject("tb_help", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap tb_new {
            get {
                object obj = ResourceManager.GetObject("tb_new", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap tb_open {
            get {
                object obj = ResourceManager.GetObject("tb_open", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap tb_play {
            get {
                object obj = ResourceManager.GetObject("tb_play", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap tb_preview {
            get {
                object obj = ResourceManager.GetObject("tb_preview", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap tb_remove {
            get {
                object obj = ResourceManager.GetObject("tb_remove", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap tb_save {
            get {
                object obj = ResourceManager.GetObject("tb_save", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap tb_up {
            get {
                object obj = ResourceManager.GetObject("tb_up", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap tex3dticon {
            get {
                object obj = ResourceManager.GetObject("tex3dticon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_0 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_0", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_1 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_1", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_10 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_10", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_11 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_11", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_12 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_12", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_13 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_13", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_14 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_14", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_15 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_15", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_16 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_16", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_17 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_17", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_18 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_18", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_19 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_19", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_2 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_2", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_3 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_3", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_4 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_4", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_5 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_5", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_6 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_6", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_7 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_7", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_8 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_8", resourceCulture);
            }
        }

        internal static string TEXT3D_MATERIAL_9 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_9", resourceCulture);
            }
        }

        internal static string TextColor {
            get {
                return ResourceManager.GetString("TextColor", resourceCulture);
            }
        }

        internal static string TextGradient {
            get {
                return ResourceManager.GetString("TextGradient", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap texticon {
            get {
                object obj = ResourceManager.GetObject("texticon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string ThirdPicture {
            get {
                return ResourceManager.GetString("ThirdPicture", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap thumbnail {
            get {
                object obj = ResourceManager.GetObject("thumbnail", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Tile {
            get {
                return ResourceManager.GetString("Tile", resourceCulture);
            }
        }

        internal static string TileModeFive {
            get {
                return ResourceManager.GetString("TileModeFive", resourceCulture);
            }
        }

        internal static string TileModeOne {
            get {
                return ResourceManager.GetString("TileModeOne", resourceCulture);
            }
        }

        internal static string TileModeTen {
            get {
                return ResourceManager.GetString("TileModeTen", resourceCulture);
            }
        }

        internal static string TileModeTwo {
            get {
                return ResourceManager.GetString("TileModeTwo", resourceCulture);
            }
        }

        internal static string TilePatternMode0 {
            get {
                return ResourceManager.GetString("TilePatternMode0", resourceCulture);
            }
        }

        internal static string TilePatternMode1 {
            get {
                return ResourceManager.GetString("TilePatternMode1", resourceCulture);
            }
        }

        internal static string TilePatternMode2 {
            get {
                return ResourceManager.GetString("TilePatternMode2", resourceCulture);
            }
        }

        internal static string TilePatternMode3 {
            get {
                return ResourceManager.GetString("TilePatternMode3", resourceCulture);
            }
        }

        internal static string TilePatternMode4 {
            get {
                return ResourceManager.GetString("TilePatternMode4", resourceCulture);
            }
        }

        internal static string TilePatternMode5 {
            get {
                return ResourceManager.GetString("TilePatternMode5", resourceCulture);
            }
        }

        internal static string TilePatternMode6 {
            get {
                return ResourceManager.GetString("TilePatternMode6", resourceCulture);
            }
        }

        internal static string TimeLabel {
            get {
                return ResourceManager.GetString("TimeLabel", resourceCulture);
            }
        }

        internal static string TimeSettingsSection {
            get {
                return ResourceManager.GetString("TimeSettingsSection", resourceCulture);
            }
        }

        internal static string TitleBackgroundChoice {
            get {
                return ResourceManager.GetString("TitleBackgroundChoice", resourceCulture);
            }
        }

        internal static string TitleBackgroundProperties {
            get {
                return ResourceManager.GetString("TitleBackgroundProperties", resourceCulture);
            }
        }

        internal static string TitleInitialTransitionChoice {
            get {
                return ResourceManager.GetString("TitleInitialTransitionChoice", resourceCulture);
            }
        }

        internal static string TitleMoviePreviewDlg {
            get {
                return ResourceManager.GetString("TitleMoviePreviewDlg", resourceCulture);
            }
        }

        internal static string titleSettingsDlg {
            get {
                return ResourceManager.GetString("titleSettingsDlg", resourceCulture);
            }
        }

        internal static string TitleTransitionChoice {
            get {
                return ResourceManager.GetString("TitleTransitionChoice", resourceCulture);
            }
        }

        internal static string TitleTransitionProperties {
            get {
                return ResourceManager.GetString("TitleTransitionProperties", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap toback {
            get {
                object obj = ResourceManager.GetObject("toback", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap tofront {
            get {
                object obj = ResourceManager.GetObject("tofront", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string ToolbarAddButtonObject {
            get {
                return ResourceManager.GetString("ToolbarAddButtonObject", resourceCulture);
            }
        }

        internal static string ToolbarAddImageObject {
            get {
                return ResourceManager.GetString("ToolbarAddImageObject", resourceCulture);
            }
        }

        internal static string ToolbarAddSlideText {
            get {
                return ResourceManager.GetString("ToolbarAddSlideText", resourceCulture);
            }
        }

        internal static string ToolbarAddSlideTooltip {
            get {
                return ResourceManager.GetString("ToolbarAddSlideTooltip", resourceCulture);
            }
        }

        internal static string ToolbarAddTextObject {
            get {
                return ResourceManager.GetString("ToolbarAddTextObject", resourceCulture);
            }
        }

        internal static string ToolbarBuyText {
            get {
                return ResourceManager.GetString("ToolbarBuyText", resourceCulture);
            }
        }

        internal static string ToolbarBuyTooltip {
            get {
                return ResourceManager.GetString("ToolbarBuyTooltip", resourceCulture);
            }
        }

        internal static string ToolbarDownSlideText {
            get {
                return ResourceManager.GetString("ToolbarDownSlideText", resourceCulture);
            }
        }

        internal static string ToolbarDownSlideTooltip {
            get {
                return ResourceManager.GetString("ToolbarDownSlideTooltip", resourceCulture);
            }
        }

        internal static string ToolbarHelpText {
            get {
                return ResourceManager.GetString("ToolbarHelpText", resourceCulture);
            }
        }

        internal static string ToolbarHelpTooltip {
            get {
                return ResourceManager.GetString("ToolbarHelpTooltip", resourceCulture);
            }
        }

        internal static string ToolbarNewText {
            get {
                return ResourceManager.GetString("ToolbarNewText", resourceCulture);
            }
        }

        internal static string ToolbarNewText_Banner {
            get {
                return ResourceManager.GetString("ToolbarNewText_Banner", resourceCulture);
            }
        }

        internal static string ToolbarNewTooltip {
            get {
                return ResourceManager.GetString("ToolbarNewTooltip", resourceCulture);
            }
        }

        internal static string ToolbarNewTooltip_Banner {
            get {
                return ResourceManager.GetString("ToolbarNewTooltip_Banner", resourceCulture);
            }
        }

        internal static string ToolbarOpenText {
            get {
                return ResourceManager.GetString("ToolbarOpenText", resourceCulture);
            }
        }

        internal static string ToolbarOpenText_Banner {
            get {
                return ResourceManager.GetString("ToolbarOpenText_Banner", resourceCulture);
            }
        }

        internal static string ToolbarOpenTooltip {
            get {
                return ResourceManager.GetString("ToolbarOpenTooltip", resourceCulture);
            }
        }

        internal static string ToolbarOpenTooltip_Banner {
            get {
                return ResourceManager.GetString("ToolbarOpenTooltip_Banner", resourceCulture);
            }
        }

        internal static string ToolbarPlayOneText {
            get {
                return ResourceManager.GetString("ToolbarPlayOneText", resourceCulture);
            }
        }

        internal static string ToolbarPlayOneTextFS {
            get {
                return ResourceManager.GetString("ToolbarPlayOneTextFS", resourceCulture);
            }
        }

        internal static string ToolbarPlayOneTooltip {
            get {
                return ResourceManager.GetString("ToolbarPlayOneTooltip", resourceCulture);
            }
        }

        internal static string ToolbarPlayText {
            get {
                return ResourceManager.GetString("ToolbarPlayText", resourceCulture);
            }
        }

        internal static string ToolbarPlayTooltip {
            get {
                return ResourceManager.GetString("ToolbarPlayTooltip", resourceCulture);
            }
        }

        internal static string ToolbarRemoveSlideText {
            get {
                return ResourceManager.GetString("ToolbarRemoveSlideText", resourceCulture);
            }
        }

        internal static string ToolbarRemoveSlideTooltip {
            get {
                return ResourceManager.GetString("ToolbarRemoveSlideTooltip", resourceCulture);
            }
        }

        internal static string ToolbarSaveText {
            get {
                return ResourceManager.GetString("ToolbarSaveText", resourceCulture);
            }
        }

        internal static string ToolbarSaveText_Banner {
            get {
                return ResourceManager.GetString("ToolbarSaveText_Banner", resourceCulture);
            }
        }

        internal static string ToolbarSaveTooltip {
            get {
                return ResourceManager.GetString("ToolbarSaveTooltip", resourceCulture);
            }
        }

        internal static string ToolbarSaveTooltip_Banner {
            get {
                return ResourceManager.GetString("ToolbarSaveTooltip_Banner", resourceCulture);
            }
        }

        internal static string ToolbarUpSlideText {
            get {
                return ResourceManager.GetString("ToolbarUpSlideText", resourceCulture);
            }
        }

        internal static string ToolbarUpSlideTooltip {
            get {
                return ResourceManager.GetString("ToolbarUpSlideTooltip", resourceCulture);
            }
        }

        internal static string Tooltip2DText {
            get {
                return ResourceManager.GetString("Tooltip2DText", resourceCulture);
            }
        }

        internal static string Tooltip3DText {
            get {
                return ResourceManager.GetString("Tooltip3DText", resourceCulture);
            }
        }

        internal static string TooltipCountdown2d {
            get {
                return ResourceManager.GetString("TooltipCountdown2d", resourceCulture);
            }
        }

        internal static string TooltipCountdown3d {
            get {
                return ResourceManager.GetString("TooltipCountdown3d", resourceCulture);
            }
        }

        internal static string TooltipCube {
            get {
                return ResourceManager.GetString("TooltipCube", resourceCulture);
            }
        }

        internal static string TooltipMovie {
            get {
                return ResourceManager.GetString("TooltipMovie", resourceCulture);
            }
        }

        internal static string TooltipPicture {
            get {
                return ResourceManager.GetString("TooltipPicture", resourceCulture);
            }
        }

        internal static string Top {
            get {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }

        internal static string TopLeft {
            get {
                return ResourceManager.GetString("TopLeft", resourceCulture);
            }
        }

        internal static string TopRight {
            get {
                return ResourceManager.GetString("TopRight", resourceCulture);
            }
        }

        internal static string TopToBottom {
            get {
                return ResourceManager.GetString("TopToBottom", resourceCulture);
            }
        }

        internal static string TrajectoryContextMenu_AlphaStartEnd {
            get {
                return ResourceManager.GetString("TrajectoryContextMenu_AlphaStartEnd", resourceCulture);
            }
        }

        internal static string TrajectoryContextMenu_Duration {
            get {
                return ResourceManager.GetString("TrajectoryContextMenu_Duration", resourceCulture);
            }
        }

        internal static string TrajectoryContextMenu_MoveType {
            get {
                return ResourceManager.GetString("TrajectoryContextMenu_MoveType", resourceCulture);
            }
        }

        internal static string TrajectoryContextMenu_MoveType1 {
            get {
                return ResourceManager.GetString("TrajectoryContextMenu_MoveType1", resourceCulture);
            }
        }

        internal static string TrajectoryContextMenu_MoveType2 {
            get {
                return ResourceManager.GetString("TrajectoryContextMenu_MoveType2", resourceCulture);
            }
        }

        internal static string TrajectoryContextMenu_MoveType3 {
            get {
                return ResourceManager.GetString("TrajectoryContextMenu_MoveType3", resourceCulture);
            }
        }

        internal static string TrajectoryContextMenu_ObjectAngleFollowPath {
            get {
                return ResourceManager.GetString("TrajectoryContextMenu_ObjectAngleFollowPath", resourceCulture);
            }
        }

        internal static string TrajectoryContextMenu_PreviewAnim {
            get {
                return ResourceManager.GetString("TrajectoryContextMenu_PreviewAnim", resourceCulture);
            }
        }

        internal static string TrajectoryContextMenu_Spline {
            get {
                return ResourceManager.GetString("TrajectoryContextMenu_Spline", resourceCulture);
            }
        }

        internal static string TransitionTitle {
            get {
                return ResourceManager.GetString("TransitionTitle", resourceCulture);
            }
        }

        internal static string TransitionTypeLabel {
            get {
                return ResourceManager.GetString("TransitionTypeLabel", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap transparency {
            get {
                object obj = ResourceManager.GetObject("transparency", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap transparent {
            get {
                object obj = ResourceManager.GetObject("transparent", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string transStyleBE230 {
            get {
                return ResourceManager.GetString("transStyleBE230", resourceCulture);
            }
        }

        internal static string transStyleBE240 {
            get {
                return ResourceManager.GetString("transStyleBE240", resourceCulture);
            }
        }

        internal static string tranStyle3DFlip {
            get {
                return ResourceManager.GetString("tranStyle3DFlip", resourceCulture);
            }
        }

        internal static string tranStyle3DFlip0 {
            get {
                return ResourceManager.GetString("tranStyle3DFlip0", resourceCulture);
            }
        }

        internal static string tranStyle3DFlip1 {
            get {
                return ResourceManager.GetString("tranStyle3DFlip1", resourceCulture);
            }
        }

        internal static string tranStyle3DFlip2 {
            get {
                return ResourceManager.GetString("tranStyle3DFlip2", resourceCulture);
            }
        }

        internal static string tranStyle3DFlip3 {
            get {
                return ResourceManager.GetString("tranStyle3DFlip3", resourceCulture);
            }
        }

        internal static string tranStyle3DFlip4 {
            get {
                return ResourceManager.GetString("tranStyle3DFlip4", resourceCulture);
            }
        }

        internal static string tranStyleBlinds {
            get {
                return ResourceManager.GetString("tranStyleBlinds", resourceCulture);
            }
        }

        internal static string tranStyleBlur {
            get {
                return ResourceManager.GetString("tranStyleBlur", resourceCulture);
            }
        }

        internal static string tranStyleCrossFade {
            get {
                return ResourceManager.GetString("tranStyleCrossFade", resourceCulture);
            }
        }

        internal static string tranStyleCube {
            get {
                return ResourceManager.GetString("tranStyleCube", resourceCulture);
            }
        }

        internal static string tranStyleDoor {
            get {
                return ResourceManager.GetString("tranStyleDoor", resourceCulture);
            }
        }

        internal static string tranStyleExplosion {
            get {
                return ResourceManager.GetString("tranStyleExplosion", resourceCulture);
            }
        }

        internal static string tranStyleFade {
            get {
                return ResourceManager.GetString("tranStyleFade", resourceCulture);
            }
        }

        internal static string tranStyleFallDown {
            get {
                return ResourceManager.GetString("tranStyleFallDown", resourceCulture);
            }
        }

        internal static string tranStyleFlipPage {
            get {
                return ResourceManager.GetString("tranStyleFlipPage", resourceCulture);
            }
        }

        internal static string tranStyleGlass {
            get {
                return ResourceManager.GetString("tranStyleGlass", resourceCulture);
            }
        }

        internal static string tranStyleGlow {
            get {
                return ResourceManager.GetString("tranStyleGlow", resourceCulture);
            }
        }

        internal static string tranStyleGrayScale {
            get {
                return ResourceManager.GetString("tranStyleGrayScale", resourceCulture);
            }
        }

        internal static string tranStyleMelt {
            get {
                return ResourceManager.GetString("tranStyleMelt", resourceCulture);
            }
        }

        internal static string tranStyleNextPage {
            get {
                return ResourceManager.GetString("tranStyleNextPage", resourceCulture);
            }
        }

        internal static string tranStyleNone {
            get {
                return ResourceManager.GetString("tranStyleNone", resourceCulture);
            }
        }

        internal static string tranStylePanning {
            get {
                return ResourceManager.GetString("tranStylePanning", resourceCulture);
            }
        }

        internal static string tranStylePanning2 {
            get {
                return ResourceManager.GetString("tranStylePanning2", resourceCulture);
            }
        }

        internal static string tranStylePaperRoll {
            get {
                return ResourceManager.GetString("tranStylePaperRoll", resourceCulture);
            }
        }

        internal static string tranStyleSparks {
            get {
                return ResourceManager.GetString("tranStyleSparks", resourceCulture);
            }
        }

        internal static string tranStyleTelevision {
            get {
                return ResourceManager.GetString("tranStyleTelevision", resourceCulture);
            }
        }

        internal static string tranStyleTileAlpha {
            get {
                return ResourceManager.GetString("tranStyleTileAlpha", resourceCulture);
            }
        }

        internal static string tranStyleTilePattern {
            get {
                return ResourceManager.GetString("tranStyleTilePattern", resourceCulture);
            }
        }

        internal static string tranStyleYouTubeStyle {
            get {
                return ResourceManager.GetString("tranStyleYouTubeStyle", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap trashcan24 {
            get {
                object obj = ResourceManager.GetObject("trashcan24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap trashcanicon {
            get {
                object obj = ResourceManager.GetObject("trashcanicon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string TunnelCustomImageLabel {
            get {
                return ResourceManager.GetString("TunnelCustomImageLabel", resourceCulture);
            }
        }

        internal static string TunnelGeneralGroup {
            get {
                return ResourceManager.GetString("TunnelGeneralGroup", resourceCulture);
            }
        }

        internal static string TunnelImageGroup {
            get {
                return ResourceManager.GetString("TunnelImageGroup", resourceCulture);
            }
        }

        internal static string TunnelMode {
            get {
                return ResourceManager.GetString("TunnelMode", resourceCulture);
            }
        }

        internal static string TunnelModeItemCurved {
            get {
                return ResourceManager.GetString("TunnelModeItemCurved", resourceCulture);
            }
        }

        internal static string TunnelModeItemRectilinear {
            get {
                return ResourceManager.GetString("TunnelModeItemRectilinear", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap turntable {
            get {
                object obj = ResourceManager.GetObject("turntable", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap unable_load_image {
            get {
                object obj = ResourceManager.GetObject("unable_load_image", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Underline {
            get {
                return ResourceManager.GetString("Underline", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap underline1 {
            get {
                object obj = ResourceManager.GetObject("underline1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap undo {
            get {
                object obj = ResourceManager.GetObject("undo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap unmute_button {
            get {
                object obj = ResourceManager.GetObject("unmute_button", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap up_slide {
            get {
                object obj = ResourceManager.GetObject("up_slide", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap uparrow {
            get {
                object obj = ResourceManager.GetObject("uparrow", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string UpgradeProButton {
            get {
                return ResourceManager.GetString("UpgradeProButton", resourceCulture);
            }
        }

        internal static string UpgradeProGroup {
            get {
                return ResourceManager.GetString("UpgradeProGroup", resourceCulture);
            }
        }

        internal static string UpgradeProKeyLabel {
            get {
                return ResourceManager.GetString("UpgradeProKeyLabel", resourceCulture);
            }
        }

        internal static string UpgradeProLink {
            get {
                return ResourceManager.GetString("UpgradeProLink", resourceCulture);
            }
        }

        internal static string UpgradeProText {
            get {
                return ResourceManager.GetString("UpgradeProText", resourceCulture);
            }
        }

        internal static string UpgradeProTitle {
            get {
                return ResourceManager.GetString("UpgradeProTitle", resourceCulture);
            }
        }

        internal static string VariationAlphaLabel {
            get {
                return ResourceManager.GetString("VariationAlphaLabel", resourceCulture);
            }
        }

        internal static string Vertical {
            get {
                return ResourceManager.GetString("Vertical", resourceCulture);
            }
        }

        internal static string VeryFast {
            get {
                return ResourceManager.GetString("VeryFast", resourceCulture);
            }
        }

        internal static string VerySlow {
            get {
                return ResourceManager.GetString("VerySlow", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap video {
            get {
                object obj = ResourceManager.GetObject("video", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap videoicon {
            get {
                object obj = ResourceManager.GetObject("videoicon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string VideoImportTitle {
            get {
                return ResourceManager.GetString("VideoImportTitle", resourceCulture);
            }
        }

        internal static string videoNameLabel {
            get {
                return ResourceManager.GetString("videoNameLabel", resourceCulture);
            }
        }

        internal static string VideoNoSoundButton {
            get {
                return ResourceManager.GetString("VideoNoSoundButton", resourceCulture);
            }
        }

        internal static string VideoProgress {
            get {
                return ResourceManager.GetString("VideoProgress", resourceCulture);
            }
        }

        internal static string VideoSoundButton {
            get {
                return ResourceManager.GetString("VideoSoundButton", resourceCulture);
            }
        }

        internal static string VideoSoundNoSoundLabel {
            get {
                return ResourceManager.GetString("VideoSoundNoSoundLabel", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap warning {
            get {
                object obj = ResourceManager.GetObject("warning", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap warning48 {
            get {
                object obj = ResourceManager.GetObject("warning48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string WarningBorderSize {
            get {
                return ResourceManager.GetString("WarningBorderSize", resourceCulture);
            }
        }

        internal static string WarningTemplateExisting {
            get {
                return ResourceManager.GetString("WarningTemplateExisting", resourceCulture);
            }
        }

        internal static string WaterBackground {
            get {
                return ResourceManager.GetString("WaterBackground", resourceCulture);
            }
        }

        internal static string WaveHeightLabel {
            get {
                return ResourceManager.GetString("WaveHeightLabel", resourceCulture);
            }
        }

        internal static string White {
            get {
                return ResourceManager.GetString("White", resourceCulture);
            }
        }

        internal static string WrongSerial_1 {
            get {
                return ResourceManager.GetString("WrongSerial_1", resourceCulture);
            }
        }

        internal static string WrongSerial_2 {
            get {
                return ResourceManager.GetString("WrongSerial_2", resourceCulture);
            }
        }

        internal static string XProperty {
            get {
                return ResourceManager.GetString("XProperty", resourceCulture);
            }
        }

        internal static string YesButton {
            get {
                return ResourceManager.GetString("YesButton", resourceCulture);
            }
        }

        internal static string YProperty {
            get {
                return ResourceManager.GetString("YProperty", resourceCulture);
            }
        }

        internal static string Zoom {
            get {
                return ResourceManager.GetString("Zoom", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap zoom_1x_off {
            get {
                object obj = ResourceManager.GetObject("zoom_1x_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap zoom_1x_off_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_1x_off_mac", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap zoom_1x_on {
            get {
                object obj = ResourceManager.GetObject("zoom_1x_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap zoom_1x_on_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_1x_on_mac", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap zoom_1x_over {
            get {
                object obj = ResourceManager.GetObject("zoom_1x_over", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap zoom_1x_over_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_1x_over_mac", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap zoom_2x_off {
            get {
                object obj = ResourceManager.GetObject("zoom_2x_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap zoom_2x_off_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_2x_off_mac", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap zoom_2x_on {
            get {
                object obj = ResourceManager.GetObject("zoom_2x_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap zoom_2x_on_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_2x_on_mac", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap zoom_2x_over {
            get {
                object obj = ResourceManager.GetObject("zoom_2x_over", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap zoom_2x_over_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_2x_over_mac", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
