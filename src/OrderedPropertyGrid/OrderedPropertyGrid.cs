/*
 * Sorts the properties a grid shows by an optional integer order attribute, not only by name.
 * PropertySorter reads each property's PropertyOrderAttribute and wraps the name and order in a
 * PropertyOrderPair. It sorts those pairs and passes the resulting name list to
 * PropertyDescriptorCollection.Sort. A property without the attribute counts as order 0, and
 * properties with equal orders fall back to name order.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace OrderedPropertyGrid
{
    public class PropertySorter : ExpandableObjectConverter
    {
        public PropertySorter() 
        {
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// For example, orders A=2, B unmarked and C=1 come out as B, C, A; a negative order would
        /// place a property ahead of every unmarked one.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);

            ArrayList orderedProperties = new ArrayList();

            foreach (PropertyDescriptor pd in pdc)
            {
                Attribute attribute = pd.Attributes[typeof(PropertyOrderAttribute)];
                if (attribute != null)
                {
                    PropertyOrderAttribute poa = (PropertyOrderAttribute)attribute;
                    orderedProperties.Add(new PropertyOrderPair(pd.Name, poa.Order));
                }
                else
                {
                    orderedProperties.Add(new PropertyOrderPair(pd.Name, 0));
                }
            }

            // ArrayList.Sort relies on PropertyOrderPair.CompareTo, which puts the lower Order
            // first and then compares names with string.Compare.
            orderedProperties.Sort();

            ArrayList propertyNames = new ArrayList();

            foreach (PropertyOrderPair pop in orderedProperties) 
            {
                propertyNames.Add(pop.Name);
            }

            // Every property is in the name array, so Sort returns the whole collection in exactly
            // this sequence.
            return pdc.Sort((string[])propertyNames.ToArray(typeof(string)));
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute 
    {
        private int _order;

        public PropertyOrderAttribute(int order)
        {
            _order = order;
        }

        public int Order
        {
            get { return _order; }
        }
    }

    public class PropertyOrderPair : IComparable
    {
        private int _order;
        private string _name;

        public PropertyOrderPair(string name, int order)
        {
            _order = order;
            _name = name;
        }

        public string Name
        {
            get { return _name;  }
        }
        
        /// <summary>
        /// Returns -1 when this pair's order is smaller and 1 when it is larger; on a tie it
        /// returns the culture-aware name comparison. obj must be a PropertyOrderPair.
        /// </summary>
        public int CompareTo(object obj)
        {
            int OtherOrder = ((PropertyOrderPair)obj)._order;
            if (OtherOrder == _order)
            {
                string OtherName = ((PropertyOrderPair)obj)._name;
                return string.Compare(_name, OtherName);
            }
            else if (OtherOrder > _order) 
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
    }
}
