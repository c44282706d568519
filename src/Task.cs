/*
 * Wraps a TaskManager.TaskState built from a coroutine. The control methods and the Running and
 * Paused properties forward straight to that state, and its finish notification is relayed through
 * this class's Finished event with the same manual flag.
 */
using System.Collections;

public class Task
{
    public delegate void FinishedHandler(bool manual);

    public event FinishedHandler Finished;

    private TaskManager.TaskState task;

    public bool Running
    {
        get
        {
            return task.Running;
        }
    }

    public bool Paused
    {
        get
        {
            return task.Paused;
        }
    }

    public Task(IEnumerator c, bool autoStart = true)
    {
        task = TaskManager.CreateTask(c);
        // Subscribed before the optional auto start, so the relay is in place when the state
        // begins running.
        task.Finished += new TaskManager.TaskState.FinishedHandler(TaskFinished);
        if (autoStart)
        {
            Start();
        }
    }

    public void Start()
    {
        task.Start();
    }

    public void Stop()
    {
        task.Stop();
    }

    public void Pause()
    {
        task.Pause();
    }

    public void Unpause()
    {
        task.Unpause();
    }

    private void TaskFinished(bool manual)
    {
        if (Finished != null)
        {
            Finished(manual);
        }
    }
}
