/*
 * Drives Form1 as a user would: its private click handlers are invoked by reflection on a shown
 * form, and its private fields are read to check the results. Each dialog or message box that
 * Form1 opens blocks the handler until it closes. A WinForms timer, ticking every 100 ms on the
 * same thread inside those modal loops, finds each new window, records it, and runs the next
 * queued answer or closes the window. A test therefore queues its answers with Answer before
 * calling Click, in the order the windows will appear. Every test works in its own temporary
 * folder, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NPOI.XSSF.UserModel;
using PhoneOverlap;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Form1's jobs through its own handlers and fields, with each window that opens on top of it
    /// answered as a user would.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly string dir = Path.Combine(Path.GetTempPath(), "form1_" + Guid.NewGuid().ToString("N"));
        readonly Form1 form;
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        readonly List<Form> windows = new List<Form>();
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();

        public Form1Tests()
        {
            Directory.CreateDirectory(dir);
            // A WinForms synchronization context is set on the test thread before Form1 is
            // created, so anything posted to the current context runs on this thread's message
            // loop.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            form = new Form1();
            // Form1 is shown so it owns the windows it opens; AnswerNextWindow leaves it out by
            // reference.
            form.Show();
            timer.Tick += AnswerNextWindow;
            // The timer runs for the whole test, but its ticks are only handled while a message
            // loop runs, that is, while a modal window is open.
            timer.Start();
        }

        public void Dispose()
        {
            // The timer goes first so no tick fires while the form is closing.
            timer.Dispose();
            form.Close();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Reads a private instance field by name; a misspelt name makes GetField return null, and
        /// the call then throws a NullReferenceException.
        /// </summary>
        T Get<T>(object owner, string name) => (T)owner.GetType().GetField(name, Private).GetValue(owner);

        /// <summary>
        /// Calls the named private handler with the form as sender and empty EventArgs, as a click
        /// would, without going through a button.
        /// </summary>
        void Click(string handler) => typeof(Form1).GetMethod(handler, Private).Invoke(form, new object[] { form, EventArgs.Empty });

        /// <summary>
        /// Queues answers for the windows that open on top of Form1, in turn; a window with no
        /// answer left is closed. Each window is kept in <see cref="windows"/>.
        /// </summary>
        void Answer(params Action<Form>[] actions)
        {
            // Queued answers do nothing until a window appears; each window takes the next one in
            // turn.
            foreach (Action<Form> action in actions)
                answers.Enqueue(action);
        }

        void AnswerNextWindow(object sender, EventArgs e)
        {
            // Windows already in the windows list are skipped, so a window that is still closing
            // is not answered again on a later tick.
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != form && f.Visible && !windows.Contains(f));
            if (top == null)
                return;
            windows.Add(top);
            // A window with no answer queued is closed, which counts as cancelling it.
            if (answers.Count > 0)
                answers.Dequeue()(top);
            else
                top.Close();
        }

        /// <summary>
        /// Types the names into a file dialog's name box and presses its Open or Save button.
        /// </summary>
        static Action<Form> Pick(params string[] files) => dialog =>
        {
            // The second control whose type is exactly ComboBox, not a subclass, is taken as the
            // dialog's file name box.
            ComboBox name = dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1);
            // Several names are quoted and separated by spaces, as a multi-select dialog reads
            // them; a single name goes in bare.
            name.Text = files.Length == 1 ? files[0] : string.Join(" ", files.Select(f => "\"" + f + "\""));
            ((Button)dialog.AcceptButton).PerformClick();
        };

        /// <summary>
        /// Leave records a window but leaves it open for the code that opened it to close, for
        /// example the progress window during a save.
        /// </summary>
        static void Leave(Form window) { }

        string Csv(string name, Encoding encoding, params string[] lines)
        {
            string path = Path.Combine(dir, name);
            // Lines are joined with CRLF and followed by a final one. The encoding decides whether
            // a byte order mark is written: Encoding.UTF8 and Encoding.Unicode write one, new
            // UTF8Encoding(false) does not.
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", encoding);
            return path;
        }

        /// <summary>
        /// A workbook as Form1 expects it: two heading rows, then a number in column E from row 3.
        /// </summary>
        string Xlsx(string name, params string[] numbers)
        {
            string path = Path.Combine(dir, name);
            XSSFWorkbook book = new XSSFWorkbook();
            var sheet = book.CreateSheet("명단");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("명단");
            sheet.CreateRow(1).CreateCell(4).SetCellValue("전화번호");
            // The numbers go in column E (index 4) from row 3 (index 2) onward.
            for (int i = 0; i < numbers.Length; i++)
                sheet.CreateRow(i + 2).CreateCell(4).SetCellValue(numbers[i]);
            using (FileStream stream = File.Create(path))
                book.Write(stream);
            return path;
        }

        List<string> Register(params string[] files)
        {
            // The answer has to be queued before the click, because the file dialog blocks the
            // handler until it is answered.
            Answer(Pick(files));
            Click("btn_엑셀CSV선택_Click");
            // Each row is given as sub-item 1, its number, and sub-item 2, its path.
            return Get<ListView>(form, "list_엑셀").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + " " + i.SubItems[2].Text).ToList();
        }

        [Fact]
        public void PickedFilesBecomeNumberedRows()
        {
            // c.xlsx is made with no numbers in it; only its registration is checked here.
            string a = Csv("a.csv", Encoding.UTF8, "x"), b = Csv("b.csv", Encoding.UTF8, "x"), x = Xlsx("c.xlsx");
            Register(a, b);
            Answer(Pick(x));
            // The workbook button adds to the same list, so numbering goes on at 3.
            Click("btn_엑셀XLS선택_Click");

            ListView list = Get<ListView>(form, "list_엑셀");
            Assert.Equal(new[] { "1 " + a, "2 " + b, "3 " + x }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + " " + i.SubItems[2].Text));
            Assert.Equal(new[] { a, b, x }, Get<List<string>>(form, "엑셀List"));
            Assert.True(list.OwnerDraw && list.CheckBoxes);
        }

        [Fact]
        public void SelectAllThenDeleteCheckedRenumbersTheRest()
        {
            string a = Csv("a.csv", Encoding.UTF8, "x"), b = Csv("b.csv", Encoding.UTF8, "x"), c = Csv("c.csv", Encoding.UTF8, "x");
            Register(a, b, c);
            ListView list = Get<ListView>(form, "list_엑셀");

            Click("btn전체선택_Click");
            Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
            // Unchecking the third row leaves a and b to delete; c is then renumbered 1.
            list.Items[2].Checked = false;
            Click("btn선택삭제_Click");

            Assert.Equal("1 " + c, list.Items.Cast<ListViewItem>().Single().SubItems[1].Text + " " + list.Items[0].SubItems[2].Text);
            Assert.Equal(new[] { c }, Get<List<string>>(form, "엑셀List"));
        }

        [Fact]
        public void SavingWithNoFileRegisteredOnlyTellsSo()
        {
            string shown = null;
            // The message box is answered by reading its private text and closing it.
            Answer(box => { shown = box.Text + ": " + Get<string>(box, "msgbox_text"); box.Close(); });
            Click("btn_엑셀CSV저장_Click");

            Assert.Equal("DB수집마스터-중복번호제거: 등록된 엑셀파일 항목이 없습니다.", shown);
            // Only one window ever opens: with nothing registered, no save dialog is shown.
            Assert.Single(windows);
            Assert.Equal(string.Empty, Get<string>(form, "_CsvFilePath"));
        }

        /// <summary>
        /// CSV files in UTF-8, UTF-16 and ANSI and a workbook merge into one list, each number once.
        /// </summary>
        [Fact]
        public void CsvSaveMergesEveryRegisteredFile()
        {
            // 010-1111-0002 appears in two CSV files, and 010-1111-0001 in a CSV file and in the
            // workbook below, so the output must hold each once.
            Register(
                Csv("utf8.csv", new UTF8Encoding(false), "1,홍길동,서울,010-1111-0001", "2,김철수,부산,010-1111-0002"),
                Csv("utf16.csv", Encoding.Unicode, "1,이영희,대구,010-1111-0002", "2,박민수,광주,010-1111-0003"),
                Csv("ansi.csv", Encoding.GetEncoding(51949), "1,최지우,인천,010-1111-0004"));
            Answer(Pick(Xlsx("book.xlsx", "010-1111-0005", "010-1111-0001")));
            Click("btn_엑셀XLS선택_Click");

            // The save dialog gets out.csv and the progress window that follows is left open. The
            // file is written as SMS_out.csv, with the prefix added to the chosen name.
            Answer(Pick(Path.Combine(dir, "out.csv")), Leave);
            Click("btn_엑셀CSV저장_Click");

            // The numbers appear in the order first seen, under a header line and numbered from 1:
            // five numbers from eight entries.
            Assert.Equal(
                new[] { "NO,폰번호", "1,010-1111-0001", "2,010-1111-0002", "3,010-1111-0003", "4,010-1111-0004", "5,010-1111-0005" },
                File.ReadAllLines(Path.Combine(dir, "SMS_out.csv"), Encoding.Default));
            Assert.IsType<Comm.로딩바.frm검색창>(windows.Last());
            // The last window was the progress form, and Form1 has cleared its reference to it
            // once the save finished.
            Assert.Null(Get<object>(form, "_frm검색창"));
        }

        [Fact]
        public void XlsSaveWritesSheet폰번호()
        {
            // 010-2222-0001 appears twice and is written once.
            Register(Csv("a.csv", Encoding.UTF8, "1,a,b,010-2222-0001", "2,a,b,010-2222-0002", "3,a,b,010-2222-0001"));
            Answer(Pick(Path.Combine(dir, "out.xlsx")), Leave);
            Click("btn_엑셀XLS저장_Click");

            using (FileStream stream = File.OpenRead(Path.Combine(dir, "SMS_out.xlsx")))
            {
                var sheet = new XSSFWorkbook(stream).GetSheet("폰번호");
                var rows = Enumerable.Range(0, sheet.LastRowNum + 1)
                    .Select(r => sheet.GetRow(r).GetCell(0).StringCellValue + " " + sheet.GetRow(r).GetCell(1).StringCellValue);
                Assert.Equal(new[] { "NO 폰번호", "1 010-2222-0001", "2 010-2222-0002" }, rows);
            }
        }

        [Fact]
        public void ASecondSaveHoldsOnlyTheFilesStillRegistered()
        {
            Register(Csv("a.csv", Encoding.UTF8, "1,a,b,010-5555-0001"), Csv("b.csv", Encoding.UTF8, "1,a,b,010-5555-0002"));
            Answer(Pick(Path.Combine(dir, "first.csv")), Leave);
            Click("btn_엑셀CSV저장_Click");
            // After the first save the first row is checked and deleted, so the second save holds
            // only b's number.
            Get<ListView>(form, "list_엑셀").Items[0].Checked = true;
            Click("btn선택삭제_Click");
            Answer(Pick(Path.Combine(dir, "second.csv")), Leave);
            Click("btn_엑셀CSV저장_Click");

            // The first file has three lines: the header and one number from each of the two
            // files.
            Assert.Equal(3, File.ReadAllLines(Path.Combine(dir, "SMS_first.csv")).Length);
            Assert.Equal(new[] { "NO,폰번호", "1,010-5555-0002" }, File.ReadAllLines(Path.Combine(dir, "SMS_second.csv")));
        }

        /// <summary>
        /// A target that can't be written, here a folder of that name, is reported in a message box.
        /// </summary>
        [Theory]
        [InlineData("btn_엑셀CSV저장_Click", "out.csv")]
        [InlineData("btn_엑셀XLS저장_Click", "out.xlsx")]
        public void AFailedSaveIsShownToTheUser(string handler, string name)
        {
            Register(Csv("a.csv", Encoding.UTF8, "1,a,b,010-6666-0001"));
            // A folder named like the output file keeps the file from being created, so the save
            // fails.
            Directory.CreateDirectory(Path.Combine(dir, "SMS_" + name));
            string shown = null;
            // The third answer reads the error box that follows the failed save.
            Answer(Pick(Path.Combine(dir, name)), Leave, box => { shown = box.Text + ": " + Get<string>(box, "msgbox_text"); box.Close(); });
            Click(handler);

            Assert.StartsWith("DB수집마스터-중복번호제거: ", shown);
            Assert.Contains("SMS_" + name, shown);
            // The progress form's reference is cleared on failure as well.
            Assert.Null(Get<object>(form, "_frm검색창"));
        }

        /// <summary>
        /// 취소 pressed while the sixth row is under way: the first five rows stay in the file.
        /// </summary>
        [Fact]
        public void CancelKeepsTheRowsWrittenSoFar()
        {
            Register(Csv("many.csv", Encoding.UTF8, Enumerable.Range(1, 40).Select(i => $"{i},a,b,010-3333-{i:0000}").ToArray()));
            Answer(Pick(Path.Combine(dir, "out.csv")), window =>
            {
                TextBox progress = Get<TextBox>(window, "tb_진행상황");
                Control cancel = Get<Control>(window, "btn_Close");
                // Each time the progress text changes, the start of the text is checked so that
                // cancel is pressed exactly when row 6 begins.
                progress.TextChanged += (s, e) =>
                {
                    // OnClick is protected, so it is called by reflection and raises the button's
                    // Click event directly.
                    if (progress.Text.StartsWith("저장 진행중: 6 /"))
                        typeof(Control).GetMethod("OnClick", Private).Invoke(cancel, new object[] { EventArgs.Empty });
                };
            });
            Click("btn_엑셀CSV저장_Click");

            string[] lines = File.ReadAllLines(Path.Combine(dir, "SMS_out.csv"));
            // Six lines are the header and rows 1 to 5; row 6 was cancelled before it was written.
            Assert.Equal(6, lines.Length);
            Assert.Equal("5,010-3333-0005", lines[5]);
        }

        /// <summary>
        /// Only a fourth field holding "010" counts, each number once, and a blank or short line is
        /// passed over.
        /// </summary>
        [Fact]
        public void ReadCsvRules()
        {
            MethodInfo read = typeof(Form1).GetMethod("ReadCSV", Private);
            read.Invoke(form, new object[] { Csv("r1.csv", Encoding.UTF8,
                "1,a,b,010-4444-0001", "2,010-4444-0009,b,02-123-4567", "3,a,b,010-4444-0001,x", "", "4,a,b,010-4444-0002", "short,line", "5,a,b,010-4444-0003") });
            // A second call appends to the same 폰번호List, which keeps its entries between calls.
            read.Invoke(form, new object[] { Csv("r2.csv", Encoding.UTF8, "1,a,b,010-4444-0004") });

            Assert.Equal(new[] { "010-4444-0001", "010-4444-0002", "010-4444-0003", "010-4444-0004" }, Get<List<string>>(form, "폰번호List"));
        }

        /// <summary>
        /// Each branch of GetEncoding, told by the line it prints and the encoding it returns.
        /// </summary>
        [Theory]
        [InlineData("EFBBBF312C61", "UTF8", "UTF-8")]
        [InlineData("312CED959C", "UTF8", "UTF-8")]
        [InlineData("FFFE31002C00", "Unicode", "UTF-16 Little Endian")]
        [InlineData("31002C005CD5", "Unicode", "UTF-16 Little Endian")]
        [InlineData("FEFF0031002C", "BigEndianUnicode", "UTF-16 Big Endian")]
        [InlineData("0031002CD55C", "BigEndianUnicode", "UTF-16 Big Endian")]
        [InlineData("312C610D0A", "Default", "ASCII")]
        [InlineData("312CC7D1B1DB", "Default", "ANSI")]
        [InlineData("00003100FF00", "Default", "Binary")]
        public void GetEncodingFollowsTheDetectedEncoding(string hex, string expected, string printed)
        {
            string path = Path.Combine(dir, "enc.txt");
            // Each pair of hex digits becomes one byte: twelve digits give six bytes.
            File.WriteAllBytes(path, Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray());
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Console output is captured because GetEncoding reports its choice by printing a
            // line.
            Console.SetOut(output);
            try
            {
                // expected names a static property of Encoding, such as UTF8, and Assert.Same
                // requires that very instance.
                Assert.Same(typeof(Encoding).GetProperty(expected).GetValue(null), form.GetEncoding(path));
            }
            finally
            {
                // Restored in finally, so a failed assertion does not leave Console writing to the
                // StringWriter.
                Console.SetOut(console);
            }
            // Only the start of the output is checked: "Encoding: " followed by the name
            // GetEncoding printed.
            Assert.StartsWith("Encoding: " + printed, output.ToString());
        }
    }
}
