/*
 * Serial-port handlers on the main form that write or read single device settings over rs232_njy:
 * two dry-contact outputs, a compensation section number and a compensation ratio, plus a one-shot
 * timer that polls a four-byte counter. Every handler returns when com_njy is 0, clears both port
 * buffers and builds a frame. The frame holds baotou, the address from comboBox10, 0xfe for a
 * write or 0xff for a read, a length byte, a command byte, any data, a checksum from check and a
 * 0x0d terminator. It writes the frame, waits 450 ms and parses whatever a single Read returns.
 * Writes count as accepted when reply byte 2 is 0xfe and byte 4 is 0x00; reads take a 16-bit
 * big-endian value from reply bytes 7 and 8. Text follows comboBox3 (English or Chinese), and when
 * checkBox4 is ticked both frames are logged as hex through Logsend and Logrecieve via the shared
 * send_id and recieve_id fields.
 */
using System.Management;
using System.Windows.Forms;
using System;
using System.IO.Ports;
using System.Threading;

namespace dalrimex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shared by butt_g1 to butt_g4: the sender's Name picks a code 1 to 4 (contact 1
        /// close/open, contact 2 close/open) that is sent as the value of command 0x0d. A sender
        /// that is not a Button throws on bt.Name and ends in the communication-error box. An
        /// unrecognised name leaves dic at 0 and the text at the installation-method wording, and a
        /// frame with value 0 is still sent.
        /// </summary>
        private void butt_g1_Click(object sender, EventArgs e)
        {
            int dic = 0;
            label98.Text = "";

            // Stops the polling timers so their traffic does not mix with this exchange on the
            // same port; this method does not restart them.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            string vv = "";
            if (comboBox3.Text.Trim() == "English") vv = "Installation method";
            else vv = "安装方式";
            // Timestamp in the form (yyyy-MM-dd HH:mm:ss), built once and reused for both the TX
            // and the RX log lines of this exchange.
            string logtime = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            // With com_njy at 0 the method returns before any frame is built, with label98 empty
            // and the timers already stopped.
            if (Form1.com_njy == 0) return;
            // Write frame, 11 bytes: header, address, 0xfe, length 0x05, command, four data bytes,
            // checksum, 0x0d.
            var send = new byte[11];
            try
            {
                // Clearing both buffers first keeps stale bytes from an earlier exchange from
                // being read as this reply.
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                send[0] = baotou;
                // Placeholder address, replaced from comboBox10 just before the checksum is taken.
                send[1] = 1;
                send[2] = 0xfe;
                send[3] = 0x05;
                send[4] = 0x0d;
                send[5] = 0x00;
                var bt = sender as Button;
                if (bt.Name == "butt_g1")
                {
                    if (comboBox3.Text.Trim() == "English") vv = "Dry contact 1 closed";
                    else vv = "干接点1闭合";
                    dic = 1;
                }
                else if (bt.Name == "butt_g2")
                {
                    if (comboBox3.Text.Trim() == "English") vv = "Dry contact 1 disconnected";
                    else vv = "干接点1断开";
                    dic = 2;
                }
                else if (bt.Name == "butt_g3")
                {
                    if (comboBox3.Text.Trim() == "English") vv = "Dry contact 2 closed";
                    else vv = "干接点2闭合";
                    dic = 3;
                }
                else if (bt.Name == "butt_g4")
                {
                    if (comboBox3.Text.Trim() == "English") vv = "Dry contact 2 disconnected";
                    else vv = "干接点2断开";
                    dic = 4;
                }
                try
                {
                    send[5] = 0x00;
                    send[6] = 0x00;

                    // The value is split big-endian into send[7] (high) and send[8] (low), with
                    // bytes 5 and 6 left 0; for dic = 3 the data bytes are 00 00 00 03.
                    send[7] = (byte)(dic / 256);
                    send[8] = (byte)(dic % 256);
                }
                catch
                {
                    MessageBox.Show("数据输入有误，请重新输入。", "提示信息");
                    return;
                }
                send[10] = 0x0d;
                // A non-numeric address throws here, outside the inner try, so it shows the
                // communication-error box rather than the input-error one.
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());

                // check runs only after every other byte, including the final address, is set; its
                // result fills the slot just before the 0x0d terminator.
                send[9] = check(send, 9);
                send_id = "";
                var send_string = "";
                // send_id is rebuilt as space-separated two-digit hex of all 11 bytes for the TX
                // log.
                for (int i = 0; i < 11; i++)
                {
                    send_string = send[i].ToString("X2");
                    send_id += send_string + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + logtime + "，Sent【" + 11 + "】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(send, 0, 11);
                // Fixed 450 ms wait on the UI thread for the device to answer; the form handles no
                // messages during it.
                System.Threading.Thread.Sleep(450);
                int errr = 20000;
                // Fewer than five bytes after the wait counts as no answer: the failure text is
                // shown and a zero-byte RX line is logged.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + vv + " failed";
                    else label98.Text = "设置" + vv + "失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + logtime + "，Recieve【" + 0 + "】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                // errr caps the loop at 20000 passes. Since at least five bytes were already
                // waiting, the first pass normally takes the read branch; if the countdown ran
                // out, the method would end with label98 still empty.
                while (true)
                {
                    if (0 == --errr)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        // leng is sampled before the Read and drives the hex loop, while Read
                        // copies at most 300 bytes; if more than 300 were waiting, get[i] indexes
                        // past the array and the exception ends in the communication-error box.
                        var leng = rs232_njy.BytesToRead;

                        var get = new byte[300];

                        var datalen = rs232_njy.Read(get, 0, 300);
                        var receive = "";
                        var receive_st = "";
                        for (int i = 0; i < leng; i++)
                        {
                            receive_st = get[i].ToString("X2");
                            receive += receive_st + " ";
                        }
                        // The hex text is parsed back into the same positions of get, so get keeps
                        // the bytes as read and lenn equals leng. Only this single Read is used;
                        // anything arriving later is dropped by the next handler's
                        // DiscardInBuffer.
                        receive = receive.Replace(" ", "");
                        var lenn = receive.Length / 2;
                        int ii = 0;
                        for (int j = 0; j < lenn; j++)
                        {
                            get[j] = Convert.ToByte(receive.Substring(ii * 2, 2), 16);
                            ii++;
                        }
                        recieve_id = "";
                        string _temp;
                        for (int i = 0; i < lenn; i++)
                        {
                            _temp = get[i].ToString("X2");
                            recieve_id += _temp + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + logtime + "，Recieve【" + lenn + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // Acceptance test: reply byte 2 is 0xfe and byte 4 is 0x00. No other byte,
                        // checksum included, is examined.
                        if (get[2] == 0xfe && get[4] == 0x00)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + vv + "  OK";
                            else label98.Text = "设置" + vv + "成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + vv + " failed";
                            else label98.Text = "设置" + vv + "失败";
                        }
                        // The loop always ends after handling the first batch of reply bytes.
                        break;
                    }
                }

            }
            catch
            {
                // Any exception from the port calls, the address parse or the reply handling lands
                // here as a modal box; label98 keeps whatever it last held.
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }







        }



        /// <summary>
        /// Reads the compensation section number with command 0x0b and shows it in textBox48 as a
        /// whole number, where button166 can edit and write it back.
        /// </summary>
        private void button165_Click(object sender, EventArgs e)
        {
            label98.Text = "";

            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            string vv = "";
            if (comboBox3.Text.Trim() == "English") vv = "Reference voltage compensation section";
            else vv = "节电压补偿序号";
            string logtime = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (Form1.com_njy == 0) return;
            // Read frames go out as 7 bytes: header, address, 0xff, length 0x01, command,
            // checksum, 0x0d; the array has one spare byte that is not sent.
            var send = new byte[8];
            try
            {
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                send[0] = baotou;
                send[1] = 1;
                send[2] = 0xff;
                send[3] = 0x01;
                send[4] = 0x0b;
                send[6] = 0x0d;
                // The address from comboBox10 overwrites the placeholder 1; a non-number here
                // gives the communication-error box.
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                // Here the checksum sits at index 5, after the address and command are final.
                send[5] = check(send, 5);
                send_id = "";
                string send_string = "";
                for (int i = 0; i < 7; i++)
                {
                    send_string = send[i].ToString("X2");
                    send_id += send_string + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + logtime + "，Sent【" + 7 + "】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(send, 0, 7);
                System.Threading.Thread.Sleep(450);


                int errr = 20000;
                // On no answer textBox48 is left as it was and only the failure text changes.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English") label98.Text = "Read " + vv + " failed";
                    else label98.Text = "读取" + vv + " 失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + logtime + "，Recieve【" + 0 + "】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                // Same single-read loop as in butt_g1_Click.
                while (true)
                {
                    if (0 == --errr)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        var leng = rs232_njy.BytesToRead;

                        var get = new byte[300];

                        var datalen = rs232_njy.Read(get, 0, 300);
                        var receive = "";
                        var receive_st = "";
                        for (int i = 0; i < leng; i++)
                        {
                            receive_st = get[i].ToString("X2");
                            receive += receive_st + " ";
                        }
                        receive = receive.Replace(" ", "");
                        var lenn = receive.Length / 2;
                        int ii = 0;
                        for (int j = 0; j < lenn; j++)
                        {
                            get[j] = Convert.ToByte(receive.Substring(ii * 2, 2), 16);
                            ii++;
                        }
                        recieve_id = "";
                        string _temp;
                        for (int i = 0; i < lenn; i++)
                        {
                            _temp = get[i].ToString("X2");
                            recieve_id += _temp + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + logtime + "，Recieve【" + lenn + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // Value is reply byte 7 (high) and byte 8 (low), e.g. 0x00 and 0x0C give
                        // 12. No status byte is checked, so any reply of five or more bytes is
                        // reported as read; a reply shorter than nine bytes leaves positions 7 and
                        // 8 at 0 from the fresh array, and 0 is shown.
                        double get_all = get[8] + get[7] * 256;
                        // Dividing by 1 keeps a plain integer display, unlike the /100 scaling of
                        // the ratio in button163_Click.
                        textBox48.Text = (get_all / 1).ToString();


                        if (comboBox3.Text.Trim() == "English") label98.Text = "Read " + vv + "  OK";
                        else label98.Text = "读取" + vv + "成功";
                        break;
                    }
                }

            }
            catch
            {
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }


        }

        /// <summary>
        /// Writes the section number from textBox48 with command 0x0b after checking that it lies
        /// in 2 to 15 inclusive.
        /// </summary>
        private void button166_Click(object sender, EventArgs e)
        {
            label98.Text = "";

            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            string vv = "";
            if (comboBox3.Text.Trim() == "English") vv = "Reference voltage compensation section";
            else vv = "节电压补偿序号";
            string logtime = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (Form1.com_njy == 0) return;
            var send = new byte[11];
            try
            {
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                send[0] = baotou;
                send[1] = 1;
                send[2] = 0xfe;
                send[3] = 0x05;
                send[4] = 0x0b;
                send[5] = 0x00;
                int d = (int)numericUpDown38.Value;
                try
                {
                    // Non-numeric text throws inside this try and shows the input-error box. Both
                    // that case and an out-of-range value return before anything is sent, leaving
                    // the timers stopped and label98 empty.
                    if (Convert.ToInt32(textBox48.Text) < 2 || Convert.ToInt32(textBox48.Text) > 15)
                    {
                        MessageBox.Show("数据输入在2--15之间，请重新输入。", "提示信息");
                        return;
                    }

                    send[5] = 0x00;
                    send[6] = 0x00;
                    // Big-endian split as in the dry-contact frame: 15 gives send[7] = 0 and
                    // send[8] = 15.
                    send[7] = (byte)(Convert.ToInt32(textBox48.Text) / 256);
                    send[8] = (byte)(Convert.ToInt32(textBox48.Text) % 256);
                }
                catch
                {
                    MessageBox.Show("数据输入有误，请重新输入。", "提示信息");
                    return;
                }
                send[10] = 0x0d;
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                send[9] = check(send, 9);
                send_id = "";
                var send_string = "";
                for (int i = 0; i < 11; i++)
                {
                    send_string = send[i].ToString("X2");
                    send_id += send_string + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + logtime + "，Sent【" + 11 + "】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                // From here the exchange, wait and single-read handling match butt_g1_Click.
                rs232_njy.Write(send, 0, 11);
                System.Threading.Thread.Sleep(450);
                int errr = 20000;
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + vv + " failed";
                    else label98.Text = "设置" + vv + "失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + logtime + "，Recieve【" + 0 + "】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == --errr)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        var leng = rs232_njy.BytesToRead;

                        var get = new byte[300];

                        var datalen = rs232_njy.Read(get, 0, 300);
                        var receive = "";
                        var receive_st = "";
                        for (int i = 0; i < leng; i++)
                        {
                            receive_st = get[i].ToString("X2");
                            receive += receive_st + " ";
                        }
                        receive = receive.Replace(" ", "");
                        var lenn = receive.Length / 2;
                        int ii = 0;
                        for (int j = 0; j < lenn; j++)
                        {
                            get[j] = Convert.ToByte(receive.Substring(ii * 2, 2), 16);
                            ii++;
                        }
                        recieve_id = "";
                        string _temp;
                        for (int i = 0; i < lenn; i++)
                        {
                            _temp = get[i].ToString("X2");
                            recieve_id += _temp + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + logtime + "，Recieve【" + lenn + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // Same acceptance test as the dry-contact write.
                        if (get[2] == 0xfe && get[4] == 0x00)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + vv + "  OK";
                            else label98.Text = "设置" + vv + "成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + vv + " failed";
                            else label98.Text = "设置" + vv + "失败";
                        }
                        break;
                    }
                }

            }
            catch
            {
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }


        }

        /// <summary>
        /// Reads the compensation ratio with command 0x0c. The device value is in hundredths and is
        /// shown with two decimals in textBox47.
        /// </summary>
        private void button163_Click(object sender, EventArgs e)
        {
            label98.Text = "";

            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            string vv = "";
            if (comboBox3.Text.Trim() == "English") vv = "Voltage compensation ratio";
            else vv = "节电压补偿比率";
            string logtime = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (Form1.com_njy == 0) return;
            // Seven-byte read frame as in button165_Click, differing only in the command byte.
            var send = new byte[8];
            try
            {
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                send[0] = baotou;
                send[1] = 1;
                send[2] = 0xff;
                send[3] = 0x01;
                send[4] = 0x0c;
                send[6] = 0x0d;
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                send[5] = check(send, 5);
                send_id = "";
                string send_string = "";
                for (int i = 0; i < 7; i++)
                {
                    send_string = send[i].ToString("X2");
                    send_id += send_string + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + logtime + "，Sent【" + 7 + "】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(send, 0, 7);
                System.Threading.Thread.Sleep(450);
                int errr = 20000;
                // On no answer textBox47 is left unchanged.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English") label98.Text = "Read " + vv + " failed";
                    else label98.Text = "读取" + vv + " 失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + logtime + "，Recieve【" + 0 + "】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == --errr)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        var leng = rs232_njy.BytesToRead;

                        var get = new byte[300];

                        var datalen = rs232_njy.Read(get, 0, 300);
                        var receive = "";
                        var receive_st = "";
                        for (int i = 0; i < leng; i++)
                        {
                            receive_st = get[i].ToString("X2");
                            receive += receive_st + " ";
                        }
                        receive = receive.Replace(" ", "");
                        var lenn = receive.Length / 2;
                        int ii = 0;
                        for (int j = 0; j < lenn; j++)
                        {
                            get[j] = Convert.ToByte(receive.Substring(ii * 2, 2), 16);
                            ii++;
                        }
                        recieve_id = "";
                        string _temp;
                        for (int i = 0; i < lenn; i++)
                        {
                            _temp = get[i].ToString("X2");
                            recieve_id += _temp + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + logtime + "，Recieve【" + lenn + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // Example: bytes 7 and 8 of 0x04 and 0xD2 give 1234, shown as 12.34. As
                        // with the section read, the reply's status bytes are not checked.
                        double get_all = get[8] + get[7] * 256;
                        textBox47.Text = (get_all / 100).ToString("F2");


                        if (comboBox3.Text.Trim() == "English") label98.Text = "Read " + vv + "  OK";
                        else label98.Text = "读取" + vv + "成功";
                        break;
                    }
                }

            }
            catch
            {
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }

        /// <summary>
        /// Writes the compensation ratio from textBox47 with command 0x0c. It accepts 0 to 20
        /// inclusive and scales by 100 to a whole count of hundredths, which is split into two
        /// bytes.
        /// </summary>
        private void button164_Click(object sender, EventArgs e)
        {
            label98.Text = "";

            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            string vv = "";
            if (comboBox3.Text.Trim() == "English") vv = "Voltage compensation ratio";
            else vv = "节电压补偿比率";
            string logtime = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (Form1.com_njy == 0) return;
            var send = new byte[11];
            try
            {
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                send[0] = baotou;
                send[1] = 1;
                send[2] = 0xfe;
                send[3] = 0x05;
                send[4] = 0x0c;
                send[5] = 0x00;
                try
                {
                    if (Convert.ToDouble(textBox47.Text) < 0 || Convert.ToDouble(textBox47.Text) > 20.0)
                    {
                        MessageBox.Show("数据输入在0--20之间，请重新输入。", "提示信息");
                        return;
                    }

                    send[5] = 0x00;
                    send[6] = 0x00;
                    // Math.Round returns a double, so /256 is a fractional division that the byte
                    // cast truncates. For 12.34: 1234 / 256 = 4.82 gives 4, and 1234 % 256 gives
                    // 210; 4 * 256 + 210 = 1234. The 20.0 maximum, 2000, gives a high byte of 7,
                    // so every accepted value fits.
                    send[7] = (byte)(Math.Round(Convert.ToDouble(textBox47.Text) * 100) / 256);
                    send[8] = (byte)(Math.Round(Convert.ToDouble(textBox47.Text) * 100) % 256);
                }
                catch
                {
                    MessageBox.Show("数据输入有误，请重新输入。", "提示信息");
                    return;
                }
                send[10] = 0x0d;
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                send[9] = check(send, 9);
                send_id = "";
                var send_string = "";
                for (int i = 0; i < 11; i++)
                {
                    send_string = send[i].ToString("X2");
                    send_id += send_string + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + logtime + "，Sent【" + 11 + "】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(send, 0, 11);
                System.Threading.Thread.Sleep(450);
                int errr = 20000;
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + vv + " failed";
                    else label98.Text = "设置" + vv + "失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + logtime + "，Recieve【" + 0 + "】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == --errr)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        var leng = rs232_njy.BytesToRead;

                        var get = new byte[300];

                        var datalen = rs232_njy.Read(get, 0, 300);
                        var receive = "";
                        var receive_st = "";
                        for (int i = 0; i < leng; i++)
                        {
                            receive_st = get[i].ToString("X2");
                            receive += receive_st + " ";
                        }
                        receive = receive.Replace(" ", "");
                        var lenn = receive.Length / 2;
                        int ii = 0;
                        for (int j = 0; j < lenn; j++)
                        {
                            get[j] = Convert.ToByte(receive.Substring(ii * 2, 2), 16);
                            ii++;
                        }
                        recieve_id = "";
                        string _temp;
                        for (int i = 0; i < lenn; i++)
                        {
                            _temp = get[i].ToString("X2");
                            recieve_id += _temp + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + logtime + "，Recieve【" + lenn + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // Same acceptance test as the other writes.
                        if (get[2] == 0xfe && get[4] == 0x00)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + vv + "  OK";
                            else label98.Text = "设置" + vv + "成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + vv + " failed";
                            else label98.Text = "设置" + vv + "失败";
                        }
                        break;
                    }
                }

            }
            catch
            {
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }


        }

        /// <summary>
        /// One-shot poll: sends read command 0x10 and stores a four-byte count in data_chg. It sets
        /// data_dis_flog to 1 when a value was taken and clears both fields on no reply, a flagged
        /// reply or an exception. Unlike the button handlers it leaves the other timers running and
        /// writes no label98 text.
        /// </summary>
        private void timer_dis_Tick(object sender, EventArgs e)
        {
            // Switched off at once, so each enabling of timer_dis yields a single poll.
            timer_dis.Enabled = false;
            string logtime = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (Form1.com_njy == 0) return;
            var send = new byte[8];
            try
            {
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                send[0] = baotou;
                send[1] = 0x01;
                send[2] = 0xff;
                send[3] = 0x01;
                send[4] = 0x10;
                send[6] = 0x0d;
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                send[5] = check(send, 5);
                send_id = "";
                string send_string = "";
                for (int i = 0; i < 7; i++)
                {
                    send_string = send[i].ToString("X2");
                    send_id += send_string + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + logtime + "，Sent【" + 7 + "】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(send, 0, 7);
                System.Threading.Thread.Sleep(450);
                int errr = 20000;
                // No answer clears the counter and flag silently, with no status text.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + logtime + "，Recieve【" + 0 + "】Bytes\r\n\r\n\r\n");
                    }

                    data_chg = 0;
                    data_dis_flog = 0;
                    return;
                }
                while (true)
                {
                    if (0 == --errr)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        var leng = rs232_njy.BytesToRead;

                        var get = new byte[300];

                        var datalen = rs232_njy.Read(get, 0, 300);
                        var receive = "";
                        var receive_st = "";
                        for (int i = 0; i < leng; i++)
                        {
                            receive_st = get[i].ToString("X2");
                            receive += receive_st + " ";
                        }
                        receive = receive.Replace(" ", "");
                        var lenn = receive.Length / 2;
                        int ii = 0;
                        for (int j = 0; j < lenn; j++)
                        {
                            get[j] = Convert.ToByte(receive.Substring(ii * 2, 2), 16);
                            ii++;
                        }
                        recieve_id = "";
                        string _temp;
                        for (int i = 0; i < lenn; i++)
                        {
                            _temp = get[i].ToString("X2");
                            recieve_id += _temp + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + logtime + "，Recieve【" + lenn + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // A reply whose byte 3 is 1 is handled as carrying no value: counter and
                        // flag are cleared.
                        if (get[3] == 1)
                        {
                            data_chg = 0;
                            data_dis_flog = 0;
                            break;
                        }
                        // Bytes 5 to 8 form a big-endian 32-bit value, e.g. 00 01 86 A0 gives
                        // 100000. The sum is evaluated as int, so a byte 5 of 0x80 or more
                        // produces a negative number.
                        data_chg = get[8] + get[7] * 256 + get[6] * 256 * 256 + get[5] * 256 * 256 * 256;
                        // data_dis_flog = 1 marks data_chg as holding a value from this poll.
                        data_dis_flog = 1;
                        break;
                    }
                }

            }
            catch
            {
                // On an exception, the status is only updated for the two known language names.
                // Any other comboBox3 text leaves the status unchanged. The counter is cleared as
                // with no reply, so an earlier value is not taken as fresh.
                data_chg = 0;
                data_dis_flog = 0;
                if (comboBox3.Text.Trim() == "简体中文")
                {
                    textBox2.Text = "状态：通讯正常，数据接收有误";
                    label36.Text = "通讯正常";

                }
                else if (comboBox3.Text.Trim() == "English")
                {
                    textBox2.Text = "Status：Communication OK-，Data is Wrong";
                    label36.Text = "Communication OK";
                }

            }
        }
    }
}
