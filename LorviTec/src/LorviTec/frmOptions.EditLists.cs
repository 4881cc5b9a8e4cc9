/*
 * Saves the options form's settings and its four exclusion-comment lists to an XML file, loads
 * another configuration into the form, and maintains those lists. The lists (AAV2, reviewer image,
 * reviewer point, survey planner) live in DataTables bound to grids. New entries come from a modal
 * manual-entry dialog that calls back with a table of rows; these are copied into the bound table.
 * Deletes remove the grid's current row from its table and rebind the grid. A save reads the
 * static option classes and the four tables, writes the document, then gives the chosen path to
 * several forms' config fields. Colour text boxes open a chooser seeded from the static shape
 * options.
 */
namespace LorviTec
{
	using LorviTec.Forms;
	using System;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using System.Xml.Linq;

	public partial class frmOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Gets a target path from clsFileHandler's save dialog into the strXmlFileName field,
		/// writes the whole configuration there, then points the other forms at that file. Because
		/// the document is built from the static option classes and the four tables, whatever they
		/// hold at call time is what gets written.
		/// </summary>
		private void saveOptions()
		{
			clsFileHandler objClsFileHandler = new clsFileHandler();
			strXmlFileName = objClsFileHandler.saveOptionsConfigurationFileDialog();

			// An empty name from the dialog writes nothing and leaves every form's config path
			// unchanged.
			if (strXmlFileName != "")
			{
				XDocument doc = null;

				// The root has three children: Options (General paths and settings, then Shapes
				// per module), Comments (one Exclusion element per table row), and
				// FixedScaleReview. The same element names, such as optIDPointColor or
				// optLabelSize, repeat under different module nodes, so anything reading the file
				// must go by the full path rather than the element name alone. Label visibility
				// and size are stringified with ToString; the other values are passed as objects
				// and converted by XElement itself.
				doc = new XDocument(
					 new XElement("AccuracyAnalystProjectFile",
								 new XElement("Options",
											 new XElement("General",
															 new XElement("optAAHomePath", staticGeneralProjectOptions.strAAHomePath),
												 new XElement("optOptionCFGPath", staticGeneralProjectOptions.strOptionsCFGPath),
												 new XElement("optAAProjectPath", staticGeneralProjectOptions.strAAProjectPath),
												 new XElement("optShapesPath", staticGeneralProjectOptions.strShapesPath),
												 new XElement("optImagesPath", staticGeneralProjectOptions.strImagesPath),
												 new XElement("optReportsPath", staticGeneralProjectOptions.strReportsPath),
												 new XElement("optChunkImagePath", staticGeneralProjectOptions.strChunkImagePath),
												 new XElement("optGraphicExportPath", staticGeneralProjectOptions.strGraphicExportPath),
												 new XElement("optAncillaryShapePath", staticGeneralProjectOptions.strAncillaryShapePath),
												 new XElement("optSDMethod", staticGeneralProjectOptions.intSDMethod) ,
												 new XElement("optCorruptImageShapeColor", clsStaticOptionsForShapes.CorruptImageShapeColor) ,
												 new XElement("optAbsentImageShapeColor", clsStaticOptionsForShapes.AbsentImageShapeColor) ) ,
											 new XElement("Shapes",
												 new XElement("AAV2",
													 new XElement("Point",
														 new XElement("optSLPointColor", clsStaticOptionsForShapes.aav2SLPointColor),
														 new XElement("optSLPointSize", clsStaticOptionsForShapes.aav2SLPointSize),
														 new XElement("optIDPointColor", clsStaticOptionsForShapes.aav2IDPointColor),
														 new XElement("optIDPointSize", clsStaticOptionsForShapes.aav2IDPointSize),
														 new XElement("optLabelColor", clsStaticOptionsForShapes.aav2LabelColor),
														 new XElement("optLabelVisible", clsStaticOptionsForShapes.aav2LabelVisible.ToString()),
														 new XElement("optLabelSize", clsStaticOptionsForShapes.aav2LabelSize.ToString())
													 )
												 ),
												 new XElement("Reviewer",
													 new XElement("Point",
														 new XElement("optPointShapeColor", clsStaticOptionsForShapes.revPointShapeColor),
														 new XElement("optPointShapeSize", clsStaticOptionsForShapes.revPointShapeSize),
														 new XElement("optIDPointColor", clsStaticOptionsForShapes.revIDPointColor),
														 new XElement("optIDPointSize", clsStaticOptionsForShapes.revIDPointSize),
														 new XElement("optLabelColor", clsStaticOptionsForShapes.revLabelColor),
														 new XElement("optLabelVisible", clsStaticOptionsForShapes.revLabelVisible.ToString()),
														 new XElement("optLabelSize", clsStaticOptionsForShapes.revLabelSize.ToString())
													 ),
													 new XElement("PolyLine",
														 new XElement("optPLLineColor", clsStaticOptionsForShapes.revPLLineColor),
														 new XElement("optPLLineWidth", clsStaticOptionsForShapes.revPLLineWidth)
													 ),
													 new XElement("Polygon",
														 new XElement("optPGLineColor", clsStaticOptionsForShapes.revPGLineColor),
														 new XElement("optPGLineWidth", clsStaticOptionsForShapes.revPGLineWidth),
														 new XElement("optPGFillColor", clsStaticOptionsForShapes.revPGFillColor),
														 new XElement("optPGFillOpacity", clsStaticOptionsForShapes.revPGFillOpacity)
													 )
												 ),
												 new XElement("SurveyPlanner",
													 new XElement("Point",
														 new XElement("optPointShapeColor", clsStaticOptionsForShapes.spPointShapeColor),
														 new XElement("optPointShapeSize", clsStaticOptionsForShapes.spPointShapeSize),
														 new XElement("optIDPointColor", clsStaticOptionsForShapes.spIDPointColor),
														 new XElement("optIDPointSize", clsStaticOptionsForShapes.spIDPointSize),
														 new XElement("optLabelColor", clsStaticOptionsForShapes.spLabelColor),
														 new XElement("optLabelVisible", clsStaticOptionsForShapes.spLabelVisible.ToString()),
														 new XElement("optLabelSize", clsStaticOptionsForShapes.spLabelSize.ToString())
													 ),
													 new XElement("PolyLine",
														 new XElement("optPLLineColor", clsStaticOptionsForShapes.spPLLineColor),
														 new XElement("optPLLineWidth", clsStaticOptionsForShapes.spPLLineWidth)
													 ),
													 new XElement("Polygon",
														 new XElement("optPGLineColor", clsStaticOptionsForShapes.spPGLineColor),
														 new XElement("optPGLineWidth", clsStaticOptionsForShapes.spPGLineWidth),
														 new XElement("optPGFillColor", clsStaticOptionsForShapes.spPGFillColor),
														 new XElement("optPGFillOpacity", clsStaticOptionsForShapes.spPGFillOpacity)
													 )
												 )
											 )
										 ),
								 new XElement("Comments",
										 new XElement("AAV2",from rows in _DataTableAAV2.AsEnumerable()
																  select new XElement("Exclusion",
																								  new XAttribute("Reason", rows["Comment"]),
																								  new XAttribute("Abbreviation", rows["Abbreviation"])

																								 )),
										 new XElement("Reviewer",
												new XElement("ImageExclusion",from rows in _DataTableReviewImage.AsEnumerable()
																			  select new XElement("Exclusion",
																								  new XAttribute("Reason", rows["Comment"]),
																								  new XAttribute("Abbreviation", rows["Abbreviation"])

																								 )),
													new XElement("PointExclusion",from rows in _DataTableReviewPoint.AsEnumerable()
																			  select new XElement("Exclusion",
																								  new XAttribute("Reason", rows["Comment"]),
																								  new XAttribute("Abbreviation", rows["Abbreviation"])

																								 ))),
										 new XElement("SurveyPlanner",from rows in _DataTableSurvey.AsEnumerable()
																  select new XElement("Exclusion",
																								  new XAttribute("Reason", rows["Comment"]),
																								  new XAttribute("Abbreviation", rows["Abbreviation"])

																								 ))
										 ),
										 new XElement("FixedScaleReview",
											new XElement("SliderIncrement", clsOptionsFixedScaleReview.dblSliderIncrements),
											new XElement("SliderSteps", clsOptionsFixedScaleReview.dblSliderSteps)

										 )
									 )
						 );

				// XDocument.Save replaces any existing file at this path.
				doc.Save(strXmlFileName);

				// The path is pushed into this form's own field and into the static
				// _strOptionsConfig of six other forms, assigned through their type names. Forms
				// that read their settings from that field then use the file just saved.
				frmIndexShape._strOptionsConfig = strXmlFileName;
				frmMain._strOptionsConfig = strXmlFileName;
				this._strOptionsConfig = strXmlFileName;
				LorviTec.Forms.frmPlanSurveyLocations._strOptionsConfig = strXmlFileName;
				LorviTec.Forms.frmSinglePlanSurveyLocations._strOptionsConfig = strXmlFileName;
				LorviTec.Forms.frmSingleReviewer._strOptionsConfig = strXmlFileName;
				LorviTec.Forms.frmReviewer._strOptionsConfig = strXmlFileName;
			}
			else
			{
				if (this.strXmlFileName == "")
				{

				}
				else
				{
					MessageBox.Show("You have tried to save a empty project. \n                        Please load a project or create a project, then select save project");
				}
			}
		}

		/// <summary>
		/// Asks whether to save before loading another configuration; Cancel aborts before any
		/// dialog or change.
		/// </summary>
		private void btnLoad_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.MessageBoxButtons messageBoxButtons = MessageBoxButtons.YesNoCancel;
			System.Windows.Forms.DialogResult result;

			result = MessageBox.Show("Do you want to save the current Options Configuration?", "", messageBoxButtons);

			if (result == System.Windows.Forms.DialogResult.Cancel)
			{
				return;
			}

			// Yes runs populateOptionsClass and assignBlnValues before saveOptions, and
			// saveIntoStaticClass after it. Declining the save dialog inside saveOptions still
			// lets the load continue.
			if (result == System.Windows.Forms.DialogResult.Yes)
			{
				populateOptionsClass();
				assignBlnValues();
				saveOptions();
				saveIntoStaticClass();
			}

			clsFileHandler objClsFileHandler = new clsFileHandler();
			string strXMLPath = objClsFileHandler.openOptionsConfigurationFileDialog();

			// Only a null path counts as a cancelled open. Any other result becomes this form's
			// config, and frmOptions_Load is re-run with null arguments to refill the form from
			// it. Unlike saveOptions, this does not update the other forms' static config paths.
			if (strXMLPath != null)
			{
				this._strOptionsConfig = strXMLPath;
				frmOptions_Load(null, null);
			}
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The current survey table is handed to the entry dialog. The callback must be set before
		/// ShowDialog, because the modal dialog can deliver rows only through it while it is open.
		/// </summary>
		private void btnAddSurvey_Click(Object sender, EventArgs e)
		{
			LorviTec.Forms.frmOptionsConfigurationManualEntry frmOptionsConfigurationManualEntry = new LorviTec.Forms.frmOptionsConfigurationManualEntry(_DataTableSurvey);
			Refresh();
			frmOptionsConfigurationManualEntry.AddItemCallback = AddManualSurvey;
			frmOptionsConfigurationManualEntry.ShowDialog();
		}

		/// <summary>
		/// Appends the dialog's rows to the bound survey table, copying only the Comment and
		/// Abbreviation columns; any other columns in the incoming table are ignored. The grid is
		/// unbound while rows are added and rebound afterwards. For example, 2 incoming rows on a
		/// 5-row table leave 7 rows. An empty incoming table just rebinds and refreshes.
		/// </summary>
		private void AddManualSurvey(System.Data.DataTable dataTableManualSurvey)
		{
			dataGridViewSurveyPlanner.DataSource = null;

			foreach (System.Data.DataRow rowOpt in dataTableManualSurvey.Rows)
			{
				System.Data.DataRow drTempSurv = _DataTableSurvey.NewRow();
				drTempSurv["Comment"] = rowOpt["Comment"];
				drTempSurv["Abbreviation"] = rowOpt["Abbreviation"];
				_DataTableSurvey.Rows.Add(drTempSurv);
			}

			dataGridViewSurveyPlanner.DataSource = _DataTableSurvey;
			updateDataGridView();
		}

		/// <summary>
		/// Same append-and-rebind as AddManualSurvey, for the reviewer image exclusion table and
		/// grid.
		/// </summary>
		private void AddManualReviewImage(System.Data.DataTable dataTableManualReviewImage)
		{
			dataGridViewReviewImage.DataSource = null;

			foreach (System.Data.DataRow rowOpt in dataTableManualReviewImage.Rows)
			{
				System.Data.DataRow drTempSurv = _DataTableReviewImage.NewRow();
				drTempSurv["Comment"] = rowOpt["Comment"];
				drTempSurv["Abbreviation"] = rowOpt["Abbreviation"];
				_DataTableReviewImage.Rows.Add(drTempSurv);
			}

			dataGridViewReviewImage.DataSource = _DataTableReviewImage;
			updateDataGridView();
		}

		/// <summary>
		/// Same append-and-rebind as AddManualSurvey, for the reviewer point exclusion table and
		/// grid.
		/// </summary>
		private void AddManualReviewPoint(System.Data.DataTable dataTableManualReviewPoint)
		{
			dataGridViewReviewPoint.DataSource = null;

			foreach (System.Data.DataRow rowOpt in dataTableManualReviewPoint.Rows)
			{
				System.Data.DataRow drTempSurv = _DataTableReviewPoint.NewRow();
				drTempSurv["Comment"] = rowOpt["Comment"];
				drTempSurv["Abbreviation"] = rowOpt["Abbreviation"];
				_DataTableReviewPoint.Rows.Add(drTempSurv);
			}

			dataGridViewReviewPoint.DataSource = _DataTableReviewPoint;
			updateDataGridView();
		}

		/// <summary>
		/// Same append-and-rebind as AddManualSurvey, for the AAV2 exclusion table and grid.
		/// </summary>
		private void AddManualAAV2(System.Data.DataTable dataTableManualAAV2)
		{
			dataGridViewAAV2.DataSource = null;

			foreach (System.Data.DataRow rowOpt in dataTableManualAAV2.Rows)
			{
				System.Data.DataRow drTempSurv = _DataTableAAV2.NewRow();
				drTempSurv["Comment"] = rowOpt["Comment"];
				drTempSurv["Abbreviation"] = rowOpt["Abbreviation"];
				_DataTableAAV2.Rows.Add(drTempSurv);
			}

			dataGridViewAAV2.DataSource = _DataTableAAV2;
			updateDataGridView();
		}

		/// <summary>
		/// Toggles the survey grid between read-only and editable, but only when every row passes
		/// validation. The check runs on both entering and leaving edit mode, so an invalid edit
		/// keeps the grid editable until it is corrected.
		/// </summary>
		private void btnEditSurvey_Click(object sender, EventArgs e)
		{
			System.Boolean bolCommentLength = true;
			System.Boolean bolAbbrevRepeat = true;

			for (int i = 0; i < dataGridViewSurveyPlanner.Rows.Count; i++)
			{
				// Convert.ToString turns a null cell into an empty string, so a blank cell fails
				// the length checks instead of throwing.
				string comment = Convert.ToString(dataGridViewSurveyPlanner.Rows[i].Cells[0].Value);
				string Abbrevation = Convert.ToString(dataGridViewSurveyPlanner.Rows[i].Cells[1].Value);

				string strErrMsg;

				// A comment must be 1 to 35 characters: 35 passes, 36 fails. Each failed check
				// shows its own message box, so a single row can raise two messages.
				if (comment.Length < 1)
				{
					strErrMsg = "Comment: '" + comment + "' should be at least 1 character";
					MessageBox.Show(strErrMsg);
					bolCommentLength = false;
				}

				if (comment.Length > 35)
				{
					strErrMsg = "Comment: '" + comment + "' should be less than 35 characters";
					MessageBox.Show(strErrMsg);
					bolCommentLength = false;
				}

				// The abbreviation must be exactly two characters. "A" and "ABC" both fail, and so
				// does an empty cell.
				if (Abbrevation.Length != 2)
				{
					strErrMsg = "Abbreviation: '" + Abbrevation + "' should be equal two characters";
					MessageBox.Show(strErrMsg);
					bolCommentLength = false;
				}
			}

			// Compares every abbreviation with every other row's, skipping a row against itself.
			// The inner break stops at the first match for that row, but the outer loop keeps
			// going. For example, "AB", "CD", "AB" matches at rows 0 and 2, clears
			// bolAbbrevRepeat, and leads to one message below. Comparison is case-sensitive, so
			// "ab" and "AB" count as different.
			for (int ii = 0; ii < dataGridViewSurveyPlanner.Rows.Count; ii++)
			{
				string itemabbrevation = dataGridViewSurveyPlanner.Rows[ii].Cells[1].Value.ToString();

				for (int iii = 0; iii < dataGridViewSurveyPlanner.Rows.Count; iii++)
				{
					if (ii != iii)
					{
						string testabbrevation = dataGridViewSurveyPlanner.Rows[iii].Cells[1].Value.ToString();

						if (itemabbrevation == testabbrevation)
						{
							bolAbbrevRepeat = false;
							break;
						}
					}
				}
			}

			if (!bolAbbrevRepeat)
			{
				MessageBox.Show("Comment Abbreviations can not be repeated. Please make each Abbrevation unique.");
			}

			// Entering edit mode disables Add and Delete, so rows cannot be added or removed while
			// cells are being edited. Leaving restores read-only full-row selection and the system
			// highlight colours.
			if (bolCommentLength && bolAbbrevRepeat)
			{
				if (dataGridSurveyPlannerEditMode == false)
				{
					dataGridSurveyPlannerEditMode = true;
					dataGridViewSurveyPlanner.ReadOnly = false;
					dataGridViewSurveyPlanner.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
					btnAddSurvey.Enabled = false;
					btnDeleteSurvey.Enabled = false;
					dataGridViewSurveyPlanner.DefaultCellStyle.SelectionBackColor = Color.LightBlue;
					dataGridViewSurveyPlanner.DefaultCellStyle.SelectionForeColor = Color.Black;
				}
				else if (dataGridSurveyPlannerEditMode == true)
				{
					dataGridSurveyPlannerEditMode = false;
					dataGridViewSurveyPlanner.ReadOnly = true;
					dataGridViewSurveyPlanner.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
					btnAddSurvey.Enabled = true;
					btnDeleteSurvey.Enabled = true;
					dataGridViewSurveyPlanner.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
					dataGridViewSurveyPlanner.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
				}
			}
		}

		private void btnDeleteSurvey_Click(Object sender, EventArgs e)
		{
			subDeleteDataTable(ref this._DataTableSurvey, ref this.dataGridViewSurveyPlanner);
		}

		/// <summary>
		/// Deletes the DataRow behind the grid's current cell from the given table and rebinds the
		/// grid to that table. Neither ref parameter is reassigned here, so callers see the same
		/// objects afterwards.
		/// </summary>
		private void subDeleteDataTable(ref System.Data.DataTable dblDataTable, ref DataGridView dataGridView1)
		{
			// CurrentCellAddress.Y is -1 when the grid has no current cell. In that case nothing
			// is deleted and the grid is left as it is.
			int selectedrow = dataGridView1.CurrentCellAddress.Y;

			if (selectedrow > -1)
			{
				// Going through DataBoundItem finds the DataRow that backs the displayed row, even
				// if the grid's order differs from the table's.
				System.Data.DataRowView selectedView = dataGridView1.Rows[selectedrow].DataBoundItem as System.Data.DataRowView;
				dataGridView1.DataSource = null;
				if (selectedView != null)
				{
					// DataRow.Delete removes a row added since the last AcceptChanges outright.
					// Otherwise it only marks the row Deleted until changes are accepted.
					selectedView.Row.Delete();
				}
				dataGridView1.DataSource = dblDataTable;
				updateDataGridView();
				dataGridView1.Refresh();
			}
		}

		/// <summary>
		/// Same dialog and callback wiring as btnAddSurvey_Click, using the AAV2 table and
		/// AddManualAAV2.
		/// </summary>
		private void btnAddAAV2_Click(Object sender, EventArgs e)
		{
			LorviTec.Forms.frmOptionsConfigurationManualEntry frmOptionsConfigurationManualEntry = new LorviTec.Forms.frmOptionsConfigurationManualEntry(_DataTableAAV2);
			Refresh();
			frmOptionsConfigurationManualEntry.AddItemCallback = AddManualAAV2;
			frmOptionsConfigurationManualEntry.ShowDialog();
		}

		/// <summary>
		/// Same wiring for the reviewer image table, with rows returned through
		/// AddManualReviewImage.
		/// </summary>
		private void btnAddReviewImage_Click(Object sender, EventArgs e)
		{
			LorviTec.Forms.frmOptionsConfigurationManualEntry frmOptionsConfigurationManualEntry = new LorviTec.Forms.frmOptionsConfigurationManualEntry(_DataTableReviewImage);
			Refresh();
			frmOptionsConfigurationManualEntry.AddItemCallback = AddManualReviewImage;
			frmOptionsConfigurationManualEntry.ShowDialog();
		}

		/// <summary>
		/// Same wiring for the reviewer point table, with rows returned through
		/// AddManualReviewPoint.
		/// </summary>
		private void btnAddReviewPoint_Click(Object sender, EventArgs e)
		{
			LorviTec.Forms.frmOptionsConfigurationManualEntry frmOptionsConfigurationManualEntry = new LorviTec.Forms.frmOptionsConfigurationManualEntry(_DataTableReviewPoint);
			Refresh();
			frmOptionsConfigurationManualEntry.AddItemCallback = AddManualReviewPoint;
			frmOptionsConfigurationManualEntry.ShowDialog();
		}

		/// <summary>
		/// Each delete button passes its own table and grid pair to subDeleteDataTable; a
		/// mismatched pair would delete from one table and bind that table to another grid.
		/// </summary>
		private void btnDeleteAAV2_Click(object sender, EventArgs e)
		{
			subDeleteDataTable(ref this._DataTableAAV2, ref this.dataGridViewAAV2);
		}

		private void btnDeleteReviewImage_Click(object sender, EventArgs e)
		{
			subDeleteDataTable(ref this._DataTableReviewImage, ref this.dataGridViewReviewImage);
		}

		private void btnDeleteReviewPoint_Click(object sender, EventArgs e)
		{
			subDeleteDataTable(ref this._DataTableReviewPoint, ref this.dataGridViewReviewPoint);
		}

		/// <summary>
		/// Each colour box puts the chooser's result into its text box, starting from the value
		/// currently in clsStaticOptionsForShapes. Only the text box changes here, not the static
		/// field. The SP handlers read spIDPointColor, spPLLineColor, spPGLineColor and
		/// spPGFillColor.
		/// </summary>
		private void txtSPIDPointColor_MouseClick(object sender, MouseEventArgs e)
		{
			txtSPIDPointColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.spIDPointColor);
		}

		private void txtSPPLLineColor_MouseClick(object sender, MouseEventArgs e)
		{
			txtSPPLLineColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.spPLLineColor);
		}

		private void txtSPPGLineColor_MouseClick(object sender, MouseEventArgs e)
		{
			txtSPPGLineColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.spPGLineColor);
		}

		private void txtSPPGFillColor_MouseClick(object sender, MouseEventArgs e)
		{
			txtSPPGFillColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.spPGFillColor);
		}

		/// <summary>
		/// The AAV2 boxes seed the chooser with the static SL point and ID point colours.
		/// </summary>
		private void txtAAV2SLPointColor_MouseClick(object sender, MouseEventArgs e)
		{
			txtAAV2SLPointColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.aav2SLPointColor);
		}

		private void txtAAV2IDPointColor_MouseClick(object sender, MouseEventArgs e)
		{
			txtAAV2IDPointColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.aav2IDPointColor);
		}

		/// <summary>
		/// The reviewer boxes seed the chooser with the static polyline line, polygon line, polygon
		/// fill and ID point colours, each writing back only to its own text box.
		/// </summary>
		private void txtREVPLLineColor_MouseClick(object sender, MouseEventArgs e)
		{
			txtREVPLLineColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.revPLLineColor);
		}

		private void txtREVPGLineColor_MouseClick(object sender, MouseEventArgs e)
		{
			txtREVPGLineColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.revPGLineColor);
		}

		private void txtREVPGFillColor_MouseClick(object sender, MouseEventArgs e)
		{
			txtREVPGFillColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.revPGFillColor);
		}

		private void txtREVIDPointColor_MouseClick(object sender, MouseEventArgs e)
		{
			txtREVIDPointColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.revIDPointColor);
		}
	}
}
