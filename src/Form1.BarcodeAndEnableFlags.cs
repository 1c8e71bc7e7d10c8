/*
 * Serial-port handlers on the form. One handler reads a barcode block over an ASCII-hex framed
 * protocol and fills five text boxes. Two handlers read or write a 16-bit enable mask for
 * protection or alarm items between the device and sixteen check boxes each, and two check boxes
 * set or clear all sixteen boxes in their group. Each port handler disables the five timers,
 * returns early when com_njy is 0, writes one request to rs232_njy, sleeps, and then handles what
 * the port has buffered in one read. The address comes from comboBox10, the language from
 * comboBox3, and hex dumps go to Logsend and Logrecieve while checkBox4 is checked.
 */
using System;
using System.Data;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using WindowsControlLibrary2;
using System.Drawing.Imaging;


namespace dalrimex
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Sends the ASCII-hex read-code request, waits, then parses one reply. It checks the
        /// additive checksum, the first reply byte and the reply code. On success it splits the
        /// decoded payload into five ASCII fields for text_code1 to text_code5 and stores one
        /// 16-bit value in now_data[0]. Each failure path sets label98 and returns, and exceptions
        /// fall into the catch at the end.
        /// </summary>
        private void but_code6_Click(object sender, EventArgs e)
        {//读条码


            label98.Text = "";





            // The five timers are switched off before the exchange and are not switched back on
            // anywhere in this method.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;



            // A com_njy of 0 ends the method here, after the label is cleared and the timers are
            // already off.
            if (com_njy == 0) return;

            // Builds a stamp of the form (yyyy-MM-dd HH:mm:ss) from separate reads of
            // DateTime.Now; it is used only in the log headers.
            string NOW_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";//时间标志

            try
            {


                byte[] send_byte = new byte[50];

                string send_data;
                // The command code is folded into the address field below as its last four hex
                // digits.
                send_data = "4A 51";
                send_data = send_data.Replace(" ", "");
                int send_datalen = send_data.Length / 2;
                int send_i = 0;

                //通讯地址
                String add = (Convert.ToInt16(comboBox10.Text.Trim())).ToString("X2") + (Convert.ToInt16(send_data, 16).ToString("X4"));
                byte[] temp_count = new byte[6];
                // Each character of add is re-encoded as its ASCII code in hex, so address 1 gives
                // add "014A51" and then "303134413531". The frame body is therefore ASCII text of
                // hex digits. Only the first six characters are kept, so the address must fit in
                // two hex digits (0 to 255) for the command code to stay whole.
                temp_count = Encoding.ASCII.GetBytes(add);
                add = temp_count[0].ToString("X2") + temp_count[1].ToString("X2") + temp_count[2].ToString("X2") + temp_count[3].ToString("X2") + temp_count[4].ToString("X2") + temp_count[5].ToString("X2");

                //主机帧格式(地址+命令码HEX码+长度域HEX码+数据域HEX码)
                send_data = "7E 32 30" + add + "30 30 30 30";
                send_data = send_data.Replace(" ", "");//去除空格
                // After the spaces are removed, the frame is 0x7E, the ASCII digits "20", six
                // address bytes and four ASCII '0' bytes. send_datalen, counted in hex pairs, is
                // 13 here.
                send_datalen = send_data.Length / 2;

                // Fills send_byte[0..12] from the hex pairs; send_byte has room for 50.
                for (send_i = 0; send_i < send_datalen; send_i++)
                {
                    send_byte[send_i] = Convert.ToByte(send_data.Substring(2 * send_i, 2), 16);
                }


                //校验码
                int crc_count = 0;
                // getsum16checkcode gets the 13-byte buffer and 12. Its result is formatted as
                // four hex digits and, like the address, sent as the ASCII codes of those digits.
                crc_count = getsum16checkcode(send_byte, send_datalen - 1);
                temp_count = Encoding.ASCII.GetBytes(crc_count.ToString("X4"));
                add = temp_count[0].ToString("X2") + temp_count[1].ToString("X2") + temp_count[2].ToString("X2") + temp_count[3].ToString("X2");
                //显示发送
                send_data += add + "0D";

                // The full frame is now 18 bytes: the 13 header bytes, four checksum characters
                // and the 0x0D terminator.
                send_datalen = send_data.Length / 2;

                // Re-parses the whole string into send_byte. The first 13 bytes get the same
                // values again and the last five are added.
                for (send_i = 0; send_i < send_datalen; send_i++)
                {
                    send_byte[send_i] = Convert.ToByte(send_data.Substring(2 * send_i, 2), 16);
                }

                // send_data is reused as a spaced hex dump for the log only; the bytes written are
                // those in send_byte.
                send_data = "";
                for (send_i = 0; send_i < send_datalen; send_i++)
                {
                    send_data = send_data + send_byte[send_i].ToString("X2") + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + NOW_time + "，Sent【" + send_datalen.ToString() + "】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_data + "\r\n");
                }
                // Writes exactly send_datalen bytes, so the unused tail of send_byte never goes
                // out.
                rs232_njy.Write(send_byte, 0, send_datalen);

                // The fixed 500 ms wait is the only time the device gets before the count check
                // below looks at the port.
                Thread.Sleep(500);

                //接收

                int times = 20000;

                // Fewer than six buffered bytes after the wait is reported as a failed read. A
                // count of six to ten passes this check but never satisfies the loop below. In
                // that case the loop runs out and the method ends with label98 still empty.
                if (rs232_njy.BytesToRead < 6)
                {

                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read Code failed";
                    else
                        label98.Text = "读取条码失败";


                    return;
                }
                // Polls up to 20000 times without sleeping until more than ten bytes are buffered.
                // It then handles that single read and leaves through break or a return.
                while (times > 0)
                {

                    if (times == 0)
                        break;
                    times--;

                    if (rs232_njy.BytesToRead > 10)
                    {
                        // Takes a snapshot of the count and reads exactly that many; bytes that
                        // arrive after this read stay in the port buffer.
                        int bytes = rs232_njy.BytesToRead;//字节长度   


                        int bytes_n = 0;
                        byte[] buffer = new byte[bytes];
                        byte[] buffer_n = new byte[200];


                        int n = rs232_njy.Read(buffer, 0, bytes);

                        //开始
                        string shuju = "";
                        for (bytes_n = 0; bytes_n < bytes; bytes_n++)
                        {
                            shuju = shuju + buffer[bytes_n].ToString("X2") + " ";
                        }

                        //校验
                        int main_checkcode = 0;
                        // The expected checksum sums the raw bytes after the first one and before
                        // the last five. Those last five are taken as the four checksum characters
                        // and the terminator.
                        for (bytes_n = 1; bytes_n < bytes - 5; bytes_n++)
                        {
                            main_checkcode += buffer[bytes_n];
                        }
                        main_checkcode &= 65535;
                        // The sum is kept to 16 bits and subtracted from 65536: a sum of 0x1234
                        // (4660) gives 60876, which is 0xEDCC. A sum whose low 16 bits are zero
                        // yields 65536, which no two received bytes can equal.
                        main_checkcode = 65536 - main_checkcode;
                        //ascll形式转换//
                        string rbt = "";
                        // Turns every byte into a character. The byte is widened to short, and
                        // BitConverter gives two bytes, the value and a zero, which ASCII decodes
                        // to that character and a NUL. Bytes above 0x7F decode as '?'.
                        for (bytes_n = 0; bytes_n < bytes; bytes_n++)
                        {
                            byte[] temp2 = new byte[20];
                            temp2 = BitConverter.GetBytes((short)buffer[bytes_n]);
                            rbt += Encoding.ASCII.GetString(temp2);
                        }
                        // Removing NUL, CR, ':', '~' and '<' drops the padding, the 0x0D
                        // terminator and the 0x7E start byte, leaving only hex text. These
                        // characters are removed wherever they appear, not only at the ends.
                        rbt = rbt.Replace("\0", "");
                        rbt = rbt.Replace("\r", "");
                        rbt = rbt.Replace(":", "");
                        rbt = rbt.Replace("~", "");
                        rbt = rbt.Replace("<", "");
                        // Every remaining character must be 0-9 or uppercase A-F. A lowercase hex
                        // digit, or a '?' from a high byte, ends the method here with no message
                        // and no receive log.
                        int panduan = 0;
                        for (bytes_n = 0; bytes_n < rbt.Length; bytes_n++)
                        {
                            if (rbt[bytes_n] == '0')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == '0')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == '1')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == '2')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == '3')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == '4')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == '5')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == '6')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == '7')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == '8')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == '9')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == 'A')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == 'B')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == 'C')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == 'D')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == 'E')
                            {
                                panduan = 1;
                            }
                            else if (rbt[bytes_n] == 'F')
                            {
                                panduan = 1;
                            }
                            else
                            {
                                return;

                            }
                        }


                        // Decodes the hex text pairwise into buffer_n, and an odd final character
                        // is ignored. More than 400 characters overflow the 200-byte buffer and
                        // throw into the catch. Positions past the decoded length stay zero.
                        for (bytes_n = 0; bytes_n < rbt.Length / 2; bytes_n++)
                        {
                            buffer_n[bytes_n] = Convert.ToByte(rbt.Substring(bytes_n * 2, 2), 16);
                        }
                        string shuju_n = "";
                        for (bytes_n = 0; bytes_n < rbt.Length / 2; bytes_n++)
                        {
                            shuju_n = shuju_n + buffer_n[bytes_n].ToString("X2") + " ";
                        }

                        if (checkBox4.Checked)
                        {
                            // The logged count is the decoded payload length, not the raw byte
                            // count read from the port.
                            Logrecieve("RX" + NOW_time + "，Recieve【" + (rbt.Length / 2).ToString() + "】Bytes\r\n");

                            Logrecieve(shuju_n + "\r\n\r\n\r\n");
                        }

                        // The last two decoded bytes are the received checksum, high byte first:
                        // text ending "EDCC" decodes to 0xED, 0xCC and gives 60876. With fewer
                        // than two decoded bytes the index goes negative and throws into the
                        // catch.
                        int main_recieve_checkcode = buffer_n[(rbt.Length / 2 - 1)] + buffer_n[(rbt.Length / 2 - 2)] * 256;

                        if (main_checkcode != main_recieve_checkcode)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Checksum error";
                            else
                                label98.Text = "校验有误";

                            return;
                        }

                        // The first decoded byte must be 0x20 (32); any other value is reported as
                        // a version error.
                        if (buffer_n[0] != 32)
                        {

                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Read VER failed";
                            else
                                label98.Text = "读取版本号有误";

                            return;
                        }

                        // Decoded byte 2 must be 0x4A (74) and byte 3 must be zero for the read to
                        // count as a success; byte 1 is not checked.
                        if (buffer_n[2] == 74 && buffer_n[3] == 0)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Read Code OK";
                            else
                                label98.Text = "读取条码成功";

                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Read Code Fail";
                            else
                                label98.Text = "读取条码失败";

                            return;
                        }

                        // now_data[0] takes decoded bytes 6 and 7 as a big-endian 16-bit value.
                        // These are the same two bytes that start the first text field.
                        now_data[0] = (buffer_n[7] + buffer_n[6] * 256);

                        byte[] temp = new byte[20];
                        string rstr = "";

                        // Field layout by decoded byte index: 6 to 25 go to text_code1, 26-27 to
                        // text_code2, 28 to 47 to text_code3, 48-49 to text_code4 and 50-51 to
                        // text_code5. Each byte is widened to int, so GetBytes yields it plus
                        // three zero bytes. Removing NUL afterwards leaves one character per
                        // nonzero byte.
                        for (bytes_n = 0; bytes_n < 20; bytes_n++)
                        {
                            temp = BitConverter.GetBytes((int)buffer_n[6 + bytes_n]);

                            rstr += Encoding.ASCII.GetString(temp);
                        }
                        // Positions past the end of a short reply are still zero in buffer_n. They
                        // disappear here, so the field shrinks instead of failing.
                        rstr = rstr.Replace("\0", "");                     //在这里实现ASCII码到字符串的转换
                        text_code1.Text = rstr;
                        temp = new byte[20];
                        rstr = "";
                        // Two-byte fields are decoded the same way. temp and rstr are reset before
                        // each field so nothing carries over.
                        for (bytes_n = 0; bytes_n < 2; bytes_n++)
                        {
                            temp = BitConverter.GetBytes((int)buffer_n[26 + bytes_n]);

                            rstr += Encoding.ASCII.GetString(temp);
                        }
                        rstr = rstr.Replace("\0", "");                     //在这里实现ASCII码到字符串的转换
                        text_code2.Text = rstr;
                        temp = new byte[20];
                        rstr = "";
                        // text_code3 is the second 20-byte field, starting right after the two
                        // bytes of text_code2.
                        for (bytes_n = 0; bytes_n < 20; bytes_n++)
                        {
                            temp = BitConverter.GetBytes((int)buffer_n[28 + bytes_n]);

                            rstr += Encoding.ASCII.GetString(temp);
                        }
                        rstr = rstr.Replace("\0", "");                     //在这里实现ASCII码到字符串的转换
                        text_code3.Text = rstr;
                        temp = new byte[20];
                        rstr = "";
                        for (bytes_n = 0; bytes_n < 2; bytes_n++)
                        {
                            temp = BitConverter.GetBytes((int)buffer_n[48 + bytes_n]);

                            rstr += Encoding.ASCII.GetString(temp);
                        }
                        rstr = rstr.Replace("\0", "");                     //在这里实现ASCII码到字符串的转换
                        text_code4.Text = rstr;
                        temp = new byte[20];
                        rstr = "";
                        // The last field ends at decoded byte 51. A reply shorter than 52 decoded
                        // bytes leaves the trailing fields partly or wholly empty.
                        for (bytes_n = 0; bytes_n < 2; bytes_n++)
                        {
                            temp = BitConverter.GetBytes((int)buffer_n[50 + bytes_n]);

                            rstr += Encoding.ASCII.GetString(temp);
                        }
                        rstr = rstr.Replace("\0", "");                     //在这里实现ASCII码到字符串的转换
                        text_code5.Text = rstr;


                        // Ends polling after the reply has been shown; no further bytes are read
                        // in this call.
                        break;




                    }
                }
            }
            catch
            {
                // Any exception lands here, including a comboBox10 value that does not parse and
                // port errors. The message language is chosen by yuyan_cn.
                if (yuyan_cn == 1)
                    label98.Text = "电脑USB串口断开，请确认是否接触稳定！";
                else
                    label98.Text = "Disconnect the computer USB port, make sure that the contact stability！";

            }

        }



        /// <summary>
        /// Copies checkBox2's state to all sixteen protection boxes, check_P01 to check_P16. The
        /// boxes are read later when button136_Click builds its write request.
        /// </summary>
        private void checkBox2_Click(object sender, EventArgs e)
        {
            if (checkBox2.Checked)
            {
                //保护
                check_P01.Checked = check_P02.Checked = check_P03.Checked = check_P04.Checked = check_P05.Checked = check_P06.Checked = check_P07.Checked = check_P08.Checked = check_P09.Checked = check_P10.Checked = check_P11.Checked = check_P12.Checked = check_P13.Checked = check_P14.Checked = check_P15.Checked = check_P16.Checked = true;
            }
            else
            {
                check_P01.Checked = check_P02.Checked = check_P03.Checked = check_P04.Checked = check_P05.Checked = check_P06.Checked = check_P07.Checked = check_P08.Checked = check_P09.Checked = check_P10.Checked = check_P11.Checked = check_P12.Checked = check_P13.Checked = check_P14.Checked = check_P15.Checked = check_P16.Checked = false;
            }

        }

        /// <summary>
        /// Shared by button101 and button104, told apart by the sender's Name. It sends a 9-byte
        /// read request with command byte 0x04 for the protection mask or 0x05 for the alarm mask,
        /// then unpacks reply bytes 6 and 7 into sixteen check boxes.
        /// </summary>
        private void button101_Click(object sender, EventArgs e)
        {
            //读取参数配置状态
            label98.Text = "";





            // As in the barcode read, the five timers stay off when the method ends.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;



            string NOW_time;
            string yuyan;
            int NOW = 0;
            // This default text stays in use only when the sender is neither named button; the
            // branches below replace it.
            if (comboBox3.Text.Trim() == "English")
                yuyan = "Reference voltage compensation section";
            else
            {
                yuyan = "读取告警保护参数状态";
            }
            NOW_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";//时间标志

            // Returns before any port access when com_njy is 0; by then the timers are already
            // off.
            if (com_njy == 0) return;


            byte[] send = new byte[10];

            try
            {
                // Clearing both port buffers first keeps leftover bytes from an earlier exchange
                // out of the reply read below.
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                // The frame is baotou, address, 0xD5, 0x03, the command byte, two zero data bytes,
                // a check byte and 0x0D. That is nine bytes in a ten-byte array.
                send[0] = Convert.ToByte(baotou);
                send[1] = 1;
                send[2] = 0xD5;
                send[3] = 0x03;
                send[4] = 0x04;
                send[5] = 0x00;
                send[6] = 0x00;
                // The cast throws for a sender that is not a Button, which lands in the catch and
                // shows the communication error box.
                Button click_button = (Button)sender;
                if (click_button.Name == "button101")
                {
                    send[4] = 0x04;
                    NOW = 1;
                    if (comboBox3.Text.Trim() == "English")
                        yuyan = "Protect_Para_Config status";
                    else
                    {
                        yuyan = "保护参数配置状态";
                    }
                }

                else if (click_button.Name == "button104")
                {
                    send[4] = 0x05;
                    NOW = 2;
                    if (comboBox3.Text.Trim() == "English")
                        yuyan = "Alarm_Para_Config status";
                    else
                    {
                        yuyan = "告警参数配置状态";
                    }


                }
                send[8] = 0XD;


                // The address from comboBox10 replaces the 1 written earlier. The cast to byte
                // keeps only the low 8 bits, so 300 is sent as 44. Text that does not parse throws
                // into the catch.
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                // check is called only after every byte before index 7, the address included, has
                // been set. Its result sits between the data bytes and the terminator.
                send[7] = check(send, 7);
                //send_id转变为字符串
                send_id = "";
                string rbt1;
                // send_id is a form field that button136_Click also sets; here it gets the spaced
                // hex dump of the nine bytes sent.
                for (int i = 0; i < 9; i++)
                {
                    rbt1 = send[i].ToString("X2");
                    send_id += rbt1 + " ";
                }
                //是否显示数据区
                if (checkBox4.Checked)
                {
                    Logsend("TX" + NOW_time + "，Sent【9】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                rs232_njy.Write(send, 0, 9);

                // A fixed 450 ms wait comes before the reply is examined.
                Thread.Sleep(450);
                //接收

                int times = 20000;

                // Fewer than five buffered bytes is reported as a failed read and logged as zero
                // bytes received.
                if (rs232_njy.BytesToRead < 5)
                {

                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Read " + yuyan + " failed";
                    else
                        label98.Text = "读取" + yuyan + " 失败";


                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + NOW_time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                // With at least five bytes already buffered, the first pass reads them, so the
                // loop normally finishes on its first iteration.
                while (times > 0)
                {

                    if (times == 0)
                        break;
                    times--;

                    if (rs232_njy.BytesToRead > 0)
                    {
                        int bytes = rs232_njy.BytesToRead;//字节长度   


                        int bytes_n = 0;
                        byte[] buffer = new byte[300];
                        byte[] buffer_n = new byte[300];

                        // Reads the snapshot count into a 300-byte buffer; a count above 300 makes
                        // Read throw, which goes to the catch.
                        int n = rs232_njy.Read(buffer, 0, bytes);

                        //开始
                        string rbt = "";
                        rbt1 = "";
                        for (bytes_n = 0; bytes_n < bytes; bytes_n++)
                        {
                            rbt1 = buffer[bytes_n].ToString("X2");
                            rbt += rbt1 + " ";
                        }

                        //去除空格，接收数据字节型数组
                        rbt = rbt.Replace(" ", "");
                        // The hex round trip through rbt leaves buffer_n equal to the first rbtlen
                        // bytes of buffer, where rbtlen is the count read.
                        int rbtlen = rbt.Length / 2;
                        int i = 0;
                        for (int j = 0; j < rbtlen; j++)
                        {
                            buffer_n[j] = Convert.ToByte(rbt.Substring(i * 2, 2), 16);
                            i++;
                        }
                        // recieve_id, also a form field, now holds the spaced hex dump of the
                        // reply.
                        recieve_id = "";
                        string rbt2;
                        for (bytes_n = 0; bytes_n < rbtlen; bytes_n++)
                        {
                            rbt2 = buffer_n[bytes_n].ToString("X2");
                            recieve_id += rbt2 + " ";
                        }


                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + NOW_time + "，Recieve【" + rbtlen.ToString() + "】Bytes\r\n");

                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }



                        double shijishuju = ((buffer_n[8] + buffer_n[7] * 256) / 1.0);

                        // Byte 7 carries items 1 to 8 and byte 6 items 9 to 16, lowest bit first.
                        // Byte 6 = 0x01 and byte 7 = 0x05 check P01, P03 and P09 and clear the
                        // rest. A reply shorter than eight bytes leaves these bytes at zero, which
                        // clears every box.
                        if (NOW == 1)
                        {
                            check_P01.Checked = ((buffer_n[7] & 0x01) == 0x01);
                            check_P02.Checked = ((buffer_n[7] & 0x02) == 0x02);
                            check_P03.Checked = ((buffer_n[7] & 0x04) == 0x04);
                            check_P04.Checked = ((buffer_n[7] & 0x08) == 0x08);
                            check_P05.Checked = ((buffer_n[7] & 0x10) == 0x10);
                            check_P06.Checked = ((buffer_n[7] & 0x20) == 0x20);
                            check_P07.Checked = ((buffer_n[7] & 0x40) == 0x40);
                            check_P08.Checked = ((buffer_n[7] & 0x80) == 0x80);
                            check_P09.Checked = ((buffer_n[6] & 0x01) == 0x01);
                            check_P10.Checked = ((buffer_n[6] & 0x02) == 0x02);
                            check_P11.Checked = ((buffer_n[6] & 0x04) == 0x04);
                            check_P12.Checked = ((buffer_n[6] & 0x08) == 0x08);
                            check_P13.Checked = ((buffer_n[6] & 0x10) == 0x10);
                            check_P14.Checked = ((buffer_n[6] & 0x20) == 0x20);
                            check_P15.Checked = ((buffer_n[6] & 0x40) == 0x40);
                            check_P16.Checked = ((buffer_n[6] & 0x80) == 0x80);

                        }
                        else if (NOW == 2)
                        {
                            // The alarm mask uses the same layout for check_a01 to check_a16.
                            check_a01.Checked = ((buffer_n[7] & 0x01) == 0x01);
                            check_a02.Checked = ((buffer_n[7] & 0x02) == 0x02);
                            check_a03.Checked = ((buffer_n[7] & 0x04) == 0x04);
                            check_a04.Checked = ((buffer_n[7] & 0x08) == 0x08);
                            check_a05.Checked = ((buffer_n[7] & 0x10) == 0x10);
                            check_a06.Checked = ((buffer_n[7] & 0x20) == 0x20);
                            check_a07.Checked = ((buffer_n[7] & 0x40) == 0x40);
                            check_a08.Checked = ((buffer_n[7] & 0x80) == 0x80);
                            check_a09.Checked = ((buffer_n[6] & 0x01) == 0x01);
                            check_a10.Checked = ((buffer_n[6] & 0x02) == 0x02);
                            check_a11.Checked = ((buffer_n[6] & 0x04) == 0x04);
                            check_a12.Checked = ((buffer_n[6] & 0x08) == 0x08);
                            check_a13.Checked = ((buffer_n[6] & 0x10) == 0x10);
                            check_a14.Checked = ((buffer_n[6] & 0x20) == 0x20);
                            check_a15.Checked = ((buffer_n[6] & 0x40) == 0x40);
                            check_a16.Checked = ((buffer_n[6] & 0x80) == 0x80);
                        }
                        // Success is reported whenever any reply bytes were read, including when
                        // NOW is 0 and no box was changed.
                        if (comboBox3.Text.Trim() == "English")
                            label98.Text = "Read " + yuyan + "  OK";
                        else
                            label98.Text = "读取" + yuyan + "成功";

                        break;

                    }
                }
            }
            catch
            {
                // Any exception, such as a bad address, a non-Button sender or a port error, shows
                // a message box and leaves label98 empty.
                if (comboBox3.Text.Trim() == "English")
                    MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else
                    MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }


        /// <summary>
        /// Shared by button136 and button100. It packs sixteen check boxes into two bytes and sends
        /// them with command 0x01 for protection or 0x02 for alarm, in the same 9-byte frame layout
        /// used for reading. Success is reported only when the reply has 0xD5 at index 2 and zero
        /// at index 4.
        /// </summary>
        private void button136_Click(object sender, EventArgs e)
        {//按钮区
            label98.Text = "";




            // The timers stay off after this write, as in the read handlers.
            timer_bms.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;

            string yuyan = "";
            if (comboBox3.Text.Trim() == "English")
                yuyan = "Reference voltage compensation section";
            else
                yuyan = "节电压补偿序号";
            int NOW;

            string NOW_time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";//时间标志
            if (com_njy == 0) return;
            // An eleven-byte array, of which nine bytes are sent.
            byte[] send = new byte[11];//发送

            int shuju1 = 0;
            int shuju2 = 0;



            try
            {
                // Clears stale bytes so the reply check below sees only the answer to this
                // request.
                rs232_njy.DiscardInBuffer();
                rs232_njy.DiscardOutBuffer();
                send[0] = Convert.ToByte(baotou);
                send[1] = 1;
                send[2] = 0xD5;
                send[3] = 0x03;




                // Each mask is at most 255, so Convert.ToByte cannot fail. An exception in this
                // block comes from the sender cast, and the inner catch returns before anything is
                // written.
                try
                {
                    Button click_button = (Button)sender;
                    if (click_button.Name == "button136")
                    {
                        // P01 to P08 fill shuju1 from bit 0 up; with P01 and P03 checked, shuju1
                        // is 0x05.
                        shuju1 += (check_P01.Checked ? 0x01 : 0x00);
                        shuju1 += (check_P02.Checked ? 0x01 : 0x00) << 1;
                        shuju1 += (check_P03.Checked ? 0x01 : 0x00) << 2;
                        shuju1 += (check_P04.Checked ? 0x01 : 0x00) << 3;
                        shuju1 += (check_P05.Checked ? 0x01 : 0x00) << 4;
                        shuju1 += (check_P06.Checked ? 0x01 : 0x00) << 5;
                        shuju1 += (check_P07.Checked ? 0x01 : 0x00) << 6;
                        shuju1 += (check_P08.Checked ? 0x01 : 0x00) << 7;

                        // P09 to P16 fill shuju2 the same way; P10 alone gives 0x02.
                        shuju2 += (check_P09.Checked ? 0x01 : 0x00);
                        shuju2 += (check_P10.Checked ? 0x01 : 0x00) << 1;
                        shuju2 += (check_P11.Checked ? 0x01 : 0x00) << 2;
                        shuju2 += (check_P12.Checked ? 0x01 : 0x00) << 3;
                        shuju2 += (check_P13.Checked ? 0x01 : 0x00) << 4;
                        shuju2 += (check_P14.Checked ? 0x01 : 0x00) << 5;
                        shuju2 += (check_P15.Checked ? 0x01 : 0x00) << 6;
                        shuju2 += (check_P16.Checked ? 0x01 : 0x00) << 7;

                        // send[5] carries the high byte (items 9 to 16) and send[6] the low byte
                        // (items 1 to 8), so the example above goes out as 02 05. This is the same
                        // order in which button101_Click finds the mask at reply bytes 6 and 7.
                        send[4] = 0x01;
                        send[5] = Convert.ToByte(shuju2);
                        send[6] = Convert.ToByte(shuju1);
                        NOW = 1;

                        if (comboBox3.Text.Trim() == "English")
                            yuyan = "Protect_Para_Config status";
                        else
                        {
                            yuyan = "保护参数配置状态";
                        }



                    }

                    else if (click_button.Name == "button100")
                    {
                        // The alarm boxes are packed with the same bit layout as the protection
                        // boxes.
                        shuju1 += (check_a01.Checked ? 0x01 : 0x00);
                        shuju1 += (check_a02.Checked ? 0x01 : 0x00) << 1;
                        shuju1 += (check_a03.Checked ? 0x01 : 0x00) << 2;
                        shuju1 += (check_a04.Checked ? 0x01 : 0x00) << 3;
                        shuju1 += (check_a05.Checked ? 0x01 : 0x00) << 4;
                        shuju1 += (check_a06.Checked ? 0x01 : 0x00) << 5;
                        shuju1 += (check_a07.Checked ? 0x01 : 0x00) << 6;
                        shuju1 += (check_a08.Checked ? 0x01 : 0x00) << 7;

                        shuju2 += (check_a09.Checked ? 0x01 : 0x00);
                        shuju2 += (check_a10.Checked ? 0x01 : 0x00) << 1;
                        shuju2 += (check_a11.Checked ? 0x01 : 0x00) << 2;
                        shuju2 += (check_a12.Checked ? 0x01 : 0x00) << 3;
                        shuju2 += (check_a13.Checked ? 0x01 : 0x00) << 4;
                        shuju2 += (check_a14.Checked ? 0x01 : 0x00) << 5;
                        shuju2 += (check_a15.Checked ? 0x01 : 0x00) << 6;
                        shuju2 += (check_a16.Checked ? 0x01 : 0x00) << 7;
                        // Command 0x02 writes the alarm mask with the same high-then-low byte
                        // order.
                        send[4] = 0x02;
                        send[5] = Convert.ToByte(shuju2);
                        send[6] = Convert.ToByte(shuju1);
                        NOW = 2;

                        if (comboBox3.Text.Trim() == "English")
                            yuyan = "Alarm_Para_Config status";
                        else
                        {
                            yuyan = "告警参数配置状态";
                        }

                    }

                }
                catch
                {
                    MessageBox.Show("数据输入有误，请重新输入。", "提示信息");
                    return;
                }
                // If neither button name matched, the command and data bytes stay zero and the
                // frame is still sent.
                send[8] = 0XD;


                // Same address handling as in the read handler: only the low 8 bits are kept, and
                // text that does not parse throws into the outer catch.
                send[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                // The check byte is computed after the address and data bytes are in place.
                send[7] = check(send, 7);
                //send_id转变为字符串
                send_id = "";
                string rbt1;
                for (int i = 0; i < 9; i++)
                {
                    rbt1 = send[i].ToString("X2");
                    send_id += rbt1 + " ";
                }
                //是否显示数据区
                if (checkBox4.Checked)
                {
                    Logsend("TX" + NOW_time + "，Sent【9】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }
                // Only the first nine bytes of the eleven-byte array are written.
                rs232_njy.Write(send, 0, 9);

                Thread.Sleep(450);

                //接收

                int times = 20000;

                // Fewer than five buffered bytes after the 450 ms wait is reported as a failed
                // write.
                if (rs232_njy.BytesToRead < 5)
                {

                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Set " + yuyan + " failed";
                    else
                        label98.Text = "设置" + yuyan + "失败";


                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + NOW_time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }
                while (times > 0)
                {

                    if (times == 0)
                        break;
                    times--;

                    if (rs232_njy.BytesToRead > 0)
                    {
                        int bytes = rs232_njy.BytesToRead;//字节长度   


                        int bytes_n = 0;
                        byte[] buffer = new byte[300];
                        byte[] buffer_n = new byte[300];

                        // Read asks for up to 300 bytes and may take more than the bytes snapshot.
                        // Only the first bytes entries are converted and logged.
                        int n = rs232_njy.Read(buffer, 0, 300);

                        //开始
                        string rbt = "";
                        rbt1 = "";
                        for (bytes_n = 0; bytes_n < bytes; bytes_n++)
                        {
                            rbt1 = buffer[bytes_n].ToString("X2");
                            rbt += rbt1 + " ";
                        }

                        //去除空格，接收数据字节型数组
                        rbt = rbt.Replace(" ", "");
                        int rbtlen = rbt.Length / 2;
                        int i = 0;
                        for (int j = 0; j < rbtlen; j++)
                        {
                            buffer_n[j] = Convert.ToByte(rbt.Substring(i * 2, 2), 16);
                            i++;
                        }
                        recieve_id = "";
                        string rbt2;
                        for (bytes_n = 0; bytes_n < rbtlen; bytes_n++)
                        {
                            rbt2 = buffer_n[bytes_n].ToString("X2");
                            recieve_id += rbt2 + " ";
                        }


                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + NOW_time + "，Recieve【" + rbtlen.ToString() + "】Bytes\r\n");

                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }




                        // Index 2 must echo 0xD5 and index 4 must be zero for success. A nonzero
                        // index 4, or any other byte at index 2, is reported as a failure and
                        // returns.
                        if (buffer_n[2] == 0xd5)
                        {
                            if (buffer_n[4] != 0)
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Set " + yuyan + " failed";
                                else
                                    label98.Text = "设置" + yuyan + "失败";

                                return;
                            }
                            else
                            {
                                if (comboBox3.Text.Trim() == "English")
                                    label98.Text = "Set " + yuyan + "  OK";
                                else
                                    label98.Text = "设置" + yuyan + "成功";

                            }

                        }
                        else
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Set " + yuyan + " failed";
                            else
                                label98.Text = "设置" + yuyan + "失败";

                            return;
                        }


                        // One reply is handled, then polling stops.
                        break;

                    }
                }
            }
            catch
            {
                // Exceptions from the port, the address conversion or the write all end here with
                // a message box.
                if (comboBox3.Text.Trim() == "English")
                    MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else
                    MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }

        /// <summary>
        /// Copies checkBox10's state to all sixteen alarm boxes, check_a01 to check_a16. They are
        /// packed into the mask when button136_Click runs for button100.
        /// </summary>
        private void checkBox10_Click(object sender, EventArgs e)
        {
            if (checkBox10.Checked)
            {
                //告警
                check_a01.Checked = check_a02.Checked = check_a03.Checked = check_a04.Checked = check_a05.Checked = check_a06.Checked = check_a07.Checked = check_a08.Checked = check_a09.Checked = check_a10.Checked = check_a11.Checked = check_a12.Checked = check_a13.Checked = check_a14.Checked = check_a15.Checked = check_a16.Checked = true;
            }
            else
            {
                check_a01.Checked = check_a02.Checked = check_a03.Checked = check_a04.Checked = check_a05.Checked = check_a06.Checked = check_a07.Checked = check_a08.Checked = check_a09.Checked = check_a10.Checked = check_a11.Checked = check_a12.Checked = check_a13.Checked = check_a14.Checked = check_a15.Checked = check_a16.Checked = false;
            }

        }


    }
}
