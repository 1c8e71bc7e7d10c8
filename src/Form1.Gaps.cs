using System;
using System.Collections.Generic;
namespace dalrimex
{
    public partial class Form1
    {
        // TEMPORARY skeletons, being filled in by the lead developer
        private LinkedList<RS232_DATA> rs232_data_list = new LinkedList<RS232_DATA>();
        private byte[] binbuf_sj;
        private int[] crc16_all = new int[2];
        private int zongbao, file_len_sj, new_flog, start_sj, sj_flog, len_time, test_sj, no_data_flg, readcount1;
        private byte[] inbuff = new byte[300];
        private int[] send_cell = new int[70], recieve_cell = new int[70];
        private int xuhao, cux, com_sein, pack_send1, data_flog, cs_9_1, save_data;
        private string bms_viser = "", product_xh = "";
        private int[] prot_read = new int[60];
        private string[] prot_name = new string[60];
        private double[] prot_set_b = new double[148];
        private double[] pr_wr_dmin2 = new double[58], pr_wr_dmax2 = new double[58];
        private double[] al_wr_dmin2 = new double[48], al_wr_dmax2 = new double[48];
        private int protect_count, alarm_count, fail_fd;
        private int data_chg, data_dis_flog;
        private int[] now_data = new int[1];
    }
}
