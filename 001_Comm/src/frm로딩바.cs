using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Comm
{
	/// <summary>
	/// 로딩바 폼
	/// </summary>
	public partial class frm로딩바 : Form
	{
		// 좌표를 static 으로 한 이유는 새폼을 생기게 할 때 원시코드에서는 무조건 정가운데에 폼을 생기게 하므로 
		// 폼 로드 스코프에서 부모폼이 어디 위치하는지 값을 알수가 없으니 부모폼이 어디 생기던 그 좌표에 자식폼을 위치 시키기 위해서이다.
		private static int m_X좌표;
		private static int m_Y좌표;

		// 스레드
		private Thread _th;

		// True 이면 계속 루프에서 돈다.
		private bool m_bIsRun;

		// 카운트 값
		private int m_nCount;

		// True 이면 취소 버튼생성
		private bool m_b취소버튼생성;

		// True 이면 종료체크, 로직타기전에 값을 false 로 초기화 해줘서 처리한다
		private bool _b종료체크; 

		// 토큰 소스
		private CancellationTokenSource cts;

		// 토큰
		private CancellationToken token; 

		// 델리게이트
		public delegate void SendMsg(bool isCancel);
		public delegate void progressUpdateDelegate(int index);
		public event SendMsg Send메시지전달;

		/// <summary>
		/// 생성자
		/// </summary>
		public frm로딩바()
		{
			InitializeComponent();

			this.SetStyle(ControlStyles.OptimizedDoubleBuffer |  // 컨트롤의 이중버퍼를 사용하여 그리기 작업과 관련된 오버헤드를 줄입니다., 
				ControlStyles.AllPaintingInWmPaint |             // 컨트롤이 WM_ERASEBKGND 창 메시지를 수신하는 경우 컨트롤이 배경을 지웁니다.
				ControlStyles.ResizeRedraw,                      // 크기를 조정할 때 컨트롤을 다시 그립니다.
				true);
			this.UpdateStyles();
		}

		/// <summary>
		/// 로딩창 닫혔을때
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frm로딩바_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		/// <summary>
		/// 로딩창 닫을때
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frm로딩바_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// 로딩창 로드 이벤트, 좌표 설정후 띄우고 로딩바 스레드 시작
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frm로딩바_Load(object sender, EventArgs e)
		{
			// Coordinates are static, so values set by 좌표설정 on any instance apply here, and they
			// must be set before Load. Example: 좌표설정(100, 50) places the form at (300, 200).
			this.SetBounds(m_X좌표 + 200, m_Y좌표 + 150, this.Width, this.Height);

			// The button appears only if 취소버튼생성(true) ran before Load.
			if (m_b취소버튼생성 == false)
			{
				btn_Close.Visible = false;
				btn_Close.Enabled = false;
			}
			else
			{
				btn_Close.Visible = true;
				btn_Close.Enabled = true;
			}

			m_bIsRun = true;

			//////////////////////////////////////
			// Task.Run 을 사용하지 않는 이유 
			//  결과값은 맞으나 로딩이 오래걸리는 작업 수행시 
			//   UI 가 계속 작동하면서 cancel 을 호출한다
			// TPL (Task Parallel Lib) 
			//  멀티스레드에게 CPU 시간을 어떻게 분배할지에 대한 규칙을 정하는 도구이다
			//  TaskFactory 는 기본적으로 CancellationToken.None 으로 Task Scheduling를 수행한다
			// | CancellationToken.None 란 ?
			//  호출 스레드에서 실행되어서는 안 되는 CancellationToken 이다
			//  TaskFactory.StartNew(() => {}).Wait(CancellationToken.None) 에서
			//  스레드가 종료 되는지 여부만 기다리겠다라는 의미이다
			// | 해결방법
			//  CancellationTokenSource, CancellationToken 는 Abort 대용으로 사용해준다
			// wait()은 무엇인가?
			//  async 함수가 완료될 때까지 wait, wait() 메서드는 스레드가 활성 상태인지 여부를 나타내는 부울 값을 반환
			// async 란?
			//  동기 메서드를 호출시 해당 동기 메서드가 끝나지않으면 UI가 멈춤
			///////////////////////////////////////


			if (cts != null)
			{
				// A source left by an earlier Load is cancelled so that worker sees the request.
				cts.Cancel();
			}

			// 켄슬 토큰 초기화 
			cts = new CancellationTokenSource();

			// 켄슬 토큰 값 대입
			token = cts.Token;

			// 로딩바 스레드 시작
			_th = new Thread(WorkerThread);
			_th.Start();
    }

		/// <summary>
		/// 로딩했을때 1회 실행
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frm로딩바_Shown(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// 취소 버튼
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btn_Close_Click(object sender, EventArgs e)
		{
			Send메시지전달?.Invoke(true);
		}


		/// <summary>
		/// 로딩바 스레드 동작, 동작중 종료됐을때 바로 처리하기 위해 
		/// _b종료체크 를 시작시 false로 초기화 진행한다.
		/// </summary>
		public void WorkerThread()
		{
			progressUpdateDelegate dgUpdateProgress = new progressUpdateDelegate(UIFunction);

			try
			{
				// 로딩바 활성화
				_b종료체크 = false;

				while (m_bIsRun)
				{
					// 해당 조건 만족시 루프 로직을 수행한다
					// 쓰레드가 실행중이면 true
					if (_th.IsAlive)
					{
						// 취소 요청시 OperationCanceledException 을 발생시켜 루프를 빠져나온다
						token.ThrowIfCancellationRequested();

						if (m_bIsRun)
						{
							m_nCount += 1;

							// Count runs 1 to 100, then 101 resets to 0, so values stay within the
							// bar's MaximumValue of 100. At 100 ms per tick, one sweep takes about
							// 10 seconds.
							if (m_nCount > 100)
							{
								m_nCount = 0;
							}

							// 0.1 초간 대기
							Thread.Sleep(100);

							// UI 동기화를 위해 다음 Thread 내용을 쓰로틀링 방식으로 Main Thread 에 메시지 전달
							if (dgUpdateProgress != null && _b종료체크 == false)
							{
								// Invoke blocks this thread until UIFunction has run on the UI
								// thread. _b종료체크 stops new updates once 로딩바종료 has begun.
								Invoke(dgUpdateProgress, new object[] { m_nCount });
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Cancellation ends the loop with an OperationCanceledException caught here, after
				// which the thread simply exits.
				Trace.WriteLine(ex.StackTrace);
			}
		}

		/// <summary>
		/// Progress bar 컨트롤의 Value 값을 UI 스레드에서 세팅한다
		/// </summary>
		/// <param name="index"></param>
		public void UIFunction(int index)
		{
			pb_진행바.Value = index;

			Application.DoEvents();
		}

		/// <summary>
		/// 취소 버튼 활성화 설정
		/// </summary>
		public void 취소버튼비활성화설정(bool 활성화)
		{
			// Passing true enables the button.
			this.btn_Close.Enabled = 활성화;
		}

		/// <summary>
		/// 폼 위치 설정
		/// </summary>
		/// <param name="X좌표"></param>
		/// <param name="Y좌표"></param>
		public void 좌표설정(int X좌표, int Y좌표)
		{
			m_X좌표 = X좌표;
			m_Y좌표 = Y좌표;
		}

		/// <summary>
		/// 로딩바 내부 글자 변경
		/// </summary>
		/// <param name="내용"></param>
		public void 글자설정(string 내용)
		{
			this.lbl_내용.Text = 내용;
		}

		/// <summary>
		/// 로딩바 내부 글자 변경 칼라 변경이 필요할때
		/// </summary>
		/// <param name="내용"></param>
		/// <param name="forColor"></param>
		public void 글자설정(string 내용, Color forColor)
		{
			this.lbl_내용.ForeColor = forColor;
			this.lbl_내용.Text = 내용;
		}
		/// <summary>
		/// 로딩바 종료
		/// </summary>
		public void 로딩바종료()
		{
			try
			{
				m_nCount = 99;
				// Updates stop first, then the loop flag, then the token, so the worker leaves at
				// its next check.
				_b종료체크 = true;

				m_bIsRun = false;

				if (cts != null)
				{
					cts.Cancel();
				}

				if (_th != null)
				{
					// WorkerThread() 종료 기다림
					while (_th.IsAlive)
					{
						// Polls once a second, so closing can lag the worker's exit by up to a
						// second.
						Thread.Sleep(1000);
					}
				}

				// 폼 종료
				this.Invoke((MethodInvoker)delegate
				{
					this.Close();
				});
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.StackTrace);
				this.Close();
			}
		}

		/// <summary>
		/// 취소 버튼 생성
		/// </summary>
		/// <param name="b생성"></param>
		public void 취소버튼생성(bool b생성)
		{
			m_b취소버튼생성 = b생성;
		}

		private void btn_Close_Click_1(object sender, EventArgs e)
		{
			// Only reports the cancel; the form stays open until 로딩바종료 closes it.
			Send메시지전달?.Invoke(true);
		}
	}
}
