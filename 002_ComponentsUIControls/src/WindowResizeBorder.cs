/*
 * Lets the user resize the enclosing window by dragging Thumb elements found in this control's
 * visual tree and matched by name. Thumbs whose names contain Top, Bottom, Left or Right get a
 * DragDelta handler at load. The EnableHorz and EnableVert setters later attach, detach, enable or
 * disable them by the same name fragments. HandleResize finds the Window through the logical tree
 * and reads the working area of the display under its top-left corner. It then moves or resizes
 * the window inside that area without going below a minimum size.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Components.UI.Controls
{
    public class WindowResizeBorder : ContentControl
    {
        #region

        [DllImport("user32")]
        static extern int SetWindowPos(IntPtr hWnd, int hwndInsertAfter, int x, int y, int cx, int cy, uint wFlags);

        #endregion

        #region

        static WindowResizeBorder()
        {
            // Makes WPF look up the default style keyed by WindowResizeBorder instead of the one
            // for ContentControl.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WindowResizeBorder), new FrameworkPropertyMetadata(typeof(WindowResizeBorder)));
        }

        #endregion

        #region Constructors
        
        public WindowResizeBorder()
        {
            // In the designer no handler is attached, so no thumbs are wired.
            if (DesignerProperties.GetIsInDesignMode(this) == false)
                Loaded += OnLoaded;
        }

        #endregion

        #region Methods

        private bool _EnableHorz = true;
        private bool _EnableVert = true;

        /// <summary>
        /// Sets horizontal first and vertical second; corner thumbs end up enabled once both flags
        /// are true, because the later setter then matches them by substring.
        /// </summary>
        public bool EnableScroll
        {
            set
            {
                EnableHorz = value;
                EnableVert = value;
            }
        }
        /// <summary>
        /// With horizontal resizing also on, every thumb whose name contains Top or Bottom is
        /// enabled, corners included; with it off, only thumbs named exactly Top or Bottom are, so
        /// corners stay off. Turning it off detaches and disables every thumb containing Top or
        /// Bottom.
        /// </summary>
        public bool EnableVert
        {
            get { return _EnableVert; }
            set
            {
                _EnableVert = value;
                var thumbs = Framework.UI.WpfUtilities.FindVisualChildren<Thumb>(this);
                foreach (Thumb thumb in thumbs)
                {
                    if (value)
                    {
                        if (_EnableHorz)
                        {
                            if (thumb.Name.Contains("Top") || thumb.Name.Contains("Bottom"))
                            {
                                // Removing before adding keeps a thumb at one subscription when
                                // the setter runs again or after OnLoaded has subscribed it.
                                thumb.DragDelta -= HandleResize;
                                thumb.DragDelta += HandleResize;
                                thumb.IsEnabled = true;
                            }
                        }
                        else
                        {
                            if (thumb.Name.Equals("Top") || thumb.Name.Equals("Bottom"))
                            {
                                thumb.DragDelta -= HandleResize;
                                thumb.DragDelta += HandleResize;
                                thumb.IsEnabled = true;
                            }
                        }
                    }
                    else
                    {
                        if (thumb.Name.Contains("Top") || thumb.Name.Contains("Bottom"))
                        {
                            thumb.DragDelta -= HandleResize;
                            thumb.IsEnabled = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same rules as EnableVert, applied to names containing Left or Right.
        /// </summary>
        public bool EnableHorz
        {
            get { return _EnableHorz; }
            set
            {
                _EnableHorz = value;
                var thumbs = Framework.UI.WpfUtilities.FindVisualChildren<Thumb>(this);
                foreach (Thumb thumb in thumbs)
                {
                    if (value)
                    {
                        if (_EnableVert)
                        {
                            if (thumb.Name.Contains("Left") || thumb.Name.Contains("Right"))
                            {
                                thumb.DragDelta -= HandleResize;
                                thumb.DragDelta += HandleResize;
                                thumb.IsEnabled = true;
                            }
                        }
                        else
                        {
                            if (thumb.Name.Equals("Left") || thumb.Name.Equals("Right"))
                            {
                                thumb.DragDelta -= HandleResize;
                                thumb.DragDelta += HandleResize;
                                thumb.IsEnabled = true;
                            }
                        }
                    }
                    else
                    {
                        if (thumb.Name.Contains("Left") || thumb.Name.Contains("Right"))
                        {
                            thumb.DragDelta -= HandleResize;
                            thumb.IsEnabled = false;
                        }
                    }
                }
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs once, so a later Loaded does not subscribe the thumbs again.
            Loaded -= OnLoaded;

            var thumbs = Framework.UI.WpfUtilities.FindVisualChildren<Thumb>(this);

            foreach (Thumb thumb in thumbs)
            {
                if (thumb.Name.Contains("Top") || thumb.Name.Contains("Bottom") || thumb.Name.Contains("Left") || thumb.Name.Contains("Right"))
                {
                    // All four edge families are subscribed here whatever the flags say; disabled
                    // directions are applied just below.
                    thumb.DragDelta += HandleResize;
                }
            }

            // Passing the stored flags through the setters detaches and disables thumbs for any
            // direction turned off before load, while their -= then += keeps enabled thumbs at a
            // single subscription.
            if (!_EnableHorz || !_EnableVert)
            {
                EnableHorz = _EnableHorz;
                EnableVert = _EnableVert;
            }
        }

        private void HandleResize(object sender, DragDeltaEventArgs e)
        {
            var thumb = sender as Thumb;

            if (thumb == null)
            {
                return;
            }

            var window = GetWindow();

            if (window != null)
            {
                bool top = thumb.Name != null && thumb.Name.Contains("Top");
                bool bottom = thumb.Name != null && thumb.Name.Contains("Bottom");
                bool left = thumb.Name != null && thumb.Name.Contains("Left");
                bool right = thumb.Name != null && thumb.Name.Contains("Right");

                // The window's own minimum size, but never below 10.
                var minHeight = Math.Max(10, window.MinHeight);
                var minWidth = Math.Max(10, window.MinWidth);

                // The drag is ignored if no display is found at the window's top-left point, cut
                // to whole numbers.
                var display = Framework.UI.Graphics.DisplayManager.GetDisplayFromPoint(new System.Drawing.Point((int)window.Left, (int)window.Top));

                if (display == null)
                {
                    return;
                }

                var monitor = display.WorkingArea;

                // Largest height and width that keep the bottom and right edges inside the working
                // area: with an area bottom of 1040 and Top 100, height may grow to 940.
                double maxBottom = monitor.Bottom - window.Top;
                double maxRight = monitor.Right - window.Left;
                // Top and Left may not go past the working area's top and left edges.
                double maxTop = monitor.Top;
                double maxLeft = monitor.Left;

                double height = window.Height;
                double width = window.Width;

                double top2 = window.Top;
                double left2 = window.Left;

                // Each edge takes the change only if the result stays above the minimum and inside
                // its limit; a rejected change leaves that edge where it is for this delta.
                if (bottom && window.Height + e.VerticalChange > minHeight && window.Height + e.VerticalChange <= maxBottom)
                {
                    height += e.VerticalChange;
                }
                if (right && window.Width + e.HorizontalChange > minWidth && window.Width + e.HorizontalChange <= maxRight)
                {
                    width += e.HorizontalChange;
                }

                // Dragging the top edge by +5 moves Top down 5 and shrinks the height by 5, so the
                // bottom edge stays put.
                if (top && window.Height - e.VerticalChange > minHeight && window.Top + e.VerticalChange >= maxTop)
                {
                    top2 += e.VerticalChange;
                    height -= e.VerticalChange;
                }

                if (left && window.Width - e.HorizontalChange > minWidth && window.Left + e.HorizontalChange >= maxLeft)
                {
                    left2 += e.HorizontalChange;
                    width -= e.HorizontalChange;
                }


                // When the top edge moves down, Height shrinks first, and when it moves up, Top
                // moves first, so between the two assignments the window never reaches past its
                // final bottom edge.
                if (top2 > window.Top)
                {
                    window.Height = height;
                    window.Top = top2;
                }
                else
                {
                    window.Top = top2;
                    window.Height = height;
                }

                // Same ordering for the left edge, which keeps the right edge from overshooting.
                if (left2 > window.Left)
                {
                    window.Width = width;
                    window.Left = left2;
                }
                else
                {
                    window.Left = left2;
                    window.Width = width;
                }


                // The drag is marked consumed only when both a window and a display were found.
                e.Handled = true;
            }
        }

        private Window GetWindow()
        {
            // Walks up the logical tree from Parent; without a Window ancestor this returns null
            // and drags do nothing.
            DependencyObject window = Parent;

            while (window != null && !(window is Window))
                window = LogicalTreeHelper.GetParent(window);

            return window as Window;
        }

        #endregion
    }
}
