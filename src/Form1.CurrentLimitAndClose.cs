/*
 * Sends two kinds of command frames over the rs232_njy serial port, reads the pack serial number
 * on a one-shot timer, and writes chosen settings back to set.txt when the form closes.
 * button168_Click serves two buttons: it picks an on or off flag from the sender's name, sends an
 * 11-byte frame and reports the reply in label98. button169_Click sends a 7-byte query and shows
 * the returned value as a colored image in pictureBox14. Both click handlers first disable five
 * timers, return early when com_njy is 0, clear both port buffers, write the frame, sleep, then
 * read and parse one reply. timer_pack_Tick either hands control straight to timer_bms or requests
 * the serial number first, storing it in sn_now and pack_str_data.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Management;
using Excel = Microsoft.Office.Interop.Excel; //导入Excel对象
using System.Data;
using System.Data.SqlClient;//连接SQL Server
using System.Text;
using System.Drawing;

namespace dalrimex
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        private ComboBox comboBox5;
        private ComboBox comboBox8;
        private ComboBox comboBox2;
        private Label label36;
        private TextBox textBox2;
        /// <summary>
        /// Spaced upper-case hex text of the last frame sent, rebuilt before every write; for
        /// example 0x5E becomes "5E ".
        /// </summary>
        string send_id = "";
        /// <summary>
        /// Spaced hex text of the last reply, rebuilt from the received bytes before logging.
        /// </summary>
        string recieve_id = "";
        /// <summary>
        /// Only index 2 is used in this file: timer_pack_Tick skips the serial-number request once
        /// it is positive, and sets it to 2 after a good read.
        /// </summary>
        int[] read_t = new int[20];
        /// <summary>
        /// First byte of every frame built here; the same value 0x5E also marks the end of the
        /// serial-number text in timer_pack_Tick's reply scan.
        /// </summary>
        byte baotou = 0x5E;
        string prod_str;
        string sn_now = "";
        /// <summary>
        /// Indexed by the numeric value of comboBox10, so a value outside 0..19 throws at the store
        /// in timer_pack_Tick.
        /// </summary>
        string[] pack_str_data = new string[20];
        /// <summary>
        /// Set to 2 by comboBox2_Click; it is not read anywhere in this file.
        /// </summary>
        int cs_selec = 1;
        private PictureBox pictureBox14;
        private Button button167;
        private Button button168;
        private Label label143;
        private NumericUpDown numericUpDown11;
        private NumericUpDown numericUpDown8;
        private Button but_tt3;

        #region NJY BMS格式发送
       
/// <summary>
/// Runs for both button168 and button167 and tells them apart by the sender's Name; only byte 8 of
/// the frame and the message text differ.
/// </summary>
private void button168_Click(object sender, EventArgs e)
        {
            label98.Text = "";
            // These five timers are switched off and not re-enabled by this method, so any polling
            // they drive stays stopped after the click.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            String bmschar = "";
            if(comboBox3.Text.Trim()=="English") bmschar = "The total pressure is too high to enter the current limit mode.";
            else bmschar = "总压过高进入限流模式打开";
            // Built once, so the TX and RX log entries of one exchange carry the same "(yyyy-MM-dd
            // HH:mm:ss)" stamp.
            String currentTime = "(" + DateTime.Now.Year.ToString("0000") + "-"
               + DateTime.Now.Month.ToString("00") + "-"
               + DateTime.Now.Day.ToString("00") + " "
               + DateTime.Now.Hour.ToString("00") + ":"
               + DateTime.Now.Minute.ToString("00") + ":"
               + DateTime.Now.Second.ToString("00") + ")";
            // Returning here leaves label98 empty and sends nothing.
            if (com_njy == 0) return;
            // Layout: 0 header, 1 value from comboBox10, 2 command 0xFE, 3 payload length 5, 4..8
            // payload, 9 result of check, 10 terminator 0x0D.
            byte[] data_str = new byte[11];
            try
            {
                rs232_njy.DiscardInBuffer();//清空接收缓冲区
                rs232_njy.DiscardOutBuffer();//清空发送缓冲区

                data_str[0] = baotou;
                data_str[1] = 1;
                data_str[2] = 0xFE;
                data_str[3] = 5;
                data_str[4] = 0x11;
                data_str[5] = 0;
                data_str[6] = 0;
                data_str[7] = 0;
                data_str[8] = 1;

                // A sender that is not a Button throws InvalidCastException, which the catch below
                // turns into the communication-error dialog.
                Button but = (Button)sender;
                // A sender with any other name keeps the defaults set above, which match the
                // button168 frame with flag 1.
                if (but.Name == "button168")
                {
                    data_str[5] = 0;
                    data_str[6] = 0;
                    data_str[7] = 0;
                    // Byte 8 is the switch value: 1 from button168, 0 from button167.
                    data_str[8] = 1;
                    if (comboBox3.Text.Trim() == "English") bmschar = "The total pressure is too high to enter the current limit mode.";
                    else bmschar = "总压过高进入限流模式打开";
                }

                else if (but.Name == "button167")
                {
                    data_str[5] = 0;
                    data_str[6] = 0;
                    data_str[7] = 0;
                    data_str[8] = 0;
                    if (comboBox3.Text.Trim() == "English") bmschar = "The total pressure is too high and the current limit mode is turned off.";
                    else bmschar = "总压过高进入限流模式关闭";
                }

                data_str[10] = 0x0D;
                // Overwrites the placeholder 1 in byte 1. Text that is not a number throws and
                // ends in the catch. A value such as 300 fits Int16 but the unchecked byte cast
                // keeps only the low 8 bits, giving 44.
                data_str[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                // Runs after byte 1 is final, so check works on the frame as it will be sent; its
                // result fills the slot just before 0x0D.
                data_str[9] = check(data_str, 9);
                send_id = "";
                string c_str = "";
                for (int i = 0; i < 11; i++)
                {
                    c_str = Convert.ToString(data_str[i], 16).PadLeft(2, '0').ToUpper();
                    send_id += c_str + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + currentTime + "，Sent【11】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");

                }
                // Writes all 11 bytes, then waits 450 ms so the reply can arrive before
                // BytesToRead is checked.
                rs232_njy.Write(data_str, 0, 11);
                Thread.Sleep(450);
                int i_read = 20000;
                // Fewer than 5 waiting bytes counts as no reply, and the log records 0 bytes even
                // when 1 to 4 arrived.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + bmschar + " failed";
                    else label98.Text = "设置" + bmschar + "失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + currentTime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                // i_read limits the loop to 20000 passes rather than a time span. Since at least 5
                // bytes are already waiting, the first pass normally reads.
                while (true)
                {

                    if (0 == (i_read = i_read - 1))
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        // get_Count is taken before Read, so only that many bytes are converted
                        // and logged, even when Read returns more.
                        int get_Count = rs232_njy.BytesToRead;
                        byte[] buffer = new byte[300];
                        int n = rs232_njy.Read(buffer, 0, 300);
                        string str = "";
                        string ss_str = "";

                        // Each byte becomes exactly two hex digits, so after the spaces are
                        // removed num equals get_Count, and the loop below writes the same byte
                        // values back into buffer.
                        for (int i = 0; i < get_Count; i++)
                        {
                            ss_str = Convert.ToString(buffer[i], 16).PadLeft(2, '0').ToUpper();
                            str += ss_str + " ";
                        }
                        str = str.Replace(" ", "");
                        int num = str.Length / 2;
                        int index = 0;
                        for (int i = 0; i < num; ++i)
                        {
                            buffer[i] = Convert.ToByte(str.Substring(index * 2, 2), 16);
                            index++;
                        }
                        recieve_id = "";
                        String str16;

                        for (int i = 0; i < num; i++)
                        {
                            str16 = Convert.ToString(buffer[i], 16).PadLeft(2, '0').ToUpper();
                            recieve_id += str16 + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + currentTime + "，Recieve【" + num.ToString() + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // Success needs byte 2 of the reply to be 0xFE and byte 4 to be zero;
                        // anything else, including a shorter reply, reports failure.
                        if (buffer[2] == 0xFE && buffer[4] == 0)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + bmschar + "  OK";
                            else label98.Text = "设置" + bmschar + "成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + bmschar + " failed";
                            else label98.Text = "设置" + bmschar + "失败";
                        }
                        // Only the first chunk read is examined; bytes arriving later stay in the
                        // port buffer until the next DiscardInBuffer.
                        break;
                    }
                }
            }
            catch
            {
                // Port, parsing and cast errors all end in the same dialog; label98 keeps whatever
                // text it held before the exception.
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
				else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
                
            }
        }
    
        /// <summary>
        /// Sends a 7-byte query (command 0xFF, length 1, payload 0x11) and turns the 16-bit value
        /// in the reply into a gray, green or red image.
        /// </summary>
        private void button169_Click(object sender, EventArgs e)
        {
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            String bmschar = "";
            if (comboBox3.Text.Trim() == "English") bmschar = "Total pressure is too high to enter current limit mode";
            else bmschar = "总压过高进入限流模式";
            String currentTime = "(" + DateTime.Now.Year.ToString("0000") + "-"
              + DateTime.Now.Month.ToString("00") + "-"
              + DateTime.Now.Day.ToString("00") + " "
              + DateTime.Now.Hour.ToString("00") + ":"
              + DateTime.Now.Minute.ToString("00") + ":"
              + DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0) return;
            // Eight bytes are allocated, but only indices 0..6 are filled and written.
            byte[] data_str = new byte[8];
            try
            {
                rs232_njy.DiscardInBuffer();//清空接收缓冲区
                rs232_njy.DiscardOutBuffer();//清空发送缓冲区

                data_str[0] = baotou;
                data_str[1] = 1;
                data_str[2] = 0xFF;
                data_str[3] = 1;
                data_str[4] = 0x11;
                // The terminator is placed before check is called with 5, so bytes 0..4 are final
                // when check runs.
                data_str[6] = 0x0D;
                data_str[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                data_str[5] = check(data_str, 5);

                send_id = "";
                string c_str = "";
                for (int i = 0; i < 7; i++)
                {
                    c_str = Convert.ToString(data_str[i], 16).PadLeft(2, '0').ToUpper();
                    send_id += c_str + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + currentTime + "，Sent【7】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");

                }


                rs232_njy.Write(data_str, 0, 7);
                Thread.Sleep(450);
                int i_read = 20000;
                // Fewer than 5 bytes after 450 ms is reported as a read failure without changing
                // pictureBox14.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English") label98.Text = "Read " + bmschar + " failed";
                    else label98.Text = "读取" + bmschar + " 失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + currentTime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {

                    if (0 == (i_read = i_read - 1))
                    {
                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int get_Count = rs232_njy.BytesToRead;
                        // The value is read from bytes 7 and 8, so a reply shorter than 9 bytes is
                        // rejected and the image turns red.
                        if (get_Count < 9)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Read " + bmschar + "  fail";
                            else label98.Text = "读取" + bmschar + "失败";
                            pictureBox14.Image = dalrimex.Properties.Resources.red;
                            return;
                        }
                        byte[] buffer = new byte[300];
                        int n = rs232_njy.Read(buffer, 0, 300);
                        string str = "";
                        string ss_str = "";

                        for (int i = 0; i < get_Count; i++)
                        {
                            ss_str = Convert.ToString(buffer[i], 16).PadLeft(2, '0').ToUpper();
                            str += ss_str + " ";
                        }
                        str = str.Replace(" ", "");
                        int num = str.Length / 2;
                        int index = 0;
                        for (int i = 0; i < num; ++i)
                        {
                            buffer[i] = Convert.ToByte(str.Substring(index * 2, 2), 16);
                            index++;
                        }
                        recieve_id = "";
                        String str16;

                        for (int i = 0; i < num; i++)
                        {
                            str16 = Convert.ToString(buffer[i], 16).PadLeft(2, '0').ToUpper();
                            recieve_id += str16 + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + currentTime + "，Recieve【" + num.ToString() + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // Big-endian value with byte 7 as the high byte: 00 01 gives 1 (green), 00
                        // 00 gives 0 (gray), and 01 00 gives 256 (red), as does any other value.
                        double data_recieve = buffer[8] + buffer[7] * 256;
                        if (data_recieve == 0)
                        {
                            pictureBox14.Image = dalrimex.Properties.Resources.gray;
                        }
                        else if (data_recieve == 1)
                        {
                            pictureBox14.Image = dalrimex.Properties.Resources.green;
                        }
                        else
                        {
                            pictureBox14.Image = dalrimex.Properties.Resources.red;
                        }

                        // Reports success whenever at least 9 bytes arrived; the reply's command
                        // byte and terminator are not compared here.
                        if (comboBox3.Text.Trim() == "English") label98.Text = "Read " + bmschar + "  OK";
                        else label98.Text = "读取" + bmschar + "成功";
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
        /// Saves settings back into set.txt by fixed line positions. The file must already exist
        /// and have at least 11 lines, or the read or the index assignments throw. Lines 3, 4,
        /// 7..9 and 11 (the administrator password) keep their old contents. The file is read and written with the system default
        /// encoding.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
         
            string filename = Application.StartupPath + "\\set.txt";
            string[] data1 = File.ReadAllLines(filename, System.Text.Encoding.Default);
            data1[0] = comboBox5.Text.Trim();
            data1[1] = comboBox8.Text.Trim();
            data1[2] = comboBox4.Text.Trim();
        
            data1[5] = numericUpDown11.Value.ToString();
            data1[6] = comboBox2.SelectedIndex.ToString();
            data1[10] = numericUpDown8.Value.ToString();
            File.WriteAllLines(filename, data1, System.Text.Encoding.Default);
        }

        /// <summary>
        /// Works as a one-shot: it disables itself first, and only the paths that reach
        /// timer_bms.Enabled = true continue the cycle.
        /// </summary>
        private void timer_pack_Tick(object sender, EventArgs e)
        {
            timer_pack.Enabled = false;
            // A positive read_t[2] means the serial number was already read, so no frame is sent
            // and timer_bms is started directly.
            if (read_t[2] > 0)
            {
                timer_bms.Enabled = true;
            }
            else
            {
                String currentTime = "(" + DateTime.Now.Year.ToString("0000") + "-"
               + DateTime.Now.Month.ToString("00") + "-"
               + DateTime.Now.Day.ToString("00") + " "
               + DateTime.Now.Hour.ToString("00") + ":"
               + DateTime.Now.Minute.ToString("00") + ":"
               + DateTime.Now.Second.ToString("00") + ")";
                // Returning here leaves both timer_pack and timer_bms disabled.
                if (com_njy == 0) return;
                // Nine of the ten bytes are used: header, comboBox10 value, command 0xDC, length
                // 3, payload 6 0 0, check over bytes 0..6, then 0x0D.
                byte[] data_str = new byte[10];
                try
                {
                    data_str[0] = baotou;
                    data_str[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                    data_str[2] = 0xDC;
                    data_str[3] = 3;
                    data_str[4] = 6;
                    data_str[5] = 0;
                    data_str[6] = 0;
                    data_str[7] = check(data_str, 7);
                    data_str[8] = 0x0D;
                    send_id = "";
                    string c_str = "";
                    for (int i = 0; i < 9; i++)
                    {
                        c_str = Convert.ToString(data_str[i], 16).PadLeft(2, '0').ToUpper();
                        send_id += c_str + " ";
                    }
                    // Logging here follows checkBox3, while the click handlers follow checkBox4.
                    if (checkBox3.Checked)
                    {
                        Logsend("TX" + currentTime + "，Sent【9】Bytes\r\n");
                        Logsend(comboBox4.Text + ":" + send_id + "\r\n");

                    }
                    rs232_njy.Write(data_str, 0, 9);
                  
                    // Shorter wait and fewer loop passes than the click handlers. If nothing
                    // arrives, the loop ends without enabling timer_bms.
                    Thread.Sleep(150);
                    int i_read = 200;
                    while (true)
                    {

                        if (0 == (i_read = i_read - 1))
                        {
                            break;
                        }
                        if (rs232_njy.BytesToRead > 0)
                        {
                            int get_Count = rs232_njy.BytesToRead;
                            byte[] buffer = new byte[300];
                            // Reads exactly the bytes counted, so get_Count matches the data in
                            // buffer.
                            int n = rs232_njy.Read(buffer, 0, get_Count);



                            // The reply must repeat the 0xDC command byte; otherwise the loop ends
                            // and timer_bms stays off.
                            if (data_str[2] != buffer[2])
                            {
                                break;
                            }
                            // The last byte received must be 0x0D, or the method returns without
                            // storing anything.
                            if (buffer[get_Count - 1] != 0x0D)
                            {
                                return;
                            }
                            // The byte before the terminator must equal check over all earlier
                            // bytes. For a 40-byte reply, buffer[38] is compared with
                            // check(buffer, 38). The length is cast to byte, so lengths above 257
                            // wrap.
                            if (buffer[get_Count - 2] != check(buffer, (byte)(get_Count - 2)))
                            {
                                return;
                            }
                            recieve_id = "";
                            String str16;
                        
                            
                            for (int i = 0; i < get_Count; i++)
                            {
                                str16 = Convert.ToString(buffer[i], 16).PadLeft(2, '0').ToUpper();
                                recieve_id += str16 + " ";
                            }
                            if (checkBox3.Checked)
                            {
                                Logrecieve("RX" + currentTime + "，Recieve【" + get_Count.ToString() + "】Bytes\r\n");
                                Logrecieve(recieve_id + "\r\n\r\n\r\n");
                            }
                            String data_recieve = "";
                            byte[] ss_sn;
                            int sn_num = 0;
                            // Counts text bytes from index 6 until a 0x5E, taking at most 35. For
                            // example, text at bytes 6..17 followed by 0x5E at 18 gives sn_num 12.
                            for (int i = 6; i < 6 + 35; i++)
                            {
                                if (buffer[i] == 0x5E)
                                {
                                    break;
                                }
                                sn_num++;
                            }
                            for (int i = 6; i < (sn_num + 6); i++)
                            {
                                // On little-endian hardware each short gives the byte followed by
                                // zero, so ASCII decoding yields the character plus a '\0', which
                                // is removed below. Bytes of 0x80 and above decode as '?'.
                                ss_sn = BitConverter.GetBytes((short)buffer[i]);
                                data_recieve += Encoding.ASCII.GetString(ss_sn);
                            }
                            // Strips control characters and the '<' and '^' marks so only the
                            // printable serial text is kept and shown.
                            data_recieve = data_recieve.Replace("\0", "");
                            data_recieve = data_recieve.Replace("\r", "");
                            data_recieve = data_recieve.Replace("\n", "");
                            data_recieve = data_recieve.Replace("<", "");
                            data_recieve = data_recieve.Replace("^", "");

                            label143.Text = "SN:" + data_recieve;
                            // Text longer than 20 characters is split across two lines; a
                            // 26-character value shows 20 characters, then the last 6 after the
                            // indent.
                            if (data_recieve.Length > 20) label143.Text = "SN:" + data_recieve.Substring(0, 20) + "\r\n   " + data_recieve.Substring(20, data_recieve.Length - 20);
                            sn_now = data_recieve;
                            // Stored under the same comboBox10 value that was sent in byte 1; a
                            // value outside 0..19 throws and lands in the catch below.
                            pack_str_data[System.Convert.ToInt16(comboBox10.Text.Trim())] = data_recieve;
                            timer_bms.Enabled = true;
                            // Makes the next tick skip the request and go straight to timer_bms.
                            read_t[2] = 2;
                            break;
                        }
 
                    }
                }
                catch
                {
                    // Only the two listed languages update the status text; any other comboBox3
                    // value leaves it unchanged, and the timers stay off.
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
        #endregion

        /// <summary>
        /// Records the selected product text, relabels but_tt3 in the current language, and sets
        /// cs_selec to 2.
        /// </summary>
        private void comboBox2_Click(object sender, EventArgs e)
        {
            prod_str = comboBox2.Text;
            if (comboBox3.Text.Trim() == "English")
            {
                but_tt3.Text = "Load Origin";
            }
            else
            {
                but_tt3.Text = "导入出厂参数";
            }
            cs_selec = 2;
        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox7_Enter(object sender, EventArgs e)
        {

        }
    }
}
