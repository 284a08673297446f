/*
 * Stacks a 20-pixel section title strip above a vertical ruler in a 24-pixel-wide control. The
 * ruler is docked Fill, so it takes whatever height remains below the title when the control is
 * resized.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZENLEREX.Win.Reporting.Basics
{
	/// <summary>
	/// Summary description for RulerVertical.
	/// </summary>
	public class RulerVertical : System.Windows.Forms.UserControl
	{
		private Ruler ruler1;
		private SectionTitle sectionTitle1;
		private System.ComponentModel.Container components = null;

		public RulerVertical()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed dispose path releases the component container; the base class still
			// runs on both paths.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ruler1 = new Ruler();
			this.sectionTitle1 = new SectionTitle();
			this.SuspendLayout();
			// 
			// ruler1
			// 
			this.ruler1.BackColor = System.Drawing.Color.White;
			this.ruler1.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
			this.ruler1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ruler1.Location = new System.Drawing.Point(0, 20);
			this.ruler1.Name = "ruler1";
			this.ruler1.RType = Ruler.RulerType.Vertical;
			this.ruler1.Size = new System.Drawing.Size(24, 130);
			this.ruler1.TabIndex = 0;
			this.ruler1.TabStop = false;
			// 
			// sectionTitle1
			// 
			this.sectionTitle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.sectionTitle1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(147)), ((System.Byte)(175)));
			this.sectionTitle1.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
			this.sectionTitle1.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionTitle1.FocusColor = false;
			this.sectionTitle1.Location = new System.Drawing.Point(0, 0);
			this.sectionTitle1.Name = "sectionTitle1";
			this.sectionTitle1.Size = new System.Drawing.Size(24, 20);
			this.sectionTitle1.TabIndex = 1;
			this.sectionTitle1.TabStop = false;
			this.sectionTitle1.TitlelabelX = 0F;
			this.sectionTitle1.TitlelabelY = 3F;
			// 
			// RulerVertical
			// 
			this.Controls.Add(this.ruler1);
			this.Controls.Add(this.sectionTitle1);
			this.Name = "RulerVertical";
			this.Size = new System.Drawing.Size(24, 150);
			this.ResumeLayout(false);

		}
	}
}
