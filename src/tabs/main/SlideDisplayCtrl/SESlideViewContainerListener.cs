/*
 * Callbacks a slide view container raises for object moves, scaling, rotation, selection, removal,
 * z-order, clipboard, notes and slide info. OnAddObject takes the same arguments as
 * DragDropListener.OnDragDropAdd and SESlideViewListener.OnDropObject.
 */
using System;
using System.Collections.Generic;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    public interface SESlideViewContainerListener
    {
		void OnObjectMove(SEObjectDisplay o);
        void OnObjectScale(SEObjectDisplay o);
        void OnObjectRotate(SEObjectDisplay o);
        void OnObjectDoubleClick(SEObjectDisplay o);
        void OnObjectContextMenu(List<SEObjectDisplay> o, int nIndex);
        void OnAddObject(int objType, int x, int y, String data);
        void OnRemoveObject(SEObjectDisplay o, bool bStoreObject);
        void OnSelectObject(SEObjectDisplay o);
        void OnSlideInfoChange(bool k, bool t, float time);
        void OnUpdateZOrder(List<SEObjectDisplay> o);
        void OnObjectToClipboard(SEObjectDisplay o);
        void OnChangeNotes (String notes);
    }
}
