// Part of the Unity engine stand-in: the main thread. Game code runs as tasks of a scheduler that
// the frame loop pumps, so a task continuation the code starts (ContinueWith) runs on the main
// thread, in the frame, as the SDK callbacks do in the game.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static partial class Engine
    {
        private sealed class MainThreadScheduler : TaskScheduler
        {
            private readonly Queue<Task> queue = new Queue<Task>();
            protected override void QueueTask(Task task) { lock (queue) queue.Enqueue(task); }
            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) { return false; }
            protected override IEnumerable<Task> GetScheduledTasks() { lock (queue) return queue.ToArray(); }
            public void Pump()
            {
                while (true)
                {
                    Task next;
                    lock (queue) { if (queue.Count == 0) return; next = queue.Dequeue(); }
                    TryExecuteTask(next);
                }
            }
        }
        private static readonly MainThreadScheduler mainThread = new MainThreadScheduler();

        /// <summary>Runs work on the main thread, then the continuations it queued there.</summary>
        public static void Execute(Action work)
        {
            Task task = new Task(work);
            task.Start(mainThread);
            mainThread.Pump();
            if (task.IsFaulted) throw task.Exception.InnerException;
        }
    }
}
