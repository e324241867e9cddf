/*
 * Models the scroll bar's five parts, two arrows, two shaft segments and a thumb, as rectangles;
 * it draws them on a given Graphics and routes mouse input among them. Controller takes every
 * rectangle from a ControlInitialize locator built from the IScrollBar. Each move asks the locator
 * to shift, copies the new rectangles back with locateControl, redraws the parts involved and may
 * call Inform. MouseDown starts a gesture by recording the pressed part, the drag start meterY and
 * the flags MouseMove reads, and MouseUp clears them.
 */
using System;
using System.Drawing;

namespace FennoRex
{
    public class Control
    {
        private Point location;
        private Size size;
        private ControlType type;
        public Control(ControlType type)
        {
            this.type = type;
        }
        /// <summary>
        /// The base version draws nothing. A Control of type None serves as the marker for no part.
        /// </summary>
        public virtual void Draw(Graphics graphics, ControlEvents events) { }
        public ControlType Type
        {
            get { return type; }
            set { type = value; }
        }
        public Point Location
        {
            get { return this.location; }
            set { this.location = value; }
        }
        public Size Size
        {
            get { return this.size; }
            set { this.size = value; }
        }
        /// <summary>
        /// Built fresh from location and size on each read. Setting it splits the rectangle back
        /// into both fields.
        /// </summary>
        public Rectangle ClientRectagle
        {
            get { return new Rectangle(location, this.size); }
            set
            {
                this.location = value.Location;
                this.size = value.Size;
            }
        }
    }
    public class Arrow : Control
    {
        /// <summary>
        /// thumbMover treats this as the space an arrow takes at each end when it limits a drag.
        /// </summary>
        public const int Height = 15;
        private ArrowInfo info;
        public Arrow(ControlType type, ArrowInfo info) : base(type)
        {
            this.info = info;
        }
        public override void Draw(Graphics graphics, ControlEvents events)
        {
            // Picks Simple, Down or Over by event; the image is drawn scaled into ClientRectagle.
            Image image = null;
            switch (events)
            {
                case ControlEvents.None:
                    image = info.Simple;
                    break;
                case ControlEvents.OnMouseDown:
                    image = info.Down;
                    break;
                case ControlEvents.OnMouseMove:
                    image = info.Over;
                    break;
            }
            graphics.DrawImage(image, this.ClientRectagle);
        }
    }
    public class ArrowInfo
    {
        private Image down;
        private Image simple;
        private Image over;
        public ArrowInfo()
        {
        }
        public Image Down
        {
            get { return down; }
            set { down = value; }
        }
        public Image Simple
        {
            get { return simple; }
            set { simple = value; }
        }
        public Image Over
        {
            get { return over; }
            set { over = value; }
        }
    }
    public class Controller
    {
        private Control thumb;
        private Control shaftAbove;
        private Control shaftBelow;
        private Control arrowDown;
        private Control arrowUp;
        /// <summary>
        /// Source of Value, Minimum, Maximum, SmallChange, LargeChange and ClientArea, and the
        /// target of Inform.
        /// </summary>
        private IScrollBar scrollBar;
        /// <summary>
        /// Holds the geometry and the step state; Controller only copies its rectangles into the
        /// parts.
        /// </summary>
        private ControlInitialize locator;
        /// <summary>
        /// thumbMoving means a press started on the thumb. mouseDownNow suppresses hover redraws
        /// until MouseUp. meterY is the cursor Y at the last press or drag step and is the base for
        /// drag deltas.
        /// </summary>
        private bool thumbMoving = false;
        private bool mouseDownNow = false;
        private int meterY = 0;
        /// <summary>
        /// The part under the press or the last hover. MouseMove compares it by reference.
        /// </summary>
        protected Control currentMouseMoveControl;
        public Controller(IScrollBar scrollBar)
        {
            this.scrollBar = scrollBar;
            locator = new ControlInitialize(scrollBar);
            initControl();
        }
        public void Resize()
        {
            // Replaces the locator, so a SmallStep set through the property on the old locator is
            // not carried over.
            if (scrollBar != null)
            {
                locator = new ControlInitialize(scrollBar);
                locateControl();
            }
        }
        private void initControl()
        {
            currentMouseMoveControl = new Control(ControlType.None);
            thumb = new ThubmControl();
            shaftAbove = new Shaft(ControlType.ShaftAbove);
            shaftBelow = new Shaft(ControlType.ShaftBelow);
            arrowDown = new Arrow(ControlType.ArrowDown, scrollBar.DownArrow);
            arrowUp = new Arrow(ControlType.ArrowUp, scrollBar.UpArrow);
            locateControl();
        }
        private void locateControl()
        {
            // Must run after any locator move, or hit tests and drawing keep the old rectangles.
            thumb.ClientRectagle = locator.Thamb;
            shaftAbove.ClientRectagle = locator.ShaftAbove;
            shaftBelow.ClientRectagle = locator.ShaftBelow;
            arrowDown.ClientRectagle = locator.ArrowDown;
            arrowUp.ClientRectagle = locator.ArrowUp;
        }
        public void ReDraw(Graphics g)
        {
            locateControl();
            // Every part is painted in its plain state; callers then repaint the one part that
            // needs a hover or pressed look.
            shaftAbove.Draw(g, ControlEvents.None);
            shaftBelow.Draw(g, ControlEvents.None);
            arrowDown.Draw(g, ControlEvents.None);
            arrowUp.Draw(g, ControlEvents.None);
            thumb.Draw(g, ControlEvents.None);
        }
        public MoveType MouseDown(Point cursorPosition, Graphics g)
        {
            MoveType moveType = MoveType.None;
            // The returned MoveType tells the caller which way to repeat: Up for the upper shaft
            // or up arrow, Down for the lower shaft or down arrow, and None for the thumb or empty
            // space. The first step is taken here before returning.
            currentMouseMoveControl = cursorLocation(cursorPosition);
            switch (currentMouseMoveControl.Type)
            {
                case ControlType.Thumb:
                    thumbMoving = true;
                    break;
                case ControlType.ShaftAbove:
                    moveShaftUp(g);
                    moveType = MoveType.Up;
                    break;
                case ControlType.ShaftBelow:
                    moveShaftDown(g);
                    moveType = MoveType.Down;
                    break;
                case ControlType.ArrowDown:
                    moveThumbDown(g);
                    moveType = MoveType.Down;
                    break;
                case ControlType.ArrowUp:
                    moveThumbUp(g);
                    moveType = MoveType.Up;
                    break;
            }
            currentMouseMoveControl.Draw(g, ControlEvents.OnMouseDown);
            mouseDownNow = true;
            meterY = cursorPosition.Y;
            return moveType;
        }
        private Control cursorLocation(Point curPos)
        {
            // Parts are checked in this order, and points on any of the four edges count as
            // inside. A point on a shared edge therefore goes to the earlier part: if shaftAbove
            // ends and thumb starts at Y 50, Y 50 picks shaftAbove. Parts with zero height are
            // skipped.
            Control[] controls = new Control[] { arrowUp, shaftAbove, thumb, shaftBelow, arrowDown };
            foreach (Control control in controls)
            {
                Rectangle rect = control.ClientRectagle;
                bool hasHeight = rect.Bottom - rect.Top > 0;
                bool insideX = curPos.X >= rect.Left && curPos.X <= rect.Right;
                bool insideY = curPos.Y >= rect.Top && curPos.Y <= rect.Bottom;
                if (hasHeight && insideX && insideY)
                    return control;
            }
            // A new instance on each miss, so two misses never compare equal by reference.
            return new Control(ControlType.None);
        }
        public void MouseMove(Point cursorPosition, Graphics g)
        {
            Control control = cursorLocation(cursorPosition);
            if (thumbMoving)
                thumbMover(cursorPosition, g);
            // Staying on one part skips the redraw. Moving within empty space redraws on every
            // move, because each miss returns a new Control. While a button is held, nothing is
            // re-highlighted.
            if (control == currentMouseMoveControl || mouseDownNow)
                return;
            currentMouseMoveControl = control;
            ReDraw(g);
            currentMouseMoveControl.Draw(g, ControlEvents.OnMouseMove);
        }
        public void MouseUp(Graphics g)
        {
            mouseDownNow = false;
            thumbMoving = false;
            currentMouseMoveControl = new Control(ControlType.None);
            ReDraw(g);
        }
        public void MouseLeave(Graphics g)
        {
            currentMouseMoveControl = new Control(ControlType.None);
            ReDraw(g);
        }
        private void moveShaftDown(Graphics g)
        {
            // Large steps stop once Value reaches Maximum, so no Inform is raised at that end.
            if (scrollBar.Value < scrollBar.Maximum)
            {
                locator.moveDown(scrollBar.LargeChange);
                locateControl();
                ReDraw(g);
                shaftBelow.Draw(g, ControlEvents.OnMouseDown);
                arrowDown.Draw(g, ControlEvents.None);
                thumb.Draw(g, ControlEvents.OnMouseDown);
                scrollBar.Inform();
            }
        }
        private void moveShaftUp(Graphics g)
        {
            if (scrollBar.Value > scrollBar.Minimum)
            {
                locator.MoveUp(scrollBar.LargeChange);
                locateControl();
                shaftAbove.Draw(g, ControlEvents.OnMouseDown);
                shaftBelow.Draw(g, ControlEvents.None);
                thumb.Draw(g, ControlEvents.OnMouseDown);
                arrowUp.Draw(g, ControlEvents.None);
                scrollBar.Inform();
            }
        }
        private void moveThumbDown(Graphics g)
        {
            // Decided from the old Value before the move: with Maximum 100 and LargeChange 2,
            // Inform is raised only when Value was below 99. The locator is shifted either way.
            bool notify = scrollBar.Value < scrollBar.Maximum - scrollBar.LargeChange + 1;
            locator.moveDown(scrollBar.SmallChange);
            locateControl();
            thumb.Draw(g, ControlEvents.None);
            shaftAbove.Draw(g, ControlEvents.None);
            shaftBelow.Draw(g, ControlEvents.None);
            arrowDown.Draw(g, ControlEvents.OnMouseDown);
            if (notify)
                scrollBar.Inform();
        }
        private void moveThumbUp(Graphics g)
        {
            // Compared with 0, not with Minimum, and decided before the step.
            bool notify = scrollBar.Value > 0;
            locator.MoveUp(scrollBar.SmallChange);
            locateControl();
            thumb.Draw(g, ControlEvents.None);
            shaftAbove.Draw(g, ControlEvents.None);
            shaftBelow.Draw(g, ControlEvents.None);
            if (notify)
                scrollBar.Inform();
        }
        public void Up(Graphics g)
        {
            // Called on each repeat tick: a press on the upper shaft repeats large steps, and
            // anything else repeats small steps.
            if (currentMouseMoveControl.Type == ControlType.ShaftAbove)
                moveShaftUp(g);
            else
                moveThumbUp(g);
        }
        public void Down(Graphics g)
        {
            if (currentMouseMoveControl.Type == ControlType.ShaftBelow)
                moveShaftDown(g);
            else
                moveThumbDown(g);
        }
        private void thumbMover(Point mousePos, Graphics g)
        {
            int oldValue = scrollBar.Value;
            // Where the thumb's top would be after this move: its current Y plus the cursor's
            // change since meterY.
            int thumbTop = mousePos.Y - meterY + thumb.Location.Y;
            // Past either end, the locator is moved by Maximum toward that end; in between, the
            // raw pixel delta becomes the step. With ClientArea height 200 and thumb height 30,
            // the far limit is 200-30-15-2 = 153. Thumb Y 40, meterY 100 and cursor Y 105 give 45,
            // so SmallStep becomes 5.
            if (thumbTop <= Arrow.Height)
                locator.MoveUp(scrollBar.Maximum);
            else if (thumbTop >= scrollBar.ClientArea.Height - thumb.Size.Height - Arrow.Height - 2)
                locator.moveDown(scrollBar.Maximum);
            else
                locator.SmallStep = mousePos.Y - meterY;
            locateControl();
            shaftAbove.Draw(g, ControlEvents.None);
            shaftBelow.Draw(g, ControlEvents.None);
            arrowDown.Draw(g, ControlEvents.None);
            thumb.Draw(g, ControlEvents.OnMouseDown);
            // Each drag delta is measured from the previous move, not from the press.
            meterY = mousePos.Y;
            // Inform fires only when the drag changed Value.
            if (oldValue != scrollBar.Value)
                scrollBar.Inform();
        }
        public void Reset()
        {
            currentMouseMoveControl = new Control(ControlType.None);
        }
        /// <summary>
        /// Reads and writes the step kept inside the current locator.
        /// </summary>
        public int SmallStep
        {
            get { return locator._smallStep; }
            set { locator._smallStep = value; }
        }
    }
}
