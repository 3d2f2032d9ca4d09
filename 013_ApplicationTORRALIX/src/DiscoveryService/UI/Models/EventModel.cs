/*
 * Wraps one native listener event by copying its uuid, name and value pointers into managed UTF-8
 * strings once, at construction, so the model no longer depends on the native event afterwards.
 */
using System.Runtime.InteropServices;
using Application.TORRALIX.Common;
using ReactiveUI.Fody.Helpers;
using static Application.TORRALIX.DiscoveryService.PInvoke.NDIlibAdvanced;

namespace Application.TORRALIX.DiscoveryService.UI.Models;

public class EventModel : ReactiveObjectBase
{
    public EventModel (NDIlib_listener_event ndiEvents)
    {
        Id = Marshal.PtrToStringUTF8(ndiEvents.p_uuid)!;
        Name = Marshal.PtrToStringUTF8(ndiEvents.p_name)!;
        Value = Marshal.PtrToStringUTF8(ndiEvents.p_value)!;
    }
    
    [Reactive] public string Id { get; set; }
    [Reactive] public string Name { get; set; }
    [Reactive] public string Value { get; set; }
}
