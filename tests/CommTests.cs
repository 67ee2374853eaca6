/*
 * Exercises the Comm library's helpers one at a time through xUnit. It checks text conversion to
 * byte arrays, including the exception for a syllable outside the set. It checks a message box
 * that is answered by a WinForms timer while Show blocks, and the shared log file, searched by a
 * unique mark. It also checks the job balancer's chunk sizes and order, and NetUtil against a
 * local HttpListener that answers a single request. The network test borrows its port from
 * InterfaceTests.FreePort.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Comm.Interface;
using Comm.log;
using Comm.Network;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Comm library's own jobs: the KS C 5601 bytes, the centred message box, the log file,
    /// the job balancer and the network helpers.
    /// </summary>
    public class CommTests
    {
        [Fact]
        public void Ksc5601GivesEucBytesAndRefusesWhatItLacks()
        {
            // One Hangul syllable and one Latin letter give three bytes: two for the syllable and
            // one for the letter.
            Assert.Equal(new byte[] { 0xC7, 0xD1, 0x61 }, ksc5601.unicode2ksc5601("한a"));
            // Two syllables give four bytes, in the order they were typed.
            Assert.Equal(new byte[] { 0xB0, 0xA1, 0xC7, 0xD1 }, ksc5601.unicode2ksc5601("가한"));
            Assert.Equal("x9E=", Base.Base64Encoding_Han("한"));
            // '갂' is a Hangul syllable that KS C 5601's 2,350 do not hold.
            Assert.Throws<ApplicationException>(() => ksc5601.unicode2ksc5601("갂"));
        }

        [Fact]
        public void MsgBoxShowsOverItsOwnerAndReturnsTheAnswer()
        {
            using (Form owner = new Form())
            {
                // The owner is shown first so that OpenForms lists it, and the timer can then tell
                // it apart from the box by reference.
                owner.Show();
                string shown = null;
                // MsgBox.Show does not return until the box is answered, so the answer has to come
                // from a timer whose ticks run inside the box's modal loop on this same thread,
                // every 100 ms.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // The newest open form other than the owner is taken as the box; until one
                    // appears, the tick returns and tries again on the next one.
                    Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != owner);
                    if (box == null)
                        return;
                    // The timer is stopped before clicking so that a later tick cannot act on a
                    // box that is already closing.
                    timer.Stop();
                    // The message text is read from the private field msgbox_text by reflection.
                    shown = box.Text + ": " + box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
                    // Pressing "No" closes the box and gives the DialogResult that Show returns,
                    // checked below.
                    box.Controls.OfType<Button>().First(b => b.Text == "No").PerformClick();
                };
                timer.Start();

                DialogResult result = Comm.MsgBox.MsgBox.Show(owner, "저장할까요?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                timer.Dispose();
                Assert.Equal(DialogResult.No, result);
                Assert.Equal("확인: 저장할까요?", shown);
            }
        }

        [Fact]
        public void LogInfoWritesEveryLevelToLogInfoLog()
        {
            // A fresh GUID picks out this run's four lines from a log file that earlier runs have
            // also written to.
            string mark = Guid.NewGuid().ToString("N");
            LogInfo log = LogInfo.GetInstance();
            log.Info("info " + mark);
            log.Error("error " + mark);
            log.Debug("debug " + mark);
            log.WARNING("warning " + mark);

            string[] lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "logInfo.log"), Encoding.UTF8)
                .Where(l => l.Contains(mark)).ToArray();
            // Each line is cut at its first '[' so the prefix before the level tag drops out, and
            // the mark is removed. The tags are padded to five characters, so INFO and WARN gain a
            // space.
            Assert.Equal(new[] { "[INFO ] info", "[ERROR] error", "[DEBUG] debug", "[WARN ] warning" },
                lines.Select(l => l.Substring(l.IndexOf('[')).Replace(" " + mark, "")));
        }

        [Theory]
        [InlineData(10, 4, "3,3,3,1")]
        [InlineData(2, 4, "1,1,0,0")]
        public void JobBalancerSplitsIntoConsecutiveChunks(int items, int workers, string sizes)
        {
            var input = Enumerable.Range(0, items).Select(i => i.ToString()).ToList();
            var parts = Comm.ThreadUtil.ThreadUtil.JobBalancer(workers, input);

            Assert.Equal(sizes, string.Join(",", parts.Select(p => p.Count)));
            // Flattening the chunks gives back the input in its order, so the chunks are
            // consecutive and no item is lost or repeated.
            Assert.Equal(input, parts.SelectMany(p => p));
        }

        [Fact]
        public void WebConnectCheckReturnsTheRepliesText()
        {
            int port = InterfaceTests.FreePort();
            HttpListener server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            // BeginGetContext is called once, so the listener answers exactly one request.
            server.BeginGetContext(ar =>
            {
                HttpListenerResponse response = server.EndGetContext(ar).Response;
                byte[] body = Encoding.UTF8.GetBytes("127.0.0.9");
                response.OutputStream.Write(body, 0, body.Length);
                response.Close();
            }, null);

            using (NetUtil net = new NetUtil())
            {
                string reply = null;
                // A successful call returns true and puts the reply's body into the ref argument.
                Assert.True(net.GetWebConnectCheck($"http://127.0.0.1:{port}/ip", ref reply));
                Assert.Equal("127.0.0.9", reply);
                server.Close();

                string untouched = "none";
                // Once the listener is closed, the call returns false and leaves the ref argument
                // as it was.
                Assert.False(net.GetWebConnectCheck($"http://127.0.0.1:{port}/ip", ref untouched, 1000));
                Assert.Equal("none", untouched);

                // The host, gateway and local address calls depend on the machine, so they are
                // only checked for being non-empty or non-null, or for not throwing.
                Assert.False(string.IsNullOrEmpty(net.GetHostName()));
                net.GetLocalGateway();
                Assert.NotNull(net.GetLocalIP);
                Assert.NotNull(net.GetLocalIpAddress());
            }
        }
    }
}
