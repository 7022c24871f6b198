/*
 * Turns a bound RepairDocumentProcessor into an image for a WPF multi-binding. Convert reads only
 * the first bound value and passes it to GetImage. GetImage keeps one ImageSourceHelper per
 * processor, copying the processor's ProcessorFunOverride into it the first time that processor is
 * seen. It then asks the helper for an image from PreviewHelper.ImageSourcePreviewHelper. Fresh
 * walks the same cache and calls getImage on every helper again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Media;

namespace SyvolioBatchProcessor_2013
{
    /// <summary>
    /// 根据Repair的一级处理器的执行结果不同，让ui反应出不同的图片。
    /// </summary>
    [ValueConversion(typeof(String), typeof(ImageSource))]
    class RepairDocumentProcessor2Icon : IMultiValueConverter
    {
        /// <summary>
        /// Keyed by processor instance. Entries are added only in GetImage and never removed.
        /// </summary>
        Dictionary<RepairDocumentProcessor, ImageSourceHelper> _dicRepairDocumentProcessor = new Dictionary<RepairDocumentProcessor, ImageSourceHelper>();

        /// <summary>
        /// 获取图片
        /// </summary>
        public ImageSource GetImage(RepairDocumentProcessor repairDocumentProcessor)
        {
            if (repairDocumentProcessor != null)
            {
                ImageSourceHelper helper = null;
                // A processor seen before reuses its stored helper, so a later change to its
                // ProcessorFunOverride is not copied into that helper.
                if (!_dicRepairDocumentProcessor.ContainsKey(repairDocumentProcessor))
                {
                    helper = new ImageSourceHelper();
                    helper.ProcessorFunOverride = repairDocumentProcessor.ProcessorFunOverride;
                    _dicRepairDocumentProcessor.Add(repairDocumentProcessor, helper);
                }
                else
                {
                    helper = _dicRepairDocumentProcessor[repairDocumentProcessor];
                }
                return helper.getImage(PreviewHelper.ImageSourcePreviewHelper, true);
            }

            return null;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public void Fresh()
        {
            foreach (KeyValuePair<RepairDocumentProcessor, ImageSourceHelper> item in this._dicRepairDocumentProcessor)
            {
                RepairDocumentProcessor repairDocumentProcessor = item.Key;
                ImageSourceHelper helper = item.Value;
                if (repairDocumentProcessor != null && helper != null)
                {
                    // The returned image is discarded here; only what getImage does to the helper
                    // matters.
                    helper.getImage(PreviewHelper.ImageSourcePreviewHelper, true);
                }                
            }
        }

        #region IMultiValueConverter 成员

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Values after the first are ignored, and a null or non-processor first value gives
            // null.
            if (values[0] is RepairDocumentProcessor)
            {
                RepairDocumentProcessor repair = values[0] as RepairDocumentProcessor;
                if (repair != null)
                {
                    return GetImage(repair);
                }
                else
                {
                    return GetImage(null);
                }
                
            }
            return GetImage(null);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way binding is supported, so writing a value back from the target throws.
            throw new NotSupportedException();
        }

        #endregion
    }
}
