/*
 * Draws a title bar: a user-painted control that frames its whole area with a 3D border and writes
 * a title string at an adjustable offset over its back color. The constructor turns on user
 * painting, double buffering and redraw on resize, and OnPaint reads the current border style,
 * font, brush and text on every paint. When FocusColor is true, entering and leaving focus swap
 * the back color and replace the text brush, so the title shows white on blue while focused.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ZENLEREX.Win.Reporting.Basics
{
	/// <summary>
	/// 该控件的线条没有左右缩进
	/// </summary>
	public class SectionTitle : System.Windows.Forms.UserControl
	{
		#region 这里是边界设置的属性
		private System.Drawing.Color _BorderColor = Color.FromArgb(125,147,175);

		[CategoryAttribute("新增"),Description("边框颜色")]
		public System.Drawing.Color BorderColor 
		{
			get{ return _BorderColor ; }
			set{ _BorderColor = value ; Refresh();}
		}
        private System.Windows.Forms.Border3DStyle _Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
		[CategoryAttribute("新增"),Description("边框样式")]
		public System.Windows.Forms.Border3DStyle BorderStyle
		{
			get{ return _Border3DStyle ; }
			set{ _Border3DStyle = value ; Refresh() ;}
		}
		#endregion

		#region 文本
		private bool _FocusColor = true;
		/// <summary>
		/// 得到焦点的时候颜色
		/// </summary>
		[CategoryAttribute("新增"),Description("焦点有颜色")]
		public bool FocusColor
		{
			get{return _FocusColor ;}
			set{_FocusColor = value ;}
		}		

		private string _Text = String.Empty;
		/// <summary>
		/// Hides Control.Text; OnPaint draws this field, and setting it repaints the title.
		/// </summary>
		public new string Text
		{
			get{return _Text ;}
			set{_Text = value ;this.Invalidate();}
		}

		/// <summary>
		/// Text brush read by OnPaint; the Enter and Leave handlers dispose it and put a new one in
		/// its place.
		/// </summary>
		private Brush brush = new SolidBrush( Color.Black );
		private Font font = new Font( "宋体" , 9f );
		private float _TitlelabelX;
		public float TitlelabelX
		{
			get{return _TitlelabelX ;}
			set{_TitlelabelX = value;this.Invalidate();}
		}
		private float _TitlelabelY = 3;
		public float TitlelabelY
		{
			get{return _TitlelabelY ;}
			set{_TitlelabelY = value ;}
		}
		#endregion

		//新控件的构造函数Begin
		public SectionTitle()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.ResizeRedraw,true);//控件大小调整时候重绘界面
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);//只在绘制消息中绘制
			this.SetStyle(ControlStyles.DoubleBuffer,true);//双缓冲
			this.SetStyle(ControlStyles.UserPaint,true);//控件自己绘制窗口
		}

		#region Component Designer generated code
		private System.ComponentModel.Container components = null;
		protected override void Dispose( bool disposing )
		{if( disposing ){ if( components != null ) components.Dispose();}
			base.Dispose( disposing );
		}
        private void InitializeComponent()
        {
            // 
            // SectionTitle
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(217)))), ((int)(((byte)(231)))));
            this.Name = "SectionTitle";
            this.Size = new System.Drawing.Size(360, 24);
            this.Resize += new System.EventHandler(this.SectionTitle_Resize);
            this.Enter += new System.EventHandler(this.SectionTitle_Enter);
            this.Leave += new System.EventHandler(this.SectionTitle_Leave);

        }
		#endregion

        //重写绘制函数
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The rectangle starts at (0,0) and spans the full size, so the border is drawn on the
            // control's outer edge.
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            ControlPaint.DrawBorder3D(e.Graphics, rect, BorderStyle);
            // Text is the hidden property, so this draws _Text rather than Control.Text.
            e.Graphics.DrawString(Text, font, brush, TitlelabelX, TitlelabelY);

        }
		/// <summary>
		/// Returning true for every key makes all keys reach the control as input instead of being
		/// handled as dialog navigation.
		/// </summary>
		protected override bool IsInputKey(Keys keyData){return true;}

		//*******大小改变事件*******
		private void SectionTitle_Resize(object sender, System.EventArgs e)
		{
			this.Invalidate(); //重绘
		}		
		//**************得到焦点*****************
		private void SectionTitle_Enter(object sender, System.EventArgs e)
		{
			// When FocusColor is false, the back color and brush are left unchanged.
			if( FocusColor == true )
			{
				this.BackColor = System.Drawing.Color.Blue ;
				// The old brush is disposed before it is replaced, so each focus change releases
				// the brush it swaps out.
				brush.Dispose();
				brush = new SolidBrush( Color.White );
			}
		}

		private void SectionTitle_Leave(object sender, System.EventArgs e)
		{
			if( FocusColor == true )
			{
				this.BackColor = System.Drawing.Color.FromArgb( 224 , 224 , 224 ) ;
				brush.Dispose();
				brush = new SolidBrush( Color.Black );
			}
		}
	}
}
