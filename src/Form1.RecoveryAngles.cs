/*
 * Reads and writes device settings over the rs232_njy serial port, with one button handler per
 * action: an X value, a Y value, an installation mode, and a Z zero command. Every handler clears
 * label98, stops the five timers, builds a frame (baotou, the address from comboBox10, a check
 * byte from check, then 0x0D), writes it, sleeps 450 ms and handles one burst of reply. Reads send
 * 7 bytes with 255 in byte 2 and decode bytes 7–8 of a reply of at least 11 bytes. Writes send 11
 * bytes with 254 in byte 2 and count reply byte 4 == 0 as success. Results go to comboBox16,
 * textBox35, comboBox11 and label98, in English or Chinese per comboBox3, and frames are logged
 * through Logsend and Logrecieve when checkBox4 is ticked.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Security.Cryptography;
using Microsoft.Office.Interop.Excel;
using Care_Test;
using System.Management;
using Microsoft.Win32;
using System.Media;
using System.Timers;
using Excel = Microsoft.Office.Interop.Excel;



namespace dalrimex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each of the three write handlers casts its Value to int before building its frame.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDown38;
        /// <summary>
        /// Shows the installation mode decoded by button157_Click: a raw register value of 0, 1, or
        /// anything else maps to one of three fixed texts.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox11;
        /// <summary>
        /// Carries the Y value in both directions: button154_Click writes the decoded reading here,
        /// and button153_Click parses it back as a whole number that must lie in -90..90.
        /// </summary>
        private System.Windows.Forms.TextBox textBox35;
        /// <summary>
        /// Carries the X value in both directions: button152_Click fills it, and button151_Click
        /// parses it and accepts only -180..180.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox16;

        /// <summary>
        /// Reads the X value: sends baotou, address, 255, 1, 4, check, 0x0D. A reply of at least 11
        /// bytes with 255 in byte 2 is decoded as bytes 7 (high) and 8 (low) minus 180 and placed
        /// in comboBox16. Any exception in the exchange, including a non-numeric address, ends in
        /// the communication error box.
        /// </summary>
        private void button152_Click(object sender, EventArgs e)
        {
            
            label98.Text = "";
            // All five timers are switched off before the port is touched. Nothing in this handler
            // turns them back on, so they stay off on every exit path, errors included.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            string gong_neng = "";
            // gong_neng is spliced into every status text, e.g. "Read X-axis recovery indicator
            // failed". Any comboBox3 text other than exactly "English" after trimming selects the
            // Chinese wording.
            if (comboBox3.Text.Trim() == "English") { gong_neng = "X-axis recovery indicator"; }
            else { gong_neng = "X轴复原指标"; }
            // Timestamp of the form (yyyy-MM-dd HH:mm:ss), each part zero-padded by its format
            // string. It is used only as a prefix in the TX and RX log lines.
            string dqsj = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
       
            int n;
            int NumBytesRead;
            byte[] received;

            // When com_njy is 0 the handler returns silently, but the label has already been
            // cleared and the timers already stopped.
            if (com_njy == 0) return;
            // The array has eight slots, but only bytes 0–6 are filled and written; slot 7 stays 0
            // and is never sent.
            byte[] send = new byte[8];//发送数组
            try
            {
                // Clearing both buffers first means the BytesToRead count checked after the pause
                // reflects only what arrived after this request.
                rs232_njy.DiscardInBuffer(); //截断接收区的所有数据，跳过这些数据，放弃这次数据。
                rs232_njy.DiscardOutBuffer();//截断发送区的所有数据，跳过这些数据，放弃这次数据。
                send[0] = baotou;//固定
                send[1] = 1;
                send[2] = 255;
                send[3] = 1;
                // Byte 4 selects the register: 4 here, 5 for the Y read and 7 for the installation
                // mode. Bytes 2 and 3 (255, 1) are the same in all three reads.
                send[4] = 4;
                send[6] = 0x0D;
                // The address from comboBox10 overwrites the placeholder 1 above. Convert.ToInt16
                // throws on non-numeric text, which the outer catch reports. The byte cast keeps
                // only the low eight bits, so 257 goes out as 1.
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                // check is called only once bytes 0–4 hold their final values, including the
                // address. Its result fills slot 5, just ahead of the 0x0D terminator.
                send[5] = check(send, 5);
                send_id = "";
                string send_id1 = "";
                // send_id becomes upper-case two-digit hex with a space after each byte, e.g. an
                // address of 1 appears as "01 ", for the TX log.
                for (int j = 0; j < 7; j++)
                {
                    send_id1 = send[j].ToString("X2");
                    send_id = send_id + send_id1 + " ";
                }
                // With checkBox4 clear nothing is logged, but the exchange runs exactly the same.
                if (checkBox4.Checked)
                {

                    Logsend("TX" + dqsj + "，Sent【" + "7" + "】Bytes" + "\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                // Exactly seven bytes go out: header, address, 255, 1, register, check, 0x0D.
                rs232_njy.Write(send, 0, 7);
                // A fixed 450 ms pause on the calling thread gives the device time to answer. The
                // form does not respond during it.
                System.Threading.Thread.Sleep(450);
                n = 20000;
                // Fewer than five waiting bytes after the pause counts as no answer. The failure
                // text is shown, a zero-byte RX entry is logged, and nothing is decoded.
                if (rs232_njy.BytesToRead < 5)//判断串口缓冲的字节数量 
                {
                    if (comboBox3.Text.Trim() == "English") { label98.Text = "Read " + gong_neng + " failed"; }
                    else { label98.Text = "读取" + gong_neng + " 失败"; }
                    if (checkBox4.Checked)
                    {

                        Logrecieve("RX" + dqsj + "，Recieve【" + "0" + "】Bytes" + "\r\n\r\n\r\n");
                    }
                    return;
                }
                // n only bounds how often the loop can spin over an empty buffer. Since at least
                // five bytes were already waiting, the first pass normally takes the read branch
                // and leaves through one of its breaks.
                while (true)
                {
                    // Pre-decrement from 20000: the loop gives up after 19999 passes that find
                    // nothing, leaving label98 as it was.
                    if (0 == (n = (n - 1))) { break; }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        // rr is the count reported before Read. Only that many bytes are converted
                        // below even if more arrive in between, and a count above 300 would index
                        // past received and end in the catch.
                        int rr = rs232_njy.BytesToRead;
                        received = new byte[300];
                        // Read copies up to 300 bytes into a fresh zero-filled array, so slots
                        // past the reply read as 0.
                        NumBytesRead = rs232_njy.Read(received, 0, 300);//int read(byte[] b, int off, int len) 
                        string received_strsaa = "";//"" 空的字符串；不是空格
                        string recstr1aa = "";
                        // Turns the first rr bytes into hex text; the spaces are stripped next and
                        // each two-character pair is parsed back.
                        for (int j = 0; j < rr; j++)
                        {
                            recstr1aa = received[j].ToString("X2");
                            received_strsaa = received_strsaa + recstr1aa + " ";
                        }//16进制显示
                        received_strsaa = received_strsaa.Replace(" ", "");
                        // Each byte yields exactly two hex digits, so tt equals rr; e.g. 11 bytes
                        // give 22 characters and tt = 11.
                        int tt = received_strsaa.Length / 2;
                        int num = 0;
                        // Parsing the pairs writes the same values back into received[0..tt-1], so
                        // the bytes tested below are exactly those read from the port.
                        for (int i = 0; i < tt; i++)
                        {
                            received[i] = Convert.ToByte(received_strsaa.Substring(num * 2, 2), 16);
                            num++;
                        }
                        // recieve_id holds the reply as spaced hex for the RX log, in the same
                        // form as send_id.
                        recieve_id = "";
                        string recstr = "";
                        for (int j = 0; j < tt; j++)
                        {
                            recstr = received[j].ToString("X2");
                            recieve_id = recieve_id + recstr + " ";
                        }//16进制显示
                        if (checkBox4.Checked)
                        {

                            Logrecieve("RX" + dqsj + "，Recieve【" + tt.ToString() + "】Bytes" + "\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // Only a whole 11-byte register reply (function 255) holds the value.
                        if (tt < 11 || received[2] != 255)
                        {
                            if (comboBox3.Text.Trim() == "English") { label98.Text = "Read " + gong_neng + " failed"; }
                            else { label98.Text = "读取" + gong_neng + " 失败"; }
                            break;
                        }
                        // Big-endian 16-bit register minus 180. Bytes 7 = 0x01 and 8 = 0x0E give
                        // 256 + 14 = 270, shown as 90; 0x00 0x00 gives -180. No upper bound is
                        // applied, so 0xFFFF would show 65355.
                        Double suduX = (received[8] + 256 * received[7]) * 1.0 - 180;
                        // Overwrites comboBox16, the field button151_Click parses. An in-range
                        // reading followed by an unedited set therefore sends the same register
                        // value back: 90 becomes 270 again.
                        comboBox16.Text = suduX.ToString();
                        if (comboBox3.Text.Trim() == "English") { label98.Text = "Read " + gong_neng + "  OK"; }
                        else { label98.Text = "读取" + gong_neng + "成功"; }


                        // One decode ends the loop. Any later bytes stay in the port buffer until
                        // the next handler discards them.
                        break;
                    }
                }

            }
            catch
            {
                // Catches anything thrown during the exchange, such as a bad address or an
                // unusable port, and shows it as a line fault in the chosen language.
                if (comboBox3.Text.Trim() == "English") { MessageBox.Show("Communication error! Please check the communication line。", "Prompt information"); }
                else { MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息"); }
            }

        }

        /// <summary>
        /// Y counterpart of button152_Click: register byte 5, an offset of 90 instead of 180, and
        /// textBox35 as the target. The reply tests, status texts and logging behave the same.
        /// </summary>
        private void button154_Click(object sender, EventArgs e)
        {

            label98.Text = "";
            // The timers go off before the com_njy check, so even an early return leaves polling
            // stopped.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            string gong_neng = "";
            // Only this name changes the status wording; the Read/failed/OK framing around it is
            // shared with the X read.
            if (comboBox3.Text.Trim() == "English") { gong_neng = "Y-axis recovery indicator"; }
            else { gong_neng = "Y轴复原指标"; }
            string dqsj = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
    
            int n;
            int NumBytesRead;
            byte[] received;

            // A zero com_njy skips the exchange with no message; label98 stays empty.
            if (com_njy == 0) return;
            byte[] send = new byte[8];//发送数组
            try
            {
                rs232_njy.DiscardInBuffer(); //截断接收区的所有数据，跳过这些数据，放弃这次数据。
                rs232_njy.DiscardOutBuffer();//截断发送区的所有数据，跳过这些数据，放弃这次数据。
                send[0] = baotou;//固定
                send[1] = 1;
                send[2] = 255;
                send[3] = 1;
                // Register 5 selects the Y value; every other byte matches the X read frame.
                send[4] = 5;
                send[6] = 0x0D;
                // A parse failure here throws before anything is written, so the device sees no
                // request and the catch shows the line error.
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                send[5] = check(send, 5);
                send_id = "";
                string send_id1 = "";
                for (int j = 0; j < 7; j++)
                {
                    send_id1 = send[j].ToString("X2");
                    send_id = send_id + send_id1 + " ";
                }
                if (checkBox4.Checked)
                {

                    Logsend("TX" + dqsj + "，Sent【" + "7" + "】Bytes" + "\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(send, 0, 7);
                // Same blocking 450 ms wait as the other handlers; no read is attempted until it
                // ends.
                System.Threading.Thread.Sleep(450);
                n = 20000;
                // The five-byte threshold also guarantees the indexes tested below exist in the
                // reply rather than in the zero padding up to byte 4.
                if (rs232_njy.BytesToRead < 5)//判断串口缓冲的字节数量 
                {
                    if (comboBox3.Text.Trim() == "English") { label98.Text = "Read " + gong_neng + " failed"; }
                    else { label98.Text = "读取" + gong_neng + " 失败"; }
                    if (checkBox4.Checked)
                    {

                        Logrecieve("RX" + dqsj + "，Recieve【" + "0" + "】Bytes" + "\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == (n = (n - 1))) { break; }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        // Taken before Read, this count decides how many bytes are hex-converted
                        // and logged.
                        int rr = rs232_njy.BytesToRead;
                        received = new byte[300];
                        NumBytesRead = rs232_njy.Read(received, 0, 300);//int read(byte[] b, int off, int len) 
                        string received_strsaa = "";//"" 空的字符串；不是空格
                        string recstr1aa = "";
                        for (int j = 0; j < rr; j++)
                        {
                            recstr1aa = received[j].ToString("X2");
                            received_strsaa = received_strsaa + recstr1aa + " ";
                        }//16进制显示
                        received_strsaa = received_strsaa.Replace(" ", "");
                        // tt is always even-derived and equals the byte count, e.g. 13 bytes give
                        // 26 characters and tt = 13.
                        int tt = received_strsaa.Length / 2;
                        int num = 0;
                        for (int i = 0; i < tt; i++)
                        {
                            received[i] = Convert.ToByte(received_strsaa.Substring(num * 2, 2), 16);
                            num++;
                        }
                        recieve_id = "";
                        string recstr = "";
                        for (int j = 0; j < tt; j++)
                        {
                            recstr = received[j].ToString("X2");
                            recieve_id = recieve_id + recstr + " ";
                        }//16进制显示

                        if (checkBox4.Checked)
                        {

                            Logrecieve("RX" + dqsj + "，Recieve【" + tt.ToString() + "】Bytes" + "\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // Only a whole 11-byte register reply (function 255) holds the value.
                        if (tt < 11 || received[2] != 255)
                        {
                            if (comboBox3.Text.Trim() == "English") { label98.Text = "Read " + gong_neng + " failed"; }
                            else { label98.Text = "读取" + gong_neng + " 失败"; }
                            break;
                        }
                        // Offset 90: raw 0 shows -90, raw 180 (0x00 0xB4) shows 90, and raw 90
                        // shows 0.
                        Double suduY = (received[8] + 256 * received[7]) * 1.0 - 90;
                        // textBox35 is what button153_Click parses, so a read followed by an
                        // unedited set returns the same register value.
                        textBox35.Text = suduY.ToString();
                        if (comboBox3.Text.Trim() == "English") { label98.Text = "Read " + gong_neng + "  OK"; }
                        else { label98.Text = "读取" + gong_neng + "成功"; }


                        // Stops after the first decoded reply even though n has not run out.
                        break;
                    }
                }

            }
            catch
            {
                // Same bilingual line error as the other handlers, raised for any exception from
                // building the frame onward.
                if (comboBox3.Text.Trim() == "English") { MessageBox.Show("Communication error! Please check the communication line。", "Prompt information"); }
                else { MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息"); }
            }

        }

        /// <summary>
        /// Reads the installation mode with register byte 7. Bytes 7–8 are used raw with no offset
        /// and mapped 0 → horizontal, 1 → vertical, anything else → other in comboBox11, worded for
        /// the chosen language.
        /// </summary>
        private void button157_Click(object sender, EventArgs e)
        {

            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            string gong_neng = "";
            // The feature name feeds the status texts only; the mode text itself is chosen further
            // down.
            if (comboBox3.Text.Trim() == "English") { gong_neng = "Installation method"; }
            else { gong_neng = "安装方式"; }
            string dqsj = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";

            int n;
            int NumBytesRead;
            byte[] received;
            // A zero com_njy leaves comboBox11 untouched.
            if (com_njy == 0) return;
            byte[] send = new byte[8];//发送数组
            try
            {
                rs232_njy.DiscardInBuffer(); //截断接收区的所有数据，跳过这些数据，放弃这次数据。
                rs232_njy.DiscardOutBuffer();//截断发送区的所有数据，跳过这些数据，放弃这次数据。
                send[0] = baotou;//固定
                send[1] = 1;
                send[2] = 255;
                send[3] = 1;
                // Register 7 picks the mode; bytes 2 and 3 match the other reads.
                send[4] = 7;
                send[6] = 0x0D;
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                send[5] = check(send, 5);
                send_id = "";
                string send_id1 = "";
                for (int j = 0; j < 7; j++)
                {
                    send_id1 = send[j].ToString("X2");
                    send_id = send_id + send_id1 + " ";
                }
                if (checkBox4.Checked)
                {

                    Logsend("TX" + dqsj + "，Sent【" + "7" + "】Bytes" + "\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                // Seven bytes written, the unused eighth array slot excluded.
                rs232_njy.Write(send, 0, 7);
                System.Threading.Thread.Sleep(450);
                n = 20000;
                // Too short an answer leaves comboBox11 as it was and shows the read failure.
                if (rs232_njy.BytesToRead < 5)//判断串口缓冲的字节数量 
                {
                    if (comboBox3.Text.Trim() == "English") { label98.Text = "Read " + gong_neng + " failed"; }
                    else { label98.Text = "读取" + gong_neng + " 失败"; }
                    if (checkBox4.Checked)
                    {

                        Logrecieve("RX" + dqsj + "，Recieve【" + "0" + "】Bytes" + "\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == (n = (n - 1))) { break; }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        // The reply is taken in one Read; a reply split across arrivals after this
                        // point is not reassembled.
                        int rr = rs232_njy.BytesToRead;
                        received = new byte[300];
                        NumBytesRead = rs232_njy.Read(received, 0, 300);//int read(byte[] b, int off, int len) 
                        string received_strsaa = "";//"" 空的字符串；不是空格
                        string recstr1aa = "";
                        for (int j = 0; j < rr; j++)
                        {
                            recstr1aa = received[j].ToString("X2");
                            received_strsaa = received_strsaa + recstr1aa + " ";
                        }//16进制显示
                        received_strsaa = received_strsaa.Replace(" ", "");
                        int tt = received_strsaa.Length / 2;
                        int num = 0;
                        for (int i = 0; i < tt; i++)
                        {
                            received[i] = Convert.ToByte(received_strsaa.Substring(num * 2, 2), 16);
                            num++;
                        }
                        recieve_id = "";
                        string recstr = "";
                        for (int j = 0; j < tt; j++)
                        {
                            recstr = received[j].ToString("X2");
                            recieve_id = recieve_id + recstr + " ";
                        }//16进制显示

                        if (checkBox4.Checked)
                        {

                            Logrecieve("RX" + dqsj + "，Recieve【" + tt.ToString() + "】Bytes" + "\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // Only a whole 11-byte register reply (function 255) holds the value.
                        if (tt < 11 || received[2] != 255)
                        {
                            if (comboBox3.Text.Trim() == "English") { label98.Text = "Read " + gong_neng + " failed"; }
                            else { label98.Text = "读取" + gong_neng + " 失败"; }
                            break;
                        }
                        // No offset here: bytes 0x00 0x01 give 1 (vertical) and 0x00 0x00 give 0
                        // (horizontal); any value from 2 upwards counts as other.
                        Double suduX = (received[8] + 256 * received[7]) * 1.0;

                        // The Chinese texts set first are rewritten on the next line for the
                        // chosen language, so in English mode they are replaced by Level, Vertical
                        // or Other.
                        if (suduX == 0) comboBox11.Text = "水平";
                        else if (suduX == 1) comboBox11.Text = "垂直";
                        else comboBox11.Text = "其他";
                        // Both branches set the status label and comboBox11 together, so the two
                        // always use the same language.
                        if (comboBox3.Text.Trim() == "English") { label98.Text = "Read " + gong_neng + "  OK"; if (suduX == 0) comboBox11.Text = "Level"; else if (suduX == 1) comboBox11.Text = "Vertical"; else comboBox11.Text = "Other"; }
                        else { label98.Text = "读取" + gong_neng + "成功"; if (suduX == 0) comboBox11.Text = "水平"; else if (suduX == 1) comboBox11.Text = "垂直"; else comboBox11.Text = "其他"; }


                        break;
                    }
                }


            }
            catch
            {
                if (comboBox3.Text.Trim() == "English") { MessageBox.Show("Communication error! Please check the communication line。", "Prompt information"); }
                else { MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息"); }
            }

        }

        /// <summary>
        /// Writes the X value. The comboBox16 number is shifted by +180 into 0..360 and sent
        /// big-endian in an 11-byte frame: baotou, address, 254, 5, 4, 0, 0, high, low, check,
        /// 0x0D. Success means the reply has 254 in byte 2 and 0 in byte 4.
        /// </summary>
        private void button151_Click(object sender, EventArgs e)
        {
            
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            string gong_neng = "";
            if (comboBox3.Text.Trim() == "English") { gong_neng = "X-axis recovery indicator"; }
            else { gong_neng = "X轴复原指标"; }
            string dqsj = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";


            int n;
            int NumBytesRead;
            byte[] received;

            if (com_njy == 0) return;
            // All eleven slots are filled and written, unlike the 8-slot read arrays.
            byte[] send = new byte[11];//发送数组
            try
            {
                // The buffers are cleared before the input is validated, so a rejected value still
                // discards pending port data.
                rs232_njy.DiscardInBuffer(); //截断接收区的所有数据，跳过这些数据，放弃这次数据。
                rs232_njy.DiscardOutBuffer();//截断发送区的所有数据，跳过这些数据，放弃这次数据。
                send[0] = baotou;//固定
                send[1] = 1;
                // 254 marks a write, against 255 for the reads. Byte 3 is 5, and byte 4 names the
                // same register numbers the reads use, here 4.
                send[2] = 254;
                send[3] = 5;
                send[4] = 4;
                send[5] = 0;

                int bb = (int)numericUpDown38.Value;

                try
                {
                    send[5] = 0;
                    send[6] = 0;
                    // Encoding before the range check does no harm, because an out-of-range value
                    // returns before anything is sent. E.g. 90 → 270 → high 1, low 14; -180 → 0 →
                    // 0, 0; 180 → 360 → 1, 104.
                    send[7] = (byte)((Convert.ToInt32(comboBox16.Text) + 180) / 256);//限制一下
                    send[8] = (byte)((Convert.ToInt32(comboBox16.Text) + 180) % 256);
                    // Bounds are inclusive: -180 and 180 pass, while 181 is refused with a
                    // Chinese-only message and nothing reaches the port.
                    if (Convert.ToInt32(comboBox16.Text) < -180 || Convert.ToInt32(comboBox16.Text) > 180)
                    {
                        MessageBox.Show("数据输入有误要在-180--180之间，请重新输入。", "提示信息");
                        return;
                    }
                }
                catch
                {
                    // Empty or non-integer text makes Convert.ToInt32 throw. This inner catch
                    // shows a Chinese-only input message and returns, so the outer line-error box
                    // is not shown.
                    MessageBox.Show("数据输入有误，请重新输入。", "提示信息");
                    return;
                }
                // The terminator sits in the last slot, after the check byte at index 9.
                send[10] = 0x0D;
                // The address is placed after the data bytes but before check, so check runs over
                // the final contents of bytes 0–8.
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                send[9] = check(send, 9);
                send_id = "";
                string send_id1 = "";
                for (int i = 0; i < 11; i++)
                {
                    send_id1 = send[i].ToString("X2");
                    send_id = send_id + send_id1 + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + dqsj + "，Sent【" + "11" + "】Bytes" + "\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                // Eleven bytes go out, with the check at index 9 and the terminator at 10.
                rs232_njy.Write(send, 0, 11);
                //等待450ms
                System.Threading.Thread.Sleep(450);
                n = 20000;
                // For a write, a short or missing reply is reported as a set failure rather than a
                // read failure.
                if (rs232_njy.BytesToRead < 5)//判断串口缓冲的字节数量 
                {
                    if (comboBox3.Text.Trim() == "English") { label98.Text = "Set " + gong_neng + " failed"; }
                    else { label98.Text = "设置" + gong_neng + "失败"; }
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + dqsj + "，Recieve【" + "0" + "】Bytes" + "\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == (n = (n - 1))) { break; }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int rr = rs232_njy.BytesToRead;
                        received = new byte[300];
                        NumBytesRead = rs232_njy.Read(received, 0, 300);//int read(byte[] b, int off, int len) 
                        string received_strsaa = "";//"" 空的字符串；不是空格
                        string recstr1aa = "";
                        for (int j = 0; j < rr; j++)
                        {
                            recstr1aa = received[j].ToString("X2");
                            received_strsaa = received_strsaa + recstr1aa + " ";
                        }//16进制显示
                        received_strsaa = received_strsaa.Replace(" ", "");
                        // As in the reads, tt ends up equal to the byte count taken before Read.
                        int tt = received_strsaa.Length / 2;
                        int num = 0;
                        for (int i = 0; i < tt; i++)
                        {
                            received[i] = Convert.ToByte(received_strsaa.Substring(num * 2, 2), 16);
                            num++;
                        }
                        recieve_id = "";
                        string recstr = "";
                        for (int j = 0; j < tt; j++)
                        {
                            recstr = received[j].ToString("X2");
                            recieve_id = recieve_id + recstr + " ";
                        }//16进制显示
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + dqsj + "，Recieve【" + tt.ToString() + "】Bytes" + "\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // There is no length test beyond the earlier five-byte minimum. Byte 2
                        // must be 254 and byte 4 must be 0; any other value shows the set as
                        // failed.
                        if (received[2] == 254 && received[4] == 0)
                        {
                            if (comboBox3.Text.Trim() == "English") { label98.Text = "Set " + gong_neng + "  OK"; }
                            else { label98.Text = "设置" + gong_neng + "成功"; }
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English") { label98.Text = "Set " + gong_neng + " failed"; }
                            else { label98.Text = "设置" + gong_neng + "失败"; }
                        }



                        // The first reply decides the outcome; nothing is retried.
                        break;
                    }
                }

            }
            catch
            {
                // Input errors are handled by the inner catch above, so this box appears only for
                // failures in the port exchange or address parsing.
                if (comboBox3.Text.Trim() == "English") { MessageBox.Show("Communication error! Please check the communication line。", "Prompt information"); }
                else { MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息"); }
            }

        }

        /// <summary>
        /// Writes the Y value: the textBox35 number must be an integer in -90..90. It is shifted by
        /// +90 and sent in the same 11-byte write frame with register byte 5, and success is judged
        /// like the X write.
        /// </summary>
        private void button153_Click(object sender, EventArgs e)
        {
            
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            string gong_neng = "";
            if (comboBox3.Text.Trim() == "English") { gong_neng = "Y-axis recovery indicator"; }
            else { gong_neng = "Y轴复原指标"; }
            string dqsj = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";


            int n;
            int NumBytesRead;
            byte[] received;
            if (com_njy == 0) return;
            byte[] send = new byte[11];//发送数组
            try
            {
                rs232_njy.DiscardInBuffer(); //截断接收区的所有数据，跳过这些数据，放弃这次数据。
                rs232_njy.DiscardOutBuffer();//截断发送区的所有数据，跳过这些数据，放弃这次数据。
                send[0] = baotou;//固定
                send[1] = 1;
                send[2] = 254;
                send[3] = 5;
                // Register 5 pairs this write with the Y read in button154_Click.
                send[4] = 5;
                send[5] = 0;

                int bb = (int)numericUpDown38.Value;

                try
                {
                    send[5] = 0;
                    send[6] = 0;
                    // E.g. 45 → 135 → high 0, low 135; -90 → 0 → 0, 0; 90 → 180. Every accepted
                    // value stays below 256, so the high byte is 0.
                    send[7] = (byte)((Convert.ToInt32(textBox35.Text) + 90) / 256);//限制一下
                    send[8] = (byte)((Convert.ToInt32(textBox35.Text) + 90) % 256);
                    // Inclusive bounds: -90 and 90 pass, while 91 or -91 shows the Chinese-only
                    // range message and returns before the write.
                    if (Convert.ToInt32(textBox35.Text) < -90 || Convert.ToInt32(textBox35.Text) > 90)
                    {
                        MessageBox.Show("数据输入有误要在-90--90之间，请重新输入。", "提示信息");
                        return;
                    }
                }
                catch
                {
                    // Non-numeric or empty text returns here without touching the port.
                    MessageBox.Show("数据输入有误，请重新输入。", "提示信息");
                    return;
                }
                send[10] = 0x0D;
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                // check again sees the final address and data bytes before it fills slot 9.
                send[9] = check(send, 9);
                send_id = "";
                string send_id1 = "";
                for (int i = 0; i < 11; i++)
                {
                    send_id1 = send[i].ToString("X2");
                    send_id = send_id + send_id1 + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + dqsj + "，Sent【" + "11" + "】Bytes" + "\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(send, 0, 11);
                //等待450ms
                System.Threading.Thread.Sleep(450);
                n = 20000;
                // Same five-byte threshold as the other handlers; below it the Y set is reported
                // as failed.
                if (rs232_njy.BytesToRead < 5)//判断串口缓冲的字节数量 
                {
                    if (comboBox3.Text.Trim() == "English") { label98.Text = "Set " + gong_neng + " failed"; }
                    else { label98.Text = "设置" + gong_neng + "失败"; }
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + dqsj + "，Recieve【" + "0" + "】Bytes" + "\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == (n = (n - 1))) { break; }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int rr = rs232_njy.BytesToRead;
                        received = new byte[300];
                        NumBytesRead = rs232_njy.Read(received, 0, 300);//int read(byte[] b, int off, int len) 
                        string received_strsaa = "";//"" 空的字符串；不是空格
                        string recstr1aa = "";
                        for (int j = 0; j < rr; j++)
                        {
                            recstr1aa = received[j].ToString("X2");
                            received_strsaa = received_strsaa + recstr1aa + " ";
                        }//16进制显示
                        received_strsaa = received_strsaa.Replace(" ", "");
                        int tt = received_strsaa.Length / 2;
                        int num = 0;
                        for (int i = 0; i < tt; i++)
                        {
                            received[i] = Convert.ToByte(received_strsaa.Substring(num * 2, 2), 16);
                            num++;
                        }
                        recieve_id = "";
                        string recstr = "";
                        for (int j = 0; j < tt; j++)
                        {
                            recstr = received[j].ToString("X2");
                            recieve_id = recieve_id + recstr + " ";
                        }//16进制显示
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + dqsj + "，Recieve【" + tt.ToString() + "】Bytes" + "\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // The acknowledgement test matches the X write: 254 echoed in byte 2 and 0
                        // in byte 4.
                        if (received[2] == 254 && received[4] == 0)
                        {
                            if (comboBox3.Text.Trim() == "English") { label98.Text = "Set " + gong_neng + "  OK"; }
                            else { label98.Text = "设置" + gong_neng + "成功"; }
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English") { label98.Text = "Set " + gong_neng + " failed"; }
                            else { label98.Text = "设置" + gong_neng + "失败"; }
                        }



                        // Ends after evaluating one reply, leaving the label with either the OK or
                        // the failed text.
                        break;
                    }
                }

            }
            catch
            {
                if (comboBox3.Text.Trim() == "English") { MessageBox.Show("Communication error! Please check the communication line。", "Prompt information"); }
                else { MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息"); }
            }

        }

        /// <summary>
        /// Sends the Z zero command: the same 11-byte write frame with register byte 6 and all four
        /// data bytes 0. No input is parsed except the address, and the reply is judged like the
        /// other writes.
        /// </summary>
        private void button155_Click(object sender, EventArgs e)
        {

            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            string gong_neng = "";
            if (comboBox3.Text.Trim() == "English") { gong_neng = "Z axis zero"; }
            else { gong_neng = "Z轴归零"; }
            string dqsj = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";


            int n;
            int NumBytesRead;
            byte[] received;

            if (com_njy == 0) return;
            byte[] send = new byte[11];//发送数组
            try
            {
                rs232_njy.DiscardInBuffer(); //截断接收区的所有数据，跳过这些数据，放弃这次数据。
                rs232_njy.DiscardOutBuffer();//截断发送区的所有数据，跳过这些数据，放弃这次数据。
                send[0] = baotou;//固定
                send[1] = 1;
                send[2] = 254;
                send[3] = 5;
                // Register 6 has no read counterpart among these handlers; only this command frame
                // uses it.
                send[4] = 6;
                send[5] = 0;

                int bb = (int)numericUpDown38.Value;

                try
                {
                    send[5] = 0;
                    send[6] = 0;
                    // The data is fixed at zero, so this command never depends on what the user
                    // typed into the value fields.
                    send[7] = 0;
                    send[8] = 0;
                }
                catch
                {
                    MessageBox.Show("数据输入有误，请重新输入。", "提示信息");
                    return;
                }
                send[10] = 0x0D;
                // The address is the only user input in this frame, and a bad value there reaches
                // the outer catch.
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                send[9] = check(send, 9);
                send_id = "";
                string send_id1 = "";
                for (int i = 0; i < 11; i++)
                {
                    send_id1 = send[i].ToString("X2");
                    send_id = send_id + send_id1 + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + dqsj + "，Sent【" + "11" + "】Bytes" + "\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                // Written as a full 11-byte frame even though its data bytes are all zero.
                rs232_njy.Write(send, 0, 11);
                //等待450ms
                System.Threading.Thread.Sleep(450);
                n = 20000;
                // Too few bytes after the wait shows the zeroing as failed and logs a zero-byte RX
                // entry.
                if (rs232_njy.BytesToRead < 5)//判断串口缓冲的字节数量 
                {
                    if (comboBox3.Text.Trim() == "English") { label98.Text = "Set " + gong_neng + " failed"; }
                    else { label98.Text = "设置" + gong_neng + "失败"; }
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + dqsj + "，Recieve【" + "0" + "】Bytes" + "\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == (n = (n - 1))) { break; }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int rr = rs232_njy.BytesToRead;
                        received = new byte[300];
                        NumBytesRead = rs232_njy.Read(received, 0, 300);//int read(byte[] b, int off, int len) 
                        string received_strsaa = "";//"" 空的字符串；不是空格
                        string recstr1aa = "";
                        for (int j = 0; j < rr; j++)
                        {
                            recstr1aa = received[j].ToString("X2");
                            received_strsaa = received_strsaa + recstr1aa + " ";
                        }//16进制显示
                        received_strsaa = received_strsaa.Replace(" ", "");
                        int tt = received_strsaa.Length / 2;
                        int num = 0;
                        for (int i = 0; i < tt; i++)
                        {
                            received[i] = Convert.ToByte(received_strsaa.Substring(num * 2, 2), 16);
                            num++;
                        }
                        recieve_id = "";
                        string recstr = "";
                        for (int j = 0; j < tt; j++)
                        {
                            recstr = received[j].ToString("X2");
                            recieve_id = recieve_id + recstr + " ";
                        }//16进制显示
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + dqsj + "，Recieve【" + tt.ToString() + "】Bytes" + "\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // Success needs 254 in byte 2 and 0 in byte 4; any other value there shows
                        // the zeroing as failed.
                        if (received[2] == 254 && received[4] == 0)
                        {
                            if (comboBox3.Text.Trim() == "English") { label98.Text = "Set " + gong_neng + "  OK"; }
                            else { label98.Text = "设置" + gong_neng + "成功"; }
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English") { label98.Text = "Set " + gong_neng + " failed"; }
                            else { label98.Text = "设置" + gong_neng + "失败"; }
                        }



                        break;
                    }
                }

            }
            catch
            {
                // Reports only exchange or address errors; the zero data cannot trigger the inner
                // input message.
                if (comboBox3.Text.Trim() == "English") { MessageBox.Show("Communication error! Please check the communication line。", "Prompt information"); }
                else { MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息"); }
            }

        }
    }
}
