using System;
using System.Drawing;
using System.Windows.Controls;

namespace ParameterControls
    {
    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/ms838267.aspx
    /// If the user adjusts the value of the mouse speed with the mouse software, the new value overrides the registry value.
    /// Use SystemParametersInfo (with the SPI_SETMOUSESPEED value) to adjust the state of the mouse settings in memory. 
    /// The adjustments you make will override the values in the registry, but the adjustments are lost as soon as the user logs off. 
    /// To make your adjustments persistent, write the value to the registry and then call SystemParametersInfo with uiAction set to SPI_SETMOUSESPEED and fWinIniset to SPIF_SENDWININICHANGE.
    /// </summary>
    public class Dragger
        {
        /// <summary>
        /// Start value, step size and speed of the current drag; later moves add to this value, not
        /// to whatever the listener displays.
        /// </summary>
        private double value;
        private double stepSize;
        private double speed;

        private Point mouseDownStartPosition;
        private bool mouseIsDown;

        private bool mouseIsMoving = false;

        public delegate void ValueChangedDelgate(double newValue);
        public event ValueChangedDelgate ValueChanged;

        private int mouseSpeed = 1;

        public Dragger()
            {
            mouseSpeed = MouseHelper.GetMouseSpeed();
            }

        /// <summary>
        /// Call on button press; the cursor position saved here is the anchor every later move is
        /// measured from and returned to.
        /// </summary>
        public void MouseDown(double inStartValue, double inStepSize, double inSpeed)
            {
            value = inStartValue;
            stepSize = inStepSize;
            speed = inSpeed;
            mouseDownStartPosition = MouseHelper.GetMousePosition();
            mouseIsDown = true;
            }

        public void MouseMove()
            {
            // Nested calls made while a move is being handled return without changing the value.
            if (mouseIsMoving)
                {
                } //if we're already moving, ignore subsequent calls
            else
                {
                mouseIsMoving = true; //tell the thread that we are already moving so that subsequent calls can be ignored until our move is finished

                if (mouseIsDown)
                   {
                    Point newMousePosition = MouseHelper.GetMousePosition();

                    //move back to where we started
                    MouseHelper.MoveMouseToPosition(mouseDownStartPosition);

                    // Only the horizontal offset counts, and because the cursor is put back at the
                    // anchor, each call sees only the movement since the previous call.
                    double movement = Convert.ToDouble(newMousePosition.X - mouseDownStartPosition.X); //how far has the mouse moved horizontally?

                    // Example: 3 px right with step 0.01 and speed 1 gives 3 * 0.01 * 5 = 0.15.
                    movement = movement * stepSize * 5F;  //5 is an arbitrary safety factor so that stepsizes of 0.01 can actually result in some movement -- we don't want subsequent mouse moves to register differences less than "stepSize"
                    movement = movement * speed;
                    // Half a step or less can round to nothing: 1 px with step 1 and speed 0.1
                    // gives 0.5, which Math.Round takes to 0.
                    movement = RoundToStepSize.Round(movement, stepSize);

                    // No range applies here; any bounds are left to the ValueChanged listener.
                    value = value + movement;

                    //call the valuechanged event
                    ValueChanged(value);

                    // Put back again after the listener ran, so the next call measures from the
                    // anchor.
                    MouseHelper.MoveMouseToPosition(mouseDownStartPosition);
                    }
                mouseIsMoving = false;
                }
            }

        /// <summary>
        /// Restores the speed read in the constructor.
        /// </summary>
        public void MouseUp()
            {
            mouseIsDown = false;
            MouseHelper.SetMouseSpeed(mouseSpeed);
            }

        /// <summary>
        /// While the button is held, leaving the area applies the pending offset once and pulls the
        /// cursor back.
        /// </summary>
        public void MouseLeave()
            {
            if (mouseIsDown)
                MouseMove();
            }
        }
    }
