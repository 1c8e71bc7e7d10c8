/*
 * Exchanges request and reply frames with a device over the serial port rs232_njy, for six jobs:
 * reading and writing a 16-bit lock time, sending a polling command on each timer_com tick,
 * sending a zero-calibration command, and running the handshake and unlock steps of a firmware
 * upgrade. The four send-and-check handlers share one pattern. They stop competing timers, discard
 * the port buffers and build a frame of a start byte, the address from comboBox10, a command byte,
 * payload, a check byte and a trailing 13. They log it in hex when checkBox4 is ticked, write it,
 * sleep, and then judge the reply by the command byte echoed at index 2. The upgrade steps chain
 * through timers: a good handshake in timer_sj2ws enables timer_sj3js and sets new_flog, which
 * changes the unlock frame; a good unlock enables timer_sj, and most failures hand control back to
 * timer_sj_start. Status text goes to label98, in the language picked by comboBox3 or yuyan_cn.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Threading;

namespace dalrimex
{
    /// <summary>
    /// Form1 的摘要说明。
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        //读时间参数//
        private void button173_Click(object sender, System.EventArgs e)
        {
            // Clearing the label first means a stale result is not left showing when the method
            // returns early, including the silent return when the polling loop runs out.
            label98.Text = "";
            // Stops the other polling timers so their ticks cannot write to the same port and mix
            // their replies with this one. Nothing here turns them back on.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            //时间
            string datetime = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            // With com_njy at 0 nothing is sent, but the timers above are already stopped and stay
            // stopped.
            if (com_njy == 0) return;
            // The buffer has eight bytes, but this read request uses only six: start byte,
            // address, command 94, a zero, the check byte at index 4 and 13 at index 5.
            byte[] WriteBuffer = new byte[8];
            try
            {
                // Discarding both buffers before writing means BytesToRead after the sleep counts
                // only bytes that arrived after this request.
                rs232_njy.DiscardInBuffer();//清空接收缓冲区
                rs232_njy.DiscardOutBuffer();//清空输出缓冲区
                WriteBuffer[0] = baotou;// 0x7E;
                WriteBuffer[1] = 0x01;
                WriteBuffer[2] = 94;
                WriteBuffer[3] = 0;
                WriteBuffer[5] = 13;
                // Overwrites the 0x01 set above with the address typed in comboBox10. Text that is
                // not a number throws, and the outer catch then shows the port-disconnect message.
                // The byte cast keeps the low 8 bits, so 300 would go out as 44.
                WriteBuffer[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());

                // check gets the buffer and the length 4, and its result sits just before the 13
                // terminator. The set and polling requests pass 6 in the same way.
                WriteBuffer[4] = check(WriteBuffer, 4);
                // Each byte becomes two upper-case hex digits and a space, so command 94 shows in
                // the log as 5E.
                send_id = "";
                string data;
                for (int i = 0; i < 6; i++)
                {
                    data = WriteBuffer[i].ToString("X2");
                    send_id = send_id + data + " ";
                }

                if (checkBox4.Checked)
                {
                    Logsend("TX" + datetime + "，Sent【6】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                // Only the first six of the eight buffer bytes are written.
                rs232_njy.Write(WriteBuffer, 0, 6);
                // This fixed 450 ms pause is the only wait for the reply; the check below needs at
                // least 5 bytes by then or the read is reported as failed.
                System.Threading.Thread.Sleep(450); //等待电池组数据接收完全
                // k caps the loop below at 19,999 passes. If it runs out, the method returns
                // without a message and label98 stays empty. Because at least 5 bytes are already
                // waiting when the loop starts, the first pass normally reads them.
                int k = 20000;
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read commu lock time failed";
                    else label98.Text = "读取通信超时上锁时间失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + datetime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }

                while (true)
                {
                    if (0 == (k = k - 1))
                    {
                        return;
                    }
                    else if (rs232_njy.BytesToRead > 0)
                    {
                        // length is sampled before Read, and the hex text below is built from that
                        // many bytes of buff.
                        int length = rs232_njy.BytesToRead;
                        byte[] buff = new byte[300];
                        int n = rs232_njy.Read(buff, 0, buff.Length);
                        string hex_str = "";
                        string B = "";
                        for (int i = 0; i < length; i++)
                        {
                            B = buff[i].ToString("X2");
                            hex_str = hex_str + B + " ";
                        }
                        // The bytes are turned into spaced hex, the spaces are removed, and each
                        // pair is parsed back into buff. buff therefore ends with the same leading
                        // bytes and count equals length. For example, 10 bytes give 20 hex digits
                        // and a count of 10.
                        hex_str = hex_str.Replace(" ", "");
                        int count = hex_str.Length / 2;
                        int start = 0;
                        for (int i = 0; i < count; ++i)
                        {
                            buff[i] = Convert.ToByte(hex_str.Substring(start * 2, 2), 16);
                            start += 1;
                        }

                        // recieve_id is a form field; it holds the spaced hex of this reply for
                        // the receive log.
                        recieve_id = "";
                        string data1;
                        for (int i = 0; i < count; i++)
                        {
                            data1 = buff[i].ToString("X2");
                            recieve_id = recieve_id + data1 + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + datetime + "，Recieve【" + count + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // Only a whole 10-byte reply that echoes command 94 holds a lock time.
                        if (count < 10 || buff[2] != 94)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Read commu lock time failed";
                            else label98.Text = "读取通信超时上锁时间失败";
                            break;
                        }
                        // The lock time is big-endian in bytes 6 and 7. For example, 0x01 and 0x2C
                        // give 1*256 + 44 = 300, shown in textBox23 as "300".
                        double dd = buff[7] + buff[6] * 256;

                        textBox23.Text = dd.ToString("F0");

                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Read commu lock time  OK";
                        else label98.Text = "读取通信超时上锁时间成功";
                        // One read is processed per click; leaving the loop here ends the exchange
                        // whatever else may still arrive.
                        break;
                    }
                }
            }
            catch
            {
                // Any exception from the port or from parsing lands here. The message is chosen by
                // yuyan_cn.
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";

            }
        }

        /// <summary>
        /// Sends the lock time typed in textBox23 as two bytes with command 0xEE, then reports
        /// whether the device echoed the command with a zero status byte.
        /// </summary>
        private void button174_Click(object sender, System.EventArgs e)
        {
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            //时间
            string datetime = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0) return;
            byte[] WriteBuffer = new byte[8];
            try
            {
                rs232_njy.DiscardInBuffer();//清空接收缓冲区
                rs232_njy.DiscardOutBuffer();//清空输出缓冲区
                WriteBuffer[0] = baotou;// 0x7E;
                WriteBuffer[1] = 0x01;
                WriteBuffer[2] = 0xEE;
                WriteBuffer[3] = 0x02;
                WriteBuffer[4] = 0;
                WriteBuffer[5] = 0;
                int shuju_da = 0;
                try
                {
                    // The text is parsed as a double and cast to int, which truncates, so "12.9"
                    // sends 12. Text that cannot be parsed shows a message box and returns before
                    // anything is written; the stopped timers stay off.
                    shuju_da = (int)Convert.ToDouble(textBox23.Text);
                }
                catch
                {
                    if (comboBox3.Text.Trim() == "English")
                        MessageBox.Show("Incorrect data entry！", "Prompt message");
                    else MessageBox.Show("数据输入有误！", "提示信息");
                    return;
                }

                // Splits the value into high and low bytes, for example 300 into 1 and 44. The
                // byte casts keep only the low 8 bits, so 65536 goes out as 00 00.
                WriteBuffer[4] = (byte)(shuju_da / 256); ;
                WriteBuffer[5] = (byte)(shuju_da % 256);
                WriteBuffer[7] = 13;
                WriteBuffer[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                // The frame layout is start, address, 0xEE, 2, high, low, check, 13, with check
                // given the first six bytes' length.
                WriteBuffer[6] = check(WriteBuffer, 6);
                send_id = "";
                string data;
                for (int i = 0; i < 8; i++)
                {
                    data = WriteBuffer[i].ToString("X2");
                    send_id = send_id + data + " ";
                }

                if (checkBox4.Checked)
                {
                    Logsend("TX" + datetime + "，Sent【8】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                // All eight bytes are written here, unlike the six-byte read request.
                rs232_njy.Write(WriteBuffer, 0, 8);//
                System.Threading.Thread.Sleep(450); //等待电池组数据接收完全
                int k = 20000;
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Set commu lock time failed";
                    else label98.Text = "设置通信超时上锁时间失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + datetime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }

                while (true)
                {
                    if (0 == (k = k - 1))
                    {
                        return;
                    }
                    else if (rs232_njy.BytesToRead > 0)
                    {
                        int length = rs232_njy.BytesToRead;
                        byte[] buff = new byte[300];
                        int n = rs232_njy.Read(buff, 0, buff.Length);
                        string hex_str = "";
                        string B = "";
                        for (int i = 0; i < length; i++)
                        {
                            B = buff[i].ToString("X2");
                            hex_str = hex_str + B + " ";
                        }
                        hex_str = hex_str.Replace(" ", "");
                        int count = hex_str.Length / 2;
                        int start = 0;
                        for (int i = 0; i < count; ++i)
                        {
                            buff[i] = Convert.ToByte(hex_str.Substring(start * 2, 2), 16);
                            start += 1;
                        }

                        recieve_id = "";
                        string data1;
                        for (int i = 0; i < count; i++)
                        {
                            data1 = buff[i].ToString("X2");
                            recieve_id = recieve_id + data1 + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + datetime + "，Recieve【" + count + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // Success needs the echoed 0xEE at index 2 and 0 at index 4. Any other
                        // reply, including one that echoes a different command, is reported as a
                        // failed set.
                        if (buff[2] == 0xEE && buff[4] == 0)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set commu lock time  OK";
                            else label98.Text = "设置通信超时上锁时间成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set commu lock time failed";
                            else label98.Text = "设置通信超时上锁时间失败";
                        }
                        // Only the first chunk read is judged; the loop ends after it either way.
                        break;
                    }
                }
            }
            catch
            {
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";
            }
        }

        /// <summary>
        /// Starts or stops the repeating polling command by toggling timer_com.
        /// </summary>
        private void button139_Click(object sender, EventArgs e)
        {
            // The running state is read from the button's caption in either language. A caption
            // other than "开 启" or "Start" is treated as running, so the click stops the timer.
            if (button139.Text == "开 启" || button139.Text == "Start")
            {
                if (comboBox3.Text.Trim() == "English")
                    button139.Text = "Stop";
                else button139.Text = "关 闭";
                timer_com.Enabled = true;
            }
            else
            {
                if (comboBox3.Text.Trim() == "English")
                    button139.Text = "Start";
                else button139.Text = "开 启";
                timer_com.Enabled = false;
            }
        }
        /// <summary>
        /// Each tick sends command 0xEF with a zero payload and reports the outcome. It stops the
        /// other timers but not timer_com, so it repeats until button139 stops it.
        /// </summary>
        private void timer_com_Tick(object sender, EventArgs e)
        {
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            //时间
            string datetime = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            // With com_njy at 0 the tick returns without sending, and timer_com keeps firing.
            if (com_njy == 0) return;
            byte[] WriteBuffer = new byte[8];
            try
            {
                rs232_njy.DiscardInBuffer();//清空接收缓冲区
                rs232_njy.DiscardOutBuffer();//清空输出缓冲区
                WriteBuffer[0] = baotou;// 0x7E;
                WriteBuffer[1] = 0x01;
                // The frame is start, address, 0xEF, 2, 0, 0, check, 13. Only the address can
                // change between ticks.
                WriteBuffer[2] = 0xEF;
                WriteBuffer[3] = 0x02;
                WriteBuffer[4] = 0;
                WriteBuffer[5] = 0;
                WriteBuffer[7] = 13;
                WriteBuffer[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());

                WriteBuffer[6] = check(WriteBuffer, 6);
                send_id = "";
                string data;
                for (int i = 0; i < 8; i++)
                {
                    data = WriteBuffer[i].ToString("X2");
                    send_id = send_id + data + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + datetime + "，Sent【8】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(WriteBuffer, 0, 8);//

                System.Threading.Thread.Sleep(450); //等待电池组数据接收完全
                int k = 20000;
                // Fewer than 5 bytes after the 450 ms wait counts as a failed poll for this tick;
                // the next tick tries again.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Set Communication polling command failed";
                    else label98.Text = "设置通讯轮询命令失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + datetime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }

                while (true)
                {
                    if (0 == (k = k - 1))
                    {
                        return;
                    }
                    else if (rs232_njy.BytesToRead > 0)
                    {
                        int length = rs232_njy.BytesToRead;
                        byte[] buff = new byte[300];
                        int n = rs232_njy.Read(buff, 0, buff.Length);
                        string hex_str = "";
                        string B = "";
                        for (int i = 0; i < length; i++)
                        {
                            B = buff[i].ToString("X2");
                            hex_str = hex_str + B + " ";
                        }
                        hex_str = hex_str.Replace(" ", "");
                        int count = hex_str.Length / 2;
                        int start = 0;
                        for (int i = 0; i < count; ++i)
                        {
                            buff[i] = Convert.ToByte(hex_str.Substring(start * 2, 2), 16);
                            start += 1;
                        }

                        recieve_id = "";
                        string data1;
                        for (int i = 0; i < count; i++)
                        {
                            data1 = buff[i].ToString("X2");
                            recieve_id = recieve_id + data1 + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + datetime + "，Recieve【" + count + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // A reply is good only when it echoes 0xEF at index 2 with 0 at index 4.
                        if (buff[2] == 0xEF && buff[4] == 0)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set Communication polling command  OK";
                            else label98.Text = "设置通讯轮询命令成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set Communication polling command failed";
                            else label98.Text = "设置通讯轮询命令失败";
                        }
                        break;
                    }
                }
            }
            catch
            {
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";
            }
        }

        /// <summary>
        /// Sends the zero-calibration command 0x60 with payload FF FF. Unlike the other requests, a
        /// missing or unmatched reply is shown as "sent" rather than as a failure.
        /// </summary>
        private void button175_Click(object sender, System.EventArgs e)
        {
            label98.Text = "";
            // This handler stops a different set of timers from the lock-time handlers:
            // timer_data5, timer_pack and timer_datetime are stopped, while timer_cs and
            // timer_start are left as they are.
            timer_data5.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_bms.Enabled = false;
            timer_pack.Enabled = false;
            timer_datetime.Enabled = false;
            //时间
            string datetime = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0) return;

            byte[] WriteBuffer = new byte[8];
            try
            {
                rs232_njy.DiscardInBuffer();//清空接收缓冲区
                rs232_njy.DiscardOutBuffer();//清空输出缓冲区
                double number = (double)numericUpDown16.Value;
                double number1 = number / 256;
                double number2 = number % 256;


                // The start byte is the literal 0x7e here, not baotou.
                WriteBuffer[0] = 0x7e;
                WriteBuffer[1] = 0x01;
                WriteBuffer[2] = 0x60;
                WriteBuffer[3] = 0x02;
                WriteBuffer[4] = 0xff;
                WriteBuffer[5] = 0xff;
                WriteBuffer[7] = 13;
                WriteBuffer[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());


                WriteBuffer[6] = check(WriteBuffer, 6);
                send_id = "";
                string data;
                for (int i = 0; i < 8; i++)
                {
                    // ToString("X") plus the zero padding gives the same two-digit text as "X2"
                    // elsewhere; for example 0x0D becomes "D" and then "0D".
                    data = WriteBuffer[i].ToString("X");
                    if (data.Length < 2) data = "0" + data;
                    send_id = send_id + data + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + datetime + "，Sent【8】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(WriteBuffer, 0, 8);//
                // The wait here is 200 ms, shorter than the 450 ms used by the lock-time and
                // polling requests.
                System.Threading.Thread.Sleep(200); //等待电池组数据接收完全

                int k = 20000;
                // A short reply is reported as "calibration sent" and not as a failure.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "ML5238Current zero calibration send";
                    else label98.Text = "ML5238零点校准已发送";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + datetime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }

                while (true)
                {
                    if (0 == (k = k - 1))
                    {
                        return;
                    }
                    else if (rs232_njy.BytesToRead > 0)
                    {
                        int length = rs232_njy.BytesToRead;
                        byte[] buff = new byte[300];
                        int n = rs232_njy.Read(buff, 0, buff.Length);
                        string hex_str = "";
                        string B = "";
                        for (int i = 0; i < length; i++)
                        {
                            B = buff[i].ToString("X");
                            if (B.Length == 1) B = "0" + B;
                            hex_str = hex_str + B + " ";
                        }
                        hex_str = hex_str.Replace(" ", "");
                        int count = hex_str.Length / 2;
                        int start = 0;
                        for (int i = 0; i < count; ++i)
                        {
                            buff[i] = Convert.ToByte(hex_str.Substring(start * 2, 2), 16);
                            start += 1;
                        }

                        recieve_id = "";
                        string data1;
                        for (int i = 0; i < count; i++)
                        {
                            data1 = buff[i].ToString("X");
                            if (data1.Length < 2) data1 = "0" + data1;
                            recieve_id = recieve_id + data1 + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + datetime + "，Recieve【" + count + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // Success needs the echoed 0x60 at index 2 and 0 at index 4; anything else
                        // falls back to the "sent" message.
                        if (buff[2] == 0x60 && buff[4] == 0)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "ML5238 Current zero calibration successful";
                            else label98.Text = "ML5238零点校准成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "ML5238Current zero calibration send";
                            else label98.Text = "ML5238零点校准已发送";
                        }
                        break;
                    }
                }
            }
            catch
            {
                // Errors here are shown in a message box rather than in label98, in the language
                // from comboBox3 rather than yuyan_cn.
                if (comboBox3.Text.Trim() == "English")
                    MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }

        /// <summary>
        /// Starts and stops the data timers to match the visible page. The two checks run in order,
        /// and each one's else branch turns its own timer off for every other page.
        /// </summary>
        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (tabControl2.SelectedTab == tabPage5 || tabControl2.SelectedTab == tabPage6 || tabControl2.SelectedTab == tabPage7)
            {
                timer_data.Enabled = true;
                timer_datetime.Enabled = true;
                // Selecting page 5, 6 or 7 resets the first eight entries of read_t to 0, so
                // read_t needs at least eight elements.
                for (int i = 0; i < 8; i++)
                {
                    read_t[i] = 0;
                }
            }
            else
            {
                timer_data.Enabled = false;
            }
            // Pages 28 and 29 run only timer_data5 and stop the rest. timer_datetime, once enabled
            // by pages 5 to 7, stays on when moving to any page other than these two.
            if (tabControl2.SelectedTab == tabPage28 || tabControl2.SelectedTab == tabPage29)
            {
                timer_data5.Enabled = true;
                timer_datetime.Enabled = false;
                timer_data.Enabled = false;
                timer_bms.Enabled = false;
                timer_data.Enabled = false;
                timer_pcb.Enabled = false;
                timer_cs.Enabled = false;
                timer_start.Enabled = false;
            }
            else
            {
                timer_data5.Enabled = false;
            }
        }

        private void tabPage23_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any page change on tabControl4 stops all six data timers.
        /// </summary>
        private void tabControl4_SelectedIndexChanged(object sender, EventArgs e)
        {
            timer_data5.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_bms.Enabled = false;
            timer_pack.Enabled = false;
            timer_datetime.Enabled = false;

            // Leaving tabPage15 also stops timer_sj and timer_sj_start, which halts the upgrade
            // sequence driven by those timers.
            if (tabControl4.SelectedTab != tabPage15)
            {
                timer_sj.Enabled = timer_sj_start.Enabled = false;
            }
        }

        /// <summary>
        /// Waits for the upgrade handshake reply and decides the boot type. It writes nothing and
        /// does not discard the input buffer, so it judges whatever bytes are already waiting.
        /// </summary>
        private void timer_sj2ws_Tick(object sender, EventArgs e)
        {
            string datetime = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            // j caps the spin at 1,999 passes. It only matters when no more than two bytes are
            // waiting, because three or more are read at once.
            int j = 2000;
            while (true)
            {
                if (0 == (j = j - 1))
                {
                    // On timeout with fewer than 3 bytes, the failure is shown, but timer_sj2ws is
                    // not stopped, so the next tick waits again.
                    if (rs232_njy.BytesToRead < 3)
                    {
                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Upgrade handshake failed";
                        else label98.Text = "升级握手失败";
                        pictureBox9.Image = Properties.Resources.red;
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + datetime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                        }
                    }
                    return;
                }
                else if (rs232_njy.BytesToRead > 2)
                {
                    int i = rs232_njy.BytesToRead;

                    // inbuff and readcount1 are form fields; the read is limited to the i bytes
                    // counted just before.
                    inbuff = new byte[300];

                    readcount1 = rs232_njy.Read(inbuff, 0, i);

                    recieve_id = "";
                    string data1;
                    for (int k = 0; k < i; k++)
                    {
                        data1 = inbuff[k].ToString("X2");
                        recieve_id = recieve_id + data1 + " ";
                    }
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + datetime + "，Recieve【" + i + "】Bytes\r\n");
                        Logrecieve(recieve_id + "\r\n\r\n\r\n");
                    }
                    // Index 2 of the reply chooses the path. 0x3E sets new_flog to 1 and 0x3D sets
                    // it to 2, and each stops this timer and starts the unlock timer timer_sj3js.
                    if (inbuff[2] == 0x3E) //旧boot握手成功
                    {
                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Upgrade handshake OK";
                        else label98.Text = "升级握手OK";
                        pictureBox9.Image = Properties.Resources.green;
                        timer_sj2ws.Enabled = false;
                        timer_sj3js.Enabled = true;
                        new_flog = 1;
                        label186.Text = "Boot Ver：old";
                    }
                    else if (inbuff[2] == 0x3D)//新boot握手成功
                    {
                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Upgrade handshake OK";
                        else label98.Text = "升级握手OK";
                        pictureBox9.Image = Properties.Resources.green;
                        timer_sj2ws.Enabled = false;
                        timer_sj3js.Enabled = true;

                        new_flog = 2;
                        label186.Text = "Boot Ver：new";
                    }
                    else
                    {
                        // Any other reply clears new_flog and the boot label and returns to
                        // timer_sj_start instead of moving on to unlock.
                        new_flog = 0;
                        label186.Text = "Boot Ver：";

                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Upgrade handshake failed";
                        else label98.Text = "升级握手失败";
                        pictureBox9.Image = Properties.Resources.red;
                        timer_sj2ws.Enabled = false;
                        timer_sj_start.Enabled = true;
                    }
                    return;
                }
            }
        }
        /// <summary>
        /// /////解锁
        /// </summary>

        private void timer_sj3js_Tick(object sender, EventArgs e)
        {
            // The 155 limit applies only when new_flog is 1. With it, zongbao + 100 is at most 255
            // and fits the count byte sent below. On that path the timer is stopped and nothing is
            // sent.
            if (zongbao > 155 && new_flog == 1)
            {
                timer_sj3js.Enabled = false;
                if (comboBox3.Text.Trim() == "简体中文")
                    MessageBox.Show("bin文件不能大于155K", "提示信息");
                else MessageBox.Show("Bin file cannot be larger than 155K", "BRAMETO Prompt message！", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //时间
            string datetime = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0) return;
            byte[] WriteBuffer = new byte[8];
            rs232_njy.DiscardInBuffer();//清空接收缓冲区
            rs232_njy.DiscardOutBuffer();//清空输出缓冲区
            // The unlock frame is just three bytes, start, address and a count byte, with no check
            // byte or terminator.
            WriteBuffer[0] = baotou;
            WriteBuffer[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
            WriteBuffer[2] = (byte)(zongbao + 100);
            // For new_flog 1 the count byte is zongbao + 100, so 120 goes out as 220. Otherwise it
            // is zongbao itself, cast to a byte, so 300 would go out as 44.
            if (new_flog == 1)
                WriteBuffer[2] = (byte)(zongbao + 100);
            else
                WriteBuffer[2] = (byte)(zongbao);
            send_id = "";
            for (int i = 0; i < 3; i++)
            {
                send_id = send_id + WriteBuffer[i].ToString("X2") + " ";
            }
            rs232_njy.Write(WriteBuffer, 0, 3);
            int sent_length = 3;
            if (checkBox4.Checked)
            {
                Logsend("TX" + datetime + "，Sent【" + sent_length + "】Bytes\r\n");
                Logsend(comboBox4.Text + ":" + send_id + "\r\n");
            }
            // Waits three seconds for the reply before reading.
            Thread.Sleep(3000);//等待电池组数据接收完全
            // j caps the loop at 1,999 passes. Any waiting byte is read at once, so the timeout
            // path is reached only when nothing has arrived.
            int j = 2000;
            while (true)
            {
                if (0 == (j = j - 1))
                {
                    // On timeout with fewer than 3 bytes, the unlock is marked failed, this timer
                    // stops and control passes to timer_sj_start.
                    if (rs232_njy.BytesToRead < 3)
                    {
                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Upgrade unlock failed";
                        else label98.Text = "升级解锁失败";
                        pictureBox10.Image = Properties.Resources.red;
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + datetime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                        }
                        timer_sj3js.Enabled = false;
                        timer_sj_start.Enabled = true;
                    }
                    return;
                }
                else if (rs232_njy.BytesToRead > 0)
                {
                    int i = rs232_njy.BytesToRead;

                    byte[] buff = new byte[300];

                    int n = rs232_njy.Read(buff, 0, i);
                    recieve_id = "";
                    string data1;
                    for (int k = 0; k < i; k++)
                    {
                        data1 = buff[k].ToString("X2");
                        recieve_id = recieve_id + data1 + " ";
                    }
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + datetime + "，Recieve【" + i + "】Bytes\r\n");
                        Logrecieve(recieve_id + "\r\n\r\n\r\n");
                    }


                    // A reply with 0x30 at index 2 unlocks. It sets sj_flog to 1, resets start_sj
                    // to 0 and starts timer_sj at a 110 ms interval.
                    if (buff[2] == 0x30)
                    {
                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Upgrade unlock OK";
                        else label98.Text = "升级解锁OK";
                        pictureBox10.Image = Properties.Resources.green;
                        timer_sj3js.Enabled = false;
                        sj_flog = 1;
                        timer_sj.Interval = 110;

                        start_sj = 0;
                        timer_sj.Enabled = true;

                    }
                    else
                    {
                        // Any other reply is an unlock failure: this timer stops and
                        // timer_sj_start takes over again.
                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Upgrade unlock failed";
                        else label98.Text = "升级解锁失败";
                        pictureBox10.Image = Properties.Resources.red;
                        timer_sj3js.Enabled = false;
                        timer_sj_start.Enabled = true;
                    }
                    return;
                }
            }
        }
    }
}
