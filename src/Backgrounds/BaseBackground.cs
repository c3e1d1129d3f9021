using System;
using System.Reflection;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.tabs.common;

namespace GalleNia.Backgrounds
{
	/// <summary>
	/// Settings panel of one background type. A subclass keeps the settings in fields and moves
	/// them between the fields, its controls and the background's parameter string through four
	/// hooks: initValues (defaults), getValues (read the parameters), setValues (write them, in the
	/// same order) and updateGUI (show the fields). Every change made in the panel ends with
	/// ValuesToParameter.
	/// </summary>
	public abstract class BaseBackground : SEPanel
	{
		protected SEBackground _bg;

		private BaseSelectionPanel _parent;

		/// <summary>
		/// True while the panel loads a background. Controls set by updateGUI may report a change,
		/// and those reports must not count as edits.
		/// </summary>
		private bool _loading;

		public BaseBackground()
		{
		}

		/// <summary>
		/// The subclass builds its controls and then calls BaseBackgroundInit.
		/// </summary>
		public BaseBackground(SEBackground b)
		{
			_bg = b;
		}

		/// <summary>
		/// Points the panel at another background and loads it, as BaseBackgroundInit does.
		/// </summary>
		public SEBackground Background
		{
			set
			{
				_bg = value;
				BaseBackgroundInit();
			}
		}

		/// <summary>
		/// The selection panel hosting this one; its preview is redrawn after each change.
		/// </summary>
		public BaseSelectionPanel Parent
		{
			set { _parent = value; }
		}

		/// <summary>
		/// Loads the background: defaults when it has no parameters yet, else its parameters.
		/// The controls are then updated and the parameters written back, so that a new
		/// background holds a complete set and the view shows it. No undo step is recorded.
		/// </summary>
		protected void BaseBackgroundInit()
		{
			_loading = true;
			if (_bg.Parameters == string.Empty)
			{
				initValues();
			}
			else
			{
				getValues(new ParameterParser(_bg.Parameters));
			}
			updateGUI();

			ParameterParser p = new ParameterParser();
			setValues(p);
			_bg.Parameters = p.Buffer;
			_loading = false;
		}

		/// <summary>
		/// Writes the fields into the background's parameters after an edit, saving the undo
		/// state first, and redraws the parent's preview.
		/// </summary>
		protected void ValuesToParameter()
		{
			if (_loading)
			{
				return;
			}

			SEFile.SaveUndoState();
			ParameterParser p = new ParameterParser();
			setValues(p);
			_bg.Parameters = p.Buffer;

			if (_parent != null)
			{
				_parent.UpdatePreviewBox();
			}
		}

		protected abstract void initValues();
		protected abstract void updateGUI();
		protected abstract void getValues(ParameterParser p);
		protected abstract void setValues(ParameterParser p);

		/// <summary>
		/// A background with no media files. Subclasses that use files hide this with their own.
		/// </summary>
		public static void SetMediaList(SEBackground b)
		{
			b.ClearMediaList();
		}

		/// <summary>
		/// Type ids come in ranges of ten from a class's BASE_BACKGROUND_ID (a type 63 is a
		/// BG_Clouds, base 60). A type whose class declares FULL_ONLY is not available unless the
		/// edition is the Pro one.
		/// </summary>
		public static bool IsAvailable(int typeId)
		{
			if (Utils.SESerial.isPro())
			{
				return true;
			}

			foreach (Type t in typeof(BaseBackground).Assembly.GetTypes())
			{
				if (!t.IsSubclassOf(typeof(BaseBackground)))
				{
					continue;
				}
				FieldInfo id = t.GetField("BASE_BACKGROUND_ID");
				FieldInfo fullOnly = t.GetField("FULL_ONLY");
				if (id != null && fullOnly != null && (int)id.GetValue(null) == (typeId / 10) * 10 && (bool)fullOnly.GetValue(null))
				{
					return false;
				}
			}
			return true;
		}
	}
}
