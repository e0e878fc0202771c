/*
 * Integer result codes for applying a resource, where 0 means success and other values mean
 * failure.
 */
namespace SybeNix.Event.Events
{
    static class EventApplyResErrcode
    {
        internal const int Err_Success = 0;

        /** 主程序崩溃 */
        internal const int Err_Fail = 1;


        /** 选择的元素为空 */
        internal const int Err_EmptySelect = 2;
    }
}
