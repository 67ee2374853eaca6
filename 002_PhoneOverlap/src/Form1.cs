/*
 * Merges phone numbers from a user-built list of CSV and Excel files into one deduplicated CSV or
 * .xlsx file. Files chosen in either open dialog are appended to the list view and, at the same
 * index, to 엑셀List, which the save workers read. A save click picks a target, starts its
 * BackgroundWorker and then blocks in the modal progress dialog. The worker marshals the whole
 * collect-and-write job back to the UI thread with Invoke, clearing 폰번호List and refilling it from
 * every registered file before writing it out. A cancel from the dialog requests cancellation,
 * which the write loop notices between rows, and RunWorkerCompleted closes and disposes the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Comm.Excel.Ext;
using Comm.로딩바;
using System.Threading;

namespace PhoneOverlap
{
    public class Form1 : Form
    {
        /// <summary>
        /// Progress dialog for the running save; a save click creates it when null, and
        /// SearchCompleted closes, disposes and nulls it, so the next save creates a new one.
        /// </summary>
        Comm.로딩바.frm검색창 _frm검색창 = null;

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private Button btn선택삭제;
        private Button btn전체선택;
        private Button btn_엑셀XLS선택;
        private Button btn_엑셀CSV선택;
        private ListView list_엑셀;
        private ColumnHeader 엑셀_chk;
        private ColumnHeader 엑셀_No;
        private ColumnHeader 엑셀_파일명;

        // 엑셀 파일 리스트
        List<string> 엑셀List = new List<string>();

        /// <summary>
        /// Numbers gathered from the registered files, kept unique by exact string match; both save
        /// workers clear and refill it, so it holds the result of the most recent save.
        /// </summary>
        List<string> 폰번호List = new List<string>();

        private Button btn_엑셀CSV저장;
        private Button btn_엑셀XLS저장;
        
        /// <summary>
        /// Target of the CSV save, set just before its worker starts: the chosen folder plus the
        /// chosen file name prefixed with SMS_.
        /// </summary>
        private string _CsvFilePath = string.Empty;
        private string _XlsFilePath = string.Empty;

        /// <summary>
        /// One worker per output format, each started from its own save button; both accept
        /// cancellation so the progress dialog can stop a save.
        /// </summary>
        private BackgroundWorker _SmsCSV_SaveWorker = new BackgroundWorker();
        private BackgroundWorker _SmsXLS_SaveWorker = new BackgroundWorker();

        public Form1()
        {
            InitializeComponent();

            // Both workers use SearchCompleted as their completion step, so the dialog is torn
            // down whether the save finished or was cancelled, and also after an error, because
            // DoWork catches its own exceptions.
            _SmsCSV_SaveWorker.DoWork += SmsCsvSave;
            _SmsCSV_SaveWorker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs args) =>
            {
                SearchCompleted();
            };
            _SmsCSV_SaveWorker.WorkerSupportsCancellation = true;

            _SmsXLS_SaveWorker.DoWork += SmsXlsSave;
            _SmsXLS_SaveWorker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs args) =>
            {
                SearchCompleted();
            };
            _SmsXLS_SaveWorker.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Runs on the UI thread as the RunWorkerCompleted handler; closing the dialog ends the
        /// ShowDialog call in the save click handler, and nulling the field lets the next save
        /// build a new dialog.
        /// </summary>
        void SearchCompleted()
        {
            if (_frm검색창 != null)
            {
                this._frm검색창.Close();
                this._frm검색창.Dispose();
                _frm검색창 = null;
            }
            Console.WriteLine($"SearchCompleted()...");
        }

        /// <summary>
        /// Handler for the progress dialog's Send메시지전달 event; the flag is ignored, and any call
        /// asks the CSV worker to stop, which SmsCsvSave sees through CancellationPending.
        /// </summary>
        void CSV저장취소(bool b취소)
        {
            if (_SmsCSV_SaveWorker != null)
                _SmsCSV_SaveWorker.CancelAsync();
        }

        /// <summary>
        /// Same as CSV저장취소, for the XLS worker.
        /// </summary>
        void XLS저장취소(bool b취소)
        {
            if (_SmsXLS_SaveWorker != null)
                _SmsXLS_SaveWorker.CancelAsync();
        }

        /// <summary>
        /// With OwnerDraw on, the first header (the narrow checkbox column) is painted as a
        /// checkbox whose state comes from the header's Tag; all other headers draw normally.
        /// </summary>
        private void listview_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.DrawBackground();
                bool bChecked = false;
                try
                {
                    // A null Tag converts to false; a Tag that cannot be converted throws, is
                    // swallowed below and leaves the box unchecked.
                    bChecked = Convert.ToBoolean(e.Header.Tag);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                CheckBoxRenderer.DrawCheckBox(
                    e.Graphics,
                    new System.Drawing.Point(e.Bounds.Left + 4, e.Bounds.Top + 4),
                    bChecked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
            }
            else
                e.DrawDefault = true;
        }

        private void listview_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // OwnerDraw is on, so rows and cells must request default drawing or they would not be
            // painted.
            e.DrawDefault = true;
        }

        private void listview_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Appends every chosen file to both the list view and 엑셀List, so a list row and its path
        /// share the same index, which 선택삭제 relies on.
        /// </summary>
        private void btn_엑셀CSV선택_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.Filter = "Csv files|*.csv";
            dlg.Title = "엑셀(Cvs)파일 선택";
            dlg.Multiselect = true;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                for (int n = 0; n < dlg.FileNames.Length; n++)
                {
                    string file = dlg.FileNames[n];
                    ListViewItem item = new ListViewItem();
                    // The item's own text sits in the checkbox column, so this first added subitem
                    // is the No column (SubItems[1]), numbered from the current count: with three
                    // rows, the next file gets 4.
                    item.SubItems.Add((list_엑셀.Items.Count + 1).ToString());
                    item.SubItems.Add(file);
                    list_엑셀.Items.Add(item);

                    엑셀List.Add(file);
                }
            }
        }

        /// <summary>
        /// Same as the CSV picker but for .xls/.xlsx; at save time the file type is decided again
        /// from the path, not from which button added it.
        /// </summary>
        private void btn_엑셀XLS선택_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.Filter = "Excel Files |*.xls;*.xlsx";
            dlg.Title = "엑셀(Cvs)파일 선택";
            dlg.Multiselect = true;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                for (int n = 0; n < dlg.FileNames.Length; n++)
                {
                    string file = dlg.FileNames[n];
                    ListViewItem item = new ListViewItem();
                    item.SubItems.Add((list_엑셀.Items.Count + 1).ToString());
                    item.SubItems.Add(file);
                    list_엑셀.Items.Add(item);

                    엑셀List.Add(file);
                }
            }
        }

        private void btn전체선택_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < list_엑셀.Items.Count; i++)
            {
                list_엑셀.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// Walks from the end so a removal does not shift rows still to be checked, and removes the
        /// same index from 엑셀List to keep the two lists aligned.
        /// </summary>
        private void btn선택삭제_Click(object sender, EventArgs e)
        {
            for (int i = list_엑셀.Items.Count - 1; i >= 0; i--)
            {
                if (list_엑셀.Items[i].Checked == true)
                {
                    list_엑셀.Items.RemoveAt(i);
                    엑셀List.RemoveAt(i);
                }
            }

            // Renumbers the No column after removal: rows numbered 1, 2, 3 with row 2 removed
            // become 1, 2.
            for (int i = 0; i < list_엑셀.Items.Count; i++)
            {
                list_엑셀.Items[i].SubItems[1].Text = (i + 1).ToString();
            }
        }

        /// <summary>
        /// Refuses to start with no registered files, then asks for a target and starts the worker
        /// before opening the modal progress dialog.
        /// </summary>
        private void btn_엑셀CSV저장_Click(object sender, EventArgs e)
        {
            if (list_엑셀.Items.Count < 1)
            {
                Comm.MsgBox.MsgBox.Show(this, "등록된 엑셀파일 항목이 없습니다.", "DB수집마스터-중복번호제거", MessageBoxIcon.Information);
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel files(*.csv)|*.csv";
            saveFileDialog.Title = "엑셀(CSV)파일 저장";

            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string filename = Path.GetFileName(saveFileDialog.FileName);
                string filepath = Path.GetDirectoryName(saveFileDialog.FileName);

                // The output is written beside the chosen name with SMS_ prefixed: choosing
                // list.csv writes SMS_list.csv in the same folder.
                _CsvFilePath = $@"{filepath}\SMS_{filename}";

                _SmsCSV_SaveWorker.RunWorkerAsync();

                if (_frm검색창 == null)
                    _frm검색창 = new Comm.로딩바.frm검색창();
                // Routes the dialog's cancel message to CSV저장취소, which stops this worker.
                _frm검색창.Send메시지전달 += new frm검색창.SendMsg(CSV저장취소);
                _frm검색창.SetTitleNPos("전화번호 엑셀(CSV)파일 저장", Color.GreenYellow, Location.X + 50, Location.Y + 50);
                _frm검색창.Set내용($"통합된 전화번호를 저장합니다...", Color.Black);
                _frm검색창.Set진행상황($"", Color.Blue);
                // Blocks this handler until SearchCompleted closes the dialog.
                _frm검색창.ShowDialog();
            }
        }

        private void btn_엑셀XLS저장_Click(object sender, EventArgs e)
        {
            if (list_엑셀.Items.Count < 1)
            {
                Comm.MsgBox.MsgBox.Show(this, "등록된 엑셀파일 항목이 없습니다.", "DB수집마스터-중복번호제거", MessageBoxIcon.Information);
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel files|*.xlsx";
            saveFileDialog.Title = "엑셀(XLS)파일 저장";

            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string filename = Path.GetFileName(saveFileDialog.FileName);
                string filepath = Path.GetDirectoryName(saveFileDialog.FileName);

                _XlsFilePath = $@"{filepath}\SMS_{filename}";

                // Same flow as the CSV save, but the target is .xlsx and cancellation goes to the
                // XLS worker.
                _SmsXLS_SaveWorker.RunWorkerAsync();

                if (_frm검색창 == null)
                    _frm검색창 = new Comm.로딩바.frm검색창();
                _frm검색창.Send메시지전달 += new frm검색창.SendMsg(XLS저장취소);
                _frm검색창.SetTitleNPos("전화번호 엑셀(XLS)파일 저장", Color.GreenYellow, Location.X + 50, Location.Y + 50);
                _frm검색창.Set내용($"통합된 전화번호를 저장합니다...", Color.Black);
                _frm검색창.Set진행상황($"", Color.Blue);
                _frm검색창.ShowDialog();
            }
        }

        /// <summary>
        /// Chooses a reader encoding from the file's leading bytes: UTF-8 with or without BOM maps
        /// to UTF8, UTF-16 little or big endian maps to Unicode or BigEndianUnicode, and anything
        /// else, binary, ASCII and ANSI included, keeps Encoding.Default. The detected kind is also
        /// logged to the console.
        /// </summary>
        public Encoding GetEncoding(string filename)
        {
            Encoding result = Encoding.Default;

            // TxtFileEncoding 지원 기능
            byte[] buffer = Utils.GetTextFileBOM(filename);
            TextEncodingDetect textEncodingDetect = new TextEncodingDetect();
            TextEncodingDetect.Encoding encoding = textEncodingDetect.DetectEncoding(buffer, buffer.Length);

            Console.Write("Encoding: ");
            if (encoding == TextEncodingDetect.Encoding.None)
            {
                Console.WriteLine("Binary");
            }
            else if (encoding == TextEncodingDetect.Encoding.Ascii)
            {
                Console.WriteLine("ASCII (chars in the 0-127 range)");
            }
            else if (encoding == TextEncodingDetect.Encoding.Ansi)
            {
                Console.WriteLine("ANSI (chars in the range 0-255 range)");
            }
            else if (encoding == TextEncodingDetect.Encoding.Utf8Bom || encoding == TextEncodingDetect.Encoding.Utf8Nobom)
            {
                result = Encoding.UTF8;
                Console.WriteLine("UTF-8");
            }
            else if (encoding == TextEncodingDetect.Encoding.Utf16LeBom || encoding == TextEncodingDetect.Encoding.Utf16LeNoBom)
            {
                result = Encoding.Unicode;
                Console.WriteLine("UTF-16 Little Endian");
            }
            else if (encoding == TextEncodingDetect.Encoding.Utf16BeBom || encoding == TextEncodingDetect.Encoding.Utf16BeNoBom)
            {
                result = Encoding.BigEndianUnicode;
                Console.WriteLine("UTF-16 Big Endian");
            }

            return result;
        }


        /// <summary>
        /// Adds the fourth comma-separated field of each line to 폰번호List when it contains 010
        /// anywhere, so a line a,b,c,010-1111-2222 contributes 010-1111-2222. Numbers are compared
        /// as exact strings, so 010-1111-2222 and 01011112222 are both kept.
        /// </summary>
        private void ReadCSV(string path)
        {
            try
            {
                Encoding encoding = GetEncoding(path);
                using (var reader = new StreamReader(path, encoding))
                {
                    while (!reader.EndOfStream)
                    {
                        // A line with fewer than four fields, a blank one included, is passed over.
                        string[] row = reader.ReadLine().Split(',');
                        if (row.Length > 3 && row[3].Contains("010")) // 폰번호 찾기
                        {
                            Console.WriteLine($"번호: {row[3]}");
                            if (!폰번호List.Contains(row[3]))
                                폰번호List.Add(row[3]);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, such as an unreadable file, is only logged; numbers already added
                // stay, and the caller moves on to the next file.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reads a computed range of the workbook's active sheet into an array and takes the value
        /// at column index 5 of each row when it contains 010, with the same exact-string
        /// deduplication as ReadCSV.
        /// </summary>
        private void ReadXLS(string path)
        {
            try
            {
                using (Comm.Excel.Ext.ExcelFile excel = Comm.Excel.Ext.ExcelFile.Open(path))
                {
                    // 마지막 행 번호 구하기
                    int 행번호 = excel.Sheets.ActiveSheet.GetUsedRangeAddress().RowSpan + 1;

                    // 저장(시작)열 번호 구하기
                    CellAddress cell_FromChar = new CellAddress("A" + 행번호.ToString());

                    RangeAddress ra = new Comm.Excel.Ext.RangeAddress(cell_FromChar, new CellAddress(5, 3));
                    object[,] data = excel.Sheets.ActiveSheet.GetValue(ra);

                    string strFone = string.Empty;

                    // The inner loop's body ends with break, so it runs at most once per row, and
                    // each row looks only at data[row, 5].
                    for (int row = 1; row <= data.GetLength(0); row++)
                    {
                        for (int col = 0; col < data.GetLength(1); col++)
                        {
                            if (data[row, 5] != null)
                            {
                                strFone = data[row, 5].ToString();
                                if (strFone.Contains("010")) // 폰번호 찾기
                                {
                                    Console.WriteLine($"{strFone}");
                                    if (!폰번호List.Contains(strFone))
                                        폰번호List.Add(strFone);
                                }
                            }

                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // As in ReadCSV, errors are logged and swallowed so the remaining files are still
                // read; the using block disposes the workbook either way.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread but hands the entire job to the UI thread through Invoke, so
        /// the UI thread is busy for the whole save; the Application.DoEvents calls are what let
        /// the progress dialog repaint and deliver a cancel click.
        /// </summary>
        private void SmsCsvSave(object sender, DoWorkEventArgs e)
        {
            // This first sleep runs on the worker thread; the later sleeps run inside Invoke and
            // hold the UI thread.
            Thread.Sleep(500);

            try
            {
                // Cross Thread 방식으로 메인스레드 현재 컨트롤에 접근 및 수정
                Invoke((MethodInvoker)(() =>
                {
                    if (_frm검색창 != null)
                    {
                        string sSearching = "등록된 엑셀파일의 정보를 추출합니다";
                        _frm검색창.Set진행상황(sSearching, Color.Blue);
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(500);
                    }

                    // Each save collects afresh from the files registered now.
                    폰번호List.Clear();
                    // Files are read in list order, so a number that appears in several files
                    // takes the output position of its first occurrence.
                    foreach (string path in 엑셀List)
                    {
                        // Any path without ".csv" in it, in any case, is opened as a workbook.
                        if (path.ToLower().Contains(".csv"))
                            ReadCSV(path);
                        else
                            ReadXLS(path);
                    }

                    if (_frm검색창 != null)
                    {
                        string sSearching = "추출된 전화번호를 저장합니다";
                        _frm검색창.Set진행상황(sSearching, Color.Blue);
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(500);
                    }

                    if (폰번호List.Count > 0)
                    {
                        #region CSV로 저장
                        // Overwrites any existing file, because append is false, and writes with
                        // Encoding.Default; the header row is NO,폰번호.
                        StreamWriter csvWriter = new StreamWriter(_CsvFilePath, false, Encoding.Default);
                        // Column Header 저장
                        string header = "";
                        header += "NO,";
                        header += "폰번호";
                        csvWriter.WriteLine(header);

                        int nCount = 폰번호List.Count;
                        for (int i = 0; i < nCount; i++)
                        {
                            string csvLine = "";

                            // Every fifth number (i = 0, 5, 10, …) shows 1/N, 6/N, 11/N and pumps
                            // messages; because this loop runs on the UI thread, these DoEvents
                            // calls are where a cancel click can reach CSV저장취소 during writing.
                            if (i % 5 == 0)
                            {
                                if (_frm검색창 != null)
                                {
                                    string sDownload = $"저장 진행중: {i + 1} / {nCount}";
                                    _frm검색창.Set진행상황(sDownload, Color.Blue);
                                    Application.DoEvents();
                                }
                            }

                            // On cancel, e.Cancel marks the run as cancelled for
                            // RunWorkerCompleted and the loop stops; the writer is still closed
                            // below, so the rows written so far remain in the file.
                            if (_SmsCSV_SaveWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                Console.WriteLine("CSV 저장취소");
                                break;
                            }
                            else
                            {
                                if (!e.Cancel)
                                {
                                    // Each row holds the 1-based position and the number, for
                                    // example 1,010-1111-2222.
                                    csvLine += $"{i + 1}" + ",";
                                    csvLine += $"{폰번호List[i]}";
                                    csvWriter.WriteLine(csvLine);
                                }
                            }
                        }
                        csvWriter.Close();
                        #endregion
                    }
                }));
            }
            catch (System.Exception ex)
            {
                // Invoke rethrows exceptions from the marshalled job on this thread; the innermost
                // exception's message is then shown in an error box back on the UI thread.
                Console.WriteLine(ex.Message); 
                Invoke((MethodInvoker)(() => Comm.MsgBox.MsgBox.Show(this, ex.GetBaseException().Message, "DB수집마스터-중복번호제거", MessageBoxIcon.Error)));
            }
        }

        /// <summary>
        /// Same collect step as SmsCsvSave, then builds a new workbook in memory and saves it once
        /// at the end to _XlsFilePath.
        /// </summary>
        private void SmsXlsSave(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(500);

            try
            {
                // Cross Thread 방식으로 메인스레드 현재 컨트롤에 접근 및 수정
                Invoke((MethodInvoker)(() =>
                {
                    if (_frm검색창 != null)
                    {
                        string sSearching = "등록된 엑셀파일의 정보를 추출합니다";
                        _frm검색창.Set진행상황(sSearching, Color.Blue);
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(500);
                    }

                    폰번호List.Clear();
                    foreach (string path in 엑셀List)
                    {
                        if (path.ToLower().Contains(".csv"))
                            ReadCSV(path);
                        else
                            ReadXLS(path);
                    }

                    if (_frm검색창 != null)
                    {
                        string sSearching = "추출된 전화번호를 저장합니다";
                        _frm검색창.Set진행상황(sSearching, Color.Blue);
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(500);
                    }

                    if (폰번호List.Count > 0)
                    {
                        #region XLS로 저장
                        ExcelFile excel = ExcelFile.CreateNew();

                        // 시트 삽입
                        excel.Sheets.Add("폰번호");

                        // Header 저장
                        object[,] data = new object[1, 3];

                        // The header row NO, 폰번호 is written starting at A1, and line_counter then
                        // starts at row 2, just below it.
                        data[0, 0] = "NO";
                        data[0, 1] = "폰번호";

                        // 저장(시작)열 번호 구하기
                        int line_counter = 2;

                        RangeAddress ra = new RangeAddress(new CellAddress("A1"), new CellAddress(2, 1));
                        excel.Sheets[excel.Sheets.ActiveSheet.Name].SetValue(true, 1, ra, data);

                        int nCount = 폰번호List.Count;
                        // Numbers go one per row from row 2: i = 0 lands in row 2 as 1 and its
                        // number, i = 1 in row 3, and so on.
                        for (int i = 0; i < nCount; i++)
                        {
                            // Follows line_counter, which rises only when a row is written.
                            string cell_First = "A" + line_counter.ToString();

                            object[,] data2 = new object[1, 5];

                            if (i % 5 == 0)
                            {
                                if (_frm검색창 != null)
                                {
                                    string sDownload = $"저장 진행중: {i + 1} / {nCount}";
                                    _frm검색창.Set진행상황(sDownload, Color.Blue);
                                    Application.DoEvents();
                                }
                            }

                            // A cancel stops the loop, but the save below still runs, so the file
                            // holds the rows written before the cancel.
                            if (_SmsXLS_SaveWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                Console.WriteLine("CSV 저장취소");
                                break;
                            }
                            else
                            {
                                if (!e.Cancel)
                                {
                                    data2[0, 0] = (i + 1).ToString();
                                    data2[0, 1] = 폰번호List[i];

                                    RangeAddress ra2 = new RangeAddress(new CellAddress(cell_First), new CellAddress(2, line_counter));
                                    excel.Sheets[excel.Sheets.ActiveSheet.Name].SetValue(false, 1, ra2, data2);

                                    line_counter++;
                                }
                            }
                        }

                        // The finally disposes the workbook even when SaveAs throws; that
                        // exception then reaches the outer catch through Invoke.
                        try
                        {
                            excel.SaveAs(_XlsFilePath);
                        }
                        finally
                        {
                            if (excel != null)
                            {
                                excel.Dispose();
                                excel = null;
                            }
                        }

                        #endregion
                    }
                }));
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                Invoke((MethodInvoker)(() => Comm.MsgBox.MsgBox.Show(this, ex.GetBaseException().Message, "DB수집마스터-중복번호제거", MessageBoxIcon.Error)));
            }
        }


        #region Code generated by Designer 
        /// <summary>
        /// Designer dispose: releases the components container when disposing and when it exists,
        /// then disposes the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls; the list view has CheckBoxes and OwnerDraw on, which is why the
        /// three draw handlers are wired here and why the narrow, empty-titled first column holds
        /// the checkbox.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.list_엑셀 = new System.Windows.Forms.ListView();
            this.엑셀_chk = new System.Windows.Forms.ColumnHeader();
            this.엑셀_No = new System.Windows.Forms.ColumnHeader();
            this.엑셀_파일명 = new System.Windows.Forms.ColumnHeader();
            this.btn_엑셀CSV선택 = new System.Windows.Forms.Button();
            this.btn_엑셀XLS선택 = new System.Windows.Forms.Button();
            this.btn전체선택 = new System.Windows.Forms.Button();
            this.btn선택삭제 = new System.Windows.Forms.Button();
            this.btn_엑셀CSV저장 = new System.Windows.Forms.Button();
            this.btn_엑셀XLS저장 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn선택삭제);
            this.groupBox1.Controls.Add(this.btn전체선택);
            this.groupBox1.Controls.Add(this.btn_엑셀XLS선택);
            this.groupBox1.Controls.Add(this.btn_엑셀CSV선택);
            this.groupBox1.Controls.Add(this.list_엑셀);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(412, 341);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "폰정보 엑셀파일 등록";
            // 
            // list_엑셀
            // 
            this.list_엑셀.CheckBoxes = true;
            this.list_엑셀.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.엑셀_chk,
            this.엑셀_No,
            this.엑셀_파일명});
            this.list_엑셀.FullRowSelect = true;
            this.list_엑셀.HideSelection = false;
            this.list_엑셀.Location = new System.Drawing.Point(6, 54);
            this.list_엑셀.MultiSelect = false;
            this.list_엑셀.Name = "list_엑셀";
            this.list_엑셀.OwnerDraw = true;
            this.list_엑셀.Size = new System.Drawing.Size(392, 241);
            this.list_엑셀.TabIndex = 8;
            this.list_엑셀.UseCompatibleStateImageBehavior = false;
            this.list_엑셀.View = System.Windows.Forms.View.Details;
            this.list_엑셀.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listview_DrawColumnHeader);
            this.list_엑셀.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listview_DrawItem);
            this.list_엑셀.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listview_DrawSubItem);
            // 
            // 엑셀_chk
            // 
            this.엑셀_chk.Text = "";
            this.엑셀_chk.Width = 25;
            // 
            // 엑셀_No
            // 
            this.엑셀_No.Text = "No";
            this.엑셀_No.Width = 40;
            // 
            // 엑셀_파일명
            // 
            this.엑셀_파일명.Text = "제목";
            this.엑셀_파일명.Width = 300;
            // 
            // btn_엑셀CSV선택
            // 
            this.btn_엑셀CSV선택.Location = new System.Drawing.Point(127, 25);
            this.btn_엑셀CSV선택.Name = "btn_엑셀CSV선택";
            this.btn_엑셀CSV선택.Size = new System.Drawing.Size(128, 25);
            this.btn_엑셀CSV선택.TabIndex = 9;
            this.btn_엑셀CSV선택.Text = "엑셀(CSV)파일 선택";
            this.btn_엑셀CSV선택.UseVisualStyleBackColor = true;
            this.btn_엑셀CSV선택.Click += new System.EventHandler(this.btn_엑셀CSV선택_Click);
            // 
            // btn_엑셀XLS선택
            // 
            this.btn_엑셀XLS선택.Location = new System.Drawing.Point(270, 25);
            this.btn_엑셀XLS선택.Name = "btn_엑셀XLS선택";
            this.btn_엑셀XLS선택.Size = new System.Drawing.Size(128, 25);
            this.btn_엑셀XLS선택.TabIndex = 10;
            this.btn_엑셀XLS선택.Text = "엑셀(xls)파일 선택";
            this.btn_엑셀XLS선택.UseVisualStyleBackColor = true;
            this.btn_엑셀XLS선택.Click += new System.EventHandler(this.btn_엑셀XLS선택_Click);
            // 
            // btn전체선택
            // 
            this.btn전체선택.Location = new System.Drawing.Point(6, 304);
            this.btn전체선택.Name = "btn전체선택";
            this.btn전체선택.Size = new System.Drawing.Size(75, 25);
            this.btn전체선택.TabIndex = 11;
            this.btn전체선택.Text = "전체선택";
            this.btn전체선택.UseVisualStyleBackColor = true;
            this.btn전체선택.Click += new System.EventHandler(this.btn전체선택_Click);
            // 
            // btn선택삭제
            // 
            this.btn선택삭제.Location = new System.Drawing.Point(87, 304);
            this.btn선택삭제.Name = "btn선택삭제";
            this.btn선택삭제.Size = new System.Drawing.Size(75, 25);
            this.btn선택삭제.TabIndex = 12;
            this.btn선택삭제.Text = "선택삭제";
            this.btn선택삭제.UseVisualStyleBackColor = true;
            this.btn선택삭제.Click += new System.EventHandler(this.btn선택삭제_Click);
            // 
            // btn_엑셀CSV저장
            // 
            this.btn_엑셀CSV저장.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btn_엑셀CSV저장.Location = new System.Drawing.Point(18, 369);
            this.btn_엑셀CSV저장.Name = "btn_엑셀CSV저장";
            this.btn_엑셀CSV저장.Size = new System.Drawing.Size(180, 39);
            this.btn_엑셀CSV저장.TabIndex = 1;
            this.btn_엑셀CSV저장.Text = "엑셀(CSV)파일 통합 저장";
            this.btn_엑셀CSV저장.UseVisualStyleBackColor = true;
            this.btn_엑셀CSV저장.Click += new System.EventHandler(this.btn_엑셀CSV저장_Click);
            // 
            // btn_엑셀XLS저장
            // 
            this.btn_엑셀XLS저장.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btn_엑셀XLS저장.Location = new System.Drawing.Point(246, 369);
            this.btn_엑셀XLS저장.Name = "btn_엑셀XLS저장";
            this.btn_엑셀XLS저장.Size = new System.Drawing.Size(180, 39);
            this.btn_엑셀XLS저장.TabIndex = 2;
            this.btn_엑셀XLS저장.Text = "엑셀(XLS)파일 통합 저장";
            this.btn_엑셀XLS저장.UseVisualStyleBackColor = true;
            this.btn_엑셀XLS저장.Click += new System.EventHandler(this.btn_엑셀XLS저장_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(438, 420);
            this.Controls.Add(this.btn_엑셀XLS저장);
            this.Controls.Add(this.btn_엑셀CSV저장);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DB수집마스터-폰번호중복제거";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
