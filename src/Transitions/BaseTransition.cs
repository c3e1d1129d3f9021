using System;

namespace GalleNia.Transitions
{
	/// <summary>
	/// The transition types a slide change can use (SETransition.TypeID), with their default
	/// durations and the Pro gate. The end transition of a slide and the start transition of the
	/// next one share a type.
	/// </summary>
	public static class BaseTransition
	{
		public const int NONE = 0;
		public const int FADE = 1;
		public const int BOING = 2;
		public const int LEFT = 10;
		public const int RIGHT = 11;
		public const int UP = 12;
		public const int DOWN = 13;
		public const int ROTATE = 20;
		public const int STARS = 40;
		public const int SPARKS = 41;
		public const int FIRE = 50;
		/// <summary>
		/// Its parameters start with the R, G and B of the fireworks.
		/// </summary>
		public const int FIREWORKS = 220;

		/// <summary>
		/// Every type, in the order the transition lists show them.
		/// </summary>
		public static readonly int[] Types = { NONE, FADE, BOING, LEFT, RIGHT, UP, DOWN, ROTATE, STARS, SPARKS, FIRE, FIREWORKS };

		/// <summary>
		/// The particle and fire types need the Pro version; all others are always available.
		/// </summary>
		public static bool IsAvailable(int type)
		{
			if (Utils.SESerial.isPro())
			{
				return true;
			}
			return type != STARS && type != SPARKS && type != FIRE && type != FIREWORKS;
		}

		/// <summary>
		/// Default duration in milliseconds of the end part (isStart false) or of the start part of
		/// a transition of this type. None takes no time; unknown types take one second.
		/// </summary>
		public static int GetDuration(int type, bool isStart)
		{
			switch (type)
			{
				case NONE:
					return 0;
				case FADE:
					return 500;
				case STARS:
				case SPARKS:
				case FIRE:
				case FIREWORKS:
					return isStart ? 1000 : 2000;
				default:
					return 1000;
			}
		}
	}
}
