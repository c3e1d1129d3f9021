/*
 * Keeps an ordered list of property descriptors that subclasses fill by calling registerItem and
 * then adjust by name with updateItem and listenItem. The copy constructor clones every descriptor
 * and points each clone at the new component. PropertyItems returns the live list itself, not a
 * copy, so callers see later registrations.
 */
using System;
using System.Collections.Generic;

namespace GalleNia.SEControls.SEPropertyGrid
{
    public class SEBasePropertyComponent
    {
        /// <summary>
        /// Registration order is the order SEPropertyControl lays the editors out in, and names are
        /// not checked for duplicates.
        /// </summary>
        private List<SEPropertyItem> _items = new List<SEPropertyItem>();
			
        public SEBasePropertyComponent()
        {
		}

        public SEBasePropertyComponent(SEBasePropertyComponent b)
        {
          	foreach (SEPropertyItem a in b._items)
			{
                SEPropertyItem item = new SEPropertyItem(a);
				// Without this step the clones would still name the source component as their
				// owner.
				item.Object = this;
				_items.Add(item);
			}
		}

        public List<SEPropertyItem> PropertyItems
        {
            get
            {
                return _items;
            }
        }
			
        /// <summary>
        /// Only the first item with a matching name is changed, and an unknown name changes
        /// nothing.
        /// </summary>
        protected void updateItem(string name, List<SEPropertyItem.ChoiceItem> choices)
        {
			foreach (SEPropertyItem a in _items)
			{
				if (a.Name == name)
				{
					a.Choices = choices;
					return;
				}
			}
		}

        /// <summary>
        /// Uses the same first-match rule as updateItem, and an unknown name likewise changes
        /// nothing.
        /// </summary>
        protected void listenItem(string name, PropertyListener listener)
        {
			foreach (SEPropertyItem a in _items)
			{
				if (a.Name == name)
				{
					a.Listener = listener;
					return;
				}
			}
		}		

        protected void registerItem(string name, string description, string section, string displayName, int editor, List<SEPropertyItem.ChoiceItem> choices)
        {
            // Defaults the range to -100000..100000, the same bounds a bare SEPropertyItem starts
            // with.
            registerItem(name, description, section, displayName, editor, choices, -100000, 100000);
		}

        protected void registerItem(string name, string description, string section, string displayName, int editor, List<SEPropertyItem.ChoiceItem> choices, int min, int max)
        {
            SEPropertyItem a = new SEPropertyItem();
			a.Name = name;
			a.DisplayName = displayName;
			a.Description = description;
			a.Section = section;
			a.Editor = editor;
			a.Object = this;
			a.Choices = choices;
			a.Min = min;
			a.Max = max;
			_items.Add(a);
		}

        protected void registerItem(string name, string description, string section, string displayName, int editor)
        {
            registerItem(name, description, section, displayName, editor, null);
		}

        protected void registerItem(string name, string description, string section, string displayName)
        {
            registerItem(name, description, section, displayName, 0);
		}
		
        protected void registerItem(string name, string description, string section)
        {
            // The display name falls back to the internal name, with editor 0 and null choices.
            registerItem(name, description, section, name, 0);
		}

	}
}
