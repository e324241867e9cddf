/*
 * Lays out a vertical scroll bar as five rectangles computed from an IScroll's Value, Maximum,
 * LargeChange and ClientArea: a 15-pixel arrow at each end, the thumb, and the shaft pieces above
 * and below it. The thumb's top is cached in position and recomputed after every value change.
 * smallStep holds pixels left over from a drag that has not yet reached the next whole value.
 * MoveUp and moveDown step by values, while the SmallStep setter steps by pixels and converts them
 * back into a value.
 */
using System;
using System.Drawing;

namespace FennoRex
{
    public class ControlInitialize
    {
        private IScroll scrol;
        /// <summary>
        /// Thumb top in client pixels, without smallStep; every rectangle except the arrows is
        /// measured from it.
        /// </summary>
        private int position;
        /// <summary>
        /// Pixel remainder of a drag, added to position when drawing; zeroed whenever the thumb
        /// snaps to an end or lands exactly on a value's pixel.
        /// </summary>
        private int smallStep = 0;

        public ControlInitialize(IScroll scrol)
        {
            this.scrol = scrol;
            position = calculetePosition(scrol.Value);
        }

        public Rectangle Thamb
        {
            get
            {
                Point pointFrom = new Point(0, position + smallStep);
                Size sizeRect = new Size(scrol.ClientArea.Width, _thumbHeight);
                return new Rectangle(pointFrom, sizeRect);
            }
        }

        public Rectangle ShaftBelow
        {
            get
            {
                // Starts one pixel under the thumb and ends at the top of the down arrow, so its
                // height is whatever is left of ClientArea.
                Point pointFrom = new Point(0, position + _thumbHeight + 1 + smallStep);
                Size sizeRect = new Size(scrol.ClientArea.Width, scrol.ClientArea.Height - 15 - position - smallStep - _thumbHeight - 1);
                return new Rectangle(pointFrom, sizeRect);
            }
        }

        public Rectangle ShaftAbove
        {
            get
            {
                Point pointFrom = new Point(0, 15);
                // Spans from the bottom of the up arrow (y = 15) to the thumb's drawn top.
                Size sizeRect = new Size(scrol.ClientArea.Width, position - 15 + smallStep);
                return new Rectangle(pointFrom, sizeRect);
            }
        }

        public Rectangle ArrowDown
        {
            get
            {
                Point pointFrom = new Point(0, scrol.ClientArea.Height - 15);
                Size sizeRect = new Size(scrol.ClientArea.Width, 15);
                return new Rectangle(pointFrom, sizeRect);
            }
        }

        public Rectangle ArrowUp
        {
            get
            {
                Point pointFrom = new Point(0, 0);
                Size sizeRect = new Size(scrol.ClientArea.Width, 15);
                return new Rectangle(pointFrom, sizeRect);
            }
        }
         
        private int _thumbHeight
        {
            get
            {
                // With Maximum at zero there is no range, so the thumb collapses to zero height.
                if (scrol.Maximum == 0)
                {
                    return 0;
                }
                // The track (height minus both arrows and two pixels) is scaled by LargeChange /
                // Maximum and kept at least 12 pixels: a 232-pixel area with Maximum 100 and
                // LargeChange 10 gives 200 / 10 = 20.
                int height = Convert.ToInt32((scrol.ClientArea.Height - 32) / ((float)scrol.Maximum / (float)scrol.LargeChange));
                if (height < 12)
                    height = 12;
                return height;
            }
        }

        public void MoveUp(int step)
        {
            // Clamps to Minimum.
            if (scrol.Value - step <= scrol.Minimum)
                scrol.Value = scrol.Minimum;
            else
                scrol.Value -= step;
            position = calculetePosition(scrol.Value);
        }

        public void moveDown(int step)
        {
            // The highest reachable value is Maximum - LargeChange, so the bottom of the track
            // stands for the last full page.
            if (scrol.Value + step >= scrol.Maximum-scrol.LargeChange)
                scrol.Value = scrol.Maximum - scrol.LargeChange;
            else
                scrol.Value += step;
            position = calculetePosition(scrol.Value);
        }

        private int calculetePosition(int value)
        {
            // The end checks read scrol.Value rather than the argument, and every caller passes
            // scrol.Value; at either end the thumb is pinned against that arrow and the drag
            // remainder is dropped.
            if (scrol.Value >= scrol.Maximum-scrol.LargeChange)
            {
                smallStep = 0;
                return scrol.ClientArea.Height - 15 - _thumbHeight - 1;
            }
            if (scrol.Value <= scrol.Minimum)
            {
                smallStep = 0;
                return 15;
            }
            return simplePosition(value);
        }

        private int simplePosition(int value)
        {                
           // Maps values 0..Maximum - LargeChange linearly onto the track below the up arrow;
           // Maximum must exceed LargeChange for the ratio to be finite. With height 232, thumb
           // 20, Maximum 100 and LargeChange 10, the track is 181 pixels and value 30 maps to
           // round(30 / 90 * 181) + 15 = 75.
           return Convert.ToInt32((float)value / (float)(scrol.Maximum - scrol.LargeChange) * (scrol.ClientArea.Height - 15 - _thumbHeight - 15 - 1)) + 15;          
        }

        public int SmallStep
        {
            set
            {
                // value is a pixel delta; the earlier remainder is added so small moves
                // accumulate.
                int summarySmallStep = value + smallStep;
                // Scans values from 0 for the first whose pixel reaches the target. With value 30
                // at 75 and value 31 at 77, a +1 drag targets 76, overshoots at 31, keeps 30 and
                // leaves smallStep 1; a second +1 targets 77, matches 31 and clears smallStep. A
                // target past every value's pixel changes nothing.
                for (int i = 0; i <= scrol.Maximum - scrol.LargeChange; i++)
                {
                    if (simplePosition(i) == position + summarySmallStep)
                    {
                        this._setValue = i;
                        smallStep = 0;
                        position = calculetePosition(scrol.Value);
                        break;
                    }
                    else if (simplePosition(i) > position + summarySmallStep)
                    {                        
                        // Dragging down keeps the last value not yet passed, dragging up takes the
                        // first value past the target, and a zero sum only clears the remainder.
                        if (summarySmallStep > 0)
                        {
                            this._setValue = i - 1;
                        }
                        else if (summarySmallStep < 0)
                        {
                            this._setValue = i;
                        }
                        else
                        {
                            smallStep = 0;
                            break;
                        }
                        // Snaps position to the chosen value's pixel and keeps the gap as the new
                        // remainder, forced negative when dragging up.
                        smallStep = position + summarySmallStep - simplePosition(scrol.Value);
                        position = simplePosition(scrol.Value);

                        if (summarySmallStep < 0)
                        {
                            smallStep = -Math.Abs(smallStep);
                        }
                        break;
                    }
                    
                }
            }
        }

        public int _smallStep
        {
            get
            {
                return this.smallStep;
            }
            set
            {
                this.smallStep=value;
            }
        }

        private int _setValue
        {
            set
            {
                // Writes only on a real change, so scrol's setter is not run for an unchanged
                // value.
                if (scrol.Value != value)
                {
                    scrol.Value = value;
                }
            }
        }
    }
}
