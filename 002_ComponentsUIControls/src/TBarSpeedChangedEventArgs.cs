/*
 * Carries one speed-change notification: a holoset flag plus zoom, horizontal pan and vertical pan
 * speeds. All four are fixed by the constructor, because the setters are private.
 */
using System;

namespace Components.UI.Controls
{
    public class TBarSpeedChangedEventArgs : EventArgs
    {
        public TBarSpeedChangedEventArgs(Boolean isHoloset, Double zoomSpeed, Double panXSpeed, Double panYSpeed)
        {
            IsHoloset = isHoloset;
            ZoomSpeed = zoomSpeed;
            PanXSpeed = panXSpeed;
            PanYSpeed = panYSpeed;
        }
        
        public Boolean IsHoloset { get; private set; }
        public Double ZoomSpeed { get; private set; }
        public Double PanXSpeed { get; private set; }
        public Double PanYSpeed { get; private set; }
    }
}
