using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace dalrimex.Tests
{
    /// <summary>
    /// Jobs against the stand-in: capacity factor, discharge coefficient, heating,
    /// product choice, recovery angles, installation, coordinates, SN, dry contacts, compensation.
    /// </summary>
    [Collection("board")]
    public class SettingsTests
    {
        private readonly BoardFixture b;

        public SettingsTests(BoardFixture fixture)
        {
            b = fixture;
        }

        /// <summary>Types value into box, clicks button; returns the frames the board received.</summary>
        private string[] Enter(string box, string value, string button)
        {
            b.Type(box, value);
            // Sent marks the log length before the click and returns the RX lines logged after it;
            // Click waits until the handler has run on the UI thread.
            return b.Sent(button);
        }

        /// <summary>Clears box, clicks the read button; returns what the box shows.</summary>
        private string Read(string box, string button)
        {
            // Blanking the box first means a read that fills nothing leaves it empty rather than
            // showing the earlier text, which the cut-short cases rely on.
            b.Type(box, "");
            b.Click(button);
            return b.Text(box);
        }

        /// <summary>The entry is refused with this one message box and nothing is sent.</summary>
        private void Refused(string box, string value, string button, string message)
        {
            b.Type(box, value);
            // BoardFixture.Refused asserts that no RX line follows the click and that exactly one
            // message box came up; only that box's text is compared here.
            Assert.Equal(message, b.Refused(button));
        }

        // ---- full-charge capacity factor ---------------------------------------------------------

        [Fact]
        public void FullChargeCapacityFactorIsWrittenInHundredthsAndReadsBack()
        {
            // The current factor is read first so that the last step can write it back.
            string was = Read("textBox8", "button147");
            Assert.Equal("读取满充容量系数成功", b.Text("label98"));
            // 1.25 is sent in hundredths: 125 is 0x007D, two data bytes under command EE.
            Assert.Equal(new[] { BoardFixture.Frame(0x5E, 1, 0xEE, 2, 0x00, 0x7D) }, Enter("textBox8", "1.25", "button148"));
            Assert.Equal("设置满充容量系数成功", b.Text("label98"));
            Assert.Equal("1.25", Read("textBox8", "button147"));
            // A reply cut short holds no factor: the read fails and shows nothing.
            b.Board("short 7");
            Assert.Equal("", Read("textBox8", "button147"));
            Assert.Equal("读取满充容量系数失败", b.Text("label98"));
            // Writing back the value just read leaves it as it was.
            Enter("textBox8", was, "button148");
            Assert.Equal(was, Read("textBox8", "button147"));
        }

        // ---- discharge current coefficient -------------------------------------------------------

        [Fact]
        public void DischargeCurrentCoefficientIsSetThenReadBack()
        {
            // 1.234 is sent in thousandths: 1234 is 0x04D2.
            Assert.Equal(new[] { BoardFixture.Frame(0x5E, 1, 0xF0, 2, 0x04, 0xD2) }, Enter("textBox10", "1.234", "button150"));
            Assert.Equal("设置放电电流采样系数成功", b.Text("label98"));
            Assert.Equal("1.234", Read("textBox10", "button149"));
            Assert.Equal("读取放电电流采样系数成功", b.Text("label98"));
            Enter("textBox10", "1.000", "button150");
        }

        // ---- heating temperatures ----------------------------------------------------------------

        [Fact]
        public void HeatingOnTemperatureIsSetThenReadBack()
        {
            // The current temperature is kept so that it can be written back at the end.
            string was = Read("textBox27", "button9");
            // 10 goes out as 00 3C (60). The check byte follows Frame's rule: the XOR of 5E 01 F2
            // 02 00 3C is 93, the low byte of their sum is 8F, and 93 XOR 8F gives 1C.
            Assert.Equal(new[] { "5E 01 F2 02 00 3C 1C 0D" }, Enter("textBox27", "10", "button10"));
            Assert.Equal("设置加热开启温度成功", b.Text("label98"));
            Assert.Equal("10", Read("textBox27", "button9"));
            Assert.Equal("读取加热开启温度成功", b.Text("label98"));
            Enter("textBox27", was, "button10");
        }

        // ---- heating -----------------------------------------------------------------------------

        [Fact]
        public void HeatingButtonsSendTheHeaterFramesAndConfirm()
        {
            int mark = b.Lines().Length;
            // Each heater button raises a one-word message box, Open or Close, which Click
            // answers; the two E3 frames differ only in their data byte, 01 for button4 and 02 for
            // button3.
            Assert.Equal(new[] { "Open" }, b.Click("button4"));
            Assert.Equal("打开加热成功", b.Text("label98"));
            Assert.Equal(new[] { "Close" }, b.Click("button3"));
            Assert.Equal("关闭加热成功", b.Text("label98"));
            Assert.Equal(new[] { "5E 01 E3 01 01 F8 0D", "5E 01 E3 01 02 FA 0D" }, b.Received(mark));
        }

        // ---- product selection -------------------------------------------------------------------

        [Fact]
        public void ChoosingAProductShowsItsModel()
        {
            var combo = b.Get<ComboBox>("comboBox2");
            int before = b.Ui(() => combo.SelectedIndex);
            int selec = b.Get<int>("cs_selec");
            string prod = b.Get<string>("prod_str");
            string label = b.Text("label148");
            try
            {
                // Blanking the label and button text first makes the asserts show that choosing
                // the item is what wrote them.
                b.Ui(() => { b.Get<Label>("label148").Text = ""; b.Get<Button>("but_tt3").Text = ""; });
                b.Ui(() => BoardFixture.Raise(combo, "OnClick"));
                b.Ui(() => combo.SelectedItem = "01_BMS16S");
                Assert.Equal("产品型号：BMS16S", b.Text("label148"));
                Assert.Equal("导入出厂参数", b.Text("but_tt3"));
                Assert.Equal("BMS16S", b.Get<string>("prod_str"));
                Assert.Equal(2, b.Get<int>("cs_selec"));
            }
            finally
            {
                // The restore puts cs_selec at 0 while the old index is set back, then gives
                // cs_selec, prod_str and the label their saved values, so the form's product
                // choice is left as it was found.
                b.Ui(() =>
                {
                    b.Set("cs_selec", 0);
                    combo.SelectedIndex = before;
                    b.Set("cs_selec", selec);
                    b.Set("prod_str", prod);
                    b.Get<Label>("label148").Text = label;
                });
            }
        }

        // ---- recovery angles ---------------------------------------------------------------------

        [Fact]
        public void RecoveryAnglesXAndYAreSetThenReadBack()
        {
            // -30 goes out in register 04 as 150 (0x96), which is -30 plus 180; 45 goes out in
            // register 05 as 135 (0x87), which is 45 plus 90.
            Assert.Equal(new[] { "5E 01 FE 05 04 00 00 00 96 CA 0D" }, Enter("comboBox16", "-30", "button151"));
            Assert.Equal("设置X轴复原指标成功", b.Text("label98"));
            Assert.Equal(new[] { "5E 01 FE 05 05 00 00 00 87 C8 0D" }, Enter("textBox35", "45", "button153"));
            Assert.Equal("设置Y轴复原指标成功", b.Text("label98"));
            Assert.Equal("-30", Read("comboBox16", "button152"));
            Assert.Equal("读取X轴复原指标成功", b.Text("label98"));
            Assert.Equal("45", Read("textBox35", "button154"));
            Assert.Equal("读取Y轴复原指标成功", b.Text("label98"));
            // Replies cut short hold no angle: each read fails and shows nothing.
            b.Board("short 8");
            Assert.Equal("", Read("comboBox16", "button152"));
            Assert.Equal("读取X轴复原指标 失败", b.Text("label98"));
            b.Board("short 8");
            Assert.Equal("", Read("textBox35", "button154"));
            Assert.Equal("读取Y轴复原指标 失败", b.Text("label98"));
            // Both angles are set back to 0 for the tests that follow.
            Enter("comboBox16", "0", "button151");
            Enter("textBox35", "0", "button153");
        }

        // ---- installation method -----------------------------------------------------------------

        [Fact]
        public void InstallationMethodIsSetThenReadBack()
        {
            // 垂直 is sent as 01 in register 07. The last step sets 水平 and reads it back, so the
            // board ends on that choice.
            Assert.Equal(new[] { "5E 01 FE 05 07 00 00 00 01 C8 0D" }, Enter("comboBox11", "垂直", "button156"));
            Assert.Equal("设置安装方式成功", b.Text("label98"));
            Assert.Equal("垂直", Read("comboBox11", "button157"));
            Assert.Equal("读取安装方式成功", b.Text("label98"));
            b.Board("short 8");
            Assert.Equal("", Read("comboBox11", "button157"));
            Assert.Equal("读取安装方式 失败", b.Text("label98"));
            Enter("comboBox11", "水平", "button156");
            Assert.Equal("水平", Read("comboBox11", "button157"));
        }

        // ---- coordinates -------------------------------------------------------------------------

        [Fact]
        public void CoordinatesAreReadInTurnAndTheZAxisIsZeroed()
        {
            // The three boxes are blanked so that the zeros checked below must come from this
            // read.
            b.Ui(() => { foreach (string box in new[] { "textBox37", "textBox38", "textBox46" }) b.Get<TextBox>(box).Text = ""; });
            int mark = b.Lines().Length;
            // One click reads X, Y and Z in turn from registers 08, 09 and 0A; label98 ends on the
            // Z text because Z is the last read of the chain.
            b.Click("button160");
            Assert.Equal(new[] { "5E 01 FF 01 08 CE 0D", "5E 01 FF 01 09 C0 0D", "5E 01 FF 01 0A C2 0D" }, b.Received(mark));
            Assert.Equal(new[] { "0", "0", "0" }, new[] { b.Text("textBox37"), b.Text("textBox38"), b.Text("textBox46") });
            Assert.Equal("读取Z轴坐标成功", b.Text("label98"));

            mark = b.Lines().Length;
            b.Click("button155");
            // Zeroing Z writes 0 to register 06.
            Assert.Equal(new[] { "5E 01 FE 05 06 00 00 00 00 CA 0D" }, b.Received(mark));
            Assert.Equal("设置Z轴归零成功", b.Text("label98"));
            // Register 06 is also protection slot 0: give it back its start value 600.
            b.Ui(() =>
            {
                // The restore frame carries 600 as 02 58 and is written straight to the program's
                // own port on the UI thread. The 450 ms wait and DiscardInBuffer drop the board's
                // reply so it is not left in the input buffer for a later read.
                var port = b.Get<SerialPort>("rs232_njy");
                byte[] f = BoardFixture.Frame(0x5E, 1, 0xFE, 5, 0x06, 0, 0, 0x02, 0x58).Split(' ').Select(h => Convert.ToByte(h, 16)).ToArray();
                port.Write(f, 0, f.Length);
                Thread.Sleep(450);
                port.DiscardInBuffer();
            });
        }

        // ---- SN ----------------------------------------------------------------------------------

        [Fact]
        public void SnOfUpTo35CharactersIsWrittenAndReadBack()
        {
            string was = Read("textBox28", "button158");
            Assert.Equal("读取 SN 码成功", b.Text("label98"));
            // 35 characters is the longest SN the program takes; one more character is refused
            // with its message before anything is sent.
            string sn = "SN0123456789ABCDEFGHIJKLMNOPQRSTUVW";
            try
            {
                Refused("textBox28", sn + "X", "button159", "SN码最大为35位!");
                string[] sent = Enter("textBox28", sn, "button159");
                // The data are 01 followed by the 35 characters, which the length byte 36 counts,
                // then a 5E before the check byte and 0D.
                Assert.Equal(new[] { BoardFixture.Frame(new[] { 0x5E, 1, 0xDC, 36, 0x01 }.Concat(sn.Select(c => (int)c)).Concat(new[] { 0x5E }).ToArray()) }, sent);
                Assert.Equal("SN码设置成功", b.Text("label98"));
                Assert.Equal(sn, Read("textBox28", "button158"));
            }
            finally
            {
                // Writing back in finally puts the old SN back even when an assert above fails.
                Enter("textBox28", was, "button159");
            }
            Assert.Equal(was, Read("textBox28", "button158"));
        }

        // ---- dry contacts ------------------------------------------------------------------------

        [Fact]
        public void DryContactsEachSendTheirOwnCode()
        {
            string[] names = { "干接点1闭合", "干接点1断开", "干接点2闭合", "干接点2断开" };
            for (int k = 1; k <= 4; k++)
            {
                int mark = b.Lines().Length;
                b.Click("butt_g" + k);
                // butt_g1 to butt_g4 write the values 1 to 4 to register 0D, in the order of the
                // names above.
                Assert.Equal(new[] { BoardFixture.Frame(0x5E, 1, 0xFE, 5, 0x0D, 0, 0, 0, k) }, b.Received(mark));
                Assert.Equal("设置" + names[k - 1] + "成功", b.Text("label98"));
            }
        }

        // ---- cell-voltage compensation -----------------------------------------------------------

        [Fact]
        public void CompensationIndexAndRatioAreSetThenReadBack()
        {
            // Index 12 goes out as 0C in register 0B; the ratio 12.34 is sent in hundredths, 1234
            // being 0x04D2, in register 0C.
            Assert.Equal(new[] { "5E 01 FE 05 0B 00 00 00 0C DA 0D" }, Enter("textBox48", "12", "button166"));
            Assert.Equal("设置节电压补偿序号成功", b.Text("label98"));
            Assert.Equal(new[] { "5E 01 FE 05 0C 00 00 04 D2 3A 0D" }, Enter("textBox47", "12.34", "button164"));
            Assert.Equal("设置节电压补偿比率成功", b.Text("label98"));
            Assert.Equal("12", Read("textBox48", "button165"));
            Assert.Equal("读取节电压补偿序号成功", b.Text("label98"));
            Assert.Equal("12.34", Read("textBox47", "button163"));
            Assert.Equal("读取节电压补偿比率成功", b.Text("label98"));
            // Both values are set back after the test.
            Enter("textBox48", "8", "button166");
            Enter("textBox47", "1.00", "button164");
        }

        // ---- refusals of the writes ------------------------------------------------------------

        [Fact]
        public void BadEntriesAreRefusedWithTheirMessageAndNothingIsSent()
        {
            // Every check runs before any send. 2.001 and 0.499 lie just outside 0.5 to 2.000, 181
            // is outside ±180, -91 is outside ±90, 16 and 1 are outside 2 to 15, and 20.01 is
            // above 20. 1.5 is refused for the X angle with the plain input message.
            Refused("textBox8", "abc", "button148", "数据输入有误!");
            Refused("textBox10", "2.001", "button150", "数据范围0.5--2.000!");
            Refused("textBox10", "0.499", "button150", "数据范围0.5--2.000!");
            Refused("textBox10", "abc", "button150", "数据输入有误!");
            Refused("textBox27", "abc", "button10", "数据输入有误!");
            Refused("comboBox16", "181", "button151", "数据输入有误要在-180--180之间，请重新输入。");
            Refused("comboBox16", "1.5", "button151", "数据输入有误，请重新输入。");
            Refused("textBox35", "-91", "button153", "数据输入有误要在-90--90之间，请重新输入。");
            Refused("textBox48", "16", "button166", "数据输入在2--15之间，请重新输入。");
            Refused("textBox48", "1", "button166", "数据输入在2--15之间，请重新输入。");
            Refused("textBox47", "20.01", "button164", "数据输入在0--20之间，请重新输入。");
            Refused("textBox47", "abc", "button164", "数据输入有误，请重新输入。");
        }

        // ---- a silent board ----------------------------------------------------------------------

        [Fact]
        public void ASilentBoardGivesTheFailureTextsAndStopsTheCoordinateChain()
        {
            b.Board("silent");
            try
            {
                b.Click("button147");
                Assert.Equal("读取满充容量系数失败", b.Text("label98"));
                b.Type("comboBox16", "10");
                b.Click("button151");
                Assert.Equal("设置X轴复原指标失败", b.Text("label98"));
                b.Click("button158");
                Assert.Equal("读取SN码失败", b.Text("label98"));
                b.Click("butt_g1");
                Assert.Equal("设置干接点1闭合失败", b.Text("label98"));
                int mark = b.Lines().Length;
                b.Click("button160");
                Assert.Equal("读取X轴坐标 失败", b.Text("label98"));
                // With no reply to the X read the chain stops there: only the 08 frame is sent,
                // and Y and Z are never asked for.
                Assert.Equal(new[] { "5E 01 FF 01 08 CE 0D" }, b.Received(mark));
            }
            finally
            {
                b.Board("talk");
            }
        }

        // ---- the counter poll and the reconnect timer (nothing in the program starts them) ------

        [Fact]
        public void CounterPollTimerReadsTheCounterOnce()
        {
            // The flag is cleared so that the wait below can only succeed once the tick has set it
            // to 1.
            b.Set("data_dis_flog", 0);
            int mark = b.Lines().Length;
            b.Ui(() => b.Get<Timer>("timer_dis").Enabled = true);
            BoardFixture.Until(() => b.Get<int>("data_dis_flog") == 1, 5000);
            // The tick switches its own timer off, so a single frame reaches the board: a read of
            // register 10.
            Assert.False(b.Ui(() => b.Get<Timer>("timer_dis").Enabled));
            Assert.Equal(new[] { "5E 01 FF 01 10 DE 0D" }, b.Received(mark));
            Assert.Equal(0, b.Get<int>("data_chg"));
        }

        [Fact]
        public void ReconnectTimerReopensThePortAndStartsTheIdentificationPoll()
        {
            var data = b.Get<Timer>("timer_data");
            bool dataWas = b.Ui(() => data.Enabled);
            // timer_data is stopped first because the timer_dx tick switches it on; that switch is
            // how the wait below knows the tick has run.
            b.Ui(() => data.Enabled = false);
            int mark = b.Lines().Length;
            b.Ui(() => b.Get<Timer>("timer_dx").Enabled = true);
            try
            {
                // One tick: stop the timer as soon as its tick has run (it switches timer_data on).
                BoardFixture.Until(() => b.Ui<bool>(() =>
                {
                    if (!data.Enabled)
                        return false;
                    b.Get<Timer>("timer_dx").Enabled = false;
                    return true;
                }), 10000);
            }
            finally
            {
                b.Ui(() => b.Get<Timer>("timer_dx").Enabled = false);
            }
            // button93 shows 关闭串口 once the port has been opened again.
            Assert.Equal("关闭串口", b.Text("button93"));
            // The wait ends when DB 03 14 has been logged. The full list must then hold the DC 03
            // 06 read, the bare 33 command and DB 03 14, in that order and nothing else.
            BoardFixture.Until(() => b.Received(mark).Contains("5E 01 DB 03 14 00 00 C2 0D"), 10000);
            Assert.Equal(new[] { "5E 01 DC 03 06 00 00 C2 0D", "5E 01 33 00 FE 0D", "5E 01 DB 03 14 00 00 C2 0D" }, b.Received(mark));
            // timer_data is given back the state it had before the test.
            b.Ui(() => data.Enabled = dataWas);
        }
    }
}
