namespace GalleNia.SEControls.SEPropertyGrid
{
  /// <summary>
  /// Editor codes that the objects register by name (cast to int in registerItem). Each value is
  /// the ID of the editor that EditorFactory makes for it.
  /// </summary>
  public enum SEPropertyType
  {
    INT = 2,          // IntEditor
    IMAGE = 3,        // ImageEditor, a picture file of a cube face
    TIME = 8,         // StartTimeEditor
    DURATION = 9,     // DurationEditor
    ANIMCHOICE = 18,  // CubeAnimEffectEditor
    CHOICE = 20,      // EffectEditor
    SLIDER = 21,      // SliderEditor
    CLICKZONE = 22    // ClickEditor
  }
}
