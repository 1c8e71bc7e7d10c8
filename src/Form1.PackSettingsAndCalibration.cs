/*
 * Reads and writes two pack-setting selections and a charge-current coefficient over the serial
 * port rs232_njy, and runs two timer-driven loops that send one calibration frame per tick. Each
 * request frame holds baotou, the address parsed from comboBox10, a command byte, a length byte,
 * any payload, the value check returns for the bytes before it, and 0x0D. Each exchange discards
 * both port buffers, logs the hex of what was sent and received through Logsend and Logrecieve
 * when checkBox4 is checked, sleeps, then polls BytesToRead with a countdown. Status text is shown
 * in English or Chinese depending on comboBox3. The read handlers map a returned code to an item
 * of com_pc1 or com_pc2, and the write handlers map the selected item back to the same code, so
 * each pair of tables must stay in step. The two timer handlers advance the shared counter jz_n
 * and turn themselves off once it passes numericUpDown34.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Security.Cryptography;
using System.IO.Ports;
using System.Resources;

namespace dalrimex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Stores the chosen value of comp_1 in pack_send1. The text goes through Convert.ToInt16,
        /// so it must be a whole number from -32768 to 32767.
        /// </summary>
        private void comp_1_SelectedIndexChanged(object sender, EventArgs e)
        {
            pack_send1 = Convert.ToInt16(comp_1.Text.Trim());

        }

        /// <summary>
        /// Sets data_flog from the name of the clicked button, so but_pcN gives N for N from 0 to
        /// 31. If the sender's name matches none of these, data_flog keeps its previous value, but
        /// the sender is still highlighted.
        /// </summary>
        private void but_pc0_Click(object sender, EventArgs e)
        {
            // All 32 buttons are cleared first, so after the highlight below only the clicked
            // button stays green.
            but_pc0.BackColor = but_pc1.BackColor = but_pc2.BackColor = but_pc3.BackColor = but_pc4.BackColor = but_pc5.BackColor = but_pc6.BackColor = but_pc7.BackColor = but_pc8.BackColor = but_pc9.BackColor = but_pc10.BackColor = but_pc11.BackColor = but_pc12.BackColor = but_pc13.BackColor = but_pc14.BackColor = but_pc15.BackColor = but_pc16.BackColor = but_pc17.BackColor = but_pc18.BackColor = but_pc19.BackColor = but_pc20.BackColor = but_pc21.BackColor = but_pc22.BackColor = but_pc23.BackColor = but_pc24.BackColor = but_pc25.BackColor = but_pc26.BackColor = but_pc27.BackColor = but_pc28.BackColor = but_pc29.BackColor = but_pc30.BackColor = but_pc31.BackColor = Color.Transparent;
            // The cast throws InvalidCastException if the handler is ever raised by something
            // other than a Button.
            Button btnSender = (Button)sender;
            if (btnSender.Name == "but_pc0")
            {
                data_flog = 0;
            }
            else if (btnSender.Name == "but_pc1")
            {
                data_flog = 1;
            }
            else if (btnSender.Name == "but_pc2")
            {
                data_flog = 2;
            }
            else if (btnSender.Name == "but_pc3")
            {
                data_flog = 3;
            }
            else if (btnSender.Name == "but_pc4")
            {
                data_flog = 4;
            }
            else if (btnSender.Name == "but_pc5")
            {
                data_flog = 5;
            }
            else if (btnSender.Name == "but_pc6")
            {
                data_flog = 6;
            }
            else if (btnSender.Name == "but_pc7")
            {
                data_flog = 7;
            }
            else if (btnSender.Name == "but_pc8")
            {
                data_flog = 8;
            }
            else if (btnSender.Name == "but_pc9")
            {
                data_flog = 9;
            }
            else if (btnSender.Name == "but_pc10")
            {
                data_flog = 10;
            }
            else if (btnSender.Name == "but_pc11")
            {
                data_flog = 11;
            }
            else if (btnSender.Name == "but_pc12")
            {
                data_flog = 12;
            }
            else if (btnSender.Name == "but_pc13")
            {
                data_flog = 13;
            }
            else if (btnSender.Name == "but_pc14")
            {
                data_flog = 14;
            }
            else if (btnSender.Name == "but_pc15")
            {
                data_flog = 15;
            }
            else if (btnSender.Name == "but_pc16")
            {
                data_flog = 16;
            }
            else if (btnSender.Name == "but_pc17")
            {
                data_flog = 17;
            }
            else if (btnSender.Name == "but_pc18")
            {
                data_flog = 18;
            }
            else if (btnSender.Name == "but_pc19")
            {
                data_flog = 19;
            }
            else if (btnSender.Name == "but_pc20")
            {
                data_flog = 20;
            }
            else if (btnSender.Name == "but_pc21")
            {
                data_flog = 21;
            }
            else if (btnSender.Name == "but_pc22")
            {
                data_flog = 22;
            }
            else if (btnSender.Name == "but_pc23")
            {
                data_flog = 23;
            }
            else if (btnSender.Name == "but_pc24")
            {
                data_flog = 24;
            }
            else if (btnSender.Name == "but_pc25")
            {
                data_flog = 25;
            }
            else if (btnSender.Name == "but_pc26")
            {
                data_flog = 26;
            }
            else if (btnSender.Name == "but_pc27")
            {
                data_flog = 27;
            }
            else if (btnSender.Name == "but_pc28")
            {
                data_flog = 28;
            }
            else if (btnSender.Name == "but_pc29")
            {
                data_flog = 29;
            }
            else if (btnSender.Name == "but_pc30")
            {
                data_flog = 30;
            }
            else if (btnSender.Name == "but_pc31")
            {
                data_flog = 31;
            }
            // Marks the current choice. This runs for any Button sender, whether or not its name
            // matched.
            btnSender.BackColor = Color.LightGreen;


        }

        /// <summary>
        /// Reads the first setting with command 0xF7 and selects the matching item of com_pc1. The
        /// request is 6 bytes with length 0. The reply must have at least 10 bytes, echo 0xF7 in
        /// byte 2 and have 4 in byte 3, and bytes 6 and 7 carry the code.
        /// </summary>
        private void button192_Click(object sender, EventArgs e)
        {
            // Clearing the box first means any failed read leaves it empty instead of showing an
            // older value.
            com_pc1.Text = "";

            // The label's text names the setting in the status messages.
            string html1_3 = label226.Text;
            string time_id;
            // Log prefix in the form "(yyyy-MM-dd HH:mm:ss)", with each field zero-padded. Now is
            // read once per field, so a second that rolls over during the build can mix two
            // readings.
            time_id = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " "
            + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            // The array has 8 slots, but only bytes 0 to 5 are filled and sent.
            byte[] bytes5 = new byte[8];
            try
            {
                // Dropping leftover input keeps bytes from an earlier exchange from being taken as
                // this reply.
                rs232_njy.DiscardInBuffer();//清空接收缓冲区
                rs232_njy.DiscardOutBuffer();
                bytes5[0] = baotou;
                // The address is parsed as Int16 and then cast to byte, so 300 becomes 44. Text
                // that does not parse throws into the catch below.
                bytes5[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                bytes5[2] = 0xF7;
                bytes5[3] = 0;
                // check is given the frame and the count 4, so its result covers bytes 0 to 3 and
                // must be computed after they are set.
                bytes5[4] = check(bytes5, 4);
                bytes5[5] = 0x0D;
                //发送6个
                send_id = "";
                string byte2 = "";
                // Builds the hex text for the log, such as "F7 " for 0xF7, with a space after each
                // byte.
                for (int i = 0; i < 6; i++)
                {
                    byte2 = bytes5[i].ToString("X2");
                    send_id = send_id + byte2 + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + time_id + "，Sent【6】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(bytes5, 0, 6);
                // Blocks the UI thread for 350 ms to give the board time to reply before polling
                // starts.
                Thread.Sleep(350);
                // The countdown counts loop passes, not milliseconds. No sleep is made inside the
                // loop, so how long 2000 passes take depends on the machine.
                int time_out4 = 2000;
                while (true)
                {
                    // The pre-decrement makes the 2000th pass the last one.
                    if (0 == (--time_out4))
                    {

                        // On timeout with fewer than 10 bytes, the read is reported as failed, and
                        // any partial reply is still read and logged.
                        if (rs232_njy.BytesToRead < 10)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                labp_6.Text = "Read " + html1_3 + " failed";
                            else
                                labp_6.Text = "读取" + html1_3 + " 失败";
                            int len = rs232_njy.BytesToRead;
                            byte[] Buffer = new byte[len];
                            // Under Mono a zero-byte Read waits for the next byte, so nothing is read when the
                            // board stayed silent.
                            int count = len > 0 ? rs232_njy.Read(Buffer, 0, len) : 0;//获取下位机数据写入数据缓冲区

                            recieve_id = "";
                            string byte1 = "";
                            for (int i = 0; i < len; i++)
                            {
                                byte1 = Buffer[i].ToString("X2");
                                recieve_id = recieve_id + byte1 + " ";
                            }
                            if (checkBox4.Checked)
                            {
                                Logrecieve("RX" + time_id + "，Recieve【" + len.ToString() + "】Bytes\r\n");
                                Logrecieve(recieve_id + "\r\n\r\n\r\n");
                            }
                        }

                        break;
                    }

                    // Ten bytes are required so that indexes 2 to 7, used below, exist in Buffer.
                    if (rs232_njy.BytesToRead > 9)
                    {
                        int len = rs232_njy.BytesToRead;
                        byte[] Buffer = new byte[len];
                        int count = rs232_njy.Read(Buffer, 0, len);//获取下位机数据写入数据缓冲区

                        recieve_id = "";
                        string byte1 = "";
                        for (int i = 0; i < len; i++)
                        {
                            byte1 = Buffer[i].ToString("X2");
                            recieve_id = recieve_id + byte1 + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time_id + "，Recieve【" + len.ToString() + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // Byte 2 must echo the command and byte 3 must be 4. Anything else is a
                        // failed read.
                        if (Buffer[2] == 0xF7 && Buffer[3] == 0x04)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                labp_6.Text = "Read " + html1_3 + "  OK";
                            else
                                labp_6.Text = "读取" + html1_3 + "成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                labp_6.Text = "Read " + html1_3 + " failed";
                            else
                                labp_6.Text = "读取" + html1_3 + " 失败";
                            // Returning here skips the decode, so com_pc1 stays empty as set at
                            // the start.
                            return;
                        }

                        // Bytes 6 and 7 form a big-endian code, so 00 05 gives 5 and selects
                        // Items[2]. Codes 1, 2, 5, 8, 0x11 and 0x14 map to items 0 to 5, matching
                        // the table in button193_Click. Any other code selects item 0.
                        switch (Buffer[7] + Buffer[6] * 256)
                        {
                            case 0x01:
                                com_pc1.Text = com_pc1.Items[0].ToString();
                                break;
                            case 0x02:
                                com_pc1.Text = com_pc1.Items[1].ToString();
                                break;
                            case 0x05:
                                com_pc1.Text = com_pc1.Items[2].ToString();
                                break;
                            case 0x08:
                                com_pc1.Text = com_pc1.Items[3].ToString();
                                break;
                            case 0x11:
                                com_pc1.Text = com_pc1.Items[4].ToString();
                                break;
                            case 0x14:
                                com_pc1.Text = com_pc1.Items[5].ToString();
                                break;
                            default:
                                com_pc1.Text = com_pc1.Items[0].ToString();
                                break;
                        }

                        // One batch of at least 10 bytes ends the exchange. Bytes that arrive
                        // after the read stay in the port buffer until the next DiscardInBuffer.
                        break;
                    }
                }

            }
            catch
            {
                // A parse failure, a closed port or any other exception ends up here. Only the two
                // listed languages change the status texts.
                if (comboBox3.Text.Trim() == "简体中文")
                {
                    textBox2.Text = "状态：串口已断开，请重新打开串口";
                    label36.Text = "通讯失败";
                }
                else if (comboBox3.Text.Trim() == "English")
                {
                    textBox2.Text = "Status：Communication fail-，Data is Wrong";
                    label36.Text = "Communication fail";
                }
            }
        }

        /// <summary>
        /// Reads the second setting with command 0xF9, in the same way as button192_Click, into
        /// com_pc2, using label229 for the name. Codes 8 and 9 map to items 0 and 1, and any other
        /// code selects item 0.
        /// </summary>
        private void button195_Click(object sender, EventArgs e)
        {
            com_pc2.Text = "";

            string html1_4 = label229.Text;
            string time_id;
            time_id = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " "
            + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            byte[] bytes5 = new byte[8];
            try
            {
                rs232_njy.DiscardInBuffer();//清空接收缓冲区
                rs232_njy.DiscardOutBuffer();
                bytes5[0] = baotou;
                bytes5[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                // Command byte for this read. The reply check below expects the same byte echoed
                // back.
                bytes5[2] = 0xF9;
                bytes5[3] = 0;
                bytes5[4] = check(bytes5, 4);
                bytes5[5] = 0x0D;
                //发送6个
                send_id = "";
                string byte2 = "";
                for (int i = 0; i < 6; i++)
                {
                    byte2 = bytes5[i].ToString("X2");
                    send_id = send_id + byte2 + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + time_id + "，Sent【6】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(bytes5, 0, 6);
                Thread.Sleep(350);
                // Same pass-counted timeout as the first read: 2000 loop passes with no sleep
                // between them.
                int time_out4 = 2000;
                while (true)
                {
                    if (0 == (--time_out4))
                    {

                        if (rs232_njy.BytesToRead < 10)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                labp_6.Text = "Read " + html1_4 + " failed";
                            else
                                labp_6.Text = "读取" + html1_4 + " 失败";
                            int len = rs232_njy.BytesToRead;
                            byte[] Buffer = new byte[len];
                            int count = len > 0 ? rs232_njy.Read(Buffer, 0, len) : 0;//获取下位机数据写入数据缓冲区

                            recieve_id = "";
                            string byte1 = "";
                            for (int i = 0; i < len; i++)
                            {
                                byte1 = Buffer[i].ToString("X2");
                                recieve_id = recieve_id + byte1 + " ";
                            }
                            if (checkBox4.Checked)
                            {
                                Logrecieve("RX" + time_id + "，Recieve【" + len.ToString() + "】Bytes\r\n");
                                Logrecieve(recieve_id + "\r\n\r\n\r\n");
                            }
                        }

                        break;
                    }

                    // Ten bytes are needed before indexes 6 and 7 can be decoded.
                    if (rs232_njy.BytesToRead > 9)
                    {
                        int len = rs232_njy.BytesToRead;
                        byte[] Buffer = new byte[len];
                        int count = rs232_njy.Read(Buffer, 0, len);//获取下位机数据写入数据缓冲区

                        recieve_id = "";
                        string byte1 = "";
                        for (int i = 0; i < len; i++)
                        {
                            byte1 = Buffer[i].ToString("X2");
                            recieve_id = recieve_id + byte1 + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time_id + "，Recieve【" + len.ToString() + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // The reply must echo 0xF9 in byte 2 and have 4 in byte 3.
                        if (Buffer[2] == 0xF9 && Buffer[3] == 0x04)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                labp_6.Text = "Read " + html1_4 + "  OK";
                            else
                                labp_6.Text = "读取" + html1_4 + "成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                labp_6.Text = "Read " + html1_4 + " failed";
                            else
                                labp_6.Text = "读取" + html1_4 + " 失败";
                            return;
                        }

                        // Big-endian code from bytes 6 and 7, so 00 09 gives 9 and selects
                        // Items[1]. This must match the table in button194_Click.
                        switch (Buffer[7] + Buffer[6] * 256)
                        {
                            case 0x08:
                                com_pc2.Text = com_pc2.Items[0].ToString();
                                break;
                            case 0x09:
                                com_pc2.Text = com_pc2.Items[1].ToString();
                                break;
                            default:
                                com_pc2.Text = com_pc2.Items[0].ToString();
                                break;
                        }


                        break;
                    }
                }

            }
            catch
            {
                if (comboBox3.Text.Trim() == "简体中文")
                {
                    textBox2.Text = "状态：串口已断开，请重新打开串口";
                    label36.Text = "通讯失败";
                }
                else if (comboBox3.Text.Trim() == "English")
                {
                    textBox2.Text = "Status：Communication fail-，Data is Wrong";
                    label36.Text = "Communication fail";
                }
            }
        }

        /// <summary>
        /// Writes the first setting. The index selected in com_pc1 is turned into a code, sent with
        /// command 0xF8 in an 8-byte frame, and the reply status is reported in labp_6.
        /// </summary>
        private void button193_Click(object sender, EventArgs e)
        {

            // SelectedIndex is -1 when nothing is chosen. The default case then leaves buff2 at 1,
            // the same code as item 0.
            int index = com_pc1.SelectedIndex;
            Int16 buff2 = 1;
            // Index-to-code table: 0 to 5 give 1, 2, 5, 8, 0x11 and 0x14. This is the reverse of
            // the switch in button192_Click.
            switch (index)
            {
                case 0:
                    buff2 = 1;
                    break;
                case 1:
                    buff2 = 2;
                    break;
                case 2:
                    buff2 = 5;
                    break;
                case 3:
                    buff2 = 8;
                    break;
                case 4:
                    buff2 = 0x11;
                    break;
                case 5:
                    buff2 = 0x14;
                    break;
                default:
                    break;
            }




            string html1_12 = label226.Text;
            string time_id;
            time_id = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " "
            + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            byte[] bytes5 = new byte[8];
            try
            {

                rs232_njy.DiscardInBuffer();//清空接收缓冲区
                rs232_njy.DiscardOutBuffer();

                bytes5[0] = baotou;
                bytes5[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                bytes5[2] = 0xF8;
                // Length 2 matches the two payload bytes at indexes 4 and 5.
                bytes5[3] = 2;
                // Each code fits in one byte, so the high payload byte is always 0.
                bytes5[4] = 0;
                bytes5[5] = (byte)buff2;
                // The checksum covers bytes 0 to 5, so it is set after the payload.
                bytes5[6] = check(bytes5, 6);
                bytes5[7] = 0x0D;

                //发送8个
                send_id = "";
                string byte2 = "";
                for (int i = 0; i < 8; i++)
                {
                    byte2 = bytes5[i].ToString("X2");
                    send_id = send_id + byte2 + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + time_id + "，Sent【8】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(bytes5, 0, 8);
                Thread.Sleep(350);
                // The timeout counts 2000 loop passes, as in the read handlers.
                int time_out4 = 2000;
                while (true)
                {
                    if (0 == (--time_out4))
                    {

                        // The write reply threshold is 7 bytes, not the 10 a read needs.
                        if (rs232_njy.BytesToRead < 7)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                labp_6.Text = "Set " + html1_12 + " failed";
                            else
                                labp_6.Text = "设置" + html1_12 + " 失败";
                            int len = rs232_njy.BytesToRead;
                            byte[] Buffer = new byte[len];
                            int count = len > 0 ? rs232_njy.Read(Buffer, 0, len) : 0;//获取下位机数据写入数据缓冲区


                            recieve_id = "";
                            string byte1 = "";
                            for (int i = 0; i < len; i++)
                            {
                                byte1 = Buffer[i].ToString("X2");
                                recieve_id = recieve_id + byte1 + " ";
                            }
                            if (checkBox4.Checked)
                            {
                                Logrecieve("RX" + time_id + "，Recieve【" + len.ToString() + "】Bytes\r\n");
                                Logrecieve(recieve_id + "\r\n\r\n\r\n");
                            }
                        }

                        break;
                    }

                    // A reply of 7 or more bytes is a success when it echoes the command with a zero
                    // status byte.
                    if (rs232_njy.BytesToRead > 6)
                    {
                        // Only the bytes waiting at this moment are read and logged, and the loop
                        // ends after this one read.
                        int len = rs232_njy.BytesToRead;
                        byte[] Buffer = new byte[len];
                        int count = rs232_njy.Read(Buffer, 0, len);//获取下位机数据写入数据缓冲区

                        recieve_id = "";
                        string byte1 = "";
                        for (int i = 0; i < len; i++)
                        {
                            byte1 = Buffer[i].ToString("X2");
                            recieve_id = recieve_id + byte1 + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time_id + "，Recieve【" + len.ToString() + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // Byte 2 must echo 0xF8 and byte 4 must be 0. Otherwise the write is
                        // reported as failed, and the loop still ends.
                        if (Buffer[2] != 0xF8 || Buffer[4] != 0)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                labp_6.Text = "Set " + html1_12 + " failed";
                            else
                                labp_6.Text = "设置" + html1_12 + " 失败";
                            break;
                        }
                        if (comboBox3.Text.Trim() == "English")
                            labp_6.Text = "Set " + html1_12 + "  OK";
                        else
                            labp_6.Text = "设置" + html1_12 + "成功";

                        break;
                    }
                }

            }
            catch
            {
                if (comboBox3.Text.Trim() == "简体中文")
                {
                    textBox2.Text = "状态：串口已断开，请重新打开串口";
                    label36.Text = "通讯失败";
                }
                else if (comboBox3.Text.Trim() == "English")
                {
                    textBox2.Text = "Status：Communication fail-，Data is Wrong";
                    label36.Text = "Communication fail";
                }
            }
        }

        /// <summary>
        /// Writes the second setting. The index selected in com_pc2 is sent with command 0xFA, and
        /// the status is handled as in button193_Click.
        /// </summary>
        private void button194_Click(object sender, EventArgs e)
        {
            int index = com_pc2.SelectedIndex;
            // With no selection, buff2 stays at 1. That is not in the table, and button195_Click
            // would map it to item 0 when read back.
            Int16 buff2 = 1;
            // Index 0 gives 8 and index 1 gives 9, the reverse of the switch in button195_Click.
            switch (index)
            {
                case 0:
                    buff2 = 0x08;
                    break;
                case 1:
                    buff2 = 0x09;
                    break;
                default:
                    break;
            }




            string html1_8 = label229.Text;
            string time_id;
            time_id = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " "
            + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            byte[] bytes5 = new byte[8];
            try
            {

                rs232_njy.DiscardInBuffer();//清空接收缓冲区
                rs232_njy.DiscardOutBuffer();

                bytes5[0] = baotou;
                bytes5[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                bytes5[2] = 0xFA;
                bytes5[3] = 2;
                bytes5[4] = 0;
                // The low payload byte carries the code, and byte 4 stays 0.
                bytes5[5] = (byte)buff2;
                // The checksum is computed over bytes 0 to 5 after they are filled in.
                bytes5[6] = check(bytes5, 6);
                bytes5[7] = 0x0D;

                //发送8个
                send_id = "";
                string byte2 = "";
                for (int i = 0; i < 8; i++)
                {
                    byte2 = bytes5[i].ToString("X2");
                    send_id = send_id + byte2 + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + time_id + "，Sent【8】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(bytes5, 0, 8);
                Thread.Sleep(350);
                int time_out4 = 2000;
                while (true)
                {
                    if (0 == (--time_out4))
                    {

                        // On timeout with fewer than 7 bytes, the write is reported as failed, and
                        // whatever arrived is logged.
                        if (rs232_njy.BytesToRead < 7)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                labp_6.Text = "Set " + html1_8 + " failed";
                            else
                                labp_6.Text = "设置" + html1_8 + " 失败";
                            int len = rs232_njy.BytesToRead;
                            byte[] Buffer = new byte[len];
                            int count = len > 0 ? rs232_njy.Read(Buffer, 0, len) : 0;//获取下位机数据写入数据缓冲区


                            recieve_id = "";
                            string byte1 = "";
                            for (int i = 0; i < len; i++)
                            {
                                byte1 = Buffer[i].ToString("X2");
                                recieve_id = recieve_id + byte1 + " ";
                            }
                            if (checkBox4.Checked)
                            {
                                Logrecieve("RX" + time_id + "，Recieve【" + len.ToString() + "】Bytes\r\n");
                                Logrecieve(recieve_id + "\r\n\r\n\r\n");
                            }
                        }

                        break;
                    }

                    if (rs232_njy.BytesToRead > 6)
                    {
                        int len = rs232_njy.BytesToRead;
                        byte[] Buffer = new byte[len];
                        int count = rs232_njy.Read(Buffer, 0, len);//获取下位机数据写入数据缓冲区

                        recieve_id = "";
                        string byte1 = "";
                        for (int i = 0; i < len; i++)
                        {
                            byte1 = Buffer[i].ToString("X2");
                            recieve_id = recieve_id + byte1 + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time_id + "，Recieve【" + len.ToString() + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // The reply must echo 0xFA in byte 2 and have 0 in byte 4.
                        if (Buffer[2] != 0xFA || Buffer[4] != 0)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                labp_6.Text = "Set " + html1_8 + " failed";
                            else
                                labp_6.Text = "设置" + html1_8 + " 失败";
                            break;
                        }
                        if (comboBox3.Text.Trim() == "English")
                            labp_6.Text = "Set " + html1_8 + "  OK";
                        else
                            labp_6.Text = "设置" + html1_8 + "成功";

                        break;
                    }
                }

            }
            catch
            {
                if (comboBox3.Text.Trim() == "简体中文")
                {
                    textBox2.Text = "状态：串口已断开，请重新打开串口";
                    label36.Text = "通讯失败";
                }
                else if (comboBox3.Text.Trim() == "English")
                {
                    textBox2.Text = "Status：Communication fail-，Data is Wrong";
                    label36.Text = "Communication fail";
                }
            }
        }

        /// <summary>
        /// On each tick, sends one 0xD6 calibration frame for the cell jz_n with an odd number in
        /// byte 4, then advances jz_n. The timer stops after the cell equal to numericUpDown34.
        /// timer_zjB_Tick sends the matching even numbers.
        /// </summary>
        private void timer_jzA_Tick(object sender, EventArgs e)
        {
            try
            {
            // The value is in millivolts and is parsed again on every tick, so an edit during the
            // run takes effect on the next cell. Non-numeric text throws here, into the catch.
            int v_vol = System.Convert.ToInt16(textBox22.Text.Trim());
            // The voltage goes out big-endian: byte 6 gets v_vol / 256 and byte 7 gets v_vol %
            // 256, whatever the variable names say. For example, 3300 gives 12 (0x0C) and 228
            // (0xE4).
            int vol_L = v_vol / 256;
            int vol_H = v_vol % 256;
            string html11 = comboBox3.Text.Trim() == "English" ? " calibrate" : "校准";
            byte[] jz_bytes = new byte[10];
            jz_bytes[0] = baotou;
            jz_bytes[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
            jz_bytes[2] = 0xD6;
            // Byte 3 is 4, which matches the four bytes 4 to 7 that follow, in the same way that 0
            // and 2 match the payloads of the other frames.
            jz_bytes[3] = 4;
            jz_bytes[5] = 2;
            jz_bytes[6] = (byte)vol_L;//电压
            jz_bytes[7] = (byte)vol_H;
            jz_bytes[9] = 0x0D;
            // For cell n this is 2n - 1, so cell 1 gives 1 and cell 3 gives 5. Byte 4 must be set
            // before the checksum below, which covers it.
            jz_bytes[4] = (byte)(2 * jz_n - 1);
            // The checksum covers bytes 0 to 7 and is placed at index 8, before the closing 0x0D.
            jz_bytes[8] = check(jz_bytes, 8);

            send_id = "";
            string aaaa2 = "";
            for (int i = 0; i < 10; i++)
            {
                aaaa2 = jz_bytes[i].ToString("X2");
                send_id = send_id + aaaa2 + " ";
            }
            // Passes the hex text and a label such as "3300mV-CELL1 calibrate" to
            // jiaozhuncs_write. In Chinese the suffix has no leading space.
            jiaozhuncs_write(send_id, v_vol.ToString() + "mV-CELL" + jz_n.ToString() + html11);

            jz_n++;
            // jz_n is compared after the increment. If it starts at 1 and numericUpDown34 is 4,
            // ticks send cells 1 to 4 and then the timer stops.
            if (jz_n > (int)numericUpDown34.Value)
            {
                timer_jzA.Enabled = false;
            }
            }
            catch
            {
                // A voltage or address that does not parse stops the run, once, instead of on every tick.
                timer_jzA.Enabled = false;
                // Both parses come before jz_n++, so a parse failure leaves jz_n on the cell that
                // was being sent.
                if (comboBox3.Text.Trim() == "English")
                    MessageBox.Show("Incorrect data entry!", "Prompt message");
                else
                    MessageBox.Show("数据输入有误!", "提示信息");
            }
        }

        /// <summary>
        /// Same as timer_jzA_Tick, but takes the voltage from textBox40 and puts 2 × jz_n in byte
        /// 4, so cell 1 gives 2 and cell 3 gives 6. It shares jz_n and numericUpDown34 with
        /// timer_jzA_Tick.
        /// </summary>
        private void timer_zjB_Tick(object sender, EventArgs e)
        {
            try
            {
            // Parsed on every tick, so an edit to textBox40 applies from the next cell. Text that
            // is not a number throws into the catch.
            int v_vol = System.Convert.ToInt16(textBox40.Text.Trim());
            int vol_L = v_vol / 256;
            int vol_H = v_vol % 256;
            string html11 = comboBox3.Text.Trim() == "English" ? " calibrate" : "校准";
            byte[] jz_bytes = new byte[10];
            jz_bytes[0] = baotou;
            jz_bytes[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
            jz_bytes[2] = 0xD6;
            jz_bytes[3] = 0x04;
            jz_bytes[5] = 2;
            jz_bytes[6] = (byte)vol_L;//电压
            jz_bytes[7] = (byte)vol_H;
            jz_bytes[9] = 0x0D;
            // The even number for cell n is set before the checksum, which covers it.
            jz_bytes[4] = (byte)(2 * jz_n);
            jz_bytes[8] = check(jz_bytes, 8);

            send_id = "";
            string aaaa2 = "";
            for (int i = 0; i < 10; i++)
            {
                aaaa2 = jz_bytes[i].ToString("X2");
                send_id = send_id + aaaa2 + " ";
            }
            jiaozhuncs_write(send_id, v_vol.ToString() + "mV-CELL" + jz_n.ToString() + html11);

            jz_n++;
            // Stops after the cell equal to numericUpDown34, as in the odd-cell loop.
            if (jz_n > (int)numericUpDown34.Value)
            {
                timer_zjB.Enabled = false;
            }
            }
            catch
            {
                // A voltage or address that does not parse stops the run, once, instead of on every tick.
                timer_zjB.Enabled = false;
                // The timer is already off here, so the message box is shown once rather than on
                // every tick.
                if (comboBox3.Text.Trim() == "English")
                    MessageBox.Show("Incorrect data entry!", "Prompt message");
                else
                    MessageBox.Show("数据输入有误!", "提示信息");
            }
        }

        /// <summary>
        /// Reads the charge-current coefficient with command 0xFE and shows it in textBox41 with
        /// three decimals, reporting status in label98.
        /// </summary>
        private void button196_Click(object sender, EventArgs e)
        {
            label98.Text = "";
            // Five timers are turned off before the port is used. They are not turned back on in
            // this handler.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            string time_id;
            time_id = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " "
            + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            // The timers are stopped before this check, so they stay off even when no exchange
            // takes place.
            if (com_njy == 0) return;
            byte[] bytes5 = new byte[8];
            try
            {

                rs232_njy.DiscardInBuffer();//清空接收缓冲区
                rs232_njy.DiscardOutBuffer();
                //发送第一条数据
                bytes5[0] = baotou;
                // This placeholder address is overwritten by the parsed address below, before the
                // checksum is computed.
                bytes5[1] = 1;
                bytes5[2] = 0xFE;
                bytes5[3] = 0;
                // 13 is the same 0x0D terminator the other frames use.
                bytes5[5] = 13;
                bytes5[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                // The checksum covers bytes 0 to 3 and is computed after the address is set, so
                // that the address is included.
                bytes5[4] = check(bytes5, 4);
                //发送6个
                send_id = "";

                string byte2 = "";

                for (int i = 0; i < 6; i++)
                {

                    // "X" with a leading zero added gives the same two-digit text as "X2".
                    byte2 = bytes5[i].ToString("X");
                    if (byte2.Length < 2) byte2 = "0" + byte2;
                    send_id = send_id + byte2 + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + time_id + "，Sent【6】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(bytes5, 0, 6);
                // The wait is 450 ms here, longer than the 350 ms the setting handlers use.
                Thread.Sleep(450);
                // This pass countdown is only reached when nothing is waiting. Since at least 5
                // bytes were present at the check below it, the first pass normally reads straight
                // away.
                int time_out = 20000;
                // If fewer than 5 bytes are waiting after the sleep, the read fails at once
                // without entering the polling loop.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read charge Current sampling coefficient failed";
                    else
                        label98.Text = "读取充电电流采样系数失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time_id + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == (--time_out))
                    {
                        break;
                    }
                    // Any waiting byte starts the read, and the loop ends after this single read.
                    if (rs232_njy.BytesToRead > 0)//读取数据  
                    {



                        int len = rs232_njy.BytesToRead;
                        // The fixed 300-byte buffer means indexes 6 and 7 exist even for a short
                        // reply. Read returns at most the bytes that are available.
                        byte[] Buffer = new byte[300];
                        int count = rs232_njy.Read(Buffer, 0, 300);//获取下位机数据写入数据缓冲区

                        // Each byte becomes two hex digits and a space. Removing the spaces and
                        // parsing the pairs writes the same bytes back, so lleren ends up equal to
                        // len.
                        string transcat = "";
                        string hex_string2 = "";
                        for (int i = 0; i < len; i++)
                        {
                            hex_string2 = Buffer[i].ToString("X");
                            if (hex_string2.Length == 1) hex_string2 = "0" + hex_string2;

                            transcat = transcat + hex_string2 + " ";
                        }
                        string fff = transcat.Replace(" ", "");
                        int lleren = fff.Length / 2;
                        int jishu = 0;
                        for (int i = 0; i < lleren; i++)
                        {
                            Buffer[i] = System.Convert.ToByte(fff.Substring(jishu * 2, 2), 16);
                            jishu++;
                        }

                        recieve_id = "";
                        string byte1 = "";
                        for (int i = 0; i < lleren; i++)
                        {
                            byte1 = Buffer[i].ToString("X");
                            if (byte1.Length < 2) byte1 = "0" + byte1;
                            recieve_id = recieve_id + byte1 + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time_id + "，Recieve【" + lleren.ToString() + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // Big-endian value in thousandths. For example, bytes 6..7 = 04 D2 give
                        // 1234, shown as 1.234. It is shown only from a whole 10-byte reply that
                        // echoes the command.
                        double num_A = (Buffer[7] + Buffer[6] * 256) / 1000.0;
                        // The echoed command and the length are checked here, not the checksum.
                        if (lleren >= 10 && Buffer[2] == 0xFE)
                        {
                            // "F3" keeps three decimals, so 1.5 is shown as 1.500.
                            textBox41.Text = num_A.ToString("F3");
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Read charge Current sampling coefficient  OK";
                            else
                                label98.Text =
                                    "读取充电电流采样系数成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Read charge Current sampling coefficient failed";
                            else
                                label98.Text = "读取充电电流采样系数失败";
                        }

                        // Only the first batch is used. Bytes that arrive later stay in the port
                        // buffer until the next DiscardInBuffer.
                        break;
                    }
                }
            }
            catch
            {
                // This catch picks its language from yuyan_cn, not from comboBox3 as the other
                // messages do.
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else
                    label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";
            }
        }
    }
}
