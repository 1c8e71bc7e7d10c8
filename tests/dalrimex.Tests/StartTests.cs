/*
 * Exercises the serial link and the everyday single-button jobs of Form1 through the shared
 * BoardFixture. Each test drives controls by name with Click, Type and Ui, then checks the status
 * text. Where the wire format matters, it also checks the exact frames logged after a mark taken
 * from Lines().Length. Private fields such as com_njy and read_t are read or poked with Get<T>,
 * and the board's behaviour is switched with Board(...). All tests share one form and one open
 * port, so a test that closes the port, changes the language or edits a file puts it back before
 * it ends, mostly in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dalrimex.Tests
{
    /// <summary>The start, the serial link and the everyday jobs, against the stand-in.</summary>
    [Collection("board")]
    public class StartTests
    {
        /// <summary>
        /// Fixture shared by every class in the "board" collection; xUnit runs those classes one at
        /// a time, so whatever a test leaves on the form or board is what the next test starts
        /// from.
        /// </summary>
        private readonly BoardFixture b;

        public StartTests(BoardFixture fixture)
        {
            b = fixture;
        }

        [Fact]
        public void PortClosesAndReopensAndAClosedPortSendsNothing()
        {
            // button93 toggles the port: this first click closes it, and its caption switches to
            // the wording checked next.
            b.Click("button93");
            Assert.Equal("打开串口", b.Text("button93"));
            // Mark taken while the port is closed; the read on button7 must add nothing past it.
            int mark = b.Lines().Length;
            b.Click("button7");
            Assert.Empty(b.Received(mark));
            // The second click reopens the port, the caption switches back, and com_njy must read
            // 1 again.
            b.Click("button93");
            Assert.Equal("关闭串口", b.Text("button93"));
            Assert.Equal(1, b.Get<int>("com_njy"));
        }

        [Fact]
        public void IdentificationPollFillsSnVersionModelAndCapacity()
        {
            // With the port closed the capacity box and the BMS text can be blanked, so the values
            // seen after reopening can only come from the poll the reopen starts.
            b.Click("button93");
            b.Ui(() => { b.Get<NumericUpDown>("numericUpDown35").Value = 0; b.Get<TextBox>("textBox3").Text = ""; });
            b.Click("button93");
            // The poll runs on timers, so the test waits up to 10 s for the capacity box to show
            // 100 before checking the SN, model and cell-count fields.
            BoardFixture.Until(() => b.Text("numericUpDown35") == "100", 10000);
            Assert.Contains("SN0123456789", b.Text("label143"));
            Assert.Equal("BMS：BMS-16S-V1.0", b.Text("textBox3"));
            Assert.Contains("16S", b.Text("label148"));

            // A non-numeric board address ends the capacity read as failed.
            b.Get<int[]>("read_t")[4] = 0;
            b.BadAddress(() => Assert.Empty(b.Tick("timer_cap")));
            Assert.Equal("读取标称容量失败", b.Text("label98"));
            // Puts read_t[4] back to 2 for the tests that follow.
            b.Get<int[]>("read_t")[4] = 2;
        }

        [Fact]
        public void HeatingOffTemperatureIsSetThenReadBack()
        {
            // 40 is written, then the box is blanked, so the 40 shown after button7 can only have
            // come back from the board.
            b.Type("textBox26", "40");
            b.Click("button8");
            Assert.Equal("设置加热关闭温度成功", b.Text("label98"));
            b.Type("textBox26", "");
            b.Click("button7");
            Assert.Equal("读取加热关闭温度成功", b.Text("label98"));
            Assert.Equal("40", b.Text("textBox26"));
        }

        [Fact]
        public void UnlockBattery()
        {
            b.Click("button11");
            Assert.Equal("解锁成功", b.Text("label100"));
        }

        [Fact]
        public void TimeLocksEnableReadBackAndDisableWithThePassword()
        {
            // Locks 1, 3 and 4 are written; lock 1 is then cleared on the form only, so the read
            // on button14 must set it again while lock 2 stays off.
            b.Ui(() => { b.Get<CheckBox>("check_lock1").Checked = true; b.Get<CheckBox>("check_lock3").Checked = true; b.Get<CheckBox>("check_lock4").Checked = true; });
            b.Click("button13");
            Assert.Equal("打开成功", b.Text("label98"));
            b.Ui(() => b.Get<CheckBox>("check_lock1").Checked = false);
            b.Click("button14");
            Assert.True(b.Ui(() => b.Get<CheckBox>("check_lock1").Checked && !b.Get<CheckBox>("check_lock2").Checked && b.Get<CheckBox>("check_lock3").Checked && b.Get<CheckBox>("check_lock4").Checked));

            b.Click("button88");
            // The password accepted by button12 is the third line (index 2) of int.tbd in the
            // fixture directory.
            string password = File.ReadAllLines(Path.Combine(b.Dir, "int.tbd"))[2];
            // One extra character makes the password wrong: at least one message box appears and
            // no frame reaches the board.
            b.Type("textBox36", password + "x");
            int mark = b.Lines().Length;
            var boxes = b.Click("button12");
            Assert.NotEmpty(boxes);
            Assert.Empty(b.Received(mark));

            b.Type("textBox36", password);
            b.Click("button12");
            Assert.Equal("关闭成功", b.Text("label98"));
            // anyLockOn reads the three lock boxes on the UI thread; the right password clears
            // them, and the read on button14 must keep them clear.
            Func<bool> anyLockOn = () => b.Ui(() => b.Get<CheckBox>("check_lock1").Checked || b.Get<CheckBox>("check_lock3").Checked || b.Get<CheckBox>("check_lock4").Checked);
            Assert.False(anyLockOn());
            b.Click("button14");
            Assert.False(anyLockOn());

            // With a bad board address Sent returns no frame for button14, and label98 shows the
            // USB-port text instead of a read result.
            b.BadAddress(() => Assert.Empty(b.Sent("button14")));
            Assert.Equal("电脑USB串口断开，请确认是否接触稳定！", b.Text("label98"));
        }

        [Fact]
        public void PasswordDialogChangesThePasswordThatCloseEnableAccepts()
        {
            // int.tbd is copied first and written back in finally, because the dialog rewrites its
            // third line and the lock test reads that line.
            string file = Path.Combine(b.Dir, "int.tbd");
            string[] saved = File.ReadAllLines(file);
            try
            {
                Action<Form> answer = null;
                // answer fills the dialog that button95 opens: the current password in textBox1,
                // 654321 in textBox2, then presses button1.
                answer = f =>
                {
                    f.Controls.Find("textBox1", false)[0].Text = saved[2];
                    f.Controls.Find("textBox2", false)[0].Text = "654321";
                    ((Button)f.Controls.Find("button1", false)[0]).PerformClick();
                };
                // Raise calls button95's protected OnClick directly, and Run hands the dialog it
                // opens to answer.
                b.Run(() => BoardFixture.Raise(b.Get<Control>("button95"), "OnClick"), DialogResult.OK, answer);
                // The new password lands on the third line of int.tbd.
                Assert.Equal("654321", File.ReadAllLines(file)[2]);

                // After button88 the close-enable job must accept 654321.
                b.Click("button88");
                b.Type("textBox36", "654321");
                b.Click("button12");
                Assert.Equal("关闭成功", b.Text("label98"));
            }
            finally
            {
                // Restores the old file, then clicks button88 once more, the step used above
                // before the changed password was accepted.
                File.WriteAllLines(file, saved);
                b.Click("button88");
            }
        }

        [Fact]
        public void ClockIsReadAndSetWhenTheBoardYearIsBefore2022()
        {
            // The board clock is set to 2000-01-01; on the next timer_datetime run the form writes
            // the PC time, reported as the set-success text in label112.
            b.Board("clock 2000-01-01 00:00:00");
            b.Ui(() => b.Get<Timer>("timer_datetime").Enabled = true);
            BoardFixture.Until(() => b.Text("label112") == "设置BMS系统时间成功", 10000);
            // The timer is enabled again for a second run, which must read back a clock whose year
            // is the PC's current year.
            b.Ui(() => b.Get<Timer>("timer_datetime").Enabled = true);
            BoardFixture.Until(() => b.Text("label9").StartsWith(DateTime.Now.Year.ToString()), 10000);
            // Left off so its traffic does not mix with later tests.
            b.Ui(() => b.Get<Timer>("timer_datetime").Enabled = false);
        }

        [Fact]
        public void SnIsWrittenWithThePasswordAndCheckedAgainstThePack()
        {
            // 000000 in textBox13 is refused with the password message box and no frame.
            b.Type("textBox13", "000000");
            b.Type("textBox45", "SN0000000001");
            int mark = b.Lines().Length;
            Assert.Contains("密码错误，请与管理员联系！", b.Click("button105"));
            Assert.Empty(b.Received(mark));

            // With 111111 the SN is written; the frame's fourth byte 0D is 13, one more than the
            // 12 characters of SN0000000001, whose ASCII codes follow the 01.
            b.Type("textBox13", "111111");
            b.Click("button105");
            Assert.Equal("SN码设置成功", b.Text("label98"));
            Assert.Contains(b.Received(mark), l => l.StartsWith("5E 01 DC 0D 01 53 4E 30"));
            // Writes back SN0123456789, the SN the identification poll put in label143, so label53
            // compares against that pack.
            b.Type("textBox45", "SN0123456789");
            b.Click("button105");

            // label53 follows textBox45 without a click: PASS for the matching SN, NG when one
            // digit differs.
            Assert.Equal("PASS", b.Text("label53"));
            b.Type("textBox45", "SN0123456788");
            Assert.Equal("NG", b.Text("label53"));

            // An SN longer than 35 characters is refused, and the polling timer runs again.
            b.Type("textBox45", new string('S', 36));
            // Click returns the message boxes in order: the write confirmation, then the
            // 35-character limit.
            Assert.Equal(new[] { "确认要写入SN码吗？", "SN码最大为35位!" }, b.Click("button105"));
            Assert.True(b.Ui(() => b.Get<Timer>("timer_data").Enabled));
            b.Type("textBox45", "");
        }

        [Fact]
        public void CellCountIsSentAndTheBoardResets()
        {
            // Exactly one frame goes out and nothing is read back, because the board resets after
            // a cell-count change; label98 says so instead of reporting success.
            b.Ui(() => b.Get<ComboBox>("comboBox12").SelectedIndex = 12);
            int mark = b.Lines().Length;
            b.Click("button27");
            Assert.Equal("5E 01 92 02 02 10 D8 0D", b.Received(mark).Single());
            Assert.Equal("修改串数需要复位动作，所以没有成功与否！", b.Text("label98"));
        }

        [Fact]
        public void FullAndRemainingCapacityAreWritten()
        {
            // Full capacity 5000 and remaining 2500 must produce exactly these two frames, in
            // click order.
            b.Ui(() => { b.Get<NumericUpDown>("numericUpDown14").Value = 5000; b.Get<NumericUpDown>("numericUpDown15").Value = 2500; });
            int mark = b.Lines().Length;
            b.Click("button24");
            Assert.Equal("写入容量校准成功", b.Text("label98"));
            b.Click("button94");
            Assert.Equal("写入剩余容量校准成功", b.Text("label98"));
            Assert.Equal(new[] { "5E 01 C9 02 01 F4 7E 0D", "5E 01 CA 02 00 32 F8 0D" }, b.Received(mark));
        }

        [Fact]
        public void HeatingOnAndFanOnAndOff()
        {
            b.Click("button138");
            Assert.Equal("打开加热成功", b.Text("label98"));
            b.Click("button134");
            Assert.Equal("打开风扇成功", b.Text("label98"));
            // With English chosen in comboBox3 the fan-off result comes back in English; finally
            // puts index 0 back so later tests see the Chinese texts.
            b.Ui(() => b.Get<ComboBox>("comboBox3").Text = "English");
            try
            {
                b.Click("button133");
                Assert.Equal("DisableFan OK", b.Text("label98"));
            }
            finally
            {
                b.Ui(() => b.Get<ComboBox>("comboBox3").SelectedIndex = 0);
            }
        }

        [Fact]
        public void NominalCapacityIsWrittenThenReadBack()
        {
            // 2000 is written, the box is zeroed, then read back; the test ends by writing 100,
            // the capacity the identification test waits for.
            b.Ui(() => b.Get<NumericUpDown>("numericUpDown35").Value = 2000);
            b.Click("button130");
            Assert.Equal("写入标称容量成功", b.Text("label98"));
            b.Ui(() => b.Get<NumericUpDown>("numericUpDown35").Value = 0);
            b.Click("button185");
            Assert.Equal("2000", b.Text("numericUpDown35"));
            b.Ui(() => b.Get<NumericUpDown>("numericUpDown35").Value = 100);
            b.Click("button130");
        }

        [Fact]
        public void SingleCellCalibrationAAndB()
        {
            // Cell 1 at 3300 mV: the A and B frames differ only in their fifth byte (01, 02), and
            // 3300 = 0x0CE4 is sent high byte first as 0C E4.
            b.Type("textBox21", "3300");
            b.Ui(() => b.Get<NumericUpDown>("numericUpDown33").Value = 1);
            int mark = b.Lines().Length;
            b.Click("button113");
            Assert.Equal("第1串单体电压A点校准成功", b.Text("richTextBox5").Trim());
            b.Click("button129");
            Assert.Equal("第1串单体电压B点校准成功", b.Text("richTextBox5").Trim());
            Assert.Equal(new[] { "5E 01 D6 04 01 02 0C E4 4A 0D", "5E 01 D6 04 02 02 0C E4 48 0D" }, b.Received(mark));

            // 2400 is under the 2500 mV floor and is refused before any frame is sent.
            b.Type("textBox21", "2400");
            mark = b.Lines().Length;
            Assert.Contains("最小单体电压不能低于2500mV", b.Click("button113"));
            Assert.Empty(b.Received(mark));
        }

        [Fact]
        public void CurrentLimitModeOnOffAndRead()
        {
            // button168 and button167 switch the mode; the lamp changes only on the read from
            // button169, Lime after 168 and Gray after 167.
            b.Click("button168");
            b.Click("button169");
            Assert.Equal(System.Drawing.Color.Lime.ToArgb(), b.Lamp("pictureBox14"));
            b.Click("button167");
            b.Click("button169");
            Assert.Equal(System.Drawing.Color.Gray.ToArgb(), b.Lamp("pictureBox14"));
        }

        [Fact]
        public void SettingsAreSavedToSetTxtOnCloseAndShownAgainAtTheNextStart()
        {
            // set.txt is copied first and restored in finally, because closing a Form1 writes the
            // current choices into it.
            string file = Path.Combine(b.Dir, "set.txt");
            string[] saved = File.ReadAllLines(file);
            try
            {
                // A second Form1 is created, shown, changed and closed on the UI thread; the close
                // writes the four choices to set.txt.
                b.Ui(() =>
                {
                    var form = new Form1();
                    form.Show();
                    form.Controls.Find("comboBox5", true)[0].Text = "A1";
                    ((ComboBox)form.Controls.Find("comboBox2", true)[0]).SelectedIndex = 0;
                    ((NumericUpDown)form.Controls.Find("numericUpDown11", true)[0]).Value = 5;
                    ((NumericUpDown)form.Controls.Find("numericUpDown8", true)[0]).Value = 7;
                    form.Close();
                });
                string[] lines = File.ReadAllLines(file);
                // numericUpDown11 is stored at index 5 and numericUpDown8 at index 10 of the file.
                Assert.Equal("5", lines[5]);
                Assert.Equal("7", lines[10]);
                Assert.Equal(new[] { "A1", "0", "5", "7" }, b.Ui(() =>
                {
                    // A third Form1, never shown, must already hold the same four values when
                    // created; it is disposed rather than closed.
                    var form = new Form1();
                    Func<string, Control> c = name => form.Controls.Find(name, true)[0];
                    string[] shown = { c("comboBox5").Text, ((ComboBox)c("comboBox2")).SelectedIndex.ToString(), ((NumericUpDown)c("numericUpDown11")).Value.ToString(), ((NumericUpDown)c("numericUpDown8")).Value.ToString() };
                    form.Dispose();
                    return shown;
                }));
            }
            finally
            {
                File.WriteAllLines(file, saved);
            }
        }

        [Fact]
        public void LogFileRecordsTheExchangeWhenLoggingIsOn()
        {
            // The log is deleted first so the text checked comes from this click alone.
            string log = Path.Combine(b.Dir, "通讯日志.txt");
            File.Delete(log);
            // checkBox4 turns logging on; finally turns it off even if the click throws, so later
            // tests do not add to the file.
            b.Ui(() => b.Get<CheckBox>("checkBox4").Checked = true);
            try
            {
                b.Click("button11");
            }
            finally
            {
                b.Ui(() => b.Get<CheckBox>("checkBox4").Checked = false);
            }
            string text = File.ReadAllText(log);
            // Both frames of the unlock exchange must be in the log, the second only by its first
            // five bytes.
            Assert.Contains("5E 01 FB 02 FF FF FC 0D", text);
            Assert.Contains("5E 01 FB 01 00", text);
        }
    }
}
