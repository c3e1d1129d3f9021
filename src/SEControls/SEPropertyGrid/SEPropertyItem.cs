/*
 * Describes one editable property: its internal name, display name, description, section, editor
 * number, owning object, optional list of choices and integer bounds. ChoiceItem describes one
 * option in such a list and carries flags and path keyframes. Both types have copy constructors. A
 * copied item gets its own choices list, but that list still holds the same ChoiceItem objects. A
 * copied ChoiceItem gets its own keyframe list but shares its icon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalleNia.SEControls.SEPropertyGrid
{
	public class SEPropertyItem
    {
		/// <summary>
		/// The listener is write-only, is set through the component's listenItem, and is consulted
		/// on every read of Choices.
		/// </summary>
		private PropertyListener _listener;
		private string _name;
		private string _description;
		private string _displayName;
		private string _section;
		private int _editor;
		private object _object;
        private List<ChoiceItem> _choices;
        /// <summary>
        /// These defaults match the bounds registerItem passes when none are given, and nothing
        /// requires min to stay at or below max.
        /// </summary>
        private int _min = -100000;
        private int _max = 100000;

        public SEPropertyItem()
        {
		}
		
        /// <summary>
        /// The listener is not copied, so a copy calls no OnDisplay until a listener is set again.
        /// </summary>
        public SEPropertyItem(SEPropertyItem b)
        {
		    _name = b._name;
			_description = b._description;
			_displayName = b._displayName;
			_section = b._section;
			_editor = b._editor;
			_object = b._object;
			_min = b._min;
			_max = b._max;
            _choices = null;
            // A null source list stays null rather than becoming empty.
            if (b._choices != null)
            {
                _choices = new List<ChoiceItem>();
                foreach (ChoiceItem c in b._choices)
                {
                    _choices.Add(c);
                }
            }
        }

        public PropertyListener Listener
        {
            set
            {
                _listener = value;
            }
        }
		
        public int Min
        {
            get
            {
                return _min;
            }
            set
            {
                 _min = value;
            }
        }

        public int Max
        {
            get
            {
                 return _max;
            }
            set
            {
                 _max = value;
            }
        }
		
        public List<ChoiceItem> Choices
        {
            get
            {
				// _choices is read after OnDisplay returns, so a listener that assigns Choices
				// inside OnDisplay has its new list returned by this same read.
				if (_listener != null)
				{
					_listener.OnDisplay();
				}
								
				return _choices;
			}
			
            set
            {
				_choices = value;
			}
		}
		
        /// <summary>
        /// Holds the owning component, which SEBasePropertyComponent sets to itself on registration
        /// and on copy.
        /// </summary>
        public object Object
        {
            get
            {
                return _object;
            }
			
            set
            {
				_object = value;
			}
		}
		
        public string Name
        {
            get 
            { 
                return _name; 
            }

            set
            {
				_name = value;
			}
		}
		
        public string DisplayName
        {
            get
            {
                return _displayName;
            }

            set
            {
				_displayName = value;
			}
		}
		
        public string Description
        {
            get
            { 
                return _description; 
            }

            set
            {
				_description = value;
			}
		}
		
        public string Section
        {
            get 
            {
                return _section;
            }

            set
            {
				_section = value;
			}
		}		

        /// <summary>
        /// The editor is a plain number, 0 unless registerItem is given one.
        /// </summary>
        public int Editor
        {
            get 
            {
                return _editor;
            }

            set
            {
				_editor = value;
			}
		}
		
        public class ChoiceItem
        {
            public int ID;
            public string name;
            public Image icon;
            public bool useColor;
            public bool useAmplitude;
            public bool animEffect;
            public int defaultDuration;
            public bool showAsSpeed;
            public bool useDuration;
            public bool showProperties;
            public bool showAsPath;
            public int pathMode;
            public bool pathAngleFollowPath;
            public bool pathAlphaEffect;
            public int pathMoveMode;
            public List<Point> pathKeyframes = new List<Point>();
            
            /// <summary>
            /// A new choice defaults to using duration and showing properties, with the path alpha
            /// effect on and every other flag off or zero.
            /// </summary>
            public ChoiceItem()
            {
                useColor = false;
                useAmplitude = false;
                animEffect = false;
                defaultDuration = 0;
                showAsSpeed = false;
                useDuration = true;
                showProperties = true;
                showAsPath = false;
                pathMode = 0;
                pathAngleFollowPath = false;
                pathKeyframes.Clear();
                pathAlphaEffect = true;
                pathMoveMode = 0;
            }

            public ChoiceItem(ChoiceItem b)
            {
                ID = b.ID;
                name = b.name;
                icon = b.icon;
                useColor = b.useColor;
                useAmplitude = b.useAmplitude;
                animEffect = b.animEffect;
                defaultDuration = b.defaultDuration;
                showAsSpeed = b.showAsSpeed;
                useDuration = b.useDuration;
                showProperties = b.showProperties;
                showAsPath = b.showAsPath;
                pathMode = b.pathMode;
                pathAngleFollowPath = b.pathAngleFollowPath;
                pathMoveMode = b.pathMoveMode;
                pathAlphaEffect = b.pathAlphaEffect;

                // Copying into this object's own list lets the two keyframe lists change
                // independently, while the icon above stays shared.
                pathKeyframes.Clear();
                foreach (Point p in b.pathKeyframes)
                {
                    pathKeyframes.Add(new Point(p.X, p.Y));
                }
            }

            /// <summary>
            /// Returns name, so anything that shows choices via ToString shows their names, and a
            /// choice with no name gives null.
            /// </summary>
            public override string ToString()
            {
                return name;
            }
        }		
	}
}
