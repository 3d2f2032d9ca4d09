using System;
using System.Runtime.InteropServices;
using Framework.UI;
using NewTek;

namespace Application.TORRALIX.Router.Controls
{
    /// <summary>
    /// One destination's native routing: a network output under the routing name that shows the
    /// source it is routed to. The routing is made by CreateRouting or adopted from a parked instance.
    /// </summary>
    public sealed class RouterController : IDisposable
    {
        private readonly string? _groups;
        private string _routingName;
        private string _source = string.Empty;

        public RouterController(string routingName, string? groups)
        {
            _routingName = routingName;
            _groups = groups;
        }

        public IntPtr RoutingInstancePtr { get; set; } = IntPtr.Zero;

        /// <summary>
        /// Makes the routing anew under the name, and routes it to the source it showed before.
        /// </summary>
        public void CreateRouting(string routingName)
        {
            DestroyRouting();
            _routingName = routingName;

            IntPtr name = Utf8.StringToUtf8(routingName);
            IntPtr groups = _groups == null ? IntPtr.Zero : Utf8.StringToUtf8(_groups);
            try
            {
                var settings = new NDIlib.routing_create_t { p_ndi_name = name, p_groups = groups };
                RoutingInstancePtr = NDIlib.routing_create(ref settings);
            }
            finally
            {
                Marshal.FreeHGlobal(name);
                if (groups != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(groups);
                }
            }

            UpdateRouting(_source);
        }

        /// <summary>
        /// Routes to the source by its full name; "None" or an empty name clears the routing.
        /// </summary>
        public void UpdateRouting(string sourceFullName)
        {
            _source = sourceFullName ?? string.Empty;
            if (RoutingInstancePtr == IntPtr.Zero)
            {
                return;
            }

            if (string.IsNullOrEmpty(_source) || _source == "None")
            {
                NDIlib.routing_clear(RoutingInstancePtr);
                return;
            }

            IntPtr name = Utf8.StringToUtf8(_source);
            try
            {
                var source = new NDIlib.source_t { p_ndi_name = name };
                NDIlib.routing_change(RoutingInstancePtr, ref source);
            }
            finally
            {
                Marshal.FreeHGlobal(name);
            }
        }

        /// <summary>
        /// Takes over a routing that was parked while the models were reloaded.
        /// </summary>
        public void UpdateRoutingInstance(IntPtr routingInstance)
        {
            if (routingInstance == RoutingInstancePtr)
            {
                return;
            }

            DestroyRouting();
            RoutingInstancePtr = routingInstance;
        }

        public void ClearRouting()
        {
            _source = string.Empty;
            if (RoutingInstancePtr != IntPtr.Zero)
            {
                NDIlib.routing_clear(RoutingInstancePtr);
            }
        }

        public void DestroyRouting()
        {
            if (RoutingInstancePtr == IntPtr.Zero)
            {
                return;
            }

            NDIlib.routing_destroy(RoutingInstancePtr);
            RoutingInstancePtr = IntPtr.Zero;
        }

        public void Dispose() => DestroyRouting();
    }
}
