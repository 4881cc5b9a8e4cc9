/*
 * Draws a small overview of the review area into a PictureBox. It loads a saved map screenshot and
 * stretches it to the control's size. It then paints the reviewed-point track, the rectangle of
 * the map's current view and markers for used callout rows on top. World coordinates map to pixels
 * linearly through the public bound fields, which callers must set first, with Y flipped because
 * pixel rows grow downward. Each step that replaces the PictureBox image disposes the image it
 * replaces.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace LorviTec.Classes
{
  internal class clsStatusTrackPlot
  {
    #region Variables

    #endregion

    #region API

    [DllImport("user32.dll")]
    private static extern IntPtr GetDC(IntPtr hwnd);

    [DllImport("user32.dll")]
    private static extern int ReleaseDC(IntPtr hwnd);

    #endregion

    #region Properties

    private MapWinGIS.Extents _maxExtents = null;
    /// <summary>
    /// These bounds define the world area that fills the whole control; Max must differ from Min on
    /// each axis, or the pixel mapping divides by zero.
    /// </summary>
    public double _dblXMin = 0.0;
    public double _dblYMin = 0.0;
    public double _dblXMax = 0.0;
    public double _dblYMax = 0.0;
    public double _dblzmin = 0.0;
    public double _dblzmax = 0.0;
    #endregion

    #region Methods

    #region Draw StatusTrackPlot

    /// <summary>
    /// Returns false when the current view rectangle maps to infinite pixels, and in that case
    /// zooms the map to its full extent; otherwise it returns true. The bitmap file must exist in
    /// the given folder. Errors from loading it or from reading the data table are not caught here.
    /// </summary>
    public bool drawStatusTrackPlot(ref AxMapWinGIS.AxMap map, string axMapScreenShotBMP, ref PictureBox statusTrackDisplay, DataTable dataTable, int intHighlightRow, bool blnReviewStarted, List<List<double>> ReviewPointCords, Color lineColor, Color pointColor)
    {
      bool pan = true;
      // A non-empty track always counts as a started review, whatever the caller passed.
      if (ReviewPointCords.Count != 0)
      {
        blnReviewStarted = true;
      }

      ClearStatusTrackDisplay(ref statusTrackDisplay);
      MapWinGIS.Extents bnd = (MapWinGIS.Extents)map.Extents;
      double xmin, ymin, ymax, xmax, zmin, zmax;
      bnd.GetBounds(out xmin, out ymin, out zmin, out xmax, out ymax, out zmax);

      double dblXRange = _dblXMax - _dblXMin;
      double dblYRange = _dblYMax - _dblYMin;

      Bitmap bm = new Bitmap(statusTrackDisplay.Width, statusTrackDisplay.Height);
      bm.Dispose();

      // FromFile keeps the file open until the Bitmap is disposed; displayBitmap disposes this one
      // after copying it, which releases the file.
      bm = (Bitmap)Image.FromFile((axMapScreenShotBMP + "\\" + "StatusTrackPlot.bmp").Replace('\\', System.IO.Path.DirectorySeparatorChar), true);      

      // After this call bm refers to the resized copy already shown in the PictureBox, so the
      // drawing below lands on the displayed image.
      displayBitmap(ref bm, axMapScreenShotBMP, statusTrackDisplay);

      Pen mypen = new Pen(Color.Blue, 1);
      Pen lineThickness = new Pen(lineColor, 0.5F);
      Pen pointThickness = new Pen(pointColor, 1);
      Graphics gfx = Graphics.FromImage(bm);
      gfx.SmoothingMode = SmoothingMode.AntiAlias;

      //////////////////////////////////////////////
      //draw the filled cooridnates
      if (blnReviewStarted == true)
      {
        double oldpointx = 0;
        double oldpointy = 0;
        double pointx;
        double pointy;
        for (int i = 0; i < ReviewPointCords.Count; i++)
        {
          // Example: with _dblXMin 100, _dblXMax 300 and a 200-pixel-wide control, x 150 maps to
          // 50. With _dblYMin 0, _dblYMax 100 and a height of 100, y 25 maps to 100 - 25 = 75.
          pointx = (ReviewPointCords[i][0] - _dblXMin) / dblXRange * statusTrackDisplay.Width;
          pointy = statusTrackDisplay.Height - (ReviewPointCords[i][1] - _dblYMin) / dblYRange * statusTrackDisplay.Height;
          // The 3x3 ellipse has its top-left corner at the mapped point, so the connecting lines
          // are shifted by 2 pixels to run near the circles' centres.
          gfx.DrawEllipse(pointThickness, (float)pointx, (float)pointy, 3, 3);
          // A stored (0, 0) means there is no previous point, so the first point only records its
          // position; a point mapping exactly to pixel (0, 0) starts a new chain the same way. If
          // exactly one stored coordinate is 0, neither branch runs and the stored point stays
          // unchanged.
          if ((oldpointx != 0) && (oldpointy != 0))
          {
            gfx.DrawLine(lineThickness, (float)(oldpointx + 2), (float)(oldpointy + 2), (float)(pointx + 2), (float)(pointy + 2));
            oldpointx = pointx;
            oldpointy = pointy;
          }
          if ((oldpointx == 0) && (oldpointy == 0))
          {
            oldpointx = pointx;
            oldpointy = pointy;
          }
        }
      }
      //////////////////////////////////////////////

      Single xp = (Single)((xmin - _dblXMin) / dblXRange * statusTrackDisplay.Width);
      // ymax maps to the smaller pixel row, so ypm is the top edge and yp - ypm is the height.
      Single xpm = (Single)((xmax - _dblXMin) / dblXRange * statusTrackDisplay.Width);
      Single yp = (Single)(statusTrackDisplay.Height - (ymin - _dblYMin) / dblYRange * statusTrackDisplay.Height);
      Single ypm = (Single)(statusTrackDisplay.Height - (ymax - _dblYMin) / dblYRange * statusTrackDisplay.Height);      

      // Infinity arises when a bound range is zero, and then no rectangle can be drawn.
      if (!(Single.IsInfinity(xp)) && !(Single.IsInfinity(xpm)) && !(Single.IsInfinity(yp)) && !(Single.IsInfinity(ypm)))
      {
        gfx.DrawRectangle(mypen, xp, ypm, (xpm - xp), (yp - ypm));
      }
      else
      {
        pan = false;
        map.ZoomToMaxExtents();
      }

      gfx = drawCallouts(statusTrackDisplay, dataTable, intHighlightRow, dblXRange, dblYRange, gfx);
      gfx.Dispose();
      mypen.Dispose();
      lineThickness.Dispose();
      pointThickness.Dispose();

      statusTrackDisplay.Image = bm;
      return pan;
    }

    /// <summary>
    /// Draws a yellow dot at X1,Y1 for each row whose USE is true, plus a red circle when that row
    /// is intHighlightRow; -1 selects no row. It returns the same Graphics for the caller to
    /// dispose.
    /// </summary>
    private Graphics drawCallouts(PictureBox statusTrackDisplay, DataTable dataTable, int intHighlightRow, double dblXRange, double dblYRange, Graphics g)
    {
      //set our symbol style for our points
      nameSpaceSymbolStyle.SymbolStyle CalloutPointTPA = new nameSpaceSymbolStyle.SymbolStyle();
      nameSpaceSymbolStyle.SymbolStyle CalloutPointUse = new nameSpaceSymbolStyle.SymbolStyle();
      CalloutPointTPA.BorderColor = Color.Yellow;
      CalloutPointTPA.BorderThickness = 1;
      CalloutPointTPA.SymbolSize = 3;
      CalloutPointTPA.FillColor = Color.Yellow;
      CalloutPointTPA.SymbolType = nameSpaceSymbolStyle.SymbolStyle.SymbolTypeEnum.Dot;
      CalloutPointUse.BorderThickness = 1;
      CalloutPointUse.BorderColor = Color.Red;
      CalloutPointUse.SymbolSize = 6;
      CalloutPointUse.SymbolType = nameSpaceSymbolStyle.SymbolStyle.SymbolTypeEnum.Circle;

      if (dataTable != null && dataTable.Rows.Count > 0)
      {
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
          if (Convert.ToBoolean(dataTable.Rows[i]["USE"]) == true)
          {
            float x1 = (float)(Convert.ToDouble(dataTable.Rows[i]["X1"]));
            float y1 = (float)(Convert.ToDouble(dataTable.Rows[i]["Y1"]));
            float xp1 = (float)((x1 - _dblXMin) / dblXRange * statusTrackDisplay.Width);
            float yp1 = (float)(statusTrackDisplay.Height - (y1 - _dblYMin) / dblYRange * statusTrackDisplay.Height);
            PointF p1 = new PointF();
            p1.X = xp1;
            p1.Y = yp1;
            CalloutPointTPA.DrawSymbol(ref g, p1);

            if (intHighlightRow > -1 && intHighlightRow == i)
            {
              if (Convert.ToBoolean(dataTable.Rows[intHighlightRow]["USE"]) == true)
              {
                CalloutPointUse.DrawSymbol(ref g, p1);
              }
            }
          }
        }
      }
      return g;
    }

    #endregion

    #region Clear Display

    /// <summary>
    /// Puts a blank bitmap of the control's current size into the PictureBox and disposes the old
    /// image only after replacing it, so the control never holds a disposed image.
    /// </summary>
    public void ClearStatusTrackDisplay(ref PictureBox statusTrackDisplay)
    {
      statusTrackDisplay.SizeMode = PictureBoxSizeMode.StretchImage;
      Bitmap bmap = new Bitmap(statusTrackDisplay.Width, statusTrackDisplay.Height);
      Image previousImage = statusTrackDisplay.Image;
      statusTrackDisplay.Image = bmap;
      if (previousImage != null) previousImage.Dispose();
      Graphics gfx = Graphics.FromImage(bmap);
      gfx.SmoothingMode = SmoothingMode.AntiAlias;
      gfx.Dispose();
    }


    #endregion

    #region Display Bitmap

    /// <summary>
    /// Swaps MyImage for a copy scaled to the PictureBox size, disposes the original and shows the
    /// copy. SetResolution only changes the stored dpi, not the pixel size.
    /// </summary>
    private static void displayBitmap(ref Bitmap MyImage, string axMapScreenShotBMP, PictureBox statusTrackDisplay)
    {
      statusTrackDisplay.SizeMode = PictureBoxSizeMode.StretchImage;
      Size pSize = new Size();
      pSize.Width = statusTrackDisplay.Width;
      pSize.Height = statusTrackDisplay.Height;
      Bitmap loadedImage = MyImage;
      MyImage = (Bitmap)resizeImage(MyImage, pSize);
      loadedImage.Dispose();
      MyImage.SetResolution(300, 300);
      Image previousImage = statusTrackDisplay.Image;
      statusTrackDisplay.Image = MyImage;
      if (previousImage != null && previousImage != MyImage) previousImage.Dispose();
    }

    #endregion

    #region ResizeImage

    /// <summary>
    /// Scales each axis separately, so the result matches the target size and the aspect ratio is
    /// not kept. For example, 800x600 into 200x200 uses factors 0.25 and 0.333. Float truncation
    /// can lose one pixel; the caller must dispose the returned bitmap.
    /// </summary>
    private static Image resizeImage(Image imgToResize, Size size)
    {
      int sourceWidth = imgToResize.Width;
      int sourceHeight = imgToResize.Height;

      float nPercentW = 0;
      float nPercentH = 0;

      nPercentW = ((float)size.Width / (float)sourceWidth);
      nPercentH = ((float)size.Height / (float)sourceHeight);

      int destWidth = (int)(sourceWidth * nPercentW);
      int destHeight = (int)(sourceHeight * nPercentH);

      Bitmap b = new Bitmap(destWidth, destHeight);
      Graphics g = Graphics.FromImage(b);
      g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

      g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
      g.Dispose();

      return (Image)b;
    }

    #endregion

    #endregion
  }
}
