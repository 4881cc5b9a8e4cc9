/// <summary>
/// Holds project paths and options as static properties that the whole process shares, so a value
/// assigned in one place is seen everywhere. Every path property starts as null until code assigns
/// it, and intSDMethod starts at zero. UseInitialDir has only a getter, which always returns false.
/// </summary>
public class staticGeneralProjectOptions
{


    public static bool UseInitialDir
    {
        get
        {

            return false;

        }
    }

    public static string strAncillaryShapePath { get; set; }


    public static string strAAHomePath
    {
        get;
        set;
    }


    public static string strOptionsCFGPath
    {
        get;
        set;
    }


    public static string strAAProjectPath
    {
        get;
        set;
    }

    public static string strShapesPath
    {
        get;
        set;
    }

    public static string strImagesPath
    {
        get;
        set;
    }

    public static string strReportsPath
    {
        get;
        set;
    }

    public static string strChunkImagePath
    {
        get;
        set;
    }

    public static string strGraphicExportPath
    {
        get;
        set;
    }

    public static int intSDMethod
    {
        get;
        set;
    }
}
