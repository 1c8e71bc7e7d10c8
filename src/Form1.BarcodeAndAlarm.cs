/*
 * Runs several request-and-reply exchanges with a device on the serial port rs232_njy, each
 * started from a button, a checkbox or a timer on the form. The button handlers share one order:
 * return when com_njy is zero, build a frame whose address byte comes from comboBox10, log it
 * through Logsend when checkBox4 is ticked, write it, sleep, then poll BytesToRead and parse a
 * single Read of what has arrived. The barcode read uses an ASCII-hex frame with a 16-bit sum
 * checksum, while the alarm and capacity requests send raw bytes closed by 0x0D with a byte from
 * check(). Results go to label98, with the language mostly chosen by comboBox3, and to text boxes,
 * picture boxes or numericUpDown35. checkBox14 arms timer_ao, which keeps waiting on each tick for
 * a '<' byte before calling button114_Click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;    // 线程所在的空间名
using System.IO.Ports;
using System.Diagnostics;//用于使用Process类 
using System.Management;   //用于获取显卡、cpu、硬盘、内存等详细信息
using System.Resources;//语言使用的
using Microsoft.Office.Interop.Excel; //微软公司给的库
using System.Data;//数据

namespace dalrimex
{
    public partial class Form1 : System.Windows.Forms.Form
    {

      //=======================================================================================
 

        //读取条码
        private void but_code8_Click(object sender, System.EventArgs e)
        {

            // Clears the status label first, so exits that set no message (the silent return on a
            // non-hex character, or a countdown that runs out) leave it empty.
            label98.Text = "";

            // Stops the periodic timers so they do not use the port during this exchange; this
            // handler never turns them back on.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;



            // With com_njy at zero the handler returns before any frame is built or sent.
            if (com_njy == 0) return;

            // Timestamp in the form (yyyy-MM-dd HH:mm:ss), taken once and reused for both the TX
            // and the RX log lines.
            string send_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";

            // Empties all six barcode fields so a failed read never shows the previous values.
            text_code1.Text = text_code2.Text = text_code3.Text = text_code4.Text = text_code5.Text = text_code6.Text = "";



            try
            {
                // 50 bytes hold the finished request; the frame built below is 18 bytes.
                byte[] data_list = new byte[50];



                string str_cid1 = "5251";
                string len = " ";
                // Address from comboBox10 as two hex digits, followed by the four hex digits of
                // str_cid1; address 1 gives "015251". A non-numeric address throws and ends in the
                // catch below.
                string hex2 = (Convert.ToInt16(comboBox10.Text.Trim())).ToString("X2") + Convert.ToInt16(str_cid1.Trim(), 16).ToString("X4");

                byte[] byte_hex = new byte[6];
                // The request is ASCII-hex: each character of hex2 is sent as its ASCII code. Only
                // the first six codes are used, so the layout assumes the address formats to
                // exactly two digits.
                byte_hex = System.Text.Encoding.ASCII.GetBytes(hex2);

                // Writes those six ASCII codes out as hex text; "015251" becomes "303135323531".
                hex2 = byte_hex[0].ToString("X2") + byte_hex[1].ToString("X2") + byte_hex[2].ToString("X2") + byte_hex[3].ToString("X2") + byte_hex[4].ToString("X2") + byte_hex[5].ToString("X2");



                // 7E is the '~' start byte, 32 30 is the text "20", and the four trailing 30 bytes
                // are ASCII '0' characters. For address 1 the whole string is 13 bytes.
                len = "7E 32 30" + hex2 + "30 30 30 30";


                // Spaces are removed so the string can be cut into exact two-character pairs.
                len = len.Replace(" ", "");

                // Counts bytes, not characters: 26 hex characters give 13.
                int ls_2_len = len.Length / 2;


                for (int i = 0; i < ls_2_len; i++)
                {
                    // Each pair of hex digits becomes one byte; "7E" becomes 0x7E.
                    data_list[i] = Convert.ToByte(len.Substring(2 * i, 2), 16);
                }



                // The checksum is computed from the 13 bytes just built, with 12 passed as the
                // second argument.
                int crc = getsum16checkcode(data_list, ls_2_len - 1);

                byte[] bytecrc = new byte[4];
                // The checksum is also sent as ASCII text: it is formatted to four hex digits, and
                // the ASCII code of each digit is appended, giving four more bytes.
                bytecrc = System.Text.Encoding.ASCII.GetBytes(crc.ToString("X4"));
                hex2 = bytecrc[0].ToString("X2") + bytecrc[1].ToString("X2") + bytecrc[2].ToString("X2") + bytecrc[3].ToString("X2");




                // Adds the 0x0D end byte, so the frame is 13 + 4 + 1 = 18 bytes.
                len = len + hex2 + "0d";

                ls_2_len = len.Length / 2;
                // Re-parses the whole string from the start, rewriting the first 13 bytes with the
                // same values and adding the last five.
                for (int i = 0; i < ls_2_len ; i++)
                {
                    data_list[i] = Convert.ToByte(len.Substring(2 * i, 2), 16);
                }


                string print_1 = "";
                for (int i = 0; i < ls_2_len; i++)
                {
                    print_1 = print_1 + data_list[i].ToString("X2") + " ";
                }


         

                // Logging happens only when checkBox4 is ticked; comboBox4's text prefixes the hex
                // dump.
                if (checkBox4.Checked)
                {
                    Logsend("TX" + send_time + "，Sent【" + ls_2_len.ToString() + "】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + print_1 + "\r\n");
                }

                rs232_njy.Write(data_list, 0, ls_2_len);

                // Waits half a second before looking at the reply; fewer than six bytes at that
                // point counts as a failed read.
                System.Threading.Thread.Sleep(500);
               

                // Loop budget: the wait below gives up after 19999 passes without setting any
                // message.
                int cs=20000;
                if (rs232_njy.BytesToRead < 6)
                {
                    if (comboBox3.Text.Trim() == "English")   label98.Text = "Read Code failed";
                    else label98.Text = "读取条码失败";
                    return;
                }
                else
                {
                    while (true)
                    {
                        if (0 == (--cs))
                        {
                            break;
                        }

                        // Reads only once more than ten bytes are waiting, then takes everything
                        // buffered in one Read.
                        if (rs232_njy.BytesToRead > 10)
                        {
                            int c_k = rs232_njy.BytesToRead;
                            byte[] readBuffer = new byte[c_k];
                            byte[] csflg = new byte[200];

                            int count = rs232_njy.Read(readBuffer, 0, c_k);
                            string data_all = "";


                            for (int i = 0; i < c_k; i++)
                            {
                                data_all = data_all + readBuffer[i].ToString("X2") + " ";
                            }

                            int crc_yanzheng = 0;
                            // Sums the raw bytes from index 1 to c_k - 6. This skips the leading
                            // '~' and the final five bytes (four checksum characters and the 0x0D
                            // end byte).
                            for (int i = 1; i < c_k - 5; i++)
                            {

                                crc_yanzheng = crc_yanzheng + readBuffer[i];
                            }


                            crc_yanzheng = crc_yanzheng & 0xFFFF;
                            // Keeps the low 16 bits and subtracts them from 0x10000 to get the
                            // value the device's checksum must equal; a sum of 0x1234 gives
                            // 0xEDCC.
                            crc_yanzheng = 0x10000 - crc_yanzheng;

                            string ascii = "";
                            for (int i = 0; i < c_k; i++)
                            {
                                // Each byte is widened to Int16 and split by BitConverter into
                                // that byte and a zero byte. ASCII decoding then yields the
                                // character plus a NUL, which the next step strips.
                                byte[] ba = BitConverter.GetBytes((Int16)readBuffer[i]);
                                ascii = ascii + System.Text.Encoding.ASCII.GetString(ba);
                            }
                            //删掉空0结尾
                            ascii = ascii.Replace("\0", "");
                            // Removes the framing characters '\r', ':', '~' and '<' so only the
                            // hex payload text remains.
                            ascii = ascii.Replace("\r", "");
                            ascii = ascii.Replace(":", "");
                            ascii = ascii.Replace("~", "");
                            ascii = ascii.Replace("<", "");

                            int cc_kkk = 0;

                            // Every remaining character must be an uppercase hex digit, or the
                            // handler returns silently with label98 still empty. Bytes above 127
                            // decode as '?' and also take this exit.
                            for (int i = 0; i < ascii.Length; i++)
                            {
                                if (ascii[i] == '0') cc_kkk = 1;
                                else if (ascii[i] == '0') cc_kkk = 1;
                                else if (ascii[i] == '1') cc_kkk = 1;
                                else if (ascii[i] == '2') cc_kkk = 1;
                                else if (ascii[i] == '3') cc_kkk = 1;
                                else if (ascii[i] == '4') cc_kkk = 1;
                                else if (ascii[i] == '5') cc_kkk = 1;
                                else if (ascii[i] == '6') cc_kkk = 1;
                                else if (ascii[i] == '7') cc_kkk = 1;
                                else if (ascii[i] == '8') cc_kkk = 1;
                                else if (ascii[i] == '9') cc_kkk = 1;
                                else if (ascii[i] == 'A') cc_kkk = 1;
                                else if (ascii[i] == 'B') cc_kkk = 1;
                                else if (ascii[i] == 'C') cc_kkk = 1;
                                else if (ascii[i] == 'D') cc_kkk = 1;
                                else if (ascii[i] == 'E') cc_kkk = 1;
                                else if (ascii[i] == 'F') cc_kkk = 1;
                                else return;
                            }
                         

                            // Decodes the hex text in pairs into csflg. An odd trailing character
                            // is dropped by the division by 2, and more than 200 pairs would
                            // overrun csflg and end in the catch.
                            for (int i = 0; i < ascii.Length / 2; i++)
                            {
                                csflg[i] = Convert.ToByte(ascii.Substring(2 * i, 2), 16);
                            }

                            string track = "";

                            for (int i = 0; i < ascii.Length / 2; i++)
                            {
                          
                                track = track + csflg[i].ToString("X2") + " ";
                            }




                            // The RX log shows the decoded payload length and bytes, not the raw
                            // ASCII count, under the request's timestamp.
                            if (checkBox4.Checked)
                            {
                                Logrecieve("RX" + send_time + "，Recieve【" + (ascii.Length / 2).ToString() + "】Bytes\r\n");
                                Logrecieve(track + "\r\n\r\n\r\n");
                            }



                            // The last two decoded bytes are the device's checksum, high byte
                            // first; a payload ending 0xED 0xCC gives 0xEDCC. With an empty
                            // payload the index is -1 and the exception lands in the catch.
                            int crc_cs = csflg[ascii.Length / 2 - 1] + csflg[ascii.Length / 2 - 2] * 256;

                            // A mismatch stops the handler before any field is filled.
                            if (crc_yanzheng != crc_cs)
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Checksum error";
                                else label98.Text = "校验有误";
                                return;
                            }


                            // Byte 0 must be 0x20, the same value the request carries as its "20"
                            // text.
                            if (csflg[0] != 0x20)
                            {
                                if (comboBox3.Text.Trim() == "English") 
                                    label98.Text = "Read VER failed";
                                else label98.Text = "读取版本号有误";
                                return;
                            }

                            // Byte 2 must be 0x52, the first byte of str_cid1's value in the
                            // request, and byte 3 must be zero; any other reply is reported as a
                            // failed read.
                            if (csflg[2] == 0x52 && csflg[3] == 0)
                            {
                                if (comboBox3.Text.Trim() == "English") 
                                    label98.Text = "Read Code OK";
                                else label98.Text = "读取条码成功";
                            }
                            else
                            {
                                if (comboBox3.Text.Trim() == "English") 
                                    label98.Text = "Read Code Fail";
                                else label98.Text = "读取条码失败";
                                return;
                            }


                            // now_data[0] gets bytes 6 and 7 as a big-endian 16-bit number; the
                            // same two bytes also start text_code1 below.
                            now_data[0] = csflg[7] + csflg[6] * 256;
                 
     


                            // Payload layout read below: bytes 6–25 go to text_code1, 26–27 to
                            // text_code2, 28–47 to text_code3, 48–49 to text_code4, 50–51 to
                            // text_code5 and 52–70 to text_code6.
                            string ascii1 = "";
                            for (int i = 0; i < 20; i++)
                            {
                                byte[] ba = BitConverter.GetBytes((Int16)csflg[6 + i]);
                                ascii1 = ascii1 + System.Text.Encoding.ASCII.GetString(ba);
                            }

                            // Removing NULs drops both the separators added by the conversion and
                            // any zero padding. csflg starts zeroed, so fields past the end of a
                            // short payload come out empty.
                            ascii1 = ascii1.Replace("\0", "");
                            text_code1.Text = ascii1;




                            string ascii2 = "";

                            for (int i = 0; i < 2; i++)
                            {
                                byte[] ba = BitConverter.GetBytes((Int16)csflg[26 + i]);
                                ascii2 = ascii2 + System.Text.Encoding.ASCII.GetString(ba);
                            }

                            ascii2 = ascii2.Replace("\0", "");
                            text_code2.Text = ascii2;


                            string ascii3 = "";
                            for (int i = 0; i < 20; i++)
                            {
                                byte[] ba = BitConverter.GetBytes((Int16)csflg[28 + i]);
                                ascii3 = ascii3 + System.Text.Encoding.ASCII.GetString(ba);
                            }

                            ascii3 = ascii3.Replace("\0", "");
  
                            text_code3.Text = ascii3;



                            string ascii4 = "";

                            for (int i = 0; i < 2; i++)
                            {
                                byte[] ba = BitConverter.GetBytes((Int16)csflg[48 + i]);
                                ascii4 = ascii4 + System.Text.Encoding.ASCII.GetString(ba);
                            }

                            ascii4 = ascii4.Replace("\0", "");
                  
                            text_code4.Text = ascii4;


                            string ascii5 = "";

                            for (int i = 0; i < 2; i++)
                            {
                                byte[] ba = BitConverter.GetBytes((Int16)csflg[50 + i]);
                                ascii5 = ascii5 + System.Text.Encoding.ASCII.GetString(ba);
                            }

                            ascii5 = ascii5.Replace("\0", "");
                        
                            text_code5.Text = ascii5;


                            string ascii6 = "";

                            for (int i = 0; i < 19; i++)
                            {
                                byte[] ba = BitConverter.GetBytes((Int16)csflg[52 + i]);
                                ascii6 = ascii6 + System.Text.Encoding.ASCII.GetString(ba);
                            }

                            ascii6 = ascii6.Replace("\0", "");
                     
                            text_code6.Text = ascii6;






                            // Only one read is parsed; leaving the loop here ends the exchange.
                            break;
                        }
                    }
                }
                


            }
            catch
            {
               // The language here follows yuyan_cn equal to 1, not comboBox3. Every exception in
               // the block, including parse and index errors, ends here.
               if (yuyan_cn == 1)  label98.Text = "电脑USB串口断开，请确认是否接触稳定！"; 
                else  label98.Text ="Disconnect the computer USB port, " +
                    "make sure that the contact stability！";
            }





        }


      



  
        //自动升级测试流程
        private void timer_testsj_Tick(object sender, System.EventArgs e)
        {

            // One-shot: the timer turns itself off first and stays off after this tick unless it
            // is switched on again.
            timer_testsj.Enabled = false;
            // test_sj counts the passes and is shown on label199 before button108_Click runs.
            test_sj++;
            label199.Text = "自动升级次数：" + test_sj.ToString();
            button108_Click(sender, e);

        }

        //跳入app后，再手动让飞控进入升级
        private void timer_ao_Tick(object sender, System.EventArgs e)
        {
            string send_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";

            if (com_njy == 0) return;

            byte[] buff;
            buff = new byte[8];


            // Both buffers are cleared so only bytes that arrive after this point are examined.
            rs232_njy.DiscardInBuffer();
            rs232_njy.DiscardOutBuffer();


            // no_data_flg is a field used as the poll budget. The loop returns silently after 4999
            // empty passes, and timer_ao stays enabled, so the next tick tries again.
            no_data_flg = 5000;




            while (true)
            {

                int time_start2 = 0;
                // time_start2 is reset to zero on every pass, so this simply compares the
                // decremented budget with zero.
                if (time_start2 == (--no_data_flg))
                {
                    return;
                }

                if (rs232_njy.BytesToRead > 0)
                {

                    int k = rs232_njy.BytesToRead;
                    byte[] data_mb = new byte[300];

                    // Reads the waiting bytes into a fresh 300-byte buffer; only k bytes are used,
                    // and the rest stay zero.
                    int count = rs232_njy.Read(data_mb, 0, k);


                    String responseString = "";

                    for (int i = 0; i < k; i++)
                    {
                        responseString = responseString + data_mb[i].ToString("X2") + " ";
                    }


                    // The hex text is turned back into bytes below. The round trip leaves data_mb
                    // as read and cslen equal to k; bytes 3C 01 give "3C01" and cslen 2.
                    responseString = responseString.Replace(" ", "");
                    int cslen = responseString.Length / 2;



                    int sum_rec = 0;

                    for (int i = 0; i < cslen; i++)
                    {
                        data_mb[i] = Convert.ToByte(responseString.Substring(sum_rec * 2, 2), 16);

                        sum_rec++;
                    }

                    recieve_id = "";
                    string id = "";

                    for (int i = 0; i < cslen; i++)
                    {
                        id = data_mb[i].ToString("X");
                        if (id.Length < 2) id = "0" + id;
                        recieve_id = recieve_id + id + " ";
                    }

                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + send_time + "，Recieve【" + cslen.ToString() + "】Bytes\r\n");
                        Logrecieve(recieve_id + "\r\n\r\n\r\n");
                    }


                    // Success is a '<' anywhere in the first three bytes; positions past k hold
                    // zeros, so a short reply cannot match on stale data.
                    if (data_mb[2] == '<' || data_mb[1] == '<' || data_mb[0] == '<')
                    {
                        if (comboBox3.Text.Trim() == "English") label98.Text = "Lower computer reset initialization OK";
                        else label98.Text = "下位机复位初始化OK4";
                        pictureBox8.Image = global::dalrimex.Properties.Resources.green;
                        // On success it calls button114_Click, turns off timer_sj_start and
                        // itself, sets sj_js_2 to 1 and shows the start time on label44.
                        button114_Click(sender, e);
                        timer_sj_start.Enabled = false;
                        timer_ao.Enabled = false;
                        sj_js_2 = 1;

                        label44.Text = "升级开始时间：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");



                    }
                    else
                    {
                        // A reply without '<' only marks failure (in Chinese only); timer_ao stays
                        // on, so the wait repeats on the next tick.
                        label98.Text = "下位机复位初始化失败4";
                        pictureBox8.Image = global::dalrimex.Properties.Resources.red;
                    }






                    // Each tick handles at most one read of buffered bytes.
                    break;
                }
            }

        }

        private void checkBox14_Click(object sender, System.EventArgs e)
        {

            // Ticking the box arms timer_ao only when file_len_sj is at least 10; otherwise it
            // shows a prompt and unticks itself.
            if (checkBox14.Checked)
            {

                if (file_len_sj < 10)
                {
                    // Here the Chinese prompt is chosen when comboBox3 reads "简体中文"; any other
                    // value gets the English one.
                    if (comboBox3.Text.Trim() == "简体中文")
                        MessageBox.Show("请先导入要升级的bin文件", "TBD提示您！", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else MessageBox.Show("Please import the bin file to be upgraded first.", "BRAMETO Prompt message！", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    checkBox14.Checked = false;
                }
                else   timer_ao.Enabled = true;
            }
            else
            {
                // Unticking stops the timer_ao wait.
                timer_ao.Enabled = false;
            }



        }

        /// <summary>
        /// Left empty; the checkbox's behaviour lives in the Click handler.
        /// </summary>
        private void checkBox14_CheckedChanged(object sender, EventArgs e)
        {

        }

        //======================================================
        private void button188_Click(object sender, System.EventArgs e)
        {
            label98.Text = "";

            string send_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";




            if (com_njy == 0) return;


            byte[] buff;
            buff = new byte[8];


            try
            {
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();





                // Eight raw bytes: baotou, address, 0x63, 0x02, 0x00, 0x01, check byte, 0x0D.
                buff[0] = baotou;

                buff[1] = 0x01;
                buff[2] = 0x63;
                buff[3] = 0x02;

                buff[4] = 0;
                buff[5] = 0x01;

                buff[7] = 0x0D;



                // Overwrites the 0x01 set in byte 1 with the address from comboBox10; the cast
                // keeps only its low byte.
                buff[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));  //广播追加地址按键



                // check receives the buffer and 6, and its result fills byte 6; it is called only
                // after bytes 0–5 are final.
                buff[6] = check(buff, 6);


                string send_id_id;
                send_id = "";
                for (int i = 0; i < 8; i++)
                {
                    send_id_id = buff[i].ToString("X2");
                    send_id = send_id + send_id_id + " ";
                }


                if (checkBox4.Checked)
                {
                    Logsend("TX" + send_time + "，Sent【8】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }


                rs232_njy.Write(buff, 0, 8);

                // Waits 200 ms; fewer than five bytes by then counts as failure and is logged as
                // zero received bytes.
                System.Threading.Thread.Sleep(200);



                int time_start = 20000;
                if (rs232_njy.BytesToRead < 5)
                {

                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Enable Sound/light alarms fail";
                    else label98.Text = "使能声光告警失败";

                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + send_time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }


                // At least five bytes are already waiting, so the first pass normally reads. If
                // the countdown of 19999 passes runs out, the loop ends without a message.
                while (true)
                {

                    if (0 == (--time_start))
                    {
                        break;
                    }

                    if (rs232_njy.BytesToRead > 0)
                    {

                        int k = rs232_njy.BytesToRead;
                        byte[] data_mb = new byte[100];

                        // One Read takes everything buffered; bytes that arrive later stay in the
                        // port until the next DiscardInBuffer.
                        int count = rs232_njy.Read(data_mb, 0, k);


                        String responseString = "";
                        String id = "";

                        for (int i = 0; i < k; i++)
                        {
                            id = data_mb[i].ToString("X");
                            if (id.Length == 1) id = "0" + id;
                            responseString = responseString + id + " ";
                        }


                        // Same hex round trip as in timer_ao_Tick; data_mb keeps the bytes read.
                        responseString = responseString.Replace(" ", "");
                        int cslen = responseString.Length / 2;



                        int sum_rec = 0;

                        for (int i = 0; i < cslen; i++)
                        {
                            data_mb[i] = Convert.ToByte(responseString.Substring(sum_rec * 2, 2), 16);

                            sum_rec++;
                        }

                        recieve_id = "";
                        string id_id;
                        for (int i = 0; i < cslen; i++)
                        {
                            id_id = data_mb[i].ToString("X2");
                            recieve_id = recieve_id + id_id + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + send_time + "，Recieve【" + cslen.ToString() + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }


                        // A reply is reported OK only when byte 2 echoes the 0x63 command code;
                        // any other reply leaves label98 empty.
                        if (data_mb[2] == 0x63)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Enable Sound/light alarms  OK";
                            else label98.Text = "使能声光告警成功";
                        }

                        break;
                    }
                }
            }
            catch
            {
                // Any exception in the exchange, including a non-numeric address, shows a message
                // box instead of setting label98.
                if (comboBox3.Text.Trim() == "English")
                    MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");

                return;

            }






        }
        //==============================
        private void button187_Click(object sender, System.EventArgs e)
        {
            label98.Text = "";

            string send_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";




            if (com_njy == 0) return;


            byte[] buff;
            buff = new byte[8];


            try
            {
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();





                // Same eight-byte frame as button188_Click except that byte 5 is 0x00, the case
                // the messages below call disabling the alarms.
                buff[0] = baotou;

                buff[1] =  0x01;
                buff[2] = 0x63;
                buff[3] = 0x02;

                buff[4] = 0;
                buff[5] = 0x00;

                buff[7] = 0x0D;



                // The address replaces the 0x01 set above; only its low byte is kept.
                buff[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));  //广播追加地址按键



                // The check byte is computed only after the address is in place.
                buff[6] = check(buff, 6);


                string send_id_id;
                send_id = "";
                for (int i = 0; i < 8; i++)
                {
                    send_id_id = buff[i].ToString("X2");
                    send_id = send_id + send_id_id + " ";
                }


                if (checkBox4.Checked)
                {
                    Logsend("TX" + send_time + "，Sent【8】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }


                rs232_njy.Write(buff, 0, 8);


                System.Threading.Thread.Sleep(200);



                int time_start = 20000;
                // Same 200 ms wait and five-byte threshold as the enable request.
                if (rs232_njy.BytesToRead < 5)
                {

                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Disable Sound/light alarms fail";
                    else label98.Text = "关闭声光告警失败";

                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + send_time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }


                while (true)
                {

                    if (0 == (--time_start))
                    {
                        break;
                    }

                    if (rs232_njy.BytesToRead > 0)
                    {

                        int k = rs232_njy.BytesToRead;
                        byte[] data_mb = new byte[100];

                        // One Read of whatever is buffered; later bytes stay in the port.
                        int count = rs232_njy.Read(data_mb, 0, k);


                        String responseString = "";
                        String id = "";


                        for (int i = 0; i < k; i++)
                        {
              
                            id = data_mb[i].ToString("X");
                            if (id.Length == 1) id = "0" + id;
                            responseString = responseString + id + " ";
                        }


                        responseString = responseString.Replace(" ", "");
                        int cslen = responseString.Length / 2;



                        int sum_rec = 0;

                        for (int i = 0; i < cslen; i++)
                        {
                            data_mb[i] = Convert.ToByte(responseString.Substring(sum_rec * 2, 2), 16);

                            sum_rec++;
                        }

                        recieve_id = "";
                        string id_id;
                        for (int i = 0; i < cslen; i++)
                        {
                            id_id = data_mb[i].ToString("X2");
                            recieve_id = recieve_id + id_id + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + send_time + "，Recieve【" + cslen.ToString() + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }


                        // As with enabling, success means byte 2 echoes 0x63; otherwise label98
                        // stays empty.
                        if (data_mb[2] == 0x63)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Disable Sound/light alarms  OK";
                            else label98.Text = "关闭声光告警成功";


                        }

                        break;
                    }
                }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");

                return;

            }






        }


        //=================
        private void button189_Click(object sender, System.EventArgs e)
        {
            label98.Text = "";

            string send_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";




            if (com_njy == 0) return;


            byte[] buff;
            buff = new byte[8];


            rs232_njy.DiscardInBuffer();
            rs232_njy.DiscardOutBuffer();





            // Six-byte status request: baotou, address, 0x62, 0x00, check byte, 0x0D. buff holds
            // eight bytes, but only six are logged and written.
            buff[0] = baotou;

            buff[1] = 0x01;
            buff[2] = 0x62;
            buff[3] = 0x00;

            buff[5] = 0x0D;


            buff[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));  //广播追加地址按键



            // check is passed 4 and fills byte 4, after the address is in place.
            buff[4] = check(buff, 4);


            string send_id_id;
            send_id = "";
            for (int i = 0; i < 6; i++)
            {
                send_id_id = buff[i].ToString("X2");
                send_id = send_id + send_id_id + " ";
            }


            if (checkBox4.Checked)
            {
                Logsend("TX" + send_time + "，Sent【6】Bytes\r\n");
                Logsend(comboBox4.Text + ":" + send_id + "\r\n");
            }


            rs232_njy.Write(buff, 0, 6);


            System.Threading.Thread.Sleep(200);



            int time_start = 20000;
            // Fewer than five bytes after 200 ms is a failure; this path logs zero bytes and
            // reaches the end of the method without touching pictureBox19.
            if (rs232_njy.BytesToRead < 5)
            {

                if (comboBox3.Text.Trim() == "English")
                    label98.Text = "Read Sound/light alarms fail";
                else label98.Text = "读取光电告警失败";


                if (checkBox4.Checked)
                {
                    Logrecieve("RX" + send_time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                }

            }
            else
            {
                while (true)
                {

                    // Running out of passes returns without updating pictureBox19.
                    if (0 == (--time_start))
                    {
                        return;
                    }

                    if (rs232_njy.BytesToRead > 0)
                    {

                        int k = rs232_njy.BytesToRead;
                        byte[] data_mb = new byte[100];

                        int count = rs232_njy.Read(data_mb, 0, k);


                        String responseString = "";
                        String id = "";

                        for (int i = 0; i < k; i++)
                        {
                            id = data_mb[i].ToString("X2");
                            responseString = responseString + id + " ";
                        }


                        responseString = responseString.Replace(" ", "");
                        int cslen = responseString.Length / 2;



                        int sum_rec = 0;

                        for (int i = 0; i < cslen; i++)
                        {
                            data_mb[i] = Convert.ToByte(responseString.Substring(sum_rec * 2, 2), 16);

                            sum_rec++;
                        }

                        recieve_id = "";
                        string id_id;
                        for (int i = 0; i < cslen; i++)
                        {
                            id_id = data_mb[i].ToString("X2");
                            recieve_id = recieve_id + id_id + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + send_time + "，Recieve【" + cslen.ToString() + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }


                        // The reply counts as OK when byte 2 echoes the 0x62 sent in buff[2].
                        if (data_mb[2] == buff[2])
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Read Sound/light alarms OK";
                            else label98.Text = "读取光电告警成功";


                        }


                        // Status is bytes 6 and 7, big-endian, and it is applied even when byte 2
                        // did not match. Zero shows red and any other value shows green; bytes 00
                        // 01 give 1 and green.
                        int uvv = data_mb[7] + data_mb[6] * 256;

                        if (uvv == 0)
                        {
                            pictureBox19.Image = global::dalrimex.Properties.Resources.red;
                        }
                        else
                        {
                            pictureBox19.Image = global::dalrimex.Properties.Resources.green;
                        }


                        break;
                    }

                }
            }





        }

        //=====================================

        private void button185_Click(object sender, System.EventArgs e)
        {
            // Resets numericUpDown35 first so a failed read leaves zero rather than the old value.
            numericUpDown35.Value = 0;



            // Stops the periodic timers so they do not share the port; they are not restarted
            // here.
            timer_data5.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_bms.Enabled = false;
            timer_pack.Enabled = false;
            timer_datetime.Enabled = false;


            label98.Text = "";

            string send_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";




            if (com_njy == 0) return;


            byte[] buff;
            buff = new byte[10];


            rs232_njy.DiscardInBuffer();
            rs232_njy.DiscardOutBuffer();




            // Nine-byte request: baotou, address, 0xDB, 0x03, 0x14, 0x00, 0x00, check byte, 0x0D;
            // buff has room for ten.
            buff[0] = baotou;

            buff[1] = 0x01;
            buff[2] = 0xDB;
            buff[3] = 0x03;
            buff[4] = 0x14;

            buff[5] = 0;
            buff[6] = 0;


            buff[8] = 0x0D;


            // The address replaces the 0x01 set above; only its low byte is kept.
            buff[1] = (byte)(Convert.ToInt16(comboBox10.Text.Trim()));  //广播追加地址按键



            // check is passed 7 and fills byte 7.
            buff[7] = check(buff, 7);


            string send_id_id;
            send_id = "";
            for (int i = 0; i < 9; i++)
            {
                // Pads single hex digits with a leading zero, which gives the same text as the
                // "X2" format used elsewhere.
                send_id_id = buff[i].ToString("X");
                if (send_id_id.Length < 2) send_id_id = "0" + send_id_id;
                send_id = send_id + send_id_id + " ";
            }


            if (checkBox4.Checked)
            {
                Logsend("TX" + send_time + "，Sent【9】Bytes\r\n");
                Logsend(comboBox4.Text + ":" + send_id + "\r\n");
            }


            rs232_njy.Write(buff, 0, 9);


            System.Threading.Thread.Sleep(200);



            int time_start = 20000;
            // Fewer than five bytes after 200 ms is a failure, and numericUpDown35 stays at zero.
            if (rs232_njy.BytesToRead < 5)
            {

                if (comboBox3.Text.Trim() == "English")
                    label98.Text = "Read Nominal Capacity Failed";
                else label98.Text = "读取标称容量失败";


                if (checkBox4.Checked)
                {
                    Logrecieve("RX" + send_time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                }

            }
            else
            {
                while (true)
                {

                    if (0 == (--time_start))
                    {
                        break;
                    }

                    if (rs232_njy.BytesToRead > 0)
                    {

                        int k = rs232_njy.BytesToRead;
                        byte[] data_mb = new byte[300];

                        // Read asks for up to 300 bytes, but k was sampled just before it, so only
                        // the first k bytes are formatted and logged.
                        int count = rs232_njy.Read(data_mb, 0, 300);


                        String responseString = "";
                        String id = "";

                        for (int i = 0; i < k; i++)
                        {
                            id = data_mb[i].ToString("X");
                            if (id.Length == 1) id = "0" + id;
                            responseString = responseString + id + " ";
                        }


                        responseString = responseString.Replace(" ", "");
                        int cslen = responseString.Length / 2;



                        int sum_rec = 0;

                        for (int i = 0; i < cslen; i++)
                        {
                            data_mb[i] = Convert.ToByte(responseString.Substring(sum_rec * 2, 2), 16);

                            sum_rec++;
                        }

                        recieve_id = "";
                        string id_id;
                        for (int i = 0; i < cslen; i++)
                        {
                            id_id = data_mb[i].ToString("X");
                            if (id_id.Length < 2) id_id = "0" + id_id;
                            recieve_id = recieve_id + id_id + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + send_time + "，Recieve【" + cslen.ToString() + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }


                        // Capacity is bytes 6 and 7, big-endian, times 10; bytes 00 64 give 100 ×
                        // 10 = 1000.
                        double datav = (data_mb[7] + data_mb[6] * 256) * 10;

                        // Written before the reply code is checked. NumericUpDown.Value throws if
                        // the number falls outside the control's Minimum and Maximum.
                        numericUpDown35.Value = (int)datav;




                        // Only the status message depends on byte 2 echoing 0xDB.
                        if (data_mb[2] == 0xDB)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Read Nominal Capacity OK";
                            else label98.Text = "读取标称容量成功";

                        }

                        break;
                    }
                }
            }






        }
                


    }
}
