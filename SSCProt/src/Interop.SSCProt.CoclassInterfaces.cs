using System.Runtime.InteropServices;

namespace SSCProt
{
    // The coclass interface over ISSCProtector, as the interop assembly declares it.
    [ComImport()]
    [Guid("2DEEB1D7-0B44-4142-9E7B-07477781696C")]
    [CoClass(typeof(SSCProtectorClass))]
    public interface SSCProtector : ISSCProtector
    {
    }

    // The event interface of the coclass; the code subscribes to no event.
    [ComVisible(false)]
    [TypeLibType(((short)(16)))]
    public interface ISSCProtectorEvents_Event
    {
    }
}
