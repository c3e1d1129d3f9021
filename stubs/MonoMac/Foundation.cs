// Stands in for Cocoa's Foundation as MonoMac binds it (MonoMac.Foundation), which cannot run
// here: only the members that the toolkit files call.
using System;

namespace MonoMac.Foundation
{
    /// <summary>
    /// Root of the Cocoa objects; toolbar items call an action on an NSObject target.
    /// </summary>
    public class NSObject
    {
        public NSObject()
        {
        }
    }

    /// <summary>
    /// Names a method by its Objective-C selector, so an action given as a selector finds it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class ExportAttribute : Attribute
    {
        public ExportAttribute(string selector)
        {
            Selector = selector;
        }

        public string Selector { get; private set; }
    }

    public class NSNotification : NSObject
    {
    }
}
