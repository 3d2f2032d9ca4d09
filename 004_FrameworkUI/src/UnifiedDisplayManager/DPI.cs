/*
 * Defines a fixed set of twelve scaling levels, from 100 to 500, as static instances and finds
 * them by reflection over the public static fields whose names start with DPI_. Lookups by index
 * or by step rely on GetFields returning those fields in declaration order, lowest level first.
 * Lookups by value compare Value and hand back the shared instances, never new ones, since the
 * constructor is private.
 */
using Framework.UI.UnifiedDisplayManager.Structures;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Framework.UI.UnifiedDisplayManager
{
    public class DPI
    {
        public uint Value { get; }

        private DPI(uint dpi)
        {
            Value = dpi;
        }

        /// <summary>
        /// Index-based accessor method
        /// </summary>
        /// <param name="index">the index in which to map</param>
        public static DPI Map(int index)
        {
            // Map(2) gives DPI_150; an index outside 0 to 11 throws IndexOutOfRangeException.
            return (DPI) typeof(DPI)
                .GetFields(BindingFlags.Static | BindingFlags.Public)
                .Where(x => x.Name.StartsWith("DPI_"))
                .ToArray()[index]
                .GetValue(null);
        }

        public static readonly DPI DPI_100 = new DPI(100);
        public static readonly DPI DPI_125 = new DPI(125);
        public static readonly DPI DPI_150 = new DPI(150);
        public static readonly DPI DPI_175 = new DPI(175);
        public static readonly DPI DPI_200 = new DPI(200);
        public static readonly DPI DPI_225 = new DPI(225);
        public static readonly DPI DPI_250 = new DPI(250);
        public static readonly DPI DPI_300 = new DPI(300);
        public static readonly DPI DPI_350 = new DPI(350);
        public static readonly DPI DPI_400 = new DPI(400);
        public static readonly DPI DPI_450 = new DPI(450);
        public static readonly DPI DPI_500 = new DPI(500);

        /// <summary>
        /// Method that returns all DPI values
        /// </summary>
        /// <returns>a list of all valid DPI values</returns>
        public static List<DPI> GetValidDPIs()
        {
            // Returns the levels in field order, lowest first, as a new list on each call.
            return typeof(DPI).GetFields(BindingFlags.Static | BindingFlags.Public)
                .Where(x => x.Name.StartsWith("DPI_")).ToList().Select(x => x.GetValue(null)).Cast<DPI>().ToList();
        }

        public static DPI DPIFromDPI_SCALING_INFO(DPI_SCALING_INFO sinfo)
        {
            var tmp = typeof(DPI)
                .GetFields(BindingFlags.Static | BindingFlags.Public)
                .Where(x => x.Name.StartsWith("DPI_")).ToList().Select(x => x.GetValue(null)).Cast<DPI>().SingleOrDefault(x => x.Value == sinfo.Current);

            if (tmp == null)
            {
                // A current scaling with no matching level, such as 110, falls back to DPI_100.
                return DPI_100;
            }

            return tmp;
        }

        public static DPI DPIFromUINT(uint val)
        {
            try
            {
                // Returns null, not a fallback, when no level matches val.
                return typeof(DPI)
                    .GetFields(BindingFlags.Static | BindingFlags.Public)
                    .Where(x => x.Name.StartsWith("DPI_")).ToList().Select(x => x.GetValue(null)).Cast<DPI>()
                    .SingleOrDefault(x => x.Value == val);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Steps down one level: DPI_300 gives DPI_250. DPI_100 has no lower level, so index -1
        /// throws inside the try and DPI_100 is returned. A Value with no matching field throws
        /// InvalidOperationException from the first Single, which is outside the try.
        /// </summary>
        public static DPI ScaleBackOnce(DPI dpi)
        {
            var l = typeof(DPI).GetFields(BindingFlags.Static | BindingFlags.Public)
                .Where(x => x.Name.StartsWith("DPI_")).ToList();
            var c = l.Single(x => ((DPI) x.GetValue(null)).Value == dpi.Value);
            try
            {
                return (DPI)l.ToArray()[l.IndexOf(l.Single(x => ((DPI) x.GetValue(null)).Value == dpi.Value)) - 1]
                    .GetValue(null);
            }
            catch (Exception)
            {
            }

            return DPI_100;
        }

        /// <summary>
        /// Twelve with the fields above; recomputed by reflection on every read.
        /// </summary>
        public static int Count => typeof(DPI).GetFields(BindingFlags.Static | BindingFlags.Public)
            .Where(x => x.Name.StartsWith("DPI_")).Count();
    }
}
