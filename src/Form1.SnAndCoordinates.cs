/*
 * Sends request frames over the shared serial port rs232_njy and shows the device's answers: it
 * sets an installation method, reads and writes an SN code, and reads X, Y and Z coordinates. Each
 * handler follows the same path. It clears label98 and switches off timers, then returns quietly
 * when com_njy is 0. Otherwise it empties the port buffers and builds a frame that starts with
 * baotou and the comboBox10 address and ends with a check value and 0x0D. It optionally logs the
 * frame, writes it, sleeps, then reads the reply once. The X read calls the Y handler on success,
 * which calls the Z handler.
 */
using System;
using System.Management;
using System.Text;
using System.Windows.Forms;
using WindowsControlLibrary2;
using System.Threading;
using System.Data;
using Microsoft.Office.Interop.Excel;
using System.IO.Ports;
using System.Data.SqlClient;


namespace dalrimex
{
    /// <summary>
    /// Form1 的摘要说明
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes the installation choice from comboBox11 to the device in an 11-byte frame and
        /// reports the result in label98. The reply counts as success only when its byte 2 is 0xFE
        /// and its byte 4 is 0x00.
        /// </summary>
        private void button156_Click(object sender, System.EventArgs e)
        {



            // label98 is blanked first, so if the receive loop runs out of passes without reading
            // anything, the label is left empty rather than showing an earlier result.
            label98.Text = "";
            // The timers are switched off before the port is used; nothing in this handler turns
            // them back on.
            timer_bms.Enabled = false;

            timer_data.Enabled = false;

            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            string message = "";
            // message is only used to build the label98 texts, and comboBox3 decides their
            // language here and in every branch below.
            if (comboBox3.Text.Trim() == "English")
                message = "Installation method";
            else
                message = "安装方式";


            // Formatted once and reused for both the TX and RX log lines, so the RX entry carries
            // the time the request was built, not the time the reply arrived.
            string datetime = "(" + (DateTime.Now.Year).ToString("0000") + "-" + (DateTime.Now.Month).ToString("00") + "-" + (DateTime.Now.Day).ToString("00") + " " + (DateTime.Now.Hour).ToString("00") + ":" + (DateTime.Now.Minute).ToString("00") + ":" + (DateTime.Now.Second).ToString("00") + ")";


            // When com_njy is 0 the handler returns without any message; label98 stays blank and
            // the timers stay off.
            if (Form1.com_njy == 0) return;

            // Frame layout: 0 baotou, 1 device address, 2 0xFE, 3 0x05, 4 0x07, 5 and 6 zero, 7
            // and 8 the value's high and low byte, 9 the check value, 10 the 0x0D terminator.
            byte[] Send_data = new byte[11];

            try
            {
                // Both buffers are emptied so that the BytesToRead test after the sleep counts
                // only bytes that arrived after this request.
                Form1.rs232_njy.DiscardInBuffer();
                Form1.rs232_njy.DiscardOutBuffer();

                Send_data[0] = baotou;


                // Placeholder; the address from comboBox10 replaces it before check runs.
                Send_data[1] = 0x01;
                Send_data[2] = 0xFE; Send_data[3] = 0x05;

                Send_data[4] = 0x07;


                Send_data[5] = 0x00; //数据标识


                int num_data = 0;



                // Only the two exact texts "水平" and "Level" give 0; any other selection, including
                // empty text, sends 1.
                if (comboBox11.Text == "水平" || comboBox11.Text == "Level") num_data = 0; else num_data = 1;


                try
                {

                    Send_data[5] = 0x00;
                    Send_data[6] = 0x00;
                    // Since num_data is 0 or 1, byte 7 is always 0 and byte 8 carries the
                    // selection, e.g. 1 gives 0x00 0x01.
                    Send_data[7] = (byte)(num_data / 256);
                    Send_data[8] = (byte)(num_data % 256);
                }
                catch
                {
                    MessageBox.Show("数据输入有误，请重新输入。", "提示信息");
                    return;
                }


                Send_data[10] = 0x0D;

                // Convert.ToInt16 throws on empty or non-numeric text, which lands in the outer
                // catch as a communication error. The byte cast keeps only the low eight bits, so
                // an address of 300 would go out as 44.
                Send_data[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                // check is called once every byte before index 9 is final, including the address
                // set on the line above; its result fills slot 9, just before the terminator.
                Send_data[9] = check(Send_data, 9);

                //发送数据
                int n1;
                n1 = 0;


                // send_id is a field, not a local, so it holds the hex text of whichever frame any
                // handler sent last; each byte is written as two hex digits and a space.
                send_id = "";
                string byte_ch = "";
                //数据展示
                for (n1 = 0; n1 < 11; n1++)
                {
                    byte_ch = Send_data[n1].ToString("X2");
                    send_id = send_id + byte_ch + " ";

                }

                // Logging through Logsend happens only while checkBox4 is ticked; the line after
                // the count prefixes the hex text with comboBox4's text.
                if (checkBox4.Checked)
                {//是否要求保存日志文件
                    Logsend("TX" + datetime + "，Sent【" + Send_data.Length + "】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                // Thread.Sleep runs on the click handler's thread, so the window does not respond
                // during the 450 ms the device is given to answer.
                Form1.rs232_njy.Write(Send_data, 0, 11);
                Thread.Sleep(450);
                int wait_times = 20000;

                // Fewer than five waiting bytes is treated as no reply: the failure text is shown
                // and the log records zero received bytes, whatever number below five is actually
                // waiting.
                if (Form1.rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Set " + message + " failed";
                    else
                        label98.Text = "设置" + message + "失败";

                    if (checkBox4.Checked)
                    {//是否要求保存日志文件


                        Logrecieve("RX" + datetime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }



                // wait_times counts loop passes, not time, and the loop has no sleep. Since five
                // or more bytes were already seen, the first pass normally reads; the count only
                // bounds the spin if BytesToRead reports zero.
                while (true)
                {


                    if (0 == --wait_times)
                    {
                        break;
                    }
                    int num = 0;

                    if (Form1.rs232_njy.BytesToRead > 0)
                    {
                        num = Form1.rs232_njy.BytesToRead;
                        // A new array is zero-filled, so any index past the bytes actually
                        // received reads as 0.
                        byte[] Received_Data = new byte[300];
                        int n;

                        // Up to 300 bytes are read, but only the num bytes counted just before the
                        // read are formatted and logged.
                        n = Form1.rs232_njy.Read(Received_Data, 0, 300);


                        string st;//串口数据 小写
                        string st_ch;

                        st = "";
                        st_ch = "";
                        //数据展示
                        for (n1 = 0; n1 < num; n1++)
                        {
                            st_ch = Received_Data[n1].ToString("X2");
                            st = st + st_ch + " ";

                        }
                        // The bytes are turned into hex text and parsed back into the same array,
                        // because myBytes and Received_Data are one array; the values come out
                        // unchanged and nBytes equals num.
                        st = st.Replace(" ", "");

                        int nBytes = st.Length / 2;

                        byte[] myBytes = Received_Data;

                        int pos = 0;
                        for (int i1 = 0; i1 < nBytes; i1++)
                        {
                            myBytes[i1] = Convert.ToByte(st.Substring(pos * 2, 2), 16);//不能改变（string to byte)
                            pos += 1;
                        }


                        n1 = 0;
                        recieve_id = "";
                        string byte_ch1 = "";
                        //数据展示
                        for (n1 = 0; n1 < nBytes; n1++)
                        {
                            byte_ch1 = myBytes[n1].ToString("X2");

                            recieve_id = recieve_id + byte_ch1 + " ";

                        }

                        if (checkBox4.Checked)
                        {//是否要求保存日志文件

                            Logrecieve("RX" + datetime + "，Recieve【" + nBytes + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }



                        // Only bytes 2 and 4 are tested; a reply with 0xFE at byte 2 but 0x01 at
                        // byte 4 is reported as failed.
                        if (myBytes[2] == 0xFE && myBytes[4] == 0x00)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set " + message + "  OK";
                            else
                                label98.Text = "设置" + message + "成功";


                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set " + message + " failed";
                            else
                                label98.Text = "设置" + message + "失败";
                        }
                        // The loop ends after its first read, so a reply that arrives in two parts
                        // is judged on the first part alone.
                        break;
                    }




                }



            }
            catch
            {
                // Any exception in the exchange, such as a non-numeric address in comboBox10 or a
                // closed port, shows the same communication-error box, and label98 keeps whatever
                // it held.
                if (comboBox3.Text.Trim() == "English")
                    System.Windows.Forms.MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else
                    System.Windows.Forms.MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");

            }


        }






        /// <summary>
        /// Reads the SN code. It sends a 9-byte request with command byte 0xDC, takes the reply's
        /// ASCII text from byte 6 up to the first 0x5E, and shows it in textBox28.
        /// </summary>
        private void button158_Click(object sender, System.EventArgs e)
        {

            label98.Text = "";
            // This handler stops a different set of timers than the installation and coordinate
            // handlers, including timer_data5, timer_pack and timer_datetime.
            timer_data5.Enabled = false;
            timer_data.Enabled = false;

            timer_pcb.Enabled = false;
            timer_bms.Enabled = false;
            timer_pack.Enabled = false;
            timer_datetime.Enabled = false;

            string datetime = "(" + (DateTime.Now.Year).ToString("0000") + "-" + (DateTime.Now.Month).ToString("00") + "-" + (DateTime.Now.Day).ToString("00") + " " + (DateTime.Now.Hour).ToString("00") + ":" + (DateTime.Now.Minute).ToString("00") + ":" + (DateTime.Now.Second).ToString("00") + ")";


            if (Form1.com_njy == 0) return;

            // The array has ten slots but only nine are sent: 0 baotou, 1 address, 2 0xDC, 3 0x03,
            // 4 0x06, 5 and 6 zero, 7 check value, 8 the 0x0D terminator.
            byte[] Send_data = new byte[10];

            try
            {
                Form1.rs232_njy.DiscardInBuffer();
                Form1.rs232_njy.DiscardOutBuffer();

                Send_data[0] = baotou;


                Send_data[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim()); ;

                Send_data[2] = 0xDC;

                Send_data[3] = 0x03; //数据标识
                Send_data[4] = 0x06;
                Send_data[5] = 0x00;
                Send_data[6] = 0x00;

                Send_data[7] = check(Send_data, 7);
                Send_data[8] = 0x0D;

                //发送数据
                int n1;
                n1 = 0;


                send_id = "";
                string byte_ch = "";
                //数据展示
                for (n1 = 0; n1 < 9; n1++)
                {
                    byte_ch = Send_data[n1].ToString("X2");
                    send_id = send_id + byte_ch + " ";

                }

                if (checkBox4.Checked)
                {//是否要求保存日志文件
                    // The byte count here is fixed text that matches the nine bytes written below.
                    Logsend("TX" + datetime + "，Sent【9】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                Form1.rs232_njy.Write(Send_data, 0, 9);
                Thread.Sleep(450);
                int wait_times = 20000;

                // As in the other handlers, fewer than five bytes after the sleep ends the read
                // with a failure text and a zero-byte log entry.
                if (Form1.rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read SN Code failed";
                    else
                        label98.Text = "读取SN码失败";

                    if (checkBox4.Checked)
                    {//是否要求保存日志文件


                        Logrecieve("RX" + datetime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }



                while (true)
                {


                    if (0 == --wait_times)
                    {
                        break;
                    }
                    int num = 0;

                    if (Form1.rs232_njy.BytesToRead > 0)
                    {
                        num = Form1.rs232_njy.BytesToRead;
                        byte[] Received_Data = new byte[300];
                        int n;

                        // Unlike the other handlers, this read asks for exactly the num bytes
                        // counted, so the last received byte sits at index num - 1.
                        n = Form1.rs232_njy.Read(Received_Data, 0, num);
                        // A reply whose last byte is not 0x0D makes the handler return at once,
                        // leaving label98 blank and writing no RX log entry.
                        if (Received_Data[num - 1] == 0x0d)  //帧错误不操作
                        {

                        }
                        else
                        {
                            return;
                        }


                        string st;//串口数据 小写
                        string st_ch;

                        st = "";
                        st_ch = "";
                        //数据展示
                        for (n1 = 0; n1 < num; n1++)
                        {
                            st_ch = Received_Data[n1].ToString("X2");
                            st = st + st_ch + " ";

                        }
                        st = st.Replace(" ", "");

                        int nBytes = st.Length / 2;

                        byte[] myBytes = Received_Data;

                        int pos = 0;
                        for (int i1 = 0; i1 < nBytes; i1++)
                        {
                            myBytes[i1] = Convert.ToByte(st.Substring(pos * 2, 2), 16);//不能改变（string to byte)
                            pos += 1;
                        }


                        n1 = 0;
                        recieve_id = "";
                        string byte_ch1 = "";
                        //数据展示
                        for (n1 = 0; n1 < nBytes; n1++)
                        {
                            byte_ch1 = myBytes[n1].ToString("X2");

                            recieve_id = recieve_id + byte_ch1 + " ";

                        }

                        if (checkBox4.Checked)
                        {//是否要求保存日志文件

                            Logrecieve("RX" + datetime + "，Recieve【" + nBytes + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }


                        //读取SN码


                        string name_sn = "";

                        int Encoding_count = 0;
                        // Scans at most 35 bytes, indexes 6 to 40, counting until the first 0x5E;
                        // with no 0x5E in that range the count is 35. For example, bytes 0x41 0x42
                        // 0x5E at indexes 6 to 8 give a count of 2.
                        for (int j = 6; j < 41; j++)
                        {
                            if (myBytes[j] == 0x5E)
                            {
                                break;

                            }

                            Encoding_count++;

                        }


                        byte[] bts;
                        for (int m = 6; m < Encoding_count + 6; m++)
                        {

                            // GetBytes on a short yields the value byte and a zero byte, so each
                            // pass adds one character and a NUL, which the Replace below removes.
                            // In the example, 0x41 0x42 becomes "AB"; bytes above 0x7F decode as
                            // '?' under ASCII.
                            bts = System.BitConverter.GetBytes((short)myBytes[m]);
                            name_sn += System.Text.Encoding.ASCII.GetString(bts);

                        }

                        name_sn = name_sn.Replace("\0", "");//去掉空字符

                        // Strips any '^' left in the text; the scan above already stops at 0x5E,
                        // which is '^' in ASCII.
                        name_sn = name_sn.Replace("^", "");

                        // The SN is shown before the reply header is tested, so textBox28 is
                        // filled even when label98 then reports failure.
                        textBox28.Text = name_sn;

                        // Success needs byte 2 to echo 0xDC and byte 5 to be 0x06.
                        if (myBytes[2] == 0xDC && myBytes[5] == 0x06)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Read SN Code  OK";
                            else
                                label98.Text = "读取 SN 码成功";


                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "read SN Code failed";
                            else
                                label98.Text = "读取 SN 码失败";
                        }
                        break;
                    }




                }



            }
            catch
            {
                // This catch shows no box. It writes a status to textBox2 and label36, and only
                // for the exact language texts "简体中文" and "English"; with any other selection
                // nothing is shown.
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

        /// <summary>
        /// Writes the trimmed text of textBox28 to the device as the SN code in a variable-length
        /// frame, and refuses texts longer than 35 characters.
        /// </summary>
        private void button159_Click(object sender, System.EventArgs e)
        {


            label98.Text = "";
            timer_data5.Enabled = false;
            timer_data.Enabled = false;

            timer_pcb.Enabled = false;
            timer_bms.Enabled = false;
            timer_pack.Enabled = false;
            timer_datetime.Enabled = false;

            byte[] Write_sn_code = new byte[50];
            // The encoded bytes carry a '^' after the SN, so this array is one byte longer than
            // num_sn; it replaces the 50-slot array made on the line above.
            Write_sn_code = System.Text.Encoding.ASCII.GetBytes(textBox28.Text.Trim() + "^");
            int num_sn = textBox28.Text.Trim().Length;
            // The limit applies to the trimmed character count. 35 characters give the largest
            // frame, 43 bytes, which fits the 60-slot buffer.
            if (num_sn > 35)
            {

                if (comboBox3.Text.Trim() == "English")
                    MessageBox.Show("SN_CODE MAX lenth is 35 bit!", "BrineNex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("SN码最大为35位!", "BrineNex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            else
            {


                string datetime = "(" + (DateTime.Now.Year).ToString("0000") + "-" + (DateTime.Now.Month).ToString("00") + "-" + (DateTime.Now.Day).ToString("00") + " " + (DateTime.Now.Hour).ToString("00") + ":" + (DateTime.Now.Minute).ToString("00") + ":" + (DateTime.Now.Second).ToString("00") + ")";


                if (Form1.com_njy == 0) return;

                byte[] Send_data = new byte[60];

                try
                {
                    Form1.rs232_njy.DiscardInBuffer();
                    Form1.rs232_njy.DiscardOutBuffer();

                    Send_data[0] = baotou;


                    Send_data[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());

                    // Byte 3, set just below, is the SN length plus one for the '^'; byte 4 is
                    // 0x01, and the SN with its '^' starts at index 5.
                    Send_data[2] = 0xDC;

                    //写SN码
                    Send_data[3] = (byte)(num_sn + 1);

                    Send_data[4] = 0x01; //数据标识
                    int i;
                    // Copies num_sn + 1 bytes, the SN and its '^', into indexes 5 to num_sn + 5.
                    for (i = 0; i < num_sn + 1; i++)
                    {
                        Send_data[5 + i] = Write_sn_code[i];
                    }


                    byte num_bit_stop;
                    // Worked layout for "AB" (num_sn 2): indexes 5 and 6 hold 0x41 0x42, 7 holds
                    // 0x5E, 8 the check value and 9 the 0x0D, so 10 bytes are sent.
                    num_bit_stop = (byte)(num_sn + 5 + 1);

                    // Index num_sn + 5 already holds the copied '^'; this writes the same value,
                    // 0x5E, there again.
                    Send_data[num_sn + 4 + 1] = 0x5E;


                    // check receives num_sn + 6, the count of bytes before its slot, and runs
                    // after the copy and the 0x5E so that the payload is complete when it is
                    // called.
                    Send_data[num_sn + 5 + 1] = check(Send_data, num_bit_stop);

                    Send_data[num_sn + 6 + 1] = 0x0D;

                    //发送数据
                    int n1;
                    n1 = 0;


                    send_id = "";
                    string byte_ch = "";

                    // num_bit_stop is reused as the full frame length, num_sn + 8, for both the
                    // hex text and the write.
                    num_bit_stop = (byte)(num_sn + 7 + 1);

                    // 数据发送

                    for (int j = 0; j < num_bit_stop; j++)
                    {
                        byte_ch = Send_data[j].ToString("X2");
                        send_id = send_id + byte_ch + " ";
                    }

                    // In this handler the frame is written before it is logged, and the wait after
                    // it is 200 ms instead of 450.
                    Form1.rs232_njy.Write(Send_data, 0, num_bit_stop);


                    //数据展示

                    if (checkBox4.Checked)
                    {//是否要求保存日志文件
                        Logsend("TX" + datetime + "，Sent【" + num_bit_stop + "】Bytes\r\n");
                        Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                    }


                    Thread.Sleep(200);
                    int wait_times = 20000;

                    if (Form1.rs232_njy.BytesToRead < 5)
                    {
                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Write SN code Failed";
                        else
                            label98.Text = "SN码设置失败";

                        if (checkBox4.Checked)
                        {//是否要求保存日志文件


                            Logrecieve("RX" + datetime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                        }
                        return;
                    }



                    while (true)
                    {


                        if (0 == --wait_times)
                        {

                            break;
                        }
                        int num = 0;

                        if (Form1.rs232_njy.BytesToRead > 0)
                        {
                            num = Form1.rs232_njy.BytesToRead;
                            byte[] Received_Data = new byte[300];
                            int n;

                            n = Form1.rs232_njy.Read(Received_Data, 0, 300);


                            string st;//串口数据 小写
                            string st_ch;

                            st = "";
                            st_ch = "";
                            //数据展示
                            for (n1 = 0; n1 < num; n1++)
                            {
                                st_ch = Received_Data[n1].ToString("X2");
                                st = st + st_ch + " ";

                            }
                            st = st.Replace(" ", "");

                            int nBytes = st.Length / 2;

                            byte[] myBytes = Received_Data;

                            int pos = 0;
                            for (int i1 = 0; i1 < nBytes; i1++)
                            {
                                myBytes[i1] = Convert.ToByte(st.Substring(pos * 2, 2), 16);//不能改变（string to byte)
                                pos += 1;
                            }


                            n1 = 0;
                            recieve_id = "";
                            string byte_ch1 = "";
                            //数据展示
                            for (n1 = 0; n1 < nBytes; n1++)
                            {


                                // "X" with a zero added in front of single digits gives the same
                                // two-digit text as the "X2" format used in the other handlers.
                                byte_ch1 = myBytes[n1].ToString("X");
                                if (byte_ch1.Length < 2)
                                    byte_ch1 = "0" + byte_ch1;

                                recieve_id = recieve_id + byte_ch1 + " ";

                            }

                            if (checkBox4.Checked)
                            {//是否要求保存日志文件

                                Logrecieve("RX" + datetime + "，Recieve【" + nBytes + "】Bytes\r\n");
                                Logrecieve(recieve_id + "\r\n\r\n\r\n");
                            }


                            // Only byte 2 is tested. A reply with another value there leaves
                            // label98 blank, because no failure text is set in that case.
                            if (myBytes[2] == 0xDC)
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Write SN code OK";
                                else
                                    label98.Text = "SN码设置成功";
                            }




                            break;
                        }




                    }



                }
                catch
                {
                    // Any exception while building, sending or reading, including a non-numeric
                    // address, shows the communication-error box.
                    if (comboBox3.Text.Trim() == "English")
                        System.Windows.Forms.MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                    else
                        System.Windows.Forms.MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");

                }
            }

        }



        /// <summary>
        /// Reads the X coordinate (axis byte 0x08) into textBox37. After a reply has been read, it
        /// starts the Y read, which in turn starts the Z read.
        /// </summary>
        private void button160_Click(object sender, System.EventArgs e)
        {



            label98.Text = "";
            timer_bms.Enabled = false;

            timer_data.Enabled = false;

            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            string message = "";
            if (comboBox3.Text.Trim() == "English")
                message = "X-axis coordinate";
            else
                message = "X轴坐标";


            string datetime = "(" + (DateTime.Now.Year).ToString("0000") + "-" + (DateTime.Now.Month).ToString("00") + "-" + (DateTime.Now.Day).ToString("00") + " " + (DateTime.Now.Hour).ToString("00") + ":" + (DateTime.Now.Minute).ToString("00") + ":" + (DateTime.Now.Second).ToString("00") + ")";


            if (Form1.com_njy == 0) return;

            // Eight slots, seven sent: 0 baotou, 1 address, 2 0xFF, 3 0x01, 4 the axis byte, 5 the
            // check value, 6 the 0x0D terminator.
            byte[] Send_data = new byte[8];

            try
            {




                Form1.rs232_njy.DiscardInBuffer();
                Form1.rs232_njy.DiscardOutBuffer();

                Send_data[0] = baotou;


                Send_data[1] = 0x01;
                Send_data[2] = 0xFF;

                Send_data[3] = 0x01; //数据标识
                Send_data[4] = 0x08;
                // The terminator is placed before check runs; check receives 5 and its result
                // fills slot 5.
                Send_data[6] = 0x0D;

                Send_data[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                Send_data[5] = check(Send_data, 5);

                //发送数据
                int n1;
                n1 = 0;


                send_id = "";
                string byte_ch = "";
                //数据展示
                for (n1 = 0; n1 < 7; n1++)
                {
                    byte_ch = Send_data[n1].ToString("X2");
                    send_id = send_id + byte_ch + " ";

                }

                if (checkBox4.Checked)
                {//是否要求保存日志文件
                    Logsend("TX" + datetime + "，Sent【7】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                Form1.rs232_njy.Write(Send_data, 0, 7);
                Thread.Sleep(450);
                int wait_times = 20000;

                if (Form1.rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read " + message + " failed";
                    else
                        label98.Text = "读取" + message + " 失败";

                    if (checkBox4.Checked)
                    {//是否要求保存日志文件


                        Logrecieve("RX" + datetime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }



                while (true)
                {


                    if (0 == --wait_times)
                    {

                        break;
                    }
                    int num = 0;

                    if (Form1.rs232_njy.BytesToRead > 0)
                    {
                        num = Form1.rs232_njy.BytesToRead;
                        byte[] Received_Data = new byte[300];
                        int n;

                        n = Form1.rs232_njy.Read(Received_Data, 0, 300);


                        string st;//串口数据 小写
                        string st_ch;

                        st = "";
                        st_ch = "";
                        //数据展示
                        for (n1 = 0; n1 < num; n1++)
                        {
                            st_ch = Received_Data[n1].ToString("X2");
                            st = st + st_ch + " ";

                        }
                        st = st.Replace(" ", "");

                        int nBytes = st.Length / 2;

                        byte[] myBytes = Received_Data;

                        int pos = 0;
                        for (int i1 = 0; i1 < nBytes; i1++)
                        {
                            myBytes[i1] = Convert.ToByte(st.Substring(pos * 2, 2), 16);//不能改变（string to byte)
                            pos += 1;
                        }


                        n1 = 0;
                        recieve_id = "";
                        string byte_ch1 = "";
                        //数据展示
                        for (n1 = 0; n1 < nBytes; n1++)
                        {
                            byte_ch1 = myBytes[n1].ToString("X2");

                            recieve_id = recieve_id + byte_ch1 + " ";

                        }

                        if (checkBox4.Checked)
                        {//是否要求保存日志文件

                            Logrecieve("RX" + datetime + "，Recieve【" + nBytes + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }


                        double zhouzuobiao;
                        // The coordinate is bytes 7 and 8 read as a big-endian unsigned value
                        // minus 180, so 0x00 0xB4 (180) gives 0 and 0x01 0x0E (270) gives 90. No
                        // header byte is tested, and a short reply reads zeros, so a five-byte
                        // reply shows -180.
                        zhouzuobiao = (myBytes[8] + myBytes[7] * 256) * (1.0) - 180.000;


                        textBox37.Text = zhouzuobiao.ToString();

                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Read " + message + "  OK";
                        else
                            label98.Text = "读取" + message + "成功";
                        // The Y read starts only from here, after a reply has been read; a failed
                        // or timed-out X read leaves Y and Z untouched. The Y handler clears
                        // label98 first, so this success text does not stay visible.
                        this.button161_Click(sender, e);
                        break;
                    }




                }



            }
            catch
            {
                // An exception inside the chained Y or Z handler is caught there, so this box
                // appears only for errors in the X exchange itself.
                if (comboBox3.Text.Trim() == "English")
                    System.Windows.Forms.MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else
                    System.Windows.Forms.MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");

            }




        }

        /// <summary>
        /// Reads the Y coordinate with the same frame as X but axis byte 0x09, shows it in
        /// textBox38, and calls the Z handler after a reply has been read.
        /// </summary>
        private void button161_Click(object sender, System.EventArgs e)
        {



            label98.Text = "";
            timer_bms.Enabled = false;

            timer_data.Enabled = false;

            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            string message = "";
            if (comboBox3.Text.Trim() == "English")
                message = "Y-axis coordinate";
            else
                message = "Y轴坐标";


            string datetime = "(" + (DateTime.Now.Year).ToString("0000") + "-" + (DateTime.Now.Month).ToString("00") + "-" + (DateTime.Now.Day).ToString("00") + " " + (DateTime.Now.Hour).ToString("00") + ":" + (DateTime.Now.Minute).ToString("00") + ":" + (DateTime.Now.Second).ToString("00") + ")";


            if (Form1.com_njy == 0) return;

            // Same seven-byte layout as the X request; only byte 4 differs.
            byte[] Send_data = new byte[8];

            try
            {




                Form1.rs232_njy.DiscardInBuffer();
                Form1.rs232_njy.DiscardOutBuffer();

                Send_data[0] = baotou;


                Send_data[1] = 0x01;
                Send_data[2] = 0xFF;

                Send_data[3] = 0x01; //数据标识
                Send_data[4] = 0x09;
                Send_data[6] = 0x0D;

                Send_data[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                Send_data[5] = check(Send_data, 5);

                //发送数据
                int n1;
                n1 = 0;


                send_id = "";
                string byte_ch = "";
                //数据展示
                for (n1 = 0; n1 < 7; n1++)
                {
                    byte_ch = Send_data[n1].ToString("X2");
                    send_id = send_id + byte_ch + " ";

                }

                if (checkBox4.Checked)
                {//是否要求保存日志文件
                    Logsend("TX" + datetime + "，Sent【7】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                Form1.rs232_njy.Write(Send_data, 0, 7);
                Thread.Sleep(450);
                int wait_times = 20000;

                // A missing reply returns here, so the Z read is not started.
                if (Form1.rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read " + message + " failed";
                    else
                        label98.Text = "读取" + message + " 失败";

                    if (checkBox4.Checked)
                    {//是否要求保存日志文件


                        Logrecieve("RX" + datetime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }

                while (true)
                {


                    if (0 == --wait_times)
                    {

                        break;
                    }
                    int num = 0;

                    if (Form1.rs232_njy.BytesToRead > 0)
                    {
                        num = Form1.rs232_njy.BytesToRead;
                        byte[] Received_Data = new byte[300];
                        int n;

                        n = Form1.rs232_njy.Read(Received_Data, 0, 300);


                        string st;//串口数据 小写
                        string st_ch;

                        st = "";
                        st_ch = "";
                        //数据展示
                        for (n1 = 0; n1 < num; n1++)
                        {
                            st_ch = Received_Data[n1].ToString("X2");
                            st = st + st_ch + " ";

                        }
                        st = st.Replace(" ", "");

                        int nBytes = st.Length / 2;

                        byte[] myBytes = Received_Data;

                        int pos = 0;
                        for (int i1 = 0; i1 < nBytes; i1++)
                        {
                            myBytes[i1] = Convert.ToByte(st.Substring(pos * 2, 2), 16);//不能改变（string to byte)
                            pos += 1;
                        }


                        n1 = 0;
                        recieve_id = "";
                        string byte_ch1 = "";
                        //数据展示
                        for (n1 = 0; n1 < nBytes; n1++)
                        {
                            byte_ch1 = myBytes[n1].ToString("X2");

                            recieve_id = recieve_id + byte_ch1 + " ";

                        }

                        if (checkBox4.Checked)
                        {//是否要求保存日志文件

                            Logrecieve("RX" + datetime + "，Recieve【" + nBytes + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }


                        double zhouzuobiao;
                        // Y uses an offset of 90 rather than 180: 0x00 0x5A (90) gives 0, and a
                        // reply too short to reach bytes 7 and 8 shows -90.
                        zhouzuobiao = (myBytes[8] + myBytes[7] * 256) * (1.0) - 90.000;


                        textBox38.Text = zhouzuobiao.ToString();

                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Read " + message + "  OK";
                        else
                            label98.Text = "读取" + message + "成功";
                        // When reached from the X handler, this call runs inside that handler's
                        // loop, so all three exchanges finish before the X click returns.
                        this.button162_Click(sender, e);
                        break;
                    }




                }



            }
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    System.Windows.Forms.MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else
                    System.Windows.Forms.MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");

            }






        }

        /// <summary>
        /// Reads the Z coordinate (axis byte 0x0A) into textBox46 with the same frame and decoding
        /// as X; it starts no further read.
        /// </summary>
        private void button162_Click(object sender, System.EventArgs e)
        {



            label98.Text = "";
            timer_bms.Enabled = false;

            timer_data.Enabled = false;

            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            string message = "";
            if (comboBox3.Text.Trim() == "English")
                message = "Z-axis coordinate";
            else
                message = "Z轴坐标";


            string datetime = "(" + (DateTime.Now.Year).ToString("0000") + "-" + (DateTime.Now.Month).ToString("00") + "-" + (DateTime.Now.Day).ToString("00") + " " + (DateTime.Now.Hour).ToString("00") + ":" + (DateTime.Now.Minute).ToString("00") + ":" + (DateTime.Now.Second).ToString("00") + ")";


            if (Form1.com_njy == 0) return;

            byte[] Send_data = new byte[8];

            try
            {



                // Emptying the buffers again here drops anything left over from the preceding Y
                // exchange before the Z request goes out.
                Form1.rs232_njy.DiscardInBuffer();
                Form1.rs232_njy.DiscardOutBuffer();

                Send_data[0] = baotou;


                Send_data[1] = 0x01;
                Send_data[2] = 0xFF;

                Send_data[3] = 0x01; //数据标识
                Send_data[4] = 0x0A;
                Send_data[6] = 0x0D;

                Send_data[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                Send_data[5] = check(Send_data, 5);

                //发送数据
                int n1;
                n1 = 0;


                send_id = "";
                string byte_ch = "";
                //数据展示
                for (n1 = 0; n1 < 7; n1++)
                {
                    byte_ch = Send_data[n1].ToString("X2");
                    send_id = send_id + byte_ch + " ";

                }

                if (checkBox4.Checked)
                {//是否要求保存日志文件
                    Logsend("TX" + datetime + "，Sent【7】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                Form1.rs232_njy.Write(Send_data, 0, 7);
                Thread.Sleep(450);
                int wait_times = 20000;

                if (Form1.rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read " + message + " failed";
                    else
                        label98.Text = "读取" + message + " 失败";

                    if (checkBox4.Checked)
                    {//是否要求保存日志文件


                        Logrecieve("RX" + datetime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }

                while (true)
                {


                    if (0 == --wait_times)
                    {

                        break;
                    }
                    int num = 0;

                    if (Form1.rs232_njy.BytesToRead > 0)
                    {
                        num = Form1.rs232_njy.BytesToRead;
                        byte[] Received_Data = new byte[300];
                        int n;

                        n = Form1.rs232_njy.Read(Received_Data, 0, 300);


                        string st;//串口数据 小写
                        string st_ch;

                        st = "";
                        st_ch = "";
                        //数据展示
                        for (n1 = 0; n1 < num; n1++)
                        {
                            st_ch = Received_Data[n1].ToString("X2");
                            st = st + st_ch + " ";

                        }
                        st = st.Replace(" ", "");

                        int nBytes = st.Length / 2;

                        byte[] myBytes = Received_Data;

                        int pos = 0;
                        for (int i1 = 0; i1 < nBytes; i1++)
                        {
                            myBytes[i1] = Convert.ToByte(st.Substring(pos * 2, 2), 16);//不能改变（string to byte)
                            pos += 1;
                        }


                        n1 = 0;
                        recieve_id = "";
                        string byte_ch1 = "";
                        //数据展示
                        for (n1 = 0; n1 < nBytes; n1++)
                        {
                            byte_ch1 = myBytes[n1].ToString("X2");

                            recieve_id = recieve_id + byte_ch1 + " ";

                        }

                        if (checkBox4.Checked)
                        {//是否要求保存日志文件

                            Logrecieve("RX" + datetime + "，Recieve【" + nBytes + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }


                        double zhouzuobiao;
                        // Same offset as X: 0x01 0x68 (360) gives 180.
                        zhouzuobiao = (myBytes[8] + myBytes[7] * 256) * (1.0) - 180.000;


                        textBox46.Text = zhouzuobiao.ToString();

                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Read " + message + "  OK";
                        else
                            label98.Text = "读取" + message + "成功";

                        // No further call follows, so when started from X the chain ends here and
                        // label98 shows the Z result.
                        break;
                    }




                }



            }
            catch
            {
                // Exceptions here are handled inside this handler, so a Y or X handler that called
                // it goes on to its own break.
                if (comboBox3.Text.Trim() == "English")
                    System.Windows.Forms.MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else
                    System.Windows.Forms.MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");

            }



        }

    }
}
