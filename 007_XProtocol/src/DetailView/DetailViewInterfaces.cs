// Our own interface for detail views (nothing defined it): the two calls every view answers,
// updating from a received frame and clearing its indicators. BaseDetailView's abstract members
// already have this shape, so each view's overrides implement it.
namespace XProtocol.DetailView
{
    public interface IDetailView
    {
        void UpdateUI(byte[] packet);

        void InitializeUI();
    }
}
