/*
 * Tests two singletons. CpuNotifier reports through NotificationSystem when its performance
 * counter can't start. Registration is set up for a product category with nothing registered.
 */
using Components.UI.Config;
using FrameWork.Versions.Base.CLR;
using Xunit;

namespace Apps.Tests.UiLibraries;

public class ConfigAndRegistrationTests
{
    [Fact]
    public void CpuNotifierWithoutACounterReportsItAndReadsZero()
    {
        var messages = new List<Notification>();
        EventHandler<Notification> onMessage = (_, message) => messages.Add(message);
        // The handler is removed in finally so that the shared singleton stops adding to this list
        // once the test ends.
        NotificationSystem.Instance.MessageAdded += onMessage;
        try
        {
            using var notifier = new CpuNotifier(1000);
            // The failure report can arrive after the constructor returns, so the test polls until
            // it shows up.
            Apps.Tests.Common.TestSupport.WaitUntil(() => messages.Any(x => x.Message.StartsWith("Windows Performance Handler failed to start")));

            Assert.Equal(PriorityLevel.Low, messages.First().Priority);
            // Without a counter the reading is 0, not an error.
            Assert.Equal(0, notifier.GetCpuPercentageUsed());
        }
        finally
        {
            NotificationSystem.Instance.MessageAdded -= onMessage;
        }
    }

    [Fact]
    public void RegistrationReportsNoRegistrationAndCantBeExtended()
    {
        var registration = Registration.InitRegistrationObject(ProductCategory.CategoryTriCaster);

        // InitRegistrationObject sets the same object that GetRegistrationObject later returns.
        Assert.Same(registration, Registration.GetRegistrationObject());
        Assert.False(registration.IsRegistered());
        // Unregistered, the system counts as expired, and a timeout of 30 can't be set.
        Assert.True(registration.TimeLimitedSystemHasExpired());
        Assert.False(registration.SetRegistrationTimeout(30));
        Assert.Equal(ProductType.Unknown, registration.ProductType());
        Assert.Equal(ProductCategory.CategoryTriCaster, registration.ProductCategory());
    }
}
