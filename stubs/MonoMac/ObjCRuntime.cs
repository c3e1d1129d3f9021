// Stands in for the Objective-C runtime as MonoMac binds it (MonoMac.ObjCRuntime), which cannot
// run here: only the members that the toolkit files call.

namespace MonoMac.ObjCRuntime
{
    /// <summary>
    /// A method name; a toolbar item calls the target's method exported under it.
    /// </summary>
    public class Selector
    {
        public Selector(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
