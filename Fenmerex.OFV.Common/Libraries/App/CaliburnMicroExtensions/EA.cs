/*
 * Static shortcuts to the application's event aggregator, which is fetched from the container
 * through IoC.Get on each call rather than cached. IoC.Initialise must run before the first
 * subscribe or publish.
 */
using Caliburn.Micro;

namespace Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions
{
    /// <summary>
    ///     The application's event aggregator; messages are handled on the UI thread.
    /// </summary>
    public static class EA
    {
        private static IEventAggregator Instance
        {
            get { return IoC.Get<IEventAggregator>(); }
        }

        public static void Subscribe(object subscriber)
        {
            Instance.Subscribe(subscriber);
        }

        public static void Unsubscribe(object subscriber)
        {
            Instance.Unsubscribe(subscriber);
        }

        public static void Publish<T>(T message)
        {
            Instance.PublishOnUIThread(message);
        }
    }
}
