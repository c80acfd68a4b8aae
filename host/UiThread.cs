using System.Collections.Concurrent;
using Microsoft.Maui.Dispatching;

namespace ParentsApp.Host;

/// <summary>
/// The device's main (UI) thread: one thread that runs posted work in order, with a
/// SynchronizationContext so that awaits in the app come back to it, and the MAUI dispatcher on it.
/// </summary>
public sealed class UiThread : SynchronizationContext, IDispatcher, IDispatcherProvider
{
    private readonly BlockingCollection<(SendOrPostCallback callback, object state)> queue = new();
    private readonly Thread thread;
    private int running;

    public UiThread()
    {
        thread = new Thread(Run) { IsBackground = true, Name = "main" };
        thread.Start();
    }

    /// <summary>
    /// Last time work ran or was queued on this thread.
    /// </summary>
    public DateTime LastActivity { get; private set; } = DateTime.UtcNow;

    public bool IsIdle => queue.Count == 0 && Volatile.Read(ref running) == 0;

    public bool IsDispatchRequired => Thread.CurrentThread != thread;

    public override void Post(SendOrPostCallback d, object state)
    {
        LastActivity = DateTime.UtcNow;
        queue.Add((d, state));
    }

    public override void Send(SendOrPostCallback d, object state)
    {
        if (!IsDispatchRequired)
        {
            d(state);
            return;
        }
        using var done = new ManualResetEventSlim();
        Exception error = null;
        Post(_ =>
        {
            try { d(state); }
            catch (Exception e) { error = e; }
            finally { done.Set(); }
        }, null);
        done.Wait();
        if (error != null)
        {
            throw error;
        }
    }

    /// <summary>
    /// Runs the function on the UI thread and waits for its task.
    /// </summary>
    public T Invoke<T>(Func<Task<T>> function)
    {
        var source = new TaskCompletionSource<T>();
        Post(async _ =>
        {
            try { source.SetResult(await function()); }
            catch (Exception e) { source.SetException(e); }
        }, null);
        return source.Task.GetAwaiter().GetResult();
    }

    public void Invoke(Func<Task> function) => Invoke(async () => { await function(); return true; });

    public void Invoke(Action action) => Invoke(() => { action(); return Task.CompletedTask; });

    public bool Dispatch(Action action)
    {
        Post(_ => action(), null);
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        _ = Task.Delay(delay).ContinueWith(_ => Dispatch(action));
        return true;
    }

    public IDispatcherTimer CreateTimer() => new Timer(this);

    public IDispatcher GetForCurrentThread() => this;

    private void Run()
    {
        SetSynchronizationContext(this);
        foreach (var (callback, state) in queue.GetConsumingEnumerable())
        {
            Interlocked.Exchange(ref running, 1);
            try
            {
                callback(state);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"[host] unhandled on main thread: {e}");
            }
            finally
            {
                LastActivity = DateTime.UtcNow;
                Interlocked.Exchange(ref running, 0);
            }
        }
    }

    private sealed class Timer : IDispatcherTimer
    {
        private readonly UiThread ui;
        private System.Threading.Timer timer;

        public Timer(UiThread ui) => this.ui = ui;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => timer != null;
        public event EventHandler Tick;

        public void Start()
        {
            Stop();
            timer = new System.Threading.Timer(_ => ui.Dispatch(() =>
            {
                if (!IsRepeating) { Stop(); }
                Tick?.Invoke(this, EventArgs.Empty);
            }), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            timer?.Dispose();
            timer = null;
        }
    }
}
