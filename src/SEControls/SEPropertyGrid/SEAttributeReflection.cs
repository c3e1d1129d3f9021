/*
 * Reads and writes properties by name through reflection. It calls the get_ and set_ accessor
 * methods directly, with flags that reach non-public accessors as well.
 */
using System;

using System.Reflection;

namespace GalleNia.SEControls.SEPropertyGrid
{
  class SEAttributeReflection
  {
    public SEAttributeReflection()
    {
    }

    #region reflection
    public static void SetValue(Object obj, String attr, Object value)
    {
      // InvokeMember throws MissingMethodException when no matching accessor exists.
      obj.GetType().InvokeMember("set_" + attr,
          BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance,
          null, obj, new Object[]{value});
    }

    public static Object GetValue(Object obj, String attr)
    {
      return obj.GetType().InvokeMember("get_" + attr,
          BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance,
          null, obj, null);
    }

    public static Type GetType(Object obj, String attr)
    {
      // GetMethod without binding flags finds only public accessors, unlike GetValue and SetValue.
      return obj.GetType().GetMethod("get_" + attr).ReturnParameter.ParameterType;
    }
    #endregion
  }
}
