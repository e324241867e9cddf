/*
 * Computes the pixel layout of a horizontal scroll bar from an IScroll's Value, Minimum, Maximum
 * and LargeChange. There is a 15-pixel arrow at each end, a thumb whose width shrinks as Maximum
 * grows relative to LargeChange, and two shaft rectangles that fill the gaps. The thumb's left x
 * is kept in position, plus a pixel offset in smallStep that is used while dragging. MoveUp,
 * moveDown and SmallStep change the value and then recompute both, and Controller reads the
 * rectangles afterwards.
 */
using System.Drawing;

namespace BelnoTix 
{    
    using System;

    public class ControlInitialize 
	{ 
		private IScroll scrol;
		/// <summary>
		/// Left x of the thumb in pixels: 15 at Minimum, and at the top value one pixel before the
		/// down arrow minus the thumb's width.
		/// </summary>
		private int position;
		/// <summary>
		/// Pixel offset of the thumb beyond position during a drag, added to the thumb and to both
		/// shaft rectangles.
		/// </summary>
		private int smallStep = 0;		

		public ControlInitialize(IScroll scrol)
		{
			
			this.scrol = scrol;
			this.position = this.calculetePosition(scrol.Value);
		}
        
		public Rectangle Thamb
		{
			get
			{
				Point p = new Point(this.position + this.smallStep, 0);
				Size s = new Size(this._thumbHeight, this.scrol.ClientArea.Height);

				return new Rectangle(p,s);
			}
		}


		public Rectangle ShaftBelow
		{
			get
			{
				// The lower shaft starts one pixel past the thumb's right edge and ends at the
				// down arrow's left edge.
				Point p = new Point(this.position + this._thumbHeight + 1+ this.smallStep, 0);
				Size s = new Size(this.scrol.ClientArea.Width - 15 - this.position - this.smallStep - this._thumbHeight - 1, 
                    this.scrol.ClientArea.Height);

				return new Rectangle(p,s);
			}
		}

		
		public Rectangle ShaftAbove
		{
			get
			{
				Point p = new Point(15, 0);
				// Its width is the gap between the up arrow and the thumb, which is zero when the
				// thumb sits at 15 with no offset.
				Size s = new Size(this.position - 15 + this.smallStep, this.scrol.ClientArea.Height);

				return new Rectangle(p,s);
			}
		}

		
		public Rectangle ArrowDown
		{
			get
			{
                Point p = new Point(this.scrol.ClientArea.Width - 15, 0);
                Size s = new Size(15, this.scrol.ClientArea.Height);

				return new Rectangle(p,s);
			}
		}

		
		public Rectangle ArrowUp
		{
			get
			{
				Point p = new Point(0, 0);
				Size s = new Size(15, this.scrol.ClientArea.Height);

				return new Rectangle(p,s);
			}
		}

		
		private int _thumbHeight
		{
			get
			{
                if (this.scrol.Maximum == 0)
                {
                    return 0;
                }

			    // Example: Width 232, Maximum 100 and LargeChange 20 give (232 - 32) / (100 / 20)
			    // = 200 / 5 = 40 pixels.
			    int ret = Convert.ToInt32(
					(this.scrol.ClientArea.Width - 32) / 
				((float)this.scrol.Maximum / (float)this.scrol.LargeChange));

				// The width never drops below 12 pixels, however large Maximum is relative to
				// LargeChange.
				if(ret < 12)
				{
					ret = 12;
				}

                return ret;
			}
		}

		
		public void MoveUp(int step)
		{
			if(this.scrol.Value - step <= this.scrol.Minimum)
			{
                // Clamps to Minimum.
                this.scrol.Value = this.scrol.Minimum;
			}
			else
			{
                this.scrol.Value -= step;
			}

            this.position = this.calculetePosition(this.scrol.Value);
		}

		
		public void moveDown(int step)
		{
            // The highest reachable value is Maximum - LargeChange, where the thumb's right side
            // meets the down arrow.
            if (this.scrol.Value + step >= this.scrol.Maximum - this.scrol.LargeChange)
            {
                this.scrol.Value = this.scrol.Maximum - this.scrol.LargeChange;
            }
            else
            {
                this.scrol.Value += step;
            }

            this.position = this.calculetePosition(this.scrol.Value);
		}


		private int calculetePosition(int value)
		{
			// Values at or past either end snap the thumb to that end's slot and drop any drag
			// offset.
			if(this.scrol.Value >= this.scrol.Maximum - this.scrol.LargeChange)
			{
				this.smallStep = 0;
				return this.scrol.ClientArea.Width-15-this._thumbHeight-1;
			}
			else if(this.scrol.Value <= this.scrol.Minimum)
			{
				this.smallStep = 0;
                return 15;
			}

            return this.simplePosition(value);
		}


		private int simplePosition(int value)
		{
			// Maps the value linearly onto the travel from x 15 to Width-15-thumb-1. Example:
			// Width 232, thumb 40, Maximum 100, LargeChange 20 and value 40 give 40/80 × 161 =
			// 80.5, which Convert.ToInt32 rounds to even as 80, plus 15 gives 95.
			return Convert.ToInt32((float)value/(float)(scrol.Maximum-
				scrol.LargeChange)*(float)(this.scrol.ClientArea.Width-
				15-this._thumbHeight-15-1))+15;
		}

		
		public int SmallStep
		{
			set
			{
				// Adds the new pixel delta to the leftover offset, then scans values from 0 upward
				// for the first whose position reaches the target x. If no value reaches it,
				// nothing changes.
				int tempSmallStep = value + this.smallStep;
				for(int count = 0; count <= this.scrol.Maximum-this.scrol.LargeChange; ++count)
				{
					// An exact pixel match adopts that value and clears the offset.
					if(this.simplePosition(count) == this.position + tempSmallStep)
					{
						this._setValue = count;
						this.smallStep = 0;
						this.position = this.calculetePosition(this.scrol.Value);
						break;
					}
					else if(this.simplePosition(count) > this.position + tempSmallStep)
					{
						
						// When the target falls between two values, a rightward drag takes the
						// lower one and a leftward drag the higher one. The difference from that
						// value's position stays in smallStep, so the thumb follows the cursor.
						if(tempSmallStep > 0)
						{
							this._setValue = count-1;
						}
						else if(tempSmallStep < 0)
						{
							this._setValue = count;
						}
						else
						{
							// A zero total delta keeps the value and only clears the offset.
							this.smallStep = 0;
							break;
						}
						this.smallStep = this.position + tempSmallStep - this.simplePosition(scrol.Value);
						this.position = this.simplePosition(this.scrol.Value);
						if(tempSmallStep < 0)
						{
							this.smallStep = -Math.Abs(smallStep);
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
				return smallStep;
			}
			set
			{
				smallStep = value;
			}
		}


		private int _setValue
		{
			set
			{
				// Writes only on change, so scrol.Value is not reassigned with the same number.
				if(this.scrol.Value != value)
				{
					this.scrol.Value = value;
				}
			}
		}
	}
}
