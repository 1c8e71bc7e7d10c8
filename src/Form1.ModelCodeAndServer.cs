/*
 * Handles five buttons that each exchange one request and reply frame with a device over the
 * serial port rs232_njy: writing and reading a battery model code, reading and writing a
 * four-octet server address, and reading and writing a server port number. Every handler builds a
 * frame that starts with baotou and the device address parsed from comboBox10, places the byte
 * returned by check at a fixed position, and ends it with 13. Each one then clears both port
 * buffers, writes, sleeps, and gives up unless at least five reply bytes are waiting. A single
 * Read then takes the reply, fills the shared fields send_id and recieve_id with hex text, and
 * logs both directions through Logsend and Logrecieve when checkBox4 is ticked. Results are
 * reported in label98 in the language chosen by comboBox3, and all of this runs on the UI thread,
 * so the form is blocked during each sleep.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO.Ports;
using System.Threading;
using Excel = Microsoft.Office.Interop.Excel;
using TotalFunc;
namespace dalrimex
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Sends the text in textBox9 as the model code, using function byte 0xdc and command 0x03,
        /// and reports success when byte 2 of the reply is 0xdc; unlike the other handlers it
        /// leaves the five timers running.
        /// </summary>
        private void button135_Click(object sender, EventArgs e)
        {
            label98.Text = "";

            // The 50-byte array is replaced at once, so f holds one byte per character plus the
            // '^' terminator; Encoding.ASCII turns any non-ASCII character into a single '?', so f
            // always has a+1 bytes and the copy loop below stays within it.
            byte[] f = new byte[50];
            f = Encoding.ASCII.GetBytes(textBox9.Text.Trim() + "^");
            int a = textBox9.Text.Trim().Length;
            // The 20-character limit keeps the frame inside send: the last byte written is at
            // index a+7, at most 27, well within the 38 bytes allocated.
            if (a > 20)
            {
                MessageBox.Show("Batt model码最大为20位!", "BRAMETO_Power", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // The timestamp is taken once and reused in both the TX and RX log lines, so both
                // show the time the button was pressed.
                string time = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";


                // When com_njy is zero nothing is sent, and label98 stays cleared with no message
                // shown.
                if (com_njy == 0) return;
                byte[] send = new byte[38];
                try
                {
                    // Discarding both buffers first means stale bytes from earlier traffic don't
                    // count toward the BytesToRead test after the write.
                    rs232_njy.DiscardInBuffer();//清除缓冲区
                    rs232_njy.DiscardOutBuffer();

                    send[0] = baotou;
                    // Convert.ToInt16 throws on address text that is not a number, and that
                    // exception lands in the catch at the end, which shows the communication error
                    // box.
                    send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                    send[2] = 0xdc;
                    // The length field counts the model characters plus the '^'; for example,
                    // "ABCDE" gives 6.
                    send[3] = (byte)(a + 1);//数据长度
                    send[4] = 0x03;//命令ID
                    // Copies the characters and their '^' into send[5] through send[a+5].
                    for (int i = 0; i < a + 1; i++)
                    {
                        send[i + 5] = f[i];
                    }

                    //数据校验
                    byte num_check = (byte)(a + 5 + 1);
                    // Writes '^' at index a+5, the same slot the loop already filled with the '^'
                    // from f, so the frame is the same either way.
                    send[a + 4 + 1] = (byte)'^';
                    // check receives the frame and num_check = a+6, the number of bytes before its
                    // own slot; for "ABCDE" its result goes in send[11] and the 13 terminator in
                    // send[12].
                    send[a + 5 + 1] = check(send, num_check);
                    send[a + 6 + 1] = 13;

                    send_id = "";

                    string ids = "";
                    // num_check now holds the full frame length a+8, which both the hex dump and
                    // Write use; for "ABCDE" that is 13 bytes.
                    num_check = (byte)(a + 7 + 1);
                    for (int j = 0; j < num_check; j++)
                    {
                        // X2 gives two upper-case hex digits per byte, so send_id reads as
                        // space-separated byte pairs.
                        ids = send[j].ToString("X2");
                        send_id += ids + " ";
                    }
                    rs232_njy.Write(send, 0, num_check);
                    if (checkBox4.Checked)
                    {
                        Logsend("TX" + time + "，Sent【" + num_check.ToString() + "】Bytes" + "\r\n");
                        Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                    }

                    // The 200 ms pause gives the device time to answer before BytesToRead is
                    // checked; the other handlers wait 450 ms.
                    System.Threading.Thread.Sleep(200);   //延时

                    //开始等待BMS返回
                    int count = 20000;//设置超时
                    // Fewer than five waiting bytes counts as no reply: the failure text is shown,
                    // a zero-byte RX line is logged, and the loop is never entered.
                    if (rs232_njy.BytesToRead < 5)
                    {
                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Write Batt_Modle code Failed";
                        else
                            label98.Text = "Batt_Modle码设置失败";
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time + "，Recieve【0】Bytes" + "\r\n\r\n\r\n");
                        }
                        return;
                    }
                    while (true)
                    {
                        // count caps the loop at 20000 passes with no wait between them; since the
                        // test above already required five waiting bytes, the first pass normally
                        // reads and breaks.
                        if (0 == --count)
                        {
                            break;
                        }
                        if (rs232_njy.BytesToRead > 0)
                        {
                            // num is sampled before Read, which may take up to 300 bytes; only the
                            // first num bytes are converted and logged.
                            int num = rs232_njy.BytesToRead;
                            byte[] inputBuff2 = new byte[300];
                            rs232_njy.Read(inputBuff2, 0, 300);

                            string data = "";
                            string data1 = "";
                            for (int i = 0; i < num; i++)
                            {
                                data1 = inputBuff2[i].ToString("X2");
                                data += data1 + " ";
                            }
                            // The bytes were turned into hex text and are parsed back pair by
                            // pair, so length equals num and inputBuff2 holds the same values it
                            // had after Read.
                            data = data.Replace(" ", "");
                            int length = data.Length / 2;//字节长度
                            int length_count = 0;
                            for (int l = 0; l < length; l++)
                            {
                                inputBuff2[l] = Convert.ToByte(data.Substring(length_count * 2, 2), 16);
                                length_count += 1;
                            }

                            // recieve_id is a shared field, overwritten on every reply.
                            recieve_id = "";
                            ids = "";
                            for (int j = 0; j < length; j++)
                            {
                                ids = inputBuff2[j].ToString("X2");
                                recieve_id += ids + " ";
                            }

                            if (checkBox4.Checked)
                            {
                                Logrecieve("RX" + time + "，Recieve【" + length.ToString() + "】Bytes" + "\r\n");
                                Logrecieve(recieve_id + "\r\n\r\n\r\n");
                            }
                            // Only byte 2 is tested; a reply with any other value there leaves
                            // label98 empty rather than showing a failure text.
                            if (inputBuff2[2] == 0xdc)
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Write Batt_Modle code OK";
                                else
                                    label98.Text = "Batt_Modle码设置成功";
                            }
                            // A single read ends the exchange, whether or not the whole frame had
                            // arrived by then.
                            break;
                        }
                    }
                }
                catch
                {
                    // Any exception inside the try, from a bad address text to a port error, ends
                    // up here with a message box in the chosen language.
                    if (comboBox3.Text.Trim() == "English")
                        MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                    else
                        MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
                }
            }
        }

        /// <summary>
        /// Reads the model code back with command 0x06 and writes it into textBox9.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            label98.Text = "";
            // Stops the five timers so their Tick handlers don't fire during this exchange;
            // nothing in this method turns them back on.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            string time = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";

            if (com_njy == 0) return;
            byte[] send = new byte[10];
            try
            {
                rs232_njy.DiscardInBuffer();//清除缓冲区
                rs232_njy.DiscardOutBuffer();

                send[0] = baotou;
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                send[2] = 0xdc;
                // The request is a fixed 9-byte frame: header, address, 0xdc, length 3, command
                // 0x06, two zero data bytes, check over 7 bytes in send[7], and 13 in send[8]. The
                // tenth byte is never sent.
                send[3] = 0x03;//数据长度
                send[4] = 0x06;//命令ID
                send[5] = 0x00;
                send[6] = 0x00;
                //数据校验
                send[7] = check(send, 7);

                send[8] = 13;
                send_id = "";
                string ids = "";

                for (int j = 0; j < 9; j++)
                {
                    ids = send[j].ToString("X2");
                    send_id += ids + " ";
                }

                if (checkBox4.Checked)
                {
                    Logsend("TX" + time + "，Sent【9】Bytes" + "\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                rs232_njy.Write(send, 0, 9);

                // The 450 ms pause is longer than the 200 ms used when writing the model code.
                System.Threading.Thread.Sleep(450);   //延时

                //开始等待BMS返回
                int count = 20000;//设置超时
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read Batt_Modle failed";
                    else
                        label98.Text = "读取Batt_Modle码失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【0】Bytes" + "\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == --count)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int num = rs232_njy.BytesToRead;
                        byte[] inputBuff2 = new byte[300];
                        // Unlike the other handlers, this reads exactly num bytes, so
                        // inputBuff2[num - 1] is the last byte received.
                        rs232_njy.Read(inputBuff2, 0, num);
                        // A reply whose last byte is not 13 is treated as incomplete; the method
                        // returns with no status text and nothing logged.
                        if (inputBuff2[num - 1] == 13)
                        {
                        }
                        else
                        {
                            return;
                        }
                        string data = "";
                        string data1 = "";
                        for (int i = 0; i < num; i++)
                        {
                            data1 = inputBuff2[i].ToString("X2");
                            data += data1 + " ";
                        }
                        data = data.Replace(" ", "");
                        int length = data.Length / 2;//字节长度
                        int length_count = 0;
                        for (int l = 0; l < length; l++)
                        {
                            inputBuff2[l] = Convert.ToByte(data.Substring(length_count * 2, 2), 16);
                            length_count += 1;
                        }

                        recieve_id = "";
                        ids = "";
                        for (int j = 0; j < length; j++)
                        {
                            ids = inputBuff2[j].ToString("X2");
                            recieve_id += ids + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time + "，Recieve【" + length.ToString() + "】Bytes" + "\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        //Modle码
                        string models = "";
                        int count_m = 0;
                        // The model code sits in reply bytes 36 to 55, and count_m counts the
                        // bytes before the first 0x5e ('^'), up to 20. If the reply is shorter
                        // than 56 bytes, the rest of inputBuff2 is still zero from allocation, so
                        // those positions count too and are later removed as "\0".
                        for (int t = 36; t < 56; t++)
                        {
                            if (inputBuff2[t] == 0x5e)
                            {
                                break;
                            }
                            count_m++;
                        }
                        for (int t = 36; t < count_m + 36; t++)
                        {
                            // Each byte is widened to Int16 and split into two bytes; on a
                            // little-endian machine this gives the character followed by a zero,
                            // so 0x41 becomes "A\0".
                            byte[] b = BitConverter.GetBytes((Int16)inputBuff2[t]);
                            models = models + Encoding.ASCII.GetString(b);
                        }
                        // Removing "\0" strips both the zero halves from the widening and any
                        // unfilled zero bytes, so "A\0B\0" becomes "AB".
                        models = models.Replace("\0", "");

                        models = models.Replace("^", "");
                        // textBox9 is overwritten before the success test, so a reply judged as
                        // failed still changes the text box.
                        textBox9.Text = models;
                        // Success needs function byte 0xdc at index 2 and the command echo 0x06 at
                        // index 5.
                        if ((inputBuff2[2] == 0xdc) && (inputBuff2[5] == 0x06))
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Read Batt_Modle  OK";
                            else
                                label98.Text = "读取 Batt_Modle 码成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "read Batt_Modle failed";
                            else
                                label98.Text = "读取 Batt_Modle 失败";
                        }
                        break;


                    }
                }
            }
            catch
            {
                // This catch reports through textBox2 and label36 rather than a message box, and
                // only for the two language names tested; any other comboBox3 text leaves the
                // exception unreported.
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
        /// Reads the four-octet server address using function 0xFF and sub-command 0x01, then shows
        /// each octet in its own text box.
        /// </summary>
        private void button85_Click(object sender, EventArgs e)
        {
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            string gong_neng = "";
            if (comboBox3.Text.Trim() == "English")
                gong_neng = "Remote server address";
            else
                gong_neng = "远程服务器地址";
            // The boxes are cleared before the exchange, so a failed or skipped read leaves them
            // empty rather than showing old values.
            text_ip4.Text = text_ip3.Text = text_ip2.Text = text_ip1.Text = string.Empty;
            string time = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0) return;
            byte[] send = new byte[8];
            try
            {
                rs232_njy.DiscardInBuffer();//清除缓冲区
                rs232_njy.DiscardOutBuffer();

                send[0] = baotou;
                send[1] = 0x01;
                send[2] = 0xFF;
                send[3] = 0x01;
                send[4] = 0x01;
                send[6] = 13;
                // send[1] was first set to 0x01 and is replaced here by the address from
                // comboBox10; this has to happen before check so the check byte is computed over
                // the real address. The 7-byte frame is header, address, 0xFF, 0x01, 0x01, check,
                // 13.
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                send[5] = check(send, 5);
                send_id = "";
                string ids = "";
                for (int j = 0; j < 7; j++)
                {
                    // Padding a single hex digit with '0' gives the same two-digit text as the X2
                    // format used elsewhere.
                    ids = send[j].ToString("X");
                    if (ids.Length < 2)
                        ids = "0" + ids;
                    send_id += ids + " ";
                }

                if (checkBox4.Checked)
                {
                    Logsend("TX" + time + "，Sent【7】Bytes" + "\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(send, 0, 7);

                // The 450 ms wait applies to both server reads and both writes.
                System.Threading.Thread.Sleep(450);   //延时

                //开始等待BMS返回
                int count = 20000;//设置超时
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read " + gong_neng + " failed";
                    else
                        label98.Text = "读取" + gong_neng + " 失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【0】Bytes" + "\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == --count)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int num = rs232_njy.BytesToRead;
                        byte[] inputBuff2 = new byte[300];

                        rs232_njy.Read(inputBuff2, 0, 300);
                        string data = "";
                        string data1 = "";
                        for (int i = 0; i < num; i++)
                        {
                            data1 = inputBuff2[i].ToString("X2");
                            data += data1 + " ";
                        }
                        data = data.Replace(" ", "");
                        int length = data.Length / 2;//字节长度
                        int length_count = 0;
                        for (int l = 0; l < length; l++)
                        {
                            inputBuff2[l] = Convert.ToByte(data.Substring(length_count * 2, 2), 16);
                            length_count += 1;
                        }

                        recieve_id = "";
                        ids = "";
                        for (int j = 0; j < length; j++)
                        {
                            ids = inputBuff2[j].ToString("X2");
                            recieve_id += ids + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time + "，Recieve【" + length.ToString() + "】Bytes" + "\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // Reply bytes 5 to 8 are shown as decimal numbers, so 0x0A shows as 10.
                        text_ip1.Text = inputBuff2[5].ToString();
                        text_ip2.Text = inputBuff2[6].ToString();
                        text_ip3.Text = inputBuff2[7].ToString();
                        text_ip4.Text = inputBuff2[8].ToString();

                        // The reply's function and status bytes are not tested here, so any reply
                        // of five or more bytes is reported as read successfully.
                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Read " + gong_neng + "  OK";
                        else
                            label98.Text = "读取" + gong_neng + "成功";
                        break;
                    }
                }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else
                    MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }

        }

        /// <summary>
        /// Writes the four octets from text_ip1 to text_ip4 using function 0xFE, length 5 and
        /// sub-command 0x01.
        /// </summary>
        private void button84_Click(object sender, EventArgs e)
        {
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            string gong_neng = "";
            if (comboBox3.Text.Trim() == "English")
                gong_neng = "Remote server address";
            else
                gong_neng = "远程服务器地址";
            string time = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0) return;
            byte[] send = new byte[11];
            try
            {
                rs232_njy.DiscardInBuffer();//清除缓冲区
                rs232_njy.DiscardOutBuffer();

                send[0] = baotou;
                send[1] = 0x01;
                send[2] = 0xFE;
                send[3] = 0x05;
                send[4] = 0x01;
                send[5] = 0x00;

                {
                    try
                    {
                        // Convert.ToByte throws on text that is not a whole number from 0 to 255.
                        // The inner catch shows an input error and returns before anything is
                        // written to the port, though both buffers have already been discarded.
                        send[5] = Convert.ToByte(text_ip1.Text);
                        send[6] = Convert.ToByte(text_ip2.Text);
                        send[7] = Convert.ToByte(text_ip3.Text);
                        send[8] = Convert.ToByte(text_ip4.Text);
                    }
                    catch
                    {
                        MessageBox.Show("数据输入有误，请重新输入。", "提示信息");
                        return;
                    }
                }


                send[10] = 13;
                // The 11-byte frame is header, address, 0xFE, 0x05, 0x01, the octets in send[5] to
                // send[8], check over 9 bytes in send[9], and 13 in send[10]. The address replaces
                // the 0x01 placeholder before check runs.
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                send[9] = check(send, 9);
                send_id = "";
                string ids = "";
                for (int j = 0; j < 11; j++)
                {
                    ids = send[j].ToString("X2");
                    send_id += ids + " ";
                }

                if (checkBox4.Checked)
                {
                    Logsend("TX" + time + "，Sent【11】Bytes" + "\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(send, 0, 11);

                System.Threading.Thread.Sleep(450);   //延时

                //开始等待BMS返回
                int count = 20000;//设置超时
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Set " + gong_neng + " failed";
                    else
                        label98.Text = "设置" + gong_neng + "失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【0】Bytes" + "\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == --count)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int num = rs232_njy.BytesToRead;
                        byte[] inputBuff2 = new byte[300];

                        rs232_njy.Read(inputBuff2, 0, 300);
                        string data = "";
                        string data1 = "";
                        for (int i = 0; i < num; i++)
                        {
                            data1 = inputBuff2[i].ToString("X2");
                            data += data1 + " ";
                        }
                        data = data.Replace(" ", "");
                        int length = data.Length / 2;//字节长度
                        int length_count = 0;
                        for (int l = 0; l < length; l++)
                        {
                            inputBuff2[l] = Convert.ToByte(data.Substring(length_count * 2, 2), 16);
                            length_count += 1;
                        }

                        recieve_id = "";
                        ids = "";
                        for (int j = 0; j < length; j++)
                        {
                            ids = inputBuff2[j].ToString("X2");
                            recieve_id += ids + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time + "，Recieve【" + length.ToString() + "】Bytes" + "\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // Success needs 0xFE at index 2 and 0x00 at index 4 of the reply; anything
                        // else shows the failure text.
                        if ((inputBuff2[2] == 0xFe) && (inputBuff2[4] == 0x00))
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set " + gong_neng + "  OK";
                            else
                                label98.Text = "设置" + gong_neng + "成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set " + gong_neng + " failed";
                            else
                                label98.Text = "设置" + gong_neng + "失败";
                        }
                        break;
                    }
                }
            }
            catch
            {
                // Port and conversion errors outside the inner input check land here with a
                // message box.
                if (comboBox3.Text.Trim() == "English")
                    MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else
                    MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }

        /// <summary>
        /// Reads the server port using sub-command 0x02, with the same 7-byte request layout as the
        /// address read.
        /// </summary>
        private void button83_Click(object sender, EventArgs e)
        {
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            string gong_neng = "";
            if (comboBox3.Text.Trim() == "English")
                gong_neng = "Remote server Port";
            else
                gong_neng = "远程服务器端口";

            string time = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";

            if (com_njy == 0) return;
            byte[] send = new byte[8];
            try
            {
                rs232_njy.DiscardInBuffer();//清除缓冲区
                rs232_njy.DiscardOutBuffer();

                send[0] = baotou;
                send[1] = 0x01;
                send[2] = 0xFF;
                send[3] = 0x01;
                // Only this sub-command byte differs from the address read request.
                send[4] = 0x02;
                send[6] = 13;
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                send[5] = check(send, 5);
                send_id = "";
                string ids = "";
                for (int j = 0; j < 7; j++)
                {
                    ids = send[j].ToString("X2");
                    send_id += ids + " ";
                }

                if (checkBox4.Checked)
                {
                    Logsend("TX" + time + "，Sent【7】Bytes" + "\r\n");

                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(send, 0, 7);

                System.Threading.Thread.Sleep(450);   //延时

                //开始等待BMS返回
                int count = 20000;//设置超时
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read " + gong_neng + " failed";
                    else
                        label98.Text = "读取" + gong_neng + " 失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【0】Bytes" + "\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == --count)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int num = rs232_njy.BytesToRead;
                        byte[] inputBuff2 = new byte[300];

                        rs232_njy.Read(inputBuff2, 0, 300);
                        string data = "";
                        string data1 = "";
                        for (int i = 0; i < num; i++)
                        {
                            data1 = inputBuff2[i].ToString("X2");
                            data += data1 + " ";
                        }
                        data = data.Replace(" ", "");
                        int length = data.Length / 2;//字节长度
                        int length_count = 0;
                        for (int l = 0; l < length; l++)
                        {
                            inputBuff2[l] = Convert.ToByte(data.Substring(length_count * 2, 2), 16);
                            length_count += 1;
                        }

                        recieve_id = "";
                        ids = "";
                        for (int j = 0; j < length; j++)
                        {
                            ids = inputBuff2[j].ToString("X2");
                            recieve_id += ids + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time + "，Recieve【" + length.ToString() + "】Bytes" + "\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // The port is read big-endian from reply bytes 7 (high) and 8 (low); bytes
                        // 5 and 6 are ignored. For example, 0x1F and 0x90 give 31*256+144 = 8080.
                        // Dividing by 1.0f only turns the integer into a floating value, so
                        // text_ip5 shows a whole number.
                        double d = ((inputBuff2[8] + inputBuff2[7] * 256) / 1.0f);

                        text_ip5.Text = d.ToString();
                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Read " + gong_neng + "  OK";
                        else
                            label98.Text = "读取" + gong_neng + "成功";

                        break;
                    }
                }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else
                    MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }

        /// <summary>
        /// Writes the port from text_ip5 using sub-command 0x02, with the same 11-byte layout and
        /// success test as the address write.
        /// </summary>
        private void button82_Click(object sender, EventArgs e)
        {
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            string gong_neng = "";
            if (comboBox3.Text.Trim() == "English")
                gong_neng = "Remote server Port";
            else
                gong_neng = "远程服务器端口";

            string time = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0) return;
            byte[] send = new byte[11];
            try
            {
                rs232_njy.DiscardInBuffer();//清除缓冲区
                rs232_njy.DiscardOutBuffer();

                send[0] = baotou;
                send[1] = 0x01;
                send[2] = 0xFE;
                send[3] = 0x05;
                send[4] = 0x02;
                send[5] = 0x00;

                {
                    try
                    {
                        // send[5] and send[6] are always zero, mirroring the two bytes the read
                        // handler ignores. The port goes big-endian into send[7] and send[8], so
                        // the read handler decodes it back the same way.
                        send[5] = (byte)(0 / 256);
                        send[6] = (byte)(0 % 256);
                        // Convert.ToInt32 throws on non-numeric text, and the inner catch returns
                        // before sending. For example, 8080 gives 8080/256 = 31 (0x1F) here and
                        // 8080%256 = 144 (0x90) below.
                        send[7] = (byte)(Convert.ToInt32(text_ip5.Text) / 256);
                        send[8] = (byte)(Convert.ToInt32(text_ip5.Text) % 256);
                    }
                    catch
                    {
                        MessageBox.Show("数据输入有误，请重新输入。", "提示信息");
                        return;
                    }
                }

                send[10] = 13;
                // The address replaces the 0x01 placeholder before check so that the check byte
                // covers it.
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                send[9] = check(send, 9);
                send_id = "";
                string ids = "";
                for (int j = 0; j < 11; j++)
                {
                    ids = send[j].ToString("X2");
                    send_id += ids + " ";
                }

                if (checkBox4.Checked)
                {
                    Logsend("TX" + time + "，Sent【11】Bytes" + "\r\n");

                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(send, 0, 11);

                System.Threading.Thread.Sleep(450);   //延时

                //开始等待BMS返回
                int count = 20000;//设置超时
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Set " + gong_neng + " failed";
                    else
                        label98.Text = "设置" + gong_neng + "失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【0】Bytes" + "\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == --count)
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int num = rs232_njy.BytesToRead;
                        byte[] inputBuff2 = new byte[300];

                        rs232_njy.Read(inputBuff2, 0, 300);
                        string data = "";
                        string data1 = "";
                        for (int i = 0; i < num; i++)
                        {
                            data1 = inputBuff2[i].ToString("X2");
                            data += data1 + " ";
                        }
                        data = data.Replace(" ", "");
                        int length = data.Length / 2;//字节长度
                        int length_count = 0;
                        for (int l = 0; l < length; l++)
                        {
                            inputBuff2[l] = Convert.ToByte(data.Substring(length_count * 2, 2), 16);
                            length_count += 1;
                        }

                        recieve_id = "";
                        ids = "";
                        for (int j = 0; j < length; j++)
                        {
                            ids = inputBuff2[j].ToString("X2");
                            recieve_id += ids + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time + "，Recieve【" + length.ToString() + "】Bytes" + "\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // This is the same success test as the address write: 0xFE at index 2 and
                        // a zero status byte at index 4.
                        if ((inputBuff2[2] == 0xFe) && (inputBuff2[4] == 0x00))
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set " + gong_neng + "  OK";
                            else
                                label98.Text = "设置" + gong_neng + "成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set " + gong_neng + " failed";
                            else
                                label98.Text = "设置" + gong_neng + "失败";
                        }
                        break;
                    }
                }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else
                    MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }
    }
}
