/*
 * Drives the configuration jobs of Form1 that write a value, read it back and refuse bad input,
 * all against the shared board. Most tests follow one pattern: set the controls, check the exact
 * frame returned by Sent, and check the status label. They then blank the controls, read back, and
 * try bad input with Refused. A finally block writes the original value again so the next test
 * finds the board as before. The small helpers keep control access on the form's thread through
 * Ui. LoadTable fills the parameter grids the way a user would, then puts the product choice back
 * while cs_selec is held at 0. Expected frames built with BoardFixture.Frame are derived from the
 * same numbers the test types in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Xunit;

namespace dalrimex.Tests
{
    /// <summary>
    /// The jobs of model code, server address, barcodes, enable flags,
    /// pack buttons, settings 1/2, charge coefficient, batch calibration, cycles, SOC, export,
    /// parameter table, protection read, storage settings and records, parallel count.
    /// </summary>
    [Collection("board")]
    public class TableTests
    {
        /// <summary>
        /// Fixture shared by the whole "board" collection, so state left here is what the next test
        /// class sees.
        /// </summary>
        private readonly BoardFixture b;

        public TableTests(BoardFixture fixture)
        {
            b = fixture;
            // The identification poll that the port opening starts must be over before frames are counted.
            BoardFixture.Until(() => b.Ui(() => !b.Get<Timer>("timer_pack").Enabled && !b.Get<Timer>("timer_bms").Enabled && !b.Get<Timer>("timer_cap").Enabled), 10000);
        }

        // ---- helpers -------------------------------------------------------------------------

        private void Check(string box, bool on)
        {
            // Setting Checked on the UI thread raises CheckedChanged when the value changes, as a
            // user's click would.
            b.Ui(() => b.Get<CheckBox>(box).Checked = on);
        }

        private bool Checked(string box)
        {
            return b.Ui(() => b.Get<CheckBox>(box).Checked);
        }

        private static string Box(string row, int i)
        {
            // Builds control names with a two-digit suffix: ("check_P", 3) gives check_P03,
            // ("check_a", 16) gives check_a16.
            return row + i.ToString("00");
        }

        /// <summary>Chooses the shipped product in comboBox2 and clicks but_tt16, as a user does; the product choice is undone after.</summary>
        private void LoadTable()
        {
            var combo = b.Get<ComboBox>("comboBox2");
            // The selection and label148 are remembered because choosing the product changes both.
            int before = b.Ui(() => combo.SelectedIndex);
            string label = b.Text("label148");
            // 01_BMS16S is the product whose shipped table the grid tests expect.
            b.Ui(() => combo.SelectedItem = "01_BMS16S");
            try
            {
                b.Click("but_tt16");
            }
            finally
            {
                b.Ui(() =>
                {
                    // cs_selec is held at 0 while the old index comes back, then given its
                    // previous value.
                    int selec = b.Get<int>("cs_selec");
                    b.Set("cs_selec", 0);
                    combo.SelectedIndex = before;
                    b.Set("cs_selec", selec);
                    // label148 gets its remembered text back, since the identification test checks
                    // it for 16S.
                    b.Get<Label>("label148").Text = label;
                });
            }
        }

        private string Cell(string grid, int column, int row)
        {
            // Reads a grid cell on the UI thread; a cell with no value gives null.
            return b.Ui(() => (string)b.Get<DataGridView>(grid)[column, row].Value);
        }

        // ---- battery model code --------------------------------------------------------------

        [Fact]
        public void ModelCodeIsWrittenAndReadBackAndALongerOneIsRefused()
        {
            try
            {
                b.Type("textBox9", "BAT-TEST-01");
                // Byte 0C is 12, one more than the 11 characters of BAT-TEST-01, whose ASCII codes
                // follow the 03.
                Assert.Equal(new[] { "5E 01 DC 0C 03 42 41 54 2D 54 45 53 54 2D 30 31 5E E8 0D" }, b.Sent("button135"));
                Assert.Equal("Batt_Modle码设置成功", b.Text("label98"));
                // The box is blanked so the text after button16 can only come from the board.
                b.Type("textBox9", "");
                Assert.Equal(new[] { "5E 01 DC 03 06 00 00 C2 0D" }, b.Sent("button16"));
                Assert.Equal("BAT-TEST-01", b.Text("textBox9"));
                Assert.Equal("读取 Batt_Modle 码成功", b.Text("label98"));

                // 21 characters, one over the 20-character limit, are refused before sending.
                b.Type("textBox9", "ABCDEFGHIJKLMNOPQRSTU");
                Assert.Equal("Batt model码最大为20位!", b.Refused("button135"));
            }
            finally
            {
                // Writes BAT-48V100AH back, the code the silent-board test also types.
                b.Type("textBox9", "BAT-48V100AH");
                b.Click("button135");
            }
        }

        // ---- remote server -------------------------------------------------------------------

        [Fact]
        public void ServerAddressAndPortAreWrittenAndReadBackAndABadOctetIsRefused()
        {
            string[] ip = { "text_ip1", "text_ip2", "text_ip3", "text_ip4" };
            try
            {
                b.Ui(() => { for (int i = 0; i < 4; i++) b.Get<TextBox>(ip[i]).Text = new[] { "10", "0", "0", "7" }[i]; b.Get<TextBox>("text_ip5").Text = "502"; });
                Assert.Equal(new[] { "5E 01 FE 05 01 0A 00 00 07 DC 0D" }, b.Sent("button84"));
                Assert.Equal("设置远程服务器地址成功", b.Text("label98"));
                Assert.Equal(new[] { "5E 01 FE 05 02 00 00 01 F6 0A 0D" }, b.Sent("button82"));
                Assert.Equal("设置远程服务器端口成功", b.Text("label98"));

                // Boxes are filled with x and blanked so the read-back must overwrite all five.
                b.Ui(() => { foreach (string t in ip) b.Get<TextBox>(t).Text = "x"; b.Get<TextBox>("text_ip5").Text = ""; });
                b.Click("button85");
                Assert.Equal("读取远程服务器地址成功", b.Text("label98"));
                Assert.Equal(new[] { "10", "0", "0", "7" }, ip.Select(b.Text));
                b.Click("button83");
                Assert.Equal("读取远程服务器端口成功", b.Text("label98"));
                Assert.Equal("502", b.Text("text_ip5"));

                // 256 is outside an octet's 0..255 and "port" is not a number; both get the same
                // refusal.
                b.Type("text_ip2", "256");
                Assert.Equal("数据输入有误，请重新输入。", b.Refused("button84"));
                b.Type("text_ip5", "port");
                Assert.Equal("数据输入有误，请重新输入。", b.Refused("button82"));
            }
            finally
            {
                b.Ui(() => { for (int i = 0; i < 4; i++) b.Get<TextBox>(ip[i]).Text = new[] { "192", "168", "1", "100" }[i]; b.Get<TextBox>("text_ip5").Text = "8080"; });
                b.Click("button84");
                b.Click("button82");
            }
        }

        // ---- barcodes ------------------------------------------------------------------------

        [Fact]
        public void BarcodesAreReadAndABadChecksumIsReported()
        {
            // The five barcode boxes are emptied so every value checked is from this read.
            b.Ui(() => { for (int i = 1; i <= 5; i++) b.Get<TextBox>("text_code" + i).Text = ""; });
            // The barcode request is the one frame in this class that starts with 7E rather than
            // 5E.
            Assert.Equal(new[] { "7E 32 30 30 31 34 41 35 31 30 30 30 30 46 44 41 32 0D" }, b.Sent("but_code6"));
            Assert.Equal("读取条码成功", b.Text("label98"));
            Assert.Equal(new[] { "BC0001", "01", "PK0001", "02", "03" }, Enumerable.Range(1, 5).Select(i => b.Text("text_code" + i)));
            // now_data[0] packs the first two characters of BC0001 high byte first: 'B' * 256 +
            // 'C' = 66 * 256 + 67 = 16963.
            Assert.Equal('B' * 256 + 'C', b.Get<int[]>("now_data")[0]);

            // After badsum the reply fails the check and label98 reports it instead of filling the
            // boxes.
            b.Board("badsum");
            b.Click("but_code6");
            Assert.Equal("校验有误", b.Text("label98"));
        }

        // ---- protection and alarm enable flags -----------------------------------------------

        [Fact]
        public void ProtectionAndAlarmFlagsAreWrittenAndReadBackWithSelectAll()
        {
            try
            {
                // One row each for the protection and alarm flags: select-all box, write and read
                // buttons, boxes to clear, the sub-code byte and the label wording.
                foreach (var row in new[] { new { box = "check_P", all = "checkBox2", write = "button136", read = "button101", off = new[] { 3, 10 }, sub = 1, name = "保护参数配置状态" },
                                            new { box = "check_a", all = "checkBox10", write = "button100", read = "button104", off = new[] { 1, 16 }, sub = 2, name = "告警参数配置状态" } })
                {
                    // Unchecking and then clicking the select-all box leaves it checked, which
                    // must check all 16 flags.
                    Check(row.all, false);
                    b.Click(row.all);
                    Assert.True(Enumerable.Range(1, 16).All(i => Checked(Box(row.box, i))));
                    foreach (int i in row.off)
                        Check(Box(row.box, i), false);
                    // Flags 1..8 set bits 0..7 of lo and flags 9..16 bits 0..7 of hi; clearing 3
                    // and 10 gives lo 0xFB and hi 0xFD, and clearing 1 and 16 gives lo 0xFE and hi
                    // 0x7F.
                    int hi = 0, lo = 0;
                    for (int i = 1; i <= 16; i++)
                        if (!row.off.Contains(i)) { if (i <= 8) lo |= 1 << (i - 1); else hi |= 1 << (i - 9); }
                    Assert.Equal(new[] { BoardFixture.Frame(0x5E, 1, 0xD5, 3, row.sub, hi, lo) }, b.Sent(row.write));
                    Assert.Equal("设置" + row.name + "成功", b.Text("label98"));

                    // A second click clears all 16, so the read must set exactly the written
                    // pattern again.
                    b.Click(row.all);
                    Assert.DoesNotContain(true, Enumerable.Range(1, 16).Select(i => Checked(Box(row.box, i))));
                    b.Click(row.read);
                    Assert.Equal("读取" + row.name + "成功", b.Text("label98"));
                    Assert.Equal(Enumerable.Range(1, 16).Select(i => !row.off.Contains(i)), Enumerable.Range(1, 16).Select(i => Checked(Box(row.box, i))));
                }
            }
            finally
            {
                // Leaves all 32 flags on at the board and both select-all boxes off.
                foreach (string box in new[] { "check_P", "check_a" })
                    for (int i = 1; i <= 16; i++)
                        Check(Box(box, i), true);
                Check("checkBox2", false);
                Check("checkBox10", false);
                b.Click("button136");
                b.Click("button100");
            }
        }

        // ---- pack selection ------------------------------------------------------------------

        [Fact]
        public void PackButtonSelectsThePackAndTheCountAndCyclicChoicesAreTaken()
        {
            // Button colours and the three fields are saved so finally can put the selection back.
            var colors = b.Ui(() => Enumerable.Range(0, 32).Select(i => b.Get<Button>("but_pc" + i).BackColor).ToArray());
            int flag = b.Get<int>("data_flog"), packs = b.Get<int>("pack_send1"), cyclic = b.Get<int>("com_sein");
            try
            {
                // data_flog follows the pack button clicked; the chosen button turns LightGreen
                // and the previous one Transparent.
                b.Click("but_pc5");
                Assert.Equal(5, b.Get<int>("data_flog"));
                b.Click("but_pc0");
                Assert.Equal(0, b.Get<int>("data_flog"));
                Assert.Equal(Color.LightGreen, b.Ui(() => b.Get<Button>("but_pc0").BackColor));
                Assert.Equal(Color.Transparent, b.Ui(() => b.Get<Button>("but_pc5").BackColor));

                // Choosing 4 in comp_1 sets pack_send1 to 4.
                b.Ui(() => b.Get<ComboBox>("comp_1").SelectedItem = "4");
                Assert.Equal(4, b.Get<int>("pack_send1"));
                // With timer_jiankong running, choosing 3 in comboBox9 sets both com_sein and
                // pack_send1 to 3.
                b.Ui(() => { b.Get<Timer>("timer_jiankong").Enabled = true; b.Get<ComboBox>("comboBox9").SelectedItem = "3"; });
                Assert.Equal(3, b.Get<int>("com_sein"));
                Assert.Equal(3, b.Get<int>("pack_send1"));
                // Choosing 1 sets pack_send1 to 0 and stops timer_jiankong.
                b.Ui(() => b.Get<ComboBox>("comboBox9").SelectedItem = "1");
                Assert.Equal(0, b.Get<int>("pack_send1"));
                Assert.False(b.Ui(() => b.Get<Timer>("timer_jiankong").Enabled));
            }
            finally
            {
                b.Ui(() => { for (int i = 0; i < 32; i++) b.Get<Button>("but_pc" + i).BackColor = colors[i]; b.Get<Timer>("timer_jiankong").Enabled = false; });
                b.Set("data_flog", flag);
                b.Set("pack_send1", packs);
                b.Set("com_sein", cyclic);
            }
        }

        // ---- parallel battery count ----------------------------------------------------------

        [Fact]
        public void ParallelCountIsReadAndOnlyThatManyPackButtonsStayEnabled()
        {
            try
            {
                // The board answers one pack, so only but_pc0 stays enabled and the other 31 are
                // disabled.
                Assert.Equal(new[] { "5E 01 DB 03 32 00 00 DA 0D" }, b.Sent("button23"));
                Assert.Equal("1", b.Text("text_bj1"));
                Assert.Equal("读取并机电池数量成功", b.Text("lab_bj1"));
                Assert.Equal(new[] { true }.Concat(Enumerable.Repeat(false, 31)), b.Ui(() => Enumerable.Range(0, 32).Select(i => b.Get<Button>("but_pc" + i).Enabled).ToArray()));
            }
            finally
            {
                // Re-enables all 32 pack buttons for the tests that use them.
                b.Ui(() => { for (int i = 0; i < 32; i++) b.Get<Button>("but_pc" + i).Enabled = true; });
            }
        }

        // ---- settings 1 and 2 ----------------------------------------------------------------

        [Fact]
        public void SettingsOneAndTwoAreWrittenAndReadBack()
        {
            try
            {
                // Index 4 of com_pc1 goes out as 11 and index 1 of com_pc2 as 09; the read-back
                // shows them as 0x11 and 0x09.
                b.Ui(() => { b.Get<ComboBox>("com_pc1").SelectedIndex = 4; b.Get<ComboBox>("com_pc2").SelectedIndex = 1; });
                Assert.Equal(new[] { "5E 01 F8 02 00 11 DE 0D" }, b.Sent("button193"));
                Assert.Equal("设置设置1成功", b.Text("labp_6"));
                Assert.Equal(new[] { "5E 01 FA 02 00 09 CA 0D" }, b.Sent("button194"));
                Assert.Equal("设置设置2成功", b.Text("labp_6"));

                // Both boxes are reset to index 0 so the read-back has to change them.
                b.Ui(() => { b.Get<ComboBox>("com_pc1").SelectedIndex = 0; b.Get<ComboBox>("com_pc2").SelectedIndex = 0; });
                b.Click("button192");
                Assert.Equal("读取设置1成功", b.Text("labp_6"));
                Assert.Equal("0x11", b.Text("com_pc1"));
                b.Click("button195");
                Assert.Equal("读取设置2成功", b.Text("labp_6"));
                Assert.Equal("0x09", b.Text("com_pc2"));
            }
            finally
            {
                b.Ui(() => { b.Get<ComboBox>("com_pc1").SelectedIndex = 0; b.Get<ComboBox>("com_pc2").SelectedIndex = 0; });
                b.Click("button193");
                b.Click("button194");
            }
        }

        // ---- charge current coefficient -----------------------------------------------------

        [Fact]
        public void ChargeCoefficientIsWrittenAndReadBackAndOutOfRangeIsRefused()
        {
            try
            {
                // 1.234 is sent times 1000: 1234 = 0x04D2, high byte first.
                b.Type("textBox41", "1.234");
                Assert.Equal(new[] { "5E 01 FF 02 04 D2 42 0D" }, b.Sent("button197"));
                Assert.Equal("设置充电电流采样系数成功", b.Text("label98"));
                b.Type("textBox41", "");
                // The read request carries no data byte.
                Assert.Equal(new[] { "5E 01 FE 00 FC 0D" }, b.Sent("button196"));
                Assert.Equal("1.234", b.Text("textBox41"));
                Assert.Equal("读取充电电流采样系数成功", b.Text("label98"));

                // 0.4 and 2.001 sit just outside the allowed range and are refused; a non-number
                // gets its own text.
                b.Type("textBox41", "0.4");
                Assert.Equal("数据范围0.5--2.000!", b.Refused("button197"));
                b.Type("textBox41", "2.001");
                Assert.Equal("数据范围0.5--2.000!", b.Refused("button197"));
                b.Type("textBox41", "abc");
                Assert.Equal("数据输入有误!", b.Refused("button197"));
            }
            finally
            {
                // Writes 1.000 back to the board.
                b.Type("textBox41", "1.000");
                b.Click("button197");
            }
        }

        // ---- batch calibration ---------------------------------------------------------------

        [Fact]
        public void BatchCalibrationSendsOneFramePerCellAndReportsEach()
        {
            try
            {
                // Three cells at 3300 mV for point A and 3400 mV for point B.
                b.Ui(() => b.Get<NumericUpDown>("numericUpDown34").Value = 3);
                b.Type("textBox22", "3300");
                b.Type("textBox40", "3400");
                // Cell n uses slot 2n-1 for point A and 2n for point B, matching slots 01 and 02
                // in the single-cell test.
                foreach (var point in new[] { new { button = "button116", timer = "timer_jzA", mv = 3300, slot = new[] { 1, 3, 5 } },
                                              new { button = "button128", timer = "timer_zjB", mv = 3400, slot = new[] { 2, 4, 6 } } })
                {
                    int mark = b.Lines().Length;
                    // Click answers the confirmation with Yes and returns its text, which names
                    // CELL1-CELL3.
                    Assert.Equal(new[] { "确认对CELL1-CELL3进行校正？" }, b.Click(point.button, DialogResult.Yes));
                    // The frames go out from the timer, so the test waits up to 10 s for it to
                    // stop.
                    BoardFixture.Until(() => !b.Ui(() => b.Get<Timer>(point.timer).Enabled), 10000);
                    // The voltage is split high byte first: 3300 gives 0C E4 and 3400 gives 0D 48.
                    Assert.Equal(point.slot.Select(s => BoardFixture.Frame(0x5E, 1, 0xD6, 4, s, 2, point.mv >> 8, point.mv & 0xFF)), b.Received(mark));
                    // richTextBox5 must hold one success line per cell, with blank lines dropped.
                    Assert.Equal(Enumerable.Range(1, 3).Select(n => point.mv + "mV-CELL" + n + "校准成功"),
                        b.Text("richTextBox5").Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
                }

                int before = b.Lines().Length;
                // Answering No sends nothing within 1.5 s and leaves timer_jzA off.
                b.Click("button116", DialogResult.No);
                Thread.Sleep(1500);
                Assert.Empty(b.Received(before));
                Assert.False(b.Ui(() => b.Get<Timer>("timer_jzA").Enabled));

                // A voltage box emptied during the run stops it with one message.
                b.Type("textBox22", "");
                // Tick runs timer_jzA once and returns the message boxes it raised.
                Assert.Equal(new[] { "数据输入有误!" }, b.Tick("timer_jzA"));
                Assert.False(b.Ui(() => b.Get<Timer>("timer_jzA").Enabled));
            }
            finally
            {
                // Stops both timers and puts the cell count back to 16.
                b.Ui(() => { b.Get<Timer>("timer_jzA").Enabled = b.Get<Timer>("timer_zjB").Enabled = false; b.Get<NumericUpDown>("numericUpDown34").Value = 16; });
            }
        }

        // ---- cycle count ---------------------------------------------------------------------

        [Fact]
        public void CycleCountIsWrittenAndReadBackAndTooLargeIsRefused()
        {
            try
            {
                b.Type("textBox44", "300");
                // 300 = 0x012C goes out as 01 2C.
                Assert.Equal(new[] { "5E 01 DB 03 2B 01 2C 14 0D" }, b.Sent("button200"));
                Assert.Equal("设置循环次数成功", b.Text("label98"));
                b.Type("textBox44", "");
                Assert.Equal(new[] { "5E 01 DB 03 2C 00 00 C2 0D" }, b.Sent("button199"));
                Assert.Equal("300", b.Text("textBox44"));
                Assert.Equal("读取循环次数成功", b.Text("label98"));

                // 65536 is one above the 16-bit maximum; "many" is not a number.
                b.Type("textBox44", "65536");
                Assert.Equal("Start数据不能大于65535!", b.Refused("button200"));
                b.Type("textBox44", "many");
                Assert.Equal("数据输入有误!", b.Refused("button200"));
            }
            finally
            {
                // Writes 0 back as the cycle count.
                b.Type("textBox44", "0");
                b.Click("button200");
            }
        }

        // ---- SOC thresholds ------------------------------------------------------------------

        [Fact]
        public void SocStartAndStopAreWrittenAndReadBackAndAbove100IsRefused()
        {
            try
            {
                b.Type("textBox43", "30");
                b.Type("textBox42", "90");
                // Start 30 = 0x1E and stop 90 = 0x5A travel in one frame.
                Assert.Equal(new[] { "5E 01 DB 03 11 1E 5A 14 0D" }, b.Sent("button202"));
                Assert.Equal("设置SOC成功", b.Text("label98"));
                b.Type("textBox43", "");
                b.Type("textBox42", "");
                Assert.Equal(new[] { "5E 01 DB 03 12 00 00 DA 0D" }, b.Sent("button201"));
                Assert.Equal("读取SOC成功", b.Text("label98"));
                Assert.Equal(new[] { "30", "90" }, new[] { b.Text("textBox43"), b.Text("textBox42") });

                // 101 is refused on each side; start is set back to 30 so only the stop check can
                // fail.
                b.Type("textBox43", "101");
                Assert.Equal("Start数据不能大于100!", b.Refused("button202"));
                b.Type("textBox43", "30");
                b.Type("textBox42", "101");
                Assert.Equal("Stop数据不能大于100!", b.Refused("button202"));
            }
            finally
            {
                // Writes start 20 and stop 95 back to the board.
                b.Type("textBox43", "20");
                b.Type("textBox42", "95");
                b.Click("button202");
            }
        }

        // ---- export --------------------------------------------------------------------------

        [Fact]
        public void ExportReportsTheEmptyTableAndWritesTheRowsOfAFilledOne()
        {
            var grid = b.Get<DataGridView>("dvg2");
            var opened = new List<Form>();
            // With dvg2 empty the export shows the empty-table message and opens no form, so
            // opened stays empty.
            Assert.Equal(new[] { "表格没有任何内容" }, b.Run(() => BoardFixture.Raise(b.Get<Control>("button198"), "OnClick"), DialogResult.OK, opened.Add));
            Assert.Empty(opened);

            // The storage-record reader that fills dvg2 is not in the program: the rows are put in as it would.
            string file = Path.Combine(Path.GetTempPath(), "bms_story_" + Guid.NewGuid().ToString("N") + ".csv");
            b.Ui(() =>
            {
                grid.Rows.Add("1", "2024-05-01 12:00:00", "53.2", "-10.5", "80");
                grid.Rows.Add("2", "2024-05-01 12:01:00", "53.1", "-10.4", "79");
                grid.Rows.Add("3", "2024-05-01 12:02:00", "53.0", "0", "78");
            });
            try
            {
                bool saved = false;
                // The callback walks the dialog's controls with a stack, finds the file-name box
                // whose text starts with "BMS_Story ", puts the temp path in it and presses Save;
                // saved makes any later call do nothing.
                b.Run(() => BoardFixture.Raise(b.Get<Control>("button198"), "OnClick"), DialogResult.Yes, dialog =>
                {
                    var all = new List<Control>();
                    var todo = new Stack<Control>(dialog.Controls.Cast<Control>());
                    while (todo.Count > 0) { var c = todo.Pop(); all.Add(c); foreach (Control k in c.Controls) todo.Push(k); }
                    var name = all.OfType<ComboBox>().FirstOrDefault(c => c.Text.StartsWith("BMS_Story "));
                    if (saved || name == null)
                        return;
                    saved = true;
                    name.Text = file;
                    all.OfType<Button>().First(c => c.Text == "Save").PerformClick();
                });
                Assert.True(saved);
                // save_flog is 1 after a successful save.
                Assert.Equal(1, b.Get<int>("save_flog"));
                // Each row ends in a comma and its fourth and fifth columns are written as
                // ="value"; the last line is an empty row beyond the three added.
                Assert.Equal(new[]
                {
                    "序号,记录时间,总电压(V),电流(A),SOC(%),",
                    "1,2024-05-01 12:00:00,53.2,=\"-10.5\",=\"80\",",
                    "2,2024-05-01 12:01:00,53.1,=\"-10.4\",=\"79\",",
                    "3,2024-05-01 12:02:00,53.0,=\"0\",=\"78\",",
                    ",,,=\"\",=\"\","
                }, File.ReadAllLines(file));
            }
            finally
            {
                // Clears the grid and deletes the temp file even when an assert fails.
                b.Ui(() => grid.Rows.Clear());
                File.Delete(file);
            }
        }

        // ---- parameter table -----------------------------------------------------------------

        [Fact]
        public void ParameterTableLoadsTheShippedCsvIntoTheFourGrids()
        {
            // English chosen in 语言 gives the English headers and names.
            b.Ui(() => b.Get<ComboBox>("comboBox3").SelectedIndex = 1);
            try
            {
                LoadTable();
                // In English, dvg6's name header is Name and row 1 is the cell over-voltage entry.
                Assert.Equal(new[] { "Name", "Cell OV protection" }, new[] { b.Ui(() => b.Get<DataGridView>("dvg6").Columns[1].HeaderText), Cell("dvg6", 1, 1) });
            }
            finally
            {
                b.Ui(() => b.Get<ComboBox>("comboBox3").SelectedIndex = 0);
            }
            // Loaded again in Chinese for the checks below.
            LoadTable();
            // Row 1 of dvg6 holds number, name, value, unit and min/max range.
            Assert.Equal(new[] { "1", "单体过压保护", "3.65", "V", "3.0/4.2" }, Enumerable.Range(0, 5).Select(c => Cell("dvg6", c, 1)));
            // Row 0 is a grey group heading rather than a parameter.
            Assert.Equal("单体电压", Cell("dvg6", 1, 0));
            Assert.Equal(Color.LightGray, b.Ui(() => b.Get<DataGridView>("dvg6")[1, 0].Style.BackColor));
            // Rows 6 and 13 have no name; concatenating them also passes if either cell is null.
            Assert.Equal("", Cell("dvg6", 1, 6) + Cell("dvg6", 1, 13));
            Assert.Equal("断路器型号", Cell("dvg6", 1, 57));
            // dvg16 holds the 48 alarm rows, indices 0..47.
            Assert.Equal(new[] { "告警参数1", "告警参数48" }, new[] { Cell("dvg16", 1, 0), Cell("dvg16", 1, 47) });
            // dvg_cs1 and dvg8 list protection and alarm rows together; row 106 carries the last
            // alarm, numbered 107 in dvg8.
            Assert.Equal(new[] { "1", "告警参数48", "480", "", "0/1000" }, Enumerable.Range(0, 5).Select(c => Cell("dvg_cs1", c, 106)));
            Assert.Equal(new[] { "2", "1", "单体过压保护", "Cell OV protection", "3.65", "3.0", "4.2", "V", "1" }, Enumerable.Range(0, 9).Select(c => Cell("dvg8", c, 1)));
            Assert.Equal("107", Cell("dvg8", 0, 106));
            // 58 protection rows (dvg6 ends at row 57) and 48 alarm rows.
            Assert.Equal(new[] { 58, 48 }, new[] { b.Get<int>("protect_count"), b.Get<int>("alarm_count") });
            // prot_set_b holds one value per table row: 3.65 at 1, 10 at 100 and 480 at 147.
            Assert.Equal(new[] { 3.65, 10, 480 }, new[] { b.Get<double[]>("prot_set_b")[1], b.Get<double[]>("prot_set_b")[100], b.Get<double[]>("prot_set_b")[147] });
            // Limits come from the range column: 3.0/4.2 for protection row 1 and 0/1000 for alarm
            // row 47.
            Assert.Equal(new[] { 3.0, 4.2, 0, 1000 }, new[] { b.Get<double[]>("pr_wr_dmin2")[1], b.Get<double[]>("pr_wr_dmax2")[1], b.Get<double[]>("al_wr_dmin2")[47], b.Get<double[]>("al_wr_dmax2")[47] });
        }

        // ---- protection read -----------------------------------------------------------------

        [Fact]
        public void ProtectionReadListsEverySlotAndCountsTheSlotsTheBoardLeavesUnanswered()
        {
            LoadTable();
            // The 53 registers in read order; some appear twice (1, 32, 36, 42), so the check is
            // on order and not on a set.
            int[] registers = { 6, 8, 7, 9, 11, 10, 42, 44, 43, 46, 48, 47, 53, 45, 14, 15, 18, 19, 16, 17, 20, 21, 22, 24, 23, 28, 30, 29, 25, 27, 26,
                                31, 33, 32, 232, 234, 233, 32, 36, 34, 38, 42, 40, 12, 13, 36, 56, 80, 62, 37, 50, 1, 1 };
            int mark = b.Lines().Length;
            // The board falls silent after answering 50 of the 53 register reads.
            var silence = new Thread(() =>
            {
                try
                {
                    // The watcher waits up to 60 s for 50 read frames, then silences the board; a
                    // timeout is swallowed so Join still returns.
                    BoardFixture.Until(() => b.Received(mark).Count(l => l.StartsWith("5E 01 FF 01")) >= 50, 60000);
                    b.Board("silent");
                }
                catch (TimeoutException)
                {
                }
            });
            silence.Start();
            try
            {
                // The click runs the whole read; Join then makes sure the watcher has finished.
                b.Click("but_tt7");
                silence.Join();
            }
            finally
            {
                // Sets the board talking again even if the click or Join throws.
                b.Board("talk");
            }
            // All 53 read frames go out, including the 3 that get no answer.
            Assert.Equal(registers.Select(r => BoardFixture.Frame(0x5E, 1, 0xFF, 1, r)), b.Received(mark).Where(l => l.StartsWith("5E 01 FF 01")));
            string[] lines = b.Text("rich_tt1").Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray();
            Assert.Equal(53, lines.Length);
            // The first 50 lines are a name, a full-width colon and digits.
            Assert.All(lines.Take(50), l => Assert.Matches("^[^：]*：[0-9]+$", l));
            // Registers outside the named set answer RR×100; slot k is named by its dvg6 row.
            Assert.Equal(new[] { "放电低温保护：4200", "充电过流保护：1400", "直流母线欠压：2200", "组功率告警：23200", "单体满充电压：5600", "预充回路时间保护：3700" },
                new[] { 6, 14, 22, 34, 46, 49 }.Select(k => lines[k]));
            Assert.Equal(new[] { "SOH保护 读取失败", "断路器状态 读取失败", "断路器型号 读取失败" }, lines.Skip(50));
            // fail_fd counts the unanswered slots, and lab_tt2 reports 53 read and 3 failed.
            Assert.Equal(3, b.Get<int>("fail_fd"));
            Assert.Equal("共读取53个参数，失败3个", b.Text("lab_tt2"));
        }

        // ---- storage settings ----------------------------------------------------------------

        [Fact]
        public void StorageSpeedAndIntervalAreWrittenAndReadBackAndTheCountIsRead()
        {
            var speed = b.Get<NumericUpDown>("num_big2");
            var interval = b.Get<NumericUpDown>("num_big3");
            try
            {
                b.Ui(() => { speed.Value = 25; interval.Value = 30; });
                // Speed 25 = 0x19 goes out after E1 and interval 30 = 0x1E after 11, both as two
                // bytes.
                Assert.Equal(new[] { "5E 01 D0 03 E1 00 19 58 0D" }, b.Sent("but_big5"));
                Assert.Equal("写入读取速度成功", b.Text("lab_big4"));
                Assert.Equal(new[] { "5E 01 D0 03 11 00 1E E2 0D" }, b.Sent("but_big8"));
                Assert.Equal("写入间隔时间成功", b.Text("lab_big4"));

                // Both boxes are zeroed so the reads must restore 25 and 30.
                b.Ui(() => { speed.Value = 0; interval.Value = 0; });
                b.Click("but_big6");
                Assert.Equal("读取读取速度成功", b.Text("lab_big4"));
                b.Click("but_big9");
                Assert.Equal("读取间隔时间成功", b.Text("lab_big4"));
                Assert.Equal(new[] { 25m, 30m }, b.Ui(() => new[] { speed.Value, interval.Value }));
                // Replies cut short fail the echo check and leave both values as they are.
                b.Board("short 5");
                b.Click("but_big6");
                Assert.Equal("读取读取速度失败", b.Text("lab_big4"));
                b.Board("short 5");
                b.Click("but_big9");
                Assert.Equal("读取间隔时间失败", b.Text("lab_big4"));
                Assert.Equal(new[] { 25m, 30m }, b.Ui(() => new[] { speed.Value, interval.Value }));

                b.Type("text_big2", "");
                // The count request carries one byte, and any number of digits is accepted back.
                Assert.Equal(new[] { "5E 01 D0 01 19 DE 0D" }, b.Sent("but_big7"));
                Assert.Equal("读取记录数量成功", b.Text("lab_big4"));
                Assert.Matches("^[0-9]+$", b.Text("text_big2"));
            }
            finally
            {
                // Writes speed 10 and interval 60 back.
                b.Ui(() => { speed.Value = 10; interval.Value = 60; });
                b.Click("but_big5");
                b.Click("but_big8");
            }
        }

        // ---- stop reading records ------------------------------------------------------------

        [Fact]
        public void StopReadingRecordsStopsBothRecordTimersWithoutSending()
        {
            // Both record timers are started; neither button sends a frame, each writes the stop
            // text to its own label, and both timers are off afterwards.
            b.Ui(() => { b.Get<Timer>("timer_Save2").Enabled = true; b.Get<Timer>("timer_save").Enabled = true; });
            Assert.Empty(b.Sent("but_big2"));
            Assert.Equal("停止读取存储记录", b.Text("lab_big4"));
            Assert.Empty(b.Sent("button131"));
            Assert.Equal("停止读取存储记录", b.Text("label112"));
            Assert.False(b.Ui(() => b.Get<Timer>("timer_Save2").Enabled || b.Get<Timer>("timer_save").Enabled));
        }

        // ---- delete records ------------------------------------------------------------------

        [Fact]
        public void RecordsAreDeletedOnlyWithThePasswordAndConfirmation()
        {
            try
            {
                // One wrong digit is refused with the password message.
                b.Type("text_big1", "111112");
                Assert.Equal("密码错误，请与管理员联系！", b.Refused("but_big3"));

                b.Type("text_big1", "111111");
                int mark = b.Lines().Length;
                // Cancelling the confirmation sends nothing.
                Assert.Equal(new[] { "确认要删除历史数据吗？" }, b.Click("but_big3", DialogResult.Cancel));
                Assert.Empty(b.Received(mark));

                // The next click goes through: one delete frame, the success text, and dvg3 left
                // without columns.
                Assert.Equal(new[] { "5E 01 D0 01 1F DE 0D" }, b.Sent("but_big3"));
                Assert.Equal("删除历史记录成功", b.Text("lab_big4"));
                Assert.Equal(0, b.Ui(() => b.Get<DataGridView>("dvg3").Columns.Count));
                // After the delete the record count reads 0.
                b.Click("but_big7");
                Assert.Equal("0", b.Text("text_big2"));

                // The password is the administrator password of set.txt (line 11), read at the start.
                string file = Path.Combine(b.Dir, "set.txt");
                string[] saved = File.ReadAllLines(file);
                try
                {
                    // Keeps the first 11 lines of set.txt and puts 222222 after them, at index 11.
                    File.WriteAllLines(file, saved.Take(11).Concat(new[] { "222222" }));
                    // A fresh Form1 reads that file when created, so 111111 is now refused; the
                    // form is disposed without being shown.
                    Assert.Equal(new[] { "密码错误，请与管理员联系！" }, b.Run(() =>
                    {
                        var form = new Form1();
                        form.Controls.Find("text_big1", true)[0].Text = "111111";
                        BoardFixture.Raise(form.Controls.Find("but_big3", true)[0], "OnClick");
                        form.Dispose();
                    }));
                }
                finally
                {
                    // Restores set.txt so later forms see the old password.
                    File.WriteAllLines(file, saved);
                }
            }
            finally
            {
                b.Type("text_big1", "");
            }
        }

        // ---- failure texts -------------------------------------------------------------------

        [Fact]
        public void SilentBoardGivesEachJobItsFailureText()
        {
            // Valid inputs make each job reach the board instead of being refused before sending.
            b.Type("textBox9", "BAT-48V100AH");
            b.Type("text_big1", "111111");
            b.Board("silent");
            try
            {
                // Each entry is the button, the label it reports in, and the failure text expected
                // from a silent board.
                var expected = new[]
                {
                    new[] { "button16", "label98", "读取Batt_Modle码失败" },
                    new[] { "button135", "label98", "Batt_Modle码设置失败" },
                    new[] { "button85", "label98", "读取远程服务器地址 失败" },
                    new[] { "but_code6", "label98", "读取条码失败" },
                    new[] { "button101", "label98", "读取保护参数配置状态 失败" },
                    new[] { "button192", "labp_6", "读取设置1 失败" },
                    new[] { "button196", "label98", "读取充电电流采样系数失败" },
                    new[] { "button199", "label98", "读取循环次数失败" },
                    new[] { "button201", "label98", "读取SOC失败" },
                    new[] { "but_big6", "lab_big4", "读取读取速度失败" },
                    new[] { "but_big7", "lab_big4", "读取记录数量失败" },
                    new[] { "but_big3", "lab_big4", "删除历史记录失败" },
                    new[] { "button23", "lab_bj1", "读取并机电池数量 失败" },
                };
                foreach (string[] e in expected)
                {
                    b.Click(e[0]);
                    // The button name is put in front of both sides so a failed assert shows which
                    // job broke.
                    Assert.Equal(e[0] + ": " + e[2], e[0] + ": " + b.Text(e[1]));
                }
            }
            finally
            {
                // Sets the board talking again and clears the password box for later tests.
                b.Board("talk");
                b.Type("text_big1", "");
            }
        }
    }
}
