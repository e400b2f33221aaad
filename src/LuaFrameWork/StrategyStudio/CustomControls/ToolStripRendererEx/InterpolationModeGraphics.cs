/*
 * Temporarily changes a Graphics object's InterpolationMode: the constructor saves the current
 * mode and sets a new one, HighQualityBicubic by default, and Dispose restores the saved mode, so
 * a using block scopes the change.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace StrategyStudio.CustomControls.ToolStripRendererEx
{
    public class InterpolationModeGraphics : IDisposable
    {
        private InterpolationMode _oldMode;
        private Graphics _graphics;

        public InterpolationModeGraphics(Graphics graphics)
            : this(graphics, InterpolationMode.HighQualityBicubic)
        {

        }

        public InterpolationModeGraphics(Graphics graphics, InterpolationMode newMode)
        {
            _graphics = graphics;
            _oldMode = graphics.InterpolationMode;
            graphics.InterpolationMode = newMode;
        }

        public void Dispose()
        {
            _graphics.InterpolationMode = _oldMode;
        }
    }
}
