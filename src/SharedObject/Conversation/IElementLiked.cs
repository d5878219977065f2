/*
 * Lets a liked element give its name and say whether it has a degree.
 */
namespace Common.SharedObject.Conversation
{
    public interface IElementLiked
    {
        bool HasThisDegree(int degree);
        string GetName();
    }
}
