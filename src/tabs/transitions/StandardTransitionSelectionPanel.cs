using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.Properties;
using GalleNia.Transitions;
using GalleNia.tabs.common;

namespace GalleNia.tabs.transitions
{
    /// <summary>
    /// The End transition tab: the BaseTransition types, each with its icon, and the type of the
    /// current slide's end transition selected. A type the edition does not offer is shown locked
    /// (BaseTransition.IsAvailable). The types have no settings to edit.
    /// </summary>
    public class StandardTransitionSelectionPanel : BaseSelectionPanel
    {
        private bool _listFilled;

        public StandardTransitionSelectionPanel()
            : this(Resources.TabEndTransition)
        {
        }

        protected StandardTransitionSelectionPanel(string title)
            : base(title, title, Resources.icon_transition_24)
        {
            RefreshList();
        }

        /// <summary>
        /// The list does not depend on the document, so it is filled once.
        /// </summary>
        public override void RefreshList()
        {
            if (_listFilled)
            {
                return;
            }
            _listFilled = true;

            int[] types = BaseTransition.Types;
            for (int i = 0; i < types.Length; i++)
            {
                string name;
                Bitmap icon;
                GetItem(types[i], out name, out icon);
                addItem(types[i], name, new Bitmap(icon), !BaseTransition.IsAvailable(types[i]), i == types.Length - 1);
            }
        }

        protected override int GetSelectedType()
        {
            return CurrentFile.getTransition(CurrentFile.Slides[CurrentSlide].EndTransitionID).TypeID;
        }

        protected override SEPanel OnSelectionChange(int id)
        {
            SetEndTransition(CurrentFile, CurrentSlide, id);
            return null;
        }

        /// <summary>
        /// Name and icon of a type in this list. The end of a slide shows the directions as moving
        /// out ("to"), the start as coming in ("from").
        /// </summary>
        protected virtual void GetItem(int type, out string name, out Bitmap icon)
        {
            switch (type)
            {
                case BaseTransition.LEFT:
                    name = Resources.ObjEffectToLeft;
                    icon = Resources.icon_trans_toleft;
                    break;
                case BaseTransition.RIGHT:
                    name = Resources.ObjEffectToRight;
                    icon = Resources.icon_trans_toright;
                    break;
                case BaseTransition.UP:
                    name = Resources.ObjEffectToTop;
                    icon = Resources.icon_trans_totop;
                    break;
                case BaseTransition.DOWN:
                    name = Resources.ObjEffectToBottom;
                    icon = Resources.icon_trans_tobottom;
                    break;
                default:
                    GetCommonItem(type, out name, out icon);
                    break;
            }
        }

        /// <summary>
        /// Name and icon of the types that have no direction.
        /// </summary>
        protected static void GetCommonItem(int type, out string name, out Bitmap icon)
        {
            switch (type)
            {
                case BaseTransition.FADE:
                    name = Resources.objEffectFade;
                    icon = Resources.icon_trans_fade;
                    break;
                case BaseTransition.BOING:
                    name = Resources.objEffectBoing;
                    icon = Resources.icon_trans_boing;
                    break;
                case BaseTransition.ROTATE:
                    name = Resources.ObjEffectRotation;
                    icon = Resources.icon_trans_rotate;
                    break;
                case BaseTransition.STARS:
                    name = Resources.objEffect3DParticle;
                    icon = Resources.icon_trans_stars;
                    break;
                case BaseTransition.SPARKS:
                    name = Resources.objEffect3DSparks;
                    icon = Resources.icon_trans_sparks;
                    break;
                case BaseTransition.FIRE:
                    name = Resources.objEffect3DTorch;
                    icon = Resources.icon_trans_fire;
                    break;
                case BaseTransition.FIREWORKS:
                    name = Resources.tranStyleExplosion;
                    icon = Resources.icon_trans_sparks;
                    break;
                default:
                    name = Resources.objEffectNone;
                    icon = Resources.icon_trans_none;
                    break;
            }
        }

        /// <summary>
        /// Gives the end transition of slide index the type, and the start transition of the next
        /// slide the same type, as the two halves of one change of slide. The last slide's end
        /// leads back to the first slide, whose start is the banner's own start transition and is
        /// left alone. Choosing the type a transition already has keeps its settings.
        /// </summary>
        internal static void SetEndTransition(SEFile file, int index, int type)
        {
            SETransition end = file.getTransition(file.Slides[index].EndTransitionID);
            if (end.TypeID == type)
            {
                return;
            }
            SetType(end, type);

            if (index + 1 < file.Slides.Count)
            {
                SETransition start = file.getTransition(file.Slides[index + 1].StartTransitionID);
                SetType(start, type);
                start.Version = end.Version;
            }
        }

        /// <summary>
        /// A new type gets its default duration and default settings; fireworks start with their
        /// colour, white.
        /// </summary>
        internal static void SetType(SETransition t, int type)
        {
            t.TypeID = type;
            t.Duration = BaseTransition.GetDuration(type, t.IsStart);
            ParameterParser p = new ParameterParser();
            if (type == BaseTransition.FIREWORKS)
            {
                p.SetInt(255);
                p.SetInt(255);
                p.SetInt(255);
            }
            t.Parameters = p.Buffer;
        }
    }
}
