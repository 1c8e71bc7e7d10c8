/*
 * Builds four parameter grids and fills them from a comma-separated settings file, then reads
 * protection parameters from a device over a serial port. but_tt16_Click creates the columns and
 * empty rows of dvg6 (protection), dvg16 (alarm), dvg_cs1 (combined list) and dvg8 (all file
 * fields), and loads ParamSetting.csv from the folder named in comboBox2. It fills dvg8 and
 * dvg_cs1 from the file, copies the two blocks of dvg_cs1 into dvg6 and dvg16, and stores range
 * limits and current values in shared arrays. but_tt7_Click stops the timers, maps each protection
 * slot to a register number, takes the slot names from dvg6 and calls baohcs_read. That method
 * sends one frame per slot and lists each reply or failure in rich_tt1, so dvg6 must already be
 * filled by but_tt16_Click.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Management;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WindowsControlLibrary2;
using Excel = Microsoft.Office.Interop.Excel;


namespace dalrimex
{
    public partial class Form1 : Form
    {
        private void but_tt16_Click(object sender, System.EventArgs e)
        {
            // Cells are created as clones of the column's template when rows are added, so this
            // one instance can serve every column of all four grids.
            DataGridViewTextBoxCell cellTemplate16 = new DataGridViewTextBoxCell();
            this.dvg6.Columns.Clear();
            DataGridViewTextBoxColumn dataGridViewColumn28 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn29 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn30 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn31 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn32 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn33 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn34 = new DataGridViewTextBoxColumn();
            dataGridViewColumn34.CellTemplate = cellTemplate16;
            dataGridViewColumn33.CellTemplate = cellTemplate16;
            dataGridViewColumn32.CellTemplate = cellTemplate16;
            dataGridViewColumn31.CellTemplate = cellTemplate16;
            dataGridViewColumn30.CellTemplate = cellTemplate16;
            dataGridViewColumn29.CellTemplate = cellTemplate16;
            dataGridViewColumn28.CellTemplate = cellTemplate16;

            // Only dvg6 and dvg16 switch header language on yuyan_cn; dvg_cs1 and dvg8 always get
            // Chinese headers.
            if (dalrimex.Form1.yuyan_cn == 1)
            {
                dataGridViewColumn28.HeaderText = "名称";
                dataGridViewColumn29.HeaderText = "数据";
                dataGridViewColumn30.HeaderText = "单位";
                dataGridViewColumn31.HeaderText = "设置范围";
                dataGridViewColumn34.HeaderText = "序号";
            }
            else
            {
                dataGridViewColumn28.HeaderText = "Name";
                dataGridViewColumn29.HeaderText = "Data";
                dataGridViewColumn30.HeaderText = "Unit";
                dataGridViewColumn31.HeaderText = "Set Range";
                dataGridViewColumn34.HeaderText = "No.";
            }
            // Display order is No., Name, Data, Unit, Set Range, and the code below addresses
            // these columns by index 0–4 in that order.
            this.dvg6.Columns.Add(dataGridViewColumn34);
            this.dvg6.Columns.Add(dataGridViewColumn28);
            this.dvg6.Columns.Add(dataGridViewColumn29);
            this.dvg6.Columns.Add(dataGridViewColumn30);
            this.dvg6.Columns.Add(dataGridViewColumn31);
            // Header clicks cannot reorder rows, because the copies and the name lookups elsewhere
            // address rows by fixed index.
            this.dvg6.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dvg6.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dvg6.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dvg6.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dvg6.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;

            // These counts set the row totals of dvg6 and dvg16, and they also fix the row offset
            // used when alarm entries are copied out of dvg_cs1 (58 + 1 = 59).
            protect_count = 58;
            alarm_count = 48;

            // 107 = 58 protection rows + 1 separator + 48 alarm rows. A file with more data lines
            // than this fails once it writes past row 106.
            int sub_item = 107;
            // One row per protection parameter (58). The grid's new-record row cannot hold values
            // under Mono, so the last parameter gets a row of its own.
            for (int i = 0; i < protect_count; i++)
            {
                // Every cell starts as an empty string rather than null, so the later ToString
                // calls on rows the file never reaches still succeed.
                int rowIndex = this.dvg6.Rows.Add();
                this.dvg6.Rows[rowIndex].Cells[0].Value = "";
                this.dvg6.Rows[rowIndex].Cells[1].Value = "";
                this.dvg6.Rows[rowIndex].Cells[2].Value = "";
                this.dvg6.Rows[rowIndex].Cells[3].Value = "";
                this.dvg6.Rows[rowIndex].Cells[4].Value = "";
                this.dvg6.RowHeadersVisible = false;
            }
            // The grids are display-only; values reach them only from code.
            this.dvg6.Columns[0].ReadOnly = true;
            this.dvg6.Columns[1].ReadOnly = true;
            this.dvg6.Columns[2].ReadOnly = true;
            this.dvg6.Columns[3].ReadOnly = true;
            this.dvg6.Columns[4].ReadOnly = true;
            // Widths are in pixels; the Name column is widest because it holds the full parameter
            // name.
            this.dvg6.Columns[0].Width = 40;
            this.dvg6.Columns[1].Width = 190;
            this.dvg6.Columns[2].Width = 60;
            this.dvg6.Columns[3].Width = 50;
            this.dvg6.Columns[4].Width = 80;
            this.dvg6.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dvg6.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dvg6.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dvg6.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            /*********************alarm*****************************/
            //新建alarm设置列表
            this.dvg16.Columns.Clear();
            // The alarm grid repeats the protection grid's layout, so the same column indices 0–4
            // mean the same fields in both.
            DataGridViewTextBoxColumn dataGridViewColumn3 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn1 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn4 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn6 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn7 = new DataGridViewTextBoxColumn();

            dataGridViewColumn7.CellTemplate = cellTemplate16;
            dataGridViewColumn6.CellTemplate = cellTemplate16;
            dataGridViewColumn4.CellTemplate = cellTemplate16;
            dataGridViewColumn1.CellTemplate = cellTemplate16;
            dataGridViewColumn3.CellTemplate = cellTemplate16;

            if (dalrimex.Form1.yuyan_cn == 1)
            {
                dataGridViewColumn7.HeaderText = "序号";
                dataGridViewColumn6.HeaderText = "名称";
                dataGridViewColumn4.HeaderText = "数据";
                dataGridViewColumn1.HeaderText = "单位";
                dataGridViewColumn3.HeaderText = "设置范围";
            }
            else
            {
                dataGridViewColumn7.HeaderText = "No.";
                dataGridViewColumn6.HeaderText = "Name";
                dataGridViewColumn4.HeaderText = "Data";
                dataGridViewColumn1.HeaderText = "Unit";
                dataGridViewColumn3.HeaderText = "Set Range";
            }            
            this.dvg16.Columns.Add(dataGridViewColumn7);
            this.dvg16.Columns.Add(dataGridViewColumn6);
            this.dvg16.Columns.Add(dataGridViewColumn4);
            this.dvg16.Columns.Add(dataGridViewColumn1);
            this.dvg16.Columns.Add(dataGridViewColumn3);
            this.dvg16.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dvg16.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dvg16.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dvg16.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dvg16.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;

            // Only 48 rows are created here, matching the alarm block of dvg_cs1 (rows 59–106).
            for (int i = 0; i < alarm_count; i++)
            {
                int rowIndex = this.dvg16.Rows.Add();
                this.dvg16.Rows[rowIndex].Cells[0].Value = "";
                this.dvg16.Rows[rowIndex].Cells[1].Value = "";
                this.dvg16.Rows[rowIndex].Cells[2].Value = "";
                this.dvg16.Rows[rowIndex].Cells[3].Value = "";
                this.dvg16.Rows[rowIndex].Cells[4].Value = "";
                this.dvg16.RowHeadersVisible = false;
            }
            this.dvg16.Columns[0].ReadOnly = true;
            this.dvg16.Columns[1].ReadOnly = true;
            this.dvg16.Columns[2].ReadOnly = true;
            this.dvg16.Columns[3].ReadOnly = true;
            this.dvg16.Columns[4].ReadOnly = true;
            this.dvg16.Columns[0].Width = 40;
            this.dvg16.Columns[1].Width = 190;
            this.dvg16.Columns[2].Width = 60;
            this.dvg16.Columns[3].Width = 50;
            this.dvg16.Columns[4].Width = 80;
            this.dvg16.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dvg16.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dvg16.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dvg16.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;             

            /******************************************************/
            //新建参数设置列表
            this.dvg_cs1.Columns.Clear();
            // dvg_cs1 holds every line of the file in its five display columns, and both the
            // protection and alarm grids are copied from it.
            DataGridViewTextBoxColumn dataGridViewColumn8 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn9 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn10 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn11 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn12 = new DataGridViewTextBoxColumn();

            dataGridViewColumn12.CellTemplate = cellTemplate16;
            dataGridViewColumn11.CellTemplate = cellTemplate16;
            dataGridViewColumn10.CellTemplate = cellTemplate16;
            dataGridViewColumn9.CellTemplate = cellTemplate16;
            dataGridViewColumn8.CellTemplate = cellTemplate16;
            dataGridViewColumn8.HeaderText = "序号";
            dataGridViewColumn9.HeaderText = "名称";
            dataGridViewColumn10.HeaderText = "数据";
            dataGridViewColumn11.HeaderText = "单位";
            dataGridViewColumn12.HeaderText = "设置范围";

            this.dvg_cs1.Columns.Add(dataGridViewColumn8);
            this.dvg_cs1.Columns.Add(dataGridViewColumn9);
            this.dvg_cs1.Columns.Add(dataGridViewColumn10);
            this.dvg_cs1.Columns.Add(dataGridViewColumn11);
            this.dvg_cs1.Columns.Add(dataGridViewColumn12);

            // Each of the 107 rows gets an empty string in all five cells before the file is read.
            for (int i = 0; i < sub_item; i++)
            {
                int rowIndex = this.dvg_cs1.Rows.Add();
                for (int j = 0; j < 5; j++)
                {
                    this.dvg_cs1.Rows[rowIndex].Cells[j].Value = "";
                }

                this.dvg_cs1.RowHeadersVisible = false;
            }
            this.dvg_cs1.Columns[0].Width = 40;
            this.dvg_cs1.Columns[1].Width = 190;
            this.dvg_cs1.Columns[2].Width = 60;
            this.dvg_cs1.Columns[3].Width = 100;
            this.dvg_cs1.Columns[4].Width = 80;

            // Programmatic sort mode keeps header clicks from sorting while still letting code
            // sort the grid. All five columns are read-only and centred.
            for (int i = 0; i < 5; i++)
            {
                this.dvg_cs1.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dvg_cs1.Columns[i].ReadOnly = true;
                this.dvg_cs1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            /******************************************************/
            //新建包参数设置列表
            this.dvg8.Columns.Clear();
            // dvg8 mirrors the file one field per column, so the file's nine fields must line up
            // with these nine headers in order.
            DataGridViewTextBoxColumn dataGridViewColumn13 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn14 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn15 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn16 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn17 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn18 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn19 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn20 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dataGridViewColumn21 = new DataGridViewTextBoxColumn();
            dataGridViewColumn21.CellTemplate = cellTemplate16;
            dataGridViewColumn20.CellTemplate = cellTemplate16;
            dataGridViewColumn19.CellTemplate = cellTemplate16;
            dataGridViewColumn18.CellTemplate = cellTemplate16;
            dataGridViewColumn17.CellTemplate = cellTemplate16;
            dataGridViewColumn16.CellTemplate = cellTemplate16;
            dataGridViewColumn15.CellTemplate = cellTemplate16;
            dataGridViewColumn14.CellTemplate = cellTemplate16;
            dataGridViewColumn13.CellTemplate = cellTemplate16;
            dataGridViewColumn13.HeaderText = "序号";
            dataGridViewColumn14.HeaderText = "使能";
            dataGridViewColumn15.HeaderText = "中文名称";
            dataGridViewColumn16.HeaderText = "英文名称";
            dataGridViewColumn17.HeaderText = "默认值";
            dataGridViewColumn18.HeaderText = "最小值";
            dataGridViewColumn19.HeaderText = "最大值";
            dataGridViewColumn20.HeaderText = "单位";
            dataGridViewColumn21.HeaderText = "告警保护标识";
            this.dvg8.Columns.Add(dataGridViewColumn13);
            this.dvg8.Columns.Add(dataGridViewColumn14);
            this.dvg8.Columns.Add(dataGridViewColumn15);
            this.dvg8.Columns.Add(dataGridViewColumn16);
            this.dvg8.Columns.Add(dataGridViewColumn17);
            this.dvg8.Columns.Add(dataGridViewColumn18);
            this.dvg8.Columns.Add(dataGridViewColumn19);
            this.dvg8.Columns.Add(dataGridViewColumn20);
            this.dvg8.Columns.Add(dataGridViewColumn21);
            // The grid was just emptied, so rowIndex equals i here and indexing by i reaches the
            // row that was just added.
            for (int i = 0; i < sub_item; i++)
            {
                int rowIndex = this.dvg8.Rows.Add();
                for (int j = 0; j < 9; j++)
                {
                    this.dvg8.Rows[i].Cells[j].Value = "";
                }

                this.dvg8.RowHeadersVisible = false;
            }
            // All nine columns get the same width, sort mode, read-only flag and centring.
            for (int i = 0; i < 9; i++)
            {
                this.dvg8.Columns[i].Width = 100;
                this.dvg8.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dvg8.Columns[i].ReadOnly = true;
                this.dvg8.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            /*********************************************/
            //读取设置包数据
            string file_str16 = Application.StartupPath + "\\setdata\\" + comboBox2.Text + "\\ParamSetting.csv";
            //读取文件
            System.IO.StreamReader reader16 = null;
            // The file is read with the system's default ANSI code page unless it starts with a
            // byte-order mark: the shipped sheet is UTF-8 with one, so its Chinese names load anywhere.
            reader16 = new System.IO.StreamReader(file_str16, System.Text.Encoding.GetEncoding(0));
            // A missing file makes the StreamReader constructor above throw, and that exception
            // leaves the handler.
            string data16;
            // The first line is read and discarded as the header row; an empty file returns null
            // here and again in the loop, which then ends at once.
            data16 = reader16.ReadLine();
            int confN = 0;
            while (true)
            {
                // confN counts data lines from 0 and serves as the row index in both dvg8 and
                // dvg_cs1.
                data16 = reader16.ReadLine();
                if (data16 == null)
                {
                    break;
                }
                // Fields are split on plain commas with no quote handling, so a comma inside a
                // name shifts every later field. More than nine fields overruns dvg8's columns.
                string[] stra = data16.Split(',');
                for (int j = 0; j < stra.Length; j++)
                {
                    dvg8[j, confN].Value = stra[j];
                }

                // Maps file fields to display columns: field 1 goes to No., field 2 or 3 to Name
                // depending on language, field 4 to Data and field 7 to Unit. Each line therefore
                // needs at least eight fields.
                dvg_cs1[0, confN].Value = stra[1];
                dvg_cs1[1, confN].Value = (dalrimex.Form1.yuyan_cn == 1) ? stra[2] : stra[3];
                dvg_cs1[2, confN].Value = stra[4];
                dvg_cs1[3, confN].Value = stra[7];
                // An empty field 1 marks a placeholder line. It shows a blank range, a light-gray
                // row and zero limits. For example, fields 5 and 6 of "2500" and "3650" give a
                // range of "2500/3650".
                string str100 = stra[1];
                if (str100.Length > 0)
                    dvg_cs1[4, confN].Value = stra[5] + "/" + stra[6];
                else
                    dvg_cs1[4, confN].Value = "";
                for (int j = 0; j < 5; j++)
                {
                    if (str100.Length < 1)
                    {
                        this.dvg_cs1[j, confN].Style.BackColor = Color.LightGray;
                    }
                    else
                    {
                        this.dvg_cs1[j, confN].Style.BackColor = Color.White;
                    }
                }

                //保护设置读取范围值
                if (confN < 58)
                {
                    pr_wr_dmin2[confN] = (str100.Length < 1) ? 0 : Convert.ToDouble(stra[5]);
                    pr_wr_dmax2[confN] = (str100.Length < 1) ? 0 : Convert.ToDouble(stra[6]);
                }
                //告警设置读取范围限制
                if (confN > 58)
                {
                    al_wr_dmin2[confN - 59] = (str100.Length < 1) ? 0 : Convert.ToDouble(stra[5]);
                    al_wr_dmax2[confN - 59] = (str100.Length < 1) ? 0 : Convert.ToDouble(stra[6]);
                }
                // Rows the file never reaches keep their empty strings and are coloured later as
                // placeholders.
                confN++;
            }

            //保护设置赋值
            for (int j = 0; j < protect_count; j++)
            {
                // Protection rows 0–57 are copied one to one from dvg_cs1.
                for (int i = 0; i < 5; i++)
                {
                    // Column 0 is copied first (i = 0), so the blank check on dvg6[0, j] below
                    // already sees this row's number on the first pass of the inner loop.
                    dvg6[i, j].Value = dvg_cs1[i, j].Value.ToString();

                    if (dvg6[0, j].Value.ToString().Length < 1)
                    {
                        this.dvg6[i, j].Style.BackColor = Color.LightGray;
                    }
                    else
                    {
                        this.dvg6[i, j].Style.BackColor = Color.White;
                    }
                }
                // prot_set_b[0..57] receives each protection row's Data value as a number, or 0
                // for a placeholder row. A numbered row with an empty or non-numeric Data field
                // throws here.
                prot_set_b[j] = (dvg6[0, j].Value.ToString().Length < 1) ? 0 : Convert.ToDouble(dvg6[2, j].Value.ToString());
            }
            //告警设置赋值
            for (int j = 0; j < alarm_count; j++)
            {
                for (int i = 0; i < 5; i++)
                {
                    // Alarm row j comes from dvg_cs1 row j + 59, skipping the separator line;
                    // alarm row 0 reads row 59 and row 47 reads row 106.
                    dvg16[i, j].Value = dvg_cs1[i, j + protect_count + 1].Value.ToString();

                    if (dvg16[0, j].Value.ToString().Length < 1)
                    {
                        this.dvg16[i, j].Style.BackColor = Color.LightGray;
                    }
                    else
                    {
                        this.dvg16[i, j].Style.BackColor = Color.White;
                    }
                }
                // Alarm values are stored from index 100 on (100–147), apart from the protection
                // values in 0–57.
                prot_set_b[j + 100] = (dvg16[0, j].Value.ToString().Length < 1) ? 0 : Convert.ToDouble(dvg16[2, j].Value.ToString());
            }
            reader16.Close();
            reader16 = null;
            // Each chained assignment clears row 13 and then row 6 in the same column. This runs
            // after prot_set_b is filled, so those slots keep the file's values, and the rows keep
            // their background colour.
            this.dvg6.Rows[6].Cells[0].Value = this.dvg6.Rows[13].Cells[0].Value = "";
            this.dvg6.Rows[6].Cells[1].Value = this.dvg6.Rows[13].Cells[1].Value = "";
            this.dvg6.Rows[6].Cells[2].Value = this.dvg6.Rows[13].Cells[2].Value = "";
            this.dvg6.Rows[6].Cells[3].Value = this.dvg6.Rows[13].Cells[3].Value = "";
            this.dvg6.Rows[6].Cells[4].Value = this.dvg6.Rows[13].Cells[4].Value = "";
        }
        /// <summary>
        /// Prepares a full protection read. It clears the output, resets the progress state and
        /// builds the slot-to-register table. It then takes each slot's display name from dvg6 and
        /// runs baohcs_read from slot 0.
        /// </summary>
        private void but_tt7_Click(object sender, System.EventArgs e)
        {
            rich_tt1.Text = "";
            //停止读
            timer_bms.Enabled = false;
            // The five timers are switched off and are not turned back on in this handler.
            timer_data.Enabled = false;
            timer_pcb.Enabled = false;
            timer_cs.Enabled = false;
            timer_start.Enabled = false;
            
            // The failure count and the start slot are reset so that baohcs_read begins at slot 0
            // with a zero tally.
            fail_fd = 0;
            lab_tt2.Text = "";
            readbhcs_flog = 0;

            // Each prot_read entry holds the register number sent as byte 4 of the request for
            // that slot. A value of 0 tells baohcs_read to skip the slot.
            prot_read[0] = 6; //单体过压保护
            prot_read[1] = 8; //单体过压告警
            prot_read[2] = 7; //单体欠压保护
            prot_read[3] = 9; //单体欠压告警
            prot_read[4] = 11; //充电低温保护
            prot_read[5] = 10; //充电低温告警

            prot_read[6] = 42; //放电低温保护
            prot_read[7] = 44; //放电低温告警
            prot_read[8] = 43; //放电高温保护
            prot_read[9] = 46; //放电高温告警
            prot_read[10] = 48; //环境高温保护
            prot_read[11] = 47; //环境高温告警
            prot_read[12] = 53; //环境低温保护
            prot_read[13] = 45; //环境低温告警

            prot_read[14] = 14; //充电过流保护
            prot_read[15] = 15; //充电过流告警
            prot_read[16] = 18; //二级放电过流保护  //赋值时候合放电过流一起计算
            prot_read[17] = 19; //二级放电过流告警  //赋值时候合放电过流一起计算
            prot_read[18] = 16; //一级放电过流保护  
            prot_read[19] = 17; //一级放电过流告警
            prot_read[20] = 20; //短路保护         
            prot_read[21] = 21; //直流母线过压保护
            prot_read[22] = 22; //直流母线欠压保护
            prot_read[23] = 24; //温度极限差保护
            prot_read[24] = 23; //电压极限差保护

            prot_read[25] = 28; //充电截止电压保护
            prot_read[26] = 30; //放电截止电压保护
            prot_read[27] = 29; //放电截止SOC保护
            prot_read[28] = 25;//循环寿命告警
            prot_read[29] = 27;//利用率告警
            prot_read[30] = 26; //可用容量识别保护

            prot_read[31] = 31; //预充过压保护
            prot_read[32] = 33; //最高功率保护
            prot_read[33] = 32; //剩余时间告警
            prot_read[34] = 232;//组功率告警
            prot_read[35] = 234;//故障容许时间
            prot_read[36] = 233;//最大可充放次数
            prot_read[37] = 32; //预充回路时间告警
            prot_read[38] = 36; //bms并联电压差告警
            prot_read[39] = 34; //bms温度差告警
            prot_read[40] = 38; //bms主辅板温度差告警
            prot_read[41] = 42; //极柱异常

            prot_read[42] = 40; //极柱告警
            prot_read[43] = 12; //充电低温告警阈值
            prot_read[44] = 13; //充电低温保护阈值

            prot_read[45] = 36;//极柱异常保护

            prot_read[46] = 56;//单体满电电压
            prot_read[47] = 80;//系统满电电压
            prot_read[48] = 62;//并联故障保护电压差

            prot_read[49] = 37; //预充回路时间保护  
            prot_read[50] = 50; //SOH保护             

            // Slots 51 and 52 both request register 1.
            prot_read[51] = 1;//断路器状态(开关)
            prot_read[52] = 1;//断路器型号(开关)


            // Slots 53–59 are 0 and are never sent, so a full pass makes 53 requests.
            prot_read[53] = 0;//板卡初始日期
            prot_read[54] = 0;//板卡初始日期
            prot_read[55] = 0;//板卡初始日期
            prot_read[56] = 0;//出厂编号屏显
            prot_read[57] = 0;//出厂编号屏显
            prot_read[58] = 0;//出厂编号
            prot_read[59] = 0;//出厂编号

            // Slot names come from dvg6's Name column with a growing offset that skips rows 0, 7,
            // 16, 25 and 47. Slot 0 reads row 1, slot 6 row 8, slot 22 row 26 and slot 52 row 57,
            // the last row. dvg6 must already be filled, or ToString meets null cells.
            for (int i = 0; i < 6; i++)
            {
                this.prot_name[i] = dvg6[1, 1 + i].Value.ToString();
            }
            for (int i = 6; i < 14; i++)
            {
                this.prot_name[i] = dvg6[1, 2 + i].Value.ToString();
            }
            for (int i = 14; i < 22; i++)
            {
                this.prot_name[i] = dvg6[1, 3 + i].Value.ToString();
            }
            for (int i = 22; i < 43; i++)
            {
                this.prot_name[i] = dvg6[1, 4 + i].Value.ToString();
            }
            for (int i = 43; i < 53; i++)
            {
                this.prot_name[i] = dvg6[1, 5 + i].Value.ToString();
            }

            // Runs only after prot_read, prot_name and readbhcs_flog are set above.
            baohcs_read();
        }

        /// <summary>
        /// 读取保护参数：从 readbhcs_flog 起逐个读取有寄存器号的参数（0xFF 寄存器读），
        /// 结果或失败逐行写入 rich_tt1，失败数记入 fail_fd，汇总显示在 lab_tt2。
        /// Reads the protection parameters slot by slot from readbhcs_flog with the 0xFF register
        /// read; each result or failure is a line in rich_tt1, failures are counted in fail_fd and
        /// lab_tt2 gives the totals.
        /// </summary>
        private void baohcs_read()
        {
            // The timestamp is taken once, so every frame logged during one call carries the same
            // time.
            string time = "(" + System.DateTime.Now.Year.ToString("0000") + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00") + " " + System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00") + ")";
            // The language here comes from comboBox3's text, not from yuyan_cn as the grid headers
            // do.
            bool english = comboBox3.Text.Trim() == "English";
            // When com_njy is 0 the method returns before sending anything and leaves lab_tt2
            // unchanged.
            if (com_njy == 0) return;

            int count = 0;
            // The loop advances the shared field itself, so it ends at 60; calling again without
            // resetting readbhcs_flog to 0 sends nothing.
            for (; readbhcs_flog < 60; readbhcs_flog++)
            {
                int k = readbhcs_flog;
                if (prot_read[k] == 0)
                    continue;
                // count includes only slots that are actually sent, whether they succeed or fail.
                count++;
                byte[] buf_pcb = new byte[7];
                buf_pcb[0] = baotou;
                // This conversion sits outside the try, so a non-numeric address throws out of the
                // method. The byte cast keeps the low 8 bits, so 300 becomes 44.
                buf_pcb[1] = (byte)Convert.ToInt16(comboBox10.Text.Trim());
                // The request frame is the header byte, the address, 0xFF, 0x01, the register
                // number, the result of check over the first five bytes, and a trailing 0x0D.
                buf_pcb[2] = 0xFF;
                buf_pcb[3] = 0x01;
                buf_pcb[4] = (byte)prot_read[k];
                buf_pcb[5] = check(buf_pcb, 5);
                buf_pcb[6] = 0x0D;
                try
                {
                    // Unread bytes from an earlier exchange are dropped so that they are not taken
                    // as this reply.
                    rs232_njy.DiscardInBuffer();
                    send_id = "";
                    for (int i = 0; i < 7; i++)
                        send_id = send_id + buf_pcb[i].ToString("X2") + " ";
                    if (checkBox4.Checked)
                    {
                        Logsend("TX" + time + "，Sent【7】Bytes\r\n");
                        Logsend(comboBox4.Text + ":" + send_id + "\r\n");
                    }
                    rs232_njy.Write(buf_pcb, 0, 7);
                    // A fixed 450 ms wait per request blocks the calling thread; 53 requests take
                    // at least about 23.9 seconds.
                    System.Threading.Thread.Sleep(450);

                    int num = rs232_njy.BytesToRead;
                    // Fewer than 5 waiting bytes counts as no reply. The slot is logged as failed
                    // and the loop moves to the next slot.
                    if (num < 5)
                    {
                        fail_fd++;
                        rich_tt1.AppendText(prot_name[k] + (english ? " Read failed" : " 读取失败") + "\r\n");
                        if (checkBox4.Checked)
                            Logrecieve("RX" + time + "，Recieve【0】Bytes\r\n\r\n\r\n");
                        continue;
                    }
                    byte[] m_rx_data = new byte[300];
                    // Read returns at most 300 bytes and only what is available, and num is
                    // updated to the count actually read.
                    num = rs232_njy.Read(m_rx_data, 0, 300);
                    recieve_id = "";
                    for (int i = 0; i < num; i++)
                        recieve_id = recieve_id + m_rx_data[i].ToString("X2") + " ";
                    if (checkBox4.Checked)
                    {
                        Logrecieve("RX" + time + "，Recieve【" + num + "】Bytes\r\n");
                        Logrecieve(recieve_id + "\r\n\r\n\r\n");
                    }
                    // The value is the unsigned big-endian 16-bit number in reply bytes 7 and 8;
                    // 0x0E 0x10 gives 14 × 256 + 16 = 3600. The buffer starts zeroed, so a
                    // position past num reads as 0.
                    rich_tt1.AppendText(prot_name[k] + "：" + (m_rx_data[7] * 256 + m_rx_data[8]) + "\r\n");
                }
                catch
                {
                    // Any exception in the exchange, such as a closed port or a timeout, counts as
                    // one failure. No receive log is written on this path.
                    fail_fd++;
                    rich_tt1.AppendText(prot_name[k] + (english ? " Read failed" : " 读取失败") + "\r\n");
                }
            }
            // With 53 slots sent and 2 failures, this shows "Read 53 parameters, 2 failed".
            if (english)
                lab_tt2.Text = "Read " + count + " parameters, " + fail_fd + " failed";
            else
                lab_tt2.Text = "共读取" + count + "个参数，失败" + fail_fd + "个";
        }
    }
}
