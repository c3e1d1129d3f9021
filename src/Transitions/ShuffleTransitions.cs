using System;
using System.Collections.Generic;
using GalleNia.DataHandling;
using GalleNia.tabs.transitions;

namespace GalleNia.Transitions
{
	/// <summary>
	/// Project menu "Shuffle transitions": every change of slide of the current document gets a
	/// type drawn at random among the available ones other than none. The banner's start
	/// transition is kept. One undo step covers the whole shuffle.
	/// </summary>
	public static class ShuffleTransitions
	{
		private static readonly Random _random = new Random();

		public static void Shuffle()
		{
			SEFile file = MainForm.Instance().getCurrentDoc();

			List<int> types = new List<int>();
			foreach (int type in BaseTransition.Types)
			{
				if (type != BaseTransition.NONE && BaseTransition.IsAvailable(type))
				{
					types.Add(type);
				}
			}

			SEFile.SaveUndoState();
			for (int i = 0; i < file.Slides.Count; i++)
			{
				StandardTransitionSelectionPanel.SetEndTransition(file, i, types[_random.Next(types.Count)]);
			}
		}
	}
}
