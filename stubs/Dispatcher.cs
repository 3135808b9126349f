// Stand-in for the Silverlight runtime's UI dispatcher (System.Windows.Threading.Dispatcher): one
// thread that it owns runs the queued actions in order, with a SynchronizationContext that posts
// to the same queue, so an await begun on it resumes there as on the Silverlight UI thread.
using System.Collections.Concurrent;
using System.Threading;

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        BlockingCollection<Action> _Queue = new BlockingCollection<Action>();

        public Dispatcher()
        {
            Thread uiThread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new DispatcherContext(this));
                foreach (Action action in _Queue.GetConsumingEnumerable())
                {
                    action();
                }
            });
            uiThread.IsBackground = true;
            uiThread.Start();
        }

        public void InvokeAsync(Action action)
        {
            _Queue.Add(action);
        }

        class DispatcherContext : SynchronizationContext
        {
            Dispatcher _Dispatcher;

            public DispatcherContext(Dispatcher dispatcher)
            {
                _Dispatcher = dispatcher;
            }

            public override void Post(SendOrPostCallback callback, object state)
            {
                _Dispatcher.InvokeAsync(() => callback(state));
            }
        }
    }
}
