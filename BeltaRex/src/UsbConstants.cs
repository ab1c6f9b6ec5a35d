/*
 * Returns a uint with one bit set, so BIT(3) is 0x8.
 */
namespace BeltaRex
{
    public static class UsbConstants
    {
        public static uint BIT(int iBit)
        {
            return (uint)1 << iBit;
        }
    }
}
