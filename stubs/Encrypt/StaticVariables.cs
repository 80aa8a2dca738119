// Stand-in for the CA USB-lock SDK (namespace Encrypt.GlobalInformation): the handle of the
// program's main window, which the lock's dialogs take as their owner.
using System;

namespace Encrypt.GlobalInformation
{
    public static class StaticVariables
    {
        public static IntPtr intPtr = IntPtr.Zero;
    }
}
