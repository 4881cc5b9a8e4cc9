/*
 * Holds application-wide display settings for map shapes: colors, point sizes, line widths, fill
 * opacity and label options for corrupt and absent image shapes, the spatial intersector, the
 * single-photo view and review layers. Every setting is a static field behind a plain get/set
 * property, so all callers share one copy and an unset value reads as 0, 0.0 or false.
 * colorChooser is the one instance method; it lets the user pick a color starting from a stored
 * uint and returns the choice as text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MapWinGIS;
using System.Xml.XPath;

namespace LorviTec
{
  /// <summary>
  /// Properties do no range checking, so any uint, int or float stored is handed back unchanged.
  /// </summary>
  internal class clsStaticOptionsForShapes
  {
    ///////////////////////////
    #region "Corrupt Image Shape"

    static uint _CorruptImageShapeColor;
    /// <summary>
    /// Colors here are uint values in the layout colorChooser decodes, with red in the lowest byte.
    /// </summary>
    public static uint CorruptImageShapeColor
    {
      get { return _CorruptImageShapeColor; }
      set { _CorruptImageShapeColor = value; }
    }

    #endregion

    ////////////////////////////
    #region "Absent Image Shape"

    static uint _AbsentImageShapeColor;

    public static uint AbsentImageShapeColor
    {
      get { return _AbsentImageShapeColor; }
      set { _AbsentImageShapeColor = value; }
    }
    #endregion

    #region "Spatial Intersector"
    static uint _spIDPointColor;
    static int _spIDPointSize;
    static uint _spPLLineColor;
    static int _spPLLineWidth;
    static uint _spPGLineColor;
    static int _spPGLineWidth;
    static uint _spPGFillColor;
    static float _spPGFillOpacity;
    static uint _spLabelColor;
    static uint _spPointShapeColor;
    static int _spPointShapeSize;
    static bool _spLabelVisible;

    static int _spLabelSize;

    static bool _blnspUseColorOptions;

    public static int spPointShapeSize
    {
      get { return _spPointShapeSize; }
      set { _spPointShapeSize = value; }
    }

    public static uint spPointShapeColor
    {
      get { return _spPointShapeColor; }
      set { _spPointShapeColor = value; }
    }

    public static uint spLabelColor
    {
      get { return _spLabelColor; }
      set { _spLabelColor = value; }
    }

    public static bool blnspUseColorOptions
    {
      get { return _blnspUseColorOptions; }
      set { _blnspUseColorOptions = value; }
    }

    public static uint spIDPointColor
    {
      get { return _spIDPointColor; }
      set { _spIDPointColor = value; }
    }

    public static int spIDPointSize
    {
      get { return _spIDPointSize; }
      set { _spIDPointSize = value; }
    }

    public static uint spPLLineColor
    { get { return _spPLLineColor; } set { _spPLLineColor = value; } }
    public static int spPLLineWidth
    { get { return _spPLLineWidth; } set { _spPLLineWidth = value; } }
    public static uint spPGLineColor
    { get { return _spPGLineColor; } set { _spPGLineColor = value; } }
    public static int spPGLineWidth
    { get { return _spPGLineWidth; } set { _spPGLineWidth = value; } }
    public static uint spPGFillColor
    { get { return _spPGFillColor; } set { _spPGFillColor = value; } }
    public static float spPGFillOpacity
    {
      get { return _spPGFillOpacity; }
      set { _spPGFillOpacity = value; }
    }

    public static bool spLabelVisible
    {
      get { return _spLabelVisible; }
      set { _spLabelVisible = value; }
    }

    public static int spLabelSize
    {
      get { return _spLabelSize; }
      set { _spLabelSize = value; }
    }
    #endregion

    #region "AA v2 (SinglePhoto)"

    static uint _aav2LabelColor;
    static bool _blnaav2UseColorOptions;
    public static uint aav2LabelColor
    {
      get { return _aav2LabelColor; }
      set { _aav2LabelColor = value; }
    }

    /// <summary>
    /// The property name has an extra n compared with its backing field _blnaav2UseColorOptions;
    /// both refer to the same flag.
    /// </summary>
    public static bool blnnaav2UseColorOptions
    {
      get { return _blnaav2UseColorOptions; }
      set { _blnaav2UseColorOptions = value; }
    }

    #region "Givens"

    static uint _aav2SLPointColor;
    static uint _aav2IDPointColor;
    static int _aav2SLPointSize;
    static int _aav2IDPointSize;

    public static uint aav2SLPointColor
    {
      get { return _aav2SLPointColor; }
      set { _aav2SLPointColor = value; }
    }

    public static uint aav2IDPointColor
    {
      get { return _aav2IDPointColor; }
      set { _aav2IDPointColor = value; }
    }

    public static int aav2SLPointSize
    {
      get { return _aav2SLPointSize; }
      set { _aav2SLPointSize = value; }
    }

    public static int aav2IDPointSize
    {
      get { return _aav2IDPointSize; }
      set { _aav2IDPointSize = value; }
    }
    #endregion

    #region "Label visibility and thresholds"

    static bool _aav2LabelVisible;

    static int _aav2LabelSize;
    public static int aav2LabelSize
    {
      get { return _aav2LabelSize; }
      set { _aav2LabelSize = value; }
    }

    public static bool aav2LabelVisible
    {
      get { return _aav2LabelVisible; }
      set { _aav2LabelVisible = value; }
    }

    #endregion
    #endregion

    #region "Review"

    static uint _revIDPointColor;
    static int _revIDPointSize;
    static uint _revPLLineColor;
    static int _revPLLineWidth;
    static uint _revPGLineColor;
    static int _revPGLineWidth;
    static uint _revPGFillColor;
    static float _revPGFillOpacity;
    static uint _revLabelColor;
    /// <summary>
    /// Review settings mirror the spatial intersector group field for field, each with its own
    /// backing store, so changing one group never affects the other.
    /// </summary>
    static bool _blnrevUseColorOptions;
    static uint _revPointShapeColor;
    static int _revPointShapeSize;

    
    public static uint revPointShapeColor
    {
      get { return _revPointShapeColor; }
      set { _revPointShapeColor = value; }
    }

    public static int revPointShapeSize
    {
      get { return _revPointShapeSize; }
      set { _revPointShapeSize = value; }
    }

    static int _revLabelSize;
    static bool _revLabelVisible;

    public static uint revLabelColor
    {
      get { return _revLabelColor; }
      set { _revLabelColor = value; }
    }

    public static bool blnrevUseColorOptions
    {
      get { return _blnrevUseColorOptions; }
      set { _blnrevUseColorOptions = value; }
    }

    public static uint revIDPointColor
    {
      get { return _revIDPointColor; }
      set { _revIDPointColor = value; }
    }

    public static int revIDPointSize
    {
      get { return _revIDPointSize; }
      set { _revIDPointSize = value; }
    }

    public static uint revPLLineColor
    { get { return _revPLLineColor; } set { _revPLLineColor = value; } }
    public static int revPLLineWidth
    { get { return _revPLLineWidth; } set { _revPLLineWidth = value; } }
    public static uint revPGLineColor
    { get { return _revPGLineColor; } set { _revPGLineColor = value; } }
    public static int revPGLineWidth
    { get { return _revPGLineWidth; } set { _revPGLineWidth = value; } }
    public static uint revPGFillColor
    { get { return _revPGFillColor; } set { _revPGFillColor = value; } }
    public static float revPGFillOpacity
    {
      get { return _revPGFillOpacity; }
      set { _revPGFillOpacity = value; }
    }

    public static bool revLabelVisible
    {
      get { return _revLabelVisible; }
      set { _revLabelVisible = value; }
    }

    public static int revLabelSize
    {
      get { return _revLabelSize; }
      set { _revLabelSize = value; }
    }


    #endregion

    /// <summary>
    /// Shows a ColorDialog preset to alreadySavedColor and returns the chosen color as text: a
    /// KnownColor name when the color is a named one, otherwise "R,G,B" decimals such as "255,0,0".
    /// On Cancel it returns the starting color in the same form, so both outcomes produce a string.
    /// </summary>
    public string colorChooser(uint alreadySavedColor)
    {
      string strReturnColor = "";
      System.Windows.Forms.ColorDialog colorPicker = new ColorDialog();
      colorPicker.AnyColor = false;
      colorPicker.ShowHelp = false;

      //convert the passed in color to a string pattern so we can set the colorpicker's color to whatever color has already been set((as a default rather than the default white not black)
      Color c = Color.FromArgb(Convert.ToInt32(alreadySavedColor));
                                                                   //chg color end to color from input.
      Color c2 = Color.FromArgb(c.B, c.G, c.R);
      colorPicker.Color = c2;

      if (colorPicker.ShowDialog() == DialogResult.OK)
      {
        //If NOT a named color like 'Red', then passback a comma seperated R, G, B value
        if (colorPicker.Color.ToKnownColor().ToString() != "0")
          strReturnColor = colorPicker.Color.ToKnownColor().ToString();
        else
        {
          string strR = colorPicker.Color.R.ToString();
          string strG = colorPicker.Color.G.ToString();
          string strB = colorPicker.Color.B.ToString();
          // The text is in red, green, blue order, unlike the stored uint with red in the lowest
          // byte, so the caller must convert it back before storing.
          strReturnColor = strR + "," + strG + "," + strB;
        }
      }
      else
      {
        //return to of the color picker is the same as how it was opened
        // If NOT a named color like 'Red', then passback a comma seperated R, G, B value
        if (c2.ToKnownColor().ToString() != "0")
          strReturnColor = c2.ToKnownColor().ToString();
        else
        {
          string strR = c2.R.ToString();
          string strG = c2.G.ToString();
          string strB = c2.B.ToString();
          strReturnColor = strR + "," + strG + "," + strB;
        }
      }
      return strReturnColor;
    }


  }
}
