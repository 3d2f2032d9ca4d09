/*
 * Describes one display mode by reading its position, pixel size, depth, refresh rate and
 * orientation from a wrapped DevMode, and builds a readable label from a reduced aspect ratio.
 * Instances are built only through Create, which wraps the DevMode, takes a snapshot of the bounds
 * and reduces width and height to an X:Y ratio with the private LCM/GCD helpers. CopyFrom
 * overwrites every stored value from another mode in place, so callers keep the same object. The
 * two static comparers order modes for sorting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Framework.UI.Graphics
{

    public class DisplayMode
    {

        public string DisplayName { get; private set; }

        public string FriendlyName
        {
            get
            {
                // The key is the reduced ratio from Create. For example, 1280x800 gives "8:5",
                // which the table maps to "1280x800, 16:10". 1366x768 reduces to "683:384", which
                // is not in the table, so the result is just "1366x768".
                string a = string.Format("{0}:{1}", AspectRatioX, AspectRatioY);
                return string.Format("{0}x{1}{2}", Width, Height, DefinedAspectRatios.ContainsKey(a) ? ", " + DefinedAspectRatios[a] : string.Empty);
            }
        }

        public int Top
        {
            get
            {
                return DevMode.dmPositionY;
            }
        }

        public int Left
        {
            get
            {
                return DevMode.dmPositionX;
            }
        }

        public int Right
        {
            get
            {
                return Left + Width;
            }
        }

        public int Bottom
        {
            get
            {
                return Top + Height;
            }
        }

        public int Width
        {
            get
            {
                // When the orientation value is 0 or Rotated_180, the stored width is used. Any
                // other orientation swaps the stored width and height, so Width and Height always
                // follow the rotated screen.
                return ((ushort)Orientation == 0 || Orientation == DisplayOrientation.Rotated_180) ? DevMode.dmPelsWidth : DevMode.dmPelsHeight;
            }
        }

        public int Height
        {
            get
            {
                return ((ushort)Orientation == 0 || Orientation == DisplayOrientation.Rotated_180) ? DevMode.dmPelsHeight : DevMode.dmPelsWidth;
            }
        }

        public int Frequency
        {
            get
            {
                return DevMode.dmDisplayFrequency;
            }
        }

        /// <summary>
        /// Auto-calculated aspect ratio of the resolution
        /// </summary>
        public float AspectRatio
        {
            get
            {
                return (float)Width / (float)Height;
            }
        }

        public int AspectRatioX { get; private set; }

        public int AspectRatioY { get; private set; }

        /// <summary>
        /// Pixel format derived from the number of bits per pixel of the mode.
        /// </summary>
        public PixelFormat PixelFormat
        {
            get
            {
                return (PixelFormat)DevMode.dmBitsPerPel;
            }
        }

        /// <summary>
        /// Orientation (portrait/landscape) of the current resolution
        /// </summary>
        public DisplayOrientation Orientation
        {
            get
            {
                return (DisplayOrientation)(ushort)DevMode.dmDisplayOrientation;
            }
        }

        public System.Drawing.Rectangle Bounds { get; private set; }

        internal DevMode DevMode { get; private set; }

        #region Private methods

        private DisplayMode(DevMode mode)
        {
            this.DevMode = mode;
            // Bounds is a snapshot taken here. Unlike Left/Top/Width/Height, it does not follow
            // later DevMode changes unless CopyFrom rebuilds it.
            Bounds = new System.Drawing.Rectangle(Left, Top, Width, Height);
        }

        #endregion

        #region Publik methods

        public void CopyFrom(ref DisplayMode mode)
        {
            DevMode deviceMode = mode.DevMode;
            // DevMode is a struct, so the copy is made on a local and stored back.
            DevMode ownMode = this.DevMode;
            ownMode.Copy(ref deviceMode);
            this.DevMode = ownMode;
            AspectRatioX = mode.AspectRatioX;
            AspectRatioY = mode.AspectRatioY;
            DisplayName = mode.DisplayName;
            // The bounds are rebuilt from the source's live values, so they match the copied
            // DevMode rather than the source's stored Bounds.
            Bounds = new System.Drawing.Rectangle(mode.Left, mode.Top, mode.Width, mode.Height);
        }

        /// <summary>
        /// Orders modes by width, then height, then pixel format, then frequency. It returns 0 only
        /// when all four are equal.
        /// </summary>
        public static int SortComparer(DisplayMode lhs, DisplayMode rhs)
        {
            // Sort in ascending order
            // Width (in pixels)
            if (lhs.Width > rhs.Width)
                return 1;

            if (lhs.Width < rhs.Width)
                return -1;

            // Height (in pixels)
            if (lhs.Height > rhs.Height)
                return 1;

            if (lhs.Height < rhs.Height)
                return -1;

            // Pixel Depth
            if ((short)lhs.PixelFormat > (short)rhs.PixelFormat)
                return 1;

            if ((short)lhs.PixelFormat < (short)rhs.PixelFormat)
                return -1;

            // Frequency (Hertz)
            if (lhs.Frequency > rhs.Frequency)
                return 1;

            if (lhs.Frequency < rhs.Frequency)
                return -1;

            return 0;
        }

        public static int ReverseSortComparer(DisplayMode lhs, DisplayMode rhs)
        {
            // Negating the result gives the same keys in descending order.
            return -DisplayMode.SortComparer(lhs, rhs);
        }

        internal static DisplayMode Create(DevMode mode, string name)
        {
            DisplayMode disp = new DisplayMode(mode);
            disp.DisplayName = name;
            // For 1920x1080, the GCD is 120 and the LCM is 17280. That gives AspectRatioX =
            // 17280/1080 = 16 and AspectRatioY = 17280/1920 = 9. A zero width or height makes the
            // GCD throw, so Create fails for such a mode.
            int lcm = LowestCommonMultiple(disp.Width, disp.Height);
            disp.AspectRatioX = lcm / disp.Height;
            disp.AspectRatioY = lcm / disp.Width;
            return disp;
        }

        private static int LowestCommonMultiple(int val1, int val2)
        {
            try
            {
                int abs1 = System.Math.Abs(val1);
                int abs2 = System.Math.Abs(val2);
                // Dividing before multiplying keeps the intermediate value small. The checked
                // block still raises OverflowException if the product exceeds int.
                return checked((abs1 / GreatestCommonDenominator(abs1, abs2)) * abs2);
            }
            catch { throw; }
        }

        private static int GreatestCommonDenominator(int val1, int val2)
        {
            // Zero has no usable divisor here, so it is rejected instead of looping or dividing by
            // zero.
            if (val1 == 0 || val2 == 0)
                throw new ArgumentOutOfRangeException();

            int ret = 1;
            int v1 = System.Math.Abs(val1);
            int v2 = System.Math.Abs(val2);

            try
            {
                // Equal values, or one value dividing the other, return at once without running
                // the loop.
                if (v1 == v2 || (v2 > v1 && (v2 % v1) == 0))
                    return v1;
                else if (v1 > v2 && (v1 % v2) == 0)
                    return v2;

                // Euclid's algorithm. For 1920 and 1080 the remainders go 840, 240, 120, 0, which
                // leaves ret = 120.
                while (v2 != 0)
                {
                    ret = v2;
                    v2 = v1 % v2;
                    v1 = ret;
                }

                return ret;
            }
            catch { throw; }
        }
        #endregion

        /// <summary>
        /// The keys are reduced X:Y ratios as produced by Create. The values are the labels shown,
        /// which is why "8:5" shows as "16:10".
        /// </summary>
        private static Dictionary<string, string> DefinedAspectRatios = new Dictionary<string, string>()
        {
            { "4:3", "4:3" },
            { "8:5", "16:10" },
            { "16:9", "16:9" }
        };
    }
}
