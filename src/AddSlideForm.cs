using System;
using GalleNia.DataHandling;
using GalleNia.Transitions;
using SEForms.Forms;

namespace GalleNia
{
    /// <summary>
    /// Adds slides to the current banner. MainForm only calls addBlankSlide, so the form itself is
    /// never shown. A slide has no size of its own: it is shown and exported at the banner's
    /// width and height (SEFile.Width, Height).
    /// </summary>
    public class AddSlideForm : SEForm
    {
        private MainForm _parent;

        public AddSlideForm(MainForm parent)
            : base(300, 100, false, false, parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Inserts a blank slide right after the selected one, or first when none is selected.
        /// The demo refuses a sixth slide as SEFile.DuplicateSlide does, and then returns false.
        /// </summary>
        public bool addBlankSlide()
        {
            if (_parent.getCurrentDoc().Slides.Count >= 5)
            {
                MainForm.DisplayError(Properties.Resources.DemoVersionNoMoreThan3Slides_1, Properties.Resources.DemoVersionNoMoreThan3Slides_2);
                return false;
            }
            InsertBlankSlide(_parent.getCurrentDoc(), _parent.GetSelectedSlide() + 1);
            return true;
        }

        /// <summary>
        /// A blank slide has an empty background (the default plain one), no border and no object. Its start
        /// and end transitions copy the end transition of the slide before it, so the slides around
        /// it stay joined by the same transition, with the start one taking the type's start
        /// duration; at the front it gets new default transitions. The first slide of an empty
        /// banner saves no undo state, so a new banner starts unmodified with nothing to undo.
        /// </summary>
        internal static SESlide InsertBlankSlide(SEFile f, int index)
        {
            if (f.Slides.Count > 0)
            {
                SEFile.SaveUndoState();
            }

            SESlide slide = new SESlide(f.GetNextFreeSlideID());
            slide.Name = DateTime.Now.Ticks + "_" + slide.ID;
            slide.Icon = "blank.png";

            SEBackground background = new SEBackground(f.GetNextFreeBackgroundID());
            f.Backgrounds.Add(background);
            slide.BackgroundID = background.ID;

            SETransition previousEnd = (index > 0) ? f.getTransition(f.Slides[index - 1].EndTransitionID) : null;

            SETransition tstart = (previousEnd != null) ? new SETransition(previousEnd) : new SETransition(0);
            tstart.ID = f.GetNextFreeTransitionID();
            tstart.IsStart = true;
            if (previousEnd != null)
            {
                tstart.Duration = BaseTransition.GetDuration(tstart.TypeID, true);
            }
            f.Transitions.Add(tstart);

            SETransition tend = (previousEnd != null) ? new SETransition(previousEnd) : new SETransition(0);
            tend.ID = f.GetNextFreeTransitionID();
            tend.IsStart = false;
            f.Transitions.Add(tend);

            slide.StartTransitionID = tstart.ID;
            slide.EndTransitionID = tend.ID;
            f.Slides.Insert(index, slide);

            // Every slide has a border; a blank one starts with none, as SEFile gives old files.
            SEBorder border = new SEBorder(f.GetNextFreeBorderID());
            border.TypeID = 0;
            border.SlideID = slide.ID;
            border.UseAlpha = false;
            border.UseBorder = false;
            f.Borders.Add(border);

            return slide;
        }
    }
}
