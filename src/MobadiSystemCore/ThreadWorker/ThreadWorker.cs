using System;
using System.Collections.Generic;
using System.Threading;

namespace MobadiSystemCore.ThreadWorker
{
    // Drains the battery: background threads that keep the processor busy, as many as the
    // Options' "Threads:" when "enable Background-Threads" is on.
    public class ThreadWorker
    {
        // the running workers, kept for every ThreadWorker: the AbortWorker of a new one also stops those of the last
        private static readonly List<Thread> workers = new List<Thread>();
        /// <summary>
        /// Shared by every worker of every ThreadWorker and volatile, so the spinning loops in Work
        /// see a change made on another thread.
        /// </summary>
        private static volatile bool stop;

        private readonly int iterations;
        private readonly bool enabled;
        private readonly int threads;

        public ThreadWorker(int iterations)
        {
            RegistryActions.RegistryActions ra = new RegistryActions.RegistryActions();
            this.iterations = iterations;
            // Only a stored 1 enables the workers. Both settings are read once here, so a changed
            // option takes effect only in a new ThreadWorker.
            enabled = ra.GetApplicationSetting(RegistryActions.RegistryActions.SettingName.EnableBackgroundBuffer) == 1;
            threads = ra.GetApplicationSetting(RegistryActions.RegistryActions.SettingName.BackgroundBufferThreads);
        }

        public void StartWorker()
        {
            // Start and abort take the same static lock, so a Join never races with threads being
            // added.
            lock (workers)
            {
                if (!enabled)
                    return;
                // This must be cleared before any thread starts. Otherwise threads started after
                // an abort would exit at once.
                stop = false;
                for (int i = 0; i < threads; i++)
                {
                    Thread worker = new Thread(Work);
                    // Background threads do not keep the process alive if the workers are never
                    // aborted.
                    worker.IsBackground = true;
                    worker.Start();
                    workers.Add(worker);
                }
            }
        }

        public void AbortWorker()
        {
            lock (workers)
            {
                // This has to be set before the Join, because Work only returns once stop is true.
                // Without it the Join would block forever.
                stop = true;
                foreach (Thread worker in workers)
                    worker.Join();
                workers.Clear();
            }
        }

        private void Work()
        {
            double x = 0;
            // Stop is checked only between whole passes, so each Join may wait up to one pass of
            // iterations.
            while (!stop)
                for (int i = 0; i < iterations; i++)
                    x = Math.Sqrt(x + i);
        }
    }
}
