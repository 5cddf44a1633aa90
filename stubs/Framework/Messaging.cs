// Stand-in for the maker's application framework (Solribex.Framework.Aplicacao.Messaging), which is
// not available: an in-process message bus. A request goes to the one handler registered for its
// type and its reply comes back; events go to every subscriber, and disposing a subscription
// undoes it.
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace Solribex.Framework.Aplicacao.Messaging;

/// <summary>A request whose handler answers with a <typeparamref name="TReply"/>.</summary>
public interface IRequest<TReply>
{
}

/// <summary>An event published to every subscriber of its type.</summary>
public interface IEventMessageHandler<in TEvent>
{
    Task Handle(TEvent notification, CancellationToken cancellationToken);
}

/// <summary>Event handler that wraps a delegate.</summary>
public class TransientEventMessageHandler<TEvent> : IEventMessageHandler<TEvent>
{
    private readonly Func<TEvent, CancellationToken, Task> handler;

    public TransientEventMessageHandler(Func<TEvent, CancellationToken, Task> handler)
    {
        this.handler = handler;
    }

    public Task Handle(TEvent notification, CancellationToken cancellationToken) => handler(notification, cancellationToken);
}

public class Bus
{
    private readonly ConcurrentDictionary<Type, Func<object, CancellationToken, Task<object>>> requestHandlers = new();
    private readonly object eventLock = new();
    private readonly Dictionary<Type, List<object>> eventHandlers = new();

    /// <summary>Registers the one handler of a request type; disposing removes it.</summary>
    public IDisposable RegisterRequestHandler<TRequest, TReply>(Func<TRequest, CancellationToken, Task<TReply>> handler)
        where TRequest : IRequest<TReply>
    {
        Func<object, CancellationToken, Task<object>> wrapper = async (request, token) => await handler((TRequest)request, token).ConfigureAwait(false);
        if (!requestHandlers.TryAdd(typeof(TRequest), wrapper))
            throw new InvalidOperationException($"A handler for {typeof(TRequest).Name} is already registered.");
        return new Subscription(() => requestHandlers.TryRemove(typeof(TRequest), out _));
    }

    public IDisposable RegisterRequestHandler<TRequest, TReply>(Func<TRequest, TReply> handler)
        where TRequest : IRequest<TReply>
        => RegisterRequestHandler<TRequest, TReply>((request, _) => Task.FromResult(handler(request)));

    /// <summary>Hands the request to the handler of its type and returns its reply.</summary>
    public async Task<TReply> Send<TReply>(IRequest<TReply> request, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);
        if (!requestHandlers.TryGetValue(request.GetType(), out var handler))
            throw new InvalidOperationException($"No handler is registered for {request.GetType().Name}.");
        return (TReply)await handler(request, cancellationToken).ConfigureAwait(false);
    }

    public IDisposable RegisterEventHandler<TEvent>(Func<TEvent, CancellationToken, Task> handler)
        => RegisterEventHandler<TEvent>(new TransientEventMessageHandler<TEvent>(handler));

    public IDisposable RegisterEventHandler<TEvent>(IEventMessageHandler<TEvent> handler)
    {
        lock (eventLock)
        {
            if (!eventHandlers.TryGetValue(typeof(TEvent), out var list))
                eventHandlers[typeof(TEvent)] = list = new List<object>();
            list.Add(handler);
        }
        return new Subscription(() =>
        {
            lock (eventLock)
                eventHandlers[typeof(TEvent)].Remove(handler);
        });
    }

    /// <summary>Calls every subscriber of the event's type, in the order they subscribed.</summary>
    public async Task Publish<TEvent>(TEvent notification, CancellationToken cancellationToken = default)
    {
        object[] handlers;
        lock (eventLock)
            handlers = eventHandlers.TryGetValue(typeof(TEvent), out var list) ? list.ToArray() : [];
        foreach (IEventMessageHandler<TEvent> handler in handlers)
            await handler.Handle(notification, cancellationToken).ConfigureAwait(false);
    }

    private sealed class Subscription(Action undo) : IDisposable
    {
        private Action? undo = undo;

        public void Dispose() => Interlocked.Exchange(ref undo, null)?.Invoke();
    }
}

/// <summary>Either a value or the warning that tells why there is none.</summary>
public readonly struct Result<TValue, TAviso>
{
    private readonly TValue value;
    private readonly TAviso aviso;

    private Result(TValue value, TAviso aviso, bool hasValue)
    {
        this.value = value;
        this.aviso = aviso;
        HasValue = hasValue;
    }

    public bool HasValue { get; }

    public static Result<TValue, TAviso> Success(TValue value) => new(value, default!, true);

    public static Result<TValue, TAviso> Failure(TAviso aviso) => new(default!, aviso, false);

    public static implicit operator Result<TValue, TAviso>(TValue value) => Success(value);

    public static implicit operator Result<TValue, TAviso>(TAviso aviso) => Failure(aviso);

    public bool TryGetValue(out TValue value, out TAviso aviso)
    {
        value = this.value;
        aviso = this.aviso;
        return HasValue;
    }

    /// <summary>The value; throws when the result holds a warning instead.</summary>
    public TValue GetValue() => HasValue ? value : throw new InvalidOperationException($"No value: {aviso}");

    public override string ToString() => HasValue ? $"{value}" : $"{aviso}";
}

public static class TaskExtensions
{
    /// <summary>Resumes on the captured synchronization context.</summary>
    public static ConfiguredTaskAwaitable WithSync(this Task task) => task.ConfigureAwait(true);

    public static ConfiguredTaskAwaitable<T> WithSync<T>(this Task<T> task) => task.ConfigureAwait(true);

    /// <summary>Resumes on any thread.</summary>
    public static ConfiguredTaskAwaitable NoSync(this Task task) => task.ConfigureAwait(false);

    public static ConfiguredTaskAwaitable<T> NoSync<T>(this Task<T> task) => task.ConfigureAwait(false);

    /// <summary>Lets the task run on without awaiting it; a fault is observed and dropped.</summary>
    public static void Forget(this Task task) => task.ContinueWith(t => _ = t.Exception, TaskContinuationOptions.OnlyOnFaulted);
}
