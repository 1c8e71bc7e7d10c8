/*
 * Sends storage and parallel-battery commands to one board over the serial port rs232_njy from
 * button handlers and shows the outcome. Each sending handler builds a frame from baotou, the
 * address from comboBox10, a function byte, a length, a command, any big-endian data, a check byte
 * and 0x0d. It writes the frame, sleeps, polls for bytes and judges the reply by the bytes it
 * echoes. Traffic is kept as hex in send_id and recieve_id and is logged while checkBox4 is
 * ticked. Labels use English or Chinese by comboBox3, an exception in an exchange shows a
 * localized message, and all waiting runs on the UI thread, which blocks the form.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Security.Cryptography;
using ExcelApplication = Microsoft.Office.Interop.Excel.Application;
using System.Data.SqlClient;
using Microsoft.Office.Interop.Excel;
using System.Drawing.Printing;
using System.Management;

namespace dalrimex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Asks the board addressed in comboBox10 to delete its stored history, after a password
        /// match and an OK confirmation. The reply counts as success when it has function byte 0xd0
        /// at offset 2 and a zero at offset 4, and the outcome goes to lab_big4.
        /// </summary>
        private void but_big3_Click(object sender, EventArgs e)
        {


            // Deletion only proceeds when the typed password matches the administrator password
            // of set.txt (line 11); otherwise a localized warning is shown and nothing is sent.
            if (text_big1.Text != admin_mima)
            {
                // Any comboBox3 text other than English selects the Chinese text, here and in
                // every language test below.
                if (comboBox3.Text.Trim()=="English") MessageBox.Show("Wrong Password, Please Contact Your Administrator！", "Prompt Message");
                else MessageBox.Show("密码错误，请与管理员联系！", "提示信息");
                return;
            }
            DialogResult result;
            if (comboBox3.Text.Trim() == "English") result = MessageBox.Show("Confirm that you want to delete story data ？", "Prompt message", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            else result = MessageBox.Show("确认要删除历史数据吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

            // Cancel, or closing the dialog, gives a result other than OK and ends the handler
            // before the port or the grid is touched.
            if (result != DialogResult.OK)
            {
                return;
            }

            // com_njy of zero returns silently, with no message shown, before the grid and
            // save_data are reset, so nothing is cleared that the board still holds.
            if (com_njy == 0) return;
            try
            {
            // The grid columns and save_data are reset before the request is sent, so they stay
            // reset even when the board reports failure or the exchange throws.
            dvg3.Columns.Clear();
            save_data = 0;

            string time;
            // One timestamp, zero-padded as (yyyy-MM-dd HH:mm:ss), is built before sending and
            // used for both the TX and the RX log entries of this exchange.
            time = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            // The array has eight slots, but the frame uses only the first seven: header, address,
            // function, length, command, check byte and the 0x0d terminator.
            byte[] m_tx_data = new byte[8];
            int i;
            byte[] m_rx_data;
            int num;
            // Both buffers are emptied first so that leftover bytes from an earlier exchange are
            // not read as this reply.
            rs232_njy.DiscardInBuffer();
            rs232_njy.DiscardOutBuffer();
            m_tx_data[0] = baotou;
            // Convert.ToInt16 throws on address text that is not a number, and that lands in the
            // catch below as a communication error. In the default unchecked context, the byte
            // cast keeps only the low eight bits.
            m_tx_data[1] = (byte)(System.Convert.ToInt16(comboBox10.Text.Trim()));//通讯地址
            m_tx_data[2] = 0xd0;  //读
            m_tx_data[3] = 0x01;  //长度
            m_tx_data[4] = 0x1f;  //命令码码
            // check is given the frame and the count 5, the number of bytes placed before the
            // check byte, so header through command must already be set when it is called.
            m_tx_data[5] = check(m_tx_data, 5);
            m_tx_data[6] = 0x0d;
            send_id = "";
            string strtemp = "";
            // send_id gets each sent byte as two uppercase hex digits and a space, for example
            // 0x0d becomes 0D. It is rebuilt even when logging is off.
            for (int j = 0; j < 7; j++)
            {
                strtemp = m_tx_data[j].ToString("X2");
                send_id = send_id + strtemp + " ";
            }
            // Each log line is prefixed with the text of comboBox4, and nothing is logged while
            // checkBox4 is clear.
            if (checkBox4.Checked)
            {
                Logsend("TX" + time + "，Sent【7】Bytes\r\n");
                Logsend(comboBox4.Text+":" + send_id + "\r\n");
            }
            rs232_njy.Write(m_tx_data, 0, 7);
            // The first batch of waiting bytes that the loop sees is taken as the whole reply.
            // This 850 ms pause, longer than the 200 ms of the other storage commands, therefore
            // sets how much of the reply is in place by then.
            Thread.Sleep(850);
            // timecount counts passes, not time. The loop spins up to 20000 times on the UI
            // thread, so the real wait depends on machine speed.
            int timecount = 20000;
            while (true)
            {
                // When the count runs out with fewer than five bytes waiting, failure is shown and
                // the loop ends. With five or more waiting, the read branch below still runs in
                // the same pass.
                if (0 == (timecount--))
                {
                    if (rs232_njy.BytesToRead < 5)
                    {
                         if (comboBox3.Text =="English")  lab_big4.Text = " Failed to Delete History";
                        else lab_big4.Text = "删除历史记录失败";
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                        }
                        break;
                    }
                }
                // Even a single waiting byte triggers the read, so a reply split across arrivals
                // is judged on its first part only.
                if (rs232_njy.BytesToRead > 0)
                {
                    num = rs232_njy.BytesToRead;
                    // Read is asked for exactly num bytes into a 300-byte buffer. More than 300
                    // waiting bytes would make Read throw, and the catch reports that.
                    m_rx_data = new byte[300];
                    i = rs232_njy.Read(m_rx_data, 0, num);
                    recieve_id = "";
                    string strtemp3 = "";
                    for (int j = 0; j < num; j++)
                    {
                        strtemp3 = m_rx_data[j].ToString("X2");
                        recieve_id = recieve_id + strtemp3 + " ";
                    }
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【" + num + "】Bytes\r\n");
                        Logrecieve(recieve_id + "\r\n\r\n\r\n");
                    }

                    // The buffer is new for each read, so any offset that Read did not fill holds
                    // zero when it is tested here.
                    if (m_rx_data[2] == 0xd0 && m_rx_data[4] == 0)
                    {
                        if (comboBox3.Text =="English") lab_big4.Text = "Delete the history of success";
                        else lab_big4.Text = "删除历史记录成功";
                    }
                    else
                    {
                        if (comboBox3.Text == "English") lab_big4.Text = " Failed to Delete History";
                        else lab_big4.Text = "删除历史记录失败";
                    }


                    // The loop ends after the first read whatever the result, so each click takes
                    // at most one reply.
                    break;
                }
            }
            }
            catch
            {
                // Any exception in the block, from address parsing, port calls or the read, ends
                // here. lab_big4 keeps whatever text it last showed.
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Tips");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }

        /// <summary>
        /// Only switches off timer_Save2 and reports that in lab_big4; nothing is sent to the
        /// board.
        /// </summary>
        private void but_big2_Click(object sender, EventArgs e)
        {
            timer_Save2.Enabled = false;

            if (comboBox3.Text.Trim() == "English") lab_big4.Text = "Stop reading storage records";
            else lab_big4.Text = "停止读取存储记录";


        }
        /// <summary>
        /// Sends the value of num_big2 to the board with command 0xe1 as two big-endian bytes.
        /// lab_big4 then reports whether offset 5 of the reply echoed that command.
        /// </summary>
        private void but_big5_Click(object sender, EventArgs e)
        {
            // The label is cleared first, so a silent return below (com_njy zero or the countdown
            // running out) leaves it empty.
            lab_big4.Text = "";

            string time;
            time = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0) return;
            try
            {
            byte[] m_tx_data = new byte[9];
            int i;
            byte[] m_rx_data;
            int num;
            rs232_njy.DiscardInBuffer();
            rs232_njy.DiscardOutBuffer();
            // The cast drops any fraction of the decimal Value. The split is big-endian: 500 gives
            // 500/256 = 1 and 500%256 = 244, which are sent as 01 F4.
            int num_int = (int)num_big2.Value;
            int num_byte0 = num_int / 256;
            int num_byte1 = num_int % 256;
            m_tx_data[0] = baotou;
            m_tx_data[1] = (byte)(System.Convert.ToInt16(comboBox10.Text.Trim()));//通讯地址
            m_tx_data[2] = 0xd0;  //读
            m_tx_data[3] = 0x03;  //长度
            m_tx_data[4] = 0xe1;  //命令码码
            m_tx_data[5] = (byte)(num_byte0); //总时间            
            m_tx_data[6] = (byte)(num_byte1); //总时间  
            // Here check is given the count 7, which takes in the two data bytes as well. All nine
            // bytes, terminator included, are written and logged.
            m_tx_data[7] = check(m_tx_data, 7);
            m_tx_data[8] = 0x0d;
            send_id = "";
            string strtemp = "";
            for (int j = 0; j < 9; j++)
            {
                strtemp = m_tx_data[j].ToString("X2");
                send_id = send_id + strtemp + " ";
            }
            if (checkBox4.Checked)
            {
                Logsend("TX" + time + "，Sent【9】Bytes\r\n");
                Logsend(comboBox4.Text+":" + send_id + "\r\n");
            }
            rs232_njy.Write(m_tx_data, 0, 9);
            Thread.Sleep(200);
            int timecount = 20000;
            string strtemp1;
            string strtemp2;
            // After only 200 ms, fewer than five waiting bytes counts as failure at once, before
            // the polling loop is entered.
            if (rs232_njy.BytesToRead < 5)
            {
                if (comboBox3.Text == "English") lab_big4.Text = "Write Read Speet failed";
                else lab_big4.Text = "写入读取速度失败";
                if (checkBox4.Checked)
                {
                    Logrecieve("RX" + time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                }
                return;
            }
            // At least five bytes were waiting, so the first pass reads them. If the countdown ran
            // out instead, the handler would return with lab_big4 still empty.
            while (true)
            {
                if (0 == (timecount--))
                {
                    return;
                }
                if (rs232_njy.BytesToRead > 0)
                {
                    num = rs232_njy.BytesToRead;
                    m_rx_data = new byte[300];
                    // Read asks for up to 300 bytes and may return more than num if bytes arrived
                    // after num was taken. Only the first num bytes are shown and logged.
                    i = rs232_njy.Read(m_rx_data, 0, 300);
                    strtemp1 = "";
                    strtemp2 = "";
                    for (int j = 0; j < num; j++)
                    {
                        strtemp2 = m_rx_data[j].ToString("X2");
                        strtemp1 = strtemp1 + strtemp2 + " ";
                    }
                    // The bytes go out to hex text and are parsed back into the same positions, so
                    // num1 equals num and the first num bytes are left as they were.
                    strtemp1 = strtemp1.Replace(" ", "");
                    int num1 = strtemp1.Length / 2;
                    for (int j = 0; j < num1; j++)
                    {
                        m_rx_data[j] = System.Convert.ToByte(strtemp1.Substring(2 * j, 2), 16);
                    }

                    recieve_id = "";
                    string strtemp3 = "";
                    for (int j = 0; j < num1; j++)
                    {
                        strtemp3 = m_rx_data[j].ToString("X");
                        // The padding gives the same two-digit form that X2 gives elsewhere, for
                        // example 0x0A becomes 0A.
                        if (strtemp3.Length < 2) strtemp3 = "0" + strtemp3;
                        recieve_id = recieve_id + strtemp3 + " ";
                    }
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【" + num1 + "】Bytes\r\n");
                        Logrecieve(recieve_id + "\r\n\r\n\r\n");
                    }

                    // Only offset 5 is compared with the command byte 0xe1; no other reply byte is
                    // examined.
                    if (m_rx_data[5] == 0xe1)
                    {

                        if (comboBox3.Text == "English") lab_big4.Text = "Write Read Speet success";
                        else lab_big4.Text = "写入读取速度成功";
                    }
                    else
                    {
                        if (comboBox3.Text == "English") lab_big4.Text = "Write Read Speet failed";
                        else lab_big4.Text = "写入读取速度失败";
                    }

                    return;
                }
            }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Tips");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }
        /// <summary>
        /// Reads the read speed from the board with command 0xe0. When offset 5 of the reply echoes
        /// that command, offsets 6 and 7 are put into num_big2.
        /// </summary>
        private void but_big6_Click(object sender, EventArgs e)
        {
            lab_big4.Text = "";

            string time;
            time = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0) return;
            try
            {
            byte[] m_tx_data = new byte[8];
            int i;
            byte[] m_rx_data;
            int num;
            rs232_njy.DiscardInBuffer();
            rs232_njy.DiscardOutBuffer();

            m_tx_data[0] = baotou;
            m_tx_data[1] = (byte)(System.Convert.ToInt16(comboBox10.Text.Trim()));//通讯地址
            m_tx_data[2] = 0xd0;  //读
            m_tx_data[3] = 0x01;  //长度
            // This request carries no data bytes, so the length is 0x01 and the check byte sits at
            // offset 5, as in the delete frame.
            m_tx_data[4] = 0xe0;  //命令码码
            m_tx_data[5] = check(m_tx_data, 5);
            m_tx_data[6] = 0x0d;
            send_id = "";
            string strtemp = "";
            for (int j = 0; j < 7; j++)
            {
                strtemp = m_tx_data[j].ToString("X2");
                send_id = send_id + strtemp + " ";
            }
            if (checkBox4.Checked)
            {
                Logsend("TX" + time + "，Sent【7】Bytes\r\n");
                Logsend(comboBox4.Text+":" + send_id + "\r\n");
            }
            rs232_njy.Write(m_tx_data, 0, 7);
            Thread.Sleep(200);
            int timecount = 20000;
            string strtemp1 = "";
            string strtemp2 = "";
            // As in the write handler, fewer than five bytes after 200 ms fails at once with the
            // read-failure text.
            if (rs232_njy.BytesToRead < 5)
            {
                if (comboBox3.Text == "English") lab_big4.Text = " Read Read speed failure";
                else lab_big4.Text = "读取读取速度失败";
                if (checkBox4.Checked)
                {
                    Logrecieve("RX" + time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                }
                return;
            }
            while (true)
            {
                if (0 == (timecount--))
                {
                    return;
                }
                if (rs232_njy.BytesToRead > 0)
                {
                    num = rs232_njy.BytesToRead;
                    m_rx_data = new byte[300];
                    i = rs232_njy.Read(m_rx_data, 0, 300);
                    strtemp1 = "";
                    strtemp2 = "";
                    for (int j = 0; j < num; j++)
                    {
                        strtemp2 = m_rx_data[j].ToString("X2");
                        strtemp1 = strtemp1 + strtemp2 + " ";
                    }
                    strtemp1 = strtemp1.Replace(" ", "");
                    int num1 = strtemp1.Length / 2;
                    for (int j = 0; j < num1; j++)
                    {
                        m_rx_data[j] = System.Convert.ToByte(strtemp1.Substring(2 * j, 2), 16);
                    }

                    recieve_id = "";
                    string strtemp3 = "";
                    for (int j = 0; j < num1; j++)
                    {
                        strtemp3 = m_rx_data[j].ToString("X2");
                        recieve_id = recieve_id + strtemp3 + " ";
                    }
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【" + num1 + "】Bytes\r\n");
                        Logrecieve(recieve_id + "\r\n\r\n\r\n");
                    }

                    if (m_rx_data[5] == 0xe0)
                    {
                        if (comboBox3.Text == "English") lab_big4.Text = " Read Read speed  success";
                        else lab_big4.Text = "读取读取速度成功";
                    }
                    else
                    {
                        if (comboBox3.Text == "English") lab_big4.Text = " Read Read speed failure";
                        else lab_big4.Text = "读取读取速度失败";
                        // A mismatched echo returns here, so num_big2 keeps its earlier value.
                        return;
                    }

                    // Offsets 6 and 7 are read big-endian once the echo check passed. For
                    // example, 0x01 0xF4 gives 500; two bytes always fit the control's 0..65535.
                    int value = m_rx_data[6]*256 +m_rx_data[7];
                      // NumericUpDown.Value throws ArgumentOutOfRangeException for a number
                      // outside Minimum..Maximum, and that exception would reach the catch below.
                      num_big2.Value = value;
                    return;
                }
            }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Tips");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }
        /// <summary>
        /// Reads the number of stored records with command 0x19 and shows it in text_big2 when
        /// offset 5 of the reply echoes the command.
        /// </summary>
        private void but_big7_Click(object sender, EventArgs e)
        {

            lab_big4.Text = "";

            string time;
            time = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0) return;
            try
            {
            byte[] m_tx_data = new byte[8];
            int i;
            byte[] m_rx_data;
            int num;
            rs232_njy.DiscardInBuffer();
            rs232_njy.DiscardOutBuffer();

            m_tx_data[0] = baotou;
            m_tx_data[1] = (byte)(System.Convert.ToInt16(comboBox10.Text.Trim()));//通讯地址
            m_tx_data[2] = 0xd0;  //读
            m_tx_data[3] = 0x01;  //长度
            m_tx_data[4] = 0x19;  //命令码码
            m_tx_data[5] = check(m_tx_data, 5);
            m_tx_data[6] = 0x0d;
            send_id = "";
            string strtemp = "";
            for (int j = 0; j < 7; j++)
            {
                strtemp = m_tx_data[j].ToString("X2");
                send_id = send_id + strtemp + " ";
            }
            if (checkBox4.Checked)
            {
                Logsend("TX" + time + "，Sent【7】Bytes\r\n");
                Logsend(comboBox4.Text+":" + send_id + "\r\n");
            }
            rs232_njy.Write(m_tx_data, 0, 7);
            Thread.Sleep(200);
            int timecount = 20000;
            string strtemp1 = "";
            string strtemp2 = "";
            if (rs232_njy.BytesToRead < 5)
            {
                if (comboBox3.Text == "English") lab_big4.Text = " Read Number of records failure";
                else lab_big4.Text = "读取记录数量失败";
                if (checkBox4.Checked)
                {
                    Logrecieve("RX" + time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                }
                return;
            }
            while (true)
            {
                if (0 == (timecount--))
                {
                    return;
                }
                if (rs232_njy.BytesToRead > 0)
                {
                    num = rs232_njy.BytesToRead;
                    m_rx_data = new byte[300];
                    i = rs232_njy.Read(m_rx_data, 0, 300);
                    strtemp1 = "";
                    strtemp2 = "";
                    for (int j = 0; j < num; j++)
                    {
                        strtemp2 = m_rx_data[j].ToString("X2");
                        strtemp1 = strtemp1 + strtemp2 + " ";
                    }
                    strtemp1 = strtemp1.Replace(" ", "");
                    int num1 = strtemp1.Length / 2;
                    for (int j = 0; j < num1; j++)
                    {
                        m_rx_data[j] = System.Convert.ToByte(strtemp1.Substring(2 * j, 2), 16);
                    }

                    recieve_id = "";
                    string strtemp3 = "";
                    for (int j = 0; j < num1; j++)
                    {
                        strtemp3 = m_rx_data[j].ToString("X2");
                        recieve_id = recieve_id + strtemp3 + " ";
                    }
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【" + num1 + "】Bytes\r\n");
                        Logrecieve(recieve_id + "\r\n\r\n\r\n");
                    }

                    // On a mismatched echo the handler returns before the count is built, so
                    // text_big2 keeps its earlier text.
                    if (m_rx_data[5] == 0x19)
                    {
                        if (comboBox3.Text == "English") lab_big4.Text = " Read Number of records  success";
                        else lab_big4.Text = "读取记录数量成功";
                    }
                    else
                    {
                        if (comboBox3.Text == "English") lab_big4.Text = " Read Number of records failure";
                        else lab_big4.Text = "读取记录数量失败";
                        return;
                    }


                    // The count is four bytes, big-endian. For example, 00 00 01 2C gives 300. It
                    // is taken as a long, so a count of 0x80000000 or more stays positive.
                    long record_count = (long)m_rx_data[6] * 256 * 256 * 256 +m_rx_data[7] *256 * 256 +m_rx_data[8] *256 +m_rx_data[9];
                    // The count is displayed only when the echo check above passed.
                    text_big2.Text = record_count.ToString();
                    return;
                }
            }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Tips");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }
        /// <summary>
        /// Writes num_big3 to the board with command 0x11, split into a high and a low byte as the
        /// read speed is, so 60 goes out as 00 3C. lab_big4 reports whether offset 5 echoed 0x11.
        /// </summary>
        private void but_big8_Click(object sender, EventArgs e)
        {
            lab_big4.Text = "";

            string time;
            time = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0) return;
            try
            {
            byte[] m_tx_data = new byte[9];
            int i;
            byte[] m_rx_data;
            int num;
            rs232_njy.DiscardInBuffer();
            rs232_njy.DiscardOutBuffer();
            int num_int = (int)num_big3.Value;
            // In the default unchecked context, a Value above 65535 would give a high byte over
            // 255, and the byte cast below would keep only its low eight bits.
            int num_byte0 = num_int / 256;
            int num_byte1 = num_int % 256;
            m_tx_data[0] = baotou;
            m_tx_data[1] = (byte)(System.Convert.ToInt16(comboBox10.Text.Trim()));//通讯地址
            m_tx_data[2] = 0xd0;  //读
            m_tx_data[3] = 0x03;  //长度
            m_tx_data[4] = 0x11;  //命令码码
            m_tx_data[5] = (byte)(num_byte0); //总时间            
            m_tx_data[6] = (byte)(num_byte1); //总时间  
            m_tx_data[7] = check(m_tx_data, 7);
            m_tx_data[8] = 0x0d;
            send_id = "";
            string strtemp = "";
            for (int j = 0; j < 9; j++)
            {
                strtemp = m_tx_data[j].ToString("X2");
                send_id = send_id + strtemp + " ";
            }
            if (checkBox4.Checked)
            {
                Logsend("TX" + time + "，Sent【9】Bytes\r\n");
                Logsend(comboBox4.Text+":" + send_id + "\r\n");
            }
            rs232_njy.Write(m_tx_data, 0, 9);
            Thread.Sleep(200);
            int timecount = 20000;
            string strtemp1;
            string strtemp2;
            if (rs232_njy.BytesToRead < 5)
            {
                if (comboBox3.Text == "English") lab_big4.Text = "Write Interval Time failed";
                else lab_big4.Text = "写入间隔时间失败";
                if (checkBox4.Checked)
                {
                    Logrecieve("RX" + time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                }
                return;
            }
            while (true)
            {
                if (0 == (timecount--))
                {
                    return;
                }
                if (rs232_njy.BytesToRead > 0)
                {
                    num = rs232_njy.BytesToRead;
                    m_rx_data = new byte[300];
                    i = rs232_njy.Read(m_rx_data, 0, 300);
                    strtemp1 = "";
                    strtemp2 = "";
                    for (int j = 0; j < num; j++)
                    {
                        strtemp2 = m_rx_data[j].ToString("X2");
                        strtemp1 = strtemp1 + strtemp2 + " ";
                    }
                    strtemp1 = strtemp1.Replace(" ", "");
                    int num1 = strtemp1.Length / 2;
                    for (int j = 0; j < num1; j++)
                    {
                        m_rx_data[j] = System.Convert.ToByte(strtemp1.Substring(2 * j, 2), 16);
                    }

                    recieve_id = "";
                    string strtemp3 = "";
                    for (int j = 0; j < num1; j++)
                    {
                        strtemp3 = m_rx_data[j].ToString("X");
                        if (strtemp3.Length < 2) strtemp3 = "0" + strtemp3;
                        recieve_id = recieve_id + strtemp3 + " ";
                    }
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【" + num1 + "】Bytes\r\n");
                        Logrecieve(recieve_id + "\r\n\r\n\r\n");
                    }
                    // Success is decided by the echo alone. The stored value is not read back
                    // here; but_big9 reads it.
                    if (m_rx_data[5] == 0x11)
                    {
                        if (comboBox3.Text == "English") lab_big4.Text = "Write the interval time of success";
                        else lab_big4.Text = "写入间隔时间成功";
                    }
                    else
                    {
                        if (comboBox3.Text == "English") lab_big4.Text = "Write Interval Time failed";
                        else lab_big4.Text = "写入间隔时间失败";
                    }
                    return;
                }
            }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Tips");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }

        /// <summary>
        /// Reads the interval with command 0x10. On a matching echo at offset 5, it loads offsets 6
        /// and 7 big-endian into num_big3, so 00 3C gives 60.
        /// </summary>
        private void but_big9_Click(object sender, EventArgs e)
        {
            lab_big4.Text = "";

            string time;
            time = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            if (com_njy == 0) return;
            try
            {
            byte[] m_tx_data = new byte[8];
            int i;
            byte[] m_rx_data;
            int num;
            rs232_njy.DiscardInBuffer();
            rs232_njy.DiscardOutBuffer();

            m_tx_data[0] = baotou;
            m_tx_data[1] = (byte)(System.Convert.ToInt16(comboBox10.Text.Trim()));//通讯地址
            m_tx_data[2] = 0xd0;  //读
            m_tx_data[3] = 0x01;  //长度
            m_tx_data[4] = 0x10;  //命令码码
            m_tx_data[5] = check(m_tx_data, 5);
            m_tx_data[6] = 0x0d;
            send_id = "";
            string strtemp = "";
            for (int j = 0; j < 7; j++)
            {
                strtemp = m_tx_data[j].ToString("X2");
                send_id = send_id + strtemp + " ";
            }
            if (checkBox4.Checked)
            {
                Logsend("TX" + time + "，Sent【7】Bytes\r\n");
                Logsend(comboBox4.Text+":" + send_id + "\r\n");
            }
            rs232_njy.Write(m_tx_data, 0, 7);
            Thread.Sleep(200);
            int timecount = 20000;
            string strtemp1 = "";
            string strtemp2 = "";
            if (rs232_njy.BytesToRead < 5)
            {
                if (comboBox3.Text == "English") lab_big4.Text = " Read the interval time of failure";
                else lab_big4.Text = "读取间隔时间失败";
                if (checkBox4.Checked)
                {
                    Logrecieve("RX" + time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                }
                return;
            }
            while (true)
            {
                if (0 == (timecount--))
                {
                    return;
                }
                if (rs232_njy.BytesToRead > 0)
                {
                    num = rs232_njy.BytesToRead;
                    m_rx_data = new byte[300];
                    i = rs232_njy.Read(m_rx_data, 0, 300);
                    strtemp1 = "";
                    strtemp2 = "";
                    for (int j = 0; j < num; j++)
                    {
                        strtemp2 = m_rx_data[j].ToString("X2");
                        strtemp1 = strtemp1 + strtemp2 + " ";
                    }
                    strtemp1 = strtemp1.Replace(" ", "");
                    int num1 = strtemp1.Length / 2;
                    for (int j = 0; j < num1; j++)
                    {
                        m_rx_data[j] = System.Convert.ToByte(strtemp1.Substring(2 * j, 2), 16);
                    }

                    recieve_id = "";
                    string strtemp3 = "";
                    for (int j = 0; j < num1; j++)
                    {
                        strtemp3 = m_rx_data[j].ToString("X2");
                        recieve_id = recieve_id + strtemp3 + " ";
                    }
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【" + num1 + "】Bytes\r\n");
                        Logrecieve(recieve_id + "\r\n\r\n\r\n");
                    }

                    if (m_rx_data[5] == 0x10)
                    {
                        if (comboBox3.Text == "English") lab_big4.Text = " Read the interval time of success";
                        else lab_big4.Text = "读取间隔时间成功";
                    }
                    else
                    {
                        if (comboBox3.Text == "English") lab_big4.Text = " Read the interval time of failure";
                        else lab_big4.Text = "读取间隔时间失败";
                        return;
                    }

                    // As with read speed, the value is applied only when the echo matched.
                    int num_int = m_rx_data[6] * 256 +  m_rx_data[7];

                    // As with num_big2, a value outside the control's range throws here, and the
                    // catch reports it.
                    num_big3.Value = num_int;
                    return;
                }
            }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Tips");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }

        /// <summary>
        /// 查询电池数量
        /// </summary>
        private void button23_Click(object sender, EventArgs e)
        {

            // Both lab_bj1 and text_bj1 start empty. A failed read therefore leaves text_bj1 empty
            // for the chained button22_Click.
            lab_bj1.Text = "";

            // The five polling timers are switched off before the port is used, so their handlers
            // do not run during this exchange. Nothing here turns them back on.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            text_bj1.Text = "";
            string name = "";
            if (comboBox3.Text.Trim() == "English") name = "Battery num";
            else name = "并机电池数量";
            string time;
            time = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
            // Unlike the storage handlers, a zero com_njy here shows the failure text instead of
            // returning silently.
            if (com_njy == 0) {

                if (comboBox3.Text.Trim() == "English") lab_bj1.Text = "Read " + name + " failed";
                else lab_bj1.Text = "读取" + name + " 失败";

                return; 
            }
            // Ten slots are allocated and nine are used: header, address, function 0xdb, length 3,
            // command 0x32, two zero data bytes, check byte and terminator.
            byte[] m_tx_data = new byte[10];
            int i;
            byte[] m_rx_data;
            int num;
            // The try starts after the com_njy test but still covers the address conversion and
            // every port call.
            try
            {
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                m_tx_data[0] = baotou;
                m_tx_data[1] = (byte)(System.Convert.ToInt16(comboBox10.Text.Trim()));//通讯地址
                m_tx_data[2] = 0xdb;  //读
                m_tx_data[3] = 0x03;  //长度
                m_tx_data[4] = 0x32;  //命令码码
                m_tx_data[5] = 0x00;
                m_tx_data[6] = 0x00;
                m_tx_data[7] = check(m_tx_data, 7);
                m_tx_data[8] = 0x0d;
                send_id = "";
                string strtemp = "";
                for (int j = 0; j < 9; j++)
                {
                    strtemp = m_tx_data[j].ToString("X2");
                    send_id = send_id + strtemp + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + time + "，Sent【9】Bytes\r\n");
                    Logsend(comboBox4.Text+":" + send_id + "\r\n");
                }
                rs232_njy.Write(m_tx_data, 0, 9);
                // The 450 ms pause is followed by a polling loop like the delete handler's, which
                // takes the first bytes it sees as the reply.
                Thread.Sleep(450);
                int timecount = 20000;
                while (true)
                {
                    // When the count runs out, the loop ends in every case. The failure text is
                    // set only if fewer than five bytes are waiting, so with five or more the
                    // label stays empty, and button22_Click is not called on this path.
                    if (0 == (timecount--))
                    {
                        if (rs232_njy.BytesToRead < 5)
                        {
                            if (comboBox3.Text.Trim() == "English") lab_bj1.Text = "Read " + name + " failed";
                            else lab_bj1.Text = "读取" + name + " 失败";
                            if (checkBox4.Checked)
                            {
                                Logrecieve("RX" + time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                            }

                        }

                        break;
                    }
                    if (rs232_njy.BytesToRead > 0)
                    {
                        num = rs232_njy.BytesToRead;
                        // The buffer holds 30 bytes and Read is asked for num of them. More than
                        // 30 waiting bytes make Read throw, and the catch reports that.
                        m_rx_data = new byte[30];
                        i = rs232_njy.Read(m_rx_data, 0, num);
                        recieve_id = "";
                        string strtemp1 = "";
                        for (int j = 0; j < num; j++)
                        {
                            strtemp1 = m_rx_data[j].ToString("X2");
                            recieve_id = recieve_id + strtemp1 + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + time + "，Recieve【" + num + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        // The count is taken big-endian from offsets 6 and 7 before the reply is
                        // checked, so 00 04 gives 4.0. Dividing by 1.0 only makes it a double,
                        // which prints as 4.
                        double parallel_count = (m_rx_data[7] + m_rx_data[6] * 256) / 1.0;



                        // The number is shown only with the function byte echoed and all 10 bytes of
                        // the reply there.
                        if (num >= 10 && m_rx_data[2] == 0xdb)
                        {
                            text_bj1.Text = parallel_count.ToString();
                            if (comboBox3.Text.Trim() == "English") lab_bj1.Text = "Read " + name + "  OK";
                            else lab_bj1.Text = "读取" + name + "成功";
                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English") lab_bj1.Text = "Read " + name + " failed";
                            else lab_bj1.Text = "读取" + name + " 失败";
                        }
                            
                        // This runs after every read that reaches this point, success or not. On
                        // failure text_bj1 is still empty, so the pack buttons stay as they were.
                        button22_Click(sender, e);
                        break;

                    }
                }

            }
            catch
            {
                if (comboBox3.Text.Trim() == "English") MessageBox.Show("Communication error! Please check the communication line。", "Tips");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }

        /// <summary>
        /// 并机：按读到的电池数量 N 使能 but_pc0..but_pc(N-1)，其余禁用。
        /// Enables the pack buttons but_pc0 .. but_pc(N-1) for the N packs read and disables the rest.
        /// </summary>
        private void button22_Click(object sender, EventArgs e)
        {
            int n;
            // Text that is not a whole number, including the empty text left by a failed read,
            // leaves every pack button unchanged.
            if (!int.TryParse(text_bj1.Text.Trim(), out n))
                return;
            // Only the names but_pc0 to but_pc31 are checked. For n = 3, but_pc0 to but_pc2 are
            // enabled and but_pc3 to but_pc31 are disabled. n of 0 or less disables all of them,
            // and 32 or more enables every one found.
            for (int i = 0; i < 32; i++)
            {
                // Controls.Find with true also searches nested containers. A name that is not
                // found is skipped, and where a name occurs more than once only the first match
                // changes.
                Control[] pc = this.Controls.Find("but_pc" + i, true);
                if (pc.Length > 0)
                    pc[0].Enabled = i < n;
            }
        }
    }
}
