/*
 * Checks that only values from 1 to 0x7FFFFFFF count as usable 32-bit clipboard handles, and that
 * zero and any value with the top bit set are refused.
 */
using MVs2;
using Xunit;

public class NativeMethodsTests
{
    [Fact]
    public void ClipboardHandlesMustFitIn31Bits()
    {
        Assert.True(NativeMethods.isCompatible32BitClipboardHandle(1));
        Assert.True(NativeMethods.isCompatible32BitClipboardHandle(0x7FFFFFFF));
        Assert.False(NativeMethods.isCompatible32BitClipboardHandle(0));
        Assert.False(NativeMethods.isCompatible32BitClipboardHandle(0x80000000));
        Assert.False(NativeMethods.isCompatible32BitClipboardHandle(0xFFFFFFFF));
    }
}
