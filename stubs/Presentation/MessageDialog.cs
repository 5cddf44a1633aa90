// Stand-in for the maker's presentation framework (Solribex.Presentation.View), which is not
// available: the host's message dialog. It shows nothing; it records every message, so a test can
// read them, and answers a question with the answer its caller set beforehand.
namespace Solribex.Presentation.View;

public enum EventLevel
{
    Info,
    Warning,
    Alert,
    Error,
}

public enum MessageDialogResult
{
    Ok = 1,
    OK = Ok,
    Cancel = 2,
}

/// <summary>One message the dialog showed, with the answer it gave.</summary>
public sealed record ShownMessage(string Message, string Title, EventLevel Level, bool IsQuestion, MessageDialogResult Answer);

public class MessageDialog
{
    private readonly List<ShownMessage> shown = new();

    /// <summary>What the next questions are answered with.</summary>
    public MessageDialogResult QuestionAnswer { get; set; } = MessageDialogResult.Ok;

    /// <summary>Every message shown so far, oldest first.</summary>
    public IReadOnlyList<ShownMessage> Shown
    {
        get { lock (shown) return shown.ToArray(); }
    }

    /// <summary>Shows a message with one button, which is the answer.</summary>
    public Task<MessageDialogResult> ShowAsync(string message, string title = null, EventLevel level = EventLevel.Info, MessageDialogResult button = MessageDialogResult.Ok)
        => Task.FromResult(Record(new ShownMessage(message, title, level, false, button)));

    /// <summary>Asks a question; the answer is <see cref="QuestionAnswer"/>.</summary>
    public Task<MessageDialogResult> ShowQuestionAsync(string message, string title = null)
        => Task.FromResult(Record(new ShownMessage(message, title, EventLevel.Info, true, QuestionAnswer)));

    private MessageDialogResult Record(ShownMessage entry)
    {
        lock (shown) shown.Add(entry);
        return entry.Answer;
    }
}
