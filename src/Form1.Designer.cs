namespace dalrimex
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.ComboBox comboBox10;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label label98;
        private System.Windows.Forms.Timer timer_pcb;
        private System.Windows.Forms.Timer timer_bms;
        private System.Windows.Forms.Timer timer_data;
        private System.Windows.Forms.RichTextBox richTextBox5;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.Timer timer_save;
        private System.Windows.Forms.TextBox textBox21;
        private System.Windows.Forms.NumericUpDown numericUpDown33;
        private System.Windows.Forms.NumericUpDown numericUpDown34;
        private System.Windows.Forms.TextBox textBox22;
        private System.Windows.Forms.NumericUpDown numericUpDown35;
        private System.Windows.Forms.Timer timer_jiankong;
        private System.Windows.Forms.Button button132;
        private System.Windows.Forms.Timer timer_sj;
        private System.Windows.Forms.Timer timer_sj_start;
        private System.Windows.Forms.Timer timer_datetime;
        private System.Windows.Forms.Timer timer_pack;
        private System.Windows.Forms.Button button139;
        private System.Windows.Forms.Timer timer_com;
        private System.Windows.Forms.Timer timer_sj2ws;
        private System.Windows.Forms.Timer timer_sj3js;
        private System.Windows.Forms.Timer timer_re;
        private System.Windows.Forms.Timer timer_data5;
        private System.Windows.Forms.TextBox textBox40;
        private System.Windows.Forms.Timer timer_jzA;
        private System.Windows.Forms.Timer timer_zjB;
        private System.Windows.Forms.Label lab_big4;
        private System.Windows.Forms.Timer timer_Save2;

        #region 变量声明
        private int sj_js_2;
        private int jz_n;
        private int readbhcs_flog;
        private int readgjcs_flog;
        private int settime_flog;
        #endregion

        #region 存储功能
        // 菜单-存储说明
        private void 存储说明ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (comboBox3.Text.Trim() == "English")
                System.Windows.Forms.MessageBox.Show("Storage instructions \n\n  1、Read and write BMS system time\n\n  2、Read / write start / end time \n\n  3、Read / write interval \n\n  4、Read and delete records \n\n  5、Export storage record to EXCEL ", "Contoso_Energy", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            else
                System.Windows.Forms.MessageBox.Show("存储说明 \n\n  1、读写BMS系统时间\n\n  2、读写开始、结束记录时间 \n\n  3、读写记录间隔时间 \n\n  4、读取、删除存储记录 \n\n  5、导出存储记录至EXCEL ", "Contoso_Energy", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }
        #endregion

        #region 校准功能
        // A点校准
        private void button113_Click(object sender, System.EventArgs e)
        {
            richTextBox5.Text = "";
            timer_data5.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_bms.Enabled = false;

            timer_pack.Enabled = false;
            timer_datetime.Enabled = false;

            if (System.Convert.ToDouble(textBox21.Text.Trim()) < 2500)
            {
                if (comboBox3.Text.Trim() == "English")
                {
                    System.Windows.Forms.MessageBox.Show("The minimum cell voltage cannot be lower than 2500mV", "Tips");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("最小单体电压不能低于2500mV", "提示信息");
                }
            }
            else if (System.Convert.ToDouble(textBox21.Text.Trim()) > 3800)
            {
                if (comboBox3.Text.Trim() == "English")
                {
                    System.Windows.Forms.MessageBox.Show("The maximum cell voltage cannot be higher than 3800mV", "Tips");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("最大单体电压不能高于3800mV", "提示信息");
                }
            }
            else
            {
                byte[] send_w = new byte[10];

                int qq = (int)numericUpDown33.Value;

                double tt = System.Convert.ToDouble(textBox21.Text.Trim());
                int tt1 = (int)((int)tt / 256);
                int tt2 = (int)((int)tt % 256);

                string name = "";
                send_w[0] = baotou;
                send_w[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                send_w[2] = 0xd6;
                send_w[3] = 0x04;
                send_w[5] = 0x02;
                send_w[6] = 0x09;
                send_w[7] = 0xc4;
                send_w[6] = (byte)tt1;
                send_w[7] = (byte)tt2;
                send_w[9] = 0x0D;
                name = "A点";
                switch (qq)
                {
                    case 1:
                        send_w[4] = 1;
                        break;
                    case 2:
                        send_w[4] = 3;
                        break;
                    case 3:
                        send_w[4] = 5;
                        break;
                    case 4:
                        send_w[4] = 7;
                        break;
                    case 5:
                        send_w[4] = 9;
                        break;
                    case 6:
                        send_w[4] = 11;
                        break;
                    case 7:
                        send_w[4] = 13;
                        break;
                    case 8:
                        send_w[4] = 15;
                        break;
                    case 9:
                        send_w[4] = 17;
                        break;
                    case 10:
                        send_w[4] = 19;
                        break;
                    case 11:
                        send_w[4] = 21;
                        break;
                    case 12:
                        send_w[4] = 23;
                        break;
                    case 13:
                        send_w[4] = 25;
                        break;
                    case 14:
                        send_w[4] = 27;
                        break;
                    case 15:
                        send_w[4] = 29;
                        break;
                    case 16:
                        send_w[4] = 31;
                        break;
                }
                send_w[8] = check(send_w, 8);

                send_id = "";
                string zzz = "";
                for (int i = 0; i < 10; i++)
                {
                    zzz = send_w[i].ToString("X2");
                    send_id = send_id + zzz + " ";
                }
                if (comboBox3.Text.Trim() == "English")
                    jiaozhuncs_write(send_id, "The " + qq + " Cell " + name + " calibration");   //-----校准传输
                else
                    jiaozhuncs_write(send_id, "第" + qq + "串单体电压" + name + "校准");   //-----校准传输
            }
        }

        private void radioButton6_Click(object sender, System.EventArgs e)
        {

        }

        private void radioButton5_Click(object sender, System.EventArgs e)
        {

        }

        // A点校准
        private void button116_Click(object sender, System.EventArgs e)
        {
            richTextBox5.Text = "";
            timer_data5.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_bms.Enabled = false;

            timer_pack.Enabled = false;
            timer_datetime.Enabled = false;

            int mc_v = System.Convert.ToInt16(textBox22.Text.Trim());
            int mc_v1 = (int)((int)mc_v / 256);
            int mc_v2 = (int)((int)mc_v % 256);

            string quest1 = comboBox3.Text.Trim() == "English" ? "Confirm CELL1-CELL" + numericUpDown34.Value.ToString() + " to calibrate？" : "确认对CELL1-CELL" + numericUpDown34.Value.ToString() + "进行校正？";
            string name = comboBox3.Text.Trim() == "English" ? " calibrate" : "校准";
            if (System.Windows.Forms.MessageBox.Show(quest1, "BMS", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                jz_n = 1;
                timer_jzA.Enabled = true;
            }
        }

        // B点校准
        private void button128_Click(object sender, System.EventArgs e)
        {
            richTextBox5.Text = "";
            timer_data5.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_bms.Enabled = false;

            timer_pack.Enabled = false;
            timer_datetime.Enabled = false;

            int mc_v = System.Convert.ToInt16(textBox40.Text.Trim());
            int mc_v1 = (int)((int)mc_v / 256);
            int mc_v2 = (int)((int)mc_v % 256);

            string quest1 = comboBox3.Text.Trim() == "English" ? "Confirm CELL1-CELL" + numericUpDown34.Value.ToString() + " to calibrate？" : "确认对CELL1-CELL" + numericUpDown34.Value.ToString() + "进行校正？";
            string name = comboBox3.Text.Trim() == "English" ? " calibrate" : "校准";
            if (System.Windows.Forms.MessageBox.Show(quest1, "BMS", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                jz_n = 1;
                timer_zjB.Enabled = true;
            }
        }

        // B点校准
        private void button129_Click(object sender, System.EventArgs e)
        {
            richTextBox5.Text = "";
            timer_data5.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_bms.Enabled = false;

            timer_pack.Enabled = false;
            timer_datetime.Enabled = false;

            if (System.Convert.ToDouble(textBox21.Text.Trim()) < 2500)
            {
                if (comboBox3.Text.Trim() == "English")
                {
                    System.Windows.Forms.MessageBox.Show("The minimum cell voltage cannot be lower than 2500mV", "Tips");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("最小单体电压不能低于2500mV", "提示信息");
                }
            }
            else if (System.Convert.ToDouble(textBox21.Text.Trim()) > 3800)
            {
                if (comboBox3.Text.Trim() == "English")
                {
                    System.Windows.Forms.MessageBox.Show("The maximum cell voltage cannot be higher than 3800mV", "Tips");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("最大单体电压不能高于3800mV", "提示信息");
                }
            }
            else
            {
                byte[] send_w = new byte[10];

                int qq = (int)numericUpDown33.Value;

                double tt = System.Convert.ToDouble(textBox21.Text.Trim());
                int tt1 = (int)((int)tt / 256);
                int tt2 = (int)((int)tt % 256);

                string name = "";
                send_w[0] = baotou;
                send_w[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                send_w[2] = 0xd6;
                send_w[3] = 0x04;
                send_w[5] = 0x02;
                send_w[6] = 0x09;
                send_w[7] = 0xc4;
                send_w[6] = (byte)tt1;
                send_w[7] = (byte)tt2;
                send_w[9] = 0x0D;
                name = "B点";
                switch (qq)
                {
                    case 1:
                        send_w[4] = 2;
                        break;
                    case 2:
                        send_w[4] = 4;
                        break;
                    case 3:
                        send_w[4] = 6;
                        break;
                    case 4:
                        send_w[4] = 8;
                        break;
                    case 5:
                        send_w[4] = 10;
                        break;
                    case 6:
                        send_w[4] = 12;
                        break;
                    case 7:
                        send_w[4] = 14;
                        break;
                    case 8:
                        send_w[4] = 16;
                        break;
                    case 9:
                        send_w[4] = 18;
                        break;
                    case 10:
                        send_w[4] = 20;
                        break;
                    case 11:
                        send_w[4] = 22;
                        break;
                    case 12:
                        send_w[4] = 24;
                        break;
                    case 13:
                        send_w[4] = 26;
                        break;
                    case 14:
                        send_w[4] = 28;
                        break;
                    case 15:
                        send_w[4] = 30;
                        break;
                    case 16:
                        send_w[4] = 32;
                        break;
                }
                send_w[8] = check(send_w, 8);

                send_id = "";
                string zzz = "";
                for (int i = 0; i < 10; i++)
                {
                    zzz = send_w[i].ToString("X2");
                    send_id = send_id + zzz + " ";
                }
                if (comboBox3.Text.Trim() == "English")
                    jiaozhuncs_write(send_id, "The " + qq + " Cell " + name + " calibration");   //-----校准传输
                else
                    jiaozhuncs_write(send_id, "第" + qq + "串单体电压" + name + "校准");   //-----校准传输
            }
        }
        #endregion

        #region 端口操作
        // 写入标称容量
        private void button130_Click(object sender, System.EventArgs e)
        {
            timer_data5.Enabled = false;
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_bms.Enabled = false;
            timer_pack.Enabled = false;
            timer_datetime.Enabled = false;

            label98.Text = "";

            string gettime = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";  //获取系统时间

            if (com_njy == 0) return;

            byte[] b = new byte[9];
            try
            {
                rs232_njy.DiscardInBuffer();                        //清接收缓存
                rs232_njy.DiscardOutBuffer();                       //清发送缓存

                double capacity_d = (double)numericUpDown35.Value / 10;
                double capacity1 = capacity_d / 256;
                double capacity2 = capacity_d % 256;

                b[0] = baotou;
                b[1] = 0x01;
                b[2] = 0xdb;
                b[3] = 0x03;
                b[4] = 0x13;
                b[5] = (byte)capacity1;
                b[6] = (byte)capacity2;
                b[8] = 0x0D;

                b[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                b[7] = check(b, 7);

                send_id = "";
                string aaa = "";
                for (int i = 0; i < 9; i++)
                {
                    aaa = b[i].ToString("X");
                    if (aaa.Length < 2)
                        aaa = "0" + aaa;
                    send_id = send_id + aaa + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + gettime + "，Sent【9】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                rs232_njy.Write(b, 0, 9);      //写入串口
                System.Threading.Thread.Sleep(200);

                int read_n = 20000;
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Write Nominal Capacity Failed";
                    else
                        label98.Text = "写入标称容量失败";

                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + gettime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }

                while (true)
                {
                    if ((--read_n) == 0)
                        break;
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int n = rs232_njy.BytesToRead;
                        byte[] buf = new byte[300]; //设定一个比较大的缓冲区
                        int n1 = rs232_njy.Read(buf, 0, 300);  //返回读取的数据长度

                        string recstring = "";
                        string msg = "";
                        for (int i = 0; i < n; i++)
                        {
                            msg = buf[i].ToString("X");
                            if (msg.Length == 1)
                                msg = "0" + msg;
                            recstring = recstring + msg + " ";
                        }
                        recstring = recstring.Replace(" ", "");
                        int byte_len = recstring.Length / 2;
                        int bc_n = 0;
                        for (int i = 0; i < byte_len; i++)
                        {
                            buf[i] = System.Convert.ToByte(recstring.Substring(bc_n * 2, 2), 16);
                            bc_n = bc_n + 1;
                        }
                        recieve_id = "";
                        string bbb = "";
                        for (int i = 0; i < byte_len; i++)
                        {
                            bbb = buf[i].ToString("X");
                            if (bbb.Length < 2)
                                bbb = "0" + bbb;
                            recieve_id = recieve_id + bbb + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + gettime + "，Recieve【" + byte_len + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        if (buf[2] == 0xdb)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Write Nominal Capacity OK";
                            else
                                label98.Text = "写入标称容量成功";
                        }
                        break;
                    }
                }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    System.Windows.Forms.MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else
                    System.Windows.Forms.MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }

        // 停止存储记录读取
        private void button131_Click(object sender, System.EventArgs e)
        {
            timer_save.Enabled = false;
            if (comboBox3.Text.Trim() == "English")
                label112.Text = "Stop reading storage records";
            else
                label112.Text = "停止读取存储记录";
        }
        #endregion

        private void timer_jiankong_Tick(object sender, System.EventArgs e)
        {
            timer_jiankong.Enabled = false;
        }

        private void button132_Click(object sender, System.EventArgs e)
        {
            if (button132.Text == "关闭读取" || button132.Text == "Close Read")
            {
                timer_data.Enabled = false;
                if (comboBox3.Text.Trim() == "English")
                    button132.Text = "Open Read";
                else
                    button132.Text = "打开读取";
            }
            else
            {
                timer_data.Enabled = true;
                if (comboBox3.Text.Trim() == "English")
                    button132.Text = "Close Read";
                else
                    button132.Text = "关闭读取";
            }
        }

        #region 串口操作
        // tab切换控制
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPage1 || tabControl1.SelectedTab == tabPage2)
            {
                tabControl2.SelectedTab = tabControl2.TabPages[0];
                timer_data.Enabled = true;
                timer_datetime.Enabled = true;
            }
            else
            {
                timer_data5.Enabled = false;
                timer_datetime.Enabled = false;
                settime_flog = 0;
            }

            for (int ij = 0; ij < 8; ij++)
            {
                read_t[ij] = 0;
            }

            if (tabControl1.SelectedTab == tabPage4)
            {
                timer_sj.Enabled = false;
                sj_js_2 = 0;
                timer_sj_start.Enabled = false;
                timer_sj2ws.Enabled = false;
                timer_sj3js.Enabled = false;
            }
            else
            {
                if (comboBox3.Text.Trim() == "English")
                    button139.Text = "Start";
                else
                    button139.Text = "开 启";
                timer_com.Enabled = false;
                timer_sj2ws.Enabled = false;
                timer_sj3js.Enabled = false;
                timer_sj.Enabled = false;
                timer_sj_start.Enabled = false;
            }

            timer_re.Enabled = false;
            timer_save.Enabled = false;
            timer_Save2.Enabled = false;

            if (comboBox3.Text.Trim() == "English")
                lab_big4.Text = "Stop reading storage records";
            else
                lab_big4.Text = "停止读取存储记录";
        }

        // 开启风扇
        private void button134_Click(object sender, System.EventArgs e)
        {
            label98.Text = "";

            string gettime = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";  //获取系统时间

            if (com_njy == 0) return;

            byte[] b = new byte[8];
            try
            {
                rs232_njy.DiscardInBuffer();                        //清接收缓存
                rs232_njy.DiscardOutBuffer();                       //清发送缓存
                b[0] = baotou;
                b[1] = 0x01;
                b[2] = 0xe2;
                b[3] = 0x01;
                b[4] = 0x01;
                b[6] = 0x0D;

                b[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                b[5] = check(b, 5);

                send_id = "";
                string aaa = "";
                for (int i = 0; i < 7; i++)
                {
                    aaa = b[i].ToString("X");
                    if (aaa.Length < 2)
                        aaa = "0" + aaa;
                    send_id = send_id + aaa + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + gettime + "，Sent【7】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                rs232_njy.Write(b, 0, 7);      //写入串口
                System.Threading.Thread.Sleep(200);

                int read_n = 20000;
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "EnableFan Failed";
                    else
                        label98.Text = "打开风扇失败";

                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + gettime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }

                while (true)
                {
                    if ((--read_n) == 0)
                        break;
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int n = rs232_njy.BytesToRead;
                        byte[] buf = new byte[300]; //设定一个比较大的缓冲区
                        int n1 = rs232_njy.Read(buf, 0, 300);  //返回读取的数据长度

                        string recstring = "";
                        string msg = "";
                        for (int i = 0; i < n; i++)
                        {
                            msg = buf[i].ToString("X");
                            if (msg.Length == 1)
                                msg = "0" + msg;
                            recstring = recstring + msg + " ";
                        }
                        recstring = recstring.Replace(" ", "");
                        int byte_len = recstring.Length / 2;
                        int bc_n = 0;
                        for (int i = 0; i < byte_len; i++)
                        {
                            buf[i] = System.Convert.ToByte(recstring.Substring(bc_n * 2, 2), 16);
                            bc_n = bc_n + 1;
                        }
                        recieve_id = "";
                        string bbb = "";
                        for (int i = 0; i < byte_len; i++)
                        {
                            bbb = buf[i].ToString("X");
                            if (bbb.Length < 2)
                                bbb = "0" + bbb;
                            recieve_id = recieve_id + bbb + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + gettime + "，Recieve【" + byte_len + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        if (buf[2] == 0xe2)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "EnableFan OK";
                            else
                                label98.Text = "打开风扇成功";
                        }
                        break;
                    }
                }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    System.Windows.Forms.MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else
                    System.Windows.Forms.MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }

        // 关闭风扇
        private void button133_Click(object sender, System.EventArgs e)
        {
            label98.Text = "";

            string gettime = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";  //获取系统时间

            if (com_njy == 0) return;

            byte[] b = new byte[8];
            try
            {
                rs232_njy.DiscardInBuffer();                        //清接收缓存
                rs232_njy.DiscardOutBuffer();                       //清发送缓存
                b[0] = baotou;
                b[1] = 0x01;
                b[2] = 0xe2;
                b[3] = 0x01;
                b[4] = 0x02;
                b[6] = 0x0D;

                b[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                b[5] = check(b, 5);

                send_id = "";
                string aaa = "";
                for (int i = 0; i < 7; i++)
                {
                    aaa = b[i].ToString("X");
                    if (aaa.Length < 2)
                        aaa = "0" + aaa;
                    send_id = send_id + aaa + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + gettime + "，Sent【7】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                rs232_njy.Write(b, 0, 7);      //写入串口
                System.Threading.Thread.Sleep(200);

                int read_n = 20000;
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "EnableFan Failed";
                    else
                        label98.Text = "关闭风扇失败";

                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + gettime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }

                while (true)
                {
                    if ((--read_n) == 0)
                        break;
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int n = rs232_njy.BytesToRead;
                        byte[] buf = new byte[300]; //设定一个比较大的缓冲区
                        int n1 = rs232_njy.Read(buf, 0, 300);  //返回读取的数据长度

                        string recstring = "";
                        string msg = "";
                        for (int i = 0; i < n; i++)
                        {
                            msg = buf[i].ToString("X");
                            if (msg.Length == 1)
                                msg = "0" + msg;
                            recstring = recstring + msg + " ";
                        }
                        recstring = recstring.Replace(" ", "");
                        int byte_len = recstring.Length / 2;
                        int bc_n = 0;
                        for (int i = 0; i < byte_len; i++)
                        {
                            buf[i] = System.Convert.ToByte(recstring.Substring(bc_n * 2, 2), 16);
                            bc_n = bc_n + 1;
                        }
                        recieve_id = "";
                        string bbb = "";
                        for (int i = 0; i < byte_len; i++)
                        {
                            bbb = buf[i].ToString("X");
                            if (bbb.Length < 2)
                                bbb = "0" + bbb;
                            recieve_id = recieve_id + bbb + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + gettime + "，Recieve【" + byte_len + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        if (buf[2] == 0xe2)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "EnableFan OK";
                            else
                                label98.Text = "关闭风扇成功";
                        }
                        break;
                    }
                }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    System.Windows.Forms.MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else
                    System.Windows.Forms.MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }

        // 开启加热
        private void button138_Click(object sender, System.EventArgs e)
        {
            label98.Text = "";

            string gettime = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";  //获取系统时间

            if (com_njy == 0) return;

            byte[] b = new byte[8];
            try
            {
                rs232_njy.DiscardInBuffer();                        //清接收缓存
                rs232_njy.DiscardOutBuffer();                       //清发送缓存
                b[0] = baotou;
                b[1] = 0x01;
                b[2] = 0xe3;
                b[3] = 0x01;
                b[4] = 0x01;
                b[6] = 0x0D;

                b[1] = (byte)System.Convert.ToInt16(comboBox10.Text.Trim());
                b[5] = check(b, 5);

                send_id = "";
                string aaa = "";
                for (int i = 0; i < 7; i++)
                {
                    aaa = b[i].ToString("X");
                    if (aaa.Length < 2)
                        aaa = "0" + aaa;
                    send_id = send_id + aaa + " ";
                }
                if (checkBox4.Checked)
                {
                    Logsend("TX" + gettime + "，Sent【7】Bytes\r\n");
                    Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                }

                rs232_njy.Write(b, 0, 7);      //写入串口
                System.Threading.Thread.Sleep(200);

                int read_n = 20000;
                if (rs232_njy.BytesToRead < 5)
                {
                    if (comboBox3.Text.Trim() == "English")
                        label98.Text = "Open Hot Failed";
                    else
                        label98.Text = "打开加热失败";

                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + gettime + "，Recieve【0】Bytes\r\n\r\n\r\n");
                    }
                    return;
                }

                while (true)
                {
                    if ((--read_n) == 0)
                        break;
                    if (rs232_njy.BytesToRead > 0)
                    {
                        int n = rs232_njy.BytesToRead;
                        byte[] buf = new byte[300]; //设定一个比较大的缓冲区
                        int n1 = rs232_njy.Read(buf, 0, 300);  //返回读取的数据长度

                        string recstring = "";
                        string msg = "";
                        for (int i = 0; i < n; i++)
                        {
                            msg = buf[i].ToString("X");
                            if (msg.Length == 1)
                                msg = "0" + msg;
                            recstring = recstring + msg + " ";
                        }
                        recstring = recstring.Replace(" ", "");
                        int byte_len = recstring.Length / 2;
                        int bc_n = 0;
                        for (int i = 0; i < byte_len; i++)
                        {
                            buf[i] = System.Convert.ToByte(recstring.Substring(bc_n * 2, 2), 16);
                            bc_n = bc_n + 1;
                        }
                        recieve_id = "";
                        string bbb = "";
                        for (int i = 0; i < byte_len; i++)
                        {
                            bbb = buf[i].ToString("X");
                            if (bbb.Length < 2)
                                bbb = "0" + bbb;
                            recieve_id = recieve_id + bbb + " ";
                        }
                        if (checkBox4.Checked)
                        {
                            Logrecieve("RX" + gettime + "，Recieve【" + byte_len + "】Bytes\r\n");
                            Logrecieve(recieve_id + "\r\n\r\n\r\n");
                        }

                        if (buf[2] == 0xe3)
                        {
                            if (comboBox3.Text.Trim() == "English")
                                label98.Text = "Open Hot OK";
                            else
                                label98.Text = "打开加热成功";
                        }
                        break;
                    }
                }
            }
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    System.Windows.Forms.MessageBox.Show("Communication error! Please check the communication line。", "Prompt information");
                else
                    System.Windows.Forms.MessageBox.Show("通讯有误！请检查通讯线路。", "提示信息");
            }
        }
        #endregion
    }
}
