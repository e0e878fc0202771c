/*
 * Six compression part values, numbered 0 to 5 in declared order.
 */
namespace SybeNix.Module.Enum
{
    enum CompressPartEnum
    {
        Anmit, NoLayout, NoDisComm, SlideOutComm, Remark, Postil
    }
}
