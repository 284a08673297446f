using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ZENLEREX.Win.Reporting.Basics.Tests
{
	/// <summary>
	/// A ReportDesignRegion on a shown form, with the steps a user takes: presses, drags, keys
	/// and menu items, reached through the controls' own handlers.
	/// </summary>
	public class Designer : IDisposable
	{
		public Form Form = new Form();
		public ReportDesignRegion Region = new ReportDesignRegion();

		public Designer()
		{
			Form.ClientSize = new Size(900, 700);
			Region.Dock = DockStyle.Fill;
			Form.Controls.Add(Region);
			Form.Show();
			Application.DoEvents();
		}

		public Sections Sections
		{
			get { return (Sections)Field(Region, "sections1"); }
		}

		public Section Band(int iIndex)
		{
			return (Section)Field(Sections, "section" + iIndex);
		}

		public SectionEditRegion Edit(int iIndex)
		{
			return Band(iIndex).sectionEditRegion1;
		}

		public static object Field(object oOwner, string sName)
		{
			return oOwner.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(oOwner);
		}

		public static void Call(object oOwner, string sName, params object[] args)
		{
			oOwner.GetType().GetMethod(sName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oOwner, args);
		}

		public static void ClickMenu(object oOwner, string sMenuItem)
		{
			((MenuItem)Field(oOwner, sMenuItem)).PerformClick();
		}

		/// <summary>
		/// Hands a mouse event to a band's edit region, then lets it paint: painting rebuilds the
		/// resize handles of the selection.
		/// </summary>
		public void Mouse(int iBand, string sHandler, int x, int y, MouseButtons button)
		{
			Call(Edit(iBand), sHandler, new MouseEventArgs(button, 1, x, y, 0));
			Application.DoEvents();
		}

		/// <summary>
		/// Press and release of the left button.
		/// </summary>
		public void Click(int iBand, int x, int y)
		{
			Mouse(iBand, "OnMouseDown", x, y, MouseButtons.Left);
			Mouse(iBand, "OnMouseUp", x, y, MouseButtons.Left);
		}

		/// <summary>
		/// Press, move and release with the left button; the band pressed in keeps the mouse.
		/// </summary>
		public void Drag(int iBand, Point pFrom, Point pTo)
		{
			Mouse(iBand, "OnMouseDown", pFrom.X, pFrom.Y, MouseButtons.Left);
			Mouse(iBand, "OnMouseMove", pTo.X, pTo.Y, MouseButtons.Left);
			Mouse(iBand, "OnMouseUp", pTo.X, pTo.Y, MouseButtons.Left);
		}

		public void Key(int iBand, Keys key)
		{
			Call(Edit(iBand), "OnKeyDown", new KeyEventArgs(key));
			Application.DoEvents();
		}

		/// <summary>
		/// Chooses the insert type and presses in a band; returns what AddElementEvent reported.
		/// </summary>
		public object Insert(ElementList.Element eType, int iBand, int x, int y)
		{
			object oAdded = null;
			EventHandler handler = delegate(object sender, EventArgs e) { oAdded = sender; };
			Region.AddElementEvent += handler;
			Region.ChangedInsertObjectType(eType);
			Mouse(iBand, "OnMouseDown", x, y, MouseButtons.Left);
			Mouse(iBand, "OnMouseUp", x, y, MouseButtons.Left);
			Region.ChangedInsertObjectType(ElementList.Element.Finger);
			Region.AddElementEvent -= handler;
			return oAdded;
		}

		public void Dispose()
		{
			Form.Dispose();
		}
	}
}
