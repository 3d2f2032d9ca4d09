/*
 * Tests the router's routing instance: creating it, routing it, recreating it under a new name,
 * handing it to another controller and destroying it. Each step is checked by the names a fresh
 * finder lists and by the source the routing reports. ListedSources makes a finder with default
 * settings, reads its current sources once and copies their names out before destroying it. The
 * last test loads a preset file that does not exist.
 */
using System.Runtime.InteropServices;
using Application.TORRALIX.Router.Controls;
using Application.TORRALIX.Router.Serialization;
using NewTek;
using Xunit;

namespace Apps.Tests.Router;

public class RouterTests
{
    private static List<string> ListedSources()
    {
        var settings = new NDIlib.find_create_t();
        IntPtr finder = NDIlib.find_create_v2(ref settings);
        try
        {
            uint count = 0;
            IntPtr sources = NDIlib.find_get_current_sources(finder, ref count);
            // Source i sits at sources + i * SizeOf<source_t>; each name is copied to a managed
            // string before the finder is destroyed in finally.
            return Enumerable.Range(0, (int)count)
                .Select(i => Marshal.PtrToStructure<NDIlib.source_t>(IntPtr.Add(sources, i * Marshal.SizeOf<NDIlib.source_t>())))
                .Select(x => Marshal.PtrToStringUTF8(x.p_ndi_name)!).ToList();
        }
        finally
        {
            NDIlib.find_destroy(finder);
        }
    }

    [Fact]
    public void RoutingIsCreatedRoutedRenamedAndDestroyed()
    {
        using var controller = new RouterController("Router Test A", null);
        controller.CreateRouting("Router Test A");
        Assert.Contains(NDIlib.FullName("Router Test A"), ListedSources());

        controller.UpdateRouting("CAM-PC (Cam 1)");
        Assert.Equal("CAM-PC (Cam 1)", NDIlib.routing_get_source(controller.RoutingInstancePtr));

        // Creating again under a new name replaces the old routing: the old name disappears and
        // the routed source carries over.
        controller.CreateRouting("Router Test B");
        Assert.DoesNotContain(NDIlib.FullName("Router Test A"), ListedSources());
        Assert.Equal("CAM-PC (Cam 1)", NDIlib.routing_get_source(controller.RoutingInstancePtr));

        // "None" clears the route, so routing_get_source returns null.
        controller.UpdateRouting("None");
        Assert.Null(NDIlib.routing_get_source(controller.RoutingInstancePtr));

        controller.DestroyRouting();
        // The second call must be harmless, and the pointer must stay zero.
        controller.DestroyRouting();
        Assert.Equal(IntPtr.Zero, controller.RoutingInstancePtr);
        Assert.DoesNotContain(NDIlib.FullName("Router Test B"), ListedSources());
    }

    [Fact]
    public void ParkedRoutingIsAdoptedAndTheOldOneReleased()
    {
        using var parked = new RouterController("Router Test Parked", null);
        parked.CreateRouting("Router Test Parked");
        IntPtr instance = parked.RoutingInstancePtr;
        // After this, only the local variable holds the instance, ready to hand to another
        // controller.
        parked.RoutingInstancePtr = IntPtr.Zero;

        using var adopter = new RouterController("Router Test Parked", null);
        adopter.CreateRouting("Router Test Other");
        // The adopted instance replaces the adopter's own routing, so "Other" disappears while
        // "Parked" stays listed.
        adopter.UpdateRoutingInstance(instance);

        Assert.Equal(instance, adopter.RoutingInstancePtr);
        Assert.Contains(NDIlib.FullName("Router Test Parked"), ListedSources());
        Assert.DoesNotContain(NDIlib.FullName("Router Test Other"), ListedSources());
    }

    [Fact]
    public void AMissingPresetFileLoadsAsNothing()
    {
        // A file that does not exist is expected to load as null.
        Assert.Null(Serializer.Deserialize<SerializationModel>(Path.Combine(Path.GetTempPath(), $"router-{Guid.NewGuid():N}.json")));
    }
}
