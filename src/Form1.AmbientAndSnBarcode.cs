/*
 * Talks to a device on the serial port rs232_njy through blocking request-reply handlers: reading
 * and writing two environment over-temperature protection flags, confirming a reset during an
 * upgrade, and reading a serial-number barcode. Two frame styles are used: a 9-byte binary frame
 * carrying the address from comboBox10 and a byte from check, and an ASCII hex frame starting with
 * 0x7E that carries a 16-bit value from getsum16checkcode. Each handler writes, sleeps, checks how
 * many bytes are pending, polls a bounded number of times, and reports in label98 in English or
 * Chinese according to comboBox3. When checkBox4 is checked, both directions are logged through
 * Logsend and Logrecieve, using the shared send_id and recieve_id fields. timer_re hands over to
 * timer_ws, which then calls button114_Click.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using WindowsControlLibrary2;
using static System.Windows.Forms.MonthCalendar;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace dalrimex
{
    public partial class Form1 : Form
    {
     
        #region 资料读取
        /// <summary>
        /// Reads the protection flags from the device addressed in comboBox10 and shows them in
        /// check_temp1 and check_temp2. It stops the five polling timers first and restarts none of
        /// them. It then sends one 9-byte request, waits 450 ms on the UI thread, and judges only
        /// the first batch of bytes that arrives. Any exception goes to the communication-error
        /// message box, including a FormatException from non-numeric address text.
        /// </summary>
        private void button190_Click(object sender, EventArgs e)//读取环境过温保护
        {
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            String msg = "";
            int count = 0;
            // msg names the operation in the status text; it is replaced again before the request
            // is built, so the result messages use the later wording.
            if (comboBox3.Text.Trim() == "English") msg = "Envi_High_Temp_Protection";
            else msg = "读取环境高温保护状态";
            // Timestamp in the form (yyyy-MM-dd HH:mm:ss) that prefixes each TX and RX log entry
            // of this exchange.
            String disply_ID = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00")
                + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":"
                + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            // With com_njy at 0 the handler returns before touching the port, after the timers are
            // already off, leaving label98 empty and the check boxes unchanged.
            if (com_njy == 0) return;

            // Both flags are cleared before the request, so any failure leaves them unchecked
            // rather than showing values from an earlier read.
            check_temp1.Checked = check_temp2.Checked = false;
           
            // Ten bytes are allocated, but only indices 0 through 8 are filled and sent.
            byte[] send_byte = new byte[10];
            try
            {
                // Clearing both buffers keeps bytes left over from an earlier exchange from being
                // read as this reply.
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
               
                // Request layout: baotou, device address, command 0xD5, operation 0x03, item 0x0A,
                // two zero bytes, the byte from check, then 0x0D.
                send_byte[0] = baotou;
                send_byte[1] = 1;
                send_byte[2] = 0xD5;
                send_byte[3] = 0x03;
                send_byte[4] = 0x0A;
                send_byte[5] = 0x0;
                send_byte[6] = 0x0;
                count = 1;
                if (comboBox3.Text.Trim() == "English") msg = "Envi_Temp_Prot_Para";
                else msg = "环境温度保护参数";
                send_byte[8] = 0x0D;

                // The address replaces the placeholder 1. The byte cast keeps only the low 8 bits,
                // so an entry of 300 would be sent as 44.
                send_byte[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                // check is given the array and the count 7, and its result goes just before the
                // final 0x0D.
                send_byte[7] = check(send_byte, 7);
                
                #region byte转换为string将CAN数据显示在记录框
                 // send_id is a shared field holding the request as two upper-case hex digits per
                 // byte, each followed by a space, for the send log.
                 send_id = "";
                string str_2 = "";

                for (int i_2 = 0; i_2 < 9; i_2++)
                {
                    str_2 = send_byte[i_2].ToString("X2");
                    send_id = send_id + str_2 + " ";
                }
                #endregion

                if (checkBox4.Checked)
                {
                    Logsend("TX" + disply_ID + "，Sent【9】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                // Only the first 9 bytes go out, ending with the 0x0D at index 8.
                rs232_njy.Write(send_byte, 0, 9);
                // The fixed wait blocks the UI thread. The pending-byte test that follows looks
                // only once, so a reply that starts later than 450 ms is reported as a failure.
                System.Threading.Thread.Sleep(450);

             
                int k4 = 20000;

                byte[] buffer = new byte[300];
                int n = 0, bytelong2 = 0;
                String str_data = "";
                String str = "";
                int str_len = 0;
             
                // Fewer than 5 pending bytes after the wait counts as no reply, and the receive
                // log then records 0 bytes.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English") label98.Text = "Read " + msg + " failed";
                    else label98.Text = "读取" + msg + " 失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + disply_ID + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                // k4 bounds the loop to 19999 passes with no delay between them, so it ends by
                // count rather than by time. It leaves after the first batch it reads, whether
                // that reply passes or fails. If nothing arrives within the count, label98 stays
                // empty.
                while (true)
                {
                    if (0 == (--k4)) break;
                    if (rs232_njy.BytesToRead > 0)
                    {
                        // n is the pending count at this moment. Bytes arriving after this
                        // snapshot stay in the port's input buffer.
                        n = rs232_njy.BytesToRead;
                        buffer = new byte[300];
                        bytelong2 = rs232_njy.Read(buffer, 0, n);
                        str_data = "";
                        for (int i = 0; i < n; i++)
                        {
                            str = buffer[i].ToString("X2");
                            str_data = str_data + str + " ";
                        }
                        str_data = str_data.Replace(" ", "");
                        str_len = str_data.Length / 2;
                        int j = 0;
                        for (int i = 0; i < str_len; i++)
                        {
                            buffer[i] = Convert.ToByte(str_data.Substring(j * 2, 2), 16);
                            j++;
                        }

                        // recieve_id is rebuilt from the first n bytes as spaced hex for the
                        // receive log.
                        recieve_id = "";
                        String str_get = "";
                        for (int i_2 = 0; i_2 < n; i_2++)
                        {
                            str_get = buffer[i_2].ToString("X2");
                            recieve_id = recieve_id + str_get + " ";
                        }
                       
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + disply_ID + "，Recieve【" + n.ToString()+"】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // Only a whole 10-byte reply that echoes D5 and item 0A holds the flags.
                        if (n < 10 || buffer[2] != 0xD5 || buffer[5] != 0x0A)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Read " + msg + " failed";
                            else label98.Text = "读取" + msg + " 失败";
                            break;
                        }
                        double temp_vuale;

                        temp_vuale = (buffer[7] + buffer[6] * 256) / 1.0;
                        // Bit 0 of byte 7 sets check_temp1 and bit 1 sets check_temp2. For
                        // example, 0x03 checks both boxes, 0x02 checks only check_temp2, and
                        // higher bits are ignored.
                        check_temp1.Checked = ((buffer[7] & 0x1) == 0x1);
                        check_temp2.Checked = ((buffer[7] & 0x2) == 0x2);

                        if (comboBox3.Text.Trim() == "English") label98.Text = "Read " + msg + "  OK";
                        else label98.Text = "读取" + msg + "成功";

                        break;
                    }
                }
            }

            catch
            {
                // The timers stopped at the start stay off after this message.
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }
        #endregion

        #region 资料设定
        /// <summary>
        /// Writes the two flags from check_temp1 and check_temp2 to the addressed device and
        /// reports whether the device accepted them. It uses the same sequence as the read handler:
        /// stop the timers, clear the port, send 9 bytes, wait 450 ms, then make a single bounded
        /// read. The request uses item 0x09 in place of 0x0A.
        /// </summary>
        private void button191_Click(object sender, EventArgs e)//设置环境过温保护
        {
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            String msg = "";
            if (comboBox3.Text.Trim() == "English") msg = "Envi_Temp_Protection";
            else msg = "设置环境温度保护参数";
            String disply_ID = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00")
                + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":"
                + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            // With com_njy at 0 nothing is sent and label98 stays empty.
            if (com_njy == 0) return;

            // Eleven bytes are allocated; the frame uses indices 0 through 8.
            byte[] send_byte = new byte[11];
            int flag_num = 0, flag = 0;
        
            try
            {
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                send_byte[0] = baotou;
                send_byte[1] = 1;
                send_byte[2] = 0xd5;
                send_byte[3] = 0x03;//操作码
                // flag_num packs the boxes into bit 0 and bit 1: check_temp1 alone gives 1,
                // check_temp2 alone gives 2, and both give 3. This is the same bit layout the read
                // handler decodes from byte 7.
                flag_num = check_temp1.Checked == true ? 1 : 0;
                flag_num += check_temp2.Checked == true ? 2 : 0;
                send_byte[4] = 0x09;
                // flag stays 0, so byte 5 is always zero and byte 6 carries the flags.
                send_byte[5] = (byte)flag;
                send_byte[6] = (byte)flag_num;
                if (comboBox3.Text.Trim() == "English") msg = "Envi_Temp_Protection status";
                else msg = "环境温度保护参数";
                send_byte[8] = 0x0d;

                // The address text overwrites the placeholder 1; non-numeric text throws and ends
                // in the catch below.
                send_byte[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                send_byte[7] = check(send_byte, 7);
                #region byte转换为string将CAN数据显示在记录框
                 send_id = "";
                String str_2 = "";

                for (int i_2 = 0; i_2 < 9; i_2++)
                {
                    str_2 = send_byte[i_2].ToString("X2");
                    send_id = send_id + str_2 + " ";
                }
                #endregion

                if (checkBox4.Checked)
                {
                    Logsend("TX" + disply_ID + "，Sent【9】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                rs232_njy.Write(send_byte, 0, 9);
                System.Threading.Thread.Sleep(450);
            
                int k4 = 20000;
               
                byte[] buffer = new byte[300];
                int n = 0, bytelong2 = 0;
                String str_data = "";
                String str = "";
                int str_len=0;
                // Fewer than 5 pending bytes after the wait is reported as a failed set.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + msg + " failed";
                    else label98.Text = "设置" + msg + "失败";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + disply_ID + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == (--k4)) break;
                    if (rs232_njy.BytesToRead > 0)
                    {
                        n = rs232_njy.BytesToRead;
                        buffer = new byte[300];
                        // This read may take up to 300 bytes, while the hex text and the log below
                        // cover only the n bytes counted just before it.
                        bytelong2 = rs232_njy.Read(buffer, 0, 300);
                        str_data = "";
                        for (int i = 0; i < n; i++)
                        {
                            str = buffer[i].ToString("X2");
                            str_data = str_data + str+" ";
                        }
                        str_data = str_data.Replace(" ", "");
                        str_len = str_data.Length / 2;
                        int j = 0;
                        for (int i = 0; i < str_len; i++)
                        {
                            buffer[i] = Convert.ToByte(str_data.Substring(j * 2, 2), 16);
                            j++;
                        }

                        recieve_id = "";
                        String str_get = "";
                        for (int i_2 = 0; i_2 < n; i_2++)
                        {
                            str_get = buffer[i_2].ToString("X2");
                            recieve_id = recieve_id + str_get + " ";
                        }
                      
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + disply_ID + "，Recieve【" + n.ToString() + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // Success requires 0xD5 echoed at byte 2 and 0x00 at byte 4. Any other
                        // value in byte 4, for example 0x01, shows the failure text.
                        if (buffer[2] == 0xd5 && buffer[4] == 0x00)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + msg + "  OK";
                            else label98.Text = "设置" + msg + "成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Set " + msg + " failed";
                            else label98.Text = "设置" + msg + "失败";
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
        #endregion


        #region 复位
        /// <summary>
        /// Waits for the device's reply after a reset during an upgrade. The port's input buffer is
        /// not cleared first, so any bytes already waiting are read as the reply. If no byte
        /// arrives within 19999 polls, the tick ends with nothing changed and timer_re stays on for
        /// the next tick. A wrong reply shows red and also leaves timer_re running, so the next
        /// tick reads again.
        /// </summary>
        private void timer_re_Tick(object sender, EventArgs e)
        {
            // timer_sj_start is switched off on every tick, whatever the outcome.
            timer_sj_start.Enabled = false;
            String disply_ID = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00")
                + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":"
                + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            int k4 = 20000;
            try
            {
            while (true)
            {
                if (0 == (--k4)) break;
                if (rs232_njy.BytesToRead > 0)
                {
                    int n = rs232_njy.BytesToRead;
                    byte[] buffer = new byte[300];
                    int bytelong1 = rs232_njy.Read(buffer, 0, n);
                    String str_data="";
                    for (int i = 0; i < n; i++)
                    {
                        str_data = str_data + buffer[i].ToString("X2")+ " ";
                    }
                    str_data = str_data.Replace(" ", "");
                    int str_len = str_data.Length / 2;
                    int j = 0;
                    for (int i = 0; i < str_len; i++)
                    {
                        buffer[i] = Convert.ToByte(str_data.Substring(j * 2, 2), 16);
                        j++;
                    }
                    recieve_id = "";
                    String str_get = "";
                    for (int i_2 = 0; i_2 < n; i_2++)
                    {
                        // "X" plus a leading zero gives the same two-digit form as "X2"; for
                        // example, 0x3 becomes "03".
                        str_get = buffer[i_2].ToString("X");
                        if (str_get.Length < 2) str_get = "0" + str_get;
                        recieve_id = recieve_id + str_get + " ";
                    }
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + disply_ID + "，Recieve【" + n.ToString() + "】Bytes\r\n");
                        Logrecieve(recieve_id + "\r\n\r\n\r\n");
                     }
                    // A 0x3C at index 0, 1 or 2 counts as the reset marker, so up to two leading
                    // bytes before it are tolerated.
                    if (buffer[2] == 0x3C || buffer[1] == 0x3C || buffer[0] == 0x3C)
                    {
                        if (comboBox3.Text.Trim() == "English") label98.Text = "Lower computer reset initialization OK2";
                        else label98.Text = "下位机复位初始化OK2";
                        pictureBox8.Image = global::dalrimex.Properties.Resources.green;
                        // timer_ws starts the follow-up step. timer_re is turned off in the same
                        // branch, so a successful confirmation is acted on only once.
                        timer_ws.Enabled = true;
                        timer_re.Enabled = false;
                        timer_sj_start.Enabled = false;
                        sj_js_2 = 0;
                        // label44 records when the upgrade step starts, formatted as yyyy-MM-dd
                        // HH:mm:ss.
                        if (comboBox3.Text.Trim() == "English") label44.Text = "Start time：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        else label44.Text = "升级开始时间：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        if (comboBox3.Text.Trim() == "English") label98.Text = "Lower computer reset initialization failed2";
                        else label98.Text = "下位机复位初始化失败2";
                        pictureBox8.Image = global::dalrimex.Properties.Resources.red;
                    }
                    return;
                }
            }
            }
            catch
            {
                // The port was closed or unplugged during the reset wait, which ends here.
                timer_re.Enabled = false;
                if (comboBox3.Text.Trim() == "English")
                    label98.Text = "Please confirm whether the USB communication cable is normal";
                else
                    label98.Text = "请确认USB通讯线是否正常";
            }
        }
        #endregion

        #region 升级后
        /// <summary>
        /// Disables itself and timer_re before calling button114_Click, so that call happens once
        /// for each time timer_ws is enabled.
        /// </summary>
        private void timer_ws_Tick(object sender, EventArgs e)
        {
            timer_re.Enabled = false;
            timer_ws.Enabled = false;
            button114_Click(sender, e);

        }
        private void numericUpDown17_ValueChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region 读取条码
        /// <summary>
        /// Reads the serial-number barcode from the addressed device using the ASCII hex protocol
        /// and shows it in text_code7. A reply is accepted only if its 16-bit sum matches, its
        /// first decoded byte is 32, and its decoded bytes 2 and 3 are 0x4A and 0x00. Any exception
        /// puts the USB-disconnect text in label98; the language of that text is chosen by yuyan_cn
        /// rather than comboBox3.
        /// </summary>
        private void but_code10_Click(object sender, EventArgs e)
        {
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            // Returns without sending when com_njy is 0, after the timers have already been
            // stopped.
            if (com_njy == 0) return;
            String disply_ID = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00")
                + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":"
                + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            try
            {
                byte[] send_byte = new byte[50];
                string  code = "4A51";
                string str_data = " ";
                // Builds the address and code as hex text: address 1 gives "01", and code "4A51"
                // stays "4A51", so str_addr is "014A51".
                string str_addr = Convert.ToInt16(comboBox10.Text.Trim()).ToString("X2")+Convert.ToInt16(code, 16).ToString("X4");
                byte[] str = new byte[6];
                // Each of the six characters is then sent as its ASCII byte, so the frame carries
                // the address and code as text rather than as raw values.
                str = Encoding.ASCII.GetBytes(str_addr);
                str_addr = str[0].ToString("X2") + str[1].ToString("X2") + str[2].ToString("X2") + str[3].ToString("X2") + str[4].ToString("X2") + str[5].ToString("X2");
                // The fixed prefix is three bytes and the fixed tail is six, so with the six
                // address bytes the body is 15 bytes.
                str_data = "7E" + " " + "32" + " " + "30" + str_addr
                               +  "45" + " " + "30" + " " + "30" + " " + "32" + " " + "30" + " " + "35";
                // The spaces only separate hex pairs; once they are removed, each byte is two
                // digits, so send_Bytes is half the text length.
                str_data = str_data.Replace(" ", "");
                int send_Bytes = str_data.Length / 2;
                for (int j83 = 0; j83 < send_Bytes; j83++)
                {
                    send_byte[j83] = Convert.ToByte(str_data.Substring(2 * j83, 2), 16);
                }
                // getsum16checkcode receives the body and send_Bytes - 1, which is 14 for the
                // 15-byte body. Its result is formatted as four hex digits.
                int crc_data = getsum16checkcode(send_byte, send_Bytes-1);
                byte[] str_addr1 = new byte[4];
                // The four digits are sent as their ASCII bytes; a value of 0x0A1B, for example,
                // goes out as the characters "0A1B".
                str_addr1 = Encoding.ASCII.GetBytes(crc_data.ToString("X4"));
                str_addr = str_addr1[0].ToString("X2") + str_addr1[1].ToString("X2") + str_addr1[2].ToString("X2") + str_addr1[3].ToString("X2");
                // "0" and "D" join into "0D" once spaces are removed, adding a final 0x0D byte.
                // The full request is therefore 15 + 4 + 1 = 20 bytes.
                str_data = str_data + " " + str_addr + " " + "0" + " " + "D";
                str_data = str_data.Replace(" ", "");
                send_Bytes = str_data.Length / 2;
                // The whole frame is rebuilt from the text, so the first 15 bytes are rewritten
                // with the same values.
                for (int j83 = 0; j83 < send_Bytes; j83++)
                {
                    send_byte[j83] = Convert.ToByte(str_data.Substring(2 * j83, 2), 16);
                }
                String str_send = "";
                for (int j = 0; j < send_Bytes; j++)
                {
                    str_send = str_send + send_byte[j].ToString("X2") + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + disply_ID + "，Sent【" + send_Bytes.ToString() + "】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + str_send + "\r\n");
                }
                rs232_njy.Write(send_byte, 0, send_Bytes);
                // The 500 ms wait blocks the UI thread before the single pending-byte check.
                System.Threading.Thread.Sleep(500);
                int k4 = 20000;
              
                // Fewer than 6 pending bytes after the wait is treated as no reply, and nothing is
                // logged.
                if (rs232_njy.BytesToRead < 6)
                {
                    if (comboBox3.Text.Trim() == "English") label98.Text = "Read Code failed";
                    else label98.Text = "读取SN条码失败";
                    return;
                }
                while (true)
                {
                    if (0 == (--k4)) break;
                    // This loop waits until more than 10 bytes are pending. A reply of 6 to 10
                    // bytes keeps it polling until the count runs out, leaving label98 empty.
                    if (rs232_njy.BytesToRead > 10)
                    {
                        int ReadBytes = rs232_njy.BytesToRead;
                        byte[] sBuffer = new byte[ReadBytes];
                        byte[] buffer = new byte[200];

                        int bytelong1 = rs232_njy.Read(sBuffer, 0, ReadBytes);
                        String str_data1 = "";
                        for (int j = 0; j < ReadBytes; j++)
                        {
                            str_data1 = str_data1 + sBuffer[j].ToString("X2")+ " ";
                        }
                        int cID = 0;

                        // Sums the raw bytes from index 1 through ReadBytes - 6, leaving out the
                        // first byte and the last five, then takes the 16-bit two's complement.
                        // For example, a sum of 0x0123 gives 0x10000 - 0x0123 = 0xFEDD.
                        for (int i=1;i< ReadBytes-5;i++)
                        {
                            cID = cID + sBuffer[i];
                        }
                        cID = cID & 0xffff;
                        cID = 0x10000 - cID;
                        String str_get = "";
                        for (int i_2 = 0; i_2 < ReadBytes; i_2++)
                        {
                            // Each raw byte becomes one character. On little-endian machines
                            // GetBytes of the short yields the byte followed by a zero, so
                            // GetString adds the character plus a NUL that the next line removes.
                            byte[] asc = BitConverter.GetBytes((Int16)sBuffer[i_2]);
                            str_get = str_get + Encoding.ASCII.GetString(asc);
                        }
                        str_get = str_get.Replace("\0", "");
                        // Removing CR, ':', '~' and '<' leaves only the hex digit text. That text
                        // is parsed two digits per byte into buffer, and halving the length drops
                        // any odd leftover digit.
                        str_get = str_get.Replace("\r", "");
                        str_get = str_get.Replace(":", "");
                        str_get = str_get.Replace("~", "");
                        str_get = str_get.Replace("<", "");
                        for (int j5=0;j5<(str_get.Length/2);j5++)
                        {
                            buffer[j5] = Convert.ToByte(str_get.Substring(2 * j5, 2), 16);
                        }
                        String str_get1 = "";
                        for (int i_3 = 0; i_3 < (str_get.Length / 2); i_3++)
                        {
                            str_get1 = str_get1 + buffer[i_3].ToString("X2") + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + disply_ID + "，Recieve【" + (str_get.Length/2).ToString() + "】Bytes\r\n");
                            Logrecieve(str_get1 + "\r\n\r\n\r\n");
                        }
                        // The last two decoded bytes hold the received checksum high byte first;
                        // for example, 0xFE then 0xDD gives 0xFEDD to compare with cID.
                        int cID1 = buffer[(str_get.Length / 2) - 1] + buffer[(str_get.Length / 2) - 2] * 256;
                        if (cID!= cID1)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Checksum error";
                            else label98.Text = "校验有误";
                            return;
                        }
                        // The first decoded byte must be decimal 32, which is 0x20.
                        if (buffer[0]!=32)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Read VER failed";
                            else label98.Text = "读取版本号有误";
                            return;
                        }
                        // Byte 2 must be 0x4A, the same value as the first byte of code "4A51",
                        // and byte 3 must be 0x00 for the read to count as successful.
                        if (buffer[2] == 0x4A&&buffer[3] ==0x00)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Read Code OK";
                            else label98.Text = "读取条码成功";
                        }
                        else
                        {
                          if (comboBox3.Text.Trim() == "English") label98.Text =  "Read Code Fail";
                          else label98.Text = "读取条码失败";
                            return;
                        }
                        String str1 = "";
                        // Thirty decoded bytes starting at index 6 form the barcode. Each becomes
                        // one character and zero bytes are removed, so a shorter code padded with
                        // zeros comes out at its own length.
                        for (int i_2 = 0; i_2 < 30; i_2++)
                        {
                            byte[] asc = BitConverter.GetBytes((Int16)buffer[6+i_2]);
                            str1 = str1 + Encoding.ASCII.GetString(asc);
                        }
                        str1 = str1.Replace("\0", "");
                        text_code7.Text = str1;

                        break;
                    }
                }
            }
            catch
            {
                // Language here follows yuyan_cn == 1, not comboBox3.
                if (yuyan_cn == 1) label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";
            }
        }
        #endregion

        #region SN读取
        /// <summary>
        /// Sends the same barcode request as but_code10_Click, but runs once per enable from a
        /// timer. It disables itself and turns timer_bms back on first, so that timer restarts even
        /// when the read fails. It waits 300 ms instead of 500, does not check com_njy or clear
        /// label98, and stores the result as the current serial number instead of in text_code7.
        /// </summary>
        private void timer_pack2_Tick(object sender, EventArgs e)
        {
            timer_pack2.Enabled = false;
            timer_bms.Enabled = true;
            String disply_ID = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00")
                + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":"
                + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            try
            {
                byte[] send_byte = new byte[50];
                string code = "4A51";
                string str_data = " ";
                string str_addr = Convert.ToInt16(comboBox10.Text.Trim()).ToString("X2") + Convert.ToInt16(code, 16).ToString("X4");
                byte[] str = new byte[6];
                str = Encoding.ASCII.GetBytes(str_addr);
                str_addr = str[0].ToString("X2") + str[1].ToString("X2") + str[2].ToString("X2") + str[3].ToString("X2") + str[4].ToString("X2") + str[5].ToString("X2");
                str_data = "7E" + " " + "32" + " " + "30" + str_addr
                               + "45" + " " + "30" + " " + "30" + " " + "32" + " " + "30" + " " + "35";
                str_data = str_data.Replace(" ", "");
                int send_Bytes = str_data.Length / 2;
                for (int j83 = 0; j83 < send_Bytes; j83++)
                {
                    send_byte[j83] = Convert.ToByte(str_data.Substring(2 * j83, 2), 16);
                }
                int crc_data = getsum16checkcode(send_byte, send_Bytes - 1);
                byte[] str_addr1 = new byte[4];
                str_addr1 = Encoding.ASCII.GetBytes(crc_data.ToString("X4"));
                str_addr = str_addr1[0].ToString("X2") + str_addr1[1].ToString("X2") + str_addr1[2].ToString("X2") + str_addr1[3].ToString("X2");
                str_data = str_data + " " + str_addr + " " + "0" + " " + "D";
                str_data = str_data.Replace(" ", "");
                send_Bytes = str_data.Length / 2;
                for (int j83 = 0; j83 < send_Bytes; j83++)
                {
                    send_byte[j83] = Convert.ToByte(str_data.Substring(2 * j83, 2), 16);
                }
                String str_send = "";
                for (int j = 0; j < send_Bytes; j++)
                {
                    str_send = str_send + send_byte[j].ToString("X2") + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + disply_ID + "，Sent【" + send_Bytes.ToString() + "】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + str_send + "\r\n");
                }
                rs232_njy.Write(send_byte, 0, send_Bytes);
                System.Threading.Thread.Sleep(300);
                int k4 = 20000;

                // Fewer than 6 pending bytes after the wait shows the failure text; timer_bms is
                // already running again.
                if (rs232_njy.BytesToRead < 6)
                {
                    if (comboBox3.Text.Trim() == "English") label98.Text = "Read Code failed";
                    else label98.Text = "读取SN条码失败";
                    return;
                }
                while (true)
                {
                    if (0 == (--k4)) break;
                    if (rs232_njy.BytesToRead > 10)
                    {
                        int ReadBytes = rs232_njy.BytesToRead;
                        byte[] sBuffer = new byte[ReadBytes];
                        byte[] buffer = new byte[200];

                        int bytelong1 = rs232_njy.Read(sBuffer, 0, ReadBytes);
                        String str_data1 = "";
                        for (int j = 0; j < ReadBytes; j++)
                        {
                            str_data1 = str_data1 + sBuffer[j].ToString("X2") + " ";
                        }
                        int cID = 0;

                        // Same checksum rule as the button handler: raw bytes from index 1 through
                        // ReadBytes - 6, then 0x10000 minus the sum masked to 16 bits.
                        for (int i = 1; i < ReadBytes - 5; i++)
                        {
                            cID = cID + sBuffer[i];
                        }
                        cID = cID & 0xffff;
                        cID = 0x10000 - cID;
                        String str_get = "";
                        for (int i_2 = 0; i_2 < ReadBytes; i_2++)
                        {
                            byte[] asc = BitConverter.GetBytes((Int16)sBuffer[i_2]);
                            str_get = str_get + Encoding.ASCII.GetString(asc);
                        }
                        str_get = str_get.Replace("\0", "");
                        str_get = str_get.Replace("\r", "");
                        str_get = str_get.Replace(":", "");
                        str_get = str_get.Replace("~", "");
                        str_get = str_get.Replace("<", "");
                        for (int j5 = 0; j5 < (str_get.Length / 2); j5++)
                        {
                            buffer[j5] = Convert.ToByte(str_get.Substring(2 * j5, 2), 16);
                        }
                        String str_get1 = "";
                        for (int i_3 = 0; i_3 < (str_get.Length / 2); i_3++)
                        {
                            str_get1 = str_get1 + buffer[i_3].ToString("X2") + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + disply_ID + "，Recieve【" + (str_get.Length / 2).ToString() + "】Bytes\r\n");
                            Logrecieve(str_get1 + "\r\n\r\n\r\n");
                        }
                        int cID1 = buffer[(str_get.Length / 2) - 1] + buffer[(str_get.Length / 2) - 2] * 256;
                        if (cID != cID1)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Checksum error";
                            else label98.Text = "校验有误";
                            return;
                        }
                        if (buffer[0] != 32)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Read VER failed";
                            else label98.Text = "读取版本号有误";
                            return;
                        }
                        if (buffer[2] == 0x4A && buffer[3] == 0x00)
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Read Code OK";
                            else label98.Text = "读取条码成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English") label98.Text = "Read Code Fail";
                            else label98.Text = "读取条码失败";
                            return;
                        }
                        String str1 = "";
                        for (int i_2 = 0; i_2 < 30; i_2++)
                        {
                            byte[] asc = BitConverter.GetBytes((Int16)buffer[6 + i_2]);
                            str1 = str1 + Encoding.ASCII.GetString(asc);
                        }
                        str1 = str1.Replace("\0", "");
                        str_get = str1;
                        label143.Text = "SN:" + str_get;
                        // Serial numbers longer than 20 characters are split after the 20th onto a
                        // second line indented by three spaces; a 26-character number, for
                        // example, shows 20 characters and then 6.
                        if (str_get.Length > 20) label143.Text = "SN:" + str_get.Substring(0, 20) + "\r\n   " + str_get.Substring(20, str_get.Length - 20);
                        // sn_now holds the latest serial number, and pack_str_data keeps one entry
                        // per device address, indexed by the comboBox10 value; address 3, for
                        // example, writes element 3.
                        sn_now = str_get;
                        pack_str_data[Convert.ToInt16(comboBox10.Text.Trim())] = str_get;
                        break;
                    }
                }
            }
            catch
            {
                // As in the button handler, the language of this text follows yuyan_cn == 1 rather
                // than comboBox3.
                if (yuyan_cn == 1) label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";
            }
        }
        #endregion

    }
}
