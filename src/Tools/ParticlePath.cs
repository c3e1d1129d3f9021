namespace GalleNia.Tools
{
    /// <summary>
    /// Codes of a follow-path effect's path (TEffect._pathMode, _pathMoveMode).
    /// </summary>
    public static class ParticlePath
    {
        /// <summary>
        /// How the path runs between its keyframes: 1, the smooth curve ("Spline" on); 0 is the
        /// straight segments.
        /// </summary>
        public enum PARTICLE_PATH_MODE
        {
            COSINUS_MODE = 1
        }

        /// <summary>
        /// How the object moves along the path, the move type of the trajectory menu (0 to 2);
        /// SESlideView's preview eases each its own way.
        /// </summary>
        public static class PARTICLE_PATH_MOVE_MODE
        {
            public const int PARTICLE_PATH_MOVE_FORWARD = 0;
        }
    }
}
