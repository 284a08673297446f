/*
 * Drives a shown ReportDesignRegion through the Designer helper the way a user would, then checks
 * the elements, the selection and the band layout that result. xUnit builds a new instance for
 * each test, so each test gets a fresh Designer, and Dispose closes its form. The constructor
 * keeps the last selection the region reports, and Reported compares against it without regard to
 * order. Expected positions follow the 4-pixel grid the designer snaps to. Bands are numbered 1 to
 * 8, and bands 3 and 6 stay hidden until a group is inserted.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZENLEREX.Win.Reporting.Basics.Cartography;

namespace ZENLEREX.Win.Reporting.Basics.Tests
{
	public class DesignerTests : IDisposable
	{
		private Designer d = new Designer();
		private ArrayList reported;

		public DesignerTests()
		{
			// Only the latest report is kept, so a test must check it right after the action that
			// raised it.
			d.Region.SelectElementChanged += delegate(ArrayList selection) { reported = selection; };
		}

		public void Dispose()
		{
			d.Dispose();
		}

		private static Bitmap Draw(Control c)
		{
			Bitmap b = new Bitmap(c.Width, c.Height);
			c.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
			return b;
		}

		/// <summary>
		/// SelectElementChanged reported these elements, in any order.
		/// </summary>
		private void Reported(params object[] elements)
		{
			// Equal counts, plus the presence of each expected element, make the check independent
			// of order.
			Assert.Equal(elements.Length, reported.Count);
			foreach (object oElement in elements)
				Assert.True(reported.Contains(oElement));
		}

		private LabelElement Label(int iBand, int x, int y)
		{
			return (LabelElement)d.Insert(ElementList.Element.Label, iBand, x, y);
		}

		[Fact]
		public void DesignSurfacePaintsSixBands()
		{
			LabelElement label = Label(1, 20, 8);
			// Bands 3 and 6 start hidden, which leaves six bands shown.
			for (int i = 1; i <= 8; i++)
				Assert.Equal(i != 3 && i != 6, d.Band(i).Visible);

			Bitmap b = Draw(d.Edit(1));
			Assert.Equal(Color.Black.ToArgb(), b.GetPixel(30, 8).ToArgb());
			// The selected label's main handle is painted blue.
			Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(label.Location.X + 20, label.Location.Y + 1).ToArgb());
			// The same point in band 2, which holds nothing, stays white.
			Assert.Equal(Color.White.ToArgb(), Draw(d.Edit(2)).GetPixel(30, 8).ToArgb());
		}

		[Fact]
		public void EachInsertTypePutsANewElementInTheBand()
		{
			// The two arrays pair by index. All three line kinds make LineElement, and Label and
			// Line repeat so that repeated inserts must get distinct names.
			ElementList.Element[] types = { ElementList.Element.HorizontalLine, ElementList.Element.VerticalLine, ElementList.Element.Line, ElementList.Element.Label, ElementList.Element.Field, ElementList.Element.Grid, ElementList.Element.Label, ElementList.Element.Line };
			Type[] classes = { typeof(LineElement), typeof(LineElement), typeof(LineElement), typeof(LabelElement), typeof(FieldElement), typeof(GirdElement), typeof(LabelElement), typeof(LineElement) };
			ArrayList names = new ArrayList();
			for (int i = 0; i < types.Length; i++)
			{
				// Presses fall 10 pixels apart from x = 21, so the fourth, at (51, 9), snaps to
				// (48, 8).
				BaseElement element = (BaseElement)d.Insert(types[i], 2, 21 + i * 10, 9);
				Assert.IsType(classes[i], element);
				Assert.Same(d.Band(2), element.Section);
				// Elements are appended in insertion order, so index i holds the i-th insert.
				Assert.Same(element, d.Band(2)._ElementList[i]);
				Assert.False(names.Contains(element.Name));
				names.Add(element.Name);
			}
			// Index 1 is the VerticalLine insert, and the shared class records its kind in Type.
			Assert.Equal(LineElement.LineType.VerticalLine, ((LineElement)d.Band(2)._ElementList[1]).Type);
			// The press point is snapped to the 4-pixel grid.
			Assert.Equal(new Point(48, 8), ((LabelElement)d.Band(2)._ElementList[3]).Location);
			// Inserting in band 2 leaves band 1 empty.
			Assert.Equal(0, d.Band(1)._ElementList.Count);
		}

		[Fact]
		public void ClickCtrlClickRubberBandAndMenusSelect()
		{
			LabelElement a = Label(1, 20, 8);
			LabelElement b = Label(4, 80, 8);
			LineElement line = (LineElement)d.Insert(ElementList.Element.Line, 1, 100, 20);

			// (30, 12) lies inside label a, which spans 40 by 12 from (20, 8).
			d.Click(1, 30, 12);
			Reported(a);
			Assert.True(a.IsMainFocus);
			Assert.False(b.IsFocus);

			// IsCtrlKey is set directly, as the host's key handlers do while Ctrl is held. The
			// newest Ctrl-clicked element becomes the main one.
			d.Region.IsCtrlKey = true;
			d.Click(4, 90, 12);
			Reported(a, b);
			Assert.True(b.IsMainFocus);
			Assert.False(a.IsMainFocus);
			// A Ctrl-click on the main element drops it and passes the main focus on.
			d.Click(4, 90, 12);
			Assert.False(b.IsFocus);
			Assert.True(a.IsMainFocus);
			d.Region.IsCtrlKey = false;

			// A line is hit within two pixels of it.
			d.Click(1, 120, 21);
			Reported(line);
			// At y = 24 the click is four pixels from the line at y = 20, so it misses and the
			// selection empties.
			d.Click(1, 120, 24);
			Reported();

			// A rubber band from empty space selects the boxes it touches, here in two bands.
			d.Drag(1, new Point(4, 4), new Point(85, d.Band(4).SectionEditTop - d.Band(1).SectionEditTop + 10));
			Assert.True(a.IsFocus);
			Assert.True(b.IsFocus);
			Assert.False(line.IsFocus);
			Reported(a, b);

			// Select-all from band 1's menu covers only that band: a and the line, not b.
			Designer.ClickMenu(d.Edit(1), "mAllSelect");
			Assert.True(a.IsFocus && line.IsFocus);
			Assert.False(b.IsFocus);

			// The key is the band name in brackets, then the element name and class name.
			// Selecting by it replaces the whole selection.
			Assert.Same(b, d.Region.SelectElement("[section4]" + b.Name + " LabelElement"));
			Assert.True(b.IsMainFocus);
			Assert.False(a.IsFocus || line.IsFocus);

			ArrayList all = d.Region.SelectAllElement();
			// The count matches the three elements plus eight bands, and the hidden band 6 is
			// included.
			Assert.Equal(11, all.Count);
			Assert.True(all.Contains(line));
			Assert.True(all.Contains(d.Band(6)));
		}

		[Fact]
		public void DragArrowKeysAndHandlesMoveAndResize()
		{
			LabelElement label = Label(1, 20, 8);
			// Dragging by (19, 10) takes (20, 8) to (39, 18), which snaps to (36, 16).
			d.Drag(1, new Point(30, 12), new Point(49, 22));
			// The drag of 19 by 10 is snapped to the grid on release.
			Assert.Equal(new Point(36, 16), label.Location);

			// Each arrow key moves one grid step of 4, so right then up takes (36, 16) to (40,
			// 12).
			d.Key(1, Keys.Right);
			d.Key(1, Keys.Up);
			Assert.Equal(new Point(40, 12), label.Location);

			// The right-hand handle sits in the middle of the right edge.
			d.Drag(1, new Point(80, 18), new Point(93, 18));
			Assert.Equal(new Size(52, 12), label.Size);
			// (66, 24) is the bottom handle, at 40 + 52 / 2. Seven pixels down give a height of
			// 19, which snaps to 16.
			d.Drag(1, new Point(66, 24), new Point(66, 31));
			Assert.Equal(new Size(52, 16), label.Size);

			// Moved past the band's bottom, the band grows to hold it.
			d.Drag(1, new Point(50, 20), new Point(50, 60));
			Assert.Equal(52, label.Location.Y);
			Assert.Equal(20 + 52 + 16 + 1, d.Band(1).Height);
		}

		[Fact]
		public void LineHandlesMoveOnlyTheirEnd()
		{
			// The vertical line runs from (40, 4) to (40, 44). Its end handle moves 7 pixels to
			// 51, which snaps to 48.
			LineElement line = (LineElement)d.Insert(ElementList.Element.VerticalLine, 4, 40, 4);
			d.Drag(4, new Point(40, 44), new Point(40, 51));
			Assert.Equal(new Point(40, 4), line.StartNode);
			Assert.Equal(new Point(40, 48), line.EndNode);
			// The slanted line runs from (60, 8) to (100, 8), and the drag grabs its start.
			LineElement slant = (LineElement)d.Insert(ElementList.Element.Line, 4, 60, 8);
			d.Drag(4, new Point(60, 8), new Point(52, 16));
			Assert.Equal(new Point(52, 16), slant.StartNode);
			Assert.Equal(new Point(100, 8), slant.EndNode);
		}

		[Fact]
		public void CutCopyPasteAndDeleteFromTheBandMenu()
		{
			int iDeleted = 0;
			// Counts each DeleteElementEvent, which both cut and delete must raise.
			d.Region.DeleteElementEvent += delegate { iDeleted++; };
			LabelElement a = Label(1, 20, 8);
			a.Text = "甲";
			Label(1, 80, 16);
			d.Click(1, 30, 12);
			Designer.ClickMenu(d.Edit(1), "mCopyElement");

			// A right press in band 2 marks where the paste puts the element.
			d.Mouse(2, "OnMouseDown", 100, 20, MouseButtons.Right);
			Designer.ClickMenu(d.Edit(2), "mPlasterElement");
			LabelElement copy = (LabelElement)d.Band(2)._ElementList[0];
			Assert.Equal(new Point(100, 20), copy.Location);
			Assert.Equal("甲", copy.Text);
			Assert.Same(d.Band(2), copy.Section);
			Assert.True(copy.IsMainFocus);
			Assert.False(a.IsFocus);

			d.Click(1, 30, 12);
			Designer.ClickMenu(d.Edit(1), "mCutElement");
			// Cut takes a out of band 1, leaves the second label and raises one deletion.
			Assert.Equal(1, d.Band(1)._ElementList.Count);
			Assert.Equal(1, iDeleted);
			d.Mouse(1, "OnMouseDown", 4, 24, MouseButtons.Right);
			Designer.ClickMenu(d.Edit(1), "mPlasterElement");
			Assert.Equal(2, d.Band(1)._ElementList.Count);
			// The cut label is appended after the remaining one, at the right-press point.
			Assert.Equal(new Point(4, 24), ((LabelElement)d.Band(1)._ElementList[1]).Location);

			// Delete removes one element and raises the event a second time.
			Designer.ClickMenu(d.Edit(1), "mDeleteElement");
			Assert.Equal(1, d.Band(1)._ElementList.Count);
			Assert.Equal(2, iDeleted);
		}

		[Fact]
		public void FrontBackAndEqualOperations()
		{
			LabelElement a = Label(1, 20, 8);
			LabelElement b = Label(1, 100, 20);
			b.Size = new Size(60, 20);
			d.Click(1, 30, 12);
			// a moves to the end of the band's list, then back to the start.
			d.Region.FrontOperation();
			Assert.Same(a, d.Band(1)._ElementList[1]);
			d.Region.BachOperation();
			Assert.Same(a, d.Band(1)._ElementList[0]);

			// b is the main element; a is aligned to it.
			d.Region.IsCtrlKey = true;
			// (110, 25) lies inside b, which spans 60 by 20 from (100, 20). Ctrl keeps a selected
			// and makes b the main element.
			d.Click(1, 110, 25);
			d.Region.IsCtrlKey = false;
			// The band shows the result at once: its edit region is painted again.
			bool bPainted = false;
			d.Edit(1).Paint += delegate { bPainted = true; };
			d.Region.EqualOperation(0);
			Application.DoEvents();
			Assert.True(bPainted);
			// b spans x 100 to 160 and y 20 to 40, and a is 40 by 12. So top gives 20, bottom 40 -
			// 12 = 28, left 100 and right 160 - 40 = 120.
			Assert.Equal(20, a.Location.Y);
			d.Region.EqualOperation(1);
			Assert.Equal(28, a.Location.Y);
			d.Region.EqualOperation(2);
			Assert.Equal(100, a.Location.X);
			d.Region.EqualOperation(3);
			Assert.Equal(120, a.Location.X);
			// Same height takes b's 20 and keeps a's width of 40.
			d.Region.EqualOperation(4);
			Assert.Equal(new Size(40, 20), a.Size);
			a.Size = new Size(8, 8);
			// a is first reset to 8 by 8, so a change of width alone shows as 60 by 8.
			d.Region.EqualOperation(5);
			Assert.Equal(new Size(60, 8), a.Size);
			a.Size = new Size(8, 8);
			d.Region.EqualOperation(6);
			Assert.Equal(b.Size, a.Size);
			// b, the main element, never moves.
			Assert.Equal(new Point(100, 20), b.Location);
		}

		[Fact]
		public void BandMenuHidesAndSizesTheBand()
		{
			Label(2, 20, 24);
			Designer.ClickMenu(d.Band(2), "mHide");
			// A hidden band keeps only its 20 pixels. Band 4 starts 2 pixels below it because band
			// 3 is hidden.
			Assert.Equal(20, d.Band(2).Height);
			Assert.Equal(d.Band(2).Bottom + 2, d.Band(4).Top);

			SectionAttribute attribute = (SectionAttribute)Designer.Field(d.Band(2), "_SectionAttribute");
			attribute.Height = 100;
			// The band is the set height plus 20, but never smaller than what holds the label at y
			// 24 with height 12: 20 + 24 + 12 + 1 = 57.
			Assert.Equal(120, d.Band(2).Height);
			attribute.Height = 10;
			Assert.Equal(20 + 24 + 12 + 1, d.Band(2).Height);
		}

		[Fact]
		public void TemplateMenuInsertsAndDeletesGroupBands()
		{
			object rulers = Designer.Field(d.Region, "rulerVerticals1");
			// Calling the popup handler updates which group items are enabled. With no group,
			// delete is disabled.
			Designer.Call(d.Region, "rtMenu_Popup", d.Region, EventArgs.Empty);
			Assert.False(((MenuItem)Designer.Field(d.Region, "mDeleteGroup")).Enabled);

			Designer.ClickMenu(d.Region, "mInsertGroup");
			// Inserting a group shows bands 3 and 6 and their rulers, and disables a second
			// insert.
			Assert.True(d.Sections.GroupingPrint);
			Assert.True(d.Band(3).Visible && d.Band(6).Visible);
			Assert.True(((Control)Designer.Field(rulers, "rulerVertical3")).Visible);
			Assert.True(((Control)Designer.Field(rulers, "rulerVertical6")).Visible);
			Designer.Call(d.Region, "rtMenu_Popup", d.Region, EventArgs.Empty);
			Assert.False(((MenuItem)Designer.Field(d.Region, "mInsertGroup")).Enabled);

			Designer.ClickMenu(d.Region, "mDeleteGroup");
			Assert.False(d.Sections.GroupingPrint);
			Assert.False(d.Band(3).Visible || d.Band(6).Visible);
			Assert.False(((Control)Designer.Field(rulers, "rulerVertical3")).Visible);
		}

		[Fact]
		public void LockedDesignerMovesNothing()
		{
			LabelElement label = Label(1, 20, 8);
			// While locked, neither drags nor arrow keys change the label's position or its
			// default 40 by 12 size.
			d.Region.Lock = true;
			d.Drag(1, new Point(30, 12), new Point(60, 30));
			d.Key(1, Keys.Down);
			Assert.Equal(new Point(20, 8), label.Location);
			Assert.Equal(new Size(40, 12), label.Size);
		}
	}
}
