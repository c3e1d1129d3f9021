using System.Collections.Generic;
using System.Diagnostics;

namespace SEForms.Forms
{
    /// <summary>
    /// Timing probe: End writes the time since the Start of the same name to the debug output.
    /// </summary>
    public static class SEPerf
    {
        private static readonly Dictionary<string, Stopwatch> _probes = new Dictionary<string, Stopwatch>();

        public static void Start(string name)
        {
            _probes[name] = Stopwatch.StartNew();
        }

        public static void End(string name)
        {
            Stopwatch watch;
            if (_probes.TryGetValue(name, out watch))
                Debug.WriteLine(name + ": " + watch.ElapsedMilliseconds + " ms");
        }
    }
}
