/*
 * Asks an element whether its question should be pushed again.
 */
namespace Common.SharedObject.Conversation
{
    public interface IRelaunchableElement
    {
        bool ToRePushAsk();
    }
}
