// Stand-in for the maker's presentation framework (Solribex.Presentation.View), which is not
// available: a command (ICommand) over a synchronous or asynchronous action, with a rule for runs
// that overlap. ExecuteAsync lets the host or a test await a run and see its fault; Execute (the
// view's call) starts it and does not wait.
using System.Windows.Input;
using Solribex.Framework.Aplicacao.Messaging;

namespace Solribex.Presentation.View;

public enum SynchronizationBehavior
{
    /// <summary>One run at a time: a run asked for during another waits for it, then runs.</summary>
    Blocking,

    /// <summary>Runs overlap freely.</summary>
    NonBlocking,

    /// <summary>The command cannot run while it runs: CanExecute is false and a request is dropped.</summary>
    DisableWhileExecuting,
}

public class SynchronizedCommand : ICommand
{
    private readonly Func<object, Task> execute;
    private readonly SynchronizationBehavior behavior;
    private readonly bool enabled;
    private readonly SemaphoreSlim oneAtATime = new(1, 1);
    private int executing;

    public SynchronizedCommand(Action execute)
        : this(execute, SynchronizationBehavior.Blocking, true) { }

    public SynchronizedCommand(Func<Task> execute)
        : this(execute, SynchronizationBehavior.Blocking, true) { }

    public SynchronizedCommand(Action execute, SynchronizationBehavior behavior, bool enabled)
        : this(execute is null ? null : (Func<object, Task>)(_ => { execute(); return Task.CompletedTask; }), behavior, enabled) { }

    public SynchronizedCommand(Func<Task> execute, SynchronizationBehavior behavior, bool enabled)
        : this(execute is null ? null : (Func<object, Task>)(_ => execute()), behavior, enabled) { }

    public SynchronizedCommand(Action<object> execute, SynchronizationBehavior behavior, bool enabled)
        : this(execute is null ? null : (Func<object, Task>)(p => { execute(p); return Task.CompletedTask; }), behavior, enabled) { }

    /// <param name="enabled">Whether the command can run at all (CanExecute).</param>
    public SynchronizedCommand(Func<object, Task> execute, SynchronizationBehavior behavior, bool enabled)
    {
        this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
        this.behavior = behavior;
        this.enabled = enabled;
    }

    public event EventHandler CanExecuteChanged;

    public bool CanExecute(object parameter)
        => enabled && !(behavior == SynchronizationBehavior.DisableWhileExecuting && Volatile.Read(ref executing) > 0);

    /// <summary>Starts a run without waiting for it; a fault is dropped (use ExecuteAsync to see it).</summary>
    public void Execute(object parameter) => ExecuteAsync(parameter).Forget();

    /// <summary>Runs the command by its behaviour; the task ends when this run ends, and carries its fault.</summary>
    public async Task ExecuteAsync(object parameter)
    {
        if (!enabled) return;
        switch (behavior)
        {
            case SynchronizationBehavior.NonBlocking:
                await execute(parameter).ConfigureAwait(true);
                break;
            case SynchronizationBehavior.Blocking:
                await oneAtATime.WaitAsync().ConfigureAwait(true);
                try { await execute(parameter).ConfigureAwait(true); }
                finally { oneAtATime.Release(); }
                break;
            default:
                if (Interlocked.CompareExchange(ref executing, 1, 0) != 0) return;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
                try { await execute(parameter).ConfigureAwait(true); }
                finally
                {
                    Volatile.Write(ref executing, 0);
                    CanExecuteChanged?.Invoke(this, EventArgs.Empty);
                }
                break;
        }
    }
}
