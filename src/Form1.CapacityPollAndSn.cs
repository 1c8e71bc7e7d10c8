/*
 * Talks to a battery board over the rs232_njy serial port. The timer_cap tick asks once for the
 * nominal capacity, and button105 writes a serial number after a password check and a
 * confirmation. Both build a frame with baotou, the comboBox10 address, a command byte, a payload,
 * a check byte and 0x0D, then poll the port for a reply and can hex-log both directions. Through
 * read_t, a good capacity reply stops later reads, and any SN-write reply re-arms them.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace dalrimex
{
	/// <summary>
	/// Description of Form1.
	/// </summary>
	public partial class Form1 : Form
	{
		#region
		/// <summary>
		/// Disables itself on entry, and nothing here turns timer_cap back on. The read is skipped
		/// while read_t[4] is above zero.
		/// </summary>
		private void timer_cap_Tick(object sender, EventArgs e)
		{
			int i;
			string strsss;
			byte[] bytes1 = new byte[300];
			int count;
			string s1,s2;
			int n1,n2;
			double d;
			timer_cap.Enabled=false;
			
			if(read_t[4]>0)
			{
				
			}
			else
			{

			label98.Text="";
           
			strsss="("+DateTime.Now.Year.ToString("0000")+"-"+DateTime.Now.Month.ToString("00")+"-"+DateTime.Now.Day.ToString("00")+" "+DateTime.Now.Hour.ToString("00")+":"+DateTime.Now.Minute.ToString("00")+":"+DateTime.Now.Second.ToString("00")+")";
			// With com_njy at zero the tick returns after clearing the status label, and nothing
			// is sent.
			if(com_njy==0)return;
			byte[] bytes = new byte[10];
			try
			{
			rs232_njy.DiscardInBuffer();
			rs232_njy.DiscardOutBuffer();
			bytes[0]=baotou;  //一级从机地址
			bytes[1]=1;
			bytes[2]=0xDB;
			bytes[3]=3;
			bytes[4]=20;
			bytes[5]=0;
			bytes[6]=0;
	
			bytes[8]=0x0d;
			// The board address replaces the fixed value in byte 1. A non-numeric entry makes
			// Convert throw here, and the catch reports the read as failed.
			bytes[1]=(byte)Convert.ToInt16(comboBox10.Text.Trim());
	   	    // The check byte covers indexes 0 to 6, and index 8 closes the nine-byte frame.
	   	    bytes[7]=check(bytes,7);
			send_id="";
	        s1="";   
           for(n1=0;n1<9;n1++)
	         {
	     	
	           s1=bytes[n1].ToString("X2");
	           send_id=send_id+s1+" ";
	         }
	
	       if(checkBox4.Checked )
	       {
	       Logsend("TX"+strsss+"，Sent【9】Bytes"+"\r\n");
	       Logsend(comboBox4.Text+":"+send_id+"\r\n");
	       }
	
	        rs232_njy.Write(bytes, 0, 9);
	        Thread.Sleep(200);
	   	// After the 200 ms wait the loop makes up to 2000 passes with no delay between them. The
	   	// first pass that sees any byte handles the reply and returns.
	   	count=2000; 
	      while(true)
	      {    
	     	
	     	 if((count=(count-1))==0)
	     	{
	     		  // The failure text appears only when fewer than five bytes are waiting. With
	     		  // five or more, the tick returns and the label stays empty.
	     		  if(rs232_njy.BytesToRead <5)
	     	      {
	     	      	if(comboBox3.Text.Trim()=="English")
	     	      	label98.Text="Read Nominal Capacity Failed";
	     	      	else
	     	      	label98.Text="读取标称容量失败";
	     	      	if(checkBox4.Checked )
	     	      	{
	     	       
	     	          Logrecieve("RX"+strsss+"，Recieve【0】Bytes"+"\r\n"+"\r\n"+"\r\n");
	     	      	}
	     	      }
	     	
	     	  return ;
	     	
	     	}
	     	if( rs232_njy.BytesToRead >0 )
	     	{
	     	
	     	 // count now holds the number of bytes waiting and bounds the hex dump, while Read may
	     	 // take bytes that arrived since.
	     	 count=rs232_njy.BytesToRead;
	           bytes1 = new byte[300];
	          i = rs232_njy.Read(bytes1, 0, 300);
			recieve_id="";
	          s2="";   
	          for(n2=0;n2<count;n2++)
	         {
	     	
	           s2=bytes1[n2].ToString("X2");
	           recieve_id=recieve_id+s2+" ";
	         }
	           if(checkBox4.Checked )
	       {
	     
	       
	      Logrecieve("RX"+strsss+"，Recieve【"+count.ToString()+"】Bytes"+"\r\n");
	       Logrecieve(recieve_id+"\r\n"+"\r\n"+"\r\n");
	       }
	           // Capacity is byte 6 (high) and byte 7 (low) times ten, so 0x01 and 0x2C give 300,
	           // shown as 3000. It is stored before byte 2 is checked, and a value outside
	           // numericUpDown35's range throws into the catch.
	           d=(bytes1[7]+bytes1[6]*256)*10;
	        	 numericUpDown35.Value = (int)d;	
	       if(bytes1[2]==0xDB)
	       {
	       	  	if(comboBox3.Text.Trim()=="English")
	     	      	label98.Text="Read Nominal Capacity OK";
	     	      	else
	     	      	label98.Text="读取标称容量成功";
	       // Setting this flag makes later ticks skip the read.
	       read_t[4]=2;
	       }
	       else
	       {
	       	 	if(comboBox3.Text.Trim()=="English")
	     	      	label98.Text="Read Nominal Capacity Failed";
	     	      	else
	     	      	label98.Text="读取标称容量失败";
	       }
	      
	      return ;

	     	  }
	     	
	     	}
			}
			catch
			{
				// A bad address or a closed port ends this read as failed.
				if(comboBox3.Text.Trim()=="English")
					label98.Text="Read Nominal Capacity Failed";
				else
					label98.Text="读取标称容量失败";
			}
	     	}
		}
		/// <summary>
		/// After every edit, shows a green PASS only when the text equals sn_now exactly, and a red
		/// NG otherwise.
		/// </summary>
		private void textBox45_TextChanged(object sender, EventArgs e)
		{
			if(sn_now==textBox45.Text)
			{
				label53.Text="PASS";
				label53.ForeColor=Color.LightGreen;
			}
			else
			{
				label53.Text="NG";
				label53.ForeColor=Color.Red;
			}
		}
		#endregion
		private void button105_Click(object sender, EventArgs e)
		{
		
			// The password must equal admin_mima before anything is confirmed or sent.
			if(textBox13.Text!=admin_mima)
			{
				if(comboBox3.Text.Trim()=="English")
					MessageBox.Show("Wrong Password, Please Contact Your Administrator！","Prompt Message");
				else
	            MessageBox.Show("密码错误，请与管理员联系！","提示信息");
 				return ;

			}
			DialogResult ret;
			if(comboBox3.Text.Trim()=="English")
				ret=MessageBox.Show("Confirm write SN Code ？", "Prompt message", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
			else
				ret=MessageBox.Show("确认要写入SN码吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

if(ret==DialogResult.OK)
			{
			
			label98.Text="";
			// Pauses the polling timers so they do not use the port during the write. Only
			// timer_data is restarted afterwards, also when the SN is refused as too long.
			timer_data5.Enabled=false;
			timer_data.Enabled=false;
			timer_pcb.Enabled=false;
			timer_bms.Enabled=false;
			timer_pack.Enabled=false;
			timer_datetime.Enabled=false;
			byte[] tx_sn_buffer = new byte[50];
			// The appended caret is the terminator that is copied into the frame below.
			tx_sn_buffer=Encoding.ASCII.GetBytes(textBox45.Text+"^");
			int size_n=textBox45.Text.Length;
				// A limit of 35 characters keeps the largest frame at 43 bytes, inside the 60-byte
				// buffer.
				if(size_n>35)
		{
			
			if(comboBox3.Text.Trim()=="English")
	              MessageBox.Show("SN_CODE MAX lenth is 35 bit!", "Demo_BMS",  MessageBoxButtons.OK,  MessageBoxIcon.Asterisk);
		      else
	         	  MessageBox.Show("SN码最大为35位!", "Demo_BMS",  MessageBoxButtons.OK,  MessageBoxIcon.Asterisk);
			timer_data.Enabled=true;
		}
		else
		{
				
			string strsss;
			
			strsss="("+DateTime.Now.Year.ToString("0000")+"-"+DateTime.Now.Month.ToString("00")+"-"+DateTime.Now.Day.ToString("00")+" "+DateTime.Now.Hour.ToString("00")+":"+DateTime.Now.Minute.ToString("00")+":"+DateTime.Now.Second.ToString("00")+")";
			if(com_njy==0)return;
			byte[] bytes = new byte[60];
		try
		{
			rs232_njy.DiscardInBuffer();
			rs232_njy.DiscardOutBuffer();
			bytes[0]=baotou;  //一级从机地址
			bytes[1]=(byte)Convert.ToInt16(comboBox10.Text.Trim());
			bytes[2]=0xDC;
			// The length byte counts the SN plus its caret.
			bytes[3]=(byte)(size_n+0x01);
			bytes[4]=1;
			// Copies the SN and its caret to index 5 onward, and the next lines write 0x5E again
			// at the caret's index. For "AB", 'A' goes to 5, 'B' to 6 and the caret to 7. The
			// check byte at 8 covers bytes 0 to 7, and 0x0D at 9 ends a ten-byte frame.
			for(int itd=0;itd<(size_n+1);itd++)
			{
				bytes[5+itd]=tx_sn_buffer[itd];
			}
			byte j=(byte)(size_n+5+1);
			bytes[size_n+4+1]=0x5e;
	   	    bytes[size_n+5+1]=check(bytes,j);
			bytes[size_n+6+1]=0x0d;
			send_id="";
	        string s3="";   
	         j=(byte)(size_n+7+1);
           for(int n3=0;n3<j;n3++)
	         {
	     	
	           s3=bytes[n3].ToString("X2");
	           send_id=send_id+s3+" ";
	         }
	
	       
	        rs232_njy.Write(bytes, 0, j);
	       if(checkBox4.Checked )
	       {
	       Logsend("TX"+strsss+"，Sent【"+j.ToString()+"】Bytes"+"\r\n");
	       Logsend(comboBox4.Text+":"+send_id+"\r\n");
	       }
	        
	        	Thread.Sleep(200);
	        
	        	// This wait allows 200 passes, a tenth of the capacity read's. It leaves by break,
	        	// so timer_data is restarted whether or not a reply came.
	        	int count=200; 
	      while(true)
	      {    
	     	
	     	 if((count=(count-1))==0)
	     	{
	     		  if(rs232_njy.BytesToRead <5)
	     	      {
	     	      	if(comboBox3.Text.Trim()=="English")
	     	      	label98.Text="Write SN code Failed";
	     	      	else
	     	      	label98.Text="SN码设置失败";
	     	      	if(checkBox4.Checked )
	     	      	{
	     	       
	     	          Logrecieve("RX"+strsss+"，Recieve【0】Bytes"+"\r\n"+"\r\n"+"\r\n");
	     	      	}
	     	      }
	             timer_data.Enabled=true;
	     	   break;
	     	
	     	}
	     	if( rs232_njy.BytesToRead >0 )
	     	{
	     	    int count2=rs232_njy.BytesToRead;
	           bytes = new byte[300];
	          int i2 = rs232_njy.Read(bytes, 0, count2);
			recieve_id="";
	          string s4="";   
	          for(int n4=0;n4<count2;n4++)
	         {
	     	
	           s4=bytes[n4].ToString("X2");
	           recieve_id=recieve_id+s4+" ";
	         }
	           if(checkBox4.Checked )
	       {
	     
	       
	      Logrecieve("RX"+strsss+"，Recieve【"+count2.ToString()+"】Bytes"+"\r\n");
	       Logrecieve(recieve_id+"\r\n"+"\r\n"+"\r\n");
	       }
	       
	       // Any reply clears read_t[0..7], read_t[4] included, so the next capacity tick reads
	       // again.
	       for(int n2=0;n2<8;n2++)
	       {
	       	read_t[n2]=0;
	       }
	       
	       // Only the command byte 0xDC echoed at index 2 counts as success.
	       if(bytes[2]==0xDC)
	       {
	       	 	if(comboBox3.Text.Trim()=="English")
	     	      	label98.Text="Write SN code OK";
	     	      	else
	     	      	label98.Text="SN码设置成功";
	       }
	       else
	       {
	       	 	if(comboBox3.Text.Trim()=="English")
	     	      	label98.Text="Write SN code Failed";
	     	      	else
	     	      	label98.Text="SN码设置失败";
	       }
	       
	       	timer_data.Enabled=true;
	      break ;

	     	  }
	     	
	     	}
		}
		catch{
			// Polling restarts before the error message is shown.
			timer_data.Enabled=true;
			if(comboBox3.Text.Trim()=="English")
				MessageBox.Show("Communication error! Please check the communication line。","Prompt information");
			else
			MessageBox.Show("通讯有误！请检查通讯线路。","提示信息");
		}
		}
		}
			
		}
		/// <summary>
		/// Disposes the designer's component container when disposing is true, then lets the base
		/// form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
	}
}
