using System;
using System.Collections.Generic;
using System.Threading;

namespace dalrimex
{
    /// <summary>
    /// 串口发送队列的一帧：发送内容、回复的等待时间，以及收到回复（或超时）后在界面线程上调用的处理函数。
    /// One frame of the serial send queue: what to send, how long to wait for the reply, and the handler
    /// raised on the form's thread once the reply (or the timeout) is there.
    /// </summary>
    public class RS232_DATA
    {
        public delegate void RS232_DataProcesses_EventHandler(RS232_DATA node, int args);
        public event RS232_DataProcesses_EventHandler RS232_DataProcesses;

        public byte[] send_buf = new byte[1028];
        public int send_data_len;
        public byte[] recv_buf = new byte[1028];
        public int recv_data_len;
        public int timeout_stop;        //是否超时停止采集数据
        public int wait_before_recv_ms; //发送后开始等待回复前的等待时间
        public int max_wait_ms;         //等待回复的超时时间，0 = 不需要回复
        public int index;

        private Form1 owner;

        public RS232_DATA(Form1 form)
        {
            owner = form;
        }

        /// <summary>
        /// 发送线程：逐帧取出队列中的数据发送，收集回复后交给界面线程处理。
        /// The sender thread: takes each queued frame in turn, writes it, collects its reply and hands
        /// it to the form's thread.
        /// </summary>
        public static void Sender(LinkedList<RS232_DATA> list)
        {
            while (true)
            {
                RS232_DATA node = null;
                lock (list)
                {
                    if (list.Count > 0)
                    {
                        node = list.First.Value;
                        list.RemoveFirst();
                    }
                }
                if (node == null)
                {
                    Thread.Sleep(5);
                    continue;
                }
                try
                {
                    node.Send();
                }
                catch
                {
                    node.recv_data_len = 0;
                }
                try
                {
                    if (node.max_wait_ms > 0 && node.RS232_DataProcesses != null)
                        node.owner.Invoke(node.RS232_DataProcesses, node, node.index);
                }
                catch
                {
                    // 窗体已关闭 the form is gone
                }
            }
        }

        private void Send()
        {
            recv_data_len = 0;
            Form1.rs232_njy.Write(send_buf, 0, send_data_len);
            if (max_wait_ms == 0)
                return;
            Thread.Sleep(wait_before_recv_ms);
            DateTime end = DateTime.Now.AddMilliseconds(max_wait_ms);
            DateTime last = DateTime.MaxValue;
            while (recv_data_len < recv_buf.Length)
            {
                int n = Form1.rs232_njy.BytesToRead;
                if (n > 0)
                {
                    recv_data_len += Form1.rs232_njy.Read(recv_buf, recv_data_len, Math.Min(n, recv_buf.Length - recv_data_len));
                    last = DateTime.Now;
                }
                else if (recv_data_len > 0 && (DateTime.Now - last).TotalMilliseconds >= 20)
                    break;                           // 回复已收完 the reply is complete
                else if (timeout_stop == 1 && DateTime.Now > end)
                    break;
                Thread.Sleep(1);
            }
        }
    }
}
