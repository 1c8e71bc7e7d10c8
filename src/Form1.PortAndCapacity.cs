/*
 * Drives a device on the serial port rs232_njy and reports each exchange to the form.
 * button93_Click opens or closes the port and sets the com_njy flag, and every sending method
 * returns at once while that flag is 0. The senders send either a frame the caller gives as hex
 * text or an 8-byte frame built from form controls and sealed by check. Each then waits 200 ms,
 * treats fewer than 5 waiting bytes as no reply, reads the reply, and judges one reply byte to
 * write an OK or failed line in a text box or label. checkBox4 turns on logging through Logsend
 * and Logrecieve, comboBox3 selects English or Chinese texts, and the fields send_id and
 * recieve_id keep the last frames as hex text.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using Excel = Microsoft.Office.Interop.Excel;

using System.Management;

namespace dalrimex
{
    public partial class Form1 : Form
    {      
        /// <summary>
        /// Sends the first nine bytes of id, given as hex text, and appends ming with a failed or
        /// OK text to richTextBox3. The OK line is written only when the reply's sixth byte is one
        /// of the listed odd codes and id has "DB" at characters 6–7.
        /// </summary>
        private void nd543_write(string id, string ming)//NJY485有交互命令
        {                        
            string time;

            byte[] buf_pcb = new byte[9];
            byte[] recieve_buf_njy = new byte[300];
            int Number;

            string _char = null;
            string _char1 = null;

            int length = 0;

            string string_recieve = null;

            long recie_len;
            long recie_1;

            string test_buf = null;

            // Builds the "(yyyy-MM-dd HH:mm:ss)" stamp that starts every log line of this
            // exchange, with each field zero-padded to its width.
            time = "(" + "" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";

            if (com_njy == 0) { return; }

            #region 整串命令发送及回复
            // Clears both buffers so that bytes left from an earlier exchange are not read as this
            // reply.
            rs232_njy.DiscardInBuffer();
            rs232_njy.DiscardOutBuffer();

            // After spaces are removed, id must hold at least 18 hex digits, or Substring throws;
            // this method has no try, so the exception goes to the caller. Any digits after the
            // eighteenth are not sent.
            buf_pcb[0] = Convert.ToByte(id.Replace(" ", "").Substring(0, 2), 16);
            buf_pcb[1] = Convert.ToByte(id.Replace(" ", "").Substring(2, 2), 16);
            buf_pcb[2] = Convert.ToByte(id.Replace(" ", "").Substring(4, 2), 16);
            buf_pcb[3] = Convert.ToByte(id.Replace(" ", "").Substring(6, 2), 16);
            buf_pcb[4] = Convert.ToByte(id.Replace(" ", "").Substring(8, 2), 16);
            buf_pcb[5] = Convert.ToByte(id.Replace(" ", "").Substring(10, 2), 16);
            buf_pcb[6] = Convert.ToByte(id.Replace(" ", "").Substring(12, 2), 16);
            buf_pcb[7] = Convert.ToByte(id.Replace(" ", "").Substring(14, 2), 16);
            buf_pcb[8] = Convert.ToByte(id.Replace(" ", "").Substring(16, 2), 16);

            send_id = "";
            // Formats the nine bytes as "XX " each, padding a single digit with a leading zero
            // (0x0D becomes "0D "), so send_id ends with one trailing space.
            for (int i = 0; i < 9; i++)
            {
                _char = buf_pcb[i].ToString("X");
                if (_char.Length < 2)
                    _char = "0" + _char;
                send_id = send_id + _char + " ";
            }

            if (checkBox4.Checked)
            {
                Logsend("TX" + time + "，Sent【9】Bytes\r\n");
                Logsend(comboBox4.Text + ":" + send_id + "\r\n");
            }

            rs232_njy.Write(buf_pcb, 0, 9);

            // The 200 ms pause gives the device time to answer; fewer than 5 bytes waiting after
            // it counts as no reply, and only the failed line and a zero-byte log entry are
            // written.
            Thread.Sleep(200);
            if (comboBox3.Text.Trim() == "English")
            { _char = " Failed"; }
            else
            {
                _char = "失败";
            }
            if (rs232_njy.BytesToRead < 5)
            {
                richTextBox3.Text = richTextBox3.Text + ming + _char + "\r\n";
                if (checkBox4.Checked)
                {
                    Logrecieve("RX" + time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                }
                return;
            }
            // Polls up to 20000 times with no delay and stops after the first read. Because at
            // least 5 bytes were waiting, the first pass normally finds data.
            for (Number = 20000; Number != 0; Number--)
            {
                if (rs232_njy.BytesToRead > 0)
                {
                    string_recieve = "";
                    // length is taken from BytesToRead before Read, and only that many bytes are
                    // turned into hex text below.
                    length = rs232_njy.BytesToRead;
                    rs232_njy.Read(recieve_buf_njy, 0, 300);
                    for (int i = 0; i < length; i++)
                    {
                        _char1 = recieve_buf_njy[i].ToString("X");
                        if (_char1.Length == 1)
                            _char1 = "0" + _char1;
                        string_recieve = string_recieve + _char1 + " ";
                    }
                    // Strips the spaces and parses the hex back into the same buffer, so recie_len
                    // equals length, and bytes 0..recie_len-1 keep their values.
                    string_recieve = string_recieve.Replace(" ", "");
                    recie_len = string_recieve.Length / 2; //帧长度
                    recie_1 = 0;
                    for (int i = 0; i < recie_len; i++) //数据先放到缓冲区
                    {
                        recieve_buf_njy[i] = Convert.ToByte(string_recieve.Substring((int)(recie_1 * 2), 2), 16);
                        recie_1 = recie_1 + 1;
                    }

                    // recieve_id keeps three characters per byte ("XX "), so byte k starts at
                    // character 3k; the checks below read characters 15–16, the sixth byte.
                    recieve_id = "";
                    test_buf = "";
                    for (int i = 0; i < recie_len; i++)
                    {
                        test_buf = recieve_buf_njy[i].ToString("X");
                        if (test_buf.Length < 2)
                            test_buf = "0" + test_buf;
                        recieve_id = recieve_id + test_buf + " ";
                    }
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【" + recie_len + "】Bytes\r\n");
                        Logrecieve(recieve_id + "\r\n\r\n\r\n");
                    }

                    if (comboBox3.Text.Trim() == "English")
                    { _char = " OK"; }
                    else
                    {
                        _char = "成功";
                    }

                    // A reply too short to hold the sixth byte adds nothing, like an unlisted code.
                    if (recie_len < 6)
                        break;
                    #region 加入写入判断说明
                    // id is read as passed, spaces included, so characters 6–7 are its third byte
                    // when id is written with one space between bytes, and its fourth byte when it
                    // has no spaces.
                    if (id.Substring(6, 2) == "DB" && (recieve_id.Substring(15, 2) == "01"))
                    { richTextBox3.Text = richTextBox3.Text + ming + _char + "\r\n"; }

                    if (id.Substring(6, 2) == "DB" && (recieve_id.Substring(15, 2) == "03"))
                    { richTextBox3.Text = richTextBox3.Text + ming + _char + "\r\n"; }

                    if (id.Substring(6, 2) == "DB" && (recieve_id.Substring(15, 2) == "05"))
                    { richTextBox3.Text = richTextBox3.Text + ming + _char + "\r\n"; }

                    if (id.Substring(6, 2) == "DB" && (recieve_id.Substring(15, 2) == "07"))
                    { richTextBox3.Text = richTextBox3.Text + ming + _char + "\r\n"; }

                    if (id.Substring(6, 2) == "DB" && (recieve_id.Substring(15, 2) == "09"))
                    { richTextBox3.Text = richTextBox3.Text + ming + _char + "\r\n"; }

                    if (id.Substring(6, 2) == "DB" && (recieve_id.Substring(15, 2) == "0D"))
                    { richTextBox3.Text = richTextBox3.Text + ming + _char + "\r\n"; }

                    if (id.Substring(6, 2) == "DB" && (recieve_id.Substring(15, 2) == "15"))
                    { richTextBox3.Text = richTextBox3.Text + ming + _char + "\r\n"; }

                    if (id.Substring(6, 2) == "DB" && (recieve_id.Substring(15, 2) == "17"))
                    { richTextBox3.Text = richTextBox3.Text + ming + _char + "\r\n"; }

                    if (id.Substring(6, 2) == "DB" && (recieve_id.Substring(15, 2) == "0F"))
                    { richTextBox3.Text = richTextBox3.Text + ming + _char + "\r\n"; }

                    if (id.Substring(6, 2) == "DB" && (recieve_id.Substring(15, 2) == "11"))
                    { richTextBox3.Text = richTextBox3.Text + ming + _char + "\r\n"; }

                    if (id.Substring(6, 2) == "DB" && (recieve_id.Substring(15, 2) == "13"))
                    { richTextBox3.Text = richTextBox3.Text + ming + _char + "\r\n"; }
                    #endregion

                    // Leaves the loop after the first reply whatever its code. A code outside the
                    // list appends nothing, so richTextBox3 then shows neither OK nor failed for
                    // ming.
                    break;
                }
            }
            #endregion
        }

        /// <summary>
        /// XORs the first len bytes and also adds them as an int, then XORs the two results and
        /// keeps the low byte. Example: {0xFF, 0x01} gives XOR 0xFE and sum 0x100, and (0xFE ^
        /// 0x100) &amp; 0xFF = 0xFE. With no carries the sum equals the XOR and the result is 0, as
        /// for {0x10, 0x20}.
        /// </summary>
        private byte check(byte[] buf, byte len)//校验
        {
            byte i = 0;
            byte check = 0;
            int check1=0;
               
            for (i = 0; i < len; i++)
            {
                check ^= buf[i];
                check1 += buf[i];
            }
            check = (byte)((check ^ check1) & 0xFF);
            return check;
        }

        /// <summary>
        /// Adds len bytes starting at index d and keeps the low 8 bits. Example: d = 2, len = 3
        /// over 0x80, 0x90, 0x10 sums to 0x120, giving 0x20. buf must hold at least d + len bytes.
        /// </summary>
        private int checksum(byte[] buf,int len,int d) //校验
        {
            int i;
            int check1 = 0;

            for (i = d; i < len+d; i++)
            {
                check1 += buf[i];
            }
            return check1 & 0xFF;
        }

        /// <summary>
        /// ASCII 帧校验：buf[1..last] 之和取 16 位补码，与回复的校验方法相同。
        /// The checksum of the ASCII frames: the two's complement of the 16-bit sum of buf[1..last]
        /// (everything after '~'), as the reply checks compute it.
        /// </summary>
        private int getsum16checkcode(byte[] buf, int last) //校验
        {
            int sum = 0;
            for (int i = 1; i <= last; i++)
            {
                sum += buf[i];
            }
            // Example: a sum of 0x0123 gives 0x10000 - 0x0123 = 0xFEDD. A sum whose low 16 bits
            // are zero gives 0x10000, which the final mask turns into 0.
            return (0x10000 - (sum & 0xFFFF)) & 0xFFFF;
        }

        /// <summary>
        /// Sends a nine-byte frame given as hex text and writes the outcome to rich_tt1. When no
        /// reply arrives it calls itself with cs_9 one higher until cs_9 reaches 5, and every
        /// failed attempt adds a line carrying its attempt number.
        /// </summary>
        private void baohucs_write2(string id, string ming, byte cs_9)//自动下发保护参数并进行判断  
        {
            string time;
            // Twelve bytes are allocated, but only the first nine are filled and written.
            byte[] buf_pcb = new byte[12];
            byte[] recieve_buf_njy = new byte[300];

            int i;
            int Number;
         
            string _char = null;
            string _char1 = null;
         
            int length = 0;

            string string_recieve = null;
            
            long recie_len;
            long recie_1;

            string test_buf = null;

            string _char2 = null;            
            string _char3 = null;           

            time = "(" + "" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";

            if (com_njy == 0) { return; }

            #region 保护参数发送及回复
            try
            {
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();

                buf_pcb[0] = Convert.ToByte(id.Replace(" ", "").Substring(0, 2), 16);
                buf_pcb[1] = Convert.ToByte(id.Replace(" ", "").Substring(2, 2), 16);
                buf_pcb[2] = Convert.ToByte(id.Replace(" ", "").Substring(4, 2), 16);
                buf_pcb[3] = Convert.ToByte(id.Replace(" ", "").Substring(6, 2), 16);
                buf_pcb[4] = Convert.ToByte(id.Replace(" ", "").Substring(8, 2), 16);
                buf_pcb[5] = Convert.ToByte(id.Replace(" ", "").Substring(10, 2), 16);
                buf_pcb[6] = Convert.ToByte(id.Replace(" ", "").Substring(12, 2), 16);
                buf_pcb[7] = Convert.ToByte(id.Replace(" ", "").Substring(14, 2), 16);
                buf_pcb[8] = Convert.ToByte(id.Replace(" ", "").Substring(16, 2), 16);

                send_id = "";
                for (i = 0; i < 9; i++)
                {
                    _char = buf_pcb[i].ToString("X2");
                    send_id = send_id + _char + " ";
                }

                if (checkBox4.Checked)
                {
                    Logsend("TX" + time + "，Sent【9】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                // _char2 first holds the failed text and is later replaced by the OK text once a
                // reply has been read; _char3 is the word that follows the attempt count.
                _char2 = "失败";
                _char3 = "次";
                if (comboBox3.Text.Trim() == "English")
                { 
                    _char2 = " Fail";
                    _char3 = " timers";
                }
                else
                {
                    _char2 = "失败";
                    _char3 = "次";
                }
                rs232_njy.Write(buf_pcb, 0, 9);

                Thread.Sleep(200);            

                // Retry path. For example, a first call with cs_9 = 1 fails, logs attempt 1 and
                // calls with 2, and so on up to a call with 5, which skips this branch and is
                // stopped by the branch below. That makes five sends and five failed lines.
                if (rs232_njy.BytesToRead < 5 &&cs_9<5)
                {
                    rich_tt1.Text = rich_tt1.Text + ming + _char2 +"，"+ cs_9 +_char3+ "\r\n";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }                   
                    #region 自动下发次数判断
                    cs_9++;
                    // The recursive call runs the whole rest of the retry chain before returning.
                    // timer_writebhcs is therefore disabled only after every deeper attempt has
                    // finished, and this call returns without reading a reply.
                    baohucs_write2(id, ming, cs_9);
                    timer_writebhcs.Enabled = false;
                    #endregion
                    return;
                }

                // cs_9_1 records the attempt number of a call that got past the retry branch,
                // whether its reply then arrives or not.
                cs_9_1 = cs_9;

                #region 自动下发次数判断
                // Final attempt with no reply: it writes the last failed line, stops
                // timer_writebhcs and ends the chain.
                if (rs232_njy.BytesToRead < 5 && cs_9 >= 5)
                {                      
                    rich_tt1.Text = rich_tt1.Text + ming + _char2 + "，" + cs_9 + _char3 + "\r\n";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }                     
                    timer_writebhcs.Enabled = false;                        
                    return;
                }
                #endregion

                for (Number = 20000; Number != 0; Number--) 
                {
                    if (rs232_njy.BytesToRead > 0)
                    {
                        string_recieve = "";
                        length = rs232_njy.BytesToRead;
                        rs232_njy.Read(recieve_buf_njy, 0, 300);
                        for (i = 0; i < length; i++)
                        {
                            _char1 = recieve_buf_njy[i].ToString("X");
                            if (_char1.Length == 1)
                                _char1 = "0" + _char1;
                            string_recieve = string_recieve + _char1 + " ";
                        }
                        string_recieve = string_recieve.Replace(" ", "");
                        recie_len = string_recieve.Length / 2; //帧长度
                        recie_1 = 0;
                        for (i = 0; i < recie_len; i++) //数据先放到缓冲区
                        {
                            recieve_buf_njy[i] = Convert.ToByte(string_recieve.Substring((int)(recie_1 * 2), 2), 16);
                            recie_1 = recie_1 + 1;
                        }
                        recieve_id = "";
                        test_buf = "";
                        for (i = 0; i < recie_len; i++)
                        {
                            test_buf = recieve_buf_njy[i].ToString("X");
                            if (test_buf.Length < 2)
                                test_buf = "0" + test_buf;
                            recieve_id = recieve_id + test_buf + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time + "，Recieve【" + recie_len + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        if (comboBox3.Text.Trim() == "English")
                        { _char2 = " OK"; }
                        else
                        {
                            _char2 = "成功";
                        }

                        // With the spaces removed each byte takes two characters, so characters
                        // 10–11 are the sixth reply byte. Any of the six listed codes adds the
                        // same OK line, and other codes add nothing.
                        recieve_id = recieve_id.Replace(" ", "");
                        if (recieve_id.Substring(10, 2) == "1F") //单
                            rich_tt1.Text = rich_tt1.Text + ming + _char2 + "\r\n";
                        if (recieve_id.Substring(10, 2) == "23") //组间
                            rich_tt1.Text = rich_tt1.Text + ming + _char2 + "\r\n";
                        if (recieve_id.Substring(10, 2) == "21") //组内
                            rich_tt1.Text = rich_tt1.Text + ming + _char2 + "\r\n";
                        if (recieve_id.Substring(10, 2) == "25") //均衡
                            rich_tt1.Text = rich_tt1.Text + ming + _char2 + "\r\n";
                        if (recieve_id.Substring(10, 2) == "29") //SOC
                            rich_tt1.Text = rich_tt1.Text + ming + _char2 + "\r\n";
                        if (recieve_id.Substring(10, 2) == "27") //温度
                            rich_tt1.Text = rich_tt1.Text + ming + _char2 + "\r\n";
                        break;
                    }
                }
            }
            catch 
            {
                // Any exception from parsing id or from port access stops timer_writebhcs and
                // shows a message box instead of a line in rich_tt1. A failure inside a recursive
                // attempt is handled by that attempt's own catch.
                timer_writebhcs.Enabled = false;
                if(comboBox3.Text.Trim() =="English")
                        MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
            #endregion
        }

        private void textBox49_Click(object sender, EventArgs e)
        {

        }

        private void timer_bccs_Tick(object sender, EventArgs e)
        {
           

        }


        private void Form1_Resize(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Switches to the port chosen in the list. The first button93_Click closes an open port,
        /// which changes the caption to the open label; the second call then opens the new port. If
        /// the port was closed, the first call tries to open the new one, and the second runs only
        /// if the caption still shows the open label.
        /// </summary>
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)//选择串口切换
        {
            button93_Click(sender, e);
            if (button93.Text == "打开串口" || button93.Text =="open")
            { button93_Click(sender, e); }
          
        }

        /// <summary>
        /// 打开/关闭串口。Opens the port chosen in comboBox4 (9600 8N1) when it is closed and closes it
        /// when it is open; the caption tells the callers which state the port is in. Opening starts
        /// the identification poll timer_pack → timer_bms → timer_cap.
        /// </summary>
        private void button93_Click(object sender, EventArgs e)
        {
            // Closing also sets com_njy to 0, so every sending method in this class returns
            // without writing until the port is opened again.
            if (rs232_njy.IsOpen)
            {
                rs232_njy.Close();
                com_njy = 0;
                if (comboBox3.Text.Trim() == "English")
                    button93.Text = "open";
                else
                    button93.Text = "打开串口";
                return;
            }
            try
            {
                // Port settings are applied only when opening; the port name is the trimmed text
                // of comboBox4.
                rs232_njy.PortName = comboBox4.Text.Trim();
                rs232_njy.BaudRate = 9600;
                rs232_njy.DataBits = 8;
                rs232_njy.Parity = Parity.None;
                rs232_njy.StopBits = StopBits.One;
                rs232_njy.Open();
            }
            catch
            {
                // On a failed open the flag stays 0, the caption is not changed, and the error
                // goes to label98.
                com_njy = 0;
                if (comboBox3.Text.Trim() == "English")
                    label98.Text = "Failed to open serial port " + comboBox4.Text;
                else
                    label98.Text = "串口" + comboBox4.Text + "打开失败";
                return;
            }
            // com_njy is set to 1 only after Open succeeds, so the senders never write to a port
            // that did not open.
            com_njy = 1;
            if (comboBox3.Text.Trim() == "English")
                button93.Text = "close";
            else
                button93.Text = "关闭串口";

            // Resets the eight read_t counters before timer_pack starts the polling.
            for (int i = 0; i < 8; i++)
                read_t[i] = 0;
            timer_pack.Enabled = true;
        }

        /// <summary>
        /// 保存日志文件：发送与接收的内容按顺序追加到程序目录下的通讯日志。
        /// The log file: what is sent and received is appended, in order, to the communication log in
        /// the program folder.
        /// </summary>
        private void Logsend(string str)
        {
            // File.AppendAllText creates the file if it does not exist and closes it after each
            // call, so every log call is a separate open and write.
            File.AppendAllText(Application.StartupPath + "\\通讯日志.txt", str);
        }

        /// <summary>
        /// Writes to the same file as Logsend, so sent and received entries appear in the order
        /// they are logged.
        /// </summary>
        private void Logrecieve(string str)
        {
            File.AppendAllText(Application.StartupPath + "\\通讯日志.txt", str);
        }

        /// <summary>
        /// 单体电压校准：发送 id 中的校准帧（十六进制文本），结果追加到 richTextBox5。
        /// Cell calibration: sends the frame given as hex text in id and appends the result to
        /// richTextBox5.
        /// </summary>
        private void jiaozhuncs_write(string id, string ming)
        {
            // Unlike the other senders, this one takes a frame of any length. The number of bytes
            // sent is the number of hex tokens in id.
            string time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";

            if (com_njy == 0) { return; }

            // Tokens must be separated by single spaces and each must be valid hex. The parsing
            // runs before the try, so a bad token throws to the caller instead of writing a failed
            // line to richTextBox5.
            string[] hex = id.Trim().Split(' ');
            byte[] buf_pcb = new byte[hex.Length];
            for (int i = 0; i < hex.Length; i++)
                buf_pcb[i] = Convert.ToByte(hex[i], 16);

            string ok = "成功", fail = "失败";
            if (comboBox3.Text.Trim() == "English")
            {
                ok = " OK";
                fail = " Failed";
            }
            try
            {
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                if (checkBox4.Checked)
                {
                    Logsend("TX" + time + "，Sent【" + buf_pcb.Length + "】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + id + "\r\n");
                }
                rs232_njy.Write(buf_pcb, 0, buf_pcb.Length);

                Thread.Sleep(200);
                // Reads once, 200 ms after sending, without the polling loop. length becomes the
                // count Read actually returned, and stays 0 when nothing is waiting.
                int length = rs232_njy.BytesToRead;
                byte[] recieve_buf_njy = new byte[300];
                if (length > 0)
                    length = rs232_njy.Read(recieve_buf_njy, 0, 300);
                recieve_id = "";
                for (int i = 0; i < length; i++)
                    recieve_id = recieve_id + recieve_buf_njy[i].ToString("X2") + " ";
                if (checkBox4.Checked)
                {
                    Logrecieve("RX" + time + "，Recieve【" + length + "】Bytes\r\n");
                    Logrecieve(recieve_id + "\r\n\r\n\r\n");
                }
                // Success requires at least 5 bytes, 0xD6 in the third byte and 0x00 in the fifth.
                // A short or empty reply, or an exception from the port, is reported as failed.
                if (length >= 5 && recieve_buf_njy[2] == 0xD6 && recieve_buf_njy[4] == 0x00)
                    richTextBox5.AppendText(ming + ok + "\r\n");
                else
                    richTextBox5.AppendText(ming + fail + "\r\n");
            }
            catch
            {
                richTextBox5.AppendText(ming + fail + "\r\n");
            }
        }

        private void numericUpDown12_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empties the grid dvg and resets the counters xuhao and cux. It also zeroes the first 70
        /// entries of send_cell and recieve_cell, so those arrays must hold at least 70 entries.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)//清除列表
        {
            dvg.Rows.Clear();
            xuhao = 0;
            cux = 0;
            for (int i = 0; i < 70; i++)
            {
                send_cell[i] = 0;
                recieve_cell[i] = 0;
            }
        }

        private void timer_list_Tick(object sender, EventArgs e)
        {
            
           
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        private void comboBox9_SelectedIndexChanged(object sender, EventArgs e)//设置循环巡检串口
        {
            // The text must be a whole number, or Convert.ToInt16 throws FormatException. A value
            // of 1 clears pack_send1 again and stops timer_jiankong, while any other value is kept
            // in both fields.
            com_sein = Convert.ToInt16(comboBox9.Text.Trim());
            pack_send1 = Convert.ToInt16(comboBox9.Text.Trim());
            if (pack_send1 == 1)
            {
                pack_send1 = 0;
                timer_jiankong.Enabled = false;
            }
        }

        /// <summary>
        /// Sends the frame that sets the number of cells in series. The reply gives no success
        /// result, so label98 only shows the reset notice or stays empty.
        /// </summary>
        private void button27_Click(object sender, EventArgs e)//修改串数
        {
            label98.Text = "";
            // Stops the polling timers first so that their exchanges do not share rs232_njy with
            // this command. They are not restarted in this method.
            timer_data5.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_bms.Enabled = false;
            timer_pack.Enabled = false;
            timer_datetime.Enabled = false;

            string time;
            byte[] buf_pcb = new byte[8];
            int i;
            byte[] recieve_buf_njy = new byte[300];

            int Number;
            string _char = null; string _char1 = null;

            int length = 0;

            string string_recieve = null;

            int recie_len;
            int recie_1;

            string test_buf;

            int new_number;

            time = "(" + "" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";

            if (com_njy == 0) { return; }

            #region 修改串数发送及回复
            try
            {
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                // The count is taken from the first two characters of comboBox12, so its text must
                // start with two digits (for example "16…" sends 0x10). Shorter text throws, and
                // the catch shows the error message.
                new_number = Convert.ToInt16((comboBox12.Text.Trim()).Substring(0, 2));

                // Frame layout: header baotou, address, command 0x92, 0x02, 0x02, count, check
                // over bytes 0–5, and 0x0D. The 0x01 in byte 1 is replaced by the address from
                // comboBox10 before check is computed, so the checksum covers the real address.
                buf_pcb[0] = baotou;
                buf_pcb[1] = 0x01;
                buf_pcb[2] = 0x92;
                buf_pcb[3] = 0x02;              
                buf_pcb[4] = 0x02;
                buf_pcb[5] = (byte)new_number;              
                buf_pcb[7] = 0x0D;
                buf_pcb[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                buf_pcb[6] = check(buf_pcb, 6);


                send_id = "";
                for (i = 0; i < 8; i++)
                {
                    _char = buf_pcb[i].ToString("X");
                    if (_char.Length < 2)
                        _char = "0" + _char;
                    send_id = send_id + _char + " ";
                }

                if (checkBox4.Checked)
                {
                    Logsend("TX" + time + "，Sent【8】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(buf_pcb, 0, 8);

                Thread.Sleep(200);
                // No reply shows the same notice as a 0x84 reply, because the device needs a reset
                // after this change.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                      label98.Text = "This CMD No Response CMD";
                    else
                        label98.Text = "修改串数需要复位动作，所以没有成功与否！";

                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                for (Number = 20000; Number != 0; Number--)
                {
                    if (rs232_njy.BytesToRead > 0)
                    {
                        string_recieve = "";
                        length = rs232_njy.BytesToRead;
                        rs232_njy.Read(recieve_buf_njy, 0, 300);
                        for (i = 0; i < length; i++)
                        {
                            _char1 = recieve_buf_njy[i].ToString("X");
                            if (_char1.Length == 1)
                                _char1 = "0" + _char1;
                            string_recieve = string_recieve + _char1 + " ";
                        }
                        string_recieve = string_recieve.Replace(" ", "");
                        recie_len = string_recieve.Length / 2; //帧长度
                        recie_1 = 0;
                        for (i = 0; i < recie_len; i++) //数据先放到缓冲区
                        {
                            recieve_buf_njy[i] = Convert.ToByte(string_recieve.Substring(recie_1 * 2, 2), 16);
                            recie_1 = recie_1 + 1;
                        }

                        recieve_id = "";
                        test_buf = "";
                        for (i = 0; i < recie_len; i++)
                        {
                            test_buf = recieve_buf_njy[i].ToString("X");
                            if (test_buf.Length < 2)
                                test_buf = "0" + test_buf;
                            recieve_id = recieve_id + test_buf + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time + "，Recieve【" + recie_len + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // Only byte 2 of the reply is checked. Any other value leaves label98
                        // empty, since it was cleared at the start.
                        if (recieve_buf_njy[2] == 0x84)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "This CMD No Response CMD"; else label98.Text = "修改串数需要复位动作，所以没有成功与否！";
                        }
                        break;
                    }
                }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Prompt information"); else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
            #endregion
        }

        /// <summary>
        /// Writes the full-charge capacity from numericUpDown14. It stops the same six timers first
        /// and does not restart them.
        /// </summary>
        private void button24_Click(object sender, EventArgs e)//写入满充容量
        {
            timer_data5.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_bms.Enabled = false;
            timer_pack.Enabled = false;
            timer_datetime.Enabled = false;

            label98.Text = "";
            string time;
            byte[] buf_pcb = new byte[8];
            int i;
            byte[] recieve_buf_njy = new byte[300];

            double dd1;
            double d1;
            double d2;

            int Number;

            string _char =null, _char1 = null;

            int length = 0;

            string string_recieve = null;

            int recie_len;
            int recie_1;

            string test_buf;

            time = "(" + "" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";

            if (com_njy == 0) { return; }

            #region 写入满充容量
            try
            {
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();

                // The value is divided by 10 and then split into a high and a low byte. Example:
                // 50000 gives 5000, so d1 = 19.53, whose cast byte is 0x13, and d2 = 5000 % 256 =
                // 136 (0x88), which together form 0x1388 = 5000.
                dd1 = (double)numericUpDown14.Value / 10;
                d1 = dd1 / 256;
                d2 = dd1 % 256;
                buf_pcb[0] = baotou;
                buf_pcb[1] = 0x01;
                buf_pcb[2] = 0xC9;
                buf_pcb[3] = 0x02;
                // Casting to byte truncates the fraction. For example, 10005 gives 1000.5, so d1
                // becomes 3 and d2 = 232.5 becomes 232. The two bytes hold up to 65535, so
                // numericUpDown14 values up to 655350.
                buf_pcb[4] = (byte)d1;
                buf_pcb[5] = (byte)d2;
                buf_pcb[7] = 0x0D;
                // As in button27_Click, byte 1 takes the address from comboBox10 before the check
                // byte over bytes 0–5 is computed.
                buf_pcb[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim()); 
                buf_pcb[6] = check(buf_pcb, 6);

                send_id = "";
                for (i = 0; i < 8; i++)
                {
                    _char = buf_pcb[i].ToString("X");
                    if (_char.Length < 2)
                        _char = "0" + _char;
                    send_id = send_id + _char + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + time + "，Sent【8】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(buf_pcb, 0, 8);

                Thread.Sleep(200);
                // Fewer than 5 bytes after 200 ms is reported as a failed capacity write in
                // label98.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Write Full Capacity Failed";
                    else
                        label98.Text = "写入容量校准失败";

                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                for (Number = 20000; Number != 0; Number--)
                {
                    if (rs232_njy.BytesToRead > 0)
                    {
                        string_recieve = "";
                        length = rs232_njy.BytesToRead;
                        rs232_njy.Read(recieve_buf_njy, 0, 300);
                        for (i = 0; i < length; i++)
                        {
                            _char1 = recieve_buf_njy[i].ToString("X");
                            if (_char1.Length == 1)
                                _char1 = "0" + _char1;
                            string_recieve = string_recieve + _char1 + " ";
                        }
                        string_recieve = string_recieve.Replace(" ", "");
                        recie_len = string_recieve.Length / 2; //帧长度
                        recie_1 = 0;
                        for (i = 0; i < recie_len; i++) //数据先放到缓冲区
                        {
                            recieve_buf_njy[i] = Convert.ToByte(string_recieve.Substring(recie_1 * 2, 2), 16);
                            recie_1 = recie_1 + 1;
                        }

                        recieve_id = "";
                        test_buf = "";
                        for (i = 0; i < recie_len; i++)
                        {
                            test_buf = recieve_buf_njy[i].ToString("X");
                            if (test_buf.Length < 2)
                                test_buf = "0" + test_buf;
                            recieve_id = recieve_id + test_buf + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time + "，Recieve【" + recie_len + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }
                        // The write counts as done only when the reply repeats command 0xC9 in its
                        // third byte. Any other value leaves label98 empty.
                        if (recieve_buf_njy[2] == 0xC9)
                        { if (comboBox3.Text.Trim() == "English") label98.Text = "Write Full Capacity OK"; else label98.Text = "写入容量校准成功";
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
            #endregion
        }

        /// <summary>
        /// Writes the remaining capacity as a percentage of the full capacity, using command 0xCA.
        /// It stops the same six timers first and does not restart them.
        /// </summary>
        private void button94_Click(object sender, EventArgs e)
        {
            timer_data5.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_bms.Enabled = false;
            timer_pack.Enabled = false;
            timer_datetime.Enabled = false;

            label98.Text = "";
            string time;
            byte[] buf_pcb = new byte[8];
            int i;
            byte[] recieve_buf_njy = new byte[300];

            double dd1;
            double dd2;
            double d1;
            double d2;

            int Number;

            string _char = null; string _char1 = null;

            int length = 0;

            string string_recieve = null;

            int recie_len;
            int recie_1;

            string test_buf;

            time = "(" + "" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";

            if (com_njy == 0) { return; }

            #region 写入剩余容量
            try
            {
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();

                // numericUpDown14 is used here without the division by 10 that button24_Click
                // applies.
                dd1 = (double)numericUpDown14.Value;
                dd2 = (double)numericUpDown15.Value;

                // Example: full 200 and remaining 150 give 150 / 200 * 100 = 75, which is sent as
                // 0x00 0x4B. A remaining value larger than the full value gives more than 100.
                dd1 = dd2 / dd1 * 100;

                // The split and the truncation follow button24_Click: d1 is the high byte and d2
                // the low byte, each cut to a whole number.
                d1 = dd1 / 256;
                d2 = dd1 % 256;
                buf_pcb[0] = baotou;
                buf_pcb[1] = 0x01;
                buf_pcb[2] = 0xCA;
                buf_pcb[3] = 0x02;
                buf_pcb[4] = (byte)d1;
                buf_pcb[5] = (byte)d2;
                buf_pcb[7] = 0x0D;
                buf_pcb[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                buf_pcb[6] = check(buf_pcb, 6);
                send_id = "";
                for (i = 0; i < 8; i++)
                {
                    _char = buf_pcb[i].ToString("X");
                    if (_char.Length < 2)
                        _char = "0" + _char;
                    send_id = send_id + _char + " ";
                } 
                if (checkBox4.Checked)
                {
                    Logsend("TX" + time + "，Sent【8】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(buf_pcb, 0, 8);

                Thread.Sleep(200);
                // Fewer than 5 bytes after 200 ms is reported as a failed remaining-capacity write
                // in label98.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English") label98.Text = "Write Surplus Capacity Failed";
                    else label98.Text = "写入剩余容量校准失败";

                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                for (Number = 20000; Number != 0; Number--)//超时退出
                {
                    if (rs232_njy.BytesToRead > 0)
                    {
                        string_recieve = "";
                        length = rs232_njy.BytesToRead;
                        rs232_njy.Read(recieve_buf_njy, 0, 300);
                        for (i = 0; i < length; i++)
                        {
                            _char1 = recieve_buf_njy[i].ToString("X");
                            if (_char1.Length == 1)
                                _char1 = "0" + _char1;
                            string_recieve = string_recieve + _char1 + " ";
                        }
                        string_recieve = string_recieve.Replace(" ", "");
                        recie_len = string_recieve.Length / 2; //帧长度
                        recie_1 = 0;
                        for (i = 0; i < recie_len; i++) //数据先放到缓冲区
                        {
                            recieve_buf_njy[i] = Convert.ToByte(string_recieve.Substring(recie_1 * 2, 2), 16);
                            recie_1 = recie_1 + 1;
                        }

                        recieve_id = "";
                        test_buf = "";
                        for (i = 0; i < recie_len; i++)
                        {
                            test_buf = recieve_buf_njy[i].ToString("X");
                            if (test_buf.Length < 2)
                                test_buf = "0" + test_buf;
                            recieve_id = recieve_id + test_buf + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time + "，Recieve【" + recie_len + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // Success requires command 0xCA in the reply's third byte; the reply's
                        // other bytes are not checked.
                        if (recieve_buf_njy[2] == 0xCA)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Write Surplus Capacity OK";
                            else label98.Text = "写入剩余容量校准成功";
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
            #endregion
        }
    }
}
