/*
 * Tests the grid library's classes directly, since constructing GridGroupingControl throws
 * LicenseException: an engine bound to a p_test-shaped DataTable, the assembly resolver, the image
 * handler, paging, cell CSS, table option inheritance and tooltip view state. Internal types are
 * reached through New, Call and Get, which find types in GridEngine's assembly and namespace and
 * members through public and non-public instance flags. Bound builds the engine; Pages drives
 * PageInfoCollection in the order BeginGroup, AddRecord for each record, EndGroup, EndParsing.
 * Tests that need System.Web run in an AppDomain of their own, given the application's virtual and
 * physical paths.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion;
using Syncfusion.Grouping;
using Syncfusion.Styles;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Xunit;
using WebBorder = System.Web.UI.WebControls.BorderStyle;

namespace Tests
{
	// The grid library behind the licence check through its own classes: the engine as the control
	// binds it, and rules its own source files describe (internal classes through reflection).
	public class GridTests
	{
		/// <summary>
		/// NonPublic lets reflection reach internal constructors and members; without Static, the
		/// helpers find instance members only.
		/// </summary>
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly string[] Subjects = { "Mathematics", "Physics", "Chemistry", "History", "English" };

		/// <summary>
		/// The type name is GridEngine's namespace plus the short name, so "ImageHolder" is looked
		/// up beside GridEngine; an unknown name yields a null type, on which Activator throws.
		/// </summary>
		static object New(string type, params object[] args) { return Activator.CreateInstance(typeof(GridEngine).Assembly.GetType(typeof(GridEngine).Namespace + "." + type), Any, null, args, null); }
		/// <summary>
		/// Exceptions thrown by the invoked method arrive wrapped in TargetInvocationException,
		/// which the paging test unwraps.
		/// </summary>
		static object Call(object o, string method, params object[] args) { return o.GetType().GetMethod(method, Any).Invoke(o, args); }
		static object Get(object o, string property) { return o.GetType().GetProperty(property, Any).GetValue(o); }

		// An engine as GridGroupingControl makes and binds it (CreateEngine, DataSource, DataMember as
		// WebForm2 sets them), over rows shaped like p_test's: SUBJECT, then numbers.
		static GridEngine Bound(int rows)
		{
			DataTable t = new DataTable("Columns");
			t.Columns.Add("SUBJECT");
			t.Columns.Add("Term1", typeof(double));
			for (int i = 0; i < rows; i++)
				t.Rows.Add(Subjects[i], 60.0 + i);
			GridEngine engine = GridEngineFactory.CreateEngine();
			engine.DataSource = t;
			engine.DataMember = t.TableName;
			return engine;
		}

		[Fact]
		public void EngineHoldsPTestRowsAsWebForm2ReadsThem()
		{
			// The control's constructor runs the licence check and throws, which is why the engine
			// is built through the factory instead.
			Assert.Throws<LicenseException>(() => new GridGroupingControl());
			GridEngine engine = Bound(5);
			Assert.Equal("SUBJECT", engine.TableDescriptor.Columns.FindByMappingName("SUBJECT").MappingName);
			// A different case with a trailing space finds no column, so mapping names must match
			// exactly.
			Assert.Null(engine.TableDescriptor.Columns.FindByMappingName("Subject "));
			GridRecord physics = Assert.IsType<GridRecord>(engine.Table.Records[1]);
			Assert.Equal("Physics", physics.GetValue("SUBJECT"));
			physics.SetSelected(true);
			Assert.Equal(1, engine.Table.SelectedRecords.Count);
			Assert.Equal("Physics", engine.Table.SelectedRecords[0].Record.GetValue("SUBJECT"));
		}

		[Fact]
		public void AssemblyResolverMatchesNamePrefixesThenExactLoadedNames()
		{
			Func<string, Assembly> resolve = name => GridGroupingWebAssembly.AssemblyResolver(null, new ResolveEventArgs(name));
			Assert.Equal("Syncfusion.Grid.Grouping.Web", GridGroupingWebAssembly.Name);
			// Any name starting with the grid web or core assembly name resolves whatever version
			// follows; a bare loaded name resolves only when it matches exactly, so xunit's full
			// name and an unknown name give null.
			Assert.Same(typeof(GridEngine).Assembly, resolve("Syncfusion.Grid.Grouping.Web, Version=99.0.0.0"));
			Assert.Same(CoreAssembly.Assembly, resolve(CoreAssembly.Name + ", Version=99.0.0.0"));
			Assembly xunit = typeof(Assert).Assembly;
			Assert.Same(xunit, resolve(xunit.GetName().Name));
			Assert.Null(resolve(xunit.FullName));
			Assert.Null(resolve("No.Such.Assembly"));
		}

		[Fact]
		public void ImageRendererServesAnImageWithoutKeyOnceAndLeavesOtherRequestsAlone()
		{
			// System.Web's pages and requests want a web application's paths: a domain of their own.
			AppDomain domain = AppDomain.CreateDomain("images", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
			// The virtual root and physical directory are stored in the domain before any
			// System.Web code runs there.
			domain.SetData(".appVPath", "/");
			domain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
			try
			{
				ImageRequests r = (ImageRequests)domain.CreateInstanceAndUnwrap(typeof(ImageRequests).Assembly.FullName, typeof(ImageRequests).FullName);
				// Expected in order: the keyless image once as a PNG, then an empty 200 on the
				// repeat, an empty 200 for an empty query, the keyed image twice, and 500 with no
				// body for the icon.
				Assert.Equal(new[] { "image 200 PNG", "text/html 200 0", "text/html 200 0", "image 200 PNG", "image 200 PNG", "text/html 500 0" }, r.Run());
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		public class ImageRequests : MarshalByRefObject
		{
			class Worker : SimpleWorkerRequest
			{
				public MemoryStream Body = new MemoryStream();
				public Worker(string query) : base("grid_image_renderer.aspx", query, TextWriter.Null) { }
				/// <summary>
				/// Response bytes are collected in Body, so the TextWriter passed to the base
				/// constructor receives nothing.
				/// </summary>
				public override void SendResponseFromMemory(byte[] data, int length) { Body.Write(data, 0, length); }
			}

			static string Request(string query)
			{
				Worker w = new Worker(query);
				HttpContext c = new HttpContext(w);
				new ImageRenderHandler().ProcessRequest(c);
				c.Response.Flush();
				byte[] b = w.Body.ToArray();
				// Bytes 1 to 3 of a PNG signature read "PNG"; a body of 4 bytes or fewer is
				// reported by its length instead, as in "text/html 200 0".
				return c.Response.ContentType + " " + c.Response.StatusCode + " " + (b.Length > 4 ? System.Text.Encoding.ASCII.GetString(b, 1, 3) : b.Length.ToString());
			}

			// A page publishes a PNG with no key (as MemoryImageControl does), one with a key, and
			// an icon, whose format has no encoder.
			public string[] Run()
			{
				Page page = new Page();
				// Running the page over an empty request gives it a context before ImageHolder
				// receives it.
				page.ProcessRequest(new HttpContext(new Worker("")));
				MemoryStream png = new MemoryStream();
				new Bitmap(2, 2).Save(png, System.Drawing.Imaging.ImageFormat.Png);
				System.Drawing.Image image = System.Drawing.Image.FromStream(png);
				// Only the query after '?' is kept, which Request hands to the handler as the
				// worker's query string.
				string once = ((string)Get(New("ImageHolder", image, image.Size, page, null), "ImgSrc")).Split('?')[1];
				string kept = ((string)Get(New("ImageHolder", image, image.Size, page, "key"), "ImgSrc")).Split('?')[1];
				MemoryStream ico = new MemoryStream();
				SystemIcons.Application.Save(ico);
				System.Drawing.Image icon = System.Drawing.Image.FromStream(ico);
				string broken = ((string)Get(New("ImageHolder", icon, icon.Size, page, null), "ImgSrc")).Split('?')[1];
				// Each image is requested twice in a row, so the second answer shows whether the
				// first one used it up.
				return new[] { Request(once), Request(once), Request(""), Request(kept), Request(kept), Request(broken) };
			}
		}

		// Feeds PageInfoCollection the records of the top-level group as the grid's paging walk does.
		static object Pages(GridEngine engine, int pageSize, int preferredPage, bool ensureCurrentRecordVisible)
		{
			// GridPageInfo gets page size, preferred page, whether to keep the current record
			// visible, then true.
			object pages = New("PageInfoCollection", New("GridPageInfo", pageSize, preferredPage, ensureCurrentRecordVisible, true));
			Group top = engine.Table.TopLevelGroup;
			Call(pages, "BeginGroup", top, null, -1);
			for (int i = 0; i < engine.Table.Records.Count; i++)
				Call(pages, "AddRecord", engine.Table.Records[i], i);
			Call(pages, "EndGroup", top);
			Call(pages, "EndParsing");
			return pages;
		}

		[Fact]
		public void PagesHoldPageSizeRecordsWithoutRepeatingThemAndEndAtTheLastRealPage()
		{
			// Five records at two per page give pages of records 0–1, 2–3 and 4, so LastPage is 3
			// and page 2 spans rows 2 to 3 with no group headers.
			object pages = Pages(Bound(5), 2, 2, false);
			Assert.Equal(3, Get(pages, "LastPage"));
			object page = Get(pages, "VisiblePage");
			Assert.Equal(new[] { 2, 3 }, new[] { (int)Get(page, "TopRow"), (int)Get(page, "BottomRow") });
			Assert.Empty((ArrayList)Get(page, "GroupHeaders"));
			// 4 records fill page 2: the empty page begun after it is dropped, and page 5 falls back to 2.
			pages = Pages(Bound(4), 2, 5, false);
			Assert.Equal(2, Get(pages, "LastPage"));
			Assert.Equal(2, Get(pages, "SuggestedVisiblePage"));
			pages = New("PageInfoCollection", New("GridPageInfo", 2, 1, false, true));
			Call(pages, "BeginGroup", Bound(1).Table.TopLevelGroup, null, -1);
			// Ending a group other than the one begun throws ArgumentException, which reflection
			// wraps in TargetInvocationException.
			Assert.IsType<ArgumentException>(Assert.Throws<TargetInvocationException>(() => Call(pages, "EndGroup", new GridChildTable(null))).InnerException);
		}

		[Fact]
		public void PagesSuggestTheCurrentRecordsPageOnlyWhenAskedTo()
		{
			GridEngine engine = Bound(5);
			// The fifth record has index 4, which at two per page falls on page 4 / 2 + 1 = 3.
			engine.Table.CurrentElement = (Element)engine.Table.Records[4];
			object pages = Pages(engine, 2, 1, true);
			Assert.Equal(new[] { 3, 3 }, new[] { (int)Get(pages, "CurrentRecordPage"), (int)Get(pages, "SuggestedVisiblePage") });
			pages = Pages(engine, 2, 1, false);
			// Without ensureCurrentRecordVisible, the suggested page stays the preferred page 1
			// although the current record is on page 3.
			Assert.Equal(new[] { 3, 1 }, new[] { (int)Get(pages, "CurrentRecordPage"), (int)Get(pages, "SuggestedVisiblePage") });
		}

		static TableCell Render(GridTableCellStyleInfo style, int[] text, int[] border)
		{
			// Both arrays are ordered left, top, right, bottom.
			style.TextMargins.Left = text[0]; style.TextMargins.Top = text[1]; style.TextMargins.Right = text[2]; style.TextMargins.Bottom = text[3];
			style.BorderMargins.Left = border[0]; style.BorderMargins.Top = border[1]; style.BorderMargins.Right = border[2]; style.BorderMargins.Bottom = border[3];
			TableCell cell = new TableCell();
			GridRenderUtils.SetCellPaddingFromGridTextMargins(cell, style);
			GridRenderUtils.SetCellMarginsFromGridBorderMargins(cell, style);
			GridRenderUtils.SetCellStyleFromGridBorderStyle(cell, style);
			return cell;
		}

		[Fact]
		public void CellMarginsAndBordersBecomeCssOnlyWhereTheyDifferFromTheDefaults()
		{
			GridTableCellStyleInfo style = new GridTableCellStyleInfo();
			TableCell cell = Render(style, new[] { 1, 1, 1, 3 }, new[] { 2, 2, 2, 2 });
			// Text margins 1,1,1,3 differ from the default only at the bottom, so only
			// padding-bottom is written; four equal border margins of 2 collapse into one margin
			// value.
			Assert.Equal(new[] { "3px", null, null, "2px" }, new[] { cell.Style["padding-bottom"], cell.Style["padding-top"], cell.Style["padding"], cell.Style["margin"] });
			Assert.Equal(WebBorder.NotSet, cell.BorderStyle);
			Color red = Color.FromArgb(255, 0, 0);
			style.Borders.Top = style.Borders.Left = style.Borders.Right = style.Borders.Bottom = new GridBorder(GridBorderStyle.Dashed, red, GridBorderWeight.Thin);
			cell = Render(style, new[] { 1, 1, 1, 1 }, new[] { 0, 0, 0, 0 });
			// With default margins and four identical borders, nothing goes into CSS; the shared
			// border becomes the cell's BorderStyle and BorderColor.
			Assert.Equal(0, cell.Style.Count);
			Assert.Equal(WebBorder.Dashed, cell.BorderStyle);
			Assert.Equal(red, cell.BorderColor);
			style.Borders.Left = new GridBorder(GridBorderStyle.Solid, red, GridBorderWeight.Thin);
			cell = Render(style, new[] { 1, 1, 1, 1 }, new[] { 0, 0, 0, 0 });
			// Once one side differs, BorderStyle stays NotSet and each side is written as its own
			// CSS border, starting with the hex colour and the style.
			Assert.Equal(WebBorder.NotSet, cell.BorderStyle);
			Assert.StartsWith("#FF0000 Solid ", cell.Style["border-left"]);
			Assert.StartsWith("#FF0000 Dashed ", cell.Style["border-top"]);
			// DashDot maps to Dashed, Double to Solid and Empty to NotSet.
			Assert.Equal(new[] { WebBorder.Dashed, WebBorder.Solid, WebBorder.NotSet }, new[] { GridRenderUtils.GetBorderStyleFromGBS(GridBorderStyle.DashDot), GridRenderUtils.GetBorderStyleFromGBS(GridBorderStyle.Double), GridRenderUtils.GetBorderStyleFromGBS(GridBorderStyle.Empty) });
		}

		[Fact]
		public void TableOptionsInheritFromTheEngineThenTheDefaults()
		{
			GridEngine engine = Bound(1);
			GridTableOptionsStyleInfo own = engine.TableDescriptor.TableOptions;
			// Three base styles: first the engine's TableOptions, last the static Default.
			IStyleInfo[] bases = own.Identity.GetBaseStyles(own);
			Assert.Equal(3, bases.Length);
			Assert.Same(engine.TableOptions, bases[0]);
			Assert.Same(GridTableOptionsStyleInfo.Default, bases[2]);
			Assert.True(own.AllowSortColumns);
			// Changing the engine's option after the descriptor's was read flips the descriptor's
			// value too, so it is inherited at read time.
			engine.TableOptions.AllowSortColumns = false;
			Assert.False(own.AllowSortColumns);
		}

		[Fact]
		public void TooltipSetBackToItsDefaultIsNotStored()
		{
			// Wrapping null in an array passes one null constructor argument; bare null would be
			// taken as the whole params array.
			ButtonTooltips tips = (ButtonTooltips)New("ButtonTooltips", new object[] { null });
			StateBag state = (StateBag)typeof(PropertiesCollection).GetProperty("ViewState", Any).GetValue(tips);
			Assert.Equal("First row", tips.FirstRow);
			tips.FirstRow = "First!";
			Assert.Equal("First!", tips.FirstRow);
			tips.FirstRow = "First row";
			Assert.Equal("First row", tips.FirstRow);
			// Setting the default value again removes the entry, so the view state keeps nothing
			// for FirstRow.
			Assert.Null(state["FirstRow"]);
		}
	}
}
