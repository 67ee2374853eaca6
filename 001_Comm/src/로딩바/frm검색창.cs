using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comm.로딩바
{
	/// <summary>
	/// 로딩바 폼
	/// </summary>
	public partial class frm검색창 : Form
	{
		// 좌표를 static 으로 한 이유는 새폼을 생기게 할 때 원시코드에서는 무조건 정가운데에 폼을 생기게 하므로 
		// 폼 로드 스코프에서 부모폼이 어디 위치하는지 값을 알수가 없으니 부모폼이 어디 생기던 그 좌표에 자식폼을 위치 시키기 위해서이다.
		private static int m_X좌표;
		private static int m_Y좌표;

		// 델리게이트 핸들러
		public delegate void SendMsg(bool isCancel);
		public event SendMsg Send메시지전달;

		/// <summary>
		/// 생성자
		/// </summary>
		public frm검색창()
		{
			InitializeComponent();

			this.SetStyle(ControlStyles.OptimizedDoubleBuffer |  // 컨트롤의 이중버퍼를 사용하여 그리기 작업과 관련된 오버헤드를 줄입니다., 
				ControlStyles.AllPaintingInWmPaint |             // 컨트롤이 WM_ERASEBKGND 창 메시지를 수신하는 경우 컨트롤이 배경을 지웁니다.
				ControlStyles.ResizeRedraw,                      // 크기를 조정할 때 컨트롤을 다시 그립니다.
				true);
			this.UpdateStyles();
		}

		#region X버튼 이벤트

		/// <summary>
		/// X버튼 클릭 : DOWN
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pb_Close_MouseDown(object sender, MouseEventArgs e)
		{
			// The X picture box swaps images for each mouse state; the release also cancels.
			pb_Close.BackgroundImage = Properties.Resources.btn_close_down;
		}

		/// <summary>
		/// X버튼 클릭 : HOVER
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pb_Close_MouseHover(object sender, EventArgs e)
		{
			pb_Close.BackgroundImage = Properties.Resources.btn_close_hover;
		}

		/// <summary>
		/// X버튼 클릭 : LEAVE
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pb_Close_MouseLeave(object sender, EventArgs e)
		{
			pb_Close.BackgroundImage = Properties.Resources.btn_close_leave;
		}

		/// <summary>
		/// X버튼 클릭 : UP
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pb_Close_MouseUp(object sender, MouseEventArgs e)
		{
			pb_Close.BackgroundImage = Properties.Resources.btn_close_up;
			// The event fires before Close, so handlers run while the form is still open.
			Send메시지전달?.Invoke(true);
			Close();
		}
		#endregion 

		/// <summary>
		/// 검색창 로드 이벤트, 좌표 설정
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frm검색창_Load(object sender, EventArgs e)
		{
			// There is no offset here: the form sits exactly at the static coordinates last given
			// to SetTitleNPos, shared by all instances.
			this.SetBounds(m_X좌표, m_Y좌표, this.Width, this.Height);
		}

		/// <summary>
		/// 타이틀 설정
		/// </summary>
		/// <param name="title"></param>
		/// <param name="titleColor"></param>
		/// <param name="X좌표"></param>
		/// <param name="Y좌표"></param>
		public void SetTitleNPos(string title, System.Drawing.Color titleColor, int X좌표, int Y좌표)
		{
			lbl_Title.Text = title;
			// Stored for the next Load, so call this before the form is shown.
			m_X좌표 = X좌표;
			m_Y좌표 = Y좌표;
		}

		/// <summary>
		/// 내용 설정
		/// </summary>
		/// <param name="내용"></param>
		/// <param name="내용색상"></param>
		public void Set내용(string 내용, Color 내용색상)
		{
			tb_Contents.Text = 내용;
			tb_Contents.ForeColor = 내용색상;
		}

		/// <summary>
		/// 취소버튼 Visible (true:보임, false:안보임)
		/// </summary>
		/// <param name="bVisible"></param>
		public void 취소버튼Visible(bool bVisible)
		{
			// Hides or shows both cancel controls together; with false the dialog offers no way to
			// cancel.
			pb_Close.Visible = bVisible;
			btn_Close.Visible = bVisible;
		}

		/// <summary>
		/// 검색상황 설정 (보통 현재 몇건 검색했는지 보여줄때 사용)
		/// </summary>
		/// <param name="진행내용"></param>
		/// <param name="색상"></param>
		public void Set진행상황(string 진행내용, Color 색상)
		{
			tb_진행상황.Text = 진행내용;
			tb_진행상황.ForeColor = 색상;
		}

		private void btn_Close_Click(object sender, EventArgs e)
		{
			// Same outcome as releasing the X image: notify with true, then close.
			Send메시지전달?.Invoke(true);
			Close();
		}
	}
}
