/*
 * Lists the same transition types as the End tab, but reads and changes the current slide's start
 * transition and names the four directions as coming in ("from"). A selection changes only this
 * one transition; no other slide's transition is touched, unlike SetEndTransition.
 */
using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.Properties;
using GalleNia.Transitions;

namespace GalleNia.tabs.transitions
{
    /// <summary>
    /// The Start transition tab, shown for the first slide only: how the banner starts, that is
    /// the start transition of the current slide. Same list as the End transition tab.
    /// </summary>
    public class InitialTransitionSelectionPanel : StandardTransitionSelectionPanel
    {
        public InitialTransitionSelectionPanel()
            : base(Resources.TabStartTransition)
        {
        }

        protected override int GetSelectedType()
        {
            // The base class marks this type as selected in the list.
            return CurrentFile.getTransition(CurrentFile.Slides[CurrentSlide].StartTransitionID).TypeID;
        }

        protected override SEPanel OnSelectionChange(int id)
        {
            SETransition start = CurrentFile.getTransition(CurrentFile.Slides[CurrentSlide].StartTransitionID);
            // Picking the type the transition already has does nothing, so its duration and
            // parameters are not reset to the defaults that SetType writes.
            if (start.TypeID != id)
            {
                SetType(start, id);
            }
            return null;
        }

        protected override void GetItem(int type, out string name, out Bitmap icon)
        {
            switch (type)
            {
                case BaseTransition.LEFT:
                    name = Resources.ObjEffectFromLeft;
                    icon = Resources.icon_trans_fromleft;
                    break;
                case BaseTransition.RIGHT:
                    name = Resources.ObjEffectFromRight;
                    icon = Resources.icon_trans_fromright;
                    break;
                case BaseTransition.UP:
                    name = Resources.ObjEffectFromTop;
                    icon = Resources.icon_trans_fromtop;
                    break;
                case BaseTransition.DOWN:
                    name = Resources.ObjEffectFromBottom;
                    icon = Resources.icon_trans_frombottom;
                    break;
                // Directionless types such as FADE or STARS get the shared names and icons; any
                // other value shows as none.
                default:
                    GetCommonItem(type, out name, out icon);
                    break;
            }
        }
    }
}
