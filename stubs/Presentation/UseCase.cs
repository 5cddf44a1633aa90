// Stand-in for the maker's presentation framework (Solribex.Presentation.View.UseCase), which is
// not available: a factory that makes a new T on each call (the container builds it over its own
// resolution), and the presenter that holds a screen's model.
namespace Solribex.Presentation.View.UseCase;

public sealed class Factory<T>
{
    private readonly Func<T> create;

    public Factory(Func<T> create)
    {
        Solribex.Validation.Requires.NotNull(create, nameof(create));
        this.create = create;
    }

    public T Create() => create();
}

/// <summary>Holds the model of a screen that takes a <typeparamref name="TInput"/> and gives a <typeparamref name="TOutput"/>.</summary>
public class PresenterBase<TModel, TInput, TOutput>
    where TModel : class
{
    public PresenterBase(TModel model)
    {
        Solribex.Validation.Requires.NotNull(model, nameof(model));
        Model = model;
    }

    public TModel Model { get; }
}
