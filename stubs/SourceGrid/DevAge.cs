// 替身 (stand-in) for the DevAge library (DevAge.Core / DevAge.Windows.Forms): only the DevAge.Drawing types the program uses.
namespace DevAge.Drawing
{
    public enum ContentAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    /// <summary>矩形边框 (只有统一线宽)</summary>
    public struct RectangleBorder
    {
        public RectangleBorder(int width) { Width = width; }
        public int Width { get; private set; }
        public void SetWidth(int width) { Width = width; }
    }
}
