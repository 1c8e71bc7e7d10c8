/*
 * Drives the program's form through a shared BoardFixture and checks the firmware upgrade and a
 * set of single commands. Results are checked through the frames the board received and the texts,
 * lamps, timers and controls the form shows afterwards. Before acting, each test notes the count
 * of logged lines as a mark and reads only frames received after it, so earlier traffic stays out
 * of its assertions. Upgrade tests first load a seeded random image through the import button's
 * file dialog, then compare the board's held image with the padded copy LoadImage returns. Board
 * modes set with b.Board shape the replies, and tests that change the board, a field, a check box
 * or a timer set it back in finally, because the fixture and form are shared across the
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace dalrimex.Tests
{
    /// <summary>
    /// The firmware upgrade and the jobs of barcodes, lock time, polling
    /// command, ML5238, sound/light alarm, nominal capacity read, ambient temperature protection,
    /// page changes and heating off, against the stand-in.
    /// </summary>
    [Collection("board")]
    public class UpgradeTests
    {
        /// <summary>
        /// The text label98 shows once the last frame of an upgrade is acknowledged; the upgrade
        /// tests poll for it to know the transfer has finished.
        /// </summary>
        private const string Done = "升级最后一帧 成功";
        /// <summary>
        /// Lamp colours are kept as ARGB integers, the form b.Lamp returns, so a lamp can be
        /// compared with Assert.Equal.
        /// </summary>
        private static readonly int Green = Color.Lime.ToArgb(), Red = Color.Red.ToArgb(), Gray = Color.Gray.ToArgb();
        private readonly BoardFixture b;

        public UpgradeTests(BoardFixture fixture)
        {
            b = fixture;
        }

        // ---- firmware upgrade -------------------------------------------------------------------

        [Fact]
        public void UpgradeRunsFromStartToSuccessAndTheBoardHoldsTheImage()
        {
            byte[] expected = LoadImage(2500);
            try
            {
                // Clearing the status label first makes the wait below see a fresh success text,
                // not one left by an earlier test.
                b.Type("label98", "");
                int mark = b.Lines().Length;
                b.Click("button108");
                // The upgrade runs on form timers, so the test polls the label for up to 30 s
                // instead of waiting on the click.
                BoardFixture.Until(() => b.Text("label98") == Done, 30000);

                string[] rx = b.Received(mark);
                // With data frames filtered out, only the control frames remain, and they must
                // arrive in exactly this order.
                Assert.Equal(new[] { "7E 01 72 65 73 65 74 0D", "5E 01 78 79 7A", "5E 01 03" }, rx.Where(l => !IsData(l)));
                // A 2500-byte image needs (2500 + 1023) / 1024 = 3 frames; a 1028-byte frame is
                // logged as 1028 hex pairs joined by single spaces, so it is 1028 * 3 - 1 = 3083
                // characters long.
                Assert.Equal(3, rx.Count(l => l.Length == 1028 * 3 - 1));
                Assert.Equal(expected, BoardImage());
                // All four stage lamps in pictureBox8 to pictureBox11 must be green after a full
                // run.
                Assert.Equal(new[] { Green, Green, Green, Green }, Lamps());
                Assert.Equal(100, b.Ui(() => b.Get<ProgressBar>("progressBar3").Value));
                Assert.Equal("100 %", b.Text("label117"));
                Assert.Equal("Boot Ver：new", b.Text("label186"));
                // In both upgrade tests this box ends at one less than the frame count: 3 frames
                // give "2" here, and 2 frames give "1" below.
                Assert.Equal("2", b.Text("textBox39"));
                Assert.StartsWith("升级开始时间：", b.Text("label44"));
                Assert.StartsWith("升级结束时间：", b.Text("label45"));
                // Both start buttons must be enabled again when the run ends, so another upgrade
                // can be started.
                Assert.True(b.Ui(() => b.Get<Button>("button108").Enabled && b.Get<Button>("button114").Enabled));
            }
            finally
            {
                // Restore runs even after a failed assertion, so the board leaves boot mode and
                // the page is reset for the next test.
                Restore();
            }
        }

        [Fact]
        public void UpgradeAndBootCatchAreRefusedWithoutAnImage()
        {
            // A zero frame count and a zero file length make the form behave as if no image had
            // been imported; the real values are saved first so finally can put them back.
            int zongbao = b.Get<int>("zongbao"), length = b.Get<int>("file_len_sj");
            b.Ui(() => { b.Set("zongbao", 0); b.Set("file_len_sj", 0); });
            try
            {
                int mark = b.Lines().Length;
                // b.Click returns the message box text, which must ask for a bin file to be
                // imported first.
                Assert.Contains("请先导入要升级的bin文件", b.Click("button108"));
                Assert.Contains("请先导入要升级的bin文件", b.Click("checkBox14"));
                // Refusing the boot catch must also leave its check box unticked and its timer_ao
                // stopped.
                Assert.False(b.Ui(() => b.Get<CheckBox>("checkBox14").Checked || Tm("timer_ao").Enabled));
                // The pause gives any timer-driven send time to happen, so an empty received list
                // really means nothing was sent.
                Thread.Sleep(800);
                Assert.Empty(b.Received(mark));
            }
            finally
            {
                b.Ui(() => { b.Set("zongbao", zongbao); b.Set("file_len_sj", length); });
            }
        }

        [Fact]
        public void ManualHandshakeReportsAnOldBootAndManualUnlockStartsTheTransfer()
        {
            // With a non-numeric board address nothing is sent and the next stage does not start.
            b.BadAddress(() => Assert.Empty(b.Sent("button114")));
            Assert.Equal("请确认USB通讯线是否正常", b.Text("label98"));
            Assert.False(b.Ui(() => Tm("timer_sj2ws").Enabled));

            // A 1500-byte image makes 2 frames.
            byte[] expected = LoadImage(1500);
            // The handshake goes on to the unlock by itself (timer_sj3js); stopping that timer as
            // the handshake reply is read leaves the unlock to the 升级解锁 button, as by hand.
            EventHandler byHand = (s, e) => Tm("timer_sj3js").Enabled = false;
            // The handler is added through b.Ui so the timer is changed on the form's thread, and
            // finally removes it so later tests get the automatic unlock back.
            b.Ui(() => Tm("timer_sj2ws").Tick += byHand);
            // In oldboot mode the board answers the handshake as an old boot, which changes the
            // frames checked below.
            b.Board("oldboot");
            try
            {
                b.Type("label98", "");
                int mark = b.Lines().Length;
                b.Click("button114");
                // The reported boot version is the first sign that the handshake reply has been
                // read.
                BoardFixture.Until(() => b.Text("label186") == "Boot Ver：old", 5000);
                Assert.Equal("升级握手OK", b.Text("label98"));
                Assert.Equal(Green, b.Lamp("pictureBox9"));

                // Because the handler stopped the automatic unlock, the unlock button has to start
                // the transfer here.
                b.Click("button140");
                Assert.Equal(Green, b.Lamp("pictureBox10"));
                BoardFixture.Until(() => b.Text("label98") == Done, 20000);

                string[] rx = b.Received(mark);
                // Without the automatic start no reset frame is sent, and the old boot ends with a
                // different closing frame from the new boot's.
                Assert.Equal(new[] { "5E 01 78 79 7A", "5E 01 66" }, rx.Where(l => !IsData(l)));
                // Data frames to an old boot are 1026 bytes, two shorter than the 1028 used for a
                // new boot, so two frames log as 1026 * 3 - 1 characters each.
                Assert.Equal(2, rx.Count(l => l.Length == 1026 * 3 - 1));
                Assert.Equal(expected, BoardImage());
                Assert.Equal("1", b.Text("textBox39"));
            }
            finally
            {
                b.Ui(() => Tm("timer_sj2ws").Tick -= byHand);
                // newboot is put back before Restore so the other tests meet a new boot again.
                b.Board("newboot");
                Restore();
            }
        }

        [Fact]
        public void RejectedFrameIsReportedAsFailedAndResent()
        {
            byte[] expected = LoadImage(2500);
            // The failure text is replaced as soon as the frame is resent, so every text the label
            // takes is recorded rather than read once at the end.
            var texts = new List<string>();
            // The handler runs on the form's thread while the test thread reads the list, so both
            // sides lock it.
            EventHandler record = (s, e) => { lock (texts) texts.Add(((Control)s).Text); };
            b.Ui(() => b.Get<Label>("label98").TextChanged += record);
            try
            {
                // In reject 1 mode the board rejects one frame; judging by the checks below, that
                // is the second one.
                b.Board("reject 1");
                b.Type("label98", "");
                int mark = b.Lines().Length;
                b.Click("button108");
                BoardFixture.Until(() => b.Text("label98") == Done, 30000);

                lock (texts)
                    Assert.Contains("升级第2失败", texts);
                string[] data = b.Received(mark).Where(IsData).ToArray();
                // Three frames plus one resend make four data frames, and the resent frame must
                // match the rejected one byte for byte.
                Assert.Equal(4, data.Length);
                Assert.Equal(data[1], data[2]);
                // Despite the rejection, the board must end up holding the whole image.
                Assert.Equal(expected, BoardImage());
            }
            finally
            {
                b.Ui(() => b.Get<Label>("label98").TextChanged -= record);
                Restore();
            }
        }

        [Fact]
        public void ResetClearsTheUpgradeDisplayAndStopsAStartedUpgrade()
        {
            LoadImage(1000);
            try
            {
                b.Type("label98", "");
                b.Click("button108");
                BoardFixture.Until(() => b.Text("label98") == Done, 30000);
                // After a completed upgrade the boot catch check box stays disabled until the page
                // is reset.
                Assert.False(b.Ui(() => b.Get<CheckBox>("checkBox14").Enabled));

                // The reset button turns every lamp gray, sets the progress to 0 and enables the
                // controls again.
                b.Click("button97");
                Assert.Equal(new[] { Gray, Gray, Gray, Gray }, Lamps());
                Assert.Equal(0, b.Ui(() => b.Get<ProgressBar>("progressBar3").Value));
                Assert.Equal("0 %", b.Text("label117"));
                Assert.True(b.Ui(() => b.Get<CheckBox>("checkBox14").Enabled && b.Get<Button>("button108").Enabled && b.Get<Button>("button140").Enabled));

                int mark = b.Lines().Length;
                // Start and reset are raised together in one run on the form's thread, so the
                // reset comes before any timer can send the first frame.
                b.Run(() =>
                {
                    BoardFixture.Raise(b.Get<Control>("button108"), "OnClick");
                    BoardFixture.Raise(b.Get<Control>("button97"), "OnClick");
                });
                // A full second lets any surviving timer fire, so an empty list shows the reset
                // stopped the upgrade before it began.
                Thread.Sleep(1000);
                Assert.Empty(b.Received(mark));
            }
            finally
            {
                Restore();
            }
        }

        [Fact]
        public void BootBannerAfterAnAppJumpIsCaughtAndUpgraded()
        {
            LoadImage(1000);
            try
            {
                // Ticking the boot catch starts timer_ao, which watches for the board's boot
                // banner.
                b.Click("checkBox14");
                Assert.True(b.Ui(() => b.Get<CheckBox>("checkBox14").Checked && Tm("timer_ao").Enabled));
                b.Type("label98", "");
                int mark = b.Lines().Length;
                // In banner mode the board sends a boot banner, as it would after jumping from the
                // application, and the form must start the upgrade by itself.
                b.Board("banner");
                BoardFixture.Until(() => b.Text("label98") == Done, 30000);
                // A caught banner starts with the handshake frame, and no reset frame comes first.
                Assert.Equal("5E 01 78 79 7A", b.Received(mark).First());
                Assert.Equal(Green, b.Lamp("pictureBox8"));
            }
            finally
            {
                // The check box and its timer are cleared directly, so the watch does not catch a
                // later test's banner.
                b.Ui(() => { b.Get<CheckBox>("checkBox14").Checked = false; Tm("timer_ao").Enabled = false; });
                Restore();
            }
        }

        [Fact]
        public void RepeatTestStartsTheUpgradeAgainAfterSuccess()
        {
            LoadImage(1000);
            // test_sj is the repeat counter; reading it first lets the wait match the label
            // against the count after one more run.
            int runs = b.Get<int>("test_sj");
            b.Ui(() => b.Get<CheckBox>("checkBox13").Checked = true);
            try
            {
                int mark = b.Lines().Length;
                b.Click("button108");
                // The label showing runs + 1 means the first run finished and the repeat began;
                // unticking the box next lets that second run be the last.
                BoardFixture.Until(() => b.Text("label199") == "自动升级次数：" + (runs + 1), 40000);
                b.Ui(() => b.Get<CheckBox>("checkBox13").Checked = false);
                BoardFixture.Until(() => b.Text("label45").StartsWith("升级结束时间："), 30000);
                // Two runs each send one reset frame, and a 1000-byte image is one frame per run,
                // so both counts are 2.
                Assert.Equal(2, b.Received(mark).Count(l => l == "7E 01 72 65 73 65 74 0D"));
                Assert.Equal(2, b.Received(mark).Count(IsData));
            }
            finally
            {
                b.Ui(() => { b.Get<CheckBox>("checkBox13").Checked = false; Tm("timer_testsj").Enabled = false; });
                Restore();
            }
        }

        // ---- barcodes, settings and commands ------------------------------------------------------

        [Fact]
        public void BarcodeAndSnBarcodeReadsFillTheirBoxes()
        {
            int mark = b.Lines().Length;
            b.Click("but_code8");
            Assert.Equal("读取条码成功", b.Text("label98"));
            // The first read fills six boxes at once, text_code1 to text_code6, from one reply.
            Assert.Equal(new[] { "BC0001", "01", "PK0001", "02", "03", "CB0001" },
                Enumerable.Range(1, 6).Select(i => b.Text("text_code" + i)));
            // The SN box is cleared first, so its text after the read can only come from the
            // reply.
            b.Type("text_code7", "");
            b.Click("but_code10");
            Assert.Equal("读取条码成功", b.Text("label98"));
            Assert.Equal("SN0123456789", b.Text("text_code7"));
            Assert.Equal(new[]
            {
                "7E 32 30 30 31 35 32 35 31 30 30 30 30 46 44 42 30 0D",
                "7E 32 30 30 31 34 41 35 31 45 30 30 32 30 35 46 44 32 36 0D"
            }, b.Received(mark));
        }

        [Fact]
        public void BarcodeRepliesWithABadChecksumAreReported()
        {
            // badsum mode spoils the checksum of the board's reply; it is set again before the
            // second read, and each read must be refused with its box left empty.
            b.Board("badsum");
            b.Click("but_code8");
            Assert.Equal("校验有误", b.Text("label98"));
            Assert.Equal("", b.Text("text_code1"));
            b.Board("badsum");
            b.Type("text_code7", "");
            b.Click("but_code10");
            Assert.Equal("校验有误", b.Text("label98"));
            Assert.Equal("", b.Text("text_code7"));
        }

        [Fact]
        public void LockTimeIsSetThenReadBackAndBadInputIsRefused()
        {
            try
            {
                // 600 is 0x0258, and it travels as the bytes 02 58 in the set frame checked below.
                b.Type("textBox23", "600");
                int mark = b.Lines().Length;
                b.Click("button174");
                Assert.Equal("设置通信超时上锁时间成功", b.Text("label98"));
                // The box is cleared before the read, so 600 afterwards can only come from the
                // board.
                b.Type("textBox23", "");
                b.Click("button173");
                Assert.Equal("读取通信超时上锁时间成功", b.Text("label98"));
                Assert.Equal("600", b.Text("textBox23"));
                // Chk makes the set frame's check byte; for the read frame 5E 01 5E 00 it is 0xBC.
                Assert.Equal(new[] { "5E 01 EE 02 02 58 " + Chk(0x5E, 0x01, 0xEE, 0x02, 0x02, 0x58) + " 0D", "5E 01 5E 00 BC 0D" }, b.Received(mark));

                // A reply cut short holds no lock time: the read fails and the box keeps its text.
                b.Board("short 7");
                b.Click("button173");
                Assert.Equal("读取通信超时上锁时间失败", b.Text("label98"));
                Assert.Equal("600", b.Text("textBox23"));

                // Non-numeric input is refused with a message box before any frame is built.
                b.Type("textBox23", "abc");
                mark = b.Lines().Length;
                Assert.Contains("数据输入有误！", b.Click("button174"));
                Assert.Empty(b.Received(mark));
            }
            finally
            {
                // finally writes 100 back so later tests see the board's start value.
                b.Type("textBox23", "100");         // the board's start value of the shared 0xEE store
                b.Click("button174");
            }
        }

        [Fact]
        public void PollingCommandTogglesAndItsCaptionFollows()
        {
            try
            {
                int mark = b.Lines().Length;
                // The first click starts polling on a timer and flips the caption to the close
                // text; the success text only comes with the first reply, hence the wait.
                b.Click("button139");
                Assert.Equal("关 闭", b.Text("button139"));
                BoardFixture.Until(() => b.Text("label98") == "设置通讯轮询命令成功", 5000);
                Assert.Contains("5E 01 EF 02 00 00 E2 0D", b.Received(mark));

                // A second click stops the polling, so no frame may arrive during the next 1.5 s.
                b.Click("button139");
                Assert.Equal("开 启", b.Text("button139"));
                mark = b.Lines().Length;
                Thread.Sleep(1500);
                Assert.Empty(b.Received(mark));
            }
            finally
            {
                // The timer and caption are set back directly, since the test may fail with
                // polling still on.
                b.Ui(() => { Tm("timer_com").Enabled = false; b.Get<Button>("button139").Text = "开 启"; });
            }
        }

        [Fact]
        public void Ml5238ZeroCalibrationSucceedsOrIsOnlySentWhenTheBoardIsSilent()
        {
            int mark = b.Lines().Length;
            b.Click("button175");
            Assert.Equal("ML5238零点校准成功", b.Text("label98"));
            Assert.Equal("7E 01 60 02 FF FF C2 0D", b.Received(mark).Single());
            // In silent mode the board does not answer; this command then reports only that it was
            // sent instead of failing.
            b.Board("silent");
            try
            {
                b.Click("button175");
                Assert.Equal("ML5238零点校准已发送", b.Text("label98"));
            }
            finally
            {
                b.Board("talk");
            }
        }

        [Fact]
        public void SoundLightAlarmEnableAndDisableAreReadBack()
        {
            // The alarm is turned off and read back first, so the red lamp shows the off state;
            // frames are counted only from the mark below.
            b.Click("button187");
            Assert.Equal("关闭声光告警成功", b.Text("label98"));
            b.Click("button189");
            Assert.Equal("读取光电告警成功", b.Text("label98"));
            Assert.Equal(Red, b.Lamp("pictureBox19"));
            int mark = b.Lines().Length;
            b.Click("button188");
            Assert.Equal("使能声光告警成功", b.Text("label98"));
            b.Click("button189");
            // After enabling, the same read must turn pictureBox19 green.
            Assert.Equal(Green, b.Lamp("pictureBox19"));
            Assert.Equal(new[] { "5E 01 63 02 00 01 FA 0D", "5E 01 62 00 FC 0D" }, b.Received(mark));
        }

        [Fact]
        public void NominalCapacityIsReadOrReportedFailedWhenTheBoardIsSilent()
        {
            // The read below is only to save the current capacity, and it must not overlap the
            // identification poll.
            Quiet();
            b.Click("button185");
            decimal saved = b.Ui(() => b.Get<NumericUpDown>("numericUpDown35").Value);
            try
            {
                b.Ui(() => b.Get<NumericUpDown>("numericUpDown35").Value = 1200);
                // button130 writes the box's value to the board, so 1200 is what the read must
                // return.
                b.Click("button130");
                // Switching the language to English changes the texts the form reports, so the
                // success text is checked in English.
                b.Ui(() => b.Get<ComboBox>("comboBox3").Text = "English");
                int mark = b.Lines().Length;
                b.Click("button185");
                Assert.Equal("Read Nominal Capacity OK", b.Text("label98"));
                Assert.Equal("1200", b.Text("numericUpDown35"));
                Assert.Equal("5E 01 DB 03 14 00 00 C2 0D", b.Received(mark).Single());

                // Going back to the first language makes the failure text come in Chinese.
                b.Ui(() => b.Get<ComboBox>("comboBox3").SelectedIndex = 0);
                b.Board("silent");
                b.Click("button185");
                Assert.Equal("读取标称容量失败", b.Text("label98"));
                // A failed read sets the box to 0 instead of keeping the value.
                Assert.Equal("0", b.Text("numericUpDown35"));
            }
            finally
            {
                b.Board("talk");
                // The saved capacity is written back through button130 after the language and
                // board mode are restored.
                b.Ui(() => { b.Get<ComboBox>("comboBox3").SelectedIndex = 0; b.Get<NumericUpDown>("numericUpDown35").Value = saved; });
                b.Click("button130");
            }
        }

        [Fact]
        public void AmbientTemperatureProtectionIsSetThenReadBack()
        {
            try
            {
                // Only the first protection is set before the write.
                b.Ui(() => { b.Get<CheckBox>("check_temp1").Checked = true; b.Get<CheckBox>("check_temp2").Checked = false; });
                int mark = b.Lines().Length;
                b.Click("button191");
                Assert.Equal("设置环境温度保护参数成功", b.Text("label98"));
                // The boxes are flipped before the read, so only values read back from the board
                // can make the check below pass.
                b.Ui(() => { b.Get<CheckBox>("check_temp1").Checked = false; b.Get<CheckBox>("check_temp2").Checked = true; });
                b.Click("button190");
                Assert.Equal("读取环境温度保护参数成功", b.Text("label98"));
                Assert.True(b.Ui(() => b.Get<CheckBox>("check_temp1").Checked && !b.Get<CheckBox>("check_temp2").Checked));
                // The first frame writes with a computed check byte; the second frame is the read.
                Assert.Equal(new[] { "5E 01 D5 03 09 00 01 " + Chk(0x5E, 0x01, 0xD5, 0x03, 0x09, 0x00, 0x01) + " 0D", "5E 01 D5 03 0A 00 00 C2 0D" }, b.Received(mark));
            }
            finally
            {
                // Clearing both boxes and writing again leaves the protection off on the board.
                b.Ui(() => { b.Get<CheckBox>("check_temp1").Checked = false; b.Get<CheckBox>("check_temp2").Checked = false; });
                b.Click("button191");
            }
        }

        [Fact]
        public void HeatingOffIsSentOrReportedFailedWhenTheBoardIsSilent()
        {
            int mark = b.Lines().Length;
            b.Click("button137");
            Assert.Equal("关闭加热成功", b.Text("label98"));
            Assert.Equal("5E 01 E3 01 02 FA 0D", b.Received(mark).Single());
            b.Board("silent");
            try
            {
                b.Click("button137");
                // With no reply from the board the form reports failure, unlike the ML5238
                // command.
                Assert.Equal("关闭加热失败", b.Text("label98"));
            }
            finally
            {
                b.Board("talk");
            }
        }

        [Fact]
        public void PageChangesSwitchThePollingAndUpgradeTimers()
        {
            // These are the polling and upgrade timers that page changes start and stop; finally
            // stops all of them.
            var timers = new[] { "timer_data", "timer_datetime", "timer_data5", "timer_sj", "timer_sj_start" };
            Func<string, bool> on = t => b.Ui(() => Tm(t).Enabled);
            try
            {
                SelectPage("tabControl2", "tabPage28");
                Assert.True(on("timer_data5"));
                Assert.False(on("timer_data") || on("timer_datetime"));

                // read_t[3] is set to 7 first, so the check below shows that changing to tabPage5
                // resets it to 0.
                b.Ui(() => b.Get<int[]>("read_t")[3] = 7);
                SelectPage("tabControl2", "tabPage5");
                Assert.True(on("timer_data") && on("timer_datetime"));
                Assert.False(on("timer_data5"));
                Assert.Equal(0, b.Ui(() => b.Get<int[]>("read_t")[3]));

                // timer_sj_start is started by hand, to show that leaving the upgrade page stops
                // it too.
                b.Ui(() => Tm("timer_sj_start").Enabled = true);
                SelectPage("tabControl4", "tabPage16");
                // On tabPage16 none of the five timers may still run.
                Assert.DoesNotContain(timers, t => on(t));
            }
            finally
            {
                // The pages are reselected in reverse order, so each page's handler leaves its
                // timers as they were before the test.
                SelectPage("tabControl4", "tabPage15");
                SelectPage("tabControl2", "tabPage5");
                b.Ui(() => { foreach (string t in timers) Tm(t).Enabled = false; });
            }
        }

        // ---- helpers -------------------------------------------------------------------------------

        /// <summary>Makes an image of length bytes, loads it with 导入bin文件 through its file dialog and
        /// returns what the board must hold after the upgrade (whole frames, padded with 0xFF).</summary>
        private byte[] LoadImage(int length)
        {
            // The import is made only after the identification poll has ended, so its frames do
            // not mix with the upgrade's.
            Quiet();
            var image = new byte[length];
            // The generator is seeded with the length, so every test that asks for the same size
            // gets the same bytes.
            new Random(length).NextBytes(image);
            string path = Path.Combine(Path.GetTempPath(), "upgrade-test-" + length + ".bin");
            File.WriteAllBytes(path, image);
            bool chosen = false;
            // The click is raised on the form's thread; the callback fills the dialog that opens,
            // and DialogResult.OK is passed to b.Run with it.
            b.Run(() => BoardFixture.Raise(b.Get<Control>("button110"), "OnClick"), DialogResult.OK, f =>
            {
                // The flag makes the callback fill the dialog only once, even if it is called
                // again while the dialog closes.
                if (chosen)
                    return;
                List<Control> all = Descendants(f).ToList();
                // The file name box is the editable ComboBox of exactly that type; subclasses and
                // drop-down lists are skipped.
                ComboBox name = all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                // Ampersands are stripped, since the button text may carry a mnemonic marker.
                Button open = all.OfType<Button>().First(x => x.Text.Replace("&", "") == "Open");
                name.Text = path;
                chosen = true;
                open.PerformClick();
            });
            // The file can be deleted here because the label checked next already reports the
            // imported size.
            File.Delete(path);
            // The label shows name, byte count and frames; for 2500 bytes, (2500 + 1023) / 1024 =
            // 3 frames.
            Assert.Equal(Path.GetFileName(path) + "：" + length + "字节，共" + (length + 1023) / 1024 + "帧", b.Text("label98"));
            // The board holds whole 1024-byte frames, so 2500 bytes are padded with 0xFF to 3072.
            var padded = Enumerable.Repeat((byte)0xFF, (length + 1023) / 1024 * 1024).ToArray();
            image.CopyTo(padded, 0);
            return padded;
        }

        /// <summary>Waits for the end of the identification poll that the port opening starts: its
        /// frames would mix with the test's (and stop a boot banner).</summary>
        private void Quiet()
        {
            // The three timers run the identification poll; the wait ends when none is enabled, or
            // fails after 10 s.
            BoardFixture.Until(() => b.Ui(() => !new[] { "timer_pack", "timer_bms", "timer_cap" }.Any(t => Tm(t).Enabled)), 10000);
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each child before its own children, so
        /// controls nested in dialog panels are found.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child))
                    yield return d;
            }
        }

        /// <summary>
        /// In image mode the board writes the image it holds to the given path, which is read and
        /// then deleted.
        /// </summary>
        private byte[] BoardImage()
        {
            string path = Path.Combine(Path.GetTempPath(), "upgrade-test-board.bin");
            b.Board("image " + path);
            byte[] image = File.ReadAllBytes(path);
            File.Delete(path);
            return image;
        }

        /// <summary>
        /// Looks up a form timer by field name through the fixture.
        /// </summary>
        private Timer Tm(string name)
        {
            return b.Get<Timer>(name);
        }

        /// <summary>
        /// Returns the four upgrade stage lamps in stage order, as ARGB colours.
        /// </summary>
        private int[] Lamps()
        {
            return new[] { "pictureBox8", "pictureBox9", "pictureBox10", "pictureBox11" }.Select(b.Lamp).ToArray();
        }

        /// <summary>
        /// A data frame has over 1000 bytes, since n bytes log as n * 3 - 1 characters and only n
        /// of 1001 or more passes 3000; control frames are far shorter.
        /// </summary>
        private static bool IsData(string frame)
        {
            return frame.Length > 3000;
        }

        /// <summary>Selects a page as a click on its tab does (on a hidden page the control raises no event itself).</summary>
        private void SelectPage(string tabControl, string page)
        {
            b.Ui(() =>
            {
                var tabs = b.Get<TabControl>(tabControl);
                tabs.SelectedTab = b.Get<TabPage>(page);
                // A tab control with no window handle raises no event when its tab changes, so the
                // handler is raised directly.
                if (!tabs.IsHandleCreated)
                    BoardFixture.Raise(tabs, "OnSelectedIndexChanged");
            });
        }

        /// <summary>Leaves the board out of boot mode and the upgrade page reset (复位), as before the test.</summary>
        private void Restore()
        {
            // talk makes the board reply again after silent or other modes, app takes it out of
            // boot mode, and the reset clears the upgrade page.
            b.Board("talk");
            b.Board("app");
            b.Click("button97");
        }

        /// <summary>
        /// The check byte is the XOR of all bytes combined by XOR with their sum, keeping the low
        /// byte; for 5E 01 5E 00 the XOR is 0x01, the sum is 0xBD, and 0x01 ^ 0xBD gives BC.
        /// </summary>
        private static string Chk(params int[] bytes)
        {
            int x = 0, s = 0;
            foreach (int v in bytes)
            {
                x ^= v;
                s += v;
            }
            return ((x ^ s) & 0xFF).ToString("X2");
        }
    }
}
