using System;

namespace SyvolioBatchProcessor_2013
{
    /// <summary>
    /// Repair的一级处理器。
    /// </summary>
    class RepairDocumentProcessor
    {
        /// <summary>
        /// 给出执行结果的函数：null未执行，true成功，false失败。
        /// </summary>
        public Func<bool?> ProcessorFunOverride { get; set; }
    }
}
