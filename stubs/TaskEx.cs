// Stand-in for the Async CTP's TaskEx: Run hands on to Task.Run.
namespace System.Threading.Tasks
{
    public static class TaskEx
    {
        public static Task Run(Action action)
        {
            return Task.Run(action);
        }
    }
}
