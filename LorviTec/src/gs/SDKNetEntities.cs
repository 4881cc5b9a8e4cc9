/*
 * Declares the mode, status, value-type and attribute enumerations of the gs namespace, plus a
 * delegate shaped to be called from unmanaged code.
 */
using System;
using System.Runtime.InteropServices;

namespace gs
{
    public enum TRunMode { RM_SDK, RM_WRAP }
    /// <summary>
    /// STATUS_INVALID is -1, so the following members take 0, 1 and 2 in order.
    /// </summary>
    public enum TLicenseStatus { STATUS_INVALID = -1, STATUS_LOCKED, STATUS_UNLOCKED, STATUS_ACTIVE }

    public enum TVarType : uint
    {
        VAR_TYPE_INT = 7, VAR_TYPE_INT64 = 8, VAR_TYPE_FLOAT = 9, VAR_TYPE_DOUBLE = 10, VAR_TYPE_BOOL = 11,
        VAR_TYPE_STRING = 20, VAR_TYPE_TIME = 30
    }

    /// <summary>
    /// Zero is a defined value meaning an infinite wait, so zero does not mean no timeout.
    /// </summary>
    public enum TCheckPointServerTimeout : int { TIMEOUT_USE_SERVER_SETTING = -1, TIMEOUT_WAIT_INFINITE = 0 }

    /// <summary>
    /// Members are powers of two so attributes combine by OR; LM_PARAM_READ | LM_PARAM_WRITE is 12.
    /// </summary>
    [System.Flags]
    public enum TLMParamAttr : uint
    {
        LM_PARAM_HIDDEN = 1, LM_PARAM_TEMP = 2, LM_PARAM_READ = 4, LM_PARAM_WRITE = 8, LM_PARAM_INHERIT = 16,
    }

    [System.Flags]
    public enum TEntityAttr : uint
    {
        ENTITY_ATTRIBUTE_ACCESSIBLE = 1, ENTITY_ATTRIBUTE_UNLOCKED = 2, ENTITY_ATTRIBUTE_ACCESSING = 4,
        ENTITY_ATTRIBUTE_LOCKED = 8, ENTITY_ATTRIBUTE_AUTOSTART = 16,
    }

    [System.Flags]
    public enum TVarAttr : uint
    {
        VAR_ATTR_READ = 1, VAR_ATTR_WRITE = 2, VAR_ATTR_PERSISTENT = 4, VAR_ATTR_SECURE = 8,
        VAR_ATTR_REMOTE = 16, VAR_ATTR_HIDDEN = 32, VAR_ATTR_SYSTEM = 64
    }

    [System.Flags]
    public enum TVirtualMachine : uint
    {
        VM_VMware = 0b00000001, VM_VirtualPC = 0b00000010, VM_VirtualBox = 0b00000100,
        /// <summary>
        /// VM_All sets all eight low bits, covering the six named machines plus two unnamed bits.
        /// </summary>
        VM_Fusion = 0b00001000, VM_Parallel = 0b00010000, VM_QEMU = 0b00100000, VM_All = 0b11111111
    }

    /// <summary>
    /// Winapi selects the platform default convention; a delegate instance must stay referenced
    /// while unmanaged code may still call it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate void gs5_monitor_callback(int evtId, IntPtr hEvent, IntPtr userData);
}
