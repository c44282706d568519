using UnityEngine;
using System.Collections;

/// <summary>
/// Task のコルーチンを動かす。最初に使われたときに一つだけ作られる
/// </summary>
public class TaskManager : MonoBehaviour
{
    public class TaskState
    {
        public delegate void FinishedHandler(bool manual);

        public event FinishedHandler Finished;

        private IEnumerator coroutine;
        private bool running;
        private bool paused;
        private bool stopped;

        public bool Running
        {
            get { return running; }
        }

        public bool Paused
        {
            get { return paused; }
        }

        public TaskState(IEnumerator c)
        {
            coroutine = c;
        }

        public void Pause()
        {
            paused = true;
        }

        public void Unpause()
        {
            paused = false;
        }

        public void Start()
        {
            running = true;
            instance.StartCoroutine(CallWrapper());
        }

        /// <summary>
        /// 止めたタスクは Finished(true) で終わる
        /// </summary>
        public void Stop()
        {
            stopped = true;
            running = false;
        }

        private IEnumerator CallWrapper()
        {
            while (running)
            {
                if (paused)
                {
                    yield return null;
                }
                else if (coroutine.MoveNext())
                {
                    yield return coroutine.Current;
                }
                else
                {
                    running = false;
                }
            }
            if (Finished != null)
            {
                Finished(stopped);
            }
        }
    }

    private static TaskManager instance;

    public static TaskState CreateTask(IEnumerator coroutine)
    {
        if (instance == null)
        {
            instance = new GameObject("TaskManager").AddComponent<TaskManager>();
        }
        return new TaskState(coroutine);
    }
}
