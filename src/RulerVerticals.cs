/*
 * Stacks eight vertical ruler controls in a gray 24-pixel strip, each followed by a disabled
 * 2-pixel splitter, all docked Top. RulerVerticalSize sets one ruler's height by a 1-based index.
 * GroupCommand shows or hides the third and sixth rulers with their splitters, which start hidden.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZENLEREX.Win.Reporting.Basics
{
	/// <summary>
	/// Summary description for RulerVerticals.
	/// </summary>
	public class RulerVerticals : System.Windows.Forms.UserControl
	{
		private RulerVertical rulerVertical1;
		/// <summary>
		/// The splitters are disabled, so they only act as separators and ruler heights change only
		/// through RulerVerticalSize.
		/// </summary>
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Splitter splitter2;
		private RulerVertical rulerVertical2;
		private System.Windows.Forms.Splitter splitter3;
		private RulerVertical rulerVertical3;
		private System.Windows.Forms.Splitter splitter4;
		private RulerVertical rulerVertical4;
		private System.Windows.Forms.Splitter splitter5;
		private RulerVertical rulerVertical5;
		private System.Windows.Forms.Splitter splitter6;
		private RulerVertical rulerVertical6;
		private System.Windows.Forms.Splitter splitter7;
		private RulerVertical rulerVertical7;
		private System.Windows.Forms.Splitter splitter8;
		private RulerVertical rulerVertical8;
		private System.ComponentModel.Container components = null;

		public RulerVerticals()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows.Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.rulerVertical1 = new RulerVertical();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.rulerVertical2 = new RulerVertical();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.rulerVertical3 = new RulerVertical();
			this.splitter4 = new System.Windows.Forms.Splitter();
			this.rulerVertical4 = new RulerVertical();
			this.splitter5 = new System.Windows.Forms.Splitter();
			this.rulerVertical5 = new RulerVertical();
			this.splitter6 = new System.Windows.Forms.Splitter();
			this.rulerVertical6 = new RulerVertical();
			this.splitter7 = new System.Windows.Forms.Splitter();
			this.rulerVertical7 = new RulerVertical();
			this.splitter8 = new System.Windows.Forms.Splitter();
			this.rulerVertical8 = new RulerVertical();
			this.SuspendLayout();
			// 
			// rulerVertical1
			// 
			this.rulerVertical1.Dock = System.Windows.Forms.DockStyle.Top;
			this.rulerVertical1.Location = new System.Drawing.Point(0, 0);
			this.rulerVertical1.Name = "rulerVertical1";
			this.rulerVertical1.Size = new System.Drawing.Size(24, 50);
			this.rulerVertical1.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.Control;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Enabled = false;
			this.splitter1.Location = new System.Drawing.Point(0, 50);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(24, 2);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// splitter2
			// 
			this.splitter2.BackColor = System.Drawing.SystemColors.Control;
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Enabled = false;
			this.splitter2.Location = new System.Drawing.Point(0, 102);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(24, 2);
			this.splitter2.TabIndex = 3;
			this.splitter2.TabStop = false;
			// 
			// rulerVertical2
			// 
			this.rulerVertical2.BackColor = System.Drawing.SystemColors.Control;
			this.rulerVertical2.Dock = System.Windows.Forms.DockStyle.Top;
			this.rulerVertical2.Location = new System.Drawing.Point(0, 52);
			this.rulerVertical2.Name = "rulerVertical2";
			this.rulerVertical2.Size = new System.Drawing.Size(24, 50);
			this.rulerVertical2.TabIndex = 2;
			// 
			// splitter3
			// 
			this.splitter3.BackColor = System.Drawing.SystemColors.Control;
			this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter3.Enabled = false;
			this.splitter3.Location = new System.Drawing.Point(0, 154);
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(24, 2);
			this.splitter3.TabIndex = 5;
			this.splitter3.TabStop = false;
			this.splitter3.Visible = false;
			// 
			// rulerVertical3
			// 
			this.rulerVertical3.Dock = System.Windows.Forms.DockStyle.Top;
			this.rulerVertical3.Location = new System.Drawing.Point(0, 104);
			this.rulerVertical3.Name = "rulerVertical3";
			this.rulerVertical3.Size = new System.Drawing.Size(24, 50);
			this.rulerVertical3.TabIndex = 4;
			this.rulerVertical3.Visible = false;
			// 
			// splitter4
			// 
			this.splitter4.BackColor = System.Drawing.SystemColors.Control;
			this.splitter4.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter4.Enabled = false;
			this.splitter4.Location = new System.Drawing.Point(0, 206);
			this.splitter4.Name = "splitter4";
			this.splitter4.Size = new System.Drawing.Size(24, 2);
			this.splitter4.TabIndex = 7;
			this.splitter4.TabStop = false;
			// 
			// rulerVertical4
			// 
			this.rulerVertical4.Dock = System.Windows.Forms.DockStyle.Top;
			this.rulerVertical4.Location = new System.Drawing.Point(0, 156);
			this.rulerVertical4.Name = "rulerVertical4";
			this.rulerVertical4.Size = new System.Drawing.Size(24, 50);
			this.rulerVertical4.TabIndex = 6;
			// 
			// splitter5
			// 
			this.splitter5.BackColor = System.Drawing.SystemColors.Control;
			this.splitter5.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter5.Enabled = false;
			this.splitter5.Location = new System.Drawing.Point(0, 258);
			this.splitter5.Name = "splitter5";
			this.splitter5.Size = new System.Drawing.Size(24, 2);
			this.splitter5.TabIndex = 9;
			this.splitter5.TabStop = false;
			// 
			// rulerVertical5
			// 
			this.rulerVertical5.Dock = System.Windows.Forms.DockStyle.Top;
			this.rulerVertical5.Location = new System.Drawing.Point(0, 208);
			this.rulerVertical5.Name = "rulerVertical5";
			this.rulerVertical5.Size = new System.Drawing.Size(24, 50);
			this.rulerVertical5.TabIndex = 8;
			// 
			// splitter6
			// 
			this.splitter6.BackColor = System.Drawing.SystemColors.Control;
			this.splitter6.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter6.Enabled = false;
			this.splitter6.Location = new System.Drawing.Point(0, 310);
			this.splitter6.Name = "splitter6";
			this.splitter6.Size = new System.Drawing.Size(24, 2);
			this.splitter6.TabIndex = 11;
			this.splitter6.TabStop = false;
			this.splitter6.Visible = false;
			// 
			// rulerVertical6
			// 
			this.rulerVertical6.Dock = System.Windows.Forms.DockStyle.Top;
			this.rulerVertical6.Location = new System.Drawing.Point(0, 260);
			this.rulerVertical6.Name = "rulerVertical6";
			this.rulerVertical6.Size = new System.Drawing.Size(24, 50);
			this.rulerVertical6.TabIndex = 10;
			this.rulerVertical6.Visible = false;
			// 
			// splitter7
			// 
			this.splitter7.BackColor = System.Drawing.SystemColors.Control;
			this.splitter7.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter7.Enabled = false;
			this.splitter7.Location = new System.Drawing.Point(0, 362);
			this.splitter7.Name = "splitter7";
			this.splitter7.Size = new System.Drawing.Size(24, 2);
			this.splitter7.TabIndex = 13;
			this.splitter7.TabStop = false;
			// 
			// rulerVertical7
			// 
			this.rulerVertical7.Dock = System.Windows.Forms.DockStyle.Top;
			this.rulerVertical7.Location = new System.Drawing.Point(0, 312);
			this.rulerVertical7.Name = "rulerVertical7";
			this.rulerVertical7.Size = new System.Drawing.Size(24, 50);
			this.rulerVertical7.TabIndex = 12;
			// 
			// splitter8
			// 
			this.splitter8.BackColor = System.Drawing.SystemColors.Control;
			this.splitter8.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter8.Enabled = false;
			this.splitter8.Location = new System.Drawing.Point(0, 414);
			this.splitter8.Name = "splitter8";
			this.splitter8.Size = new System.Drawing.Size(24, 2);
			this.splitter8.TabIndex = 15;
			this.splitter8.TabStop = false;
			// 
			// rulerVertical8
			// 
			this.rulerVertical8.Dock = System.Windows.Forms.DockStyle.Top;
			this.rulerVertical8.Location = new System.Drawing.Point(0, 364);
			this.rulerVertical8.Name = "rulerVertical8";
			this.rulerVertical8.Size = new System.Drawing.Size(24, 50);
			this.rulerVertical8.TabIndex = 14;
			// 
			// RulerVerticals
			// 
			this.BackColor = System.Drawing.Color.Gray;
			this.Controls.Add(this.splitter8);
			this.Controls.Add(this.rulerVertical8);
			this.Controls.Add(this.splitter7);
			this.Controls.Add(this.rulerVertical7);
			this.Controls.Add(this.splitter6);
			this.Controls.Add(this.rulerVertical6);
			this.Controls.Add(this.splitter5);
			this.Controls.Add(this.rulerVertical5);
			this.Controls.Add(this.splitter4);
			this.Controls.Add(this.rulerVertical4);
			this.Controls.Add(this.splitter3);
			this.Controls.Add(this.rulerVertical3);
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.rulerVertical2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.rulerVertical1);
			this.Name = "RulerVerticals";
			this.Size = new System.Drawing.Size(24, 424);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Indexes 1 to 8 map to rulerVertical1 to rulerVertical8, and any other index changes
		/// nothing. With every control docked Top, a new height shifts all later rulers up or down.
		/// </summary>
		public void RulerVerticalSize(int iIndex,int iHeight)
		{
			switch(iIndex)
			{
				case 1:
					this.rulerVertical1.Height = iHeight;
					break;
				case 2:
					this.rulerVertical2.Height = iHeight;
					break;
				case 3:
					this.rulerVertical3.Height = iHeight;
					break;
				case 4:
					this.rulerVertical4.Height = iHeight;
					break;
				case 5:
					this.rulerVertical5.Height = iHeight;
					break;
				case 6:
					this.rulerVertical6.Height = iHeight;
					break;
				case 7:
					this.rulerVertical7.Height = iHeight;
					break;
				case 8:
					this.rulerVertical8.Height = iHeight;
					break;
			}
		}

		/// <summary>
		/// Each hidden ruler also hides its splitter, so no stray 2-pixel gap is left behind, and
		/// the other six rulers are untouched.
		/// </summary>
		public void GroupCommand(bool bValue)
		{
			this.splitter3.Visible = bValue;
			this.rulerVertical3.Visible = bValue;
			this.splitter6.Visible = bValue;
			this.rulerVertical6.Visible = bValue;
		}
	}
}
