// Stand-in for the Novel host platform's image viewer interfaces, written from what the plug-in calls.
namespace NovelImageInterface
{
    public interface INovelGeneralDrawingController
    {
        void SetDrawingObject(object pDrawingObject);

        object GetDrawingObject();
    }

    public interface INovelGeneralDrawingWnd
    {
        void SetDrawingController(INovelGeneralDrawingController pController, bool bOwner);

        void MoveDrawingWnd(double dX, double dY, double dWidth, double dHeight);

        void InvalidateDrawingWnd();
    }
}
