/// <summary>
/// Marks a quiz note.
/// </summary>
public interface IQuiz
{
}
