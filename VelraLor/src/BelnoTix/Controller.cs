/*
 * Turns mouse input into scroll bar behaviour. It builds five parts (two arrows, two shaft pieces
 * and the thumb), lays them out from a ControlInitialize computed from the IScrollBar, hit-tests
 * the cursor against them and moves the value through that locator. Each move runs in the same
 * order: change the value through the locator, copy the new rectangles into the parts with
 * locateControl, repaint the parts in their event states, then call Inform on the scroll bar.
 * State between calls lives in thumbMoving, mouseDownNow, meterX and the last hit part, which also
 * decides what Up and Down do.
 */
using System.Drawing;

namespace BelnoTix
{
    public class Controller
    {
        private Control thumb;
        private Control shaftAbove;
        private Control shaftBelow;
        private Control arrowDown;
        private Control arrowUp;
        private IScrollBar scrollBar;
        private ControlInitialize locator;
        /// <summary>
        /// True from a mouse down on the thumb until MouseUp; while set, MouseMove drags the thumb.
        /// </summary>
        private bool thumbMoving = false;
        /// <summary>
        /// Set by any mouse down and cleared by MouseUp; while set, MouseMove makes no hover
        /// redraws.
        /// </summary>
        private bool mouseDownNow = false;
        /// <summary>
        /// Cursor x at the last mouse down or drag step, so each drag step measures only the
        /// movement since then.
        /// </summary>
        private int meterX = 0;

        /// <summary>
        /// Part last pressed or hovered, or a plain None Control when there is none, whose Draw
        /// paints nothing.
        /// </summary>
        protected Control currentMouseMoveControl;

        public Controller(IScrollBar scrollBar)
        {
            this.scrollBar = scrollBar;
            // The locator works out the initial thumb position from the scroll bar's current
            // value.
            this.locator = new ControlInitialize(scrollBar);
            this.initControl();
        }

        private void initControl()
        {
            // Starting with a None part lets Up, Down and MouseMove read its Type before any mouse
            // event.
            this.currentMouseMoveControl = new Control(ControlType.None, this.scrollBar.Graphics);

            this.thumb = new ThubmControl(this.scrollBar.Graphics);
            this.shaftAbove = new Shaft(ControlType.ShaftAbove, this.scrollBar.Graphics);
            this.shaftBelow = new Shaft(ControlType.ShaftBelow, this.scrollBar.Graphics);
            this.arrowDown = new Arrow(ControlType.ArrowDown, this.scrollBar.Graphics, this.scrollBar.DownArrow);
            this.arrowUp = new Arrow(ControlType.ArrowUp, this.scrollBar.Graphics, this.scrollBar.UpArrow);
            this.locateControl();
        }

        private void locateControl()
        {
            // Each rectangle is read fresh, computed from the current value and drag offset.
            this.thumb.ClientRectagle = this.locator.Thamb;
            this.shaftAbove.ClientRectagle = this.locator.ShaftAbove;
            this.shaftBelow.ClientRectagle = this.locator.ShaftBelow;
            this.arrowDown.ClientRectagle = this.locator.ArrowDown;
            this.arrowUp.ClientRectagle = this.locator.ArrowUp;
        }

        public void ReDraw()
        {
            this.locateControl();
            
            // Every part is painted in its idle state; callers then repaint the pressed or hovered
            // part over it.
            this.shaftAbove.Draw(ControlEvents.None);
            this.shaftBelow.Draw(ControlEvents.None);
            this.arrowDown.Draw(ControlEvents.None);
            this.arrowUp.Draw(ControlEvents.None);
            this.thumb.Draw(ControlEvents.None);
        }

        public MoveType MouseDown(Point cursorPosition)
        {
            MoveType type = MoveType.None;
            this.currentMouseMoveControl = this.cursorLocation(cursorPosition);
            // A thumb press only starts a drag, shaft presses move by LargeChange and arrow
            // presses by SmallChange. The returned MoveType gives the direction, or None for the
            // thumb or empty space.
            switch (this.currentMouseMoveControl.Type)
            {
                case ControlType.Thumb:
                    this.thumbMoving = true;
                    break;

                case ControlType.ShaftAbove:
                    this.moveShaftUp();
                    type = MoveType.Up;
                    break;

                case ControlType.ShaftBelow:
                    this.moveShaftDown();
                    type = MoveType.Down;
                    break;

                case ControlType.ArrowDown:
                    this.moveThumbDown();
                    type = MoveType.Down;
                    break;

                case ControlType.ArrowUp:
                    this.moveThumbUp();
                    type = MoveType.Up;
                    break;
            }

            // Paints the hit part pressed after any move; on a miss this is the None part, which
            // draws nothing.
            this.currentMouseMoveControl.Draw(ControlEvents.OnMouseDown);
            this.mouseDownNow = true;
            this.meterX = cursorPosition.X;

            return type;
        }

        private Control cursorLocation(Point curPos)
        {
            // Parts are tested left to right with inclusive edges, so a point on a shared border
            // belongs to the earlier part. Example: x 15 hits the up arrow, not the upper shaft.
            foreach (Control curControl in new Control[] { this.arrowUp, this.shaftAbove, this.thumb, this.shaftBelow, this.arrowDown })
            {
                // Parts with no width are skipped, such as the upper shaft when the thumb is at
                // Minimum.
                if (curControl.Size.Width <= 0)
                {
                    continue;
                }

                if ((curPos.X < curControl.ClientRectagle.Left) || (curPos.X > curControl.ClientRectagle.Right))
                {
                    continue;
                }

                if ((curPos.Y < curControl.ClientRectagle.Top) || (curPos.Y > curControl.ClientRectagle.Bottom))
                {
                    continue;
                }

                return curControl;
            }

            // A miss returns a new None part, which never equals the stored part by reference.
            return new Control(ControlType.None, this.scrollBar.Graphics);
        }

        public void MouseMove(Point cursorPosition)
        {
            Control control = this.cursorLocation(cursorPosition);

            // The drag runs before the hover check, so the thumb follows the cursor even while
            // mouseDownNow blocks hover repaints.
            if (this.thumbMoving)
            {
               this.thumbMover(cursorPosition);
            }

            // Only a change of hovered part by reference, with no button held, causes a repaint; a
            // miss always counts as a change.
            if (control == this.currentMouseMoveControl || this.mouseDownNow)
            {
                return;
            }

            this.currentMouseMoveControl = control;
            this.ReDraw();
            // After the idle repaint, the newly hovered part is drawn in its hover look.
            this.currentMouseMoveControl.Draw(ControlEvents.OnMouseMove);
        }

        public void MouseUp()
        {
            this.mouseDownNow = false;
            this.thumbMoving = false;
            // Clearing the pressed part before ReDraw leaves every part idle.
            this.currentMouseMoveControl = new Control(ControlType.None, this.scrollBar.Graphics);
            this.ReDraw();
        }

        public void MouseLeave()
        {
            this.currentMouseMoveControl = new Control(ControlType.None, this.scrollBar.Graphics);
            this.ReDraw();
        }

        private void moveShaftDown()
        {
            // This guard stops only at Maximum, and moveDown clamps the value to Maximum -
            // LargeChange.
            if (this.scrollBar.Value >= this.scrollBar.Maximum)
            {
                return;
            }

            this.locator.moveDown(this.scrollBar.LargeChange);
            this.locateControl();
            this.ReDraw();
            // These draws come after ReDraw, so the pressed shaft and thumb cover its idle
            // painting.
            this.shaftBelow.Draw(ControlEvents.OnMouseDown);
            this.arrowDown.Draw(ControlEvents.None);
            this.thumb.Draw(ControlEvents.OnMouseDown);
            // Inform is reached whenever the guard passes, including when clamping left the value
            // as it was.
            this.scrollBar.Inform();
        }

        private void moveShaftUp()
        {
            if (this.scrollBar.Value <= this.scrollBar.Minimum)
            {
                return;
            }

            // MoveUp clamps at Minimum, so a page near the start lands exactly on it.
            this.locator.MoveUp(this.scrollBar.LargeChange);
            this.locateControl();
            this.shaftAbove.Draw(ControlEvents.OnMouseDown);
            this.shaftBelow.Draw(ControlEvents.None);
            this.thumb.Draw(ControlEvents.OnMouseDown);
            this.arrowUp.Draw(ControlEvents.None);
            this.scrollBar.Inform();
        }

        private void moveThumbDown()
        {
            // The branches differ only in the Inform call, made while Value is at most Maximum -
            // LargeChange.
            if (this.scrollBar.Value < this.scrollBar.Maximum - this.scrollBar.LargeChange + 1)
            {
                this.locator.moveDown(this.scrollBar.SmallChange);
                this.locateControl();
                this.shaftAbove.Draw(ControlEvents.None);
                this.shaftBelow.Draw(ControlEvents.None);
                this.thumb.Draw(ControlEvents.None);
                this.arrowDown.Draw(ControlEvents.OnMouseDown);
                this.scrollBar.Inform();
            }
            else
            {
                this.locator.moveDown(this.scrollBar.SmallChange);
                this.locateControl();
                this.shaftAbove.Draw(ControlEvents.None);
                this.shaftBelow.Draw(ControlEvents.None);
                this.thumb.Draw(ControlEvents.None);
                this.arrowDown.Draw(ControlEvents.OnMouseDown);
            }
        }

        private void moveThumbUp()
        {
            // Inform is made only while Value is above 0; both branches move through the locator,
            // which clamps at Minimum.
            if (this.scrollBar.Value > 0)
            {
                this.locator.MoveUp(this.scrollBar.SmallChange);
                this.locateControl();
                this.shaftAbove.Draw(ControlEvents.None);
                this.shaftBelow.Draw(ControlEvents.None);
                this.thumb.Draw(ControlEvents.None);
                this.scrollBar.Inform();
            }
            else
            {
                this.locator.MoveUp(this.scrollBar.SmallChange);
                this.locateControl();
                this.thumb.Draw(ControlEvents.None);
                this.shaftAbove.Draw(ControlEvents.None);
                this.shaftBelow.Draw(ControlEvents.None);
            }
        }

        public void Up()
        {
            // If the last pressed or hovered part is the upper shaft, this pages by LargeChange;
            // otherwise it steps by SmallChange.
            if (this.currentMouseMoveControl.Type == ControlType.ShaftAbove)
            {
                this.moveShaftUp();
            }
            else
            {
                this.moveThumbUp();
            }
        }

        public void Down()
        {
            if (this.currentMouseMoveControl.Type == ControlType.ShaftBelow)
            {
                this.moveShaftDown();
            }
            else
            {
                this.moveThumbDown();
            }
        }

        private void thumbMover(Point mousePos)
        {
            int oldValue = this.scrollBar.Value;
            // xdist is where the thumb's left edge would land: its current x plus the cursor
            // movement since meterX. Example: thumb at 95, meterX 100 and cursor 110 give 105.
            int xdist = mousePos.X - this.meterX + this.thumb.Location.X;
            if (xdist <= 15)
            {
                // Moving up by a whole Maximum lets MoveUp clamp straight to Minimum.
                this.locator.MoveUp(this.scrollBar.Maximum);
            }
            else if (xdist >= (this.scrollBar.ClientArea.Width - this.thumb.Size.Width - 15) - 2)
            {
                // From one pixel before the thumb's end slot, moving down by Maximum clamps to
                // Maximum - LargeChange.
                this.locator.moveDown(this.scrollBar.Maximum);
            }
            else
            {
                // In between, the raw pixel delta goes to the locator, which converts it to a
                // value and keeps any remainder as its offset.
                this.locator.SmallStep = mousePos.X - this.meterX;
            }

            this.locateControl();
            this.shaftAbove.Draw(ControlEvents.None);
            this.shaftBelow.Draw(ControlEvents.None);
            this.arrowDown.Draw(ControlEvents.None);
            this.thumb.Draw(ControlEvents.OnMouseDown);
            // Storing the cursor x makes the next step relative to this one.
            this.meterX = mousePos.X;
            // Inform is called only when this drag step changed the value.
            if (oldValue != this.scrollBar.Value)
            {
                this.scrollBar.Inform();
            }
        }

        public void Reset()
        {
            // The placeholder has no Graphics, which is not a problem because base Draw never uses
            // it.
            this.currentMouseMoveControl = new Control(ControlType.None, null);
        }

        /// <summary>
        /// Reads and writes the locator's pixel drag offset directly, without the value search in
        /// its SmallStep setter.
        /// </summary>
        public int SmallStep
        {
            get
            {
                return this.locator._smallStep;
            }
            set
            {
                this.locator._smallStep = value;
            }
        }
    }
}
