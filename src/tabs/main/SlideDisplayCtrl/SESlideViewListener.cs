/*
 * Callbacks a slide view raises about its objects. Most members match
 * SESlideViewContainerListener, but adding, selecting and deleting are named OnDropObject,
 * OnObjectSelect and OnObjectDelete, and there is no slide-info or notes callback.
 */
using System;
using System.Collections.Generic;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    public interface SESlideViewListener
    {
        void OnObjectMove(SEObjectDisplay o);
        void OnObjectScale(SEObjectDisplay o);
        void OnObjectRotate(SEObjectDisplay o);
        void OnObjectDoubleClick(SEObjectDisplay o);
        void OnObjectContextMenu(List<SEObjectDisplay> o, int nIndex);
        void OnDropObject(int objType, int x, int y, String data);
        void OnObjectSelect(SEObjectDisplay o);
        void OnObjectDelete(SEObjectDisplay o, bool bStoreObject);
        void OnUpdateZOrder(List<SEObjectDisplay> o);
        void OnObjectToClipboard(SEObjectDisplay o);
    }
}
