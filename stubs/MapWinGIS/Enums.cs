// Replaces the MapWinGIS type library's enumerations and the ICallback interface (MapWinGIS ActiveX, COM).
// Only the names the project uses; shape-type numbers are those of the ESRI shapefile format.
namespace MapWinGIS
{
    public enum ShpfileType
    {
        SHP_NULLSHAPE = 0, SHP_POINT = 1, SHP_POLYLINE = 3, SHP_POLYGON = 5, SHP_MULTIPOINT = 8,
        SHP_POINTZ = 11, SHP_POLYLINEZ = 13, SHP_POLYGONZ = 15, SHP_MULTIPOINTZ = 18,
        SHP_POINTM = 21, SHP_POLYLINEM = 23, SHP_POLYGONM = 25, SHP_MULTIPOINTM = 28, SHP_MULTIPATCH = 31
    }

    public enum FieldType { STRING_FIELD, INTEGER_FIELD, DOUBLE_FIELD }

    public enum SelectMode { INTERSECTION, INCLUSION }

    public enum tkCursorMode { cmZoomIn, cmZoomOut, cmPan, cmSelection, cmNone }

    public enum tkCursor { crsrMapDefault, crsrArrow, crsrCross }

    public enum tkHJustification { hjLeft, hjCenter, hjRight }

    public enum tkDrawReferenceList { dlScreenReferencedList, dlSpatiallyReferencedList }

    public enum ImageType { USE_FILE_EXTENSION }

    /// <summary>Progress and error reports from long operations (implemented by the project).</summary>
    public interface ICallback
    {
        void Progress(string KeyOfSender, int Percent, string Message);
        void Error(string KeyOfSender, string ErrorMsg);
    }
}
