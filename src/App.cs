using System;

namespace HostPreview
{
    /// <summary>
    /// The program's start.
    /// </summary>
    public static class App
    {
        [STAThread]
        public static int Main(string[] args)
        {
            return 0;
        }
    }
}
