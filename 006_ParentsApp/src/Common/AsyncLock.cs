using System;
using System.Threading;
using System.Threading.Tasks;

namespace ParentsApp.Common;

/// <summary>
/// 非同期処理用のスレッドセーフなロック
/// </summary>
public sealed class AsyncLock
{
    /// <summary>
    /// 解放オブジェクト
    /// </summary>
    private readonly Task<IDisposable> releaser;

    /// <summary>
    /// セマフォ
    /// </summary>
    private readonly SemaphoreSlim semaphore = new(1, 1);

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public AsyncLock()
    {
        // A single completed task is created once and returned on every uncontended acquire, so no
        // allocation happens on that path.
        releaser = Task.FromResult((IDisposable)new Releaser(this));
    }

    /// <summary>
    /// 非同期ロック
    /// </summary>
    /// <returns>ロック獲得を表すタスク</returns>
    public Task<IDisposable> LockAsync()
    {
        // Only one holder at a time, because the semaphore starts with a count of 1 and a maximum
        // of 1.
        Task wait = semaphore.WaitAsync();

        if (!wait.IsCompleted)
        {
            // When the wait is still pending, the continuation returns the same releaser once the
            // semaphore is granted and runs inline when the wait completes.
            return wait.ContinueWith((_, state) => (IDisposable)state, releaser.Result, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }

        return releaser;
    }

    /// <summary>
    /// 解放クラス
    /// </summary>
    private sealed class Releaser : IDisposable
    {
        /// <summary>
        /// 解放対象のロック
        /// </summary>
        private readonly AsyncLock toRelease;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="toRelease">解放対象</param>
        internal Releaser(AsyncLock toRelease)
        {
            this.toRelease = toRelease;
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
            // Each acquire must be disposed exactly once; a second Dispose releases beyond the
            // maximum of 1 and SemaphoreSlim throws.
            toRelease.semaphore.Release();
        }
    }
}
