/*
 * Talks to a device over the shared serial port `rs232_njy`, using request/reply handlers behind
 * the form's buttons and one timer. The device functions covered are the heating-off temperature,
 * the device clock, the unlock command and a four-bit lock-enable mask. Every exchange follows the
 * same path: build a frame, optionally log it through `Logsend`, write it, sleep, then read one
 * reply, optionally log it through `Logrecieve`, and report the result in a status label. A frame
 * is the header byte `baotou`, the address parsed from `comboBox10`, a command byte, a data-length
 * byte, the data, a byte produced by `check` over everything before it, and a closing `0x0D`. The
 * handlers share the port, the `send_id` and `recieve_id` strings and the `mima_str` table, and
 * they run on the UI thread, blocking it during the sleeps.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.IO;
using System.Management;
using Excel = Microsoft.Office.Interop.Excel;   // 起别名

namespace dalrimex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// One port object shared by every handler in this file. It is static, so all `Form1`
        /// instances use the same port, and its in and out buffers are discarded before most
        /// requests so stale bytes are not read as a reply.
        /// </summary>
        public static SerialPort rs232_njy = new SerialPort();
        
        private CheckBox checkBox3;
        
        private System.Windows.Forms.Timer timer_start;
        private System.Windows.Forms.Timer timer_cs;



        private Label label9;
        private Label label100;

        private TextBox textBox26;

        


        private CheckBox check_lock3;
        private CheckBox check_lock2;
        private CheckBox check_lock1;
        private TextBox textBox36;
        private CheckBox check_lock4;

        /// <summary>
        /// Holds the lines loaded by `button88_Click`: slots 0–4 and 10–49 are filled, and 5–9 stay
        /// null. Slot 2 is the password that `button12_Click` compares against, so until the file
        /// is loaded, every password attempt is rejected, because no trimmed text equals null.
        /// </summary>
        private string[] mima_str = new string[50];

        /// <summary>
        /// Zero makes every handler here return before touching the port, so zero means no port has
        /// been chosen.
        /// </summary>
        private static int com_njy = 0;  //能链仪串口号


        /// <summary>
        /// Only the catch blocks of several handlers read this to pick the language of the
        /// disconnect message. Other messages follow `comboBox3`, so the two can disagree.
        /// </summary>
        public static int yuyan_cn = 1; //中文
        /// <summary>
        /// Written by `button87_Click` (3) and `button95_Click` (2) just before the `mima` dialog
        /// opens. Because it is public static, it is already set while that dialog runs.
        /// </summary>
        public static int yem_cn = 0;  //当前界面

        /// <summary>
        /// Reads the heating-off temperature with command `0xF3` and an empty payload, giving a
        /// six-byte frame. The reply's bytes 6 and 7 are decoded into `textBox26`. The outcome is
        /// shown in `label98`.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {  //读取温度
            label98.Text = "";

            // Stops the form's periodic timers so their traffic cannot interleave with this
            // exchange on the shared port. Nothing in this handler turns them back on.
            this.timer_bms.Enabled = false;
            this.timer_data.Enabled = false;
            this.timer_pcb.Enabled = false;
            this.timer_cs.Enabled = false;
            this.timer_start.Enabled = false;


            // Timestamp used only in the log lines, formatted as `(yyyy-MM-dd HH:mm:ss)`.
            string time_str = "("
            + System.DateTime.Now.Year.ToString("0000")
            + "-" + System.DateTime.Now.Month.ToString("00")
            + "-" + System.DateTime.Now.Day.ToString("00")
            + " " + System.DateTime.Now.Hour.ToString("00")
            + ":" + System.DateTime.Now.Minute.ToString("00")
            + ":" + System.DateTime.Now.Second.ToString("00")
            + ")";

            // Returns before the try, so the status label is left cleared and nothing is logged.
            if (com_njy == 0) return;

            byte[] zhiling = new byte[8];

            try
            {
                rs232_njy.DiscardInBuffer();//清接收缓冲区
                rs232_njy.DiscardOutBuffer();//清发送缓冲区
                // Read-request layout: [0] header, [1] address, [2] command `0xF3`, [3] length 0,
                // [4] check byte, [5] `0x0D`. The array has eight slots, but only the first six
                // are sent.
                zhiling[0] = baotou;
                zhiling[1] = 0x01;
                zhiling[2] = 0xf3;
                zhiling[3] = 0x00;

                zhiling[5] = 0x0D;

                // Replaces the placeholder address written above. A non-numeric entry throws
                // inside the try and ends in the disconnect message.
                zhiling[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));

                // The check byte is computed over the four bytes before it, so it must come after
                // the address has been set.
                zhiling[4] = check(zhiling, 4);

                send_id = "";
                string show_str = "";
                // Builds the space-separated hex text of the six sent bytes. It is kept in
                // `send_id` and logged when `checkBox4` is ticked.
                for (int i = 0; i < 6; i++)
                {
                    show_str = zhiling[i].ToString("X2");
                    send_id = send_id + show_str + " ";
                }

                if (checkBox4.Checked)
                {
                    Logsend("TX" + time_str + "，Sent【6】Bytes\r\n");//记录
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");//记录
                }

                // After writing, the handler sleeps 450 ms so the whole reply has time to arrive
                // before `BytesToRead` is checked once.
                rs232_njy.Write(zhiling, 0, 6);
                Thread.Sleep(450);


                // Iteration budget for the loop below. It counts passes without sleeping, so it
                // bounds spinning rather than measuring time.
                int wait_long = 20000;

                // Any reply shorter than five bytes after the sleep counts as failure, and the
                // receive log records zero bytes even if a few bytes did arrive.
                if (rs232_njy.BytesToRead < 5)//接收字节数
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read Heating off temperature failed";
                    else
                        label98.Text = "读取加热关闭温度失败";

                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time_str + "，Recieve【0】Bytes\r\n\r\n\r\n");//记录
                    }
                    return;
                }

                // Since at least five bytes were just counted, the first pass normally reads them
                // and breaks. Reaching zero on the counter exits silently and leaves the label
                // empty.
                while (true)
                {
                    if (--wait_long == 0)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        // The buffer is sized to exactly what is waiting, so later fixed indexes
                        // need a reply at least that long.
                        int n_r = rs232_njy.BytesToRead;//接收字节数

                        byte[] byteRead = new byte[n_r];//作为缓冲区的byte数组
                        int n = rs232_njy.Read(byteRead, 0, n_r);//接收字节数
                        string id_str = "";
                        string id_str1 = "";
                        for (int i = 0; i < n_r; i++)
                        {
                            id_str1 = byteRead[i].ToString("X2");
                            id_str = id_str + id_str1 + " ";
                        }

                        // The bytes are turned into hex text, the spaces are stripped, and the
                        // text is parsed back into the same array. `j` ends up equal to `n_r`, and
                        // the array holds the same values as before.
                        id_str = id_str.Replace(" ", "");
                        int j = id_str.Length / 2;
                        int position = 0;//初始下标
                        for (int i = 0; i < j; i++)//转换为整数数组
                        {
                            byteRead[i] = Convert.ToByte(id_str.Substring(position * 2, 2), 16);//移位转为10进制数据
                            position++;
                        }


                        // `recieve_id` gets the same space-separated hex form as `send_id`, for
                        // the log.
                        recieve_id = "";
                        string show_str_1 = "";
                        for (int i = 0; i < j; i++)
                        {
                            show_str_1 = byteRead[i].ToString("X2");
                            recieve_id = recieve_id + show_str_1 + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time_str + "，Recieve【" + j.ToString() + "】Bytes\r\n");//记录
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");//记录
                        }


                        // The temperature is big-endian in bytes 6–7, stored with an offset of
                        // +50. For example, `0x00 0x5F` gives 95 − 50 = 45. A reply shorter than
                        // eight bytes throws here, and the catch shows the disconnect message.
                        double wd = (byteRead[7] + byteRead[6] * 256) / 1.0 - 50;

                        // `F0` shows the value with no decimals. The value is already whole,
                        // because it comes from integer bytes.
                        textBox26.Text = wd.ToString("F0");

                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Read Heating off temperature  OK";
                        else
                            label98.Text = "读取加热关闭温度成功";

                        break;
                    }
                }

            }
            catch
            {
                // Reached on any exception in the try, including port errors, a bad address or
                // short-reply indexing.
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else
                    label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";
            }

        }

        /// <summary>
        /// Writes the heating-off temperature from `textBox26` with command `0xF4` and a two-byte
        /// payload, then reports in `label98` whether the device accepted it.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {  //设置加热关闭温度
            label98.Text = "";

            this.timer_bms.Enabled = false;
            this.timer_data.Enabled = false;
            this.timer_pcb.Enabled = false;
            this.timer_cs.Enabled = false;
            this.timer_start.Enabled = false;


            string time_str = "("
             + System.DateTime.Now.Year.ToString("0000")
             + "-" + System.DateTime.Now.Month.ToString("00")
             + "-" + System.DateTime.Now.Day.ToString("00")
             + " " + System.DateTime.Now.Hour.ToString("00")
             + ":" + System.DateTime.Now.Minute.ToString("00")
             + ":" + System.DateTime.Now.Second.ToString("00")
             + ")";

            if (com_njy == 0) return;

            // Write-request layout: [0] header, [1] address, [2] command, [3] length 2, [4–5]
            // value high/low, [6] check byte, [7] `0x0D`.
            byte[] zhiling = new byte[8];

            try
            {

                rs232_njy.DiscardInBuffer();//清接收缓冲区
                rs232_njy.DiscardOutBuffer();//清发送缓冲区
                zhiling[0] = baotou;
                zhiling[1] = 0x01;
                zhiling[2] = 0xf4;
                zhiling[3] = 0x02;
                zhiling[4] = 0x00;
                zhiling[5] = 0x00;



                // The entry gets the same +50 offset the read decodes, then is rounded to the
                // nearest whole number. For example, 45.4 becomes 95.4, which rounds to 95.
                double dc_double = 0;
                try
                {
                    dc_double = Convert.ToDouble(textBox26.Text.Trim()) + 50;
                    dc_double = Math.Round(dc_double);
                }
                catch
                {
                    // Text that does not parse shows a message box and returns without sending.
                    if (comboBox3.Text.Trim() == "English")
                        System.Windows.Forms.MessageBox.Show("Incorrect data entry!", "Prompt message");
                    else
                        System.Windows.Forms.MessageBox.Show("数据输入有误!", "提示信息");
                    return;

                }

                // Splits the offset value big-endian. For example, 95 gives high byte 0 (95/256
                // truncated by the cast) and low byte 95 (`0x5F`).
                zhiling[4] = (byte)(dc_double / 256);
                zhiling[5] = (byte)(dc_double % 256);

                zhiling[7] = 0x0D;




                zhiling[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));

                // The check byte is computed over the six bytes before it, including both value
                // bytes.
                zhiling[6] = check(zhiling, 6);

                send_id = "";
                string show_str = "";
                for (int i = 0; i < 8; i++)
                {
                    show_str = zhiling[i].ToString("X2");
                    send_id = send_id + show_str + " ";
                }

                if (checkBox4.Checked)
                {
                    Logsend("TX" + time_str + "，Sent【8】Bytes\r\n");//记录
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");//记录
                }

                rs232_njy.Write(zhiling, 0, 8);
                Thread.Sleep(450);


                int wait_long = 20000;

                if (rs232_njy.BytesToRead < 5)//接收字节数
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Set Heating off temperature failed";
                    else
                        label98.Text = "设置加热关闭温度失败";

                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time_str + "，Recieve【0】Bytes\r\n\r\n\r\n");//记录
                    }
                    return;
                }

                while (true)
                {
                    if (--wait_long == 0)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int n_r = rs232_njy.BytesToRead;//接收字节数

                        byte[] byteRead = new byte[n_r];//作为缓冲区的byte数组
                        int n = rs232_njy.Read(byteRead, 0, n_r);//接收字节数
                        string id_str = "";
                        string id_str1 = "";
                        for (int i = 0; i < n_r; i++)
                        {
                            id_str1 = byteRead[i].ToString("X2");
                            id_str = id_str + id_str1 + " ";
                        }

                        id_str = id_str.Replace(" ", "");
                        int j = id_str.Length / 2;
                        int position = 0;//初始下标
                        for (int i = 0; i < j; i++)//转换为整数数组
                        {
                            byteRead[i] = Convert.ToByte(id_str.Substring(position * 2, 2), 16);//移位转为10进制数据
                            position++;
                        }


                        recieve_id = "";
                        string show_str_1 = "";
                        for (int i = 0; i < j; i++)
                        {
                            show_str_1 = byteRead[i].ToString("X2");
                            recieve_id = recieve_id + show_str_1 + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time_str + "，Recieve【" + j.ToString() + "】Bytes\r\n");//记录
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");//记录
                        }


                        // Acceptance means the reply echoes the command at index 2 and carries 0
                        // at index 4. Any other reply, as long as it is long enough to index, is
                        // reported as failure.
                        if (byteRead[2] == 0xf4 && byteRead[4] == 0)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set Heating off temperature   OK";
                            else
                                label98.Text = "设置加热关闭温度成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set Heating off temperature  failed";
                            else
                                label98.Text = "设置加热关闭温度失败";
                        }

                        break;
                    }
                }

            }
            catch
            {
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else
                    label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";
            }
        }

        /// <summary>
        /// Timer handler that reads the device clock with command `0x45`, shows it in `label9`, and
        /// writes the PC clock back through `button118_Click` when the device year is before 2022.
        /// Each pass that reaches a reply increments `settime_flog`. Once that counter exceeds 1,
        /// the next tick disables the timer.
        /// </summary>
        private void timer_datetime_Tick(object sender, EventArgs e)
        {

            // Early-return paths below (no port, short reply) do not increment the counter, so the
            // timer keeps polling until replies arrive.
            if (settime_flog > 1)
            {
                timer_datetime.Enabled = false;
                return;
            }


            try
            {

                label112.Text = "";

                string time_str = "("
                 + System.DateTime.Now.Year.ToString("0000")
                 + "-" + System.DateTime.Now.Month.ToString("00")
                 + "-" + System.DateTime.Now.Day.ToString("00")
                 + " " + System.DateTime.Now.Hour.ToString("00")
                 + ":" + System.DateTime.Now.Minute.ToString("00")
                 + ":" + System.DateTime.Now.Second.ToString("00")
                 + ")";

                // This return is inside the try, after `label112` has already been cleared.
                if (com_njy == 0) return;

                byte[] zhiling = new byte[8];


                rs232_njy.DiscardInBuffer();//清接收缓冲区
                rs232_njy.DiscardOutBuffer();//清发送缓冲区
                zhiling[0] = baotou;
                // The address is parsed before the check byte is computed from bytes 0–3. The
                // frame is the same six-byte read layout used by the other read requests.
                zhiling[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));
                zhiling[2] = 0x45;
                zhiling[3] = 0x00;
                zhiling[4] = check(zhiling, 4);
                zhiling[5] = 0x0D;

                send_id = "";
                string show_str = "";
                for (int i = 0; i < 6; i++)
                {
                    show_str = zhiling[i].ToString("X2");
                    send_id = send_id + show_str + " ";
                }

                // Logging here is gated by `checkBox3`, not by `checkBox4` as in the button
                // handlers.
                if (checkBox3.Checked)
                {
                    Logsend("TX" + time_str + "，Sent【6】Bytes\r\n");//记录
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");//记录
                }

                rs232_njy.Write(zhiling, 0, 6);
                // The wait here is 110 ms, shorter than the 450 ms the buttons use.
                Thread.Sleep(110);


                int wait_long = 20000;

                if (rs232_njy.BytesToRead < 5)//接收字节数
                {
                    if (comboBox3.Text == "English")
                        label112.Text = " Failed to read BMS system time";
                    else
                        label112.Text = "读取BMS系统时间失败";
                    if (checkBox3.Checked)
                    {
                        Logrecieve("RX" + time_str + "，Recieve【0】Bytes\r\n\r\n\r\n");//记录
                    }
                    return;
                }



                while (true)
                {
                    if (--wait_long == 0)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int n_r = rs232_njy.BytesToRead;//接收字节数

                        // A fixed 300-byte buffer keeps the indexes up to 9 below in range even
                        // when the reply is short. Those slots then hold zeros rather than
                        // throwing.
                        byte[] byteRead = new byte[300];//作为缓冲区的byte数组
                        int n = rs232_njy.Read(byteRead, 0, 300);//接收字节数

                        string id_str = "";
                        string id_str1 = "";
                        // Only the `n_r` bytes counted before `Read` go through the hex round trip
                        // and into the log, even if `Read` returned more.
                        for (int i = 0; i < n_r; i++)
                        {
                            id_str1 = byteRead[i].ToString("X");
                            if (id_str1.Length == 1) id_str1 = "0" + id_str1;

                            id_str = id_str + id_str1 + " ";
                        }

                        id_str = id_str.Replace(" ", "");
                        int j = id_str.Length / 2;
                        int position = 0;//初始下标
                        for (int i = 0; i < j; i++)//转换为整数数组
                        {
                            byteRead[i] = Convert.ToByte(id_str.Substring(position * 2, 2), 16);//移位转为10进制数据
                            position++;
                        }

                        recieve_id = "";
                        string show_str_1 = "";
                        for (int i = 0; i < j; i++)
                        {
                            show_str_1 = byteRead[i].ToString("X");
                            if (show_str_1.Length < 2) show_str_1 = "0" + show_str_1;

                            recieve_id = recieve_id + show_str_1 + " ";
                        }

                        if (checkBox3.Checked)
                        {
                            Logrecieve("RX" + time_str + "，Recieve【" + j.ToString() + "】Bytes\r\n");//记录
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");//记录
                        }


                        // A length byte of 6 sets the success text. Other values leave `label112`
                        // empty, but the parsing below still runs.
                        if (byteRead[3] == 0x06)
                        {
                            if (comboBox3.Text == "English")
                                label112.Text = "  Time to read BMS system successfully";
                            else
                                label112.Text = "读取BMS系统时间成功";

                        }




                        // Bytes 4–9 are year-since-2000, month, day, hour, minute and second, each
                        // printed in decimal. For example, 24, 5, 31, 12, 0, 9 shows as
                        // `2024-05-31 12:00:09`.
                        string show1 = "20" 
                            + byteRead[4].ToString("00")
                            + "-" + byteRead[5].ToString("00")
                            + "-" + byteRead[6].ToString("00")
                            + " " + byteRead[7].ToString("00")
                            + ":" + byteRead[8].ToString("00")
                            + ":" + byteRead[9].ToString("00");


                        label9.Text = show1;


                        // A year byte below 22 makes the sum less than 2022. In that case the PC
                        // clock is written to the device in the same tick, reusing the sender and
                        // the event args.
                        if (byteRead[4] + 2000 < 2022)//小于2022年，设置电脑时间
                        {
                            this.button118_Click(sender, e);
                        }

                        // Incremented whether or not the clock was rewritten.
                        settime_flog++;

                        break;
                    }
                }
            }
            catch
            {

            }


        }

        /// <summary>
        /// 设置BMS时间：把电脑时间写入BMS（命令 0x46，读取为 0x45）。
        /// Writes the PC clock to the BMS with command 0x46, the write partner of the 0x45 read.
        /// </summary>
        private void button118_Click(object sender, EventArgs e)
        {
            label112.Text = "";
            // A single `Now` snapshot feeds both the log stamp and the frame fields, so all six
            // time bytes come from the same instant.
            DateTime now = DateTime.Now;
            string time_str = "(" + now.Year.ToString("0000") + "-" + now.Month.ToString("00") + "-" + now.Day.ToString("00")
              + " " + now.Hour.ToString("00") + ":" + now.Minute.ToString("00") + ":" + now.Second.ToString("00") + ")";

            // Returns after `label112` has been cleared, so a tick-triggered call with no port
            // shows nothing.
            if (com_njy == 0) return;

            // Twelve-byte frame: header, address, `0x46`, length 6, then year − 2000, month, day,
            // hour, minute and second, followed by the check byte over bytes 0–9 and `0x0D`. For
            // 2025-03-07 14:05:09, the data bytes are 25, 3, 7, 14, 5 and 9.
            byte[] zhiling = new byte[12];
            zhiling[0] = baotou;
            // Parsed before the try, so a non-numeric address throws out of this method. When the
            // call comes from the timer tick, the tick's catch absorbs it.
            zhiling[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
            zhiling[2] = 0x46;
            zhiling[3] = 0x06;
            zhiling[4] = (byte)(now.Year - 2000);
            zhiling[5] = (byte)now.Month;
            zhiling[6] = (byte)now.Day;
            zhiling[7] = (byte)now.Hour;
            zhiling[8] = (byte)now.Minute;
            zhiling[9] = (byte)now.Second;
            zhiling[10] = check(zhiling, 10);
            zhiling[11] = 0x0D;

            // One failure text serves the short-reply, reject and exception paths alike.
            string fail = comboBox3.Text == "English" ? "  Failed to set BMS system time" : "设置BMS系统时间失败";
            try
            {
                // Only the receive buffer is discarded here, while the other handlers also discard
                // the send buffer.
                rs232_njy.DiscardInBuffer();
                send_id = "";
                for (int i = 0; i < 12; i++)
                    send_id = send_id + zhiling[i].ToString("X2") + " ";
                if (checkBox4.Checked)
                {
                    // Logging is gated by `checkBox4` even when the call comes from the timer,
                    // whose own logging follows `checkBox3`.
                    Logsend("TX" + time_str + "，Sent【12】Bytes\r\n");//记录
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");//记录
                }
                rs232_njy.Write(zhiling, 0, 12);
                // A single check after 200 ms; there is no polling loop in this method.
                Thread.Sleep(200);

                int n = rs232_njy.BytesToRead;
                if (n < 5)
                {
                    label112.Text = fail;
                    if (checkBox4.Checked)
                        Logrecieve("RX" + time_str + "，Recieve【0】Bytes\r\n\r\n\r\n");//记录
                    return;
                }
                byte[] byteRead = new byte[300];
                // `n` is replaced with the count actually read, so the log covers every byte
                // returned, up to 300.
                n = rs232_njy.Read(byteRead, 0, 300);
                recieve_id = "";
                for (int i = 0; i < n; i++)
                    recieve_id = recieve_id + byteRead[i].ToString("X2") + " ";
                if (checkBox4.Checked)
                {
                    Logrecieve("RX" + time_str + "，Recieve【" + n + "】Bytes\r\n");//记录
                    Logrecieve(recieve_id + "\r\n\r\n\r\n");//记录
                }
                // Acceptance is the same rule as the other writes: the command echoed at index 2
                // and 0 at index 4. The 300-byte buffer keeps these indexes valid for short
                // replies.
                if (byteRead[2] == 0x46 && byteRead[4] == 0x00)
                    label112.Text = comboBox3.Text == "English" ? "  Set BMS system time successfully" : "设置BMS系统时间成功";
                else
                    label112.Text = fail;
            }
            catch
            {
                label112.Text = fail;
            }
        }

        /// <summary>
        /// Sends the unlock command `0xFB` with the fixed payload `0xFF 0xFF` and reports the
        /// result in `label100`. Unlike the temperature handlers, it leaves the form's timers
        /// running.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        { //解锁电池
            label100.Text = "";

            string time_str = "("
              + System.DateTime.Now.Year.ToString("0000")
              + "-" + System.DateTime.Now.Month.ToString("00")
              + "-" + System.DateTime.Now.Day.ToString("00")
              + " " + System.DateTime.Now.Hour.ToString("00")
              + ":" + System.DateTime.Now.Minute.ToString("00")
              + ":" + System.DateTime.Now.Second.ToString("00")
              + ")";

            if (com_njy == 0) return;

            byte[] zhiling = new byte[8];

            try
            {

                rs232_njy.DiscardInBuffer();//清接收缓冲区
                rs232_njy.DiscardOutBuffer();//清发送缓冲区
                zhiling[0] = baotou;
                zhiling[1] = 0x01;
                // Eight-byte write layout: the check byte is at index 6, computed over the six
                // bytes before it.
                zhiling[2] = 0xfb;
                zhiling[3] = 0x02;
                zhiling[4] = 0xff;
                zhiling[5] = 0xff;

                zhiling[7] = 0x0D;




                zhiling[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));

                zhiling[6] = check(zhiling, 6);

                send_id = "";
                string show_str = "";
                for (int i = 0; i < 8; i++)
                {
                    show_str = zhiling[i].ToString("X2");
                    send_id = send_id + show_str + " ";
                }

                if (checkBox4.Checked)
                {
                    Logsend("TX" + time_str + "，Sent【8】Bytes\r\n");//记录
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");//记录
                }

                rs232_njy.Write(zhiling, 0, 8);
                Thread.Sleep(450);


                int wait_long = 20000;

                if (rs232_njy.BytesToRead < 5)//接收字节数
                {
                    if (comboBox3.Text.Trim() == "English")
                        label100.Text = "Unlock failed";
                    else
                        label100.Text = "解锁失败";

                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time_str + "，Recieve【0】Bytes\r\n\r\n\r\n");//记录
                    }
                    return;
                }

                while (true)
                {
                    if (--wait_long == 0)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int n_r = rs232_njy.BytesToRead;//接收字节数

                        byte[] byteRead = new byte[n_r];//作为缓冲区的byte数组
                        int n = rs232_njy.Read(byteRead, 0, n_r);//接收字节数
                        string id_str = "";
                        string id_str1 = "";
                        for (int i = 0; i < n_r; i++)
                        {
                            id_str1 = byteRead[i].ToString("X2");
                            id_str = id_str + id_str1 + " ";
                        }

                        id_str = id_str.Replace(" ", "");
                        int j = id_str.Length / 2;
                        int position = 0;//初始下标
                        for (int i = 0; i < j; i++)//转换为整数数组
                        {
                            byteRead[i] = Convert.ToByte(id_str.Substring(position * 2, 2), 16);//移位转为10进制数据
                            position++;
                        }

                        
                        recieve_id = "";
                        string show_str_1 = "";
                        for (int i = 0; i < j; i++)
                        {
                            show_str_1 = byteRead[i].ToString("X2");
                            recieve_id = recieve_id + show_str_1 + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time_str + "，Recieve【" + j.ToString() + "】Bytes\r\n");//记录
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");//记录
                        }


                        // Success requires the echo `0xFB` at index 2 and 0 at index 4. A reply
                        // shorter than five bytes never gets here, because the earlier length
                        // check returns.
                        if (byteRead[2] == 0xfb && byteRead[4] == 0)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label100.Text = "Unlock   OK";
                            else
                                label100.Text = "解锁成功";


                            
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label100.Text = "Unlock  failed";
                            else
                                label100.Text = "解锁失败";
                        }


                        break;
                    }
                }


            }
            catch
            {
                // This catch picks the message language from `comboBox3`, unlike the `yuyan_cn`
                // test used in the other handlers.
                if (comboBox3.Text.Trim() == "English")
                    label100.Text = "Disconnect the computer USB port, make sure that the contact stability！";
                else
                    label100.Text = "电脑USB串口断开，请确认是否接触稳定！";

            }
        }

        /// <summary>
        /// Sends command `0xFC` with a lock-enable mask built from the four lock checkboxes and
        /// reports the result in `label98`. `button12_Click` sends the same command with an
        /// all-clear mask, and `button14_Click` reads the mask back.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {  //打开时间使能
            label98.Text = "";


            string time_str = "("
             + System.DateTime.Now.Year.ToString("0000")
             + "-" + System.DateTime.Now.Month.ToString("00")
             + "-" + System.DateTime.Now.Day.ToString("00")
             + " " + System.DateTime.Now.Hour.ToString("00")
             + ":" + System.DateTime.Now.Minute.ToString("00")
             + ":" + System.DateTime.Now.Second.ToString("00")
             + ")";

            if (com_njy == 0) return;

            byte[] zhiling = new byte[8];

            try
            {
                rs232_njy.DiscardInBuffer();//清接收缓冲区
                rs232_njy.DiscardOutBuffer();//清发送缓冲区
                zhiling[0] = baotou;
                zhiling[1] = 0x01;
                zhiling[2] = 0xfc;
                zhiling[3] = 0x02;
                // The high data byte stays 0. The low byte written next is a placeholder that the
                // mask below replaces.
                zhiling[4] = 0x00;
                zhiling[5] = 0x01;


                // Each ticked box adds its own bit: lock1 = `0x01`, lock2 = `0x02`, lock3 =
                // `0x04`, lock4 = `0x08`. For example, lock1 and lock3 ticked gives `0x05`, and no
                // box ticked gives 0.
                byte tt;
                tt = 0;
                if (check_lock1.Checked == true)
                {
                    tt = (byte)(tt + 0x01);
                }
                if (check_lock2.Checked == true)
                {
                    tt = (byte)(tt + 0x02);
                }
                if (check_lock3.Checked == true)
                {
                    tt = (byte)(tt + 0x04);
                }
                if (check_lock4.Checked == true)
                {
                    tt = (byte)(tt + 0x08);
                }

                zhiling[5] = tt;



                zhiling[7] = 0x0D;




                zhiling[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));
                // The check byte is computed after the mask and the address are final, because it
                // covers bytes 0–5.
                zhiling[6] = check(zhiling, 6);

                send_id = "";
                string show_str = "";
                for (int i = 0; i < 8; i++)
                {
                    show_str = zhiling[i].ToString("X2");
                    send_id = send_id + show_str + " ";
                }

                if (checkBox4.Checked)
                {
                    Logsend("TX" + time_str + "，Sent【8】Bytes\r\n");//记录
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");//记录
                }

                rs232_njy.Write(zhiling, 0, 8);
                Thread.Sleep(450);


                int wait_long = 20000;

                if (rs232_njy.BytesToRead < 5)//接收字节数
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "open failed";
                    else
                        label98.Text = "打开失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time_str + "，Recieve【0】Bytes\r\n\r\n\r\n");//记录
                    }
                    return;
                }

                while (true)
                {
                    if (--wait_long == 0)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int n_r = rs232_njy.BytesToRead;//接收字节数

                        byte[] byteRead = new byte[n_r];//作为缓冲区的byte数组
                        int n = rs232_njy.Read(byteRead, 0, n_r);//接收字节数
                        string id_str = "";
                        string id_str1 = "";
                        for (int i = 0; i < n_r; i++)
                        {
                            id_str1 = byteRead[i].ToString("X2");
                            id_str = id_str + id_str1 + " ";
                        }

                        id_str = id_str.Replace(" ", "");
                        int j = id_str.Length / 2;
                        int position = 0;//初始下标
                        for (int i = 0; i < j; i++)//转换为整数数组
                        {
                            byteRead[i] = Convert.ToByte(id_str.Substring(position * 2, 2), 16);//移位转为10进制数据
                            position++;
                        }

                        
                        recieve_id = "";
                        string show_str_1 = "";
                        for (int i = 0; i < j; i++)
                        {
                            show_str_1 = byteRead[i].ToString("X2");
                            recieve_id = recieve_id + show_str_1 + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time_str + "，Recieve【" + j.ToString() + "】Bytes\r\n");//记录
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");//记录
                        }


                        // Success is judged only on the echo and the status byte. The checkboxes
                        // are left as they were, so they still show the mask that was sent.
                        if (byteRead[2] == 0xfc && byteRead[4] == 0)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Open    OK";
                            else
                                label98.Text = "打开成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Open  failed";
                            else
                                label98.Text = "打开失败";
                        }


                        break;
                    }
                }


            }
            catch
            {
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else
                    label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";

            }
        }

        /// <summary>
        /// Password-gated variant of the enable command: it sends `0xFC` with mask 0, clearing all
        /// four lock bits. On success, it unticks the four lock checkboxes.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {  //关闭使能
            label98.Text = "";


            // The check runs before anything else: no port access, no timestamp. It compares the
            // trimmed entry with slot 2 of the loaded table, which is null until `button88_Click`
            // has run.
            if(textBox36.Text.Trim()!= mima_str[2])
            {
                if (comboBox3.Text.Trim() == "English")
                    System.Windows.Forms.MessageBox.Show("The password is wrong. Please contact the administrator！", "Prompt message");
                else
                    System.Windows.Forms.MessageBox.Show("密码有误，请与管理员联系！", "提示信息");

                return;
            }



            string time_str = "("
             + System.DateTime.Now.Year.ToString("0000")
             + "-" + System.DateTime.Now.Month.ToString("00")
             + "-" + System.DateTime.Now.Day.ToString("00")
             + " " + System.DateTime.Now.Hour.ToString("00")
             + ":" + System.DateTime.Now.Minute.ToString("00")
             + ":" + System.DateTime.Now.Second.ToString("00")
             + ")";

            if (com_njy == 0) return;

            byte[] zhiling = new byte[8];

            try
            {
                rs232_njy.DiscardInBuffer();//清接收缓冲区
                rs232_njy.DiscardOutBuffer();//清发送缓冲区
                zhiling[0] = baotou;
                zhiling[1] = 0x01;
                zhiling[2] = 0xfc;
                zhiling[3] = 0x02;
                // Both data bytes are zero, so every lock bit is cleared regardless of the
                // checkbox state.
                zhiling[4] = 0x00;
                zhiling[5] = 0x00;


                zhiling[7] = 0x0D;




                zhiling[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));
                zhiling[6] = check(zhiling, 6);

                send_id = "";
                string show_str = "";
                for (int i = 0; i < 8; i++)
                {
                    show_str = zhiling[i].ToString("X2");
                    send_id = send_id + show_str + " ";
                }

                if (checkBox4.Checked)
                {
                    Logsend("TX" + time_str + "，Sent【8】Bytes\r\n");//记录
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");//记录
                }

                rs232_njy.Write(zhiling, 0, 8);
                Thread.Sleep(450);


                int wait_long = 20000;

                if (rs232_njy.BytesToRead < 5)//接收字节数
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Close failed";
                    else
                        label98.Text = "关闭失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time_str + "，Recieve【0】Bytes\r\n\r\n\r\n");//记录
                    }
                    return;
                }

                while (true)
                {
                    if (--wait_long == 0)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int n_r = rs232_njy.BytesToRead;//接收字节数

                        byte[] byteRead = new byte[n_r];//作为缓冲区的byte数组
                        int n = rs232_njy.Read(byteRead, 0, n_r);//接收字节数
                        string id_str = "";
                        string id_str1 = "";
                        for (int i = 0; i < n_r; i++)
                        {
                            id_str1 = byteRead[i].ToString("X2");
                            id_str = id_str + id_str1 + " ";
                        }

                        id_str = id_str.Replace(" ", "");
                        int j = id_str.Length / 2;
                        int position = 0;//初始下标
                        for (int i = 0; i < j; i++)//转换为整数数组
                        {
                            byteRead[i] = Convert.ToByte(id_str.Substring(position * 2, 2), 16);//移位转为10进制数据
                            position++;
                        }

                        
                        recieve_id = "";
                        string show_str_1 = "";
                        for (int i = 0; i < j; i++)
                        {
                            show_str_1 = byteRead[i].ToString("X2");
                            recieve_id = recieve_id + show_str_1 + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time_str + "，Recieve【" + j.ToString() + "】Bytes\r\n");//记录
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");//记录
                        }


                        if (byteRead[2] == 0xfc && byteRead[4] == 0)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Close   OK";
                            else
                                label98.Text = "关闭成功";

                            // The checkboxes are cleared only after the device accepts the
                            // command, so they match the mask just sent.
                            check_lock1.Checked = check_lock2.Checked = check_lock3.Checked = check_lock4.Checked = false;
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Close   failed";
                            else
                                label98.Text = "关闭失败";
                        }


                        break;
                    }
                }


            }
            catch
            {
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else
                    label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";

            }
        }

        /// <summary>
        /// Reads the lock-enable mask with command `0xFD` and an empty payload, then sets the four
        /// lock checkboxes from bit 0–3 of reply byte 7.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {//读取时间使能
            label98.Text = "";

            string time_str = "("
             + System.DateTime.Now.Year.ToString("0000")
             + "-" + System.DateTime.Now.Month.ToString("00")
             + "-" + System.DateTime.Now.Day.ToString("00")
             + " " + System.DateTime.Now.Hour.ToString("00")
             + ":" + System.DateTime.Now.Minute.ToString("00")
             + ":" + System.DateTime.Now.Second.ToString("00")
             + ")";

            if (com_njy == 0) return;

            // A port error or a bad address lands in the catch, as in the other handlers.
            byte[] zhiling = new byte[8];
            try
            {

            rs232_njy.DiscardInBuffer();//清接收缓冲区
            rs232_njy.DiscardOutBuffer();//清发送缓冲区
            zhiling[0] = baotou;
            // The address is written before the check byte over bytes 0–3, matching the read
            // layout of the clock request.
            zhiling[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));
            zhiling[2] = 0xfd;
            zhiling[3] = 0x00;
            zhiling[4] = check(zhiling, 4);
            zhiling[5] = 0x0D;

            send_id = "";
            string show_str = "";
            for (int i = 0; i < 6; i++)
            {
                show_str = zhiling[i].ToString("X2");
                send_id = send_id + show_str + " ";
            }

            if (checkBox4.Checked)
            {
                Logsend("TX" + time_str + "，Sent【6】Bytes\r\n");//记录
                Logsend(comboBox4.Text + ":" + send_id + "\r\n");//记录
            }

            rs232_njy.Write(zhiling, 0, 6);
            // This handler waits 200 ms, between the timer's 110 ms and the other buttons' 450 ms.
            Thread.Sleep(200);


            int wait_long = 20000;

            if (rs232_njy.BytesToRead < 5)//接收字节数
            {
                if (comboBox3.Text == "English")
                    label98.Text = " Read Enable time failed";
                else
                    label98.Text = "读取使能失败";

                if (checkBox4.Checked)
                {
                    Logrecieve("RX" + time_str + "，Recieve【0】Bytes\r\n\r\n\r\n");//记录
                }
                return;
            }

            while (true)
            {
                if (--wait_long == 0)
                {
                    break;
                }
                if (rs232_njy.BytesToRead > 0)
                {
                    int n_r = rs232_njy.BytesToRead;//接收字节数

                    // The 300-byte buffer lets index 7 be read even from a five-byte reply, where
                    // it simply holds 0 and all boxes get unticked.
                    byte[] byteRead = new byte[300];//作为缓冲区的byte数组
                    int n = rs232_njy.Read(byteRead, 0, 300);//接收字节数


                    string id_str = "";
                    string id_str1 = "";
                    for (int i = 0; i < n_r; i++)
                    {
                        id_str1 = byteRead[i].ToString("X");
                        if (id_str1.Length == 1) id_str1 = "0" + id_str1;

                        id_str = id_str + id_str1 + " ";
                    }

                    id_str = id_str.Replace(" ", "");
                    int j = id_str.Length / 2;
                    int position = 0;//初始下标
                    for (int i = 0; i < j; i++)//转换为整数数组
                    {
                        byteRead[i] = Convert.ToByte(id_str.Substring(position * 2, 2), 16);//移位转为10进制数据
                        position++;
                    }

                    
                    recieve_id = "";
                    string show_str_1 = "";
                    for (int i = 0; i < j; i++)
                    {
                        show_str_1 = byteRead[i].ToString("X");
                        if (show_str_1.Length < 2) show_str_1 = "0" + show_str_1;

                        recieve_id = recieve_id + show_str_1 + " ";
                    }

                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time_str + "，Recieve【" + j.ToString() + "】Bytes\r\n");//记录
                        Logrecieve(recieve_id + "\r\n\r\n\r\n");//记录
                    }


                    // A length byte of 4 means four data bytes, at indexes 4–7, and sets the
                    // success text. Any other value leaves `label98` empty, but the checkboxes are
                    // still updated below.
                    if (byteRead[3] == 0x04)
                    {
                        if (comboBox3.Text == "English")
                            label98.Text = "  Read Enable successfully";
                        else
                            label98.Text = "读取使能成功";

                    }

                    // Byte 7 is the last data byte. For example, `0x05` ticks lock1 and lock3 and
                    // unticks lock2 and lock4, mirroring the mask that `button13_Click` builds.
                    if ((byteRead[7] & 0x01) == 0x01) check_lock1.Checked = true; else check_lock1.Checked = false;
                    if ((byteRead[7] & 0x02) == 0x02) check_lock2.Checked = true; else check_lock2.Checked = false;
                    if ((byteRead[7] & 0x04) == 0x04) check_lock3.Checked = true; else check_lock3.Checked = false;
                    if ((byteRead[7] & 0x08) == 0x08) check_lock4.Checked = true; else check_lock4.Checked = false;

                    break;
                }
            }
            }
            catch
            {
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else
                    label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";
            }
        }

        /// <summary>
        /// Sets the page marker to 3 and opens the `mima` form modally, so this handler does not
        /// return until that dialog closes.
        /// </summary>
        private void button87_Click(object sender, EventArgs e)
        {
            yem_cn = 3;

            mima yy = new mima();
            yy.ShowDialog();

        }

        private void button88_Click(object sender, EventArgs e)
        {   //导入通用配置


            string fPath = Application.StartupPath + "\\int.tbd";  
            // `Encoding.Default` reads the file in the system's default encoding. There is no try,
            // so a missing file escapes this handler as an exception.
            string[] ss = File.ReadAllLines(fPath, Encoding.Default);



            // Slot 2 filled here is the password that `button12_Click` checks.
            mima_str[0] = ss[0];

            mima_str[1] = ss[1];


            mima_str[2] = ss[2];

            mima_str[3] = ss[3];

            mima_str[4] = ss[4];


            for (int i = 10; i < 50; i++)
            {
                mima_str[i] = ss[i];
            }

        }

        /// <summary>
        /// Same as `button87_Click`, but it sets the page marker to 2 before opening the `mima`
        /// dialog modally.
        /// </summary>
        private void button95_Click(object sender, EventArgs e)
        {
            yem_cn = 2;

            mima yy = new mima();
            yy.ShowDialog();

        }
    }
}
