using System;

namespace HostPreview.Rendering.Events
{
    public class RenderizationEventArgs : EventArgs
    {
        public bool IsCompleted { get; set; }
    }
}
