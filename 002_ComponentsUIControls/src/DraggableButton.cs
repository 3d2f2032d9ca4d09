/*
 * A button that reports mouse drags as DragDelta events. A press records the cursor position
 * relative to the application's main window. Once the button holds mouse capture with the left
 * button down and the cursor moves more than 3 units on either axis, dragging starts. Each later
 * move raises DragDelta with the offset from the previous point and then makes the current point
 * the new reference. Releasing or losing capture stops the drag. Every IsDragging change raises
 * PropertyChanged and then StartedDragging or FinishedDragging.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Components.UI.Controls
{
    public class DraggableButton : Button, INotifyPropertyChanged
    {
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        public event DragDeltaEventHandler DragDelta;
        public event EventHandler StartedDragging;
        public event EventHandler FinishedDragging;

        #endregion

        #region Public Constructors

        public DraggableButton()
        {
            this.PreviewMouseDown += OnPreviewMouseDown;
            this.PreviewMouseUp += OnPreviewMouseUp;
            this.PreviewMouseMove += OnPreviewMouseMove;
            this.LostMouseCapture += OnLostMouseCapture;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Raises PropertyChanged with the given name, but only when there are subscribers.
        /// </summary>
        protected void NotifyPropertyChanged(string property)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        #endregion

        #region Private & Internal Methods

        private bool _IsDragging = false;

        /// <summary>
        /// Gets or sets whether the button is dragging.
        /// </summary>
        public bool IsDragging
        {
            get { return this._IsDragging; }
            // Setting the current value does nothing. Otherwise PropertyChanged fires first, then
            // StartedDragging or FinishedDragging with null event args.
            set
            {
                if (this._IsDragging == value) return;
                this._IsDragging = value;
                this.NotifyPropertyChanged("IsDragging");

                if (this._IsDragging && this.StartedDragging != null)
                    this.StartedDragging(this, null);
                else if (!this._IsDragging && this.FinishedDragging != null)
                    this.FinishedDragging(this, null);
            }
        }

        /// <summary>
        /// Occurs when the button is released.
        /// </summary>
        private void OnPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Marking the release handled keeps it from handlers that skip handled events.
            // ReleaseMouseCapture then raises LostMouseCapture, whose second StopDragging only
            // zeroes the point again, since IsDragging is already false.
            if (this._IsDragging)
            {
                this.StopDragging();
                this.ReleaseMouseCapture();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Occurs when the selected item should be dragged.
        /// </summary>
        private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Every position in this class is taken relative to Application.Current.MainWindow, so
            // deltas are in that window's coordinates.
            this._MouseDownLocation = e.GetPosition(Application.Current.MainWindow);
        }

        /// <summary>
        /// Occurs when the mouse is dragging.
        /// </summary>
        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            var deltaX = e.GetPosition(Application.Current.MainWindow).X - this._MouseDownLocation.X;
            var deltaY = e.GetPosition(Application.Current.MainWindow).Y - this._MouseDownLocation.Y;

            // A move event with no change in position is ignored.
            if (deltaX == 0 && deltaY == 0)
            {
                return;
            }

            // IsMouseCaptured depends on the button's capture during a left press, so a move
            // without it never starts a drag.
            if (this._IsDragging == false && this.IsMouseCaptured && e.LeftButton == MouseButtonState.Pressed)
            {
                // Example: a press at (100,50) and a move to (102,54) gives deltaY 4 > 3. Dragging
                // starts, with (102,54) as the new reference and no DragDelta for this move.
                if (Math.Abs(deltaX) > 3 || Math.Abs(deltaY) > 3)
                    this.StartDragging(e.GetPosition(Application.Current.MainWindow));
            }
            else if (this._IsDragging && this.IsMouseCaptured && e.LeftButton == MouseButtonState.Pressed)
            {
                // Example: after the start above, a move to (110,54) reports (8,0).
                if (this.DragDelta != null)
                    this.DragDelta(this, new DragDeltaEventArgs(deltaX, deltaY));

                var source = PresentationSource.FromVisual(this);
                // Once the button is no longer in a presentation source, the drag stops instead of
                // taking a new reference point.
                if (source == null)
                {
                    this.StopDragging();
                }
                else
                {
                    // Set new mouse down position
                    this._MouseDownLocation = e.GetPosition(Application.Current.MainWindow);
                }
            }
        }
        /// <summary>
        /// Occurs when the control loses capture.
        /// </summary>
        private void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            // Capture can be lost through a release, another element taking it or the window
            // deactivating; each case ends the drag.
            this.StopDragging();
        }

        /// <summary>
        /// The mouse location when the button was pressed or last moved while dragging.
        /// </summary>
        protected Point _MouseDownLocation;

        /// <summary>
        /// Starts tracking drag delta events.
        /// </summary>
        private void StartDragging(Point location)
        {
            // The starting point becomes the reference, so the first DragDelta measures only
            // movement after the threshold was crossed.
            this._MouseDownLocation = location;
            this.IsDragging = true;
        }

        /// <summary>
        /// Stops tracking drag delta events.
        /// </summary>
        public void StopDragging()
        {
            // The reference is zeroed before IsDragging changes, so FinishedDragging subscribers
            // see (0,0).
            this._MouseDownLocation.X = 0;
            this._MouseDownLocation.Y = 0;
            this.IsDragging = false;
        }

        #endregion
    }
}
