// Stand-in for the maker's presentation framework (Solribex.Presentation.View), which is not
// available: the base of every screen's presentation model. The host starts a screen's run with
// Run(input), which calls OnRunStarting, and ends it with Finish(), which calls OnRunFinishing;
// GoBack() is the host's back button.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Solribex.Framework.Aplicacao.Messaging;

namespace Solribex.Presentation.View;

public abstract class ModeloApresentacaoBase<TInput> : INotifyPropertyChanged, IDisposable
{
    private bool running;
    private bool disposed;

    protected ModeloApresentacaoBase(Bus bus, MessageDialog messageDialog, SynchronizationContext synchronizationContext, NavigationController navigationController)
    {
        Solribex.Validation.Requires.NotNull(bus, nameof(bus));
        Solribex.Validation.Requires.NotNull(messageDialog, nameof(messageDialog));
        Solribex.Validation.Requires.NotNull(synchronizationContext, nameof(synchronizationContext));
        Solribex.Validation.Requires.NotNull(navigationController, nameof(navigationController));
        Bus = bus;
        MessageDialog = messageDialog;
        SynchronizationContext = synchronizationContext;
        NavigationController = navigationController;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>The input of the current (or last) run.</summary>
    public TInput Input { get; private set; }

    protected Bus Bus { get; }

    protected MessageDialog MessageDialog { get; }

    /// <summary>The screen's UI context.</summary>
    protected SynchronizationContext SynchronizationContext { get; }

    protected NavigationController NavigationController { get; }

    /// <summary>Starts the screen's run with its input; a fault in OnRunStarting leaves it not running.</summary>
    public async Task Run(TInput input)
    {
        if (disposed) throw new ObjectDisposedException(GetType().Name);
        if (running) throw new InvalidOperationException($"{GetType().Name} is already running.");
        running = true;
        Input = input;
        try
        {
            await OnRunStarting(input).ConfigureAwait(true);
        }
        catch
        {
            running = false;
            throw;
        }
    }

    /// <summary>Ends the run (the screen leaves); does nothing when no run is going.</summary>
    public async Task Finish()
    {
        if (!running) return;
        running = false;
        await OnRunFinishing().ConfigureAwait(true);
    }

    /// <summary>The host's back button.</summary>
    public Task GoBack() => TaskComandoVoltar();

    protected virtual Task OnRunStarting(TInput input) => Task.CompletedTask;

    protected virtual Task OnRunFinishing() => Task.CompletedTask;

    /// <summary>Asks the navigation to leave this screen; the host then finishes the run.</summary>
    protected virtual Task TaskComandoVoltar() => NavigationController.GoBackAsync(this);

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    public void Dispose()
    {
        if (disposed) return;
        disposed = true;
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }
}
