/*
 * Lets a window be resized by dragging Thumb elements in this control's visual tree, chosen by
 * whether their Name contains Top, Bottom, Left or Right. On Loaded, these thumbs route DragDelta
 * to HandleResize, which finds the owning Window through the logical tree and moves or sizes it
 * within its limits. EnableHorz and EnableVert turn the side and corner thumbs on or off at
 * runtime, and EnableScroll sets both. Handlers are removed before they are added, which keeps
 * exactly one handler on each enabled thumb.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Application_Network_TestPatterns
{
    public class WindowResizeBorder : System.Windows.Controls.ContentControl
    {
        /// <summary>
        /// Points the default style key at this type, so WPF looks up a style keyed to
        /// WindowResizeBorder instead of using the ContentControl style.
        /// </summary>
        static WindowResizeBorder()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WindowResizeBorder), new FrameworkPropertyMetadata(typeof(WindowResizeBorder)));
        }
        private Window _window;
        private bool _enableHorz = true;
        private bool _enableVert = true;

        /// <summary>
        /// The Loaded hook is added only outside design mode, so in the designer no thumb resizes
        /// anything.
        /// </summary>
        public WindowResizeBorder()
        {
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                this.Loaded += this.OnLoaded;
        }

        /// <summary>
        /// Write-only; horizontal is applied first. Enabling both from off first enables only the
        /// exact Left and Right thumbs, then the vertical pass, now seeing horizontal on, enables
        /// every Top and Bottom thumb, corners included.
        /// </summary>
        public bool EnableScroll
        {
            set
            {
                this.EnableHorz = value;
                this.EnableVert = value;
            }
        }
        /// <summary>
        /// Corner thumbs need both axes. When enabling with horizontal on, every thumb whose name
        /// contains Top or Bottom is hooked, corners included; with horizontal off, only thumbs
        /// named exactly Top or Bottom are hooked. Disabling unhooks and disables every Top and
        /// Bottom thumb, corners too.
        /// </summary>
        public bool EnableVert
        {
            get { return this._enableVert; }
            set
            {
                _enableVert = value;
                foreach (var thumb in FindVisualChildren<Thumb>(this))
                {
                    if (value)
                    {
                        if (_enableHorz)
                        {
                            if (thumb.Name.Contains("Top") || thumb.Name.Contains("Bottom"))
                            {
                                thumb.DragDelta -= this.HandleResize;
                                thumb.DragDelta += this.HandleResize;
                                thumb.IsEnabled = true;
                            }
                        }
                        else
                        {
                            if (thumb.Name.Equals("Top") || thumb.Name.Equals("Bottom"))
                            {
                                thumb.DragDelta -= this.HandleResize;
                                thumb.DragDelta += this.HandleResize;
                                thumb.IsEnabled = true;
                            }
                        }
                    }
                    else
                    {
                        if (thumb.Name.Contains("Top") || thumb.Name.Contains("Bottom"))
                        {
                            thumb.DragDelta -= this.HandleResize;
                            thumb.IsEnabled = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors EnableVert for Left and Right. For example, with vertical off, setting this true
        /// enables Left and Right but leaves TopLeft disabled.
        /// </summary>
        public bool EnableHorz
        {
            get { return this._enableHorz; }
            set
            {
                _enableHorz = value;
                foreach (var thumb in FindVisualChildren<Thumb>(this))
                {
                    if (value)
                    {
                        if (_enableVert)
                        {
                            if (thumb.Name.Contains("Left") || thumb.Name.Contains("Right"))
                            {
                                thumb.DragDelta -= this.HandleResize;
                                thumb.DragDelta += this.HandleResize;
                                thumb.IsEnabled = true;
                            }
                        }
                        else
                        {
                            if (thumb.Name.Equals("Left") || thumb.Name.Equals("Right"))
                            {
                                thumb.DragDelta -= this.HandleResize;
                                thumb.DragDelta += this.HandleResize;
                                thumb.IsEnabled = true;
                            }
                        }
                    }
                    else
                    {
                        if (thumb.Name.Contains("Left") || thumb.Name.Contains("Right"))
                        {
                            thumb.DragDelta -= this.HandleResize;
                            thumb.IsEnabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A lazy depth-first walk that yields each matching child before descending into it and
        /// before moving to its next sibling. A null root yields nothing, which also ends recursion
        /// on null children.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject root) where T : DependencyObject
        {
            if (root != null)
            {
                int childrenCount = System.Windows.Media.VisualTreeHelper.GetChildrenCount(root);
                for (int i = 0; i < childrenCount; i++)
                {
                    var child = System.Windows.Media.VisualTreeHelper.GetChild(root, i) as DependencyObject;

                    if (child != null)
                    {
                        // return the current object of it's the type currently being searched for
                        if (child is T)
                        {
                            yield return (T)child;
                        }
                    }

                    // checking children recursively
                    foreach (var childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing first keeps this hookup to one run; a second run would add a second
            // handler to every thumb.
            this.Loaded -= this.OnLoaded;
            foreach (var thumb in FindVisualChildren<Thumb>(this))
            {
                if (thumb.Name.Contains("Top") || thumb.Name.Contains("Bottom") || thumb.Name.Contains("Left") || thumb.Name.Contains("Right"))
                {
                    // This plain += is balanced by the remove-then-add in the Enable setters
                    // below. Each enabled thumb ends with one handler, and each disabled thumb
                    // ends with none.
                    thumb.DragDelta += this.HandleResize;
                }
            }
            // Reapplies flags that may have been set before the thumbs existed, when the thumb
            // search could find nothing.
            this.EnableHorz = _enableHorz;
            this.EnableVert = _enableVert;
        }

        /// <summary>
        /// Each drag step tests the four sides independently against the limits, then writes the
        /// new geometry. Example: on a 700-high window, dragging Bottom by +30 gives height 730,
        /// within MaxHeight. Dragging Top by +30 instead gives Top+30 and height 670, as long as
        /// 670 exceeds minHeight.
        /// </summary>
        private void HandleResize(object sender, DragDeltaEventArgs e)
        {
            var window = this.GetWindow();
            if (window == null || !(sender is Thumb thumb)) return;

            e.Handled = true; //no event bubbling

            //basic settings
            bool resizeTop = thumb.Name.Contains("Top");
            bool resizeBottom = thumb.Name.Contains("Bottom");
            bool resizeLeft = thumb.Name.Contains("Left");
            bool resizeRight = thumb.Name.Contains("Right");

            // The floor is never below 10 units, whatever the window allows. The checks below use
            // a strict greater-than, so the size stops just above that floor.
            double minHeight = System.Math.Max(10, window.MinHeight);
            double minWidth = System.Math.Max(10, window.MinWidth);
            double maxHeight = window.MaxHeight;
            double maxWidth = window.MaxWidth;

            //current values
            double newHeight = window.Height;
            double newWidth = window.Width;
            double newTop = window.Top;
            double newLeft = window.Left;

            //size *before* resize is completed. new values during process
            if (resizeBottom && window.Height + e.VerticalChange > minHeight
                && window.Height + e.VerticalChange <= maxHeight)
            {
                newHeight += e.VerticalChange;
            }
            if (resizeRight && window.Width + e.HorizontalChange > minWidth && window.Width + e.HorizontalChange <= maxWidth)
            {
                newWidth += e.HorizontalChange;
            }
            // Top and left drags move the origin and change the size by the opposite amount,
            // keeping the bottom or right edge in place. Their upper check compares the new origin
            // with this control's MaxHeight and MaxWidth.
            if (resizeTop && window.Height - e.VerticalChange > minHeight && window.Top + e.VerticalChange <= this.MaxHeight)
            {
                newTop += e.VerticalChange;
                newHeight -= e.VerticalChange;
            }
            if (resizeLeft && window.Width - e.HorizontalChange > minWidth && window.Left + e.HorizontalChange <= this.MaxWidth)
            {
                newLeft += e.HorizontalChange;
                newWidth -= e.HorizontalChange;
            }

            // The order depends on direction. When the top moves down, the height shrinks first;
            // otherwise the window moves up first. Either way, no intermediate frame reaches past
            // the final bottom edge.
            if (newTop > window.Top)
            {
                window.Height = newHeight;
                window.Top = newTop;
            }
            else
            {
                window.Top = newTop;
                window.Height = newHeight;
            }

            // The same ordering rule applies to the left edge and the width.
            if (newLeft > window.Left)
            {
                window.Width = newWidth;
                window.Left = newLeft;
            }
            else
            {
                window.Left = newLeft;
                window.Width = newWidth;
            }
        }

        /// <summary>
        /// Walks the logical parents up to the first Window and caches it. When none is found, null
        /// is returned and nothing is cached, so the next drag searches again.
        /// </summary>
        private Window GetWindow()
        {
            if (_window != null) return _window;

            for (DependencyObject parent = this.Parent; parent != null; parent = System.Windows.LogicalTreeHelper.GetParent(parent))
            {
                if (parent is Window window)
                {
                    return _window = window;
                }
            }

            return null;
        }
    }
}
