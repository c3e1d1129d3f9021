/*
 * Builds one shared catalog of start, end and loop effects and hands out filtered, sorted choice
 * lists from it. Init fills the static _list once. Each EffectItem in it carries an ID, a
 * localized name, an icon and three flags (start, end, anim) for each object kind. GetStart,
 * GetEnd and GetAnim each call Init first, then keep only the entries whose flag for the given
 * object's runtime type is set. They turn each kept entry into a ChoiceItem through getChoiceItem
 * and sort the result with EffectListSorter, which puts ID 0 first and orders the rest by name. In
 * the end list, an entry's end-specific text and icon replace its own where they are set, so a
 * directional move shows its reverse wording there.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using GalleNia.SEControls.SEPropertyGrid;
using static GalleNia.SEControls.SEPropertyGrid.SEPropertyItem;

namespace GalleNia.DataHandling.Objects
{
    /// <summary>
    /// All data lives in the static _list, so every instance and every static call share one
    /// catalog; the public constructor gives an object with no state of its own.
    /// </summary>
    class EffectList
    {
        // **********************************************
        #region Members
        private static List<EffectItem> _list = new List<EffectItem>();
        #endregion

        // **********************************************
        #region Effect IDs
        /// <summary>
        /// Player IDs of the text-image and image effects, stored as TEffect._type. Plain entry
        /// and exit moves keep their literal IDs (1, 2, 10 to 23). Entry and exit effects stay out
        /// of 100 to 399, the range SEFile clears on load for them; 9 and 10 are the two loop
        /// effects older files keep.
        /// </summary>
        public enum AVAILABLE_EFFECTS
        {
            NONE = 0,
            ROTATION = 9,
            BLINK = 10,
            BANNERANIM_SE1 = 100,
            BANNERANIM_SE2 = 101,
            BANNERANIM_SE3 = 103,
            BANNERANIM_SE4 = 201,
            SPARKLING1 = 108,
            SPARKLING2 = 109,
            SPARKLING3 = 110,
            BANNERANIM_KB1 = 300,
            BANNERANIM_KB2 = 301,
            BANNERANIM_KB3 = 302,
            BANNERANIM_KB4 = 303,
            BANNERANIM_KB5 = 304,
            SHAKE = 305,
            MATRIXIMAGE1 = 400,
            MATRIXIMAGE2 = 401,
            MATRIXIMAGE3 = 402,
            BLUR1 = 403,
            BLUR2 = 404,
            BLUR3 = 405,
            TO_RIGHT = 406,
            PARTICLE_HORIZONTAL1 = 407,
            PARTICLE_HORIZONTAL2 = 408,
            PARTICLE_HORIZONTAL3 = 409,
            PARTICLE_HORIZONTAL4 = 410,
            TO_BOTTOM = 411,
            PARTICLE_VERTICAL1 = 412,
            PARTICLE_VERTICAL2 = 413,
            PARTICLE_VERTICAL3 = 414,
            PARTICLE_VERTICAL4 = 415,
            ZOOM1 = 416,
            ZOOM2 = 417,
            FOLLOW_PATH = 500,
        }

        /// <summary>
        /// Default of TEffect._durationOrSpeed for each effect: a speed in percent for the entries
        /// shown as speed, otherwise a duration in milliseconds.
        /// </summary>
        public enum EFFECTS_DURATION
        {
            /// <summary>
            /// Members reuse the names of AVAILABLE_EFFECTS, so an effect's default can be matched
            /// by name rather than by number; ROTATION and BLINK, for example, are 9 and 10 there
            /// but both 100 here. Many members share the value 100, so turning a value back into a
            /// name with Enum.ToString cannot tell which member was meant.
            /// </summary>
            NONE = 0,
            ROTATION = 100,
            BLINK = 100,
            BANNERANIM_SE1 = 100,
            BANNERANIM_SE2 = 100,
            BANNERANIM_SE3 = 100,
            BANNERANIM_SE4 = 100,
            SPARKLING1 = 100,
            SPARKLING2 = 100,
            SPARKLING3 = 100,
            BANNERANIM_KB1 = 100,
            BANNERANIM_KB2 = 100,
            BANNERANIM_KB3 = 100,
            BANNERANIM_KB4 = 100,
            BANNERANIM_KB5 = 100,
            SHAKE = 100,
            MATRIXIMAGE1 = 2000,
            MATRIXIMAGE2 = 2000,
            MATRIXIMAGE3 = 2000,
            BLUR1 = 2000,
            BLUR2 = 2000,
            BLUR3 = 2000,
            TO_RIGHT = 100,
            PARTICLE_HORIZONTAL1 = 100,
            PARTICLE_HORIZONTAL2 = 100,
            PARTICLE_HORIZONTAL3 = 100,
            PARTICLE_HORIZONTAL4 = 100,
            TO_BOTTOM = 100,
            PARTICLE_VERTICAL1 = 100,
            PARTICLE_VERTICAL2 = 100,
            PARTICLE_VERTICAL3 = 100,
            PARTICLE_VERTICAL4 = 100,
            ZOOM1 = 2000,
            ZOOM2 = 2000,
        }
        #endregion

        // **********************************************
        #region Constructors
        public EffectList() { }
        #endregion

        // **********************************************
        #region Methods
        private static void Init()
        {
            // Returns at once when the catalog already holds entries, so only the first call of
            // any Get method builds it; later calls leave the list as it is instead of appending a
            // second copy of every entry.
            if (_list.Count > 0) return;

            // Each block below creates a new EffectItem, sets its ID, its resource name and icon,
            // and then the start, end and anim flags for 2D text, image and cube. Init sets no 3D
            // text or movie flags, so for SEText3DObject and SEMovieObject all three Get methods
            // return empty lists.
            EffectItem e = new EffectItem();
            e.ID = 0;
            e.name = Properties.Resources.objEffectNone;
            e.icon = Properties.Resources.icon_trans_none;
            // The ID 0 entry is the only one with all nine flags on, so it appears in every list
            // for 2D text, image and cube, and the sorter always puts it first.
            e.setText2dFlags(true, true, true);
            e.setImageFlags(true, true, true);
            e.setCubeFlags(true, true, true);
            _list.Add(e);


            // The Fade and Boing entries (IDs 1 and 2) are start and end moves only. ID 1 is used
            // again further down by a loop entry, but the flags keep the two entries out of the
            // same list.
            e = new EffectItem();
            e.ID = 1;
            e.name = Properties.Resources.objEffectFade;
            e.icon = Properties.Resources.icon_trans_fade;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 2;
            e.name = Properties.Resources.objEffectBoing;
            e.icon = Properties.Resources.icon_trans_boing;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            // Directional moves also set an end-specific text and icon. In a start list this entry
            // shows ObjEffectFromLeft3 with the from-left icon. In the end list, getChoiceItem
            // shows ObjEffectToLeft3 with the from-right icon under the same ID.
            e = new EffectItem();
            e.ID = 20;
            e.name = Properties.Resources.ObjEffectFromLeft3;
            e.icon = Properties.Resources.icon_trans_fromleft;
            e._endSpecificText = Properties.Resources.ObjEffectToLeft3;
            e._endSpecificIcon = Properties.Resources.icon_trans_fromright;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 21;
            e.name = Properties.Resources.ObjEffectFromRight3;
            e.icon = Properties.Resources.icon_trans_fromright;
            e._endSpecificText = Properties.Resources.ObjEffectToRight3;
            e._endSpecificIcon = Properties.Resources.icon_trans_fromleft;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 22;
            e.name = Properties.Resources.ObjEffectFromTop3;
            e.icon = Properties.Resources.icon_trans_fromtop;
            e._endSpecificText = Properties.Resources.ObjEffectToTop3;
            e._endSpecificIcon = Properties.Resources.icon_trans_frombottom;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 23;
            e.name = Properties.Resources.ObjEffectFromBottom3;
            e.icon = Properties.Resources.icon_trans_frombottom;
            e._endSpecificText = Properties.Resources.ObjEffectToBottom3;
            e._endSpecificIcon = Properties.Resources.icon_trans_fromtop;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            // IDs 10 to 13 and 14 to 17 repeat the four-direction pattern of 20 to 23, each with
            // the same end-specific swap. ID 10 is used again below by the Blink entry, which only
            // the anim lists offer, so the two never meet in one list.
            e = new EffectItem();
            e.ID = 10;
            e.name = Properties.Resources.ObjEffectFromLeft;
            e.icon = Properties.Resources.icon_trans_fromleft;
            e._endSpecificText = Properties.Resources.ObjEffectToLeft;
            e._endSpecificIcon = Properties.Resources.icon_trans_fromright;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 11;
            e.name = Properties.Resources.ObjEffectFromRight;
            e.icon = Properties.Resources.icon_trans_fromright;
            e._endSpecificText = Properties.Resources.ObjEffectToRight;
            e._endSpecificIcon = Properties.Resources.icon_trans_fromleft;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 12;
            e.name = Properties.Resources.ObjEffectFromTop;
            e.icon = Properties.Resources.icon_trans_fromtop;
            e._endSpecificText = Properties.Resources.ObjEffectToTop;
            e._endSpecificIcon = Properties.Resources.icon_trans_frombottom;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 13;
            e.name = Properties.Resources.ObjEffectFromBottom;
            e.icon = Properties.Resources.icon_trans_frombottom;
            e._endSpecificText = Properties.Resources.ObjEffectToBottom;
            e._endSpecificIcon = Properties.Resources.icon_trans_fromtop;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 14;
            e.name = Properties.Resources.ObjEffectFromLeft2;
            e.icon = Properties.Resources.icon_trans_fromleft;
            e._endSpecificText = Properties.Resources.ObjEffectToLeft2;
            e._endSpecificIcon = Properties.Resources.icon_trans_fromright;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 15;
            e.name = Properties.Resources.ObjEffectFromRight2;
            e.icon = Properties.Resources.icon_trans_fromright;
            e._endSpecificText = Properties.Resources.ObjEffectToRight2;
            e._endSpecificIcon = Properties.Resources.icon_trans_fromleft;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 16;
            e.name = Properties.Resources.ObjEffectFromTop2;
            e.icon = Properties.Resources.icon_trans_fromtop;
            e._endSpecificText = Properties.Resources.ObjEffectToTop2;
            e._endSpecificIcon = Properties.Resources.icon_trans_frombottom;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 17;
            e.name = Properties.Resources.ObjEffectFromBottom2;
            e.icon = Properties.Resources.icon_trans_frombottom;
            e._endSpecificText = Properties.Resources.ObjEffectToBottom2;
            e._endSpecificIcon = Properties.Resources.icon_trans_fromtop;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            // The two rotation moves (19, then 18) and the StartEndImgFX entries 105, 104 and 106
            // are start and end moves for all three kinds. Their order of insertion does not show
            // in any output, because every list is sorted afterwards.
            e = new EffectItem();
            e.ID = 19;
            e.name = Properties.Resources.ObjEffectRotation;
            e.icon = Properties.Resources.icon_trans_rotate;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 18;
            e.name = Properties.Resources.ObjEffectRotation2;
            e.icon = Properties.Resources.icon_trans_rotate;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 105;
            e.name = Properties.Resources.StartEndImgFX105;
            e.icon = Properties.Resources.icon_trans_rotate;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 104;
            e.name = Properties.Resources.StartEndImgFX104;
            e.icon = Properties.Resources.icon_trans_rotate;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 106;
            e.name = Properties.Resources.StartEndImgFX106;
            e.icon = Properties.Resources.icon_trans_rotate;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(true, true, false);
            _list.Add(e);

            // From here the start and end entries leave cubes out: setCubeFlags(false, false,
            // false) keeps 100, 101, 103, 201, 102 and 400 to 402 out of every cube list, while 2D
            // text and image objects still get them.
            e = new EffectItem();
            e.ID = 100;
            e.name = Properties.Resources.StartEndImgFX100;
            e.icon = Properties.Resources.icon_anim_sinus;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(false, false, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 101;
            e.name = Properties.Resources.StartEndImgFX101;
            e.icon = Properties.Resources.icon_anim_sinus;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(false, false, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 103;
            e.name = Properties.Resources.StartEndImgFX103;
            e.icon = Properties.Resources.icon_anim_sinus;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(false, false, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 201;
            e.name = Properties.Resources.StartEndImgFX201;
            e.icon = Properties.Resources.icon_trans_none;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(false, false, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 102;
            e.name = Properties.Resources.StartEndImgFX102;
            e.icon = Properties.Resources.icon_trans_none;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(false, false, false);
            _list.Add(e);

            // The three entries share one resource text and differ only in the appended " (1)", "
            // (2)" and " (3)". This gives them distinct names, and because the prefix is the same
            // they sort in that order relative to one another.
            e = new EffectItem();
            e.ID = 400;
            e.name = Properties.Resources.AnimFX400b + " (1)";
            e.icon = Properties.Resources.icon_trans_boing;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(false, false, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 401;
            e.name = Properties.Resources.AnimFX400b + " (2)";
            e.icon = Properties.Resources.icon_trans_boing;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(false, false, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 402;
            e.name = Properties.Resources.AnimFX400b + " (3)";
            e.icon = Properties.Resources.icon_trans_boing;
            e.setText2dFlags(true, true, false);
            e.setImageFlags(true, true, false);
            e.setCubeFlags(false, false, false);
            _list.Add(e);

            // This ID 106 is a cube-only loop entry, while the earlier 106 is a start and end
            // entry. With these flags a cube sees the earlier one only in its start and end lists
            // and this one only in its anim list. IDs 106 to 114 in this group are all cube-only
            // loops.
            e = new EffectItem();
            e.ID = 106;
            e.name = Properties.Resources.AnimFXCubeStd1;
            e.icon = Properties.Resources.icon_trans_none;
            e.setText2dFlags(false, false, false);
            e.setImageFlags(false, false, false);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 107;
            e.name = Properties.Resources.AnimFXCubeStd1Slow;
            e.icon = Properties.Resources.icon_trans_none;
            e.setText2dFlags(false, false, false);
            e.setImageFlags(false, false, false);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 108;
            e.name = Properties.Resources.AnimFXCubeStd1Fast;
            e.icon = Properties.Resources.icon_trans_none;
            e.setText2dFlags(false, false, false);
            e.setImageFlags(false, false, false);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 109;
            e.name = Properties.Resources.AnimFXCubeStd2;
            e.icon = Properties.Resources.icon_trans_none;
            e.setText2dFlags(false, false, false);
            e.setImageFlags(false, false, false);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 110;
            e.name = Properties.Resources.AnimFXCubeStd2Slow;
            e.icon = Properties.Resources.icon_trans_none;
            e.setText2dFlags(false, false, false);
            e.setImageFlags(false, false, false);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 111;
            e.name = Properties.Resources.AnimFXCubeStd2Fast;
            e.icon = Properties.Resources.icon_trans_none;
            e.setText2dFlags(false, false, false);
            e.setImageFlags(false, false, false);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 112;
            e.name = Properties.Resources.AnimFXCubeStd3;
            e.icon = Properties.Resources.icon_trans_none;
            e.setText2dFlags(false, false, false);
            e.setImageFlags(false, false, false);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 113;
            e.name = Properties.Resources.AnimFXCubeStd3Slow;
            e.icon = Properties.Resources.icon_trans_none;
            e.setText2dFlags(false, false, false);
            e.setImageFlags(false, false, false);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 114;
            e.name = Properties.Resources.AnimFXCubeStd3Fast;
            e.icon = Properties.Resources.icon_trans_none;
            e.setText2dFlags(false, false, false);
            e.setImageFlags(false, false, false);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            // Loop entries start here and only set the anim flag. Sinus and the AnimImgFX 103 and
            // 100 entries are for 2D text and image only. Their IDs 1, 103 and 100 match earlier
            // start and end entries, but each pair is split between start/end lists and anim lists
            // by the flags.
            e = new EffectItem();
            e.ID = 1;
            e.name = Properties.Resources.AnimEffectItemSinus;
            e.icon = Properties.Resources.icon_anim_sinus;
            e.setText2dFlags(false, false, true);
            e.setImageFlags(false, false, true);
            e.setCubeFlags(false, false, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 103;
            e.name = Properties.Resources.AnimImgFX103;
            e.icon = Properties.Resources.icon_anim_sinus;
            e.setText2dFlags(false, false, true);
            e.setImageFlags(false, false, true);
            e.setCubeFlags(false, false, false);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 100;
            e.name = Properties.Resources.AnimImgFX100;
            e.icon = Properties.Resources.icon_anim_sinus;
            e.setText2dFlags(false, false, true);
            e.setImageFlags(false, false, true);
            e.setCubeFlags(false, false, false);
            _list.Add(e);

            // Blink and every rotation loop entry after it set the anim flag for 2D text, image
            // and cube alike, so these are the loops a cube gets besides IDs 106 to 114.
            e = new EffectItem();
            e.ID = 10;
            e.name = Properties.Resources.AnimEffectItemBlink;
            e.icon = Properties.Resources.icon_anim_blink;
            e.setText2dFlags(false, false, true);
            e.setImageFlags(false, false, true);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 3;
            e.name = Properties.Resources.AnimEffectItemRotationX;
            e.icon = Properties.Resources.icon_anim_rotx;
            e.setText2dFlags(false, false, true);
            e.setImageFlags(false, false, true);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 104;
            e.name = Properties.Resources.AnimEffectItemRotationX2;
            e.icon = Properties.Resources.icon_anim_rotx;
            e.setText2dFlags(false, false, true);
            e.setImageFlags(false, false, true);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 2;
            e.name = Properties.Resources.AnimEffectItemRotationY;
            e.icon = Properties.Resources.icon_anim_roty;
            e.setText2dFlags(false, false, true);
            e.setImageFlags(false, false, true);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 105;
            e.name = Properties.Resources.AnimEffectItemRotationY2;
            e.icon = Properties.Resources.icon_anim_roty;
            e.setText2dFlags(false, false, true);
            e.setImageFlags(false, false, true);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 4;
            e.name = Properties.Resources.AnimEffectItemRotationZ;
            e.icon = Properties.Resources.icon_anim_rotz;
            e.setText2dFlags(false, false, true);
            e.setImageFlags(false, false, true);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 9;
            e.name = Properties.Resources.AnimEffectItemRotationZ2;
            e.icon = Properties.Resources.icon_anim_rotz;
            e.setText2dFlags(false, false, true);
            e.setImageFlags(false, false, true);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 5;
            e.name = Properties.Resources.AnimEffectItemRotationAll;
            e.icon = Properties.Resources.icon_anim_rotxyz;
            e.setText2dFlags(false, false, true);
            e.setImageFlags(false, false, true);
            e.setCubeFlags(false, false, true);
            _list.Add(e);

            e = new EffectItem();
            e.ID = 6;
            e.name = Properties.Resources.AnimEffectItemRotationAll2;
            e.icon = Properties.Resources.icon_anim_rotxyz;
            e.setText2dFlags(false, false, true);
            e.setImageFlags(false, false, true);
            e.setCubeFlags(false, false, true);
            _list.Add(e);
        }

        /// <summary>
        /// Returns the start-effect choices allowed for object o, sorted with the ID 0 entry first
        /// and the rest by display name. Each call builds a new list of new ChoiceItem objects. A
        /// null o, or one of an unlisted type, passes no toAddStart test and gives an empty list.
        /// </summary>
        public static List<ChoiceItem> GetStart(object o)
        {
            Init();

            List<ChoiceItem> goodlist = new List<ChoiceItem>();
            for (int i = 0; i < _list.Count; i++)
            {
                EffectItem e = _list[i];
                // Passing false means end-specific text and icons are never used in this list.
                if (e.toAddStart(o) == true)
                    goodlist.Add(e.getChoiceItem(false));
            }

            // Sorting runs after filtering and goes by the localized names, so the order a user
            // sees depends on the current resources, not on catalog order or ID.
            goodlist.Sort(new EffectListSorter());
            return goodlist;
        }

        /// <summary>
        /// Same filter and sort as GetStart, but it uses toAddEnd and passes true to getChoiceItem
        /// so entries with end-specific text or icon show those. Because sorting then runs on the
        /// swapped names, a directional entry can take a different place here than in the start
        /// list.
        /// </summary>
        public static List<ChoiceItem> GetEnd(object o)
        {
            Init();

            List<ChoiceItem> goodlist = new List<ChoiceItem>();
            for (int i = 0; i < _list.Count; i++)
            {
                EffectItem e = _list[i];
                if (e.toAddEnd(o) == true)
                    goodlist.Add(e.getChoiceItem(true));
            }

            goodlist.Sort(new EffectListSorter());
            return goodlist;
        }

        /// <summary>
        /// Loop-effect counterpart of GetStart using toAddAnim, with end-specific text and icons
        /// ignored. For an SECubeObject the marked entries are 0, 106 to 114, 10, and the rotation
        /// loops 3, 104, 2, 105, 4, 9, 5 and 6.
        /// </summary>
        public static List<ChoiceItem> GetAnim(object o)
        {
            Init();

            List<ChoiceItem> goodlist = new List<ChoiceItem>();
            for (int i = 0; i < _list.Count; i++)
            {
                EffectItem e = _list[i];
                if (e.toAddAnim(o) == true)
                    goodlist.Add(e.getChoiceItem(false));
            }

            goodlist.Sort(new EffectListSorter());
            return goodlist;
        }
        #endregion

        // **********************************************
        #region Classes
        class EffectItem : GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem
        {
            /// <summary>
            /// Fifteen flags, three per object kind in the order start, end, anim. Each defaults to
            /// false, so an item appears in no list until one of the set...Flags methods turns a
            /// flag on.
            /// </summary>
            private bool _text2dStart = false;
            private bool _text2dEnd = false;
            private bool _text2dAnim = false;
            private bool _text3dStart = false;
            private bool _text3dEnd = false;
            private bool _text3dAnim = false;
            private bool _imageStart = false;
            private bool _imageEnd = false;
            private bool _imageAnim = false;
            private bool _movieStart = false;
            private bool _movieEnd = false;
            private bool _movieAnim = false;
            private bool _cubeStart = false;
            private bool _cubeEnd = false;
            private bool _cubeAnim = false;
            /// <summary>
            /// Name for end lists only; getChoiceItem uses it just when it differs from
            /// string.Empty and isEnd is true.
            /// </summary>
            public string _endSpecificText = string.Empty;
            /// <summary>
            /// Icon override for end lists only; while it is null the item's own icon is used in
            /// every list.
            /// </summary>
            public Image _endSpecificIcon = null;

            public EffectItem() { }

            /// <summary>
            /// Resets the inherited settings to a speed-driven effect: duration 100 shown as speed,
            /// no color or amplitude, properties shown. All path options are turned off and the
            /// keyframe list is emptied, so no earlier path settings stay on the item.
            /// </summary>
            public void SetDefaultSettingsForSE()
            {
                useColor = false;
                useAmplitude = false;
                defaultDuration = 100;
                showAsSpeed = true;
                useDuration = true;
                showProperties = true;

                showAsPath = false;
                pathMode = 0;
                pathAngleFollowPath = false;
                pathAlphaEffect = false;
                pathMoveMode = 0;
                pathKeyframes.Clear();
            }

            /// <summary>
            /// Builds the ChoiceItem that a list hands out. Name and icon are assigned to the new
            /// object, so the catalog entry's own name and icon stay unchanged. Example: the ID 20
            /// entry with isEnd false gets ObjEffectFromLeft3 and the from-left icon; with isEnd
            /// true it gets ObjEffectToLeft3 and the from-right icon.
            /// </summary>
            public ChoiceItem getChoiceItem(bool isEnd)
            {
                // find spec name for ending
                ChoiceItem c = new ChoiceItem(this);
                if (this._endSpecificText != string.Empty && isEnd  == true)
                {
                    c.name = this._endSpecificText;
                }
                else
                {
                    c.name = this.name;
                }

                // find spec icon for ending
                if (this._endSpecificIcon != null && isEnd == true)
                {
                    c.icon = this._endSpecificIcon;
                }
                else
                {
                    c.icon = this.icon;
                }

                return c;
            }

            /// <summary>
            /// Stores the 2D text flags in the order start, end, anim, the same order toAddStart,
            /// toAddEnd and toAddAnim read them back.
            /// </summary>
            public void setText2dFlags(bool s, bool e, bool a)
            {
                this._text2dStart = s;
                this._text2dEnd = e;
                this._text2dAnim = a;
            }

            /// <summary>
            /// Same start, end, anim order for 3D text objects.
            /// </summary>
            public void setText3dFlags(bool s, bool e, bool a)
            {
                this._text3dStart = s;
                this._text3dEnd = e;
                this._text3dAnim = a;
            }

            public void setImageFlags(bool s, bool e, bool a)
            {
                this._imageStart = s;
                this._imageEnd = e;
                this._imageAnim = a;
            }

            /// <summary>
            /// Same start, end, anim order for movie objects.
            /// </summary>
            public void setMovieFlags(bool s, bool e, bool a)
            {
                this._movieStart = s;
                this._movieEnd = e;
                this._movieAnim = a;
            }

            public void setCubeFlags(bool s, bool e, bool a)
            {
                this._cubeStart = s;
                this._cubeEnd = e;
                this._cubeAnim = a;
            }

            #region Methods
            /// <summary>
            /// Returns the start flag that matches o's runtime type, using is checks where the
            /// first match wins. If one of these classes derived from another listed earlier, the
            /// earlier flag would decide. Null or any other type gives false, so such an object is
            /// offered no entry at all.
            /// </summary>
            public bool toAddStart(object o)
            {
                if (o is SEText2DObject)
                    return this._text2dStart;
                else if (o is SEText3DObject)
                    return this._text3dStart;
                else if (o is SEImageObject)
                    return this._imageStart;
                else if (o is SEMovieObject)
                    return this._movieStart;
                else if (o is SECubeObject)
                    return this._cubeStart;
                return false;
            }

            /// <summary>
            /// Same type dispatch as toAddStart, returning the end flag; GetEnd uses it to filter.
            /// </summary>
            public bool toAddEnd(object o)
            {
                if (o is SEText2DObject)
                    return this._text2dEnd;
                else if (o is SEText3DObject)
                    return this._text3dEnd;
                else if (o is SEImageObject)
                    return this._imageEnd;
                else if (o is SEMovieObject)
                    return this._movieEnd;
                else if (o is SECubeObject)
                    return this._cubeEnd;
                return false;
            }

            /// <summary>
            /// Same type dispatch as toAddStart, returning the anim flag; GetAnim uses it to
            /// filter.
            /// </summary>
            public bool toAddAnim(object o)
            {
                if (o is SEText2DObject)
                    return this._text2dAnim;
                else if (o is SEText3DObject)
                    return this._text3dAnim;
                else if (o is SEImageObject)
                    return this._imageAnim;
                else if (o is SEMovieObject)
                    return this._movieAnim;
                else if (o is SECubeObject)
                    return this._cubeAnim;
                return false;
            }
            #endregion
        }

        /// <summary>
        /// Orders choices with ID 0 first and all others by name. Example: items with IDs 21, 0 and
        /// 1 named "B", "Z" and "A" sort as the ID 0 item, then "A", then "B"; the ID 0 item leads
        /// even though its name would come last.
        /// </summary>
        public class EffectListSorter : IComparer<ChoiceItem>
        {
            public EffectListSorter() { }

            public int Compare(ChoiceItem obj1, ChoiceItem obj2)
            {
                int id1 = obj1.ID;
                int id2 = obj2.ID;
                string s1 = obj1.name;
                string s2 = obj2.name;

                // Two ID 0 items compare as equal, so comparing an item with itself gives 0, as
                // List.Sort expects of a comparer.
                if (id1 == 0 && id2 == 0)
                    return 0;
                if (id1 == 0)
                    return -1;
                if (id2 == 0)
                    return 1;
                    
                // Past the ID 0 check, IDs play no part in the order. string.CompareTo compares by
                // the current culture, so the order follows that culture's rules for the localized
                // names. Equal names give 0, and since List.Sort is not stable, such items can
                // come out in either order.
                return s1.CompareTo(s2);
            }
        }

        #endregion
    }
}
