/*
 * Translates grid cell styles into ASP.NET web control settings. Editor controls (numeric, masked,
 * currency, calendar, radio list, drop-down, check box) are filled from a GridStyleInfo. Table
 * cells get their text, colors, alignment, font, borders, margins and padding through
 * InitCellFromStyle, which calls the smaller helpers in a fixed order. Choice lists come from
 * GetStyleDataSource, which falls back from the style's own list to a related table, or to a
 * converter's standard values kept in a process-wide cache. Background images and gradient fills
 * become ImageHolder objects, cached statically by image or brush key. The cell's CSS refers to
 * each one by a handler URL or, when the page has no Application state, by a BMP file written to
 * disk.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Web.UI.WebControls.Tools;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Drawing;
using System.IO;
using System.ComponentModel;
using System.Drawing.Imaging;
using Table = Syncfusion.Grouping.Table;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// This class contains a set of methods to render GridGroupingControl controls.
    /// </summary>
	public class GridRenderUtils
	{
		/// <summary>
		/// Cache of standard-value lists built from type converters, keyed by converter type name
		/// plus property type name. It is static, so it is shared by every grid in the process and
		/// is never emptied; it is synchronized for the requests that render grids at once.
		/// </summary>
		static Hashtable collectionToIListTable = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// This method is for internal use and should not be called from your code.
        /// </summary>
        /// <param name="ntb"></param>
        /// <param name="style"></param>
		internal static void InitNumericUpDownFromStyle(NumericTextBox ntb, GridStyleInfo style) 
		{
			// Range and step are copied straight from the style's NumericUpDown settings; only the
			// value needs type conversion below.
			ntb.MinValue = (double) style.NumericUpDown.Minimum;
			ntb.MaxValue = (double) style.NumericUpDown.Maximum;
			ntb.IncrementStep = (float) style.NumericUpDown.Step;
			// Conversion tries two routes in order: a double converter reading from the cell
			// value's runtime type (a string "12.5" gives 12.5), then the converter of the
			// declared CellValueType converting to double. If neither can convert, Value keeps
			// whatever it held before.
			TypeConverter tc = TypeDescriptor.GetConverter(typeof(double));
			if (tc.CanConvertFrom(style.CellValue.GetType()))
			{
				ntb.Value = (double) tc.ConvertFrom(style.CellValue);
			}
			else
			{
				tc = TypeDescriptor.GetConverter(style.CellValueType);
				if (tc.CanConvertTo(typeof(double)))
				{
					ntb.Value = (double) tc.ConvertTo(style.CellValue, typeof(double));
				}
			}
        }

        /// <summary>
        /// This method is for internal use and should not be called from your code.
        /// </summary>
        /// <param name="metb"></param>
        /// <param name="style"></param>
		internal static void InitMaskEditFromStyle(MaskedEditTextBox metb, GridStyleInfo style)
		{
			// The control receives the formatted text rather than the raw cell value, so the
			// style's formatting is already applied when the mask sees it.
			metb.Mask = style.MaskEdit.Mask;
			metb.Value = style.FormattedText;
        }

        /// <summary>
        /// This method is for internal use and should not be called from your code.
        /// </summary>
        /// <param name="ctb"></param>
        /// <param name="style"></param>
		internal static void InitCurrencyTextBoxFromStyle(CurrencyTextBox ctb, GridStyleInfo style)
		{
			// Uses the same two converters in the same order as InitNumericUpDownFromStyle; when
			// neither applies, the currency box keeps its previous Value.
			TypeConverter tc = TypeDescriptor.GetConverter(typeof(double));
			if (tc.CanConvertFrom(style.CellValue.GetType()))
			{
				ctb.Value = (double) tc.ConvertFrom(style.CellValue);
			}
			else
			{
				tc = TypeDescriptor.GetConverter(style.CellValueType);
				if (tc.CanConvertTo(typeof(double)))
				{
					ctb.Value = (double) tc.ConvertTo(style.CellValue, typeof(double));
				}
			}
        }

        /// <summary>
        /// This method is for internal use and should not be called from your code.
        /// </summary>
        /// <param name="ddCal"></param>
        /// <param name="style"></param>
		internal static void InitDDCalControlFromStyle(DropDownCalendarControl ddCal, GridStyleInfo style)
		{
			// The date is parsed from the cell's display text using the current culture's rules.
			// Text that DateTime.Parse cannot read raises FormatException from this call.
			ddCal.Value = DateTime.Parse(style.Text);
			ddCal.CustomFormat = style.Format;
        }

        /// <summary>
        /// This method is for internal use and should not be called from your code.
        /// </summary>
        /// <param name="rbList"></param>
        /// <param name="style"></param>
        /// <param name="exclusive"></param>
		internal static void InitRadioButtonListFromStyle(DerivedRadioButtonList rbList, GridStyleInfo style, out bool exclusive)
		{
			// The style's ExclusiveChoiceList flag is handed back to the caller unchanged.
			exclusive = style.ExclusiveChoiceList;
			object dataSource = GetStyleDataSource(style);
			if (dataSource != null)
			{
				// The list is rebound only when the source or display member changed, so an
				// already bound list keeps its items across calls. DataSource is set to null first
				// and reassigned last, after both field names are in place.
				if (dataSource != rbList.DataSource || rbList.DataTextField != style.DisplayMember)
				{
					rbList.DataSource = null;
					rbList.DataTextField = style.DisplayMember;
					rbList.DataValueField = style.ValueMember;

					rbList.DataSource = dataSource;
				}
			}
			// Selection is applied even when no data source was found, using the cell's text as
			// the value to select.
			rbList.MySelectedValue = style.Text;
        }

        /// <summary>
        /// This method is for internal use and should not be called from your code.
        /// </summary>
        /// <param name="checkBox"></param>
        /// <param name="style"></param>
		internal static void InitCheckBoxFromStyle(CheckBox checkBox, GridStyleInfo style)
		{
			CultureInfo ci = style.GetCulture(true);

			// The checked value falls back to "1" when the read-only check-box options give none,
			// or give an empty string.
			string checkedValue = "";
			GridCheckBoxCellInfo ro = style.ReadOnlyCheckBoxOptions;
			if (ro != null && ro.CheckedValue != null) 
			{
				checkedValue = ro.CheckedValue;
			}
			if (GridUtil.IsEmpty(checkedValue))
				checkedValue = "1";

			// The box is only ever set fully checked or unchecked.
			string text = style.Text;
			// Both strings are lower-cased with the style's culture, so "TRUE" matches a checked
			// value of "true".
			if (text.ToLower(ci) == checkedValue.ToLower(ci)) 
			{
				checkBox.Checked = true;
			} 
			else 
			{
				checkBox.Checked = false;
			}

        }

        /// <summary>
        /// Method for internal use and should not be called from your code.
        /// </summary>
        /// <param name="fieldValue"></param>
        /// <param name="fd"></param>
        /// <returns></returns>
		internal static object GetTransformedFieldValue(object fieldValue, FieldDescriptor fd)
		{
			Type type = fd.GetPropertyType();
			// Only bool fields are changed. Null becomes false and the string "on" becomes true;
			// every other value, including "off" or a real bool, is returned as given.
			if (type == typeof(bool))
			{
				if (fieldValue == null)
					return false;

				if (fieldValue.ToString() == "on")
					return true;

				return fieldValue;
			}
			else
			{
				return fieldValue;
			}
        }

        /// <summary>
        /// This method is for internal use and should not be called from your code.
        /// </summary>
        /// <param name="listBox"></param>
        /// <param name="style"></param>
        /// <param name="exclusive"></param>
		internal static void FillWithChoices(DerivedDropDownList listBox, GridStyleInfo style, out bool exclusive)
		{
			exclusive = style.ExclusiveChoiceList;
			object dataSource = GetStyleDataSource(style);
			if (dataSource != null)
			{
				// Unlike the radio list, a change in ValueMember alone also triggers a rebind
				// here.
				if (dataSource != listBox.DataSource || listBox.DataTextField != style.DisplayMember || listBox.DataValueField != style.ValueMember)
				{
					listBox.DataSource = null;
					listBox.DataTextField = style.DisplayMember;
					listBox.DataValueField = style.ValueMember;
					listBox.DataSource = dataSource;
				}
			}

			listBox.MySelectedValue = style.Text;           
        }

		/// <summary>
		/// Picks a cell's choices in this order: a non-empty ChoiceList, then the style's
		/// DataSource, then a list derived from the column's field descriptor. A related
		/// complex-property field gets the related table's top-level records. A
		/// foreign-key-keywords relation gets this record's own related child table. Other keyed
		/// relations get the related table's records, narrowed by parent key values when there is
		/// more than one key. An unrelated field gets its converter's standard values. Anything
		/// else returns null.
		/// </summary>
		static object GetStyleDataSource(GridStyleInfo style)
		{
			if (style.ChoiceList != null && style.ChoiceList.Count > 0)
			{
				return style.ChoiceList;
			}
            else if (style.DataSource != null)
			{
				return style.DataSource;
			}
			else
			{
				// The fallback reads the cell's identity to reach its record, that record's table
				// and the column's field descriptor.
				GridTableCellStyleInfo tcsi = style as GridTableCellStyleInfo;
				GridTableCellStyleInfoIdentity tcsii = tcsi.TableCellIdentity;
				Element de = tcsii.DisplayElement;
				Record r = de.ParentRecord;
				Table table = r.ParentTable;
				GridColumnDescriptor column = tcsii.Column;
				FieldDescriptor fd = column.FieldDescriptor;
				if (fd != null)
				{
					RelationDescriptor rd = fd.GetRelation();
					if (fd.IsRelatedField())
					{
						if (fd.IsComplexPropertyField())
						{
							return ((GridTable) table.RelatedTables[rd.Name]).TopLevelGroup.GroupTypedListRecords;
						}
						
						if (rd.RelationKind == RelationKind.ForeignKeyKeyWords)
						{
							ChildTable ct = r.GetRelatedChildTable(rd);
							return ct.GroupTypedListRecords;
						}
						else if (rd.RelationKeys.Count > 0)
						{
							RelationKey rk = rd.RelationKeys[rd.RelationKeys.Count - 1];
							FieldDescriptor related = fd.GetRelatedDescriptor();
							GridTable relatedTable = (GridTable) table.RelatedTables[rd.Name];
							if (relatedTable != null)
							{
								// With a single relation key, the whole related table is offered
								// as the choice list.
								if (rd.RelationKeys.Count == 1)
								{
									return relatedTable.TopLevelGroup.GroupTypedListRecords;
								}
								else
								{
									// With n keys, this record's values for the first n-1 parent
									// key fields select, or create, the child group whose records
									// are offered. For three keys, the values of the first two
									// parent key fields are read.
									object[] groupfields = new object[rd.RelationKeys.Count - 1];
									for (int i = 0; i < rd.RelationKeys.Count - 1; i++)
									{
										groupfields[i] = r.GetValue(rd.RelationKeys[i].ParentKeyField);
									}
									ChildTable childTable = relatedTable.AddChildTableIfNotExists(groupfields);
									return childTable.GroupTypedListRecords;
								}
							}
						}
					}
					else
					{
						// Unrelated fields get a list only when their converter can render values
						// as strings and offers standard values, such as an enum's members.
						PropertyDescriptor pd = fd.GetPropertyDescriptor();
						if (pd != null && pd.Converter != null)
						{
							if (pd.Converter.CanConvertTo(typeof(string)))
							{
								if (pd.Converter.GetStandardValuesSupported())
								{
									return GetCachedStandardValues(pd.Converter, pd.PropertyType);
								}
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Prefers the converter of the style's property descriptor, then the default converter for
		/// CellValueType, and returns null when neither is known.
		/// </summary>
		static TypeConverter GetTypeConverter(GridStyleInfo style)
		{
			PropertyDescriptor pd = style.PropertyDescriptor;
			if (pd != null)
			{
				return pd.Converter;
			}
			Type cellValueType = style.CellValueType;
			if (cellValueType != null)
				return TypeDescriptor.GetConverter(cellValueType);
			return null;
		}

		/// <summary>
		/// Returns the same list instance for every converter and property type pair, so callers
		/// must not change it.
		/// </summary>
		static GridPropertyStandardValuesList GetCachedStandardValues(TypeConverter converter, Type propertyType)
		{
			if (converter != null && converter.GetStandardValuesSupported())
			{
				string key = converter.GetType().FullName + "@" + propertyType.FullName;
				if (collectionToIListTable.Contains(key))
				{
					return collectionToIListTable[key] as GridPropertyStandardValuesList;
				}

				// On a cache miss, the converter's standard values are wrapped in a list whose
				// item member is named "Value", then stored for later calls with the same key.
				ICollection c = converter.GetStandardValues();
				GridPropertyStandardValuesList list = new GridPropertyStandardValuesList("Value", propertyType);
				list.AddRange(c);

				collectionToIListTable[key] = list;

				return list;
			}
			return null;
		}

        /// <summary>
        /// This method is for internal use and should not be called from your code.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="gridControl"></param>
        /// <param name="gcd"></param>
        /// <param name="gridRow"></param>
		internal static void InitRecordEditModeControl(WebControl control, GridGroupingControl gridControl, DescriptorBase gcd, GridRow gridRow)
		{
			// Editor controls take the grid's tab index and the full cell width. The onclick and
			// onmousemove handlers stop those browser events from bubbling up to the enclosing
			// grid markup.
			control.TabIndex = gridControl.TabIndex;
			control.Width = Unit.Percentage(100);
			control.Attributes.Add("onclick", "event.cancelBubble = true;");
			control.Attributes.Add("onmousemove", "event.cancelBubble = true;");
			if (gcd != null)
				control.ID = gcd.GetName();
        }

        /// <summary>
        /// This method is for internal use and should not be called from your code.
        /// </summary>
        /// <param name="gbs"></param>
        /// <returns></returns>
		public static System.Web.UI.WebControls.BorderStyle GetBorderStyleFromGBS(GridBorderStyle gbs)
		{
			// Web borders have no dash-dot or double variants here: DashDot and DashDotDot map to
			// Dashed, and Double to Solid. Empty maps to NotSet, which
			// SetCellStyleFromGridBorderStyle uses to skip setting color and width. Unknown values
			// give Solid.
			switch (gbs)
			{
				case GridBorderStyle.Dotted:
					return System.Web.UI.WebControls.BorderStyle.Dotted;
				case GridBorderStyle.Dashed:
					return System.Web.UI.WebControls.BorderStyle.Dashed;
				case GridBorderStyle.DashDot:
					return System.Web.UI.WebControls.BorderStyle.Dashed;
				case GridBorderStyle.DashDotDot:
					return System.Web.UI.WebControls.BorderStyle.Dashed;
				case GridBorderStyle.Double:
					return System.Web.UI.WebControls.BorderStyle.Solid;
				case GridBorderStyle.None:
					return System.Web.UI.WebControls.BorderStyle.None;
				case GridBorderStyle.Empty:
					return System.Web.UI.WebControls.BorderStyle.NotSet;
				case GridBorderStyle.Solid:
					return System.Web.UI.WebControls.BorderStyle.Solid;
				default:
					return System.Web.UI.WebControls.BorderStyle.Solid;
			}
		}

		/// <summary>
		/// Left and any unknown value both give Left.
		/// </summary>
		static System.Web.UI.WebControls.HorizontalAlign GetHAFromGHA(GridHorizontalAlignment gha)
		{
			switch (gha)
			{
				case GridHorizontalAlignment.Right:
					return System.Web.UI.WebControls.HorizontalAlign.Right;
				case GridHorizontalAlignment.Center:
					return System.Web.UI.WebControls.HorizontalAlign.Center;
				case GridHorizontalAlignment.Left:
				default:
					return System.Web.UI.WebControls.HorizontalAlign.Left;
			}
		}

        /// <summary>
        /// This method is for internal use and should not be called from your code.
        /// </summary>
        /// <param name="gva"></param>
        /// <returns></returns>
		public static System.Web.UI.WebControls.VerticalAlign GetVAFromGVA(GridVerticalAlignment gva)
		{
			// Middle is also the result for unknown values.
			switch (gva)
			{
				case GridVerticalAlignment.Middle:
					return System.Web.UI.WebControls.VerticalAlign.Middle;
				case GridVerticalAlignment.Top:
					return System.Web.UI.WebControls.VerticalAlign.Top;
				case GridVerticalAlignment.Bottom:
					return System.Web.UI.WebControls.VerticalAlign.Bottom;
				default:
					return System.Web.UI.WebControls.VerticalAlign.Middle;
			}
		
		}


		/// <summary>
		/// The key joins the brush's hash code with the names of its gradient colors. Hash 1234
		/// with Red and Blue gives "1234RedBlue". It identifies the cached gradient image in
		/// ImageHolder.
		/// </summary>
		static string GetBrushInfoKey(BrushInfo bi)
		{
			string bik = bi.GetHashCode().ToString();
			foreach (Color c in bi.GradientColors)
			{
				bik += c.Name;
			}
			return bik;
		}

		/// <summary>
		/// An explicit BackgroundImage wins over a gradient interior. The cached holder is looked
		/// up by key first; only on a miss is a bitmap taken or drawn, and the new ImageHolder
		/// registers itself under that key. Interiors that are neither an image nor a gradient
		/// leave the cell without a background image.
		/// </summary>
		static void SetBackgroundImageFromStyle(System.Web.UI.WebControls.TableCell cell, GridTableCellStyleInfo style, System.Web.UI.Page page)
		{
			ImageHolder imgHolder = null;
			System.Drawing.Image bmp = null;
			object key = null;
			string mode = string.Empty;
			if (style.BackgroundImage != null) 
			{
				key = style.BackgroundImage;
				imgHolder = ImageHolder.GetImage(key);
				if (imgHolder == null) 
				{
					bmp = style.BackgroundImage;
				}
			}
			else if (style.Interior.Style == BrushStyle.Gradient) 
			{
				key = GetBrushInfoKey(style.Interior);
				// A horizontal gradient changes along x, so a wide 500x10 strip repeated downward
				// fills the cell. A vertical gradient uses a tall 10x50 strip repeated across. For
				// a plain BackgroundImage, mode stays empty.
				mode = style.Interior.GradientStyle == GradientStyle.Horizontal ? "repeat-y" : "repeat-x";
				imgHolder = ImageHolder.GetImage(key);
				if (imgHolder == null) 
				{
					int cx = 0, cy = 0;

					if (style.Interior.GradientStyle == GradientStyle.Horizontal) 
					{
						cx = 500;
						cy = 10;
					} 
					else 
					{
						cx = 10;
						cy = 50;
					}

					Bitmap tempBMP = new Bitmap(cx, cy, PixelFormat.Format16bppRgb565);//Doc: Windows GDI+ only supports the GIF, JPEG, Png and BMP formats for saving. //paint on 16 bit image should save in BMP
					tempBMP.SetResolution(96, 96);
					
					Graphics gfx = Graphics.FromImage(tempBMP);

					BrushPaint.FillRectangle(gfx, new Rectangle(new Point(0, 0), tempBMP.Size), style.Interior);
					gfx.Dispose();

					// The bitmap is saved to a memory stream and reloaded, so the resulting Image
					// does not depend on tempBMP, which is disposed right after saving.
					MemoryStream ms = new MemoryStream();
					tempBMP.Save(ms, ImageFormat.Bmp);
					tempBMP.Dispose();
					ms.Position = 0;
					bmp = System.Drawing.Image.FromStream(ms);
				}
			}

			if (imgHolder == null && bmp != null)
			{
				imgHolder = new ImageHolder(bmp, bmp.Size, page, key);
			}

			if (imgHolder != null)
			{
				imgHolder.RenderAsCellBG(cell);
				cell.Style.Add("BACKGROUND-REPEAT", mode);
			}
        }

        /// <summary>
        /// This method is for internal use and should not be called from your code.
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="style"></param>
        /// <param name="page"></param>
		internal static void InitCellFromStyle(System.Web.UI.WebControls.TableCell cell, GridTableCellStyleInfo style, System.Web.UI.Page page)
		{
			// Text is written only when the cell has no child controls, so editors or images
			// placed earlier are not replaced by text.
			if (cell.Controls.Count == 0)
				cell.Text = style.FormattedText;
			cell.BackColor = style.BackColor;
			cell.ForeColor = style.TextColor;

			SetBackgroundImageFromStyle(cell, style, page);


			// Left and Middle are treated as defaults and skipped, leaving the cell's alignment
			// NotSet for those values.
			if (style.HorizontalAlignment != GridHorizontalAlignment.Left) 
				cell.HorizontalAlign = GetHAFromGHA(style.HorizontalAlignment);
			
			if (style.VerticalAlignment != GridVerticalAlignment.Middle) 
				cell.VerticalAlign = GetVAFromGVA(style.VerticalAlignment);
			
			cell.Wrap = style.WrapText;
			// Space replacement runs only on plain text content of cells that do not wrap.
			if (cell.Controls.Count == 0 && !cell.Wrap) {
				cell.Text = Utils.ReplaceSpaces(cell.Text);
			}
			cell.ToolTip = style.CellTipText;
			// Inherit adds nothing; Yes gives rtl and No gives ltr.
			if (style.RightToLeft != System.Windows.Forms.RightToLeft.Inherit) {
				cell.Style.Add("direction", (style.RightToLeft == System.Windows.Forms.RightToLeft.Yes ? "rtl" : "ltr"));
			}
			// Normal adds nothing; Lower gives lowercase and any other casing gives uppercase.
			if (style.CharacterCasing != System.Windows.Forms.CharacterCasing.Normal) {
				cell.Style.Add("text-transform", (style.CharacterCasing == System.Windows.Forms.CharacterCasing.Lower ? "lowercase" : "uppercase"));
			}
	
			// Font, borders, margins and padding are applied last, each helper adding its own CSS
			// entries to the cell.
			InitCellFromGridFont(cell, style.Font);
			SetCellStyleFromGridBorderStyle(cell, style);
			SetCellMarginsFromGridBorderMargins(cell, style);
			SetCellPaddingFromGridTextMargins(cell, style);
        }

        /// <summary>
        /// This method is for internal use and should not be called from your code.
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="style"></param>
		public static void SetCellPaddingFromGridTextMargins(System.Web.UI.WebControls.TableCell cell, GridTableCellStyleInfo style)
		{
			// When all four text margins match, one padding entry is written, unless that value is
			// 1, which counts as the default. Otherwise each side that differs from 1 is written
			// separately. Margins 3,3,3,3 give padding:3px; left 2 with the others at 1 gives only
			// padding-left:2px.
			int textMargin = GetAllTextMargins(style);
			
			if (textMargin != -1)
			{
				if (textMargin != 1)
				{
					cell.Style.Add("padding", textMargin.ToString() + "px");
				}
			}
			else
			{
				textMargin  = 1;
				
				if (style.TextMargins.Left != textMargin)
				{
					cell.Style.Add("padding-left", style.TextMargins.Left.ToString() + "px");
				}
				if (style.TextMargins.Top != textMargin)
				{
					cell.Style.Add("padding-top", style.TextMargins.Top.ToString() + "px");
				}
				if (style.TextMargins.Bottom != textMargin)
				{
					cell.Style.Add("padding-bottom", style.TextMargins.Bottom.ToString() + "px");
				}
				if (style.TextMargins.Right != textMargin)
				{
					cell.Style.Add("padding-right", style.TextMargins.Right.ToString() + "px");
				}
			}
        }

        /// <summary>
        /// This method is for internal use and should not be called from your code.
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="style"></param>
		public static void SetCellMarginsFromGridBorderMargins(System.Web.UI.WebControls.TableCell cell, GridTableCellStyleInfo style)
		{
			// Same scheme as text padding, but with 0 as the default. Four margins of 4 give
			// margin:4px; top 5 with the others at 0 gives only margin-top:5px.
			int borderMargin = GetAllBorderMargins(style);

			if (borderMargin != -1)
			{
				if (borderMargin != 0)
				{
					cell.Style.Add("margin", borderMargin.ToString() + "px");
				}
			}
			else
			{
				borderMargin = 0;

				if (style.BorderMargins.Left != borderMargin)
				{
					cell.Style.Add("margin-left", style.BorderMargins.Left.ToString() + "px");
				}
				if (style.BorderMargins.Top != borderMargin)
				{
					cell.Style.Add("margin-top", style.BorderMargins.Top.ToString() + "px");
				}
				if (style.BorderMargins.Bottom != borderMargin)
				{
					cell.Style.Add("margin-bottom", style.BorderMargins.Bottom.ToString() + "px");
				}
				if (style.BorderMargins.Right != borderMargin)
				{
					cell.Style.Add("margin-right", style.BorderMargins.Right.ToString() + "px");
				}
			}
        }

        /// <summary>
        /// This method is for internal use and should not be called from your code.
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="style"></param>
        public static void SetCellStyleFromGridBorderStyle(System.Web.UI.WebControls.TableCell cell, GridTableCellStyleInfo style)
		{
			// The shared border holds only the properties that all four sides agree on. Color and
			// width are set only when its style maps to something other than NotSet. Each side
			// that is set and differs from the shared border then gets its own border-top, left,
			// right or bottom CSS entry.
			GridBorder gb = GetAllBorderInfo(style);
			cell.BorderStyle = GetBorderStyleFromGBS(gb.Style);
			if (cell.BorderStyle != System.Web.UI.WebControls.BorderStyle.NotSet)
			{
				cell.BorderColor = gb.Color;
			}

			if(cell.BorderStyle != System.Web.UI.WebControls.BorderStyle.NotSet)
			{
				cell.BorderWidth = gb.Width;
			}
			
			if (style.Borders.Top.Style != GridBorderStyle.Empty && style.Borders.Top != gb)
			{
				SetPartialBorderStyleExcludingAllBorder(cell, style.Borders.Top, "top");
			}
			if (style.Borders.Left.Style != GridBorderStyle.Empty && style.Borders.Left != gb)
			{
				SetPartialBorderStyleExcludingAllBorder(cell, style.Borders.Left, "left");
			}
			if (style.Borders.Right.Style != GridBorderStyle.Empty && style.Borders.Right != gb)
			{
				SetPartialBorderStyleExcludingAllBorder(cell, style.Borders.Right, "right");
			}
			if (style.Borders.Bottom.Style != GridBorderStyle.Empty && style.Borders.Bottom != gb)
			{
				SetPartialBorderStyleExcludingAllBorder(cell, style.Borders.Bottom, "bottom");
			}

		}

		/// <summary>
		/// Builds one CSS shorthand from the HTML color, the grid style's enum name and the width's
		/// string form, for example "Red Dashed " followed by the width.
		/// </summary>
		static void SetPartialBorderStyleExcludingAllBorder(System.Web.UI.WebControls.TableCell cell, GridBorder partialBorder, string borderType)
		{
            string partialBorderStyle = string.Empty;
			partialBorderStyle += ColorTranslator.ToHtml(partialBorder.Color);
			partialBorderStyle += " ";
			partialBorderStyle += partialBorder.Style.ToString();
			partialBorderStyle += " ";
			partialBorderStyle += partialBorder.Width.ToString();

			cell.Style.Add("border-" + borderType, partialBorderStyle);

		}


		/// <summary>
		/// Returns the shared value when all four text margins are equal, and -1 otherwise. Callers
		/// read -1 as a signal to write each side separately.
		/// </summary>
		static int GetAllTextMargins(GridTableCellStyleInfo style)
		{
			int textMargin = -1;
			
			if (style.TextMargins.Top == style.TextMargins.Bottom &&
				style.TextMargins.Top == style.TextMargins.Left &&
				style.TextMargins.Top == style.TextMargins.Right
				)
			{
				textMargin = style.TextMargins.Top;
			}
			
			return textMargin;
        }

		static void InitCellFromGridFont(System.Web.UI.WebControls.TableCell cell, GridFontInfo gridFont)
		{
			cell.Font.Bold = gridFont.Bold;
			cell.Font.Italic = gridFont.Italic;
			cell.Font.Name = gridFont.Facename;
			// Size 0 means unset and leaves the web font size alone. Other sizes are truncated to
			// a whole number, so 8.75 becomes 8.
			if (gridFont.Size != 0.0f)
				cell.Font.Size = new FontUnit((int) gridFont.Size);

			cell.Font.Strikeout = gridFont.Strikeout;
			cell.Font.Underline = gridFont.Underline;

			// Text rotated 90 or 270 degrees is laid out vertically through LAYOUT-FLOW; other
			// angles add nothing.
			if (gridFont.Orientation == 270 || gridFont.Orientation == 90)
			{
				cell.Style.Add("LAYOUT-FLOW", "vertical-ideographic");
			}
        }

		/// <summary>
		/// Returns the shared value when all four border margins are equal, and -1 otherwise, as
		/// GetAllTextMargins does for text margins.
		/// </summary>
		static int GetAllBorderMargins(GridTableCellStyleInfo style)
		{
			//GetAllBorderMargins
			
			int borderMargin = -1;
			
			if (style.BorderMargins.Top == style.BorderMargins.Bottom &&
				style.BorderMargins.Top == style.BorderMargins.Left &&
				style.BorderMargins.Top == style.BorderMargins.Right
				)
			{
				borderMargin = style.BorderMargins.Top;
			}
			
			return borderMargin;
        }

		
		/// <summary>
		/// Any empty side makes the whole result Empty. Otherwise color, style and weight are each
		/// taken from the top side only when all four sides agree; a differing property keeps
		/// Color.Empty, GridBorderStyle.Empty or Thin. Four red borders with a Solid top and a
		/// Dashed left give a red border with Empty style.
		/// </summary>
		static GridBorder GetAllBorderInfo(GridTableCellStyleInfo style)
		{
			//GetAllBorderInfo
			if (style.Borders.Top.IsEmpty ||
				style.Borders.Left.IsEmpty ||
				style.Borders.Right.IsEmpty ||
				style.Borders.Bottom.IsEmpty
				)
			{
				return GridBorder.Empty;
			}
			else
			{
				Color borderColor = Color.Empty;
				GridBorderStyle borderStyle = GridBorderStyle.Empty;
				GridBorderWeight borderWeight = GridBorderWeight.Thin;
				
				if (style.Borders.Top.Color == style.Borders.Left.Color && 
					style.Borders.Top.Color == style.Borders.Bottom.Color && 
					style.Borders.Top.Color == style.Borders.Right.Color &&
					borderColor != style.Borders.Top.Color
					)
				{
						
					borderColor = style.Borders.Top.Color;
				}
				
				if (style.Borders.Top.Style == style.Borders.Left.Style && 
					style.Borders.Top.Style == style.Borders.Bottom.Style && 
					style.Borders.Top.Style == style.Borders.Right.Style &&
					borderStyle != style.Borders.Top.Style
					)
				{
						
					borderStyle = style.Borders.Top.Style;
				}
				
				if (style.Borders.Top.Weight == style.Borders.Left.Weight && 
					style.Borders.Top.Weight == style.Borders.Bottom.Weight && 
					style.Borders.Top.Weight == style.Borders.Right.Weight &&
					borderWeight != style.Borders.Top.Weight
					)
				{
						
					borderWeight = style.Borders.Top.Weight;
				}
				
				return new GridBorder(borderStyle, borderColor, borderWeight);

			}
		}

	}

	/// <summary>
	/// Wraps an image served to the browser. Each instance gets a new GUID and registers itself in
	/// Application state under it, or at design time writes the image as a BMP file named from that
	/// GUID. Holders created with a key are also cached in htImagesByKey, so later cells can reuse
	/// them.
	/// </summary>
	internal class ImageHolder : IDisposable
	{
		System.Drawing.Image img;
		Size size;
		string guid = String.Empty;
		object key;
		bool designTime = false;

		/// <summary>
		/// A static, synchronized cache shared across requests. Entries stay until ClearImage or
		/// ClearSavedImages removes them.
		/// </summary>
		static Hashtable htImagesByKey =  Hashtable.Synchronized(new Hashtable());

		public static ImageHolder GetImage(object key)
		{
			return htImagesByKey[key] as ImageHolder;
        }

		static void SetImage(object key, ImageHolder imgHolder)
		{
			htImagesByKey[key] = imgHolder;
		}
		
		/// <summary>
		/// Disposes each cached holder before emptying the table. Disposing deletes design-time
		/// files and clears the GUID; it does not touch Application state.
		/// </summary>
		public static void ClearSavedImages()
		{
			foreach (object key in htImagesByKey.Keys)
			{
				ImageHolder imgHolder = htImagesByKey[key] as ImageHolder;
				imgHolder.Dispose();
			}
			htImagesByKey.Clear();
        }

		/// <summary>
		/// Removes the cache entry without disposing the holder.
		/// </summary>
		public static void ClearImage(object key)
		{
			if (key != null)
				htImagesByKey.Remove(key);
        }

		
		public ImageHolder(System.Drawing.Image img, Size imgSize, System.Web.UI.Page page, object key)
		{
			this.img = img;
			this.size = imgSize;
			this.guid = Guid.NewGuid().ToString();
			// When the page has no Application state, the holder switches to design-time mode and
			// saves the image as a BMP at the mapped path.
			if (page.Application != null)
			{
				page.Application[guid] = this;
			}
			else
			{
				designTime = true;
				string designTimeFileName = Utilities.GetMappedPath(GetDesignTimeFileName());

				FileStream fs = File.Create(designTimeFileName);
				img.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp);
				fs.Close();
			}
			this.key = key;
			// Only keyed holders enter the shared cache. MemoryImageControl passes null, so its
			// images are never reused by later lookups.
			if (key != null) 
			{
				SetImage(key, this);
			}
		}

		public object ImageKey
		{
			get
			{
				return key;
			}
        }

		/// <summary>
		/// True exactly when the holder was created with a key and so was placed in the shared
		/// cache.
		/// </summary>
		public bool Reusable
		{
			get
			{
				return (key != null);
			}
        }

		public Size Size
		{
			get
			{
				return this.size;
			}
		}
		
		public bool IsInDesigner
		{
			get
			{
				return designTime;
			}
        }
			
		/// <summary>
		/// At run time, the source is the grid's custom image handler page with the GUID as the id
		/// query value; at design time it is the BMP file name.
		/// </summary>
		public string ImgSrc
		{
			get
			{
				if (!designTime)
				{
					return GridGroupingControl.CustomImageHandlerPage + "?id=" + guid;
				}
				else
				{
					return GetDesignTimeFileName();
				}
			}
		}

		string GetDesignTimeFileName()
		{
			return guid + ".bmp";
		}

		public System.Drawing.Image Image
		{
			get
			{
				return this.img;
			}
		}

		/// <summary>
		/// Sets the control's CSS background-image to the holder's source; the two branches differ
		/// only in how that source is resolved.
		/// </summary>
		internal void RenderAsCellBG(WebControl imgParent)
		{
		
			if (IsInDesigner)
			{
				//IMPORTANT. Uses absolute path for designtime (because this time it writes a file and Request.Host doesn't work in design mode)
				String path = Utilities.GetMappedPath(ImgSrc);

				imgParent.Style.Add("BACKGROUND-IMAGE", "url(" + path + ")");
			}
			else
			{
				imgParent.Style.Add("BACKGROUND-IMAGE", "url(" + ImgSrc + ")");
			}
		}

		public void Dispose()
		{
			// The GUID also serves as a disposed flag: clearing it makes any later Dispose call do
			// nothing.
			if (guid != String.Empty)
			{
				if (designTime)
				{
					File.Delete(Utilities.GetMappedPath(GetDesignTimeFileName()));
				}
				guid = String.Empty;
			}
        }
	}

}
