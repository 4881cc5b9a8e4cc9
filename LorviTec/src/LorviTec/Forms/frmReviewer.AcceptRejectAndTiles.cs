/*
 * Marks index-shapefile tiles as accepted or as needing review, and loads tile images onto the map
 * after checking their size against the tile's shape. An accept or review recolors the shape
 * through axMap1 and writes the status, pass/fail, detail and reason fields inside a
 * StartEditingTable/StopEditingTable session, which is committed only when the key edit succeeded.
 * Images are found from the shape's lookup-field value with its extension stripped, by probing
 * each entry of _strImageFolders for that name plus _strImgType; the first folder that has the
 * file wins. A failed load removes the new layer, zeroes the cached image geometry (_imgHeight,
 * _imgdx and the rest) and calls HighlightCorruptImages, which recolors the shape and writes
 * CorruptImage into its status field. Shapes whose status is NoImage or CorruptImage are skipped
 * by the accept/review paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MapWinGIS;
using System.IO;
using AxMapWinGIS;

using OSGeo.GDAL;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using System.Resources;








namespace LorviTec.Forms
{
	public partial class frmReviewer : Form
	{
		/// <summary>
		/// blnCheck true accepts the shape: light green fill, Accept status, empty detail, PASS.
		/// blnCheck false marks it Review: light red fill, detail "PCO", FAIL, and full reason
		/// "Point Callout". Nothing happens when the status field is missing. The fill color is set
		/// before the edit, so it changes even when the edit is later discarded.
		/// </summary>
		private void AcceptReviewShapefile_SingleShape(int selectedShape, AAMapUtilities mapUtils, bool blnCheck)
		{
			bool shapInEdit = false;

			int statusFieldIndex = mapUtils.getFieldIndex(_strStatField, _SHPfile.Filename);
			int passFailIndex = mapUtils.getFieldIndex(_strStatPassFail, _SHPfile.Filename);
			int failReasonIndex = mapUtils.getFieldIndex(_strFailFeason, _SHPfile.Filename);
			int fullFailReasonIndex = mapUtils.getFieldIndex(_strFailFeason, _SHPfile.Filename);

			if (statusFieldIndex >= 0)
			{

				// The session is opened before any EditCellValue, and every path out of this block
				// ends it with StopEditingTable.
				_SHPfile.StartEditingTable(null);
				// color code entries
				utils rgb = new utils();


				// The cell is cast to int, so the status field must hold integers; the status cell
				// is read twice.
				if ((int)_SHPfile.get_CellValue(statusFieldIndex, selectedShape) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.NoImage) && (int)_SHPfile.get_CellValue(statusFieldIndex, selectedShape) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.CorruptImage))
				{

					#region Fill and mark as Accept
					if (blnCheck == true)
					{
						uint col = AAMapUtilities.UIntLightGreen(rgb);
						// -----------------------------------------------------
						// Update color
						axMap1.set_ShapeFillColor(_intShpLayerHandle, selectedShape, col);
						// -----------------------------------------------------
						int detailFieldIndex = mapUtils.getFieldIndex(_strDetailField, _SHPfile.Filename);

						// -----------------------------------------------------
						// Update Statistic - Accept
						shapInEdit = _SHPfile.EditCellValue(statusFieldIndex, selectedShape, nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.Accept);
						_SHPfile.EditCellValue(detailFieldIndex, selectedShape, "");
						_SHPfile.EditCellValue(passFailIndex, selectedShape, "PASS");
						// -----------------------------------------------------

					}
					else
					{
						uint col = AAMapUtilities.UIntLightRed(rgb);
						// -----------------------------------------------------
						// Update color
						axMap1.set_ShapeFillColor(_intShpLayerHandle, selectedShape, col);
						// -----------------------------------------------------

						// -----------------------------------------------------
						// Update Statistic - Review
						bool es = _SHPfile.EditCellValue(statusFieldIndex, selectedShape, nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.Review);


						// The detail, pass/fail and reason cells are written only if the Review
						// status was stored.
						if (es)
						{
							int detailFieldIndex = mapUtils.getFieldIndex(_strDetailField, _SHPfile.Filename);

							// These statics are filled only to be written into the cells and are
							// cleared again right after, so these fixed values are not left in
							// _strReason and _strFullReviewReason for AcceptReviewShapefile, which
							// reads the same fields.
							nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReason = "PCO";
							nsAccuracyAnalyst.staticAccuracyAnalystProperties._strFullReviewReason = "Point Callout";

							shapInEdit = _SHPfile.EditCellValue(detailFieldIndex, selectedShape, nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReason);

							_SHPfile.EditCellValue(passFailIndex, selectedShape, "FAIL");

							_SHPfile.EditCellValue(fullFailReasonIndex, selectedShape, nsAccuracyAnalyst.staticAccuracyAnalystProperties._strFullReviewReason);

							// -----------------------------------------------------
							nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReason = "";
							nsAccuracyAnalyst.staticAccuracyAnalystProperties._strFullReviewReason = "";
						}
					}
					#endregion
				}

				// shapInEdit holds the result of the Accept status edit or of the review detail
				// edit; true commits every edit made in this session, and false discards them all,
				// including the pass/fail cell.
				if (shapInEdit)
				{
					_SHPfile.StopEditingTable(true);
					
				}
				else
				{
					_SHPfile.StopEditingTable(false);

					return;
				}

			}
		}


		/// <summary>
		/// Accepts, in a single edit session, each listed shape whose status is not NoImage,
		/// CorruptImage or Review, so shapes already marked for review stay failed. shapInEdit ORs
		/// the status edit results: one success commits the whole session. With an empty list, or
		/// when every shape is skipped, the session is discarded.
		/// </summary>
		private void AcceptAllNonFailed(List<int> Shapes, AAMapUtilities mapUtils)
		{
			bool shapInEdit = false;

			int statusFieldIndex = mapUtils.getFieldIndex(_strStatField, _SHPfile.Filename);
			int passFailIndex = mapUtilities.getFieldIndex(_strStatPassFail, _SHPfile.Filename);
			if (statusFieldIndex >= 0)
			{

				_SHPfile.StartEditingTable(null);
				// color code entries
				utils rgb = new utils();

				for (int i = 0; i < Shapes.Count; i++)
				{
					// The status cell is read and cast three times, once for each excluded value.
					if ((int)_SHPfile.get_CellValue(statusFieldIndex, Shapes[i]) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.NoImage) && (int)_SHPfile.get_CellValue(statusFieldIndex, Shapes[i]) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.CorruptImage) && (int)_SHPfile.get_CellValue(statusFieldIndex, Shapes[i]) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.Review))
					{

						#region Fill and mark as Accept

						uint col = AAMapUtilities.UIntLightGreen(rgb);
						// -----------------------------------------------------
						// Update color
						axMap1.set_ShapeFillColor(_intShpLayerHandle, Shapes[i], col);
						// -----------------------------------------------------
						int detailFieldIndex = mapUtils.getFieldIndex(_strDetailField, _SHPfile.Filename);

						// -----------------------------------------------------
						// Update Statistic - Accept

						shapInEdit |= _SHPfile.EditCellValue(statusFieldIndex, Shapes[i], nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.Accept);
						_SHPfile.EditCellValue(detailFieldIndex, Shapes[i], "");
						_SHPfile.EditCellValue(passFailIndex, Shapes[i], "PASS");
						// -----------------------------------------------------
						#endregion
					}

				}
				if (shapInEdit)
				{
					_SHPfile.StopEditingTable(true);

				}
				else
				{
					_SHPfile.StopEditingTable(false);

					return;
				}

			}
		}


		/// <summary>
		/// Same accept/review split as AcceptReviewShapefile_SingleShape, but each branch recolors
		/// first and opens its own edit session afterwards. The review branch writes whatever the
		/// caller left in the static _strReason and _strFullReviewReason, and it does not clear
		/// them. The accept branch commits when the status edit succeeds. The review branch commits
		/// only when both the status edit and the detail edit succeed.
		/// </summary>
		private void AcceptReviewShapefile(int intLookUpShape, AAMapUtilities mapUtils, bool blnCheck)
		{

			int statusFieldIndex = mapUtils.getFieldIndex(_strStatField, _SHPfile.Filename);
			int passFailIndex = mapUtils.getFieldIndex(_strStatPassFail, _SHPfile.Filename);
			int failReasonIndex = mapUtils.getFieldIndex(_strFailFeason, _SHPfile.Filename);
			if (statusFieldIndex >= 0)
			{
				if ((int)_SHPfile.get_CellValue(statusFieldIndex, intLookUpShape) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.NoImage) && (int)_SHPfile.get_CellValue(statusFieldIndex, intLookUpShape) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.CorruptImage))
				{

					utils rgb = new utils();
					if (blnCheck == true)
					{
						#region Fill and mark as Accept
						uint col = AAMapUtilities.UIntLightGreen(rgb);
						// -----------------------------------------------------
						// Update color
						axMap1.set_ShapeFillColor(_intShpLayerHandle, intLookUpShape, col);

						// -----------------------------------------------------
						// Update Statistic - Accept

						_SHPfile.StartEditingTable(null);
						int detailFieldIndex = mapUtils.getFieldIndex(_strDetailField, _SHPfile.Filename);
						// Commit depends only on this status edit; the PASS and detail edits that
						// follow do not affect it.
						bool dfs = _SHPfile.EditCellValue(statusFieldIndex, intLookUpShape, nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.Accept);
						_SHPfile.EditCellValue(passFailIndex, intLookUpShape, "PASS");
						_SHPfile.EditCellValue(detailFieldIndex, intLookUpShape, "");
						if (dfs)
						{
							_SHPfile.StopEditingTable(true);
						}
						else
						{
							_SHPfile.StopEditingTable(false);
						}
						// -----------------------------------------------------
						#endregion
					}
					else
					{
						#region Fill and mark as Review
						uint col = AAMapUtilities.UIntLightRed(rgb);
						// -----------------------------------------------------
						// Update color
						axMap1.set_ShapeFillColor(_intShpLayerHandle, intLookUpShape, col);
						// -----------------------------------------------------
						// Add Reason

						_SHPfile.StartEditingTable(null);

						bool dfs = _SHPfile.EditCellValue(statusFieldIndex, intLookUpShape, nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.Review);
						

						if (dfs)
						{
							int detailFieldIndex = mapUtils.getFieldIndex(_strDetailField, _SHPfile.Filename);
							// dfs is reused, so the commit below depends on the detail edit. The
							// pass/fail and reason edits are not checked.
							dfs = _SHPfile.EditCellValue(detailFieldIndex, intLookUpShape, nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReason);
							_SHPfile.EditCellValue(passFailIndex, intLookUpShape, "FAIL");
							_SHPfile.EditCellValue(failReasonIndex, intLookUpShape, nsAccuracyAnalyst.staticAccuracyAnalystProperties._strFullReviewReason);
							if (dfs)
							{
								_SHPfile.StopEditingTable(true);
							}
							else
							{
								_SHPfile.StopEditingTable(false);
							}

						}
						else
						{
							_SHPfile.StopEditingTable(false);
						}
						// -----------------------------------------------------
						#endregion
					}
				}
			}
		}


		/// <summary>
		/// Each of the three confirmation dialogs uses a temporary TopMost owner form, so the box
		/// appears above other windows. The owner is disposed once the box closes, and the chosen
		/// DialogResult is returned: Yes/No/Cancel here, Yes/No in the other two.
		/// </summary>
		private DialogResult AcceptRejectDialogBoxMethod()
		{
			MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
			DialogResult result;
			using (Form owner = new Form() { TopMost = true })
			{
				result = MessageBox.Show(owner,"Do you want to accept this image?", "Accept/Reject Image ", buttons);
			}

			return result;
		}

		private DialogResult ClearSelectionDialogBoxMethod()
		{
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			DialogResult result;
			using (Form owner = new Form() { TopMost = true })
			{
				result = MessageBox.Show(owner,"Do you want the selected images to be unreviewed?", "Image Unreview ", buttons);
			}

			return result;
		}

		private DialogResult ClearAllSelectionDialogMethod()
		{
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			DialogResult result;
			using (Form owner = new Form() { TopMost = true })
			{
				result = MessageBox.Show(owner,"Do you want to mark all the images as unreviewed?", "Image Unreview", buttons);
			}

			return result;
		}

		/// <summary>
		/// Finds the shape under the point with clsExtentsCheck and loads its image into _IMG after
		/// a size check. It then loads every tile whose shape intersects the main shape's extents,
		/// grown on each side by _dblBoundaryImode3 image widths and heights. Returns true when the
		/// point hits no shape or the lookup field is missing, and false only after an exception,
		/// once the cleanup is done.
		/// </summary>
		private bool load3x3ImagesContainingPoint(double projX, double projY)
		{
			int intLookUpShape = -1;
			int intLayer = -1;
			string imgPath = null;

			clsExtentsCheck fs = new clsExtentsCheck();
			bool blnSuccess = fs.ReCheckExtentsOfShape(_SHPfile, projX, projY, out intLookUpShape);
			try
			{
				if (blnSuccess)
				{
					AAMapUtilities mapUtilities = new AAMapUtilities();
					int intLookupFieldIndex = mapUtilities.getFieldIndex(_strField, _SHPfile.Filename);
					if (intLookupFieldIndex >= 0)
					{

						Shape shp = new Shape();
						shp = _SHPfile.get_Shape(intLookUpShape);
						string lookupValue = System.IO.Path.GetFileNameWithoutExtension((string)_SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape));
						// Check each ImageFolder unit for that ImageName
						for (int i = 0; i < _strImageFolders.Length; i++)
						{
							// Paths are built as folder + "\" + name + _strImgType, so _strImgType
							// must include its leading dot here.
							if (System.IO.File.Exists(_strImageFolders[i] + @"\" + lookupValue + _strImgType))
							{
								imgPath = _strImageFolders[i] + @"\" + lookupValue + _strImgType;
								break;
							}
						}

						if (imgPath != null && System.IO.File.Exists(imgPath))
						{
							_IMG = new MapWinGIS.Image();
							// Initiate image settings
							
							bool openSucess = _IMG.Open(imgPath, MapWinGIS.ImageType.USE_FILE_EXTENSION, true, null);
							if (openSucess)
							{
								

								// getImageDetails fills the cached size fields from _IMG. The
								// check needs the image's ground size (pixels × pixel size) to lie
								// strictly between 80% and 120% of the shape's extent on each
								// axis. For example, a shape 1000 units wide passes a 900-pixel
								// image at 1.0 units per pixel but fails a 780-pixel one. On
								// failure, AccessViolationException is thrown to reach the catch
								// cleanup.
								getImageDetails(imgPath);
								// Check fields to see if the image is successfully loaded
								if (_imgHeight <= 0 || _imgWidth <= 0 || _imgdx <= 0 || _imgdy <= 0 || _imgHeight * _imgdy >= 1.2 * (shp.Extents.yMax - shp.Extents.yMin) || _imgWidth * _imgdx >= 1.2 * (shp.Extents.xMax - shp.Extents.xMin) || _imgHeight * _imgdy <= 0.8 * (shp.Extents.yMax - shp.Extents.yMin) || _imgWidth * _imgdx <= 0.8 * (shp.Extents.xMax - shp.Extents.xMin))
								{
									throw new AccessViolationException();
								}

								// Black pixels are made transparent, so black areas of the image
								// show the layers beneath.
								_IMG.TransparencyColor = Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black));
								_IMG.Key = "IMAGE";
								intLayer = axMap1.AddLayer(_IMG, true);
								axMap1.set_LayerKey(intLayer, "IMAGE");
								axMap1.SendMouseUp = true;
								axMap1.SendMouseMove = true;
								axMap1.Refresh();
							}

						}
						else
						{

							// Reached when no folder holds the image. Execution still goes on to
							// the 3x3 selection below.
							string em3 = "Size / Orienation Differences Between Shape And Image Detected.";
							
							
							MessageBox.Show(em3, "Error");
							
						}


						// Compute 3x3 extents
						Extents ex = new Extents();
						// Worked case: with _dblBoundaryImode3 = 1 and a 1000-unit tile whose
						// image is 1000 px at 1.0, each side grows by 1000, giving a 3000×3000
						// window centered on the tile. The grow amounts come from the cached image
						// fields, which are set above only when the main image opened.
						ex.SetBounds(shp.Extents.xMin - _dblBoundaryImode3 * _imgdx * _imgWidth, shp.Extents.yMin - _dblBoundaryImode3 * _imgdy * _imgHeight, 0, shp.Extents.xMax + _dblBoundaryImode3 * _imgdx * _imgWidth, shp.Extents.yMax + _dblBoundaryImode3 * _imgdy * _imgHeight, 0);

						// Load each image that intersect with _3x3RectShape
						object shts = new object();
						// The indices of the intersecting shapes are returned in shts as an int[].
						// The main tile's own shape always intersects this window, so
						// Load3x3SingleImage also adds its image as another layer.
						_SHPfile.SelectShapes(ex, 0, SelectMode.INTERSECTION, ref shts);

						int[] results = shts as int[];

						int hit = -1;
						for (int i = 0; i < results.Length; i++)
						{
							hit = Convert.ToInt32(results[i]);

							lookupValue = System.IO.Path.GetFileNameWithoutExtension((string)_SHPfile.get_CellValue(intLookupFieldIndex, hit));
							imgPath = null;
							// Check each ImageFolder unit for that ImageName
							for (int k = 0; k < _strImageFolders.Length; k++)
							{
								// When no folder has the file, imgPath stays null, and
								// Load3x3SingleImage shows the error message for that tile.
								if (System.IO.File.Exists(_strImageFolders[k] + @"\" + lookupValue + _strImgType))
								{
									imgPath = _strImageFolders[k] + @"\" + lookupValue + _strImgType;
									break;
								}
							}
							// load image here
							Load3x3SingleImage(imgPath, hit);
						}
					}
				}
				axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;
				return true;
			}
			catch (Exception e)
			{
				// Zeroes the cached image geometry that other methods, such as loadNeighbour's
				// window test, read.
				_imgHeight = 0;
				_imgWidth = 0;

				_imgdx = 0;
				_imgdy = 0;

				_imgXLlCenter = 0;
				_imgYLlCenter = 0;
				if (_IMG != null) _IMG.Close();
				if (intLayer > -1) axMap1.RemoveLayer(intLayer);
				axMap1.Refresh();
				axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;
				if (imgPath != null)
				{
					// The message is skipped when the shape's fill on layer 0 is black. The shape
					// is marked corrupt either way.
					if(axMap1.get_ShapeFillColor(0, intLookUpShape) != System.Drawing.Color.Black)
					{
						string em3 = "Size / Orienation Differences Between Shape And Image Detected.";

						MessageBox.Show(em3, "Error");
						
					}

					HighlightCorruptImages(intLookUpShape);
				}
				return false;
			}
		}

		/// <summary>
		/// Loads the image of the given shape index, without a point lookup. Its size tolerance is
		/// wider than the other loaders', 40% to 160% of the shape extent. It sets neither
		/// _blnImageLoaded nor _intImgLayerHandle, and no transparency color. It returns true when
		/// the field or the image is not found, and false only after an exception.
		/// </summary>
		private bool loadSingleTileImage(int intLookUpShape)
		{
			int layer = -1;
			string imgPath = null;

			clsExtentsCheck fs = new clsExtentsCheck();

			try
			{
				AAMapUtilities mapUtilities = new AAMapUtilities();
				int intLookupFieldIndex = mapUtilities.getFieldIndex(_strField, _SHPfile.Filename);
				if (intLookupFieldIndex >= 0)
				{


					Shape shp = new Shape();
					shp = _SHPfile.get_Shape(intLookUpShape);
					string lookupValue = System.IO.Path.GetFileNameWithoutExtension((string)_SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape));




					// Rewrites the shared _strImgType, so every later lookup also sees the dotted
					// form. For example, "tif" becomes ".tif".
					if (!_strImgType.StartsWith("."))
					{
						_strImgType = "." + _strImgType;
					}
					// Check each ImageFolder unit for that ImageName
					for (int i = 0; i < _strImageFolders.Length; i++)
					{
						if (System.IO.File.Exists(_strImageFolders[i] + @"\" + lookupValue + _strImgType))
						{
							imgPath = _strImageFolders[i] + @"\" + lookupValue + _strImgType;
							break;
						}
					}


					if (imgPath != null && System.IO.File.Exists(imgPath))
					{
						
						_IMG = new MapWinGIS.Image();
						// Initiate image settings
						bool openSucess = _IMG.Open(imgPath, MapWinGIS.ImageType.USE_FILE_EXTENSION, true, null);
						if (openSucess)
						{
							// Worked bounds: for a shape 1000 units wide, the image's ground width
							// must be above 400 and below 1600.
							getImageDetails(imgPath);
							// Check fields to see if the image is successfully loaded
							if (_imgHeight <= 0 || _imgWidth <= 0 || _imgdx <= 0 || _imgdy <= 0 || _imgHeight * _imgdy >= 1.6 * (shp.Extents.yMax - shp.Extents.yMin) || _imgWidth * _imgdx >= 1.6 * (shp.Extents.xMax - shp.Extents.xMin) || _imgHeight * _imgdy <= 0.4 * (shp.Extents.yMax - shp.Extents.yMin) || _imgWidth * _imgdx <= 0.4 * (shp.Extents.xMax - shp.Extents.xMin))
							{
								throw new AccessViolationException();
							}




							layer = axMap1.AddLayer(_IMG, true);
							axMap1.set_LayerKey(layer, "IMAGE");
							axMap1.SendMouseUp = true;
							axMap1.SendMouseMove = true;
							axMap1.Refresh();
						}

					}
				}
				axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;
				return true;
			}
			catch (Exception e)
			{
				_imgHeight = 0;
				_imgWidth = 0;

				_imgdx = 0;
				_imgdy = 0;

				_imgXLlCenter = 0;
				_imgYLlCenter = 0;
				if (_IMG != null) _IMG.Close();

				if (layer > -1) axMap1.RemoveLayer(layer);
				axMap1.Refresh();
				axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;
				if (imgPath != null)
				{
					if (axMap1.get_ShapeFillColor(0, intLookUpShape) != System.Drawing.Color.Black)
					{
						string em = "Size / Orienation Differences Between Shape And Image Detected.";
						
						MessageBox.Show(em, "Error");
						


					}

					HighlightCorruptImages(intLookUpShape);
				}
				return false;
			}
		}

		/// <summary>
		/// Recolors the shape through LoadCorruptImagesColors, then records CorruptImage in its
		/// attribute table. Every loader's failure path ends here.
		/// </summary>
		private void HighlightCorruptImages(int intShapeCorruptImage)
		{
			AAMapUtilities mapUtilities = new AAMapUtilities();
			mapUtilities.LoadCorruptImagesColors(intShapeCorruptImage, ref axMap1, ref _intShpLayerHandle);




			AddCorruptImageAttributes(intShapeCorruptImage, _strSavedShpFileCopyPath, _strStatField, _strDetailField);



		}

		/// <summary>
		/// The parameters shadow the form fields of the same names. The status cell gets
		/// CorruptImage, and the detail cell gets _strCorruptField, but only when the status edit
		/// succeeded and the detail field exists. The session is committed even if the status edit
		/// failed.
		/// </summary>
		private void AddCorruptImageAttributes(int intShapeCorruptImage, string _strSavedShpFileCopyPath, string _strStatField, string _strDetailField)
		{
			
			AAMapUtilities mapUtilities = new AAMapUtilities();
			int intLookupFieldIndex = mapUtilities.getFieldIndex(_strStatField, _SHPfile.Filename);
			if (intLookupFieldIndex >= 0)
			{
				_SHPfile.StartEditingTable(null);
				bool dfs = _SHPfile.EditCellValue(intLookupFieldIndex, intShapeCorruptImage, nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.CorruptImage);
				if (dfs)
				{
					int detailFieldIndex = mapUtilities.getFieldIndex(_strDetailField, _SHPfile.Filename);
					if (detailFieldIndex >= 0)
					{
						
						_SHPfile.EditCellValue(detailFieldIndex, intShapeCorruptImage, nsAccuracyAnalyst.staticAccuracyAnalystProperties._strCorruptField);
					}

				}

				_SHPfile.StopEditingTable(true);
			}
			else
			{
				_SHPfile.StopEditingTable(false);
			}
		}

		/// <summary>
		/// Opens a neighbour tile into its own local Image rather than _IMG, so these layers are
		/// not tracked by _intImgLayerHandle or _blnImageLoaded. The size check uses this tile's
		/// own shape at 80%–120%. A missing file or a failed Open only shows the message; only an
		/// exception, such as the failed size check, marks the shape corrupt.
		/// </summary>
		private void Load3x3SingleImage(string strFileName, int intShape)
		{
			Shape rect3x3 = new Shape();
			rect3x3 = _SHPfile.get_Shape(intShape);

			int imageLayer = -1;

			MapWinGIS.Image imgs = new MapWinGIS.Image();

			try
			{
				if (strFileName != null && System.IO.File.Exists(strFileName))
				{
					imgs = new MapWinGIS.Image();
					// Initiate image settings
					bool openSucess = imgs.Open(strFileName, MapWinGIS.ImageType.USE_FILE_EXTENSION, true, null);
					if (openSucess)
					{
						if (imgs.Height <= 0 || imgs.Width <= 0 || imgs.dX <= 0 || imgs.dY <= 0 || imgs.Height * imgs.dY >= 1.2 * (rect3x3.Extents.yMax - rect3x3.Extents.yMin) || imgs.Width * imgs.dX >= 1.2 * (rect3x3.Extents.xMax - rect3x3.Extents.xMin) || imgs.Height * imgs.dY <= 0.8 * (rect3x3.Extents.yMax - rect3x3.Extents.yMin) || imgs.Width * imgs.dX <= 0.8 * (rect3x3.Extents.xMax - rect3x3.Extents.xMin))
						{
							throw new AccessViolationException();
						}
						imgs.TransparencyColor = Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black));
						imgs.Key = "IMAGE";
						imageLayer = axMap1.AddLayer(imgs, true);
						axMap1.set_LayerKey(imageLayer, "IMAGE");

						axMap1.Refresh();
					}
					else
					{
						string em2 = "Size / Orienation Differences Between Shape And Image Detected.";

						MessageBox.Show(em2, "Error");
					}
				}
				else
				{
					string em2 = "Size / Orienation Differences Between Shape And Image Detected.";

					MessageBox.Show(em2, "Error");
				}
			}
			catch (Exception es)
			{
				// imageLayer is still -1 when the exception is raised before AddLayer.
				imgs.Close();
				axMap1.RemoveLayer(imageLayer);
				axMap1.Refresh();
				axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;
				AAMapUtilities mapUtilities = new AAMapUtilities();


				int intLookupFieldIndex = mapUtilities.getFieldIndex(nsAccuracyAnalyst.staticAccuracyAnalystProperties._strStatField, _SHPfile.Filename);
				string em3 = "Size / Orienation Differences Between Shape And Image Detected.";

				MessageBox.Show(em3, "Error");
				HighlightCorruptImages(intShape);

			}
		}


		/// <summary>
		/// A zero-size extent at the point, selected with INCLUSION, finds the shapes containing
		/// the point, and the first one is used. If none is found, clsExtentsCheck is tried
		/// instead. The return value is the blnSuccess set in LoadImageContainingPointPart2, which
		/// is set only when a previously loaded image was closed, so it stays false when no image
		/// was loaded before.
		/// </summary>
		private bool loadImageContainingPoint(double projX, double projY)
		{
			// Intersection with shapefile
			bool blnSucess = false;

			bool blnSel = false;
			string strlookupField = _strField;
			int intLookupFieldIndex = -1;

			Extents ex = new Extents();
			ex.SetBounds(projX, projY, 0, projX, projY, 0);

			object affectedShapes = new object();
			blnSel = _SHPfile.SelectShapes(ex, 0, SelectMode.INCLUSION, ref affectedShapes);

			int intLookUpShape = -1;
			if (blnSel)
			{
				int[] results = affectedShapes as int[];

				intLookUpShape = Convert.ToInt32(results[0]);

				LoadImageContainingPointPart2(ref blnSucess, strlookupField, ref intLookupFieldIndex, intLookUpShape);


			}
			if (!blnSel)
			{
				clsExtentsCheck fs = new clsExtentsCheck();
				bool blnPointCheck = fs.ReCheckExtentsOfShape(_SHPfile, projX, projY, out intLookUpShape);
				if (blnPointCheck)
				{
					LoadImageContainingPointPart2(ref blnSucess, strlookupField, ref intLookupFieldIndex, intLookUpShape);
				}
			}
			axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;
			return blnSucess;
		}
		/// <summary>
		/// Records the raw lookup value in _strTempShapeID, removes and closes the currently loaded
		/// main image, then calls loadImage. If no folder has the file, currImgName stays "" and
		/// loadImage reports the error. If Close fails, _blnImageLoaded stays true, and loadImage
		/// then only shows "Image already loaded".
		/// </summary>
		private void LoadImageContainingPointPart2(ref bool blnSuccess, string strLookupField, ref int intLookupFieldIndex, int intLookUpShape)
		{
			AAMapUtilities mapUtilities = new AAMapUtilities();
			intLookupFieldIndex = mapUtilities.getFieldIndex(strLookupField, _SHPfile.Filename);
			if (intLookupFieldIndex >= 0)
			{
				string lookupValue = System.IO.Path.GetFileNameWithoutExtension((string)_SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape));

				//创业这个public string，作为shape ID
				_strTempShapeID = _SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape).ToString();



				string currImgName = "";
				// Check each ImageFolder unit for that ImageName
				for (int i = 0; i < _strImageFolders.Length; i++)
				{
					if (System.IO.File.Exists(_strImageFolders[i] + @"\" + lookupValue + _strImgType))
					{
						currImgName = _strImageFolders[i] + @"\" + lookupValue + _strImgType;
						break;
					}
				}
				string currLayerImgName = "";
				if (_IMG != null)
				{
					currLayerImgName = _IMG.Filename;
				}



				if (_blnImageLoaded)
				{
					axMap1.RemoveLayer(_intImgLayerHandle);
					blnSuccess = _IMG.Close();
					if (blnSuccess)
					{
						axMap1.Refresh();
						axMap1.Redraw();
						_blnImageLoaded = false;
					}
				}
				loadImage(currImgName, intLookUpShape);
			}
		}


	}
}
