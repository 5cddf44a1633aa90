// Stand-in for the maker's presentation framework (Solribex.Presentation.View), which is not
// available: the host's navigation. It records each screen that asked to go back.
namespace Solribex.Presentation.View;

public class NavigationController
{
    private readonly List<object> wentBackFrom = new();

    /// <summary>The screens that asked to go back, oldest first.</summary>
    public IReadOnlyList<object> WentBackFrom
    {
        get { lock (wentBackFrom) return wentBackFrom.ToArray(); }
    }

    public Task GoBackAsync(object screen)
    {
        lock (wentBackFrom) wentBackFrom.Add(screen);
        return Task.CompletedTask;
    }
}
