/*
 * Handles the buttons that exchange short command frames with a device over the serial port
 * rs232_njy, and the button that exports a grid to a CSV file. Each device button clears label98,
 * stops the form's timers, and builds a frame from baotou, the address in comboBox10, a command
 * byte, a sub-code, two data bytes, the byte returned by check and a final 0x0D. It logs the frame
 * in hex when checkBox4 is ticked, writes it, sleeps 450 ms and reads one burst of reply bytes.
 * Success is judged from reply byte 2 and, for the set commands, byte 4, and the result is shown
 * in label98 in the language chosen in comboBox3. The read buttons fill textBox43/textBox42 or
 * textBox44 from reply bytes 6 and 7, and the matching set buttons send those same boxes back. The
 * export sets save_flog, then dgvSaveToExcel3 opens the file into myStream3 and sw3, save_excel3
 * writes through sw3, and both fields are closed and cleared again.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Timers;
using System.Diagnostics;  //Debug调试工具必须引用的命名空间
using System.Management;
using Microsoft.Office.Interop.Excel;
using System.Text.RegularExpressions;//用正则表达式提取字符串里面的数字


namespace dalrimex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Chooses which grid dgvSaveToExcel3 writes: 1 picks dvg2 and 2 picks dvg3. With any other
        /// value nothing is written, but the chosen file is still created and closed.
        /// </summary>
        private int save_flog;

        /// <summary>
        /// The output file while an export runs. dgvSaveToExcel3 shows the save dialog only when
        /// this is null, and its finally block closes it and sets it back to null.
        /// </summary>
        private System.IO.Stream myStream3; //创建一个文件流对象

        /// <summary>
        /// Writer over myStream3 that save_excel3 writes through, so dgvSaveToExcel3 must set it
        /// before save_excel3 runs. It is closed and cleared after each export.
        /// </summary>
        private System.IO.StreamWriter sw3; //创建一个写文件的流

        /// <summary>
        /// Sends the charge current sampling coefficient from textBox41 to the device at the
        /// comboBox10 address and reports in label98 whether the reply accepts it. The value
        /// travels as thousandths in two big-endian bytes: 1.234 becomes 1234, sent as byte 4 = 4
        /// and byte 5 = 210, since 4 × 256 + 210 = 1234.
        /// </summary>
        private void button197_Click(object sender, EventArgs e)
        {
            label98.Text = "";
            // Turns off five timers before the exchange. Nothing in this handler turns them back
            // on, so they stay off after the click.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;//关闭定时器

            // Timestamp in the form (yyyy-MM-dd HH:mm:ss), used only to head the TX and RX log
            // entries.
            string re22 = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            //串口无效，返回
            if (com_njy == 0) return;
            // Eight-byte frame: header, address, command 0xFF, sub-code 0x02, two data bytes,
            // check byte and the 0x0D end mark.
            byte[] FIN = new byte[8];
            try
            {
                // Clearing both buffers first keeps bytes left over from an earlier exchange from
                // being read as this reply.
                rs232_njy.DiscardInBuffer();//清空串口接收缓冲区
                rs232_njy.DiscardOutBuffer();//清空串口的发送缓冲区
                FIN[0] = baotou;
                // Overwritten further down by the comboBox10 address, once the coefficient has
                // passed validation.
                FIN[1] = 0x01;
                FIN[2] = 0xff;
                FIN[3] = 0x02;
                FIN[4] = 0x00;
                FIN[5] = 0x00;
                /////////////////////////////////////////////////////
                double temp_data = 0;
                try 
                {
                    // The entry is scaled by 1000 and rounded, so at most three decimals reach the
                    // device. Math.Round sends exact halves to the even neighbour.
                    temp_data = (System.Convert.ToDouble(textBox41.Text.Trim()))*1000;
                    temp_data = Math.Round(temp_data);
                    // Accepted range is 500 to 2000, i.e. 0.5 to 2.000 as typed, with both ends
                    // allowed. Anything outside returns before the port is written.
                    if (temp_data < 500 || temp_data > 2000)
                    {
                        if (comboBox3.Text.Trim() == "English")
                            MessageBox.Show("data range 0.5--2.000!", "Prompt message");//数据范围0.5--2.000
                        else
                            MessageBox.Show("数据范围0.5--2.000!", "提示信息");//数据范围0.5--2.000
                        return;
                    }  
                }
                catch
                {
                    // A non-numeric entry ends up here, and the handler returns without writing
                    // anything to the port.
                    if (comboBox3.Text.Trim() == "English")
                        MessageBox.Show("Incorrect data entry!", "Prompt message");//数据输入有误
                    else
                        MessageBox.Show("数据输入有误!", "提示信息");//数据输入有误
                    return;
                }
                // The casts truncate: 1234 / 256 = 4.82 gives 4, and 1234 % 256 = 210, so the high
                // byte goes first.
                FIN[4] = (byte)(temp_data / 256);
                FIN[5] = (byte)(temp_data % 256);
                /////////////////////////////////////////////////////
                FIN[7] = 0x0d;
                // If comboBox10 does not parse as a short, the exception falls to the outer catch.
                // That catch shows the USB-disconnect text rather than an input error.
                FIN[1] = (byte)(System.Convert.ToInt16(comboBox10.Text.Trim()));
                // check is given the frame and the count 6, and its result fills the byte just
                // before the 0x0D end mark. All earlier bytes must therefore be set before this
                // call.
                FIN[6] = check(FIN, 6);
                send_id = "";
                string temp_string ="";
                // Builds a spaced, two-digit hex dump of the frame for the log; a byte 0x0D
                // becomes "0D ".
                for (int idk = 0; idk < 8; idk++)
                {
                    temp_string = FIN[idk].ToString("X");
                    if (temp_string.Length < 2) temp_string = "0" + temp_string;
                    send_id = send_id + temp_string + " ";
                }
                // Logs the frame only when checkBox4 is ticked, prefixing the hex with the text of
                // comboBox4.
                if (checkBox4.Checked == true) //记录日志
                {
                    Logsend("TX" + re22 + "，Sent【8】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                // The write and the sleep that follows run on the UI thread, so the window is
                // blocked for at least 450 ms.
                rs232_njy.Write(FIN, 0, 8);
                System.Threading.Thread.Sleep(450); //延时一段时间查看是否收到应答
                int re_wait22 = 20000;
                // Fewer than five bytes after the sleep counts as no reply. The log then records
                // zero bytes, even if one to four bytes did arrive.
                if (rs232_njy.BytesToRead <5)
                { 
                    if (comboBox3.Text.Trim() == "English")
                       label98.Text = "Set charge Current sampling coefficient failed";  //设置充电电流采样系数失败
                    else
                        label98.Text = "设置充电电流采样系数失败";  //设置充电电流采样系数失败
                    if (checkBox4.Checked == true) //记录日志
                    { 
                        Logrecieve("RX" + re22 + "，Recieve【0】Bytes\r\n" + "\r\n" + "\r\n");
                    }
                    return;
                }
                // Polls for at most 20000 iterations, a count and not a time. If it runs out, the
                // loop ends with label98 still empty, as cleared at the start.
                while (true)
                {
                    if (0 == (--re_wait22))
                        break;
                    if (rs232_njy.BytesToRead > 0)
                    {
                        // The count is taken before Read, and only that many bytes are dumped,
                        // although Read may put up to 300 into the buffer.
                        int ContByte = rs232_njy.BytesToRead;
                        byte[] ReData = new byte[300];
                        int count = rs232_njy.Read(ReData, 0, 300); //

                        /////
                        string strRecivedDataList = "";   // 定义为字符，代替ListView

                        string re33 = "";
                        // Each byte becomes two hex digits, so once spaces are removed the string
                        // is twice ContByte long and len221 equals ContByte. The loop below parses
                        // the pairs back into the same positions of ReData.
                        for (int ik = 0; ik < ContByte; ik++)
                        {
                            re33 = ReData[ik].ToString("X");
                            if (re33.Length == 1)
                                re33 = "0" + re33;
                            strRecivedDataList = strRecivedDataList + re33 + " ";
                        }

                        strRecivedDataList = strRecivedDataList.Replace(" ", "");  //去掉空格
                        int len221 = strRecivedDataList.Length / 2;
                        int j3 = 0;
                        for (int i3 = 0; i3 < len221; i3++)//字符转成字节；
                        {
                            ReData[i3] = System.Convert.ToByte(strRecivedDataList.Substring(j3 * 2, 2), 16);
                            j3++; ;
                        }

                        // recieve_id is a form-level field, so it keeps this hex dump of the reply
                        // after the handler returns.
                        recieve_id = "";
                        string temp_string1 = "";
                        for (int idk = 0; idk < len221; idk++)
                        {
                            temp_string1 = ReData[idk].ToString("X");
                            if (temp_string1.Length < 2) temp_string1 = "0" + temp_string1;
                            recieve_id = recieve_id + temp_string1 + " ";
                        }
                        if (checkBox4.Checked == true) //记录日志
                        {
                            Logrecieve("RX" + re22 + "，Recieve【" + len221 + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n" + "\r\n" + "\r\n");
                        }
                        /////
                        //判断返回帧是否成功
                        if (((ReData[2] == 0xff) && (ReData[4] == 0x00)))
                        {
                            // Reached when reply byte 2 echoes 0xFF and byte 4 is 0x00. Any other
                            // byte 4, such as 0x01, takes the failure branch.
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set charge Current sampling coefficient   OK"; //设置充电电流采样系数成功
                            else
                               label98.Text = "设置充电电流采样系数成功"; //设置充电电流采样系数成功
                        

                        }
                        else  //返回命令失败
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set charge Current sampling coefficient  failed"; //设置充电电流采样系数失败
                            else
                                label98.Text = "设置充电电流采样系数失败"; //设置充电电流采样系数失败
                        
                        }

                        // Only the first burst of reply bytes is judged. Bytes that arrive later
                        // stay buffered until the next DiscardInBuffer.
                        break;
                        ;
                    }


                }
            }
            catch
            {
                // Any exception in the exchange, including a bad address entry, shows the
                // USB-disconnect message in the language picked by yuyan_cn.
                if (yuyan_cn == 1) label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";

            }
        }
        /// <summary>
        /// Exports dvg2 to CSV, or shows an empty-table message when the grid has fewer than three
        /// rows. It passes the column count minus three and a file name prefix of "BMS_Story ".
        /// </summary>
        private void button198_Click(object sender, EventArgs e)
        {

            if (dvg2.Rows.Count < 3)
            {
                MessageBox.Show(this, "表格没有任何内容");
            }
            else
            {
                // dgvSaveToExcel3 picks the grid from save_flog, so this must be set before the
                // call.
                save_flog = 1;
                dgvSaveToExcel3(dvg2, dvg2.ColumnCount - 3, "BMS_Story ");//file_name_pre为生成文件名前缀
               

            }
        }

        /// <summary>
        /// Asks for a CSV path when no file is open, then writes the grid chosen by save_flog
        /// through save_excel3. Afterwards sw3 and myStream3 are always closed and cleared.
        /// Cancelling the dialog returns before anything is opened or written, and any exception
        /// raised while writing is shown in a message box.
        /// </summary>
        private void dgvSaveToExcel3(DataGridView dgv, int t_column, string file_name_pre)
        {

            if (myStream3 == null)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter
                    = "Excel files (*.csv)|*.csv";
                      
              

                saveFileDialog.FilterIndex = 0;
                saveFileDialog.RestoreDirectory = true;
                // The suggested name is the prefix followed by a yyyy_MM_dd_HH_mm_ss timestamp, so
                // each export proposes a new file.
                saveFileDialog.FileName = file_name_pre + "" + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");    //文件名
                // With CreatePrompt set, the dialog asks before creating a file that does not
                // exist yet.
                saveFileDialog.CreatePrompt = true;
                saveFileDialog.Title = "导出 Excel 文件到";
                if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                // OpenFile opens the chosen file for writing; after a cancel this line is not
                // reached and both fields stay null.
                myStream3 = saveFileDialog.OpenFile();

                // Code page 0 asks for the system default encoding, so the text encoding of the
                // file follows the machine's settings.
                sw3 = new StreamWriter(myStream3, Encoding.GetEncoding(0));
            }

            try
            {
                // A save_flog other than 1 or 2 writes nothing and leaves an empty file behind.
                if( save_flog==1)    save_excel3(dvg2, t_column);//st  int t_column;//存储电压的列数
                else if (save_flog == 2) save_excel3(dvg3, t_column);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // Runs on success and on error, so myStream3 is null again and the next export
                // shows a fresh dialog.
                sw3.Close();
                sw3 = null;
                myStream3.Close();
                myStream3 = null;
            }
        }

        /// <summary>
        /// 将DataGridView中的内容流化到Excel表格
        /// </summary>
        /// <param name="dgv">DataGridView对象</param>
        /// <param name="t_column">存储电压的列数</param>
        private void save_excel3(DataGridView dgv, int t_column)
        {
            // Writes one CSV line of header texts, then one line per grid row. Every cell is
            // followed by a comma, so each line ends with a trailing comma.
            string stLine = "";

            for (int j = 0; j < dgv.ColumnCount; j++)
            {
                stLine = stLine + dgv.Columns[j].HeaderText + ',';
            }
            // The header line is written before any row, so the file's first line always carries
            // the column names.
            sw3.WriteLine(stLine);
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                stLine = "";
                // Each cell is cast to string. A null cell adds an empty field, while a cell
                // holding a non-string value throws, and dgvSaveToExcel3 shows that exception
                // after closing the file.
                for (int j = 0; j < dgv.Columns.Count; j++)
                {
                    // Columns 3 and 4 are written as ="value", a formula form that makes Excel
                    // keep them as text. Long digit strings and leading zeros in those columns
                    // therefore survive.
                    if ((j == 3) || (j == 4))
                        stLine = stLine + "=\"" + (string)dgv[j, i].Value + "\"" + ',';
                    else
                        stLine = stLine + (string)dgv[j, i].Value + ',';

                }
                sw3.WriteLine(stLine);
            }

            // Closes the writer, and with it the file stream; dgvSaveToExcel3 closes both again in
            // its finally block.
            sw3.Close();
        }
        /// <summary>
        /// Reads the two SOC values from the device. Reply byte 6 goes to textBox43 and byte 7 to
        /// textBox42, the same boxes button202_Click sends back.
        /// </summary>
        private void button201_Click(object sender, EventArgs e)
        {
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;//关闭定时器
            // Both boxes are reset to 0 first, so a failed or empty read leaves 0 in them.
            textBox43.Text = textBox42.Text ="0";

            string re22 = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            //串口无效，返回
            if (com_njy == 0) return;
            // The buffer holds 20 bytes, but only the first 9 are logged and sent: header,
            // address, 0xDB, 0x03, sub-code 18, two zero data bytes, check byte and 0x0D.
            byte[] FIN = new byte[20];
            try
            {
                rs232_njy.DiscardInBuffer();//清空串口接收缓冲区
                rs232_njy.DiscardOutBuffer();//清空串口的发送缓冲区
                FIN[0] = baotou;
                FIN[1] = (byte)(System.Convert.ToInt16(comboBox10.Text.Trim())); 
                FIN[2] = 0xdb;
                FIN[3] = 0x03;
                // Sub-code 18 selects this SOC read, while button202_Click sends 17 with the
                // values to write.
                FIN[4] = 18;

                FIN[5] = 0;
                FIN[6] = 0;
              
                // check receives the count 7 and fills the byte right after the two data bytes.
                FIN[7] = check(FIN, 7);
                FIN[8] = 0x0d;
                send_id = "";
                string temp_string = "";
                for (int idk = 0; idk < 9; idk++)
                {
                    // X2 pads each byte to two hex digits, giving the same text as the manual zero
                    // padding in button197_Click.
                    temp_string = FIN[idk].ToString("X2");
                    send_id = send_id + temp_string + " ";
                }
                if (checkBox4.Checked == true) //记录日志
                {
                    Logsend("TX" + re22 + "，Sent【9】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(FIN, 0, 9);
                System.Threading.Thread.Sleep(450); //延时一段时间查看是否收到应答
                int re_wait22 = 20000;
                // Uses the same five-byte threshold as the other handlers; a shorter reply is
                // treated as none.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read SOC failed";
                    else
                        label98.Text = "读取SOC失败";
                    if (checkBox4.Checked == true) //记录日志
                    {
                        Logrecieve("RX" + re22 + "，Recieve【0】Bytes\r\n" + "\r\n" + "\r\n");
                    }
                    return;
                }
                // Polls for at most 20000 iterations. If the count runs out, the boxes keep 0 and
                // label98 stays empty.
                while (true)
                {
                    if (0 == (re_wait22 -= 1))
                        break;
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int ContByte1 = rs232_njy.BytesToRead;
                        byte[] inf = new byte[300];
                        // Reads exactly the counted bytes into a 300-byte buffer. More than 300
                        // waiting bytes would make Read throw, which ends in the USB-disconnect
                        // message.
                        int count = rs232_njy.Read(inf, 0, ContByte1); //

                        /////
                        recieve_id = "";
                        string re33 = "";
                        for (int ik = 0; ik < ContByte1; ik++)
                        {
                            re33 = inf[ik].ToString("X2");
                            recieve_id = recieve_id + re33 + " ";
                        }
                        if (checkBox4.Checked == true) //记录日志
                        {
                            Logrecieve("RX" + re22 + "，Recieve【" + ContByte1 + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n" + "\r\n" + "\r\n");
                        }
                        /////
                        //判断返回帧是否成功
                        {
                            // re55 reads bytes 6 and 7 as one big-endian number: 0x32 and 0x14
                            // give 50 × 256 + 20 = 12820. The next two lines then replace the
                            // text, so textBox43 ends up showing byte 6 alone.
                            double re55 = (inf[7] + inf[6] * 256) / 1.0;
                            textBox43.Text = re55.ToString("F0"); //输出查询的值 

                            // The values are shown before the reply is checked, so they change
                            // even when byte 2 is not 0xDB.
                            textBox43.Text = inf[6].ToString();
                            textBox42.Text = inf[7].ToString();
                        }
                        {
                            // A read counts as successful when byte 2 echoes 0xDB; unlike the set
                            // handlers, byte 4 is not looked at.
                            if (((inf[2] == 0xdb)))
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Read SOC  OK";
                                else
                                    label98.Text = "读取SOC成功";


                            }
                            else  //返回命令失败
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Read SOC failed";
                                else
                                    label98.Text = "读取SOC失败";

                            }
                        }
                        break;
                        ;
                    }


                }
            }
            catch
            {
                if (yuyan_cn == 1) label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";

            }
        }

        /// <summary>
        /// Sends the Start value from textBox43 and the Stop value from textBox42, one byte each,
        /// with sub-code 17. Success is reported when the reply echoes 0xDB in byte 2 and 0x00 in
        /// byte 4.
        /// </summary>
        private void button202_Click(object sender, EventArgs e)
        {
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;//关闭定时器

            string re22 = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            //串口无效，返回
            if (com_njy == 0) return;
            byte[] FIN = new byte[20];
            try
            {
                rs232_njy.DiscardInBuffer();//清空串口接收缓冲区
                rs232_njy.DiscardOutBuffer();//清空串口的发送缓冲区
                FIN[0] = baotou;
                // The address is parsed before the values, so a bad address reaches the outer
                // catch and shows the USB-disconnect text instead of an input error.
                FIN[1] = (byte)(System.Convert.ToInt16(comboBox10.Text.Trim()));
                FIN[2] = 0xdb;
                FIN[3] = 0x03;
                FIN[4] = 17;

                ///////////////////////////////
                double temp_data = 0;
                try
                {
                    // Rounding makes the entry whole, with halves going to the even neighbour, so
                    // 50.5 becomes 50.
                    temp_data = (System.Convert.ToDouble(textBox43.Text.Trim())) * 1;
                    temp_data = Math.Round(temp_data);
                    // Only the upper bound is checked here; a negative entry makes ToByte throw,
                    // and the catch refuses it.
                    if (temp_data > 100)
                    {
                        if (comboBox3.Text.Trim() == "English")
                            MessageBox.Show("Start Data cannot be big than 100!", "Prompt message");//Start数据不能大于100
                        else
                            MessageBox.Show("Start数据不能大于100!", "提示信息");//Start数据不能大于100
                        return;
                    }
                    // Convert.ToByte takes 0 to 255, and the check above narrows Start to at most
                    // 100.
                    FIN[5] = Convert.ToByte(temp_data);

                    // Stop is checked only after Start has been stored in the frame, but a bad
                    // Stop still returns before anything is sent.
                    temp_data = (System.Convert.ToDouble(textBox42.Text.Trim())) * 1;
                    temp_data = Math.Round(temp_data);
                    if (temp_data > 100)
                    {
                        if (comboBox3.Text.Trim() == "English")
                            MessageBox.Show("Stop Data cannot be big than 100!", "Prompt message");//Stop数据不能大于100
                        else
                            MessageBox.Show("Stop数据不能大于100!", "提示信息");//Stop数据不能大于100
                        return;
                    }
                    FIN[6] = Convert.ToByte(temp_data);
                }
                catch
                {
                    if (comboBox3.Text.Trim() == "English")
                        MessageBox.Show("Incorrect data entry!", "Prompt message");//数据输入有误
                    else
                        MessageBox.Show("数据输入有误!", "提示信息");//数据输入有误
                    return;
                }
                /////////////////////////////////
              
                FIN[7] = check(FIN, 7);
                FIN[8] = 0x0d;
                send_id = "";
                string temp_string = "";
                for (int idk = 0; idk < 9; idk++)
                {
                    temp_string = FIN[idk].ToString("X2");
                    send_id = send_id + temp_string + " ";
                }
                if (checkBox4.Checked == true) //记录日志
                {
                    Logsend("TX" + re22 + "，Sent【9】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                // Nine bytes go out, with Start in FIN[5] and Stop in FIN[6].
                rs232_njy.Write(FIN, 0, 9);
                System.Threading.Thread.Sleep(450); //延时一段时间查看是否收到应答
                int re_wait22 = 20000;
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Set SOC failed";
                    else
                        label98.Text = "设置SOC失败";
                    if (checkBox4.Checked == true) //记录日志
                    {
                        Logrecieve("RX" + re22 + "，Recieve【0】Bytes\r\n" + "\r\n" + "\r\n");
                    }
                    return;
                }
                while (true)
                {
                    // Polls for at most 20000 iterations; label98 stays empty if the count runs
                    // out first.
                    if (0 == (re_wait22 -= 1))
                        break;
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int ContByte1 = rs232_njy.BytesToRead;
                        byte[] inf = new byte[300];
                        // A burst of more than 300 bytes makes this Read throw, ending in the
                        // USB-disconnect message.
                        int count = rs232_njy.Read(inf, 0, ContByte1); //

                        /////
                        recieve_id = "";
                        string re33 = "";
                        for (int ik = 0; ik < ContByte1; ik++)
                        {
                            re33 = inf[ik].ToString("X2");
                            recieve_id = recieve_id + re33 + " ";
                        }
                        if (checkBox4.Checked == true) //记录日志
                        {
                            Logrecieve("RX" + re22 + "，Recieve【" + ContByte1 + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n" + "\r\n" + "\r\n");
                        }
                        /////
                        //判断返回帧是否成功
                        if (((inf[2] == 0xdb)&&(inf[4]==0x00)))
                        {
                            // Reached when byte 2 echoes 0xDB and byte 4 is 0x00. A long enough
                            // reply with any other byte 4 is reported as failed.
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set  SOC  Successful";
                            else
                                label98.Text = "设置SOC成功";


                        }
                        else  //返回命令失败
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set SOC failed";
                            else
                                label98.Text = "设置SOC失败";

                        }

                        break;
                        ;
                    }


                }
            }
            catch
            {
                if (yuyan_cn == 1) label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";

            }
        }
///////////////////////  读取充放电次数
        private void button199_Click(object sender, EventArgs e)
        {
            // Reads the cycle count with sub-code 0x2C and shows reply bytes 6 and 7 as one
            // big-endian number in textBox44, which is reset to 0 first.
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;//关闭定时器
            textBox44.Text = "0";

            string re22 = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            //串口无效，返回
            if (com_njy == 0) return;
            byte[] FIN = new byte[20];
            try
            {
                rs232_njy.DiscardInBuffer();//清空串口接收缓冲区
                rs232_njy.DiscardOutBuffer();//清空串口的发送缓冲区
                FIN[0] = baotou;
                FIN[1] = (byte)(System.Convert.ToInt16(comboBox10.Text.Trim()));
                FIN[2] = 0xdb;
                FIN[3] = 0x03;
                // 0x2C is the read sub-code, and button200_Click writes the count with 0x2B.
                FIN[4] = 0x2c;

                FIN[5] = 0;
                FIN[6] = 0;

                
                ////////////////////////////////
                FIN[7] = check(FIN, 7);
                FIN[8] = 0x0d;
                send_id = "";
                string temp_string = "";
                for (int idk = 0; idk < 9; idk++)
                {
                    temp_string = FIN[idk].ToString("X2");
                    send_id = send_id + temp_string + " ";
                }
                if (checkBox4.Checked == true) //记录日志
                {
                    Logsend("TX" + re22 + "，Sent【9】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(FIN, 0, 9);
                // The fixed 450 ms wait runs before the reply length is tested, blocking the
                // window meanwhile.
                System.Threading.Thread.Sleep(450); //延时一段时间查看是否收到应答
                int re_wait22 = 20000;
                // Fewer than five bytes after the wait is reported as a failed read, and textBox44
                // keeps 0.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read cycles failed";
                    else
                        label98.Text = "读取循环次数失败";
                    if (checkBox4.Checked == true) //记录日志
                    {
                        Logrecieve("RX" + re22 + "，Recieve【0】Bytes\r\n" + "\r\n" + "\r\n");
                    }
                    return;
                }
                while (true)
                {
                    if (0 == (re_wait22 -= 1))
                        break;
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int ContByte1 = rs232_njy.BytesToRead;
                        byte[] inf = new byte[300];
                        int count = rs232_njy.Read(inf, 0, ContByte1); //

                        /////
                        recieve_id = "";
                        string re33 = "";
                        for (int ik = 0; ik < ContByte1; ik++)
                        {
                            re33 = inf[ik].ToString("X2");
                            recieve_id = recieve_id + re33 + " ";
                        }
                        if (checkBox4.Checked == true) //记录日志
                        {
                            Logrecieve("RX" + re22 + "，Recieve【" + ContByte1 + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n" + "\r\n" + "\r\n");
                        }
                        /////
                        //判断返回帧是否成功
                        {
                            // Byte 6 = 0x01 and byte 7 = 0x2C give 1 × 256 + 44 = 300, and F0
                            // prints it without decimals. The value is shown before byte 2 is
                            // checked.
                            double re55 = (inf[7] + inf[6] * 256)/1.0;
                            textBox44.Text = re55.ToString("F0"); //输出查询的值 
                        }
                        {
                            // Success needs only byte 2 = 0xDB.
                            if (((inf[2] == 0xdb)))
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Read cycles successful";
                                else
                                    label98.Text = "读取循环次数成功";


                            }
                            else  //返回命令失败
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Read cycles failed";
                                else
                                    label98.Text = "读取循环次数失败";

                            }
                        }
                        break;
                        ;
                    }


                }
            }
            catch
            {
                if (yuyan_cn == 1) label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";

            }
        }

        /// <summary>
        /// Writes the cycle count from textBox44 as two big-endian bytes with sub-code 0x2B. The
        /// reply must echo 0xDB in byte 2 and 0x00 in byte 4 to count as success.
        /// </summary>
        private void button200_Click(object sender, EventArgs e)
        {
            label98.Text = "";
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;//关闭定时器

            string re22 = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            //串口无效，返回
            if (com_njy == 0) return;
            byte[] FIN = new byte[20];
            try
            {
                rs232_njy.DiscardInBuffer();//清空串口接收缓冲区
                rs232_njy.DiscardOutBuffer();//清空串口的发送缓冲区
                FIN[0] = baotou;
                FIN[1] = (byte)(System.Convert.ToInt16(comboBox10.Text.Trim())); ;
                FIN[2] = 0xdb;
                FIN[3] = 0x03;
                FIN[4] = 0x2b;

                ///////////////////////////////
                double temp_data = 0;
                try
                {
                    // Rounded to a whole count, with halves going to even, so 2.5 becomes 2.
                    temp_data = (System.Convert.ToDouble(textBox44.Text.Trim())) * 1;
                    temp_data = Math.Round(temp_data);
                    // Values up to 65535 fit in two bytes; a negative entry makes ToByte throw
                    // below, and the catch refuses it.
                    if (temp_data > 65535)
                    {
                        if (comboBox3.Text.Trim() == "English")
                            MessageBox.Show("Start Data cannot be big than 65535!", "Prompt message");//Start数据不能大于65535
                        else
                            MessageBox.Show("Start数据不能大于65535!", "提示信息");//Start数据不能大于65535
                        return;
                    }
                    

                    // 300 gives Floor(300 / 256) = 1 and 300 % 256 = 44, so the bytes are 0x01
                    // 0x2C, which button199_Click reads back as 300. The maximum, 65535, gives
                    // 0xFF 0xFF.
                    FIN[5] = Convert.ToByte(Math.Floor(temp_data / 256));
                    FIN[6] = (byte)(temp_data % 256);
                    
                }
                catch
                {
                    if (comboBox3.Text.Trim() == "English")
                        MessageBox.Show("Incorrect data entry!", "Prompt message");//数据输入有误
                    else
                        MessageBox.Show("数据输入有误!", "提示信息");//数据输入有误
                    return;
                }
                /////////////////////////////////
                FIN[7] = check(FIN, 7);
                FIN[8] = 0x0d;
                send_id = "";
                string temp_string = "";
                for (int idk = 0; idk < 9; idk++)
                {
                    temp_string = FIN[idk].ToString("X2");
                    send_id = send_id + temp_string + " ";
                }
                if (checkBox4.Checked == true) //记录日志
                {
                    Logsend("TX" + re22 + "，Sent【9】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(FIN, 0, 9);
                System.Threading.Thread.Sleep(450); //延时一段时间查看是否收到应答
                int re_wait22 = 20000;
                // A reply shorter than five bytes is reported as a failed set and logged as zero
                // bytes received.
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Set cycles failed";
                    else
                        label98.Text = "设置循环次数失败";
                    if (checkBox4.Checked == true) //记录日志
                    {
                        Logrecieve("RX" + re22 + "，Recieve【0】Bytes\r\n" + "\r\n" + "\r\n");
                    }
                    return;
                }
                while (true)
                {
                    // Polls for at most 20000 iterations; label98 stays empty if the count runs
                    // out first.
                    if (0 == (re_wait22 -= 1))
                        break;
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int ContByte1 = rs232_njy.BytesToRead;
                        byte[] inf = new byte[300];
                        int count = rs232_njy.Read(inf, 0, ContByte1); //

                        /////
                        recieve_id = "";
                        string re33 = "";
                        for (int ik = 0; ik < ContByte1; ik++)
                        {
                            re33 = inf[ik].ToString("X2");
                            recieve_id = recieve_id + re33 + " ";
                        }
                        if (checkBox4.Checked == true) //记录日志
                        {
                            Logrecieve("RX" + re22 + "，Recieve【" + ContByte1 + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n" + "\r\n" + "\r\n");
                        }
                        /////
                        //判断返回帧是否成功
                        if (((inf[2] == 0xdb) && (inf[4] == 0x00)))
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set cycles successful";
                            else
                                label98.Text = "设置循环次数成功";


                        }
                        else  //返回命令失败
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set cycles failed";
                            else
                                label98.Text = "设置循环次数失败";

                        }
                        // Only the first burst of reply bytes is judged.
                        break;
                        ;
                    }


                }
            }
            catch
            {
                if (yuyan_cn == 1) label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";

            }
        }

        /// <summary>
        /// Grid exported to CSV by button198_Click, which needs at least three rows before it
        /// starts the export.
        /// </summary>
        private System.Windows.Forms.DataGridView dvg2;
        /// <summary>
        /// Charge current sampling coefficient, typed as a decimal from 0.5 to 2.000 and sent in
        /// thousandths by button197_Click.
        /// </summary>
        private System.Windows.Forms.TextBox textBox41;
        /// <summary>
        /// Start value: filled from reply byte 6 by button201_Click and sent as FIN[5] by
        /// button202_Click.
        /// </summary>
        private System.Windows.Forms.TextBox textBox43;
        /// <summary>
        /// Stop value: filled from reply byte 7 by button201_Click and sent as FIN[6] by
        /// button202_Click.
        /// </summary>
        private System.Windows.Forms.TextBox textBox42;
        /// <summary>
        /// Cycle count from 0 to 65535, read by button199_Click and written by button200_Click.
        /// </summary>
        private System.Windows.Forms.TextBox textBox44;
        private Range range; //定义一个range文件
        /// <summary>
        /// Grid written by dgvSaveToExcel3 when save_flog is 2.
        /// </summary>
        private System.Windows.Forms.DataGridView dvg3;
    }
}
