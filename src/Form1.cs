/*
 * Form1 restores its settings from set.txt at startup, fills the port, language and product lists,
 * and starts a background thread that sends the upgrade frame queue. The BMS timer tick sends a
 * 6-byte query on the serial port, polls for the reply, checks its terminator and check byte, and
 * decodes the ASCII payload. The product model is taken from the second dash-separated field. The
 * tick then sets read_t[3] and hands over to timer_cap, which reads the nominal capacity.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WindowsControlLibrary2;
using System.Management;

namespace dalrimex
{
	public partial class Form1 : Form
	{
		// 管理员密码（set.txt 第 11 行）the administrator password of set.txt line 11: deleting records, writing the SN
		string admin_mima;

		public Form1()
		{
			InitializeComponent();
			// 串口列表、语言、产品列表 the port list, the language and the products under setdata
			comboBox4.Items.AddRange(SerialPort.GetPortNames());
			comboBox3.SelectedIndex = 0;
			string setdata = Application.StartupPath + "\\setdata";
			if (Directory.Exists(setdata))
			{
				string[] dirs = Directory.GetDirectories(setdata);
				// The product index saved in set.txt selects a folder by position, so the folders
				// are sorted to keep that order stable.
				Array.Sort(dirs);
				foreach (string dir in dirs)
					comboBox2.Items.Add(Path.GetFileName(dir));
			}
			// 上次关闭时保存的设置 the settings that Form1_FormClosed saved in set.txt
			string[] data1 = File.ReadAllLines(Application.StartupPath + "\\set.txt", Encoding.Default);
			comboBox5.Text = data1[0];
			comboBox8.Text = data1[1];
			comboBox4.SelectedItem = data1[2];
			numericUpDown11.Value = decimal.Parse(data1[5]);
			int product = int.Parse(data1[6]);
			// A saved index beyond the folders now present is ignored, and no product is selected.
			if (product < comboBox2.Items.Count)
				comboBox2.SelectedIndex = product;
			numericUpDown8.Value = decimal.Parse(data1[10]);
			admin_mima = data1[11];
			// 升级数据发送线程 the sender of the upgrade frame queue
			Thread sender = new Thread(() => RS232_DATA.Sender(rs232_data_list));
			// As a background thread, the sender does not keep the process alive after the form
			// closes.
			sender.IsBackground = true;
			sender.Start();
		}

		private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
		{
			// 语言 English → 0, 简体中文 → 1, read by the messages, the table and the password dialog
			yuyan_cn = comboBox3.Text.Trim() == "English" ? 0 : 1;
		}

		private void timer_bms_Tick(object sender, EventArgs e)
		{
			try
			{
				// The timer stays off while a query runs, so ticks cannot overlap; it is not
				// restarted here.
				timer_bms.Enabled = false;
				// A nonzero read_t[3] means the BMS string is already read, so the tick goes
				// straight to the capacity read.
				if (read_t[3] > 0)
				{
					timer_cap.Enabled = true;
					return;
				}
				string nowTime = "(" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ")";
				if (com_njy == 0)
					return;
				byte[] ubuff = new byte[6];
				ubuff[0] = baotou;
				ubuff[1] = 1;
				ubuff[2] = 0x33;
				ubuff[3] = 0;
				ubuff[4] = 0xfe;
				ubuff[5] = 0x0d;
				// Byte 1 is replaced with the address from comboBox10, and check() over the first
				// four bytes fills byte 4 before the 0x0D terminator.
				ubuff[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
				ubuff[4] = check(ubuff, 4);
				send_id = "";
				string recieve = "";
				for (int i = 0; i < 6; i++)
				{
					recieve = ubuff[i].ToString("X2");
					send_id = send_id + recieve + " ";
				}
				if (checkBox3.Checked)
				{
					Logsend("TX" + nowTime + "，Sent【6】Bytes\r\n");
					Logsend(comboBox4.Text + ":" + send_id + "\r\n");
				}
				rs232_njy.Write(ubuff, 0, 6);
				Thread.Sleep(150);
				// After the 150 ms wait, BytesToRead is polled at most 199 times; if nothing
				// arrives, neither timer is running when the tick ends.
				int ii = 200;
				while (true)
				{
					if (0 == (--ii))
						break;
					if (rs232_njy.BytesToRead > 0)
					{
						int num = rs232_njy.BytesToRead;
						byte[] rBuf = new byte[300];
						int len = rs232_njy.Read(rBuf, 0, num);
						if (ubuff[2]!=rBuf[2])
							break;
						if (rBuf[num - 1] != 0x0d)
							return;
						// The byte before the terminator must equal check() over all bytes ahead
						// of it.
						if (rBuf[num - 2] != check(rBuf, (byte)(num - 2)))
							return;
						recieve_id = "";
						recieve = "";
						for (int i = 0; i < num; i++)
						{
							recieve = rBuf[i].ToString("X2");
							recieve_id = recieve_id + recieve + " ";
						}
						if(checkBox3.Checked)
						{
							Logrecieve("RX" + nowTime + "，Recieve【" + num.ToString() + "】Bytes\r\n");
							Logrecieve(recieve_id + "\r\n\r\n\r\n"); 
						}
						string bms = "";
						for (int i_intex = 4; i_intex < (num - 2); i_intex++)
						{
							// On a little-endian machine each byte becomes itself plus a zero
							// byte, and the Replace below strips the zero bytes.
							byte[] orgin = BitConverter.GetBytes((short)rBuf[i_intex]);
							bms += Encoding.ASCII.GetString(orgin);
						}
						bms = bms.Replace("\0", "");
						bms = bms.Replace("\r", "");
						bms = bms.Replace("\n", "");
						bms = bms.Replace("<", "");
						textBox3.Text = "BMS：" + bms;
						bms_viser = bms;
						// Substring(3, 6) throws on a payload shorter than 9 characters, which the
						// catch handles. For "AB-CDEFGH-1", both this line and buff[1] give
						// "CDEFGH".
						label148.Text = "产品型号：" + bms.Substring(3, 6);
						product_xh = bms.Substring(3, 6);

						string code = bms;
						string[] buff = new string[16];
						buff = code.Split('-');

						if (comboBox3.Text.Trim() == "简体中文")
						{
							label148.Text = "产品型号：" + buff[1];
						}
						else
						{
							label148.Text = "Product model：" + buff[1];
						}
						product_xh = buff[1];



						// A value of 2 makes the next tick skip the query.
						read_t[3] = 2;
						timer_cap.Enabled = true;	// 接着读取标称容量 then the nominal capacity
						break;
					}
				}
			}
			catch
			{
				// Any exception, such as a short reply or a payload with no dash, ends up here,
				// and timer_cap is not started.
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
}
