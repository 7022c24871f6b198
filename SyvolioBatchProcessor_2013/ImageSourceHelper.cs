/*
 * Keeps one DrawingImage per processor and, when asked to refresh, swaps its Drawing for the one
 * that matches the processor's latest result.
 */
using System;
using System.Windows.Media;

namespace SyvolioBatchProcessor_2013
{
    /// <summary>
    /// 为一个处理器保存同一个图片，按执行结果更换图片的内容。
    /// </summary>
    class ImageSourceHelper
    {
        /// <summary>
        /// The same instance is returned on every call, so only its Drawing changes.
        /// </summary>
        DrawingImage _drawingImage = new DrawingImage();

        /// <summary>
        /// 处理器的执行结果：null未执行，true成功，false失败。
        /// </summary>
        public Func<bool?> ProcessorFunOverride { get; set; }

        /// <summary>
        /// 获取图片；bFresh为true时先按执行结果取drawingAry的第0、1、2个。
        /// </summary>
        public ImageSource getImage(Drawing[] drawingAry, bool bFresh)
        {
            if (bFresh)
            {
                // With no function set, the result counts as not run.
                bool? bResult = ProcessorFunOverride == null ? null : ProcessorFunOverride();
                // Null picks index 0, true picks 1 and false picks 2; for example, a failed run
                // shows drawingAry[2].
                _drawingImage.Drawing = drawingAry[bResult == null ? 0 : (bResult.Value ? 1 : 2)];
            }
            return _drawingImage;
        }
    }
}
