/*
 * Supplies the drawings for each result, by default gray, green and red squares made by Square.
 */
using System.Windows;
using System.Windows.Media;

namespace SyvolioBatchProcessor_2013
{
    /// <summary>
    /// 三种执行结果共用的图片：0未执行，1成功，2失败。
    /// </summary>
    class PreviewHelper
    {
        /// <summary>
        /// 默认为16x16的灰、绿、红方块（占位图），程序可以替换。
        /// </summary>
        public static Drawing[] ImageSourcePreviewHelper = new Drawing[] { Square(Brushes.Gray), Square(Brushes.Green), Square(Brushes.Red) };

        static Drawing Square(Brush brush)
        {
            // Fill only, with a null pen, so there is no outline; the square spans 0 to 16 on both
            // axes.
            return new GeometryDrawing(brush, null, new RectangleGeometry(new Rect(0, 0, 16, 16)));
        }
    }
}
