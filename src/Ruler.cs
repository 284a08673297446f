/*
 * Draws a ruler control with a 3D border and millimetre ticks, labelled at each centimetre, laid
 * out horizontally or vertically by RType. The number of ticks comes from the control's pixel size
 * and the screen DPI, so resizing changes how many are drawn. Setting the border style or the type
 * repaints at once. Double buffering and user painting reduce flicker on these frequent redraws.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ZENLEREX.Win.Reporting.Basics
{
	/// <summary>
	/// 标尺控件
	/// </summary>
	[ToolboxItem(false)]
	public class Ruler : System.Windows.Forms.UserControl
	{
		#region 字段
		private System.ComponentModel.Container components = null;
		private Border3DStyle _Border3DStyle=Border3DStyle.RaisedInner;

		private RulerType _RType;
		/// <summary>
		/// The 8-point font for the centimetre numbers.
		/// </summary>
		Font TheFont = new Font("Times New Roman", 8, FontStyle.Regular);

		/// <summary>
		/// 类型
		/// </summary>
		public enum RulerType
		{ 
			/// <summary>
			/// 垂直
			/// </summary>
			Vertical,
			/// <summary>
			/// 水平
			/// </summary>
			Horizontal
		}
		#endregion

		public Ruler()
		{
			InitializeComponent();
			// Together these make every paint go through OnPaint into an off-screen buffer.
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.Name = "Ruler";
			this.Size = new System.Drawing.Size(96, 10);
		}


		#region 属性
		/// <summary>
		/// 边框样式
		/// </summary>
		[Description("边框样式"),Category("新增")]
		public System.Windows.Forms.Border3DStyle BorderStyle
		{
			get
			{
				return _Border3DStyle;
			}
			set
			{
				_Border3DStyle=value;
				this.Refresh();
			}
		}

		/// <summary>
		/// 类型
		/// </summary>
		[Description("类型"),Category("新增")]
		public RulerType RType
		{
			get
			{
				return _RType;
			}
			set
			{
				_RType=value;
				this.Refresh();
			}
		}
		#endregion

		/// <summary>
		/// 画标尺
		/// </summary>
		private void DrawRuler(Graphics ag)
		{
			// Example: a height of 96 pixels at 96 DPI is one inch, 25.4 mm, rounded to 25. y runs
			// from 1 to 24, so the labels 1 and 2 appear at 10 and 20 mm.
			if(RType==RulerType.Vertical)
			{
				//垂直
				float s_height=this.Height/ag.DpiY;
				//取得厘米的转换比
				int	mm_height = Convert.ToInt32(s_height * 2.54 * 10);

				// After this, loop coordinates and the 0.3 pen width are in millimetres.
				ag.PageUnit=GraphicsUnit.Millimeter;
				int iCentimetre = 1;
				// Ticks are 2 mm long, 3 mm at each half centimetre, and 4 mm with a number at
				// each centimetre.
				for(int y = 1; y < mm_height; y ++)
				{
					if(y % 10 == 0 )
					{				//y是10的倍数
						Pen p=new Pen(Color.Black,0.3f);
						ag.DrawLine(p, 1, y, 5, y);
						p.Dispose();
						ag.DrawString(iCentimetre.ToString(), TheFont, Brushes.Black,
							3, y, new StringFormat());
						iCentimetre++;
					}
					else if(y % 5 == 0)
					{	//y能被5整除
						Pen p=new Pen(Color.Black,0.3f);
						ag.DrawLine(p, 1, y, 4, y);
						p.Dispose();
					}
					else
					{				
						Pen p=new Pen(Color.Black,0.3f);
						ag.DrawLine(p, 1, y, 3, y);
						p.Dispose();
					}
				}
			}
			else
			{
				//水平
				float s_width=this.Width/ag.DpiX;
				//取得厘米的转换比
				int	mm_width = Convert.ToInt32(s_width * 2.54 * 10);
				// The designer's 3000-pixel ruler at 96 DPI gives 793.75 mm, rounded to 794, so x
				// reaches 793 and draws 79 labels.
				ag.PageUnit=GraphicsUnit.Millimeter;
				int iCentimetre = 1;
				for(int x = 1; x < mm_width; x ++)
				{
					if(x % 10 == 0 )
					{				//x是10的倍数
						Pen p=new Pen(Color.Black,0.3f);
						ag.DrawLine(p, x, 1, x, 5);
						p.Dispose();
						ag.DrawString(iCentimetre.ToString(), TheFont, Brushes.Black,
							x, 3, new StringFormat());
						iCentimetre++;
					}
					else if(x % 5 == 0)
					{	//x能被5整除
						Pen p=new Pen(Color.Black,0.3f);
						ag.DrawLine(p, x, 1, x, 4);
						p.Dispose();
					}
					else
					{				
						Pen p=new Pen(Color.Black,0.3f);
						ag.DrawLine(p, x, 1, x, 3);
						p.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// 画边框和标尺
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The border is drawn in pixels before DrawRuler switches the Graphics to millimetres,
			// so this order must stay.
			Rectangle bounds = new Rectangle(0, 0,this.Width,this.Height);
			ControlPaint.DrawBorder3D(e.Graphics, bounds, BorderStyle);
			DrawRuler(e.Graphics);
		}

		/// <summary>
		/// 只要改变大小就重新画
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// Repaints at once so the tick count follows the new size.
			this.Refresh();
		}
	}
}
