// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: publishing on the UI thread.
namespace Caliburn.Micro
{
    public static class EventAggregatorExtensions
    {
        public static void PublishOnUIThread(this IEventAggregator eventAggregator, object message)
        {
            eventAggregator.Publish(message, Execute.OnUIThread);
        }
    }
}
