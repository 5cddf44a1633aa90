// Stand-in for the maker's framework (Solribex.Threading), which is not available: an async
// auto-reset event whose signal is held until disposed (so it serialises async sections), and
// SwitchTo, an awaitable that continues on a SynchronizationContext.
using System.Runtime.CompilerServices;

namespace Solribex.Threading;

public sealed class AsyncAutoResetEvent : IDisposable
{
    private readonly SemaphoreSlim semaphore;

    /// <param name="initialState">True when the first waiter gets the signal at once.</param>
    public AsyncAutoResetEvent(bool initialState) => semaphore = new SemaphoreSlim(initialState ? 1 : 0, 1);

    /// <summary>Waits until the event is set and takes the signal (the event resets); disposing the signal sets it again.</summary>
    public async Task<AsyncAutoResetSignal> GetSignalAsync(CancellationToken cancellationToken = default)
    {
        await semaphore.WaitAsync(cancellationToken).ConfigureAwait(false);
        return new AsyncAutoResetSignal(this);
    }

    internal void Set()
    {
        try { semaphore.Release(); }
        catch (ObjectDisposedException) { }
    }

    public void Dispose() => semaphore.Dispose();
}

public sealed class AsyncAutoResetSignal : IDisposable
{
    private AsyncAutoResetEvent owner;

    internal AsyncAutoResetSignal(AsyncAutoResetEvent owner) => this.owner = owner;

    /// <summary>Gives the signal back: the event is set for the next waiter.</summary>
    public void Dispose() => Interlocked.Exchange(ref owner, null)?.Set();
}

public static class SynchronizationContextExtensions
{
    /// <summary>Awaiting it continues on the context (at once when already on it, or when the context is null).</summary>
    public static SynchronizationContextAwaitable SwitchTo(this SynchronizationContext context) => new(context);
}

public readonly struct SynchronizationContextAwaitable(SynchronizationContext context) : INotifyCompletion
{
    public SynchronizationContextAwaitable GetAwaiter() => this;

    public bool IsCompleted => context is null || SynchronizationContext.Current == context;

    public void OnCompleted(Action continuation) => context.Post(static state => ((Action)state)(), continuation);

    public void GetResult() { }
}
