/*
 * Runs queued coroutine tasks on a host MonoBehaviour, with at most Concurrent tasks active at
 * once. Process fills the free slots and then waits frame by frame until nothing is running or
 * queued. Each task is wrapped so that, when it ends, the callback gets the count finished so far
 * and the total, and the freed slot is refilled from the queue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityExtension
{
    public class CoroutineRunner
    {
        public delegate void CoroutineFinishCallback(CoroutineRunner runner, int finished, int total);

        public CoroutineRunner(
            MonoBehaviour worker,
            CoroutineFinishCallback finishCallback = null,
            int ccCount = 3)
        {
            workerBehaviour = worker;
            Concurrent = ccCount;
            OnTaskFinished = finishCallback;
        }

        public int Concurrent { get; private set; }
        public CoroutineFinishCallback OnTaskFinished { get; set; }

        public void AddTask(IEnumerator task)
        {
            taskQueue.Enqueue(task);
        }

        public Coroutine Process()
        {
            finished = 0;
            // total is the queue length at this call; tasks added later still run, but finished
            // can then exceed total.
            total = taskQueue.Count;
            runningTask = 0;
            return workerBehaviour.StartCoroutine(Run());
        }

        IEnumerator Run()
        {
            FillRunningTask();
            while (runningTask > 0
                   || taskQueue.Count > 0)
            {
                yield return null;
            }
        }

        IEnumerator RunTask(Coroutine task)
        {
            yield return task;
            if (OnTaskFinished != null)
            {
                OnTaskFinished(this, ++finished, total);
            }
            --runningTask;
            FillRunningTask();
        }

        void FillRunningTask()
        {
            while (runningTask < Concurrent
                   && taskQueue.Count > 0)
            {
                // The task starts at once on the host, and the wrapper yields on its Coroutine, so
                // it resumes only after the task completes.
                workerBehaviour.StartCoroutine(RunTask(workerBehaviour.StartCoroutine(taskQueue.Dequeue())));
                ++runningTask;
            }
        }

        MonoBehaviour workerBehaviour;
        int finished;
        int total;

        Queue<IEnumerator> taskQueue = new Queue<IEnumerator>();
        int runningTask;
    }
}
