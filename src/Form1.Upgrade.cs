/*
 * Drives a serial-port firmware upgrade of a device, plus a heating-off command and Excel and XML
 * helpers, from the form's buttons and timers. button110 loads a bin image as 1024-byte frames
 * with per-frame CRCs. button108 enables timer_sj_start, whose tick sends a reset frame and
 * enables timer_ws on a 0x3C reply; button114 sends a handshake, and button140 sends the frame
 * count and calls button112 on a 0x30 reply to start timer_sj. Each timer_sj tick queues one frame
 * on rs232_data_list and disables itself; RS232_DataProcesses_sj reads the reply, advances
 * start_sj or resends, and re-enables the timer until the last frame. start_sj, zongbao,
 * binbuf_sj, crc16_all, sj_flog and new_flog carry the state between these steps, and button97
 * aborts the chain.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using dalrimex.Properties;
using Excel = Microsoft.Office.Interop.Excel;

namespace dalrimex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sends the 0xE3 command to the slave address in comboBox10 and waits for its echo;
        /// label98 is cleared first, so it stays empty when a reply arrives without 0xE3 in byte 2.
        /// </summary>
        private void button137_Click(object sender, EventArgs e)
        {
            label98.Text = ""; ;
            // Builds the "(yyyy-MM-dd HH:mm:ss)" prefix used in every TX/RX log entry of this
            // call.
            string recieve_str = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " +
                    System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            // When com_njy is 0 the handler returns silently, before anything is sent.
            if (com_njy == 0)
                return;
            byte[] send_data = new byte[8];  // 测试数据长度
            try
            {
                // Both buffers are cleared so that a stale reply to an earlier command can't be
                // read as this command's answer.
                rs232_njy.DiscardInBuffer();//清接收缓冲区
                rs232_njy.DiscardOutBuffer();//清发送缓冲区
                send_data[0] = baotou;
                send_data[1] = 0x01;  // 01为地址默认
                send_data[2] = 0xe3;  // 关闭加热
                send_data[3] = 0x01;  //
                send_data[4] = 0x02;   // 
                // Frame layout: header, address, command 0xE3, two parameter bytes, checksum in
                // index 5, then 0x0D; index 7 of the 8-byte array is never sent.
                send_data[6] = 0x0D;
                // The typed address overwrites the default 0x01 set above; text that is not a
                // number makes Convert throw, which ends in the catch's message box.
                send_data[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim()); //从机地址 
                // The checksum is computed after the address is written, so it covers the final
                // address byte and not the default.
                send_data[5] = check(send_data, 5);

                // send_id holds the sent bytes as two-digit upper-case hex, so 0x0D becomes "0D ",
                // and is used only for the log.
                send_id = "";
                String temp = "";
                for (int i = 0; i < 7; i++)
                {
                    temp = send_data[i].ToString("X");
                    if (temp.Length < 2)
                        temp = "0" + temp;
                    send_id += temp + " ";
                }

                if (checkBox4.Checked == true)
                {
                    Logsend("TX" + recieve_str + "，Sent【" + 7 + "】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                rs232_njy.Write(send_data, 0, 7);



                // A fixed 200 ms wait; if fewer than 5 bytes are pending after it, the command
                // counts as failed and no further waiting is done.
                System.Threading.Thread.Sleep(200);//睡眠200 MS
                // timeout counts loop passes, not milliseconds; since at least 5 bytes are already
                // pending, the first pass normally reads them.
                int timeout = 20000;
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Close Hot Failed";
                    else
                        label98.Text = "关闭加热失败";
                    if (checkBox4.Checked == true)
                    {
                        Logrecieve("RX" + recieve_str + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }

                while (true)
                {
                    if (0 == (--timeout))
                    {
                        break;
                    }

                    if (rs232_njy.BytesToRead > 0)//串口接收缓冲区中字节数
                    {
                        // need_num snapshots the pending count; Read may take more bytes that
                        // arrive in between, but only need_num of them are decoded.
                        int need_num = rs232_njy.BytesToRead;//设置接收长度
                        Byte[] Recieve_data = new Byte[300];
                        int len1 = rs232_njy.Read(Recieve_data, 0, 300);
                        String Recieve_data_String = "";
                        String temp1 = "";
                        for (int i = 0; i < need_num; i++)
                        {
                            temp1 = Convert.ToString(Recieve_data[i], 16);
                            if (temp1.Length == 1)
                                temp1 = "0" + temp1;
                            Recieve_data_String += temp1 + " ";
                        }

                        // The bytes are written out as hex, stripped of spaces and parsed back
                        // into the same array; the round trip leaves them unchanged, so 6 bytes
                        // give 12 hex digits and com_length 6, equal to need_num.
                        Recieve_data_String = Recieve_data_String.Replace(" ", "");
                        int com_length = Recieve_data_String.Length / 2;
                        int zf_b = 0; int zf_s = 0;
                        for (zf_s = 0; zf_s < com_length; zf_s++)
                        {
                            Recieve_data[zf_s] = Convert.ToByte(Recieve_data_String.Substring(zf_b * 2, 2), 16);
                            zf_b++;
                        }

                            recieve_id = "";
                        String temp3 = "";
                        for (int i = 0; i < com_length; i++)
                        {
                            temp3 = Recieve_data[i].ToString("X");
                            if (temp3.Length < 2)
                                temp3 = "0" + temp3;
                            recieve_id += temp3 + " ";
                        }



                        if (checkBox4.Checked == true)
                        {
                            Logrecieve("RX" + recieve_str + "，Recieve【" + com_length + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // Success is judged only by the command byte 0xE3 coming back in position
                        // 2; the loop ends after the first read whatever the reply holds.
                        if (Recieve_data[2] == 0xe3)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Close Hot OK";
                            else
                                label98.Text = "关闭加热成功";
                        }

                        break;
                    }
                }
            }
            catch { if (comboBox3.Text.Trim() == "English") System.Windows.Forms.MessageBox.Show("Communication error! Please check the communication line。", "Prompt information"); else System.Windows.Forms.MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息"); }
        }


        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="fileName">文件名</param>
        public static void ExportExcel(System.Data.DataTable dt, string fileName)
        {
            // isOk turns true only after both streams are closed, so an exception while writing
            // leads to the failure message instead of opening the file.
            bool isOk = false;
            try
            {
                string excelHead = "";
                // FileMode.Create replaces any existing file of the same name.
                FileStream FileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                // Encoding.Unicode writes UTF-16 with a byte-order mark; the output is
                // tab-separated text whatever extension fileName has.
                StreamWriter StreamWriter = new StreamWriter(FileStream, System.Text.Encoding.Unicode);
              

                //1获取表头
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Every column name, the last included, is followed by a tab (char 9), so
                    // columns A and B give the header "A<tab>B<tab>" with a trailing tab.
                    excelHead = excelHead + dt.Columns[i].ColumnName.ToString() + Convert.ToChar(9); 
                }
                StreamWriter.WriteLine(excelHead);
                excelHead = "";
                //2获取数据 多行多行写入
                for (int i = 0; i < dt.Rows.Count; i++) 
                {   //一行一行写入
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        // Cells are written with ToString(), so a DBNull value becomes an empty
                        // field.
                        excelHead = excelHead + dt.Rows[i][j].ToString() + Convert.ToChar(9); 
                    }
                    StreamWriter.WriteLine(excelHead);
                    excelHead = "";
                }
                StreamWriter.Close();
                FileStream.Close();
                isOk = true;
            }
            catch
            {
                      
            }
            // Process.Start on the path opens the file with the program the shell associates with
            // its extension.
            if (isOk && File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("生成文件失败!");
            }

        }

        
        /// <summary>
        /// Handshake step: sends baotou, the address and 0x78 0x79 0x7A, then only checks that at
        /// least 3 bytes arrived within 200 ms; the reply's content is neither read nor logged.
        /// </summary>
        private void button114_Click(object sender, EventArgs e)
        {
            // timer_re is stopped before the send; timer_sj_start_Tick enables it when the reset
            // fails.
            timer_re.Enabled = false;

            string recieve_str = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " +
                System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0)
                return;
            byte[] send_data = new byte[8];  // 测试数据长度
            try
            {
            rs232_njy.DiscardInBuffer();//清接收缓冲区
            rs232_njy.DiscardOutBuffer();//清发送缓冲区

     
            send_data[0] = baotou;
            send_data[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
            send_data[2] = 0x78;  // 
            send_data[3] = 0x79;  //
            send_data[4] = 0x7A;   // 

            send_id = "";

            for (int i = 0; i < 5; i++)
            {
                // X2 pads each byte to two upper-case digits, the same result as the manual
                // padding used in the other handlers.
                send_id += send_data[i].ToString("X2") + " ";
            }

            rs232_njy.Write(send_data, 0, 5);

            int need_num = 5;
            if (checkBox4.Checked == true)
            {
                Logsend("TX" + recieve_str + "，Sent【" + need_num + "】Bytes\r\n");
                Logsend(comboBox4.Text + ":" + send_id + "\r\n");
            }

            System.Threading.Thread.Sleep(200);//睡眠200 MS
            if (rs232_njy.BytesToRead < 3)
            {
                if (comboBox3.Text.Trim() == "English")
                    label98.Text = "Upgrade handshake failed";
                else
                    label98.Text = "升级握手失败";
                // Only a failure is shown on pictureBox9; a passing check leaves the indicator
                // unchanged.
                pictureBox9.Image = Resources.red;

                if (checkBox4.Checked == true)
                {
                    Logrecieve("RX" + recieve_str + "，Recieve【0】Bytes\r\n\r\n\r\n");
                }
            }

            // timer_sj2ws is enabled even after a failed check, so the chain goes on to its next
            // stage either way, and the reply bytes stay unread in the receive buffer.
            timer_sj2ws.Enabled = true;
            }
            catch
            {
                // A bad address or a closed port: nothing was sent, so the next stage does not start.
                if (comboBox3.Text.Trim() == "English")
                    label98.Text = "Please confirm whether the USB communication cable is normal";
                else
                    label98.Text = "请确认USB通讯线是否正常";
            }



        }

        /// <summary>
        /// Unlock step: sends the frame count to the device and, on a 0x30 reply, immediately
        /// starts the frame transfer through button112_Click.
        /// </summary>
        private void button140_Click(object sender, EventArgs e)
        {
            // With new_flog 1 the count goes out as zongbao + 100, so 155 frames (155 × 1024
            // bytes) is the largest count that still fits in one byte: 155 + 100 = 255.
            if (zongbao > 155 && new_flog == 1)
            {
                if (comboBox3.Text.Trim() == "简体中文")
                    MessageBox.Show("bin文件不能大于155K", "提示信息");
                else
                    MessageBox.Show("Bin file cannot be larger than 155K", "TBD Prompt message！", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                string recieve_str = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " +
                    System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
                if (com_njy == 0)
                    return;
                byte[] send_data = new byte[8];  // 测试数据长度


                // This handler has no try/catch, so a port error or a non-numeric address throws
                // out of the handler.
                rs232_njy.DiscardInBuffer();//清接收缓冲区
                rs232_njy.DiscardOutBuffer();//清发送缓冲区

                send_data[0] = baotou;
                send_data[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                // Example: 120 frames are sent as 220 (0xDC) with new_flog 1 and as 120 (0x78)
                // otherwise; without new_flog a count above 255 keeps only its low byte, so 300 is
                // sent as 44.
                if (new_flog == 1)
                    send_data[2] = (byte)(zongbao + 100);  //zongbao
                else
                    send_data[2] = (byte)zongbao;  //zongbao
                send_id = "";
                for (int i = 0; i < 3; i++)
                {
                    send_id += send_data[i].ToString("X2") + " ";
                }



                rs232_njy.Write(send_data, 0, 3);
                // The 5000 ms sleep runs on the UI thread, so the form does not respond during it;
                // the reply is expected to be buffered when it ends.
                Thread.Sleep(5000);

                int need_num = 3;
                if (checkBox4.Checked == true)
                {
                    Logsend("TX" + recieve_str + "，Sent【" + need_num + "】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                // The 200 polls have no delay between them, so they add almost no wait; if nothing
                // is pending, the handler returns without changing any label or indicator.
                int timeout = 200;//读取超时次数
                while (true)
                {
                    if (0 == (--timeout))
                    {

                        return;
                    }

                    if (rs232_njy.BytesToRead > 0)//串口接收缓冲区中字节数
                    {
                        int need_num2 = rs232_njy.BytesToRead;//设置接收长度
                        Byte[] Recieve_data = new Byte[300];
                        // Reads exactly the snapshot count into the 300-byte buffer.
                        int len1 = rs232_njy.Read(Recieve_data, 0, need_num2);
                        String Recieve_data_String = "";
                        for (int i = 0; i < need_num2; i++)
                        {
                            Recieve_data_String += Recieve_data[i].ToString("X2") + " ";
                        }
                        // Same hex round trip as in button137_Click: com_length ends equal to
                        // need_num2.
                        Recieve_data_String = Recieve_data_String.Replace(" ", "");
                        int com_length = Recieve_data_String.Length / 2;
                        int zf_b = 0; int zf_s = 0;
                        for (zf_s = 0; zf_s < com_length; zf_s++)
                        {
                            Recieve_data[zf_s] = Convert.ToByte(Recieve_data_String.Substring(zf_b * 2, 2), 16);
                            zf_b++;
                        }


                        recieve_id = "";
                        String temp3 = "";
                        for (int i = 0; i < com_length; i++)
                        {
                            temp3 = Recieve_data[i].ToString("X");
                            if (temp3.Length < 2)
                                temp3 = "0" + temp3;
                            recieve_id += temp3 + " ";
                        }



                        if (checkBox4.Checked == true)
                        {
                            Logrecieve("RX" + recieve_str + "，Recieve【" + com_length + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // 0x30 in byte 2 means unlocked; any other reply marks pictureBox10 red
                        // and the chain stops here.
                        if (Recieve_data[2] == 0x30)//读到0X30成功
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Upgrade unlock OK";
                            else
                                label98.Text = "升级解锁OK";
                            pictureBox10.Image = Resources.green;
                            // len_time is set to 20 here, to 40 on each timer_sj tick and to 50 on
                            // abort.
                            len_time = 20;
                            // button112_Click resets start_sj to 0 and starts timer_sj, so the
                            // transfer begins right after the unlock reply.
                            button112_Click(sender, e);
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Upgrade unlock failed";
                            else
                                label98.Text = "升级解锁失败";
                            pictureBox10.Image = Resources.red;
                        }
                        return;
                    }

                }
            }
        }
        /// <summary>
        /// Sends one upgrade frame per tick: the timer disables itself, frame start_sj is built
        /// from binbuf_sj and queued, and RS232_DataProcesses_sj re-enables the timer once the
        /// reply is handled, so only one frame is outstanding at a time.
        /// </summary>
        private void timer_sj_Tick(object sender, EventArgs e)
        {
            try
            {
                len_time = 40;
                // Frames 0 to 2 use the 110 ms interval set by button112_Click; from start_sj 3
                // on, the interval drops to 5 ms, taking effect when the callback re-enables the
                // timer.
                if(start_sj>2)
                {
                    this.timer_sj.Interval = 5;
                }
                timer_sj.Enabled = false;
                checkBox14.Enabled = false;

                // The four step buttons are released again by the callback's end paths or by
                // button97_Click; checkBox14 only by button97_Click.
                button108.Enabled = button114.Enabled = button140.Enabled = button112.Enabled = false;
                textBox39.Text=new_flog.ToString();
                // start_sj may equal zongbao, which sends the spare 0xFF frame built by
                // button110_Click; only going past it stops here, with the timer left disabled.
                if (start_sj > zongbao)
                {
                    System.Windows.Forms.MessageBox.Show("升级帧数超过总帧数！", "提示信息");
                    return;
                }
                // Progress counts the frame being sent: zongbao 40 and start_sj 9 give (10 / 40) ×
                // 100 = 25 %; the spare frame would exceed 100 and is capped.
                double ket = ((double)(start_sj + 1) / zongbao) * 100;
                if (ket > 100)
                    ket = 100;
                progressBar3.Value = (int)ket;
                label117.Text = ket.ToString("F0") + " %";
                string recieve_str = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " +
                        System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
                if (com_njy == 0)
                    return;

                Byte[] send_data3 = new Byte[1028];  // 发送数组
                rs232_njy.DiscardInBuffer();//清接收缓冲区
                rs232_njy.DiscardOutBuffer();//清发送缓冲区
                send_data3[0] = baotou;

                send_data3[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                // Frame k carries binbuf_sj bytes k × 1024 to k × 1024 + 1023, so frame 2 copies
                // bytes 2048 to 3071.
                for (int i = 0; i < 1024; i++)
                {
                    send_data3[2 + i] = binbuf_sj[i + start_sj * 1024];
                }
                // The CRC of frame k sits at crc16_all[k + 1] and goes out high byte first, so
                // 0x1234 is sent as 0x12 then 0x34.
                send_data3[1026] = (byte)(crc16_all[start_sj + 1] / 256);
                send_data3[1027] = (byte)(crc16_all[start_sj + 1] % 256);


                int send_lens = 0;//发送长度
                // With new_flog 1 only the first 1026 bytes go out, leaving off the two CRC bytes;
                // otherwise all 1028 bytes are sent.
                if (new_flog == 1)
                {
                    send_id = "";
                    for (int i = 0; i < 1026; i++)
                    {
                        send_id += send_data3[i].ToString("X2") + " ";
                    }
                    send_lens = 1026;
                    int need_num3 = 1026;
                    if (checkBox4.Checked == true)
                    {
                        Logsend("TX" + recieve_str + "，Sent【" + need_num3 + "】Bytes\r\n");
                        Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                    }


                }
                else
                {
                    send_id = "";
                    for (int i = 0; i < 1028; i++)
                    {
                        send_id += send_data3[i].ToString("X2") + " ";
                    }
                    send_lens = 1028;
                    int need_num3 = 1028;
                    if (checkBox4.Checked == true)
                    {
                        Logsend("TX" + recieve_str + "，Sent【" + need_num3 + "】Bytes\r\n");
                        Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                    }
                }

                // With sj_flog 0 the frame is built but not queued, and as the timer is already
                // off, the transfer halts; button108_Click and the callback's short-reply path set
                // it to 0.
                if (sj_flog == 1)
                {
                    RS232_DATA rs232_data_node = new RS232_DATA(this);//发送一帧数据
                    rs232_data_node.send_data_len = send_lens;
                    memcpy(rs232_data_node.send_buf, 0, send_data3, 0, rs232_data_node.send_data_len);
                    rs232_data_node.timeout_stop = 1; //是否超时停止采集数据
                    rs232_data_node.wait_before_recv_ms = 0; //从发送完命令开始到等待回复的等待时间 ==0 无需等待 立即开始等待回来超时
                    // If numericUpDown9 is 0 no callback comes, and since only the callback
                    // re-enables timer_sj, the transfer stops after this frame.
                    rs232_data_node.max_wait_ms = (int)numericUpDown9.Value;  //等待超时时间 ==0 表示不需要对方回复 无需回调

                    rs232_data_node.index = 0;
                    rs232_data_node.RS232_DataProcesses += new RS232_DATA.RS232_DataProcesses_EventHandler(RS232_DataProcesses_sj);

                    // The list is shared, so the append happens under its lock.
                    lock (rs232_data_list)
                        rs232_data_list.AddLast(rs232_data_node);
                }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    label98.Text = "Please confirm whether the USB communication cable is normal";
                else
                    label98.Text = "请确认USB通讯线是否正常";
                timer_sj.Enabled = false;
            }


        }

        /// <summary>
        /// Reply handler for one queued frame: from the reply it decides whether to advance, resend
        /// or end the transfer, and it re-enables timer_sj for the next tick.
        /// </summary>
        public void RS232_DataProcesses_sj(RS232_DATA node, int args)
        {
            string recieve_str = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " +
                    System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            try
            {
                // A reply under 3 bytes, including no reply within the wait, counts as failure
                // unless the frame sent was the spare one or later.
                if (node.recv_data_len < 3)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Upgrade failed";
                    else
                        label98.Text = "升级失败";
                    pictureBox11.Image = Resources.red;

                    if (checkBox4.Checked == true)
                    {
                        Logrecieve("RX" + recieve_str + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }


                    // start_sj reaches zongbao only after the last real frame was acknowledged
                    // with 0x30, so an absent reply to the spare frame ends as success and
                    // overwrites the failure text, though pictureBox11 stays red.
                    if (start_sj == zongbao || start_sj > zongbao)
                    {
                        timer_sj.Enabled = false;
                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Upgrade successful";
                        else
                            label98.Text = "升级成功";
                        button108.Enabled = button114.Enabled = button140.Enabled = button112.Enabled = true;
                        if (comboBox3.Text.Trim() == "English")
                            label45.Text = "EndTime：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        else
                            label45.Text = "升级结束时间：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                        if (checkBox13.Checked == true)
                        {
                            // When checkBox13 is ticked, timer_testsj is started once the upgrade
                            // ends.
                            timer_testsj.Enabled = true;
                        }
                    }
                    else
                    {
                        // A short reply mid-transfer aborts: sj_flog 0 stops further queuing and
                        // only button108 is re-enabled, so a new run starts again from the reset
                        // step.
                        sj_flog = 0;
                        timer_sj.Enabled = false;
                        button108.Enabled = true;
                    }

  
                    
                    return;
                }

                // data is zero-filled, so bytes past recv_data_len read as 0; a reply longer than
                // 1028 bytes throws while copying and ends in the catch.
                Byte[] data = new Byte[1028];
                recieve_id = "";
                String temp3 = "";
                for (int i = 0; i < node.recv_data_len; i++)
                {
                    data[i] = node.recv_buf[i];
                    temp3 = data[i].ToString("X2");
                    recieve_id += temp3 + " ";
                }

                if (checkBox4.Checked == true)
                {
                    Logrecieve("RX" + recieve_str + "，Recieve【" + node.recv_data_len + "】Bytes\r\n");
                    Logrecieve(recieve_id + "\r\n\r\n\r\n");
                }

                // 0x32 in byte 2, or in byte 5, marks the device's last-frame acknowledgement;
                // because short replies are zero-padded, byte 5 can only match when at least 6
                // bytes came back.
                if (data[2] == 0x32 || data[5] == 0x32)//读到0X32成功/收到FF32表示最后一帧
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Upgrade the last frame successful";
                    else
                        label98.Text = "升级最后一帧 成功";
                    
                    pictureBox11.Image = Resources.green;

                    // start_sj > zongbao - 2 accepts the acknowledgement at the last real frame or
                    // at the spare: with zongbao 40, start_sj 39 or 40 ends normally, while one at
                    // 30 reports that not all frames were sent.
                    if (start_sj > zongbao - 2)
                    {
                        timer_sj.Enabled = false;
                    }
                    else
                    {
                        // Both outcomes stop the timer and release the buttons; only the label
                        // text differs.
                        timer_sj.Enabled = false;
                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "The upgrade failed to reach the total number of packages. Please upgrade again！";
                        else
                            label98.Text = "升级未达到总包数，升级失败，请重升！";
                    }

                    button108.Enabled = button114.Enabled = button140.Enabled = button112.Enabled = true;
                    if (comboBox3.Text.Trim() == "English")
                        label45.Text = "EndTime：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    else
                        label45.Text = "升级结束时间：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    if (checkBox13.Checked == true)
                    {
                        timer_testsj.Enabled = true;
                    }
                }
                else if (data[2] == 0x30)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Upgrade the " + (start_sj + 1).ToString() + " Frame successful";
                    else
                        label98.Text = "升级第" + (start_sj + 1).ToString() + " 帧成功";
                    
                    pictureBox11.Image = Resources.green;
                    // 0x30 acknowledges frame start_sj, so the counter moves on and the next tick
                    // sends the following frame.
                    start_sj++;
                    timer_sj.Enabled = true;//如果发送成功则重开发送帧
                }
                else
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Upgrade the " + (start_sj + 1).ToString() + " Frame failed";
                    else
                        label98.Text = "升级第" + (start_sj + 1).ToString() + "失败";
                    
                    pictureBox11.Image = Resources.red;
                    // start_sj is not incremented, so the next tick resends the same frame; there
                    // is no retry limit, and a device that keeps giving other codes gets the frame
                    // again until button97_Click.
                    timer_sj.Enabled = true;//失败则重发该帧
                }

            }
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    label98.Text = "Please confirm whether the USB communication cable is normal";
                else
                    label98.Text = "请确认USB通讯线是否正常";
                timer_sj.Enabled = false;
            }
        }

        /// <summary>
        /// 导入bin文件：读入升级镜像，按 1024 字节分帧（不足部分及多出的一帧以 0xFF 填充），
        /// 并算出每帧的 CRC-16/MODBUS，帧 k 的 CRC 放在 crc16_all[k + 1]。
        /// Loads the upgrade image: 1024-byte frames, padded with 0xFF to whole frames plus one
        /// spare frame, and the CRC-16/MODBUS of frame k in crc16_all[k + 1].
        /// </summary>
        private void button110_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "bin文件(*.bin)|*.bin|所有文件(*.*)|*.*";
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            // An empty file gives zongbao 0, which button108_Click rejects.
            byte[] image = File.ReadAllBytes(dlg.FileName);
            file_len_sj = image.Length;
            // Rounds up to whole frames: 2500 bytes give (2500 + 1023) / 1024 = 3 frames.
            zongbao = (file_len_sj + 1023) / 1024;
            // One spare frame is added, so 2500 bytes give a 4096-byte buffer whose bytes 2500 to
            // 4095 are 0xFF, and timer_sj_Tick can build frame zongbao without running past the
            // array.
            binbuf_sj = new byte[(zongbao + 1) * 1024];
            for (int i = 0; i < binbuf_sj.Length; i++)
                binbuf_sj[i] = 0xFF;
            memcpy(binbuf_sj, 0, image, 0, file_len_sj);
            // The length is zongbao + 2 so that index zongbao + 1 exists for the spare frame;
            // index 0 stays 0 and timer_sj_Tick never reads it.
            crc16_all = new int[zongbao + 2];
            for (int k = 0; k <= zongbao; k++)
            {
                // Initial value 0xFFFF, each byte XORed into the low bits, then eight right shifts
                // with the reflected polynomial 0xA001 and no final XOR; k runs up to zongbao, so
                // the spare frame gets a CRC too.
                int crc = 0xFFFF;
                for (int i = k * 1024; i < k * 1024 + 1024; i++)
                {
                    crc ^= binbuf_sj[i];
                    for (int j = 0; j < 8; j++)
                        crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
                }
                crc16_all[k + 1] = crc;
            }
            // Shows the file name, its size and the frame count, for example 2500 bytes and 3
            // frames.
            if (comboBox3.Text.Trim() == "English")
                label98.Text = Path.GetFileName(dlg.FileName) + ": " + file_len_sj + " Bytes, " + zongbao + " Frames";
            else
                label98.Text = Path.GetFileName(dlg.FileName) + "：" + file_len_sj + "字节，共" + zongbao + "帧";
        }

        /// <summary>
        /// Takes the destination first, like C memcpy, and maps it onto Array.Copy's source-first
        /// order; Array.Copy throws if either range runs past its array.
        /// </summary>
        private void memcpy(byte[] dst, int dstOffset, byte[] src, int srcOffset, int count)
        {
            Array.Copy(src, srcOffset, dst, dstOffset, count);
        }

        /// <summary>
        /// 开始升级：复位 → 握手 → 解锁 → 传输。Starts the upgrade chain with the reset frame.
        /// </summary>
        private void button108_Click(object sender, EventArgs e)
        {
            // zongbao is 0 when no image has been loaded or the loaded image was empty.
            if (zongbao == 0)
            {
                if (comboBox3.Text.Trim() == "English")
                    System.Windows.Forms.MessageBox.Show("Please import the bin file to upgrade first", "Tips");
                else
                    System.Windows.Forms.MessageBox.Show("请先导入要升级的bin文件", "提示信息");
                return;
            }
            // sj_flog 0 keeps a pending timer_sj tick from queuing frames until the unlock step
            // calls button112_Click.
            sj_flog = 0;
            pictureBox8.Image = Resources.gray;
            label44.Text = "";
            label45.Text = "";
            // The reset frame is sent by timer_sj_start_Tick on its first tick, so this handler
            // returns at once.
            timer_sj_start.Enabled = true;
        }

        //BMS复位：升级显示与计数清零
        private void button109_Click(object sender, EventArgs e)
        {
            // pictureBox8 is left as it is here; button108_Click and button97_Click clear it
            // themselves.
            start_sj = 0;
            progressBar3.Value = 0;
            label117.Text = "0 %";
            pictureBox9.Image = Resources.gray;
            pictureBox10.Image = Resources.gray;
            pictureBox11.Image = Resources.gray;
        }

        //发送升级数据
        private void button112_Click(object sender, EventArgs e)
        {
            // sj_flog 1 lets timer_sj_Tick queue frames, and the 110 ms interval covers the first
            // three frames before timer_sj_Tick lowers it to 5 ms.
            sj_flog = 1;
            start_sj = 0;
            timer_sj.Interval = 110;
            timer_sj.Enabled = true;
        }

        /// <summary>
        /// Aborts at any stage: every upgrade timer is stopped and the controls locked by
        /// timer_sj_Tick are released; a reply to a frame already queued can still re-enable
        /// timer_sj, but its next tick queues nothing because sj_flog is 0.
        /// </summary>
        private void button97_Click(object sender, EventArgs e)
        {
            //bms复位
            sj_flog = 0;
            len_time = 50;
            timer_re.Enabled = false;
            pictureBox8.Image = Resources.gray;
            pictureBox9.Image = Resources.gray;
            pictureBox10.Image = Resources.gray;
            pictureBox11.Image = Resources.gray;
            timer_sj.Enabled = false;
            timer_ao.Enabled = false;
            // sj_js_2 is set to 1 by timer_sj_start_Tick after the reset frame and cleared when
            // the reset succeeds.
            sj_js_2 = 0;
            timer_sj_start.Enabled = false;
            timer_sj.Enabled = false;
            timer_sj2ws.Enabled = false;
            timer_sj3js.Enabled = false;
            timer_ws.Enabled = false;
            timer_re.Enabled = false;
            progressBar3.Value = 0;
            this.label117.Text ="0 %";
            //恢复按钮
            button108.Enabled = button114.Enabled = button140.Enabled = button112.Enabled = true;
            button109_Click(sender,e);
            checkBox14.Enabled = true;
        }
        //复位信号
        private void timer_sj_start_Tick(object sender, EventArgs e)
        {
            // Disabled first so that the timer acts as a one-shot: the reset frame goes out once
            // per start.
            timer_sj_start.Enabled = false;
            string recieve_str = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " +
                        System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            // Zeroes start_sj and the progress display before the new run.
            button109_Click(sender,e);

            byte[] send_data = new byte[8];  // 测试数据长度

            // There is no try/catch here, so a port error or a non-numeric address throws out of
            // the tick.
            rs232_njy.DiscardInBuffer();//清接收缓冲区
            rs232_njy.DiscardOutBuffer();//清发送缓冲区

            // This frame uses the literal 0x7E rather than baotou, ends in 0x0D and has no
            // checksum byte.
            send_data[0] = 0x7E;  // 126   
            send_data[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
            send_data[2] = 0x72;  // 
            send_data[3] = 0x65;  //
            send_data[4] = 0x73;   // 
            send_data[5] = 0x65;   //  
            send_data[6] = 0x74;   //  
            send_data[7] = 0x0D;   //  结尾

            send_id = "";
            for (int i = 0; i < 8; i++)
            {
                send_id += send_data[i].ToString("X2") + " ";
            }

            rs232_njy.Write(send_data, 0, 8);
            sj_js_2 = 1;
            int need_num = 8;
            if (checkBox4.Checked == true)
            {
                Logsend("TX" + recieve_str + "，Sent【" + need_num + "】Bytes\r\n");
                Logsend(comboBox4.Text + ":" + send_id + "\r\n");
            }

            // Only 50 ms is allowed; with fewer than 2 pending bytes the reset fails and timer_re
            // is enabled.
            System.Threading.Thread.Sleep(50);//睡眠50 MS
            int timeout = 20000;
            if (rs232_njy.BytesToRead < 2)
            {
                if (comboBox3.Text.Trim() == "English")
                    label98.Text = "Lower computer reset initialization failed1";
                else
                    label98.Text = "下位机复位初始化失败1";
                pictureBox8.Image = Resources.red;

                if (checkBox4.Checked == true)
                {
                    Logrecieve("RX" + recieve_str + "，Recieve【0】Bytes\r\n\r\n\r\n");
                }
                timer_re.Enabled = true;
            }
            else
            {
                // The step buttons are locked once some reply has arrived, and they stay locked on
                // both outcomes below.
                button108.Enabled = button114.Enabled = button140.Enabled = button112.Enabled = false;

                while (true)//
                {
                    // Since at least 2 bytes were already pending, the first pass normally reads
                    // them; the timeout path enables timer_re just as the failure paths do.
                    if (0 == (--timeout))
                    {
                        timer_re.Enabled = true;
                        return;
                    }

                    if (rs232_njy.BytesToRead > 0)//串口接收缓冲区中字节数
                    {
                        int need_num2 = rs232_njy.BytesToRead;//设置接收长度
                        Byte[] Recieve_data = new Byte[300];
                        int len1 = rs232_njy.Read(Recieve_data, 0, need_num2);
                        String Recieve_data_String = "";
                        for (int i = 0; i < need_num2; i++)
                        {
                            Recieve_data_String += Recieve_data[i].ToString("X2") + " ";
                        }
                        Recieve_data_String = Recieve_data_String.Replace(" ", "");
                        int com_length = Recieve_data_String.Length / 2;
                        int zf_b = 0; int zf_s = 0;
                        for (zf_s = 0; zf_s < com_length; zf_s++)
                        {
                            Recieve_data[zf_s] = Convert.ToByte(Recieve_data_String.Substring(zf_b * 2, 2), 16);
                            zf_b++;
                        }


                        recieve_id = "";
                        String temp3 = "";
                        for (int i = 0; i < com_length; i++)
                        {
                            temp3 = Recieve_data[i].ToString("X");
                            if (temp3.Length < 2)
                                temp3 = "0" + temp3;
                            recieve_id += temp3 + " ";
                        }



                        if (checkBox4.Checked == true)
                        {
                            Logrecieve("RX" + recieve_str + "，Recieve【" + com_length + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // 0x3C is accepted in any of the first three bytes, so its exact position
                        // within them does not matter.
                        if (Recieve_data[2] == 0x3c || Recieve_data[1] == 0x3c || Recieve_data[0] == 0x3c)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Lower computer reset initialization OK";
                            else
                                label98.Text = "下位机复位初始化OK2";
                            pictureBox8.Image = Resources.green;
                            // Success enables timer_ws, stops timer_re, clears sj_js_2 and records
                            // the start time in label44.
                            timer_ws.Enabled = true;
                            timer_sj_start.Enabled = false;
                            timer_re.Enabled = false;
                            sj_js_2 = 0;
                            if (comboBox3.Text.Trim() == "English")
                                label44.Text = "Start time：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            else
                                label44.Text = "升级开始时间：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Lower computer reset initialization failed2";
                            else
                                label98.Text = "下位机复位初始化失败2";
                            pictureBox8.Image = Resources.red;
                            timer_re.Enabled = true;
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The body is empty, so ticks of timer_datasave do nothing here.
        /// </summary>
        private void timer_datasave_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes a new XML file holding only a UTF-8 declaration and an empty tbddata root
        /// element, replacing any existing file of that name.
        /// </summary>
        public static void CreateXML3(string xmlName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration dec = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);  //XmlDeclaration为指示文件头的xml声明类 
            xmlDoc.AppendChild(dec);
            XmlElement root1 = xmlDoc.CreateElement("tbddata");
            xmlDoc.AppendChild(root1);
            xmlDoc.Save(xmlName);
        }




        /// <summary>
        /// The body is empty, so clicking checkBox1 runs nothing here.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {

        }
    }
}
