/*
 * Reads and sets three device parameters over the serial port rs232_njy: a full charge capacity
 * factor, a discharge current sampling coefficient and a heating on temperature. The same code
 * also holds a few small form handlers. Each read or set handler clears label98, switches off five
 * timers and returns quietly when com_njy is 0. It then builds a frame from baotou, the address in
 * comboBox10, a command byte, a length, any data, a check byte and 0x0D. It sends the frame, waits
 * 450 ms, reads what has come in, stores the hex text in send_id and recieve_id, and logs both
 * when checkBox4 is ticked. Each set handler takes its value from the text box that the matching
 * read fills, so a value that was read can be written back unchanged.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Management;
using WindowsControlLibrary2;//标签显示
using Microsoft.Office.Interop.Excel;

namespace dalrimex
{
    public partial class Form1 : Form
    {
        //读取满充容量系数
        private void button147_Click(object sender, EventArgs e)
        {
            // Reads the full charge capacity factor with command 0xed and shows it in textBox8.
            // The label is blanked first, so a run that ends without any reply leaves it empty.
            label98.Text = "";

            // All five timers are switched off before the port is touched. This handler never
            // switches them back on, not even on the early return when com_njy is 0.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            // The stamp is read from the clock once, as a bracketed year-month-day
            // hour:minute:second text with fixed widths, so the TX and RX log lines share the same
            // time.
            string now_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00");
            now_time = now_time + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            // With com_njy at 0 the handler ends without any message. By then the label is already
            // blank and the timers are already off.
            if (com_njy == 0)
                return;

            // Every step up to the reply check runs inside this try. A non-numeric address in
            // comboBox10 and a port error both end in the catch at the bottom.
            try
            {
                //清空缓存区

                rs232_njy.DiscardInBuffer();
                // Both buffers are emptied first, so that bytes left over from an earlier exchange
                // are not taken as part of this reply.
                rs232_njy.DiscardOutBuffer();
                // Read frame: header, address, command 0xed, length 0, check byte, then 0x0D at
                // index 5. Only the first six of the eight bytes are used.
                byte[] order1 = new byte[8];
                order1[0] = baotou;         //package header
                order1[1] = 1;                      //address
                order1[2] = 0xed;                   //control
                order1[3] = 0;                      //data field length
                order1[5] = 0x0D;
                // The address written just above is replaced by the number in comboBox10. Text
                // that is not a whole number throws here and reaches the catch.
                order1[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));
				// check is given the frame and the count 4, and its result goes right after those
				// four bytes. It runs after the address is set, so it sees the final header
				// fields.
				order1[4] = check(order1, 4);
                send_id = "";
                String str1;

                // send_id is rebuilt as two-digit upper-case hex with a space after each byte, for
                // example 0x0D becomes "0D ". In this handler it feeds only the TX log.
                for (int i = 0; i < 6; i++)                 //发送字符串转码
                {
                    str1 = order1[i].ToString("X");
                    if (str1.Length < 2)
                        str1 = "0" + str1;
                    send_id = send_id + str1 + " ";
                }

                // checkBox4 gates all logging. The byte count in the text is fixed at 6, which
                // matches the Write below.
                if (checkBox4.Checked == true)
                {
                    Logsend("TX" + now_time + "，Sent【6】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                // Only the six frame bytes are written. Indexes 6 and 7 stay zero and are not
                // sent.
                rs232_njy.Write(order1, 0, 6);                //发送至buuuler

                // The click handler sleeps 450 ms before it looks at the port, and the form does
                // not respond for that time.
                System.Threading.Thread.Sleep(450);
                // time_delay counts passes through the loop, not milliseconds. The loop checks
                // BytesToRead up to 19999 times with no pause between checks.
                int time_delay = 20000;
                // Fewer than five bytes after the wait counts as no reply. The log then records 0
                // bytes even if one to four bytes had arrived, and those bytes stay in the input
                // buffer.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read full charge capacity factor failed";
                    else
                        label98.Text = "读取满充容量系数失败";

                    if (checkBox4.Checked == true)
                    {
                        Logrecieve("RX" + now_time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                else
                {
                    // If the counter runs out before any byte shows up, the loop breaks without
                    // any message, and label98 stays as blanked at the start.
                    while (true)
                    {
                        if (0 == (--time_delay))
                        {
                            break;
                        }
                        if (rs232_njy.BytesToRead > 0)
                        {
                            // A new 300-byte array starts zero-filled, so any position past the
                            // bytes actually read holds 0.
                            byte[] recenjy = new byte[300];
                            int recelen;
                            // so is the count taken before Read, and it sets the length of the
                            // conversion and display loops below.
                            int so = rs232_njy.BytesToRead;
                            recelen = rs232_njy.Read(recenjy, 0, 300);                                 //接受数据读取字节长度

                            String recestr, recechar;
                            recestr = "";
                            recechar = "";
                            // Each byte becomes two hex digits. A single-digit result such as "D"
                            // gets a leading zero, giving "0D".
                            for (int i = 0; i < so; i++)
                            {
                                recechar = recenjy[i].ToString("X");
                                if (recechar.Length == 1)
                                    recechar = "0" + recechar;
                                recestr = recestr + recechar + " ";
                            }

                            // Once the spaces are removed, the text holds exactly two digits per
                            // byte, so intui equals so. For example, 10 bytes make 20 characters
                            // and intui is 10.
                            recestr = recestr.Replace(" ", "");
                            int intui = 0;
                            intui = recestr.Length / 2;

                            int cPointer = 0;
                            // Each pair of digits is parsed back into the same index, so recenjy
                            // ends up holding the bytes as they were read.
                            for (int i = 0; i < intui; i++)
                            {//每两个字符进行一次16进制到10进制转化
                                recenjy[i] = Convert.ToByte(recestr.Substring(cPointer * 2, 2), 16);
                                cPointer++;
                            }

                            // recieve_id is built the same way as send_id and, in this handler,
                            // feeds only the RX log.
                            recieve_id = "";
                            String str2;

                            for (int i = 0; i < intui; i++)
                            {
                                str2 = recenjy[i].ToString("X");
                                if (str2.Length < 2)
                                    str2 = "0" + str2;
                                recieve_id = recieve_id + str2 + " ";
                            }
                            // The RX log gives the reply length as intui, which is the count of
                            // bytes that were waiting, not a count from inside the frame.
                            if (checkBox4.Checked == true)
                            {
                                Logrecieve("RX" + now_time + "，Recieve【" + intui.ToString() + "】Bytes\r\n");
                                Logrecieve(recieve_id + "\r\n\r\n\r\n");
                            }

                            // Only a whole 10-byte reply that echoes command 0xed holds the value.
                            if (intui < 10 || recenjy[2] != 0xed)
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Read full charge capacity factor failed";
                                else
                                    label98.Text = "读取满充容量系数失败";
                                break;
                            }
                            double cnt;
                            // Bytes 6 and 7 hold the value high byte first, in hundredths. For
                            // example, 0x00 0x64 is 100 and shows as 1.00, and 0x01 0x2C is 300
                            // and shows as 3.00.
                            cnt = (recenjy[7] + recenjy[6] * 256) / 100.0;
                            // F2 keeps two decimals to match the divide by 100, so the set handler
                            // can send the text straight back.
                            textBox8.Text = cnt.ToString("F2");
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Read full charge capacity factor  OK";
                            else
                                label98.Text = "读取满充容量系数成功";
                            // Only one reply is handled. The loop ends after the first read,
                            // whether or not that read passed.
                            break;
                        }
                    }
                }


            }
            catch
            {
                // Any exception in the block reaches this message, not only a serial fault. Parse
                // errors are included.
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else
                    label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";
            }
        }


        /// <summary>
        /// Sends the value in textBox8 as the full charge capacity factor with command 0xee, and
        /// decides success from the device's reply.
        /// </summary>
        private void button148_Click(object sender, EventArgs e)//设置满充容量系数
        {
            label98.Text = "";

            // The timers are switched off here too and stay off after the handler ends, whatever
            // the outcome.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            string now_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00");
            now_time = now_time + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            // Without an open port, nothing is sent and no message appears.
            if (com_njy == 0)
                return;

            try
            {
                //清空缓存区

                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                // Set frame: header, address, command 0xee, length 2, two data bytes high byte
                // first, check byte, 0x0D. All eight bytes are sent.
                byte[] order1 = new byte[8];
                order1[0] = baotou;        //package header
                order1[1] = 1;                      //address
                order1[2] = 0xee;                   //control
                order1[3] = 2;                      //data field length
                order1[4] = 0;
                order1[5] = 0;

                double shoudong1 = 0.0;
                // This inner try catches only errors in reading textBox8. It shows a message box
                // and returns before anything is sent, and label98 stays blank.
                try
                {
                    // The entry is scaled by 100, as the read divides by 100: 1.00 is sent as 100.
                    // Math.Round rounds halves to even, for example 2.5 gives 2.
                    shoudong1 = Convert.ToDouble(textBox8.Text.Trim()) * 100; ;
                    shoudong1 = Math.Round(shoudong1);

                }
                catch
                {
                    if (comboBox3.Text.Trim() == "English")
                        MessageBox.Show("Incorrect data entry!", "Prompt message");
                    else
                        MessageBox.Show("数据输入有误!", "提示信息");
                    return;
                }

                // The scaled value is split high byte first, the reverse of the read. For example,
                // 150 gives 150/256 = 0.59, cast to 0, and 150 % 256 = 150, which sends 0x00 0x96.
                order1[4] = (byte)((shoudong1 / 256));
                order1[5] = (byte)((shoudong1 % 256));

                order1[7] = 0x0D;
                // The address is taken from comboBox10 after the data bytes are in place and
                // before check runs, so the check byte covers the final address.
                order1[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));

				// check now covers six bytes, from the header through the low data byte. Its
				// result sits just before the closing 0x0D.
				order1[6] = check(order1, 6);
                send_id = "";
                String str1;

                for (int i = 0; i < 8; i++)                 //发送字符串转码
                {
                    str1 = order1[i].ToString("X");
                    if (str1.Length < 2)
                        str1 = "0" + str1;
                    send_id = send_id + str1 + " ";
                }
                // The logged count of 8 matches the full frame written below.
                if (checkBox4.Checked == true)
                {
                    Logsend("TX" + now_time + "，Sent【8】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(order1, 0, 8);                //发送至buuuler

                System.Threading.Thread.Sleep(450);
                int time_delay = 20000;
                // As in the read, fewer than five bytes after 450 ms is reported as a failed set
                // without reading anything.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Set full charge capacity factor failed";
                    else
                        label98.Text = "设置满充容量系数失败";

                    if (checkBox4.Checked == true)
                    {
                        Logrecieve("RX" + now_time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                else
                {
                    while (true)
                    {
                        if (0 == (--time_delay))
                        {
                            break;
                        }
                        if (rs232_njy.BytesToRead > 0)
                        {
                            // The reply lands in a zero-filled 300-byte array, so index 4 reads 0
                            // unless a fifth byte came in.
                            byte[] recenjy = new byte[300];
                            int recelen;
                            int so = rs232_njy.BytesToRead;
                            recelen = rs232_njy.Read(recenjy, 0, 300);                                 //接受数据读取字节长度

                            String recestr, recechar;
                            recestr = "";
                            recechar = "";
                            for (int i = 0; i < so; i++)
                            {
                                recechar = recenjy[i].ToString("X");
                                if (recechar.Length == 1)
                                    recechar = "0" + recechar;
                                recestr = recestr + recechar + " ";
                            }

                            recestr = recestr.Replace(" ", "");
                            int intui = 0;
                            intui = recestr.Length / 2;

                            int cPointer = 0;
                            for (int i = 0; i < intui; i++)
                            {//每两个字符进行一次16进制到10进制转化
                                recenjy[i] = Convert.ToByte(recestr.Substring(cPointer * 2, 2), 16);
                                cPointer++;
                            }


                            recieve_id = "";
                            String str2;

                            for (int i = 0; i < intui; i++)
                            {
                                str2 = recenjy[i].ToString("X");
                                if (str2.Length < 2)
                                    str2 = "0" + str2;
                                recieve_id = recieve_id + str2 + " ";
                            }

                            if (checkBox4.Checked == true)
                            {
                                Logrecieve("RX" + now_time + "，Recieve【" + intui.ToString() + "】Bytes\r\n");
                                Logrecieve(recieve_id + "\r\n\r\n\r\n");
                            }

                            // Success needs the command 0xee echoed at index 2 and a 0 at index 4.
                            // Any other reply counts as a failed set.
                            if (recenjy[2] == 0xee && recenjy[4] == 0)
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Set full charge capacity factor   OK";
                                else
                                    label98.Text = "设置满充容量系数成功";
                            }
                            else
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Set full charge capacity factor  failed";
                                else
                                    label98.Text = "设置满充容量系数失败";
                            }
                            // The loop stops after this one reply, whichever message was shown.
                            break;
                        }
                    }
                }


            }
            catch
            {
                // The catch picks its language from yuyan_cn, while the messages inside the try go
                // by the comboBox3 text, so the two can differ.
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else
                    label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";
            }
        }

        /// <summary>
        /// This handler is empty, so a change in numericUpDown32 runs no code.
        /// </summary>
        private void numericUpDown32_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the discharge current sampling coefficient with command 0xef and shows it in
        /// textBox10 with three decimals.
        /// </summary>
        private void button149_Click(object sender, EventArgs e)//读取放电电流采样系数
        {
            label98.Text = "";

            // Same timer shutdown as the other handlers, with nothing here to restart the timers.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            string now_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00");
            now_time = now_time + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0)
                return;

            try
            {
                //清空缓存区

                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                byte[] order1 = new byte[8];
                order1[0] = baotou;         //package header
                order1[1] = 1;                      //address
                // 0xef is the read command for this coefficient. The matching set handler uses
                // 0xf0.
                order1[2] = 0xef;                   //control
                order1[3] = 0;                      //data field length
                order1[5] = 0x0D;
                order1[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));
				// check covers the header, address, command and zero length, and 0x0D follows it
				// at index 5.
				order1[4] = check(order1, 4);
                send_id = "";
                String str1;

                for (int i = 0; i < 6; i++)                 //发送字符串转码
                {
                    str1 = order1[i].ToString("X");
                    if (str1.Length < 2)
                        str1 = "0" + str1;
                    send_id = send_id + str1 + " ";
                }

                if (checkBox4.Checked == true)
                {
                    Logsend("TX" + now_time + "，Sent【6】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                // As in the other reads, only six bytes are written.
                rs232_njy.Write(order1, 0, 6);                //发送至buuuler

                System.Threading.Thread.Sleep(450);
                int time_delay = 20000;
                // A reply of fewer than five bytes ends the handler with the failed message and a
                // 0-byte log line.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read discharge Current sampling coefficient failed";
                    else
                        label98.Text = "读取放电电流采样系数失败";

                    if (checkBox4.Checked == true)
                    {
                        Logrecieve("RX" + now_time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                else
                {
                    while (true)
                    {
                        if (0 == (--time_delay))
                        {
                            break;
                        }
                        if (rs232_njy.BytesToRead > 0)
                        {
                            byte[] recenjy = new byte[300];
                            int recelen;
                            int so = rs232_njy.BytesToRead;
                            // Up to 300 bytes are read into the zero-filled array.
                            recelen = rs232_njy.Read(recenjy, 0, 300);                                 //接受数据读取字节长度

                            String recestr, recechar;
                            recestr = "";
                            recechar = "";
                            for (int i = 0; i < so; i++)
                            {
                                recechar = recenjy[i].ToString("X");
                                if (recechar.Length == 1)
                                    recechar = "0" + recechar;
                                recestr = recestr + recechar + " ";
                            }

                            recestr = recestr.Replace(" ", "");
                            int intui = 0;
                            // intui equals the count of bytes that were waiting before Read.
                            intui = recestr.Length / 2;

                            int cPointer = 0;
                            for (int i = 0; i < intui; i++)
                            {//每两个字符进行一次16进制到10进制转化
                                recenjy[i] = Convert.ToByte(recestr.Substring(cPointer * 2, 2), 16);
                                cPointer++;
                            }

                            recieve_id = "";
                            String str2;

                            for (int i = 0; i < intui; i++)
                            {
                                str2 = recenjy[i].ToString("X");
                                if (str2.Length < 2)
                                    str2 = "0" + str2;
                                recieve_id = recieve_id + str2 + " ";
                            }
                            if (checkBox4.Checked == true)
                            {
                                Logrecieve("RX" + now_time + "，Recieve【" + intui.ToString() + "】Bytes\r\n");
                                Logrecieve(recieve_id + "\r\n\r\n\r\n");
                            }

                            // Only a whole 10-byte reply that echoes command 0xef holds the value.
                            if (intui < 10 || recenjy[2] != 0xef)
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Read discharge Current sampling coefficient failed";
                                else
                                    label98.Text = "读取放电电流采样系数失败";
                                break;
                            }
                            double cnt;
                            // Here the value is in thousandths. For example, 0x03 0xE8 is 1000 and
                            // shows as 1.000, and 0x04 0xB0 is 1200 and shows as 1.200.
                            cnt = (recenjy[7] + recenjy[6] * 256) / 1000.0;
                            // F3 matches the divide by 1000, so a value that was read passes the
                            // set handler's range check whenever it lies between 0.500 and 2.000.
                            textBox10.Text = cnt.ToString("F3");
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Read discharge Current sampling coefficient  OK";
                            else
                                label98.Text = "读取放电电流采样系数成功";
                            // The first reply ends the loop on both success and failure.
                            break;
                        }
                    }
                }


            }
            catch
            {
                // The USB message stands for any exception in the try, including a bad address in
                // comboBox10.
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else
                    label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";
            }
        }
        /// <summary>
        /// Sends textBox10 as the discharge current sampling coefficient with command 0xf0, after
        /// checking the range.
        /// </summary>
        private void button150_Click(object sender, EventArgs e)//设置放电电流采样系数
        {
            label98.Text = "";

            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            string now_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00");
            now_time = now_time + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0)
                return;

            try
            {
                //清空缓存区

                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                byte[] order1 = new byte[8];
                order1[0] = baotou;        //package header
                order1[1] = 1;                      //address
                // 0xf0 is the set command. The reply is expected to echo it at index 2.
                order1[2] = 0xf0;                   //control
                order1[3] = 2;                      //data field length
                order1[4] = 0;
                order1[5] = 0;

                double shoudong1 = 0.0;
                try
                {
                    // The entry is scaled by 1000, matching the read: 1.2 becomes 1200.
                    shoudong1 = Convert.ToDouble(textBox10.Text.Trim()) * 1000.0; ;
                    shoudong1 = Math.Round(shoudong1);
                    // The range is checked on the rounded value, so 0.4996 rounds to 500 and
                    // passes, while 0.4994 rounds to 499 and is refused. This return skips the
                    // outer catch, sends nothing and leaves label98 blank.
                    if (shoudong1 < 500 || shoudong1 > 2000)
                    {
                        if (comboBox3.Text.Trim() == "English")
                            MessageBox.Show("data range 0.5--2.000!", "Prompt message");
                        else
                            MessageBox.Show("数据范围0.5--2.000!", "提示信息");
                        return;
                    }

                }
                catch
                {
                    if (comboBox3.Text.Trim() == "English")
                        MessageBox.Show("Incorrect data entry!", "Prompt message");
                    else
                        MessageBox.Show("数据输入有误!", "提示信息");
                    return;
                }

                // 1200 splits into 4 (1200/256 = 4.6875, cast down) and 176 (1200 % 256), which
                // sends 0x04 0xB0. The range keeps the high byte between 1 and 7.
                order1[4] = (byte)((shoudong1 / 256));
                order1[5] = (byte)((shoudong1 % 256));

                order1[7] = 0x0D;
                order1[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));

				// check runs over the first six bytes once the address is set, and 0x0D already
				// sits at index 7.
				order1[6] = check(order1, 6);
                send_id = "";
                String str1;

                for (int i = 0; i < 8; i++)                 //发送字符串转码
                {
                    str1 = order1[i].ToString("X");
                    if (str1.Length < 2)
                        str1 = "0" + str1;
                    send_id = send_id + str1 + " ";
                }
                if (checkBox4.Checked == true)
                {
                    Logsend("TX" + now_time + "，Sent【8】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(order1, 0, 8);                //发送至buuuler

                System.Threading.Thread.Sleep(450);
                int time_delay = 20000;
                // Fewer than five bytes after the wait is reported as a failed set.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Set discharge Current sampling coefficient failed";
                    else
                        label98.Text = "设置放电电流采样系数失败";

                    if (checkBox4.Checked == true)
                    {
                        Logrecieve("RX" + now_time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                else
                {
                    while (true)
                    {
                        if (0 == (--time_delay))
                        {
                            break;
                        }
                        if (rs232_njy.BytesToRead > 0)
                        {
                            byte[] recenjy = new byte[300];
                            int recelen;
                            int so = rs232_njy.BytesToRead;
                            recelen = rs232_njy.Read(recenjy, 0, 300);                                 //接受数据读取字节长度

                            String recestr, recechar;
                            recestr = "";
                            recechar = "";
                            for (int i = 0; i < so; i++)
                            {
                                recechar = recenjy[i].ToString("X");
                                if (recechar.Length == 1)
                                    recechar = "0" + recechar;
                                recestr = recestr + recechar + " ";
                            }

                            recestr = recestr.Replace(" ", "");
                            int intui = 0;
                            intui = recestr.Length / 2;

                            int cPointer = 0;
                            for (int i = 0; i < intui; i++)
                            {//每两个字符进行一次16进制到10进制转化
                                recenjy[i] = Convert.ToByte(recestr.Substring(cPointer * 2, 2), 16);
                                cPointer++;
                            }


                            recieve_id = "";
                            String str2;

                            for (int i = 0; i < intui; i++)
                            {
                                str2 = recenjy[i].ToString("X");
                                if (str2.Length < 2)
                                    str2 = "0" + str2;
                                recieve_id = recieve_id + str2 + " ";
                            }

                            if (checkBox4.Checked == true)
                            {
                                Logrecieve("RX" + now_time + "，Recieve【" + intui.ToString() + "】Bytes\r\n");
                                Logrecieve(recieve_id + "\r\n\r\n\r\n");
                            }

                            // Success needs 0xf0 at index 2 and 0 at index 4. Any other reply
                            // shows the failed message.
                            if (recenjy[2] == 0xf0 && recenjy[4] == 0)
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Set discharge Current sampling coefficient   OK";
                                else
                                    label98.Text = "设置放电电流采样系数成功";
                            }
                            else
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Set discharge Current sampling coefficient  failed";
                                else
                                    label98.Text = "设置放电电流采样系数失败";
                            }
                            break;
                        }
                    }
                }


            }
            catch
            {
                // As elsewhere, yuyan_cn chooses the language of this message.
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else
                    label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";
            }
        }

        /// <summary>
        /// Runs only while cs_selec is above zero. It stores the combo text without its first three
        /// characters in prod_str and shows it in label148 under a caption in the chosen language.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cs_selec > 0)
            {
                prod_str = comboBox2.Text;
                // The first three characters are dropped: "01 ABC" gives "ABC". Text shorter than
                // three characters makes Substring throw.
                prod_str = prod_str.Substring(3, prod_str.Length - 3);
                if (comboBox3.Text.Trim() == "English")
                {
                    label148.Text = "Product：" + prod_str;
                }
                else
                {
                    label148.Text = "产品型号：" + prod_str;
                }
            }

        }

        /// <summary>
        /// This handler is empty, so clicking the tab page runs no code.
        /// </summary>
        private void tabPage15_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Turning heating on reuses the handler of button138, then confirms with a message box.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)     //打开加热
        {
            // sender and e are passed on unchanged, so the reused handler sees button4 as its
            // sender.
            button138_Click(sender, e);
            MessageBox.Show("Open");
        }

        /// <summary>
        /// Turning heating off reuses the handler of button137, then confirms with a message box.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)     //关闭加热
        {
            // The same is true here: button137_Click receives button3 as its sender.
            button137_Click(sender, e);
            MessageBox.Show("Close");
        }

        /// <summary>
        /// This tick handler is empty, so the timer does nothing while it is enabled.
        /// </summary>
        private void timer_writegjcs2_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Calls button93's handler once. If its text then reads "打开串口" or "open", it calls the
        /// handler a second time.
        /// </summary>
        private void timer_dx_Tick(object sender, EventArgs e)
        {
            button93_Click(sender, e);
            if (button93.Text == "打开串口" || button93.Text == "open")
                button93_Click(sender, e);
            // timer_data is switched on after the one or two calls, whatever text button93 shows.
            timer_data.Enabled = true;
        }

        /// <summary>
        /// Reads the heating on temperature with command 0xf1 and shows it in textBox27 as a whole
        /// number.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)      //加热开启温度读取
        {
            label98.Text = "";

            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            string now_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00");
            now_time = now_time + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0)
                return;

            try
            {
                //清空缓存区

                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                byte[] order1 = new byte[8];
                order1[0] = baotou;         //package header
                order1[1] = 1;                      //address
                // 0xf1 is the read command. The matching set handler uses 0xf2.
                order1[2] = 0xf1;                   //control
                order1[3] = 0;                      //data field length
                order1[5] = 0x0D;
                order1[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));
				order1[4] = check(order1, 4);
                send_id = "";
                String str1;

                for (int i = 0; i < 6; i++)                 //发送字符串转码
                {
                    // "X2" pads to two digits by itself, which gives the same text as "X" plus the
                    // manual zero padding in the handlers above.
                    str1 = order1[i].ToString("X2");
                    send_id = send_id + str1 + " ";
                }

                if (checkBox4.Checked == true)
                {
                    Logsend("TX" + now_time + "，Sent【6】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(order1, 0, 6);                //发送至buuuler

                System.Threading.Thread.Sleep(450);
                int time_delay = 20000;
                // As before, fewer than five bytes after 450 ms counts as no reply.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read Heating on temperature failed";
                    else
                        label98.Text = "读取加热开启温度失败";

                    if (checkBox4.Checked == true)
                    {
                        Logrecieve("RX" + now_time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                else
                {
                    while (true)
                    {
                        if (0 == (--time_delay))
                        {
                            break;
                        }
                        if (rs232_njy.BytesToRead > 0)
                        {
                            int recelen;
                            int so = rs232_njy.BytesToRead;
                            // Here the array is sized to exactly so bytes, unlike the 300-byte
                            // arrays above, so it holds only what arrived.
                            byte[] recenjy = new byte[so];
                            recelen = rs232_njy.Read(recenjy, 0, so);                                 //接受数据读取字节长度

                            String recestr, recechar;
                            recestr = "";
                            recechar = "";
                            for (int i = 0; i < so; i++)
                            {
                                recechar = recenjy[i].ToString("X2");
                                recestr = recestr + recechar + " ";
                            }

                            // intui again comes out equal to so, because each byte gave exactly
                            // two digits.
                            recestr = recestr.Replace(" ", "");
                            int intui = 0;
                            intui = recestr.Length / 2;

                            int cPointer = 0;
                            for (int i = 0; i < intui; i++)
                            {//每两个字符进行一次16进制到10进制转化
                                recenjy[i] = Convert.ToByte(recestr.Substring(cPointer * 2, 2), 16);
                                cPointer++;
                            }


                            recieve_id = "";
                            String str2;

                            for (int i = 0; i < intui; i++)
                            {
                                str2 = recenjy[i].ToString("X2");
                                recieve_id = recieve_id + str2 + " ";
                            }
                            if (checkBox4.Checked == true)
                            {
                                Logrecieve("RX" + now_time + "，Recieve【" + intui.ToString() + "】Bytes\r\n");
                                Logrecieve(recieve_id + "\r\n\r\n\r\n");
                            }

                            // Only a whole 10-byte reply that echoes command 0xf1 holds the value.
                            if (intui < 10 || recenjy[2] != 0xf1)
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Read Heating on temperature failed";
                                else
                                    label98.Text = "读取加热开启温度失败";
                                break;
                            }
                            double cnt;
                            // The raw value carries an offset of 50. For example, 0x00 0x1E is 30
                            // and shows as -20, and 0x00 0x3C is 60 and shows as 10. Dividing by 1
                            // leaves the integer unchanged.
                            cnt = ((recenjy[7] + recenjy[6] * 256) / 1) - 50;
                            // F0 shows the whole number with no decimals, in the same form that
                            // the set handler parses.
                            textBox27.Text = cnt.ToString("F0");
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Read Heating on temperature  OK";
                            else
                                label98.Text = "读取加热开启温度成功";
                            // One reply ends the loop.
                            break;
                        }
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
        /// Sends textBox27 as the heating on temperature with command 0xf2, adding the offset of 50
        /// that the read takes away.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)     //设置加热开启温度
        {
            label98.Text = "";

            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            string now_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00");
            now_time = now_time + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0)
                return;

            try
            {
                //清空缓存区

                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                byte[] order1 = new byte[8];
                order1[0] = baotou;        //package header
                order1[1] = 1;                      //address
                // 0xf2 is the set command. The reply must echo it at index 2.
                order1[2] = 0xf2;                   //control
                order1[3] = 2;                      //data field length
                order1[4] = 0;
                order1[5] = 0;

                double shoudong1 = 0.0;
                try
                {
                    // The entry is offset by 50 before sending. For example, -20 is sent as 30
                    // (0x00 0x1E), and 10 is sent as 60. Below -50 it no longer fits the two
                    // data bytes, and ToUInt16 refuses it.
                    shoudong1 = Convert.ToDouble(textBox27.Text.Trim()) + 50;
                    // Values whose sum is above 65535 also make ToUInt16 throw, so every value
                    // that gets past this point fits in two bytes. The result is stored back as a
                    // double for the split below.
                    shoudong1 = Convert.ToUInt16(Math.Round(shoudong1));

                }
                catch
                {
                    if (comboBox3.Text.Trim() == "English")
                        MessageBox.Show("Incorrect data entry!", "Prompt message");
                    else
                        MessageBox.Show("数据输入有误!", "提示信息");
                    return;
                }

                // For 60: 60/256 is 0.23, cast to 0, and 60 % 256 is 60, which sends 0x00 0x3C.
                order1[4] = (byte)((shoudong1 / 256));
                order1[5] = (byte)((shoudong1 % 256));

                order1[7] = 0x0D;
                order1[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));

				// check covers the six bytes from the header to the low data byte, just as in the
				// other set handlers.
				order1[6] = check(order1, 6);
                send_id = "";
                String str1;

                for (int i = 0; i < 8; i++)                 //发送字符串转码
                {
                    str1 = order1[i].ToString("X2");
                    send_id = send_id + str1 + " ";
                }
                if (checkBox4.Checked == true)
                {
                    Logsend("TX" + now_time + "，Sent【8】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(order1, 0, 8);                //发送至buuuler

                System.Threading.Thread.Sleep(450);
                int time_delay = 20000;
                // Fewer than five bytes after the wait is reported as a failed set.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Set Heating on temperature failed";
                    else
                        label98.Text = "设置加热开启温度失败";

                    if (checkBox4.Checked == true)
                    {
                        Logrecieve("RX" + now_time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                else
                {
                    while (true)
                    {
                        if (0 == (--time_delay))
                        {
                            break;
                        }
                        if (rs232_njy.BytesToRead > 0)
                        {
                            int recelen;
                            int so = rs232_njy.BytesToRead;
                            // The array holds exactly the bytes that were waiting, so reading
                            // index 4 below needs at least five of them.
                            byte[] recenjy = new byte[so];
                            recelen = rs232_njy.Read(recenjy, 0, so);                                 //接受数据读取字节长度

                            String recestr, recechar;
                            recestr = "";
                            recechar = "";
                            for (int i = 0; i < so; i++)
                            {
                                recechar = recenjy[i].ToString("X2");
                                recestr = recestr + recechar + " ";
                            }

                            recestr = recestr.Replace(" ", "");
                            int intui = 0;
                            intui = recestr.Length / 2;

                            int cPointer = 0;
                            for (int i = 0; i < intui; i++)
                            {//每两个字符进行一次16进制到10进制转化
                                recenjy[i] = Convert.ToByte(recestr.Substring(cPointer * 2, 2), 16);
                                cPointer++;
                            }


                            recieve_id = "";
                            String str2;

                            for (int i = 0; i < intui; i++)
                            {
                                str2 = recenjy[i].ToString("X2");
                                recieve_id = recieve_id + str2 + " ";
                            }

                            if (checkBox4.Checked == true)
                            {
                                Logrecieve("RX" + now_time + "，Recieve【" + intui.ToString() + "】Bytes\r\n");
                                Logrecieve(recieve_id + "\r\n\r\n\r\n");
                            }
                            // Success needs 0xf2 at index 2 and 0 at index 4. Since the array has
                            // only so elements, a reply of fewer than five bytes would throw here
                            // and reach the catch.
                            if (recenjy[2] == 0xf2 && recenjy[4] == 0)
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Set Heating on temperature   OK";
                                else
                                    label98.Text = "设置加热开启温度成功";
                            }
                            else
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Set Heating on temperature  failed";
                                else
                                    label98.Text = "设置加热开启温度失败";
                            }
                            // The loop ends after this one reply.
                            break;
                        }
                    }
                }


            }
            catch
            {
                // A throw from the reply check above also lands here and shows the USB message, in
                // the language chosen by yuyan_cn.
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else
                    label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";
            }
        }
    }
}
