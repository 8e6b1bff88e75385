using System;
using System.Diagnostics;

namespace SybeVan.ImageManager.Client.Support
{
    /// <summary>
    /// Writes the client's diagnostic messages to the trace listeners.
    /// </summary>
    public class Tracer
    {
        public static readonly Tracer Instance = new Tracer();

        private Tracer()
        {
        }

        public void WriteLine(string format, params object[] args)
        {
            Trace.WriteLine(string.Format(format, args));
        }

        public void Write(string context, Exception exception)
        {
            Trace.WriteLine(string.Format("{0} {1}", context, exception));
        }
    }
}
