using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Comm;
using Comm.로딩바;
using Xunit;

namespace Tests
{
    /// <summary>
    /// frm로딩바 as a caller runs it: placed, shown with its cancel button, the bar advancing,
    /// 취소 reporting the cancel, and 로딩바종료 from another thread closing it.
    /// </summary>
    public class LoadingFormTests
    {
        [Fact]
        public void ShownBarAdvances_CancelReports_EndFromOtherThreadCloses()
        {
            using (frm로딩바 form = new frm로딩바())
            {
                bool? cancel = null;
                form.Send메시지전달 += isCancel => cancel = isCancel;
                form.좌표설정(100, 50);
                form.취소버튼생성(true);
                form.Show();

                Control bar = Field(form, "pb_진행바");
                Control button = Field(form, "btn_Close");
                Assert.Equal(new Point(300, 200), form.Location);
                Assert.True(button.Visible);

                // The worker Invokes each step onto this thread, so the loop must be pumped.
                Assert.True(Pump(() => (int)bar.GetType().GetProperty("Value").GetValue(bar) >= 5, 5));

                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
                Assert.Equal(true, cancel);
                Assert.False(form.IsDisposed);

                new Thread(form.로딩바종료).Start();
                Assert.True(Pump(() => form.IsDisposed, 10));
            }
        }

        /// <summary>
        /// With no handler on Send메시지전달, frm로딩바's 취소 does nothing, and frm검색창 still closes
        /// from 취소 and from the X image.
        /// </summary>
        [Fact]
        public void CancelWithNoHandlerAttached()
        {
            using (frm로딩바 bar = new frm로딩바())
            using (frm검색창 byButton = new frm검색창(), byImage = new frm검색창())
            {
                bar.취소버튼생성(true);
                bar.Show();
                byButton.Show();
                byImage.Show();

                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field(bar, "btn_Close"), new object[] { EventArgs.Empty });

                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field(byButton, "btn_Close"), new object[] { EventArgs.Empty });
                typeof(frm검색창).GetMethod("pb_Close_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(byImage, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });

                Assert.True(byButton.IsDisposed);
                Assert.True(byImage.IsDisposed);
                Assert.False(bar.IsDisposed);
                bar.Close();
            }
        }

        private static Control Field(Form form, string name)
        {
            return (Control)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Pumps the message loop until done() holds or the seconds run out.
        /// </summary>
        private static bool Pump(Func<bool> done, int seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }
    }
}
