/*
 * Draws a multi-channel level meter as filled rectangles into one aliased DrawingVisual, which the
 * element hosts as its only visual child. Callers set per-channel ratios with SetVu and then call
 * RenderRectangle, which redraws only when a dirty flag is set and the element has a nonzero size.
 * Loading, resizing and changing the channel count set the flag and redraw at once. In vertical
 * orientation each channel is a column VuWidth wide, with optional top and bottom background
 * bands. In horizontal orientation channels are stacked rows filled in from the right edge.
 */
using System;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;

namespace Components.UI.Controls
{
    internal class MyVUVisual : DrawingVisual
    {
        public MyVUVisual()
        {
            // Aliased edge mode turns off antialiasing on the edges of the meter's rectangles.
            VisualEdgeMode = EdgeMode.Aliased;
        }
    }

    public class VUVisual : FrameworkElement
    {
        #region Dependency Properties

        public static readonly DependencyProperty BackgroundProperty =
            DependencyProperty.Register("Background", typeof(Brush), typeof(VUVisual), 
                new UIPropertyMetadata(new SolidColorBrush(
                    Color.FromRgb(48,48,48))));
        public static readonly DependencyProperty ForegroundProperty =
            DependencyProperty.Register("Foreground", typeof(Brush), typeof(VUVisual),
                new UIPropertyMetadata(new SolidColorBrush(
                    Color.FromRgb(10,10,10))));
        public static readonly DependencyProperty TopBrushProperty =
            DependencyProperty.Register("TopBrush", typeof(Brush), typeof(VUVisual),
                new UIPropertyMetadata());
        public static readonly DependencyProperty BottomBrushProperty =
            DependencyProperty.Register("BottomBrush", typeof(Brush), typeof(VUVisual),
                new UIPropertyMetadata());
        /// <summary>
        /// Fraction of the height, less a 2-unit border, given to the top band in vertical mode.
        /// </summary>
        public static readonly DependencyProperty TopBottomSplitProperty =
            DependencyProperty.Register("TopBottomSplit", typeof(double), typeof(VUVisual),
                new UIPropertyMetadata(0.25));

        /// <summary>
        /// Per-channel column width in vertical mode; columns are drawn only when VuWidth times the
        /// channel count fits in the width.
        /// </summary>
        public static readonly DependencyProperty VuWidthProperty =
            DependencyProperty.Register("VuWidth", typeof(int), typeof(VUVisual), 
                new UIPropertyMetadata(8));
        /// <summary>
        /// Offset added to every nonzero bar length; it and MuteVisualRange are both taken off the
        /// available length before the ratio scales it.
        /// </summary>
        public static readonly DependencyProperty MaxVisualRangeProperty =
            DependencyProperty.Register("MaxVisualRange", typeof(double), typeof(VUVisual),
                new UIPropertyMetadata((double)0));
        /// <summary>
        /// Extra length added once a bar reaches the available length minus this value, so a full
        /// ratio spans the whole side.
        /// </summary>
        public static readonly DependencyProperty MuteVisualRangeProperty =
            DependencyProperty.Register("MuteVisualRange", typeof(double), typeof(VUVisual),
                new UIPropertyMetadata((double)0));
        #endregion

        #region Properties

        public int VuWidth
        {
            get { return (int)GetValue(VuWidthProperty); }
            set { SetValue(VuWidthProperty, value); }
        }
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }
        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }
        public Brush TopBrush
        {
            get { return (Brush)GetValue(TopBrushProperty); }
            set { SetValue(TopBrushProperty, value); }
        }
        public Brush BottomBrush
        {
            get { return (Brush)GetValue(BottomBrushProperty); }
            set { SetValue(BottomBrushProperty, value); }
        }
        public double TopBottomSplit
        {
            get { return (double)GetValue(TopBottomSplitProperty); }
            set { SetValue(TopBottomSplitProperty, value); }
        }
        public double MuteVisualRange
        {
            get { return (double)GetValue(MuteVisualRangeProperty); }
            set { SetValue(MuteVisualRangeProperty, value); }
        }
        public double MaxVisualRange
        {
            get { return (double)GetValue(MaxVisualRangeProperty); }
            set { SetValue(MaxVisualRangeProperty, value); }
        }
        public static readonly DependencyProperty OrientationProperty =
			DependencyProperty.Register("Orientation", typeof(Orientation), typeof(VUVisual), 
				new UIPropertyMetadata(Orientation.Vertical));
		public Orientation Orientation
		{
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}
		/// <summary>
		/// Write-only: setting it resizes the ratio array when needed, resets the ratios to 1.0 and
		/// redraws.
		/// </summary>
		public int NumChannels
		{
			set
			{
				SetNumChannels(value);
			}
		}
			#endregion

        //////////////////////////////////////////////////////////////////////////
        #region Private Fields

		double[] Ratio;
        #endregion

        public VUVisual()
        {
			// At least four slots exist, so SetVu and GetRatio accept indices 0 to 3 before
			// NumChannels is set.
			Ratio = new double[4];	// 4 is minimum size
            // m_Visual already exists here because field initializers run before the constructor
            // body.
            AddVisualChild(m_Visual);

            // The array starts at 0, so each call changes a value and marks the meter dirty.
            for (int i = 0; i < 4; i++)
                SetVu(i, 1);

            // RenderSize is still zero before layout, so this returns 0 without drawing; the first
            // real draw happens in OnLoaded.
            RenderRectangle();
            Loaded += OnLoaded;
        }

        /// <summary>
        /// When the VuMeter is first loaded and knows its width and height
        /// an initial rendering of the VU is possible, having the effect of 
        /// calling OnRender but with known data.
        /// </summary>
        public void OnLoaded(object sender, EventArgs e)
        {
            // Size changes are tracked only after load, once m_Pen exists.
            SizeChanged += OnSizeChanged;

            // Zero-thickness pen holding the Background brush set at load time; assigning a new
            // Background later does not change the pen.
            m_Pen = new Pen(this.Background, 0.0); 

            // ensure the first rerender completes even if OnSizeChanged
            // was called before the background Brush was re-set.
            m_requiresRefresh = true;

            RenderRectangle();
        }

        /// <summary>
        /// Accessor function to set some values relating to
        /// the movement of the VU meter level and control / indicator
        /// positions.
        /// </summary>
        public bool SetVu(int index, double value)
        {
            bool changed = false;

            // Only marks the meter dirty; the caller must call RenderRectangle to redraw. Indices
            // beyond Ratio are ignored and give false.
            if (index < Ratio.Length)
            {
                // Equal values leave the dirty flag alone, so RenderRectangle can skip the redraw.
                if (Ratio[index] != value)
                {
                    Ratio[index] = value;

                    m_requiresRefresh = true;

                    changed = true;
                }
            }
    
            return changed;
        }

		/// <summary>
		/// Out-of-range channels report 1.0, the same value SetNumChannels resets to.
		/// </summary>
		public double GetRatio(int channel)
		{
			if (channel < Ratio.Length)
				return Ratio[channel];
			return 1.0;
		}
		private void SetNumChannels(int noChannels)
		{
			m_NoChannels = noChannels;
			// With four or fewer channels the existing array is kept, so it may be longer than the
			// channel count and entries past m_NoChannels keep their old values.
			if (noChannels > 4)
				Ratio = new double[m_NoChannels];
			for (int i = 0; i < m_NoChannels; i++)
				Ratio[i] = 1.0;

			m_requiresRefresh = true;
			RenderRectangle();
		}
        #region Override Render Methods
        /// <summary>
        /// There is only one visual, so any index returns it.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            return m_Visual;
        }
        protected override int VisualChildrenCount
        {
            get
            {
                return 1; // we have only one visual
            }
        }
        /// <summary>
        /// Drawing goes into m_Visual, not into this context; OnRender only starts a draw if
        /// RenderRectangle has never got past its guards.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            if (m_Initialized == false)
            {
                this.RenderRectangle();
            }
        }
        #endregion
        /// <summary>
        /// Number of bars RenderRectangle draws; 1 until NumChannels is set.
        /// </summary>
        private int m_NoChannels = 1;

        /// <summary>
        /// Dirty flag, set by SetVu, SetNumChannels, load and resize, and cleared after a full
        /// draw.
        /// </summary>
        private bool m_requiresRefresh = true;

        /// <summary>
        /// Re-entrancy guard: a RenderRectangle call made while drawing returns 0.
        /// </summary>
        private bool m_Rendering = false;

        private MyVUVisual m_Visual = new MyVUVisual();

        /// <summary>
        /// Occurs when the window is resized and helps refresh the display 
        /// when necessary.
        /// </summary>
        private void OnSizeChanged(object sender, EventArgs e)
        {
            m_requiresRefresh = true;

            RenderRectangle();
        }

        /// <summary>
        /// Set by the first RenderRectangle call that passes its guards.
        /// </summary>
        private bool m_Initialized = false;

        /// <summary>
        /// Null until OnLoaded; DrawRectangle with a null pen fills without an outline.
        /// </summary>
        private Pen m_Pen;

        /// <summary>
        /// Forces a redraw of the Rectangles shown by the control.
        /// </summary>
        public int RenderRectangle()
        {
            // if no changes are necessary, just return
            if (!m_requiresRefresh)
                return 0;

            // if the window size isn't valid, skip rering
            if (this.RenderSize.Width <= 0 || this.RenderSize.Height <= 0)
                return 0;

            // can't re-render as I'm rendering!
            if (m_Rendering)
                return 0;

            m_Initialized = true;

            // RenderOpen replaces the visual's earlier content, so each pass draws the whole meter
            // again.
            using (DrawingContext dc = m_Visual.RenderOpen())
            {
                m_Rendering = true;

                // Rects not assigned below keep their zero-size default.
                Rect[] rc = new Rect[m_NoChannels];
				Rect[] TopRects = new Rect[m_NoChannels];
				Rect[] BottomRects = new Rect[m_NoChannels];
				if (Orientation == Orientation.Vertical)
				{
					// If the columns don't fit the width, nothing is computed and every rectangle
					// stays zero-size.
					if (VuWidth * m_NoChannels <= RenderSize.Width)
					{
						for (int i = 0; i < m_NoChannels; i++)
						{
							// RENDER BLACK 
							double width = VuWidth;
							// Bar length measured from the top: with Height 100, Mute 10, Max 5
							// and ratio 0.5 it is (100 - 15) * 0.5 + 5 = 47.5.
							double VuHeight = 
                                ((RenderSize.Height - (MuteVisualRange + MaxVisualRange)) 
                                * Ratio[i]) + MaxVisualRange;
							// With ratio 1 the length is 85 + 5 = 90, which reaches 100 - 10, so
							// Mute is added and the bar covers the full 100.
							if (VuHeight >= RenderSize.Height - MuteVisualRange)
								VuHeight += MuteVisualRange;
							// Ratios at or below 0.001 draw no bar, which also drops the Max
							// offset.
							if (Ratio[i] <= 0.001)
								VuHeight = 0.0;

							// Each column starts 1 unit into its slot, leaving a 1-unit gap on its
							// left; every column but the last is also 1 unit narrower.
							double rightFudge = 1;
							double widthFudge = 1;
							if (i == m_NoChannels-1)
								widthFudge = 0;
							rc[i] = new Rect(width * i + rightFudge, 0,
								width - widthFudge, VuHeight);

							// Top band inside a 1-unit border: Height 102 with split 0.25 gives
							// Round(100 * 0.25) = 25, so the top band covers y 1 to 26 and the
							// bottom band the remaining 75.
							double TopFudge = Math.Round((RenderSize.Height-2) * TopBottomSplit);

							// RENDER TOP BACKGROUND
							TopRects[i] = new Rect(width * i + rightFudge, 1,
								width - rightFudge, TopFudge);

							// BOTTOM BACKGROUND
							BottomRects[i] = new Rect(width * i + rightFudge, 
								1 + TopFudge,
								width - rightFudge, 
								RenderSize.Height - 2- TopFudge);
						}
					}
				}
				else
				{
						// Rows share the height with 1-unit gaps: Height 20 and 2 channels give
						// rows 9.5 high at y 0 and y 10.5.
						for (int ch = 0; ch < m_NoChannels; ch++)
						{
							// RENDER BLACK 
							double width = (RenderSize.Height - (m_NoChannels-1))/m_NoChannels;
							// Same length rule as vertical mode, measured along the width.
							double VuHeight = 
								((RenderSize.Width - (MuteVisualRange + MaxVisualRange)) 
								* Ratio[ch]) + MaxVisualRange;
							if (VuHeight >= RenderSize.Width - MuteVisualRange)
								VuHeight += MuteVisualRange;
							if (Ratio[ch] <= 0.001)
								VuHeight = 0.0;

							// Bars are anchored at the right edge and reach left by the computed
							// length.
							rc[ch] = new Rect(RenderSize.Width - VuHeight, 
								(width+1) * ch,
								VuHeight, width);
						}
					}
				// Bands are drawn first so the channel bars paint over them; a null brush skips
				// that band.
				if (TopBrush != null)
					foreach (Rect topRect in TopRects)
						dc.DrawRectangle(TopBrush, m_Pen, topRect);
				if (BottomBrush != null)
					foreach (Rect bottomRect in BottomRects)
						dc.DrawRectangle(BottomBrush, m_Pen, bottomRect);
				foreach (Rect r in rc)
					dc.DrawRectangle(Background, m_Pen, r);

				m_requiresRefresh = false;
            }

            // Reset after the context closes; returning 1 tells the caller a redraw took place.
            m_Rendering = false;
            return 1;
        }
    }
}
