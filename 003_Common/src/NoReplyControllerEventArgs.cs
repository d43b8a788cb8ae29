/*
 * Carries a Controller together with an integer warning index as event data for subscribers.
 */
namespace Common
{
    public class NoReplyControllerEventArgs : System.EventArgs
    {
        public Controller mController = null;
        public int mWarningIndex = 0;

        public NoReplyControllerEventArgs(Controller controller, int warning_index)
        {
            mController = controller;
            mWarningIndex = warning_index;
        }
    }
}
