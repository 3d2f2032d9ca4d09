using System;
using System.Collections.Concurrent;
using System.Diagnostics;

namespace Components.UI.Config
{
    /// <summary>
    /// One message for the user, with its priority.
    /// </summary>
    public sealed record Notification(string Message, PriorityLevel Priority, bool Sticky, bool Popup, DateTime Time);

    /// <summary>
    /// The process-wide queue of user notifications: messages are kept, traced, and announced to listeners.
    /// </summary>
    public sealed class NotificationSystem
    {
        private static readonly Lazy<NotificationSystem> _instance = new(() => new NotificationSystem());

        public static NotificationSystem Instance => _instance.Value;

        private NotificationSystem()
        {
        }

        public ConcurrentQueue<Notification> Messages { get; } = new();

        public event EventHandler<Notification> MessageAdded;

        public void AddMessage(string message, PriorityLevel priority, bool sticky, bool popup)
        {
            var notification = new Notification(message, priority, sticky, popup, DateTime.Now);
            Messages.Enqueue(notification);
            Trace.WriteLine($"[{priority}] {message}");
            MessageAdded?.Invoke(this, notification);
        }
    }
}
