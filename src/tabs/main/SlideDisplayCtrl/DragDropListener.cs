/*
 * Internal callback for a drop that adds an item of a given type at x, y with string data.
 */
using System;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    interface DragDropListener
    {
        void OnDragDropAdd(int type, int x, int y, String data);
    }
}
