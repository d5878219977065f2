/*
 * Drives a form session: open or close it, ask whether it should open, close or is open, keep a
 * parent request, and reset the step.
 */
namespace Common.SharedObject.Conversation
{
    public interface IFormSessionable
    {
        void OpenSession();
        void CloseSession();
        bool ToOpenSession();
        bool IsInitializeSession();
        bool SessionIsOpen();
        bool ToCloseSession();
        bool HasParentRequest();
        void SetParentRequest(string parentRequest);
        string GetParentRequest();
        void ResetStepSession(int step = 0);
    }
}
