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

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.存储说明ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label301 = new System.Windows.Forms.Label();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.button93 = new System.Windows.Forms.Button();
            this.label302 = new System.Windows.Forms.Label();
            this.comboBox10 = new System.Windows.Forms.ComboBox();
            this.label303 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label148 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label143 = new System.Windows.Forms.Label();
            this.label98 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.button118 = new System.Windows.Forms.Button();
            this.label112 = new System.Windows.Forms.Label();
            this.button132 = new System.Windows.Forms.Button();
            this.button138 = new System.Windows.Forms.Button();
            this.button137 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button134 = new System.Windows.Forms.Button();
            this.button133 = new System.Windows.Forms.Button();
            this.label304 = new System.Windows.Forms.Label();
            this.textBox27 = new System.Windows.Forms.TextBox();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.label305 = new System.Windows.Forms.Label();
            this.textBox26 = new System.Windows.Forms.TextBox();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.label100 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.check_lock1 = new System.Windows.Forms.CheckBox();
            this.check_lock2 = new System.Windows.Forms.CheckBox();
            this.check_lock3 = new System.Windows.Forms.CheckBox();
            this.check_lock4 = new System.Windows.Forms.CheckBox();
            this.button14 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.label306 = new System.Windows.Forms.Label();
            this.textBox36 = new System.Windows.Forms.TextBox();
            this.button12 = new System.Windows.Forms.Button();
            this.button87 = new System.Windows.Forms.Button();
            this.button95 = new System.Windows.Forms.Button();
            this.button88 = new System.Windows.Forms.Button();
            this.label307 = new System.Windows.Forms.Label();
            this.numericUpDown14 = new System.Windows.Forms.NumericUpDown();
            this.button24 = new System.Windows.Forms.Button();
            this.label308 = new System.Windows.Forms.Label();
            this.numericUpDown15 = new System.Windows.Forms.NumericUpDown();
            this.button94 = new System.Windows.Forms.Button();
            this.label309 = new System.Windows.Forms.Label();
            this.numericUpDown35 = new System.Windows.Forms.NumericUpDown();
            this.button185 = new System.Windows.Forms.Button();
            this.button130 = new System.Windows.Forms.Button();
            this.label310 = new System.Windows.Forms.Label();
            this.comboBox12 = new System.Windows.Forms.ComboBox();
            this.button27 = new System.Windows.Forms.Button();
            this.label311 = new System.Windows.Forms.Label();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.label312 = new System.Windows.Forms.Label();
            this.comboBox8 = new System.Windows.Forms.ComboBox();
            this.label313 = new System.Windows.Forms.Label();
            this.numericUpDown11 = new System.Windows.Forms.NumericUpDown();
            this.label314 = new System.Windows.Forms.Label();
            this.numericUpDown8 = new System.Windows.Forms.NumericUpDown();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.textBox49 = new System.Windows.Forms.TextBox();
            this.numericUpDown12 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown17 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown32 = new System.Windows.Forms.NumericUpDown();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.tabPage23 = new System.Windows.Forms.TabPage();
            this.tabPage28 = new System.Windows.Forms.TabPage();
            this.tabPage29 = new System.Windows.Forms.TabPage();
            this.label315 = new System.Windows.Forms.Label();
            this.textBox28 = new System.Windows.Forms.TextBox();
            this.button158 = new System.Windows.Forms.Button();
            this.button159 = new System.Windows.Forms.Button();
            this.label316 = new System.Windows.Forms.Label();
            this.textBox45 = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.label317 = new System.Windows.Forms.Label();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.button105 = new System.Windows.Forms.Button();
            this.label318 = new System.Windows.Forms.Label();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.button16 = new System.Windows.Forms.Button();
            this.button135 = new System.Windows.Forms.Button();
            this.label319 = new System.Windows.Forms.Label();
            this.text_code1 = new System.Windows.Forms.TextBox();
            this.label320 = new System.Windows.Forms.Label();
            this.text_code2 = new System.Windows.Forms.TextBox();
            this.label321 = new System.Windows.Forms.Label();
            this.text_code3 = new System.Windows.Forms.TextBox();
            this.label322 = new System.Windows.Forms.Label();
            this.text_code4 = new System.Windows.Forms.TextBox();
            this.label323 = new System.Windows.Forms.Label();
            this.text_code5 = new System.Windows.Forms.TextBox();
            this.label324 = new System.Windows.Forms.Label();
            this.text_code6 = new System.Windows.Forms.TextBox();
            this.but_code6 = new System.Windows.Forms.Button();
            this.but_code8 = new System.Windows.Forms.Button();
            this.label325 = new System.Windows.Forms.Label();
            this.text_code7 = new System.Windows.Forms.TextBox();
            this.but_code10 = new System.Windows.Forms.Button();
            this.label326 = new System.Windows.Forms.Label();
            this.text_ip1 = new System.Windows.Forms.TextBox();
            this.text_ip2 = new System.Windows.Forms.TextBox();
            this.text_ip3 = new System.Windows.Forms.TextBox();
            this.text_ip4 = new System.Windows.Forms.TextBox();
            this.button85 = new System.Windows.Forms.Button();
            this.button84 = new System.Windows.Forms.Button();
            this.label327 = new System.Windows.Forms.Label();
            this.text_ip5 = new System.Windows.Forms.TextBox();
            this.button83 = new System.Windows.Forms.Button();
            this.button82 = new System.Windows.Forms.Button();
            this.label328 = new System.Windows.Forms.Label();
            this.textBox23 = new System.Windows.Forms.TextBox();
            this.button173 = new System.Windows.Forms.Button();
            this.button174 = new System.Windows.Forms.Button();
            this.label329 = new System.Windows.Forms.Label();
            this.button139 = new System.Windows.Forms.Button();
            this.label330 = new System.Windows.Forms.Label();
            this.textBox44 = new System.Windows.Forms.TextBox();
            this.button199 = new System.Windows.Forms.Button();
            this.button200 = new System.Windows.Forms.Button();
            this.label331 = new System.Windows.Forms.Label();
            this.textBox43 = new System.Windows.Forms.TextBox();
            this.button201 = new System.Windows.Forms.Button();
            this.button202 = new System.Windows.Forms.Button();
            this.label332 = new System.Windows.Forms.Label();
            this.textBox42 = new System.Windows.Forms.TextBox();
            this.check_P01 = new System.Windows.Forms.CheckBox();
            this.check_P02 = new System.Windows.Forms.CheckBox();
            this.check_P03 = new System.Windows.Forms.CheckBox();
            this.check_P04 = new System.Windows.Forms.CheckBox();
            this.check_P05 = new System.Windows.Forms.CheckBox();
            this.check_P06 = new System.Windows.Forms.CheckBox();
            this.check_P07 = new System.Windows.Forms.CheckBox();
            this.check_P08 = new System.Windows.Forms.CheckBox();
            this.check_P09 = new System.Windows.Forms.CheckBox();
            this.check_P10 = new System.Windows.Forms.CheckBox();
            this.check_P11 = new System.Windows.Forms.CheckBox();
            this.check_P12 = new System.Windows.Forms.CheckBox();
            this.check_P13 = new System.Windows.Forms.CheckBox();
            this.check_P14 = new System.Windows.Forms.CheckBox();
            this.check_P15 = new System.Windows.Forms.CheckBox();
            this.check_P16 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.button101 = new System.Windows.Forms.Button();
            this.button136 = new System.Windows.Forms.Button();
            this.check_a01 = new System.Windows.Forms.CheckBox();
            this.check_a02 = new System.Windows.Forms.CheckBox();
            this.check_a03 = new System.Windows.Forms.CheckBox();
            this.check_a04 = new System.Windows.Forms.CheckBox();
            this.check_a05 = new System.Windows.Forms.CheckBox();
            this.check_a06 = new System.Windows.Forms.CheckBox();
            this.check_a07 = new System.Windows.Forms.CheckBox();
            this.check_a08 = new System.Windows.Forms.CheckBox();
            this.check_a09 = new System.Windows.Forms.CheckBox();
            this.check_a10 = new System.Windows.Forms.CheckBox();
            this.check_a11 = new System.Windows.Forms.CheckBox();
            this.check_a12 = new System.Windows.Forms.CheckBox();
            this.check_a13 = new System.Windows.Forms.CheckBox();
            this.check_a14 = new System.Windows.Forms.CheckBox();
            this.check_a15 = new System.Windows.Forms.CheckBox();
            this.check_a16 = new System.Windows.Forms.CheckBox();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.button104 = new System.Windows.Forms.Button();
            this.button100 = new System.Windows.Forms.Button();
            this.check_temp1 = new System.Windows.Forms.CheckBox();
            this.check_temp2 = new System.Windows.Forms.CheckBox();
            this.button190 = new System.Windows.Forms.Button();
            this.button191 = new System.Windows.Forms.Button();
            this.button188 = new System.Windows.Forms.Button();
            this.button187 = new System.Windows.Forms.Button();
            this.button189 = new System.Windows.Forms.Button();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.button168 = new System.Windows.Forms.Button();
            this.button167 = new System.Windows.Forms.Button();
            this.button169 = new System.Windows.Forms.Button();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.butt_g1 = new System.Windows.Forms.Button();
            this.butt_g2 = new System.Windows.Forms.Button();
            this.butt_g3 = new System.Windows.Forms.Button();
            this.butt_g4 = new System.Windows.Forms.Button();
            this.label333 = new System.Windows.Forms.Label();
            this.comboBox16 = new System.Windows.Forms.ComboBox();
            this.button152 = new System.Windows.Forms.Button();
            this.button151 = new System.Windows.Forms.Button();
            this.label334 = new System.Windows.Forms.Label();
            this.textBox35 = new System.Windows.Forms.TextBox();
            this.button154 = new System.Windows.Forms.Button();
            this.button153 = new System.Windows.Forms.Button();
            this.label335 = new System.Windows.Forms.Label();
            this.comboBox11 = new System.Windows.Forms.ComboBox();
            this.button157 = new System.Windows.Forms.Button();
            this.button156 = new System.Windows.Forms.Button();
            this.label336 = new System.Windows.Forms.Label();
            this.textBox37 = new System.Windows.Forms.TextBox();
            this.button160 = new System.Windows.Forms.Button();
            this.label337 = new System.Windows.Forms.Label();
            this.textBox38 = new System.Windows.Forms.TextBox();
            this.button161 = new System.Windows.Forms.Button();
            this.label338 = new System.Windows.Forms.Label();
            this.textBox46 = new System.Windows.Forms.TextBox();
            this.button162 = new System.Windows.Forms.Button();
            this.button155 = new System.Windows.Forms.Button();
            this.label339 = new System.Windows.Forms.Label();
            this.numericUpDown38 = new System.Windows.Forms.NumericUpDown();
            this.label340 = new System.Windows.Forms.Label();
            this.textBox48 = new System.Windows.Forms.TextBox();
            this.button165 = new System.Windows.Forms.Button();
            this.button166 = new System.Windows.Forms.Button();
            this.label341 = new System.Windows.Forms.Label();
            this.textBox47 = new System.Windows.Forms.TextBox();
            this.button163 = new System.Windows.Forms.Button();
            this.button164 = new System.Windows.Forms.Button();
            this.label342 = new System.Windows.Forms.Label();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.button147 = new System.Windows.Forms.Button();
            this.button148 = new System.Windows.Forms.Button();
            this.label343 = new System.Windows.Forms.Label();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.button149 = new System.Windows.Forms.Button();
            this.button150 = new System.Windows.Forms.Button();
            this.label344 = new System.Windows.Forms.Label();
            this.textBox41 = new System.Windows.Forms.TextBox();
            this.button196 = new System.Windows.Forms.Button();
            this.button197 = new System.Windows.Forms.Button();
            this.label345 = new System.Windows.Forms.Label();
            this.numericUpDown16 = new System.Windows.Forms.NumericUpDown();
            this.button175 = new System.Windows.Forms.Button();
            this.but_pc0 = new System.Windows.Forms.Button();
            this.but_pc1 = new System.Windows.Forms.Button();
            this.but_pc2 = new System.Windows.Forms.Button();
            this.but_pc3 = new System.Windows.Forms.Button();
            this.but_pc4 = new System.Windows.Forms.Button();
            this.but_pc5 = new System.Windows.Forms.Button();
            this.but_pc6 = new System.Windows.Forms.Button();
            this.but_pc7 = new System.Windows.Forms.Button();
            this.but_pc8 = new System.Windows.Forms.Button();
            this.but_pc9 = new System.Windows.Forms.Button();
            this.but_pc10 = new System.Windows.Forms.Button();
            this.but_pc11 = new System.Windows.Forms.Button();
            this.but_pc12 = new System.Windows.Forms.Button();
            this.but_pc13 = new System.Windows.Forms.Button();
            this.but_pc14 = new System.Windows.Forms.Button();
            this.but_pc15 = new System.Windows.Forms.Button();
            this.but_pc16 = new System.Windows.Forms.Button();
            this.but_pc17 = new System.Windows.Forms.Button();
            this.but_pc18 = new System.Windows.Forms.Button();
            this.but_pc19 = new System.Windows.Forms.Button();
            this.but_pc20 = new System.Windows.Forms.Button();
            this.but_pc21 = new System.Windows.Forms.Button();
            this.but_pc22 = new System.Windows.Forms.Button();
            this.but_pc23 = new System.Windows.Forms.Button();
            this.but_pc24 = new System.Windows.Forms.Button();
            this.but_pc25 = new System.Windows.Forms.Button();
            this.but_pc26 = new System.Windows.Forms.Button();
            this.but_pc27 = new System.Windows.Forms.Button();
            this.but_pc28 = new System.Windows.Forms.Button();
            this.but_pc29 = new System.Windows.Forms.Button();
            this.but_pc30 = new System.Windows.Forms.Button();
            this.but_pc31 = new System.Windows.Forms.Button();
            this.label346 = new System.Windows.Forms.Label();
            this.comp_1 = new System.Windows.Forms.ComboBox();
            this.label347 = new System.Windows.Forms.Label();
            this.comboBox9 = new System.Windows.Forms.ComboBox();
            this.button15 = new System.Windows.Forms.Button();
            this.dvg = new System.Windows.Forms.DataGridView();
            this.label348 = new System.Windows.Forms.Label();
            this.text_bj1 = new System.Windows.Forms.TextBox();
            this.lab_bj1 = new System.Windows.Forms.Label();
            this.button23 = new System.Windows.Forms.Button();
            this.button22 = new System.Windows.Forms.Button();
            this.label226 = new System.Windows.Forms.Label();
            this.com_pc1 = new System.Windows.Forms.ComboBox();
            this.button192 = new System.Windows.Forms.Button();
            this.button193 = new System.Windows.Forms.Button();
            this.label229 = new System.Windows.Forms.Label();
            this.com_pc2 = new System.Windows.Forms.ComboBox();
            this.button195 = new System.Windows.Forms.Button();
            this.button194 = new System.Windows.Forms.Button();
            this.labp_6 = new System.Windows.Forms.Label();
            this.label349 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.but_tt16 = new System.Windows.Forms.Button();
            this.but_tt3 = new System.Windows.Forms.Button();
            this.but_tt7 = new System.Windows.Forms.Button();
            this.lab_tt2 = new System.Windows.Forms.Label();
            this.dvg6 = new System.Windows.Forms.DataGridView();
            this.dvg16 = new System.Windows.Forms.DataGridView();
            this.dvg_cs1 = new System.Windows.Forms.DataGridView();
            this.dvg8 = new System.Windows.Forms.DataGridView();
            this.rich_tt1 = new System.Windows.Forms.RichTextBox();
            this.richTextBox3 = new System.Windows.Forms.RichTextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label350 = new System.Windows.Forms.Label();
            this.textBox21 = new System.Windows.Forms.TextBox();
            this.label351 = new System.Windows.Forms.Label();
            this.numericUpDown33 = new System.Windows.Forms.NumericUpDown();
            this.button113 = new System.Windows.Forms.Button();
            this.button129 = new System.Windows.Forms.Button();
            this.label352 = new System.Windows.Forms.Label();
            this.numericUpDown34 = new System.Windows.Forms.NumericUpDown();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.label353 = new System.Windows.Forms.Label();
            this.textBox22 = new System.Windows.Forms.TextBox();
            this.label354 = new System.Windows.Forms.Label();
            this.textBox40 = new System.Windows.Forms.TextBox();
            this.button116 = new System.Windows.Forms.Button();
            this.button128 = new System.Windows.Forms.Button();
            this.richTextBox5 = new System.Windows.Forms.RichTextBox();
            this.tabControl4 = new System.Windows.Forms.TabControl();
            this.tabPage15 = new System.Windows.Forms.TabPage();
            this.tabPage16 = new System.Windows.Forms.TabPage();
            this.button110 = new System.Windows.Forms.Button();
            this.button108 = new System.Windows.Forms.Button();
            this.button114 = new System.Windows.Forms.Button();
            this.button140 = new System.Windows.Forms.Button();
            this.button112 = new System.Windows.Forms.Button();
            this.button97 = new System.Windows.Forms.Button();
            this.button109 = new System.Windows.Forms.Button();
            this.checkBox14 = new System.Windows.Forms.CheckBox();
            this.checkBox13 = new System.Windows.Forms.CheckBox();
            this.label355 = new System.Windows.Forms.Label();
            this.numericUpDown9 = new System.Windows.Forms.NumericUpDown();
            this.label356 = new System.Windows.Forms.Label();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.label357 = new System.Windows.Forms.Label();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.label358 = new System.Windows.Forms.Label();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.label359 = new System.Windows.Forms.Label();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.progressBar3 = new System.Windows.Forms.ProgressBar();
            this.label117 = new System.Windows.Forms.Label();
            this.label360 = new System.Windows.Forms.Label();
            this.textBox39 = new System.Windows.Forms.TextBox();
            this.label186 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label199 = new System.Windows.Forms.Label();
            this.label361 = new System.Windows.Forms.Label();
            this.num_big2 = new System.Windows.Forms.NumericUpDown();
            this.but_big5 = new System.Windows.Forms.Button();
            this.but_big6 = new System.Windows.Forms.Button();
            this.label362 = new System.Windows.Forms.Label();
            this.num_big3 = new System.Windows.Forms.NumericUpDown();
            this.but_big8 = new System.Windows.Forms.Button();
            this.but_big9 = new System.Windows.Forms.Button();
            this.label363 = new System.Windows.Forms.Label();
            this.text_big2 = new System.Windows.Forms.TextBox();
            this.but_big7 = new System.Windows.Forms.Button();
            this.but_big2 = new System.Windows.Forms.Button();
            this.button131 = new System.Windows.Forms.Button();
            this.button198 = new System.Windows.Forms.Button();
            this.label364 = new System.Windows.Forms.Label();
            this.text_big1 = new System.Windows.Forms.TextBox();
            this.but_big3 = new System.Windows.Forms.Button();
            this.lab_big4 = new System.Windows.Forms.Label();
            this.dvg3 = new System.Windows.Forms.DataGridView();
            this.dvg2 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer_pack = new System.Windows.Forms.Timer(this.components);
            this.timer_bms = new System.Windows.Forms.Timer(this.components);
            this.timer_cap = new System.Windows.Forms.Timer(this.components);
            this.timer_pack2 = new System.Windows.Forms.Timer(this.components);
            this.timer_datetime = new System.Windows.Forms.Timer(this.components);
            this.timer_data = new System.Windows.Forms.Timer(this.components);
            this.timer_data5 = new System.Windows.Forms.Timer(this.components);
            this.timer_pcb = new System.Windows.Forms.Timer(this.components);
            this.timer_cs = new System.Windows.Forms.Timer(this.components);
            this.timer_start = new System.Windows.Forms.Timer(this.components);
            this.timer_com = new System.Windows.Forms.Timer(this.components);
            this.timer_jiankong = new System.Windows.Forms.Timer(this.components);
            this.timer_save = new System.Windows.Forms.Timer(this.components);
            this.timer_Save2 = new System.Windows.Forms.Timer(this.components);
            this.timer_sj = new System.Windows.Forms.Timer(this.components);
            this.timer_sj_start = new System.Windows.Forms.Timer(this.components);
            this.timer_sj2ws = new System.Windows.Forms.Timer(this.components);
            this.timer_sj3js = new System.Windows.Forms.Timer(this.components);
            this.timer_re = new System.Windows.Forms.Timer(this.components);
            this.timer_ws = new System.Windows.Forms.Timer(this.components);
            this.timer_ao = new System.Windows.Forms.Timer(this.components);
            this.timer_testsj = new System.Windows.Forms.Timer(this.components);
            this.timer_jzA = new System.Windows.Forms.Timer(this.components);
            this.timer_zjB = new System.Windows.Forms.Timer(this.components);
            this.timer_dis = new System.Windows.Forms.Timer(this.components);
            this.timer_dx = new System.Windows.Forms.Timer(this.components);
            this.timer_writebhcs = new System.Windows.Forms.Timer(this.components);
            this.timer_bccs = new System.Windows.Forms.Timer(this.components);
            this.timer_list = new System.Windows.Forms.Timer(this.components);
            this.timer_datasave = new System.Windows.Forms.Timer(this.components);
            this.timer_writegjcs2 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown32)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage23.SuspendLayout();
            this.tabPage28.SuspendLayout();
            this.tabPage29.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvg6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvg16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvg_cs1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvg8)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown34)).BeginInit();
            this.tabControl4.SuspendLayout();
            this.tabPage15.SuspendLayout();
            this.tabPage16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_big2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_big3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvg3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvg2)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.存储说明ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1200, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 存储说明ToolStripMenuItem
            // 
            this.存储说明ToolStripMenuItem.Name = "存储说明ToolStripMenuItem";
            this.存储说明ToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
            this.存储说明ToolStripMenuItem.Text = "存储说明";
            this.存储说明ToolStripMenuItem.Click += new System.EventHandler(this.存储说明ToolStripMenuItem_Click);
            // 
            // label301
            // 
            this.label301.AutoSize = true;
            this.label301.Location = new System.Drawing.Point(12, 36);
            this.label301.Name = "label301";
            this.label301.Size = new System.Drawing.Size(29, 12);
            this.label301.TabIndex = 1;
            this.label301.Text = "串口";
            // 
            // comboBox4
            // 
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(48, 32);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(90, 20);
            this.comboBox4.TabIndex = 2;
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
            // 
            // button93
            // 
            this.button93.Location = new System.Drawing.Point(144, 31);
            this.button93.Name = "button93";
            this.button93.Size = new System.Drawing.Size(75, 23);
            this.button93.TabIndex = 3;
            this.button93.Text = "打开串口";
            this.button93.UseVisualStyleBackColor = true;
            this.button93.Click += new System.EventHandler(this.button93_Click);
            // 
            // label302
            // 
            this.label302.AutoSize = true;
            this.label302.Location = new System.Drawing.Point(225, 36);
            this.label302.Name = "label302";
            this.label302.Size = new System.Drawing.Size(29, 12);
            this.label302.TabIndex = 4;
            this.label302.Text = "地址";
            // 
            // comboBox10
            // 
            this.comboBox10.FormattingEnabled = true;
            this.comboBox10.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
            this.comboBox10.Location = new System.Drawing.Point(261, 32);
            this.comboBox10.Name = "comboBox10";
            this.comboBox10.Size = new System.Drawing.Size(45, 20);
            this.comboBox10.TabIndex = 5;
            this.comboBox10.Text = "1";
            // 
            // label303
            // 
            this.label303.AutoSize = true;
            this.label303.Location = new System.Drawing.Point(312, 36);
            this.label303.Name = "label303";
            this.label303.Size = new System.Drawing.Size(29, 12);
            this.label303.TabIndex = 6;
            this.label303.Text = "语言";
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] {
            "简体中文",
            "English"});
            this.comboBox3.Location = new System.Drawing.Point(348, 32);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(80, 20);
            this.comboBox3.TabIndex = 7;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(434, 34);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(72, 16);
            this.checkBox4.TabIndex = 8;
            this.checkBox4.Text = "通讯日志";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(516, 34);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(72, 16);
            this.checkBox3.TabIndex = 9;
            this.checkBox3.Text = "轮询日志";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(598, 32);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(220, 21);
            this.textBox3.TabIndex = 10;
            // 
            // label148
            // 
            this.label148.AutoSize = true;
            this.label148.Location = new System.Drawing.Point(824, 36);
            this.label148.Name = "label148";
            this.label148.Size = new System.Drawing.Size(65, 12);
            this.label148.TabIndex = 11;
            this.label148.Text = "产品型号：";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(12, 62);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(250, 21);
            this.textBox2.TabIndex = 12;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(268, 66);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(0, 12);
            this.label36.TabIndex = 13;
            // 
            // label143
            // 
            this.label143.AutoSize = true;
            this.label143.Location = new System.Drawing.Point(368, 66);
            this.label143.Name = "label143";
            this.label143.Size = new System.Drawing.Size(23, 12);
            this.label143.TabIndex = 14;
            this.label143.Text = "SN:";
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(700, 66);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(0, 12);
            this.label98.TabIndex = 15;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(0, 92);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1200, 668);
            this.tabControl1.TabIndex = 16;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.button118);
            this.tabPage1.Controls.Add(this.label112);
            this.tabPage1.Controls.Add(this.button132);
            this.tabPage1.Controls.Add(this.button138);
            this.tabPage1.Controls.Add(this.button137);
            this.tabPage1.Controls.Add(this.button4);
            this.tabPage1.Controls.Add(this.button3);
            this.tabPage1.Controls.Add(this.button134);
            this.tabPage1.Controls.Add(this.button133);
            this.tabPage1.Controls.Add(this.label304);
            this.tabPage1.Controls.Add(this.textBox27);
            this.tabPage1.Controls.Add(this.button9);
            this.tabPage1.Controls.Add(this.button10);
            this.tabPage1.Controls.Add(this.label305);
            this.tabPage1.Controls.Add(this.textBox26);
            this.tabPage1.Controls.Add(this.button7);
            this.tabPage1.Controls.Add(this.button8);
            this.tabPage1.Controls.Add(this.button11);
            this.tabPage1.Controls.Add(this.label100);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.button88);
            this.tabPage1.Controls.Add(this.label307);
            this.tabPage1.Controls.Add(this.numericUpDown14);
            this.tabPage1.Controls.Add(this.button24);
            this.tabPage1.Controls.Add(this.label308);
            this.tabPage1.Controls.Add(this.numericUpDown15);
            this.tabPage1.Controls.Add(this.button94);
            this.tabPage1.Controls.Add(this.label309);
            this.tabPage1.Controls.Add(this.numericUpDown35);
            this.tabPage1.Controls.Add(this.button185);
            this.tabPage1.Controls.Add(this.button130);
            this.tabPage1.Controls.Add(this.label310);
            this.tabPage1.Controls.Add(this.comboBox12);
            this.tabPage1.Controls.Add(this.button27);
            this.tabPage1.Controls.Add(this.label311);
            this.tabPage1.Controls.Add(this.comboBox5);
            this.tabPage1.Controls.Add(this.label312);
            this.tabPage1.Controls.Add(this.comboBox8);
            this.tabPage1.Controls.Add(this.label313);
            this.tabPage1.Controls.Add(this.numericUpDown11);
            this.tabPage1.Controls.Add(this.label314);
            this.tabPage1.Controls.Add(this.numericUpDown8);
            this.tabPage1.Controls.Add(this.checkBox1);
            this.tabPage1.Controls.Add(this.textBox49);
            this.tabPage1.Controls.Add(this.numericUpDown12);
            this.tabPage1.Controls.Add(this.numericUpDown17);
            this.tabPage1.Controls.Add(this.numericUpDown32);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1192, 642);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "常用功能";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tabControl2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1192, 642);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "参数设置";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label349);
            this.tabPage3.Controls.Add(this.comboBox2);
            this.tabPage3.Controls.Add(this.but_tt16);
            this.tabPage3.Controls.Add(this.but_tt3);
            this.tabPage3.Controls.Add(this.but_tt7);
            this.tabPage3.Controls.Add(this.lab_tt2);
            this.tabPage3.Controls.Add(this.dvg6);
            this.tabPage3.Controls.Add(this.dvg16);
            this.tabPage3.Controls.Add(this.dvg_cs1);
            this.tabPage3.Controls.Add(this.dvg8);
            this.tabPage3.Controls.Add(this.rich_tt1);
            this.tabPage3.Controls.Add(this.richTextBox3);
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1192, 642);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "参数表与校准";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.tabControl4);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(1192, 642);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "升级与存储";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(119, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "0000-00-00 00:00:00";
            // 
            // button118
            // 
            this.button118.Location = new System.Drawing.Point(165, 15);
            this.button118.Name = "button118";
            this.button118.Size = new System.Drawing.Size(84, 23);
            this.button118.TabIndex = 1;
            this.button118.Text = "设置BMS时间";
            this.button118.UseVisualStyleBackColor = true;
            this.button118.Click += new System.EventHandler(this.button118_Click);
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(255, 20);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(0, 12);
            this.label112.TabIndex = 2;
            // 
            // button132
            // 
            this.button132.Location = new System.Drawing.Point(15, 45);
            this.button132.Name = "button132";
            this.button132.Size = new System.Drawing.Size(75, 23);
            this.button132.TabIndex = 3;
            this.button132.Text = "打开读取";
            this.button132.UseVisualStyleBackColor = true;
            this.button132.Click += new System.EventHandler(this.button132_Click);
            // 
            // button138
            // 
            this.button138.Location = new System.Drawing.Point(15, 75);
            this.button138.Name = "button138";
            this.button138.Size = new System.Drawing.Size(75, 23);
            this.button138.TabIndex = 4;
            this.button138.Text = "开启加热";
            this.button138.UseVisualStyleBackColor = true;
            this.button138.Click += new System.EventHandler(this.button138_Click);
            // 
            // button137
            // 
            this.button137.Location = new System.Drawing.Point(96, 75);
            this.button137.Name = "button137";
            this.button137.Size = new System.Drawing.Size(75, 23);
            this.button137.TabIndex = 5;
            this.button137.Text = "关闭加热";
            this.button137.UseVisualStyleBackColor = true;
            this.button137.Click += new System.EventHandler(this.button137_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(177, 75);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 6;
            this.button4.Text = "打开加热";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(258, 75);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 7;
            this.button3.Text = "关闭加热";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button134
            // 
            this.button134.Location = new System.Drawing.Point(15, 105);
            this.button134.Name = "button134";
            this.button134.Size = new System.Drawing.Size(75, 23);
            this.button134.TabIndex = 8;
            this.button134.Text = "开启风扇";
            this.button134.UseVisualStyleBackColor = true;
            this.button134.Click += new System.EventHandler(this.button134_Click);
            // 
            // button133
            // 
            this.button133.Location = new System.Drawing.Point(96, 105);
            this.button133.Name = "button133";
            this.button133.Size = new System.Drawing.Size(75, 23);
            this.button133.TabIndex = 9;
            this.button133.Text = "关闭风扇";
            this.button133.UseVisualStyleBackColor = true;
            this.button133.Click += new System.EventHandler(this.button133_Click);
            // 
            // label304
            // 
            this.label304.AutoSize = true;
            this.label304.Location = new System.Drawing.Point(15, 139);
            this.label304.Name = "label304";
            this.label304.Size = new System.Drawing.Size(101, 12);
            this.label304.TabIndex = 10;
            this.label304.Text = "加热开启温度(℃)";
            // 
            // textBox27
            // 
            this.textBox27.Location = new System.Drawing.Point(145, 136);
            this.textBox27.Name = "textBox27";
            this.textBox27.Size = new System.Drawing.Size(80, 21);
            this.textBox27.TabIndex = 11;
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(231, 135);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(114, 23);
            this.button9.TabIndex = 12;
            this.button9.Text = "读取加热开启温度";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(351, 135);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(114, 23);
            this.button10.TabIndex = 13;
            this.button10.Text = "设置加热开启温度";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // label305
            // 
            this.label305.AutoSize = true;
            this.label305.Location = new System.Drawing.Point(15, 169);
            this.label305.Name = "label305";
            this.label305.Size = new System.Drawing.Size(101, 12);
            this.label305.TabIndex = 14;
            this.label305.Text = "加热关闭温度(℃)";
            // 
            // textBox26
            // 
            this.textBox26.Location = new System.Drawing.Point(145, 166);
            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new System.Drawing.Size(80, 21);
            this.textBox26.TabIndex = 15;
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(231, 165);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(114, 23);
            this.button7.TabIndex = 16;
            this.button7.Text = "读取加热关闭温度";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(351, 165);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(114, 23);
            this.button8.TabIndex = 17;
            this.button8.Text = "设置加热关闭温度";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(15, 195);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(75, 23);
            this.button11.TabIndex = 18;
            this.button11.Text = "解锁电池";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = new System.Drawing.Point(96, 200);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(0, 12);
            this.label100.TabIndex = 19;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.check_lock1);
            this.groupBox4.Controls.Add(this.check_lock2);
            this.groupBox4.Controls.Add(this.check_lock3);
            this.groupBox4.Controls.Add(this.check_lock4);
            this.groupBox4.Controls.Add(this.button14);
            this.groupBox4.Controls.Add(this.button13);
            this.groupBox4.Controls.Add(this.label306);
            this.groupBox4.Controls.Add(this.textBox36);
            this.groupBox4.Controls.Add(this.button12);
            this.groupBox4.Controls.Add(this.button87);
            this.groupBox4.Controls.Add(this.button95);
            this.groupBox4.Location = new System.Drawing.Point(15, 225);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(560, 115);
            this.groupBox4.TabIndex = 20;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "时间锁";
            this.groupBox4.Enter += new System.EventHandler(this.groupBox4_Enter);
            // 
            // check_lock1
            // 
            this.check_lock1.AutoSize = true;
            this.check_lock1.Location = new System.Drawing.Point(10, 23);
            this.check_lock1.Name = "check_lock1";
            this.check_lock1.Size = new System.Drawing.Size(66, 16);
            this.check_lock1.TabIndex = 0;
            this.check_lock1.Text = "时间锁1";
            this.check_lock1.UseVisualStyleBackColor = true;
            // 
            // check_lock2
            // 
            this.check_lock2.AutoSize = true;
            this.check_lock2.Location = new System.Drawing.Point(86, 23);
            this.check_lock2.Name = "check_lock2";
            this.check_lock2.Size = new System.Drawing.Size(66, 16);
            this.check_lock2.TabIndex = 1;
            this.check_lock2.Text = "时间锁2";
            this.check_lock2.UseVisualStyleBackColor = true;
            // 
            // check_lock3
            // 
            this.check_lock3.AutoSize = true;
            this.check_lock3.Location = new System.Drawing.Point(162, 23);
            this.check_lock3.Name = "check_lock3";
            this.check_lock3.Size = new System.Drawing.Size(66, 16);
            this.check_lock3.TabIndex = 2;
            this.check_lock3.Text = "时间锁3";
            this.check_lock3.UseVisualStyleBackColor = true;
            // 
            // check_lock4
            // 
            this.check_lock4.AutoSize = true;
            this.check_lock4.Location = new System.Drawing.Point(238, 23);
            this.check_lock4.Name = "check_lock4";
            this.check_lock4.Size = new System.Drawing.Size(66, 16);
            this.check_lock4.TabIndex = 3;
            this.check_lock4.Text = "时间锁4";
            this.check_lock4.UseVisualStyleBackColor = true;
            // 
            // button14
            // 
            this.button14.Location = new System.Drawing.Point(10, 50);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(90, 23);
            this.button14.TabIndex = 4;
            this.button14.Text = "读取时间使能";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(106, 50);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(90, 23);
            this.button13.TabIndex = 5;
            this.button13.Text = "打开时间使能";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // label306
            // 
            this.label306.AutoSize = true;
            this.label306.Location = new System.Drawing.Point(10, 84);
            this.label306.Name = "label306";
            this.label306.Size = new System.Drawing.Size(29, 12);
            this.label306.TabIndex = 6;
            this.label306.Text = "密码";
            // 
            // textBox36
            // 
            this.textBox36.Location = new System.Drawing.Point(50, 81);
            this.textBox36.Name = "textBox36";
            this.textBox36.PasswordChar = '*';
            this.textBox36.Size = new System.Drawing.Size(100, 21);
            this.textBox36.TabIndex = 7;
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(156, 80);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(75, 23);
            this.button12.TabIndex = 8;
            this.button12.Text = "关闭使能";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button87
            // 
            this.button87.Location = new System.Drawing.Point(237, 80);
            this.button87.Name = "button87";
            this.button87.Size = new System.Drawing.Size(75, 23);
            this.button87.TabIndex = 9;
            this.button87.Text = "密码";
            this.button87.UseVisualStyleBackColor = true;
            this.button87.Click += new System.EventHandler(this.button87_Click);
            // 
            // button95
            // 
            this.button95.Location = new System.Drawing.Point(318, 80);
            this.button95.Name = "button95";
            this.button95.Size = new System.Drawing.Size(75, 23);
            this.button95.TabIndex = 10;
            this.button95.Text = "密码";
            this.button95.UseVisualStyleBackColor = true;
            this.button95.Click += new System.EventHandler(this.button95_Click);
            // 
            // button88
            // 
            this.button88.Location = new System.Drawing.Point(15, 350);
            this.button88.Name = "button88";
            this.button88.Size = new System.Drawing.Size(90, 23);
            this.button88.TabIndex = 21;
            this.button88.Text = "导入通用配置";
            this.button88.UseVisualStyleBackColor = true;
            this.button88.Click += new System.EventHandler(this.button88_Click);
            // 
            // label307
            // 
            this.label307.AutoSize = true;
            this.label307.Location = new System.Drawing.Point(620, 19);
            this.label307.Name = "label307";
            this.label307.Size = new System.Drawing.Size(53, 12);
            this.label307.TabIndex = 22;
            this.label307.Text = "满充容量";
            // 
            // numericUpDown14
            // 
            this.numericUpDown14.Location = new System.Drawing.Point(750, 16);
            this.numericUpDown14.Maximum = new decimal(new int[] {
            655350,
            0,
            0,
            0});
            this.numericUpDown14.Name = "numericUpDown14";
            this.numericUpDown14.Size = new System.Drawing.Size(100, 21);
            this.numericUpDown14.TabIndex = 23;
            // 
            // button24
            // 
            this.button24.Location = new System.Drawing.Point(856, 15);
            this.button24.Name = "button24";
            this.button24.Size = new System.Drawing.Size(90, 23);
            this.button24.TabIndex = 24;
            this.button24.Text = "写入满充容量";
            this.button24.UseVisualStyleBackColor = true;
            this.button24.Click += new System.EventHandler(this.button24_Click);
            // 
            // label308
            // 
            this.label308.AutoSize = true;
            this.label308.Location = new System.Drawing.Point(620, 49);
            this.label308.Name = "label308";
            this.label308.Size = new System.Drawing.Size(53, 12);
            this.label308.TabIndex = 25;
            this.label308.Text = "剩余容量";
            // 
            // numericUpDown15
            // 
            this.numericUpDown15.Location = new System.Drawing.Point(750, 46);
            this.numericUpDown15.Maximum = new decimal(new int[] {
            655350,
            0,
            0,
            0});
            this.numericUpDown15.Name = "numericUpDown15";
            this.numericUpDown15.Size = new System.Drawing.Size(100, 21);
            this.numericUpDown15.TabIndex = 26;
            // 
            // button94
            // 
            this.button94.Location = new System.Drawing.Point(856, 45);
            this.button94.Name = "button94";
            this.button94.Size = new System.Drawing.Size(90, 23);
            this.button94.TabIndex = 27;
            this.button94.Text = "写入剩余容量";
            this.button94.UseVisualStyleBackColor = true;
            this.button94.Click += new System.EventHandler(this.button94_Click);
            // 
            // label309
            // 
            this.label309.AutoSize = true;
            this.label309.Location = new System.Drawing.Point(620, 79);
            this.label309.Name = "label309";
            this.label309.Size = new System.Drawing.Size(53, 12);
            this.label309.TabIndex = 28;
            this.label309.Text = "标称容量";
            // 
            // numericUpDown35
            // 
            this.numericUpDown35.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown35.Location = new System.Drawing.Point(750, 76);
            this.numericUpDown35.Maximum = new decimal(new int[] {
            655350,
            0,
            0,
            0});
            this.numericUpDown35.Name = "numericUpDown35";
            this.numericUpDown35.Size = new System.Drawing.Size(100, 21);
            this.numericUpDown35.TabIndex = 29;
            // 
            // button185
            // 
            this.button185.Location = new System.Drawing.Point(856, 75);
            this.button185.Name = "button185";
            this.button185.Size = new System.Drawing.Size(90, 23);
            this.button185.TabIndex = 30;
            this.button185.Text = "读取标称容量";
            this.button185.UseVisualStyleBackColor = true;
            this.button185.Click += new System.EventHandler(this.button185_Click);
            // 
            // button130
            // 
            this.button130.Location = new System.Drawing.Point(952, 75);
            this.button130.Name = "button130";
            this.button130.Size = new System.Drawing.Size(90, 23);
            this.button130.TabIndex = 31;
            this.button130.Text = "写入标称容量";
            this.button130.UseVisualStyleBackColor = true;
            this.button130.Click += new System.EventHandler(this.button130_Click);
            // 
            // label310
            // 
            this.label310.AutoSize = true;
            this.label310.Location = new System.Drawing.Point(620, 109);
            this.label310.Name = "label310";
            this.label310.Size = new System.Drawing.Size(29, 12);
            this.label310.TabIndex = 32;
            this.label310.Text = "串数";
            // 
            // comboBox12
            // 
            this.comboBox12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox12.FormattingEnabled = true;
            this.comboBox12.Items.AddRange(new object[] {
            "04串",
            "05串",
            "06串",
            "07串",
            "08串",
            "09串",
            "10串",
            "11串",
            "12串",
            "13串",
            "14串",
            "15串",
            "16串"});
            this.comboBox12.Location = new System.Drawing.Point(750, 106);
            this.comboBox12.Name = "comboBox12";
            this.comboBox12.Size = new System.Drawing.Size(100, 20);
            this.comboBox12.TabIndex = 33;
            // 
            // button27
            // 
            this.button27.Location = new System.Drawing.Point(856, 105);
            this.button27.Name = "button27";
            this.button27.Size = new System.Drawing.Size(75, 23);
            this.button27.TabIndex = 34;
            this.button27.Text = "修改串数";
            this.button27.UseVisualStyleBackColor = true;
            this.button27.Click += new System.EventHandler(this.button27_Click);
            // 
            // label311
            // 
            this.label311.AutoSize = true;
            this.label311.Location = new System.Drawing.Point(620, 139);
            this.label311.Name = "label311";
            this.label311.Size = new System.Drawing.Size(59, 12);
            this.label311.TabIndex = 35;
            this.label311.Text = "启动设置1";
            // 
            // comboBox5
            // 
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new System.Drawing.Point(750, 136);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(100, 20);
            this.comboBox5.TabIndex = 36;
            // 
            // label312
            // 
            this.label312.AutoSize = true;
            this.label312.Location = new System.Drawing.Point(620, 169);
            this.label312.Name = "label312";
            this.label312.Size = new System.Drawing.Size(59, 12);
            this.label312.TabIndex = 37;
            this.label312.Text = "启动设置2";
            // 
            // comboBox8
            // 
            this.comboBox8.FormattingEnabled = true;
            this.comboBox8.Location = new System.Drawing.Point(750, 166);
            this.comboBox8.Name = "comboBox8";
            this.comboBox8.Size = new System.Drawing.Size(100, 20);
            this.comboBox8.TabIndex = 38;
            // 
            // label313
            // 
            this.label313.AutoSize = true;
            this.label313.Location = new System.Drawing.Point(620, 199);
            this.label313.Name = "label313";
            this.label313.Size = new System.Drawing.Size(59, 12);
            this.label313.TabIndex = 39;
            this.label313.Text = "启动设置3";
            // 
            // numericUpDown11
            // 
            this.numericUpDown11.Location = new System.Drawing.Point(750, 196);
            this.numericUpDown11.Name = "numericUpDown11";
            this.numericUpDown11.Size = new System.Drawing.Size(100, 21);
            this.numericUpDown11.TabIndex = 40;
            // 
            // label314
            // 
            this.label314.AutoSize = true;
            this.label314.Location = new System.Drawing.Point(620, 229);
            this.label314.Name = "label314";
            this.label314.Size = new System.Drawing.Size(59, 12);
            this.label314.TabIndex = 41;
            this.label314.Text = "启动设置4";
            // 
            // numericUpDown8
            // 
            this.numericUpDown8.Location = new System.Drawing.Point(750, 226);
            this.numericUpDown8.Name = "numericUpDown8";
            this.numericUpDown8.Size = new System.Drawing.Size(100, 21);
            this.numericUpDown8.TabIndex = 42;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(620, 268);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(78, 16);
            this.checkBox1.TabIndex = 43;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Click += new System.EventHandler(this.checkBox1_Click);
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // textBox49
            // 
            this.textBox49.Location = new System.Drawing.Point(750, 266);
            this.textBox49.Name = "textBox49";
            this.textBox49.Size = new System.Drawing.Size(100, 21);
            this.textBox49.TabIndex = 44;
            this.textBox49.Click += new System.EventHandler(this.textBox49_Click);
            // 
            // numericUpDown12
            // 
            this.numericUpDown12.Location = new System.Drawing.Point(620, 296);
            this.numericUpDown12.Name = "numericUpDown12";
            this.numericUpDown12.Size = new System.Drawing.Size(80, 21);
            this.numericUpDown12.TabIndex = 45;
            this.numericUpDown12.ValueChanged += new System.EventHandler(this.numericUpDown12_ValueChanged);
            // 
            // numericUpDown17
            // 
            this.numericUpDown17.Location = new System.Drawing.Point(706, 296);
            this.numericUpDown17.Name = "numericUpDown17";
            this.numericUpDown17.Size = new System.Drawing.Size(80, 21);
            this.numericUpDown17.TabIndex = 46;
            this.numericUpDown17.ValueChanged += new System.EventHandler(this.numericUpDown17_ValueChanged);
            // 
            // numericUpDown32
            // 
            this.numericUpDown32.Location = new System.Drawing.Point(792, 296);
            this.numericUpDown32.Name = "numericUpDown32";
            this.numericUpDown32.Size = new System.Drawing.Size(80, 21);
            this.numericUpDown32.TabIndex = 47;
            this.numericUpDown32.ValueChanged += new System.EventHandler(this.numericUpDown32_ValueChanged);
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Controls.Add(this.tabPage7);
            this.tabControl2.Controls.Add(this.tabPage23);
            this.tabControl2.Controls.Add(this.tabPage28);
            this.tabControl2.Controls.Add(this.tabPage29);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(3, 3);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(1186, 636);
            this.tabControl2.TabIndex = 0;
            this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label315);
            this.tabPage5.Controls.Add(this.textBox28);
            this.tabPage5.Controls.Add(this.button158);
            this.tabPage5.Controls.Add(this.button159);
            this.tabPage5.Controls.Add(this.label316);
            this.tabPage5.Controls.Add(this.textBox45);
            this.tabPage5.Controls.Add(this.label53);
            this.tabPage5.Controls.Add(this.label317);
            this.tabPage5.Controls.Add(this.textBox13);
            this.tabPage5.Controls.Add(this.button105);
            this.tabPage5.Controls.Add(this.label318);
            this.tabPage5.Controls.Add(this.textBox9);
            this.tabPage5.Controls.Add(this.button16);
            this.tabPage5.Controls.Add(this.button135);
            this.tabPage5.Controls.Add(this.label319);
            this.tabPage5.Controls.Add(this.text_code1);
            this.tabPage5.Controls.Add(this.label320);
            this.tabPage5.Controls.Add(this.text_code2);
            this.tabPage5.Controls.Add(this.label321);
            this.tabPage5.Controls.Add(this.text_code3);
            this.tabPage5.Controls.Add(this.label322);
            this.tabPage5.Controls.Add(this.text_code4);
            this.tabPage5.Controls.Add(this.label323);
            this.tabPage5.Controls.Add(this.text_code5);
            this.tabPage5.Controls.Add(this.label324);
            this.tabPage5.Controls.Add(this.text_code6);
            this.tabPage5.Controls.Add(this.but_code6);
            this.tabPage5.Controls.Add(this.but_code8);
            this.tabPage5.Controls.Add(this.label325);
            this.tabPage5.Controls.Add(this.text_code7);
            this.tabPage5.Controls.Add(this.but_code10);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(1178, 610);
            this.tabPage5.TabIndex = 0;
            this.tabPage5.Text = "产品信息";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.label326);
            this.tabPage6.Controls.Add(this.text_ip1);
            this.tabPage6.Controls.Add(this.text_ip2);
            this.tabPage6.Controls.Add(this.text_ip3);
            this.tabPage6.Controls.Add(this.text_ip4);
            this.tabPage6.Controls.Add(this.button85);
            this.tabPage6.Controls.Add(this.button84);
            this.tabPage6.Controls.Add(this.label327);
            this.tabPage6.Controls.Add(this.text_ip5);
            this.tabPage6.Controls.Add(this.button83);
            this.tabPage6.Controls.Add(this.button82);
            this.tabPage6.Controls.Add(this.label328);
            this.tabPage6.Controls.Add(this.textBox23);
            this.tabPage6.Controls.Add(this.button173);
            this.tabPage6.Controls.Add(this.button174);
            this.tabPage6.Controls.Add(this.label329);
            this.tabPage6.Controls.Add(this.button139);
            this.tabPage6.Controls.Add(this.label330);
            this.tabPage6.Controls.Add(this.textBox44);
            this.tabPage6.Controls.Add(this.button199);
            this.tabPage6.Controls.Add(this.button200);
            this.tabPage6.Controls.Add(this.label331);
            this.tabPage6.Controls.Add(this.textBox43);
            this.tabPage6.Controls.Add(this.button201);
            this.tabPage6.Controls.Add(this.button202);
            this.tabPage6.Controls.Add(this.label332);
            this.tabPage6.Controls.Add(this.textBox42);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(1178, 610);
            this.tabPage6.TabIndex = 1;
            this.tabPage6.Text = "通信与运行参数";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.check_P01);
            this.tabPage7.Controls.Add(this.check_P02);
            this.tabPage7.Controls.Add(this.check_P03);
            this.tabPage7.Controls.Add(this.check_P04);
            this.tabPage7.Controls.Add(this.check_P05);
            this.tabPage7.Controls.Add(this.check_P06);
            this.tabPage7.Controls.Add(this.check_P07);
            this.tabPage7.Controls.Add(this.check_P08);
            this.tabPage7.Controls.Add(this.check_P09);
            this.tabPage7.Controls.Add(this.check_P10);
            this.tabPage7.Controls.Add(this.check_P11);
            this.tabPage7.Controls.Add(this.check_P12);
            this.tabPage7.Controls.Add(this.check_P13);
            this.tabPage7.Controls.Add(this.check_P14);
            this.tabPage7.Controls.Add(this.check_P15);
            this.tabPage7.Controls.Add(this.check_P16);
            this.tabPage7.Controls.Add(this.checkBox2);
            this.tabPage7.Controls.Add(this.button101);
            this.tabPage7.Controls.Add(this.button136);
            this.tabPage7.Controls.Add(this.check_a01);
            this.tabPage7.Controls.Add(this.check_a02);
            this.tabPage7.Controls.Add(this.check_a03);
            this.tabPage7.Controls.Add(this.check_a04);
            this.tabPage7.Controls.Add(this.check_a05);
            this.tabPage7.Controls.Add(this.check_a06);
            this.tabPage7.Controls.Add(this.check_a07);
            this.tabPage7.Controls.Add(this.check_a08);
            this.tabPage7.Controls.Add(this.check_a09);
            this.tabPage7.Controls.Add(this.check_a10);
            this.tabPage7.Controls.Add(this.check_a11);
            this.tabPage7.Controls.Add(this.check_a12);
            this.tabPage7.Controls.Add(this.check_a13);
            this.tabPage7.Controls.Add(this.check_a14);
            this.tabPage7.Controls.Add(this.check_a15);
            this.tabPage7.Controls.Add(this.check_a16);
            this.tabPage7.Controls.Add(this.checkBox10);
            this.tabPage7.Controls.Add(this.button104);
            this.tabPage7.Controls.Add(this.button100);
            this.tabPage7.Controls.Add(this.check_temp1);
            this.tabPage7.Controls.Add(this.check_temp2);
            this.tabPage7.Controls.Add(this.button190);
            this.tabPage7.Controls.Add(this.button191);
            this.tabPage7.Controls.Add(this.button188);
            this.tabPage7.Controls.Add(this.button187);
            this.tabPage7.Controls.Add(this.button189);
            this.tabPage7.Controls.Add(this.pictureBox19);
            this.tabPage7.Controls.Add(this.button168);
            this.tabPage7.Controls.Add(this.button167);
            this.tabPage7.Controls.Add(this.button169);
            this.tabPage7.Controls.Add(this.pictureBox14);
            this.tabPage7.Controls.Add(this.butt_g1);
            this.tabPage7.Controls.Add(this.butt_g2);
            this.tabPage7.Controls.Add(this.butt_g3);
            this.tabPage7.Controls.Add(this.butt_g4);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(1178, 610);
            this.tabPage7.TabIndex = 2;
            this.tabPage7.Text = "保护与告警";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // tabPage23
            // 
            this.tabPage23.Controls.Add(this.label333);
            this.tabPage23.Controls.Add(this.comboBox16);
            this.tabPage23.Controls.Add(this.button152);
            this.tabPage23.Controls.Add(this.button151);
            this.tabPage23.Controls.Add(this.label334);
            this.tabPage23.Controls.Add(this.textBox35);
            this.tabPage23.Controls.Add(this.button154);
            this.tabPage23.Controls.Add(this.button153);
            this.tabPage23.Controls.Add(this.label335);
            this.tabPage23.Controls.Add(this.comboBox11);
            this.tabPage23.Controls.Add(this.button157);
            this.tabPage23.Controls.Add(this.button156);
            this.tabPage23.Controls.Add(this.label336);
            this.tabPage23.Controls.Add(this.textBox37);
            this.tabPage23.Controls.Add(this.button160);
            this.tabPage23.Controls.Add(this.label337);
            this.tabPage23.Controls.Add(this.textBox38);
            this.tabPage23.Controls.Add(this.button161);
            this.tabPage23.Controls.Add(this.label338);
            this.tabPage23.Controls.Add(this.textBox46);
            this.tabPage23.Controls.Add(this.button162);
            this.tabPage23.Controls.Add(this.button155);
            this.tabPage23.Controls.Add(this.label339);
            this.tabPage23.Controls.Add(this.numericUpDown38);
            this.tabPage23.Controls.Add(this.label340);
            this.tabPage23.Controls.Add(this.textBox48);
            this.tabPage23.Controls.Add(this.button165);
            this.tabPage23.Controls.Add(this.button166);
            this.tabPage23.Controls.Add(this.label341);
            this.tabPage23.Controls.Add(this.textBox47);
            this.tabPage23.Controls.Add(this.button163);
            this.tabPage23.Controls.Add(this.button164);
            this.tabPage23.Controls.Add(this.label342);
            this.tabPage23.Controls.Add(this.textBox8);
            this.tabPage23.Controls.Add(this.button147);
            this.tabPage23.Controls.Add(this.button148);
            this.tabPage23.Controls.Add(this.label343);
            this.tabPage23.Controls.Add(this.textBox10);
            this.tabPage23.Controls.Add(this.button149);
            this.tabPage23.Controls.Add(this.button150);
            this.tabPage23.Controls.Add(this.label344);
            this.tabPage23.Controls.Add(this.textBox41);
            this.tabPage23.Controls.Add(this.button196);
            this.tabPage23.Controls.Add(this.button197);
            this.tabPage23.Controls.Add(this.label345);
            this.tabPage23.Controls.Add(this.numericUpDown16);
            this.tabPage23.Controls.Add(this.button175);
            this.tabPage23.Location = new System.Drawing.Point(4, 22);
            this.tabPage23.Name = "tabPage23";
            this.tabPage23.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage23.Size = new System.Drawing.Size(1178, 610);
            this.tabPage23.TabIndex = 3;
            this.tabPage23.Text = "姿态与采样系数";
            this.tabPage23.UseVisualStyleBackColor = true;
            this.tabPage23.Click += new System.EventHandler(this.tabPage23_Click);
            // 
            // tabPage28
            // 
            this.tabPage28.Controls.Add(this.but_pc0);
            this.tabPage28.Controls.Add(this.but_pc1);
            this.tabPage28.Controls.Add(this.but_pc2);
            this.tabPage28.Controls.Add(this.but_pc3);
            this.tabPage28.Controls.Add(this.but_pc4);
            this.tabPage28.Controls.Add(this.but_pc5);
            this.tabPage28.Controls.Add(this.but_pc6);
            this.tabPage28.Controls.Add(this.but_pc7);
            this.tabPage28.Controls.Add(this.but_pc8);
            this.tabPage28.Controls.Add(this.but_pc9);
            this.tabPage28.Controls.Add(this.but_pc10);
            this.tabPage28.Controls.Add(this.but_pc11);
            this.tabPage28.Controls.Add(this.but_pc12);
            this.tabPage28.Controls.Add(this.but_pc13);
            this.tabPage28.Controls.Add(this.but_pc14);
            this.tabPage28.Controls.Add(this.but_pc15);
            this.tabPage28.Controls.Add(this.but_pc16);
            this.tabPage28.Controls.Add(this.but_pc17);
            this.tabPage28.Controls.Add(this.but_pc18);
            this.tabPage28.Controls.Add(this.but_pc19);
            this.tabPage28.Controls.Add(this.but_pc20);
            this.tabPage28.Controls.Add(this.but_pc21);
            this.tabPage28.Controls.Add(this.but_pc22);
            this.tabPage28.Controls.Add(this.but_pc23);
            this.tabPage28.Controls.Add(this.but_pc24);
            this.tabPage28.Controls.Add(this.but_pc25);
            this.tabPage28.Controls.Add(this.but_pc26);
            this.tabPage28.Controls.Add(this.but_pc27);
            this.tabPage28.Controls.Add(this.but_pc28);
            this.tabPage28.Controls.Add(this.but_pc29);
            this.tabPage28.Controls.Add(this.but_pc30);
            this.tabPage28.Controls.Add(this.but_pc31);
            this.tabPage28.Controls.Add(this.label346);
            this.tabPage28.Controls.Add(this.comp_1);
            this.tabPage28.Controls.Add(this.label347);
            this.tabPage28.Controls.Add(this.comboBox9);
            this.tabPage28.Controls.Add(this.button15);
            this.tabPage28.Controls.Add(this.dvg);
            this.tabPage28.Controls.Add(this.label348);
            this.tabPage28.Controls.Add(this.text_bj1);
            this.tabPage28.Controls.Add(this.lab_bj1);
            this.tabPage28.Controls.Add(this.button23);
            this.tabPage28.Controls.Add(this.button22);
            this.tabPage28.Location = new System.Drawing.Point(4, 22);
            this.tabPage28.Name = "tabPage28";
            this.tabPage28.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage28.Size = new System.Drawing.Size(1178, 610);
            this.tabPage28.TabIndex = 4;
            this.tabPage28.Text = "电池包与并机";
            this.tabPage28.UseVisualStyleBackColor = true;
            // 
            // tabPage29
            // 
            this.tabPage29.Controls.Add(this.label226);
            this.tabPage29.Controls.Add(this.com_pc1);
            this.tabPage29.Controls.Add(this.button192);
            this.tabPage29.Controls.Add(this.button193);
            this.tabPage29.Controls.Add(this.label229);
            this.tabPage29.Controls.Add(this.com_pc2);
            this.tabPage29.Controls.Add(this.button195);
            this.tabPage29.Controls.Add(this.button194);
            this.tabPage29.Controls.Add(this.labp_6);
            this.tabPage29.Location = new System.Drawing.Point(4, 22);
            this.tabPage29.Name = "tabPage29";
            this.tabPage29.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage29.Size = new System.Drawing.Size(1178, 610);
            this.tabPage29.TabIndex = 5;
            this.tabPage29.Text = "F7–FA设置";
            this.tabPage29.UseVisualStyleBackColor = true;
            // 
            // label315
            // 
            this.label315.AutoSize = true;
            this.label315.Location = new System.Drawing.Point(15, 19);
            this.label315.Name = "label315";
            this.label315.Size = new System.Drawing.Size(29, 12);
            this.label315.TabIndex = 0;
            this.label315.Text = "SN码";
            // 
            // textBox28
            // 
            this.textBox28.Location = new System.Drawing.Point(115, 16);
            this.textBox28.MaxLength = 35;
            this.textBox28.Name = "textBox28";
            this.textBox28.Size = new System.Drawing.Size(260, 21);
            this.textBox28.TabIndex = 1;
            // 
            // button158
            // 
            this.button158.Location = new System.Drawing.Point(381, 15);
            this.button158.Name = "button158";
            this.button158.Size = new System.Drawing.Size(75, 23);
            this.button158.TabIndex = 2;
            this.button158.Text = "读取SN码";
            this.button158.UseVisualStyleBackColor = true;
            this.button158.Click += new System.EventHandler(this.button158_Click);
            // 
            // button159
            // 
            this.button159.Location = new System.Drawing.Point(462, 15);
            this.button159.Name = "button159";
            this.button159.Size = new System.Drawing.Size(75, 23);
            this.button159.TabIndex = 3;
            this.button159.Text = "写SN码";
            this.button159.UseVisualStyleBackColor = true;
            this.button159.Click += new System.EventHandler(this.button159_Click);
            // 
            // label316
            // 
            this.label316.AutoSize = true;
            this.label316.Location = new System.Drawing.Point(15, 49);
            this.label316.Name = "label316";
            this.label316.Size = new System.Drawing.Size(29, 12);
            this.label316.TabIndex = 4;
            this.label316.Text = "SN码";
            // 
            // textBox45
            // 
            this.textBox45.Location = new System.Drawing.Point(115, 46);
            this.textBox45.MaxLength = 35;
            this.textBox45.Name = "textBox45";
            this.textBox45.Size = new System.Drawing.Size(260, 21);
            this.textBox45.TabIndex = 5;
            this.textBox45.TextChanged += new System.EventHandler(this.textBox45_TextChanged);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(381, 50);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(0, 12);
            this.label53.TabIndex = 6;
            // 
            // label317
            // 
            this.label317.AutoSize = true;
            this.label317.Location = new System.Drawing.Point(15, 79);
            this.label317.Name = "label317";
            this.label317.Size = new System.Drawing.Size(29, 12);
            this.label317.TabIndex = 7;
            this.label317.Text = "密码";
            // 
            // textBox13
            // 
            this.textBox13.Location = new System.Drawing.Point(115, 76);
            this.textBox13.Name = "textBox13";
            this.textBox13.PasswordChar = '*';
            this.textBox13.Size = new System.Drawing.Size(260, 21);
            this.textBox13.TabIndex = 8;
            // 
            // button105
            // 
            this.button105.Location = new System.Drawing.Point(381, 75);
            this.button105.Name = "button105";
            this.button105.Size = new System.Drawing.Size(75, 23);
            this.button105.TabIndex = 9;
            this.button105.Text = "写入SN码";
            this.button105.UseVisualStyleBackColor = true;
            this.button105.Click += new System.EventHandler(this.button105_Click);
            // 
            // label318
            // 
            this.label318.AutoSize = true;
            this.label318.Location = new System.Drawing.Point(15, 109);
            this.label318.Name = "label318";
            this.label318.Size = new System.Drawing.Size(77, 12);
            this.label318.TabIndex = 10;
            this.label318.Text = "Batt_Modle码";
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(115, 106);
            this.textBox9.MaxLength = 20;
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(260, 21);
            this.textBox9.TabIndex = 11;
            // 
            // button16
            // 
            this.button16.Location = new System.Drawing.Point(381, 105);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(114, 23);
            this.button16.TabIndex = 12;
            this.button16.Text = "读取Batt_Modle码";
            this.button16.UseVisualStyleBackColor = true;
            this.button16.Click += new System.EventHandler(this.button16_Click);
            // 
            // button135
            // 
            this.button135.Location = new System.Drawing.Point(501, 105);
            this.button135.Name = "button135";
            this.button135.Size = new System.Drawing.Size(114, 23);
            this.button135.TabIndex = 13;
            this.button135.Text = "设置Batt_Modle码";
            this.button135.UseVisualStyleBackColor = true;
            this.button135.Click += new System.EventHandler(this.button135_Click);
            // 
            // label319
            // 
            this.label319.AutoSize = true;
            this.label319.Location = new System.Drawing.Point(15, 149);
            this.label319.Name = "label319";
            this.label319.Size = new System.Drawing.Size(35, 12);
            this.label319.TabIndex = 14;
            this.label319.Text = "条码1";
            // 
            // text_code1
            // 
            this.text_code1.Location = new System.Drawing.Point(115, 146);
            this.text_code1.Name = "text_code1";
            this.text_code1.ReadOnly = true;
            this.text_code1.Size = new System.Drawing.Size(150, 21);
            this.text_code1.TabIndex = 15;
            // 
            // label320
            // 
            this.label320.AutoSize = true;
            this.label320.Location = new System.Drawing.Point(15, 179);
            this.label320.Name = "label320";
            this.label320.Size = new System.Drawing.Size(35, 12);
            this.label320.TabIndex = 16;
            this.label320.Text = "条码2";
            // 
            // text_code2
            // 
            this.text_code2.Location = new System.Drawing.Point(115, 176);
            this.text_code2.Name = "text_code2";
            this.text_code2.ReadOnly = true;
            this.text_code2.Size = new System.Drawing.Size(40, 21);
            this.text_code2.TabIndex = 17;
            // 
            // label321
            // 
            this.label321.AutoSize = true;
            this.label321.Location = new System.Drawing.Point(15, 209);
            this.label321.Name = "label321";
            this.label321.Size = new System.Drawing.Size(35, 12);
            this.label321.TabIndex = 18;
            this.label321.Text = "条码3";
            // 
            // text_code3
            // 
            this.text_code3.Location = new System.Drawing.Point(115, 206);
            this.text_code3.Name = "text_code3";
            this.text_code3.ReadOnly = true;
            this.text_code3.Size = new System.Drawing.Size(150, 21);
            this.text_code3.TabIndex = 19;
            // 
            // label322
            // 
            this.label322.AutoSize = true;
            this.label322.Location = new System.Drawing.Point(15, 239);
            this.label322.Name = "label322";
            this.label322.Size = new System.Drawing.Size(35, 12);
            this.label322.TabIndex = 20;
            this.label322.Text = "条码4";
            // 
            // text_code4
            // 
            this.text_code4.Location = new System.Drawing.Point(115, 236);
            this.text_code4.Name = "text_code4";
            this.text_code4.ReadOnly = true;
            this.text_code4.Size = new System.Drawing.Size(40, 21);
            this.text_code4.TabIndex = 21;
            // 
            // label323
            // 
            this.label323.AutoSize = true;
            this.label323.Location = new System.Drawing.Point(15, 269);
            this.label323.Name = "label323";
            this.label323.Size = new System.Drawing.Size(35, 12);
            this.label323.TabIndex = 22;
            this.label323.Text = "条码5";
            // 
            // text_code5
            // 
            this.text_code5.Location = new System.Drawing.Point(115, 266);
            this.text_code5.Name = "text_code5";
            this.text_code5.ReadOnly = true;
            this.text_code5.Size = new System.Drawing.Size(40, 21);
            this.text_code5.TabIndex = 23;
            // 
            // label324
            // 
            this.label324.AutoSize = true;
            this.label324.Location = new System.Drawing.Point(15, 299);
            this.label324.Name = "label324";
            this.label324.Size = new System.Drawing.Size(35, 12);
            this.label324.TabIndex = 24;
            this.label324.Text = "条码6";
            // 
            // text_code6
            // 
            this.text_code6.Location = new System.Drawing.Point(115, 296);
            this.text_code6.Name = "text_code6";
            this.text_code6.ReadOnly = true;
            this.text_code6.Size = new System.Drawing.Size(143, 21);
            this.text_code6.TabIndex = 25;
            // 
            // but_code6
            // 
            this.but_code6.Location = new System.Drawing.Point(115, 325);
            this.but_code6.Name = "but_code6";
            this.but_code6.Size = new System.Drawing.Size(75, 23);
            this.but_code6.TabIndex = 26;
            this.but_code6.Text = "读条码";
            this.but_code6.UseVisualStyleBackColor = true;
            this.but_code6.Click += new System.EventHandler(this.but_code6_Click);
            // 
            // but_code8
            // 
            this.but_code8.Location = new System.Drawing.Point(196, 325);
            this.but_code8.Name = "but_code8";
            this.but_code8.Size = new System.Drawing.Size(75, 23);
            this.but_code8.TabIndex = 27;
            this.but_code8.Text = "读取条码";
            this.but_code8.UseVisualStyleBackColor = true;
            this.but_code8.Click += new System.EventHandler(this.but_code8_Click);
            // 
            // label325
            // 
            this.label325.AutoSize = true;
            this.label325.Location = new System.Drawing.Point(15, 359);
            this.label325.Name = "label325";
            this.label325.Size = new System.Drawing.Size(41, 12);
            this.label325.TabIndex = 28;
            this.label325.Text = "SN条码";
            // 
            // text_code7
            // 
            this.text_code7.Location = new System.Drawing.Point(115, 356);
            this.text_code7.Name = "text_code7";
            this.text_code7.ReadOnly = true;
            this.text_code7.Size = new System.Drawing.Size(230, 21);
            this.text_code7.TabIndex = 29;
            // 
            // but_code10
            // 
            this.but_code10.Location = new System.Drawing.Point(351, 355);
            this.but_code10.Name = "but_code10";
            this.but_code10.Size = new System.Drawing.Size(78, 23);
            this.but_code10.TabIndex = 30;
            this.but_code10.Text = "读取SN条码";
            this.but_code10.UseVisualStyleBackColor = true;
            this.but_code10.Click += new System.EventHandler(this.but_code10_Click);
            // 
            // label326
            // 
            this.label326.AutoSize = true;
            this.label326.Location = new System.Drawing.Point(15, 19);
            this.label326.Name = "label326";
            this.label326.Size = new System.Drawing.Size(89, 12);
            this.label326.TabIndex = 0;
            this.label326.Text = "远程服务器地址";
            // 
            // text_ip1
            // 
            this.text_ip1.Location = new System.Drawing.Point(145, 16);
            this.text_ip1.Name = "text_ip1";
            this.text_ip1.Size = new System.Drawing.Size(40, 21);
            this.text_ip1.TabIndex = 1;
            // 
            // text_ip2
            // 
            this.text_ip2.Location = new System.Drawing.Point(191, 16);
            this.text_ip2.Name = "text_ip2";
            this.text_ip2.Size = new System.Drawing.Size(40, 21);
            this.text_ip2.TabIndex = 2;
            // 
            // text_ip3
            // 
            this.text_ip3.Location = new System.Drawing.Point(237, 16);
            this.text_ip3.Name = "text_ip3";
            this.text_ip3.Size = new System.Drawing.Size(40, 21);
            this.text_ip3.TabIndex = 3;
            // 
            // text_ip4
            // 
            this.text_ip4.Location = new System.Drawing.Point(283, 16);
            this.text_ip4.Name = "text_ip4";
            this.text_ip4.Size = new System.Drawing.Size(40, 21);
            this.text_ip4.TabIndex = 4;
            // 
            // button85
            // 
            this.button85.Location = new System.Drawing.Point(329, 15);
            this.button85.Name = "button85";
            this.button85.Size = new System.Drawing.Size(126, 23);
            this.button85.TabIndex = 5;
            this.button85.Text = "读取远程服务器地址";
            this.button85.UseVisualStyleBackColor = true;
            this.button85.Click += new System.EventHandler(this.button85_Click);
            // 
            // button84
            // 
            this.button84.Location = new System.Drawing.Point(461, 15);
            this.button84.Name = "button84";
            this.button84.Size = new System.Drawing.Size(126, 23);
            this.button84.TabIndex = 6;
            this.button84.Text = "设置远程服务器地址";
            this.button84.UseVisualStyleBackColor = true;
            this.button84.Click += new System.EventHandler(this.button84_Click);
            // 
            // label327
            // 
            this.label327.AutoSize = true;
            this.label327.Location = new System.Drawing.Point(15, 49);
            this.label327.Name = "label327";
            this.label327.Size = new System.Drawing.Size(89, 12);
            this.label327.TabIndex = 7;
            this.label327.Text = "远程服务器端口";
            // 
            // text_ip5
            // 
            this.text_ip5.Location = new System.Drawing.Point(145, 46);
            this.text_ip5.Name = "text_ip5";
            this.text_ip5.Size = new System.Drawing.Size(100, 21);
            this.text_ip5.TabIndex = 8;
            // 
            // button83
            // 
            this.button83.Location = new System.Drawing.Point(251, 45);
            this.button83.Name = "button83";
            this.button83.Size = new System.Drawing.Size(126, 23);
            this.button83.TabIndex = 9;
            this.button83.Text = "读取远程服务器端口";
            this.button83.UseVisualStyleBackColor = true;
            this.button83.Click += new System.EventHandler(this.button83_Click);
            // 
            // button82
            // 
            this.button82.Location = new System.Drawing.Point(383, 45);
            this.button82.Name = "button82";
            this.button82.Size = new System.Drawing.Size(126, 23);
            this.button82.TabIndex = 10;
            this.button82.Text = "设置远程服务器端口";
            this.button82.UseVisualStyleBackColor = true;
            this.button82.Click += new System.EventHandler(this.button82_Click);
            // 
            // label328
            // 
            this.label328.AutoSize = true;
            this.label328.Location = new System.Drawing.Point(15, 79);
            this.label328.Name = "label328";
            this.label328.Size = new System.Drawing.Size(101, 12);
            this.label328.TabIndex = 11;
            this.label328.Text = "通信超时上锁时间";
            // 
            // textBox23
            // 
            this.textBox23.Location = new System.Drawing.Point(145, 76);
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new System.Drawing.Size(100, 21);
            this.textBox23.TabIndex = 12;
            // 
            // button173
            // 
            this.button173.Location = new System.Drawing.Point(251, 75);
            this.button173.Name = "button173";
            this.button173.Size = new System.Drawing.Size(138, 23);
            this.button173.TabIndex = 13;
            this.button173.Text = "读取通信超时上锁时间";
            this.button173.UseVisualStyleBackColor = true;
            this.button173.Click += new System.EventHandler(this.button173_Click);
            // 
            // button174
            // 
            this.button174.Location = new System.Drawing.Point(395, 75);
            this.button174.Name = "button174";
            this.button174.Size = new System.Drawing.Size(138, 23);
            this.button174.TabIndex = 14;
            this.button174.Text = "设置通信超时上锁时间";
            this.button174.UseVisualStyleBackColor = true;
            this.button174.Click += new System.EventHandler(this.button174_Click);
            // 
            // label329
            // 
            this.label329.AutoSize = true;
            this.label329.Location = new System.Drawing.Point(15, 109);
            this.label329.Name = "label329";
            this.label329.Size = new System.Drawing.Size(101, 12);
            this.label329.TabIndex = 15;
            this.label329.Text = "设置通讯轮询命令";
            // 
            // button139
            // 
            this.button139.Location = new System.Drawing.Point(145, 105);
            this.button139.Name = "button139";
            this.button139.Size = new System.Drawing.Size(75, 23);
            this.button139.TabIndex = 16;
            this.button139.Text = "开 启";
            this.button139.UseVisualStyleBackColor = true;
            this.button139.Click += new System.EventHandler(this.button139_Click);
            // 
            // label330
            // 
            this.label330.AutoSize = true;
            this.label330.Location = new System.Drawing.Point(15, 139);
            this.label330.Name = "label330";
            this.label330.Size = new System.Drawing.Size(53, 12);
            this.label330.TabIndex = 17;
            this.label330.Text = "循环次数";
            // 
            // textBox44
            // 
            this.textBox44.Location = new System.Drawing.Point(145, 136);
            this.textBox44.Name = "textBox44";
            this.textBox44.Size = new System.Drawing.Size(100, 21);
            this.textBox44.TabIndex = 18;
            // 
            // button199
            // 
            this.button199.Location = new System.Drawing.Point(251, 135);
            this.button199.Name = "button199";
            this.button199.Size = new System.Drawing.Size(90, 23);
            this.button199.TabIndex = 19;
            this.button199.Text = "读取循环次数";
            this.button199.UseVisualStyleBackColor = true;
            this.button199.Click += new System.EventHandler(this.button199_Click);
            // 
            // button200
            // 
            this.button200.Location = new System.Drawing.Point(347, 135);
            this.button200.Name = "button200";
            this.button200.Size = new System.Drawing.Size(90, 23);
            this.button200.TabIndex = 20;
            this.button200.Text = "设置循环次数";
            this.button200.UseVisualStyleBackColor = true;
            this.button200.Click += new System.EventHandler(this.button200_Click);
            // 
            // label331
            // 
            this.label331.AutoSize = true;
            this.label331.Location = new System.Drawing.Point(15, 169);
            this.label331.Name = "label331";
            this.label331.Size = new System.Drawing.Size(65, 12);
            this.label331.TabIndex = 21;
            this.label331.Text = "SOC开始(%)";
            // 
            // textBox43
            // 
            this.textBox43.Location = new System.Drawing.Point(145, 166);
            this.textBox43.Name = "textBox43";
            this.textBox43.Size = new System.Drawing.Size(100, 21);
            this.textBox43.TabIndex = 22;
            // 
            // button201
            // 
            this.button201.Location = new System.Drawing.Point(251, 165);
            this.button201.Name = "button201";
            this.button201.Size = new System.Drawing.Size(75, 23);
            this.button201.TabIndex = 23;
            this.button201.Text = "读取SOC";
            this.button201.UseVisualStyleBackColor = true;
            this.button201.Click += new System.EventHandler(this.button201_Click);
            // 
            // button202
            // 
            this.button202.Location = new System.Drawing.Point(332, 165);
            this.button202.Name = "button202";
            this.button202.Size = new System.Drawing.Size(75, 23);
            this.button202.TabIndex = 24;
            this.button202.Text = "设置SOC";
            this.button202.UseVisualStyleBackColor = true;
            this.button202.Click += new System.EventHandler(this.button202_Click);
            // 
            // label332
            // 
            this.label332.AutoSize = true;
            this.label332.Location = new System.Drawing.Point(15, 199);
            this.label332.Name = "label332";
            this.label332.Size = new System.Drawing.Size(65, 12);
            this.label332.TabIndex = 25;
            this.label332.Text = "SOC停止(%)";
            // 
            // textBox42
            // 
            this.textBox42.Location = new System.Drawing.Point(145, 196);
            this.textBox42.Name = "textBox42";
            this.textBox42.Size = new System.Drawing.Size(100, 21);
            this.textBox42.TabIndex = 26;
            // 
            // check_P01
            // 
            this.check_P01.AutoSize = true;
            this.check_P01.Location = new System.Drawing.Point(15, 15);
            this.check_P01.Name = "check_P01";
            this.check_P01.Size = new System.Drawing.Size(54, 16);
            this.check_P01.TabIndex = 0;
            this.check_P01.Text = "保护1";
            this.check_P01.UseVisualStyleBackColor = true;
            // 
            // check_P02
            // 
            this.check_P02.AutoSize = true;
            this.check_P02.Location = new System.Drawing.Point(105, 15);
            this.check_P02.Name = "check_P02";
            this.check_P02.Size = new System.Drawing.Size(54, 16);
            this.check_P02.TabIndex = 1;
            this.check_P02.Text = "保护2";
            this.check_P02.UseVisualStyleBackColor = true;
            // 
            // check_P03
            // 
            this.check_P03.AutoSize = true;
            this.check_P03.Location = new System.Drawing.Point(195, 15);
            this.check_P03.Name = "check_P03";
            this.check_P03.Size = new System.Drawing.Size(54, 16);
            this.check_P03.TabIndex = 2;
            this.check_P03.Text = "保护3";
            this.check_P03.UseVisualStyleBackColor = true;
            // 
            // check_P04
            // 
            this.check_P04.AutoSize = true;
            this.check_P04.Location = new System.Drawing.Point(285, 15);
            this.check_P04.Name = "check_P04";
            this.check_P04.Size = new System.Drawing.Size(54, 16);
            this.check_P04.TabIndex = 3;
            this.check_P04.Text = "保护4";
            this.check_P04.UseVisualStyleBackColor = true;
            // 
            // check_P05
            // 
            this.check_P05.AutoSize = true;
            this.check_P05.Location = new System.Drawing.Point(15, 40);
            this.check_P05.Name = "check_P05";
            this.check_P05.Size = new System.Drawing.Size(54, 16);
            this.check_P05.TabIndex = 4;
            this.check_P05.Text = "保护5";
            this.check_P05.UseVisualStyleBackColor = true;
            // 
            // check_P06
            // 
            this.check_P06.AutoSize = true;
            this.check_P06.Location = new System.Drawing.Point(105, 40);
            this.check_P06.Name = "check_P06";
            this.check_P06.Size = new System.Drawing.Size(54, 16);
            this.check_P06.TabIndex = 5;
            this.check_P06.Text = "保护6";
            this.check_P06.UseVisualStyleBackColor = true;
            // 
            // check_P07
            // 
            this.check_P07.AutoSize = true;
            this.check_P07.Location = new System.Drawing.Point(195, 40);
            this.check_P07.Name = "check_P07";
            this.check_P07.Size = new System.Drawing.Size(54, 16);
            this.check_P07.TabIndex = 6;
            this.check_P07.Text = "保护7";
            this.check_P07.UseVisualStyleBackColor = true;
            // 
            // check_P08
            // 
            this.check_P08.AutoSize = true;
            this.check_P08.Location = new System.Drawing.Point(285, 40);
            this.check_P08.Name = "check_P08";
            this.check_P08.Size = new System.Drawing.Size(54, 16);
            this.check_P08.TabIndex = 7;
            this.check_P08.Text = "保护8";
            this.check_P08.UseVisualStyleBackColor = true;
            // 
            // check_P09
            // 
            this.check_P09.AutoSize = true;
            this.check_P09.Location = new System.Drawing.Point(15, 65);
            this.check_P09.Name = "check_P09";
            this.check_P09.Size = new System.Drawing.Size(54, 16);
            this.check_P09.TabIndex = 8;
            this.check_P09.Text = "保护9";
            this.check_P09.UseVisualStyleBackColor = true;
            // 
            // check_P10
            // 
            this.check_P10.AutoSize = true;
            this.check_P10.Location = new System.Drawing.Point(105, 65);
            this.check_P10.Name = "check_P10";
            this.check_P10.Size = new System.Drawing.Size(60, 16);
            this.check_P10.TabIndex = 9;
            this.check_P10.Text = "保护10";
            this.check_P10.UseVisualStyleBackColor = true;
            // 
            // check_P11
            // 
            this.check_P11.AutoSize = true;
            this.check_P11.Location = new System.Drawing.Point(195, 65);
            this.check_P11.Name = "check_P11";
            this.check_P11.Size = new System.Drawing.Size(60, 16);
            this.check_P11.TabIndex = 10;
            this.check_P11.Text = "保护11";
            this.check_P11.UseVisualStyleBackColor = true;
            // 
            // check_P12
            // 
            this.check_P12.AutoSize = true;
            this.check_P12.Location = new System.Drawing.Point(285, 65);
            this.check_P12.Name = "check_P12";
            this.check_P12.Size = new System.Drawing.Size(60, 16);
            this.check_P12.TabIndex = 11;
            this.check_P12.Text = "保护12";
            this.check_P12.UseVisualStyleBackColor = true;
            // 
            // check_P13
            // 
            this.check_P13.AutoSize = true;
            this.check_P13.Location = new System.Drawing.Point(15, 90);
            this.check_P13.Name = "check_P13";
            this.check_P13.Size = new System.Drawing.Size(60, 16);
            this.check_P13.TabIndex = 12;
            this.check_P13.Text = "保护13";
            this.check_P13.UseVisualStyleBackColor = true;
            // 
            // check_P14
            // 
            this.check_P14.AutoSize = true;
            this.check_P14.Location = new System.Drawing.Point(105, 90);
            this.check_P14.Name = "check_P14";
            this.check_P14.Size = new System.Drawing.Size(60, 16);
            this.check_P14.TabIndex = 13;
            this.check_P14.Text = "保护14";
            this.check_P14.UseVisualStyleBackColor = true;
            // 
            // check_P15
            // 
            this.check_P15.AutoSize = true;
            this.check_P15.Location = new System.Drawing.Point(195, 90);
            this.check_P15.Name = "check_P15";
            this.check_P15.Size = new System.Drawing.Size(60, 16);
            this.check_P15.TabIndex = 14;
            this.check_P15.Text = "保护15";
            this.check_P15.UseVisualStyleBackColor = true;
            // 
            // check_P16
            // 
            this.check_P16.AutoSize = true;
            this.check_P16.Location = new System.Drawing.Point(285, 90);
            this.check_P16.Name = "check_P16";
            this.check_P16.Size = new System.Drawing.Size(60, 16);
            this.check_P16.TabIndex = 15;
            this.check_P16.Text = "保护16";
            this.check_P16.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(15, 119);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(48, 16);
            this.checkBox2.TabIndex = 16;
            this.checkBox2.Text = "全选";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Click += new System.EventHandler(this.checkBox2_Click);
            // 
            // button101
            // 
            this.button101.Location = new System.Drawing.Point(105, 115);
            this.button101.Name = "button101";
            this.button101.Size = new System.Drawing.Size(138, 23);
            this.button101.TabIndex = 17;
            this.button101.Text = "读取保护参数配置状态";
            this.button101.UseVisualStyleBackColor = true;
            this.button101.Click += new System.EventHandler(this.button101_Click);
            // 
            // button136
            // 
            this.button136.Location = new System.Drawing.Point(249, 115);
            this.button136.Name = "button136";
            this.button136.Size = new System.Drawing.Size(138, 23);
            this.button136.TabIndex = 18;
            this.button136.Text = "设置保护参数配置状态";
            this.button136.UseVisualStyleBackColor = true;
            this.button136.Click += new System.EventHandler(this.button136_Click);
            // 
            // check_a01
            // 
            this.check_a01.AutoSize = true;
            this.check_a01.Location = new System.Drawing.Point(15, 160);
            this.check_a01.Name = "check_a01";
            this.check_a01.Size = new System.Drawing.Size(54, 16);
            this.check_a01.TabIndex = 19;
            this.check_a01.Text = "告警1";
            this.check_a01.UseVisualStyleBackColor = true;
            // 
            // check_a02
            // 
            this.check_a02.AutoSize = true;
            this.check_a02.Location = new System.Drawing.Point(105, 160);
            this.check_a02.Name = "check_a02";
            this.check_a02.Size = new System.Drawing.Size(54, 16);
            this.check_a02.TabIndex = 20;
            this.check_a02.Text = "告警2";
            this.check_a02.UseVisualStyleBackColor = true;
            // 
            // check_a03
            // 
            this.check_a03.AutoSize = true;
            this.check_a03.Location = new System.Drawing.Point(195, 160);
            this.check_a03.Name = "check_a03";
            this.check_a03.Size = new System.Drawing.Size(54, 16);
            this.check_a03.TabIndex = 21;
            this.check_a03.Text = "告警3";
            this.check_a03.UseVisualStyleBackColor = true;
            // 
            // check_a04
            // 
            this.check_a04.AutoSize = true;
            this.check_a04.Location = new System.Drawing.Point(285, 160);
            this.check_a04.Name = "check_a04";
            this.check_a04.Size = new System.Drawing.Size(54, 16);
            this.check_a04.TabIndex = 22;
            this.check_a04.Text = "告警4";
            this.check_a04.UseVisualStyleBackColor = true;
            // 
            // check_a05
            // 
            this.check_a05.AutoSize = true;
            this.check_a05.Location = new System.Drawing.Point(15, 185);
            this.check_a05.Name = "check_a05";
            this.check_a05.Size = new System.Drawing.Size(54, 16);
            this.check_a05.TabIndex = 23;
            this.check_a05.Text = "告警5";
            this.check_a05.UseVisualStyleBackColor = true;
            // 
            // check_a06
            // 
            this.check_a06.AutoSize = true;
            this.check_a06.Location = new System.Drawing.Point(105, 185);
            this.check_a06.Name = "check_a06";
            this.check_a06.Size = new System.Drawing.Size(54, 16);
            this.check_a06.TabIndex = 24;
            this.check_a06.Text = "告警6";
            this.check_a06.UseVisualStyleBackColor = true;
            // 
            // check_a07
            // 
            this.check_a07.AutoSize = true;
            this.check_a07.Location = new System.Drawing.Point(195, 185);
            this.check_a07.Name = "check_a07";
            this.check_a07.Size = new System.Drawing.Size(54, 16);
            this.check_a07.TabIndex = 25;
            this.check_a07.Text = "告警7";
            this.check_a07.UseVisualStyleBackColor = true;
            // 
            // check_a08
            // 
            this.check_a08.AutoSize = true;
            this.check_a08.Location = new System.Drawing.Point(285, 185);
            this.check_a08.Name = "check_a08";
            this.check_a08.Size = new System.Drawing.Size(54, 16);
            this.check_a08.TabIndex = 26;
            this.check_a08.Text = "告警8";
            this.check_a08.UseVisualStyleBackColor = true;
            // 
            // check_a09
            // 
            this.check_a09.AutoSize = true;
            this.check_a09.Location = new System.Drawing.Point(15, 210);
            this.check_a09.Name = "check_a09";
            this.check_a09.Size = new System.Drawing.Size(54, 16);
            this.check_a09.TabIndex = 27;
            this.check_a09.Text = "告警9";
            this.check_a09.UseVisualStyleBackColor = true;
            // 
            // check_a10
            // 
            this.check_a10.AutoSize = true;
            this.check_a10.Location = new System.Drawing.Point(105, 210);
            this.check_a10.Name = "check_a10";
            this.check_a10.Size = new System.Drawing.Size(60, 16);
            this.check_a10.TabIndex = 28;
            this.check_a10.Text = "告警10";
            this.check_a10.UseVisualStyleBackColor = true;
            // 
            // check_a11
            // 
            this.check_a11.AutoSize = true;
            this.check_a11.Location = new System.Drawing.Point(195, 210);
            this.check_a11.Name = "check_a11";
            this.check_a11.Size = new System.Drawing.Size(60, 16);
            this.check_a11.TabIndex = 29;
            this.check_a11.Text = "告警11";
            this.check_a11.UseVisualStyleBackColor = true;
            // 
            // check_a12
            // 
            this.check_a12.AutoSize = true;
            this.check_a12.Location = new System.Drawing.Point(285, 210);
            this.check_a12.Name = "check_a12";
            this.check_a12.Size = new System.Drawing.Size(60, 16);
            this.check_a12.TabIndex = 30;
            this.check_a12.Text = "告警12";
            this.check_a12.UseVisualStyleBackColor = true;
            // 
            // check_a13
            // 
            this.check_a13.AutoSize = true;
            this.check_a13.Location = new System.Drawing.Point(15, 235);
            this.check_a13.Name = "check_a13";
            this.check_a13.Size = new System.Drawing.Size(60, 16);
            this.check_a13.TabIndex = 31;
            this.check_a13.Text = "告警13";
            this.check_a13.UseVisualStyleBackColor = true;
            // 
            // check_a14
            // 
            this.check_a14.AutoSize = true;
            this.check_a14.Location = new System.Drawing.Point(105, 235);
            this.check_a14.Name = "check_a14";
            this.check_a14.Size = new System.Drawing.Size(60, 16);
            this.check_a14.TabIndex = 32;
            this.check_a14.Text = "告警14";
            this.check_a14.UseVisualStyleBackColor = true;
            // 
            // check_a15
            // 
            this.check_a15.AutoSize = true;
            this.check_a15.Location = new System.Drawing.Point(195, 235);
            this.check_a15.Name = "check_a15";
            this.check_a15.Size = new System.Drawing.Size(60, 16);
            this.check_a15.TabIndex = 33;
            this.check_a15.Text = "告警15";
            this.check_a15.UseVisualStyleBackColor = true;
            // 
            // check_a16
            // 
            this.check_a16.AutoSize = true;
            this.check_a16.Location = new System.Drawing.Point(285, 235);
            this.check_a16.Name = "check_a16";
            this.check_a16.Size = new System.Drawing.Size(60, 16);
            this.check_a16.TabIndex = 34;
            this.check_a16.Text = "告警16";
            this.check_a16.UseVisualStyleBackColor = true;
            // 
            // checkBox10
            // 
            this.checkBox10.AutoSize = true;
            this.checkBox10.Location = new System.Drawing.Point(15, 264);
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Size = new System.Drawing.Size(48, 16);
            this.checkBox10.TabIndex = 35;
            this.checkBox10.Text = "全选";
            this.checkBox10.UseVisualStyleBackColor = true;
            this.checkBox10.Click += new System.EventHandler(this.checkBox10_Click);
            // 
            // button104
            // 
            this.button104.Location = new System.Drawing.Point(105, 260);
            this.button104.Name = "button104";
            this.button104.Size = new System.Drawing.Size(138, 23);
            this.button104.TabIndex = 36;
            this.button104.Text = "读取告警参数配置状态";
            this.button104.UseVisualStyleBackColor = true;
            this.button104.Click += new System.EventHandler(this.button101_Click);
            // 
            // button100
            // 
            this.button100.Location = new System.Drawing.Point(249, 260);
            this.button100.Name = "button100";
            this.button100.Size = new System.Drawing.Size(138, 23);
            this.button100.TabIndex = 37;
            this.button100.Text = "设置告警参数配置状态";
            this.button100.UseVisualStyleBackColor = true;
            this.button100.Click += new System.EventHandler(this.button136_Click);
            // 
            // check_temp1
            // 
            this.check_temp1.AutoSize = true;
            this.check_temp1.Location = new System.Drawing.Point(600, 19);
            this.check_temp1.Name = "check_temp1";
            this.check_temp1.Size = new System.Drawing.Size(102, 16);
            this.check_temp1.TabIndex = 38;
            this.check_temp1.Text = "环境温度保护1";
            this.check_temp1.UseVisualStyleBackColor = true;
            // 
            // check_temp2
            // 
            this.check_temp2.AutoSize = true;
            this.check_temp2.Location = new System.Drawing.Point(712, 19);
            this.check_temp2.Name = "check_temp2";
            this.check_temp2.Size = new System.Drawing.Size(102, 16);
            this.check_temp2.TabIndex = 39;
            this.check_temp2.Text = "环境温度保护2";
            this.check_temp2.UseVisualStyleBackColor = true;
            // 
            // button190
            // 
            this.button190.Location = new System.Drawing.Point(600, 45);
            this.button190.Name = "button190";
            this.button190.Size = new System.Drawing.Size(114, 23);
            this.button190.TabIndex = 40;
            this.button190.Text = "读取环境温度保护";
            this.button190.UseVisualStyleBackColor = true;
            this.button190.Click += new System.EventHandler(this.button190_Click);
            // 
            // button191
            // 
            this.button191.Location = new System.Drawing.Point(720, 45);
            this.button191.Name = "button191";
            this.button191.Size = new System.Drawing.Size(114, 23);
            this.button191.TabIndex = 41;
            this.button191.Text = "设置环境温度保护";
            this.button191.UseVisualStyleBackColor = true;
            this.button191.Click += new System.EventHandler(this.button191_Click);
            // 
            // button188
            // 
            this.button188.Location = new System.Drawing.Point(600, 90);
            this.button188.Name = "button188";
            this.button188.Size = new System.Drawing.Size(90, 23);
            this.button188.TabIndex = 42;
            this.button188.Text = "使能声光告警";
            this.button188.UseVisualStyleBackColor = true;
            this.button188.Click += new System.EventHandler(this.button188_Click);
            // 
            // button187
            // 
            this.button187.Location = new System.Drawing.Point(696, 90);
            this.button187.Name = "button187";
            this.button187.Size = new System.Drawing.Size(90, 23);
            this.button187.TabIndex = 43;
            this.button187.Text = "关闭声光告警";
            this.button187.UseVisualStyleBackColor = true;
            this.button187.Click += new System.EventHandler(this.button187_Click);
            // 
            // button189
            // 
            this.button189.Location = new System.Drawing.Point(792, 90);
            this.button189.Name = "button189";
            this.button189.Size = new System.Drawing.Size(90, 23);
            this.button189.TabIndex = 44;
            this.button189.Text = "读取声光告警";
            this.button189.UseVisualStyleBackColor = true;
            this.button189.Click += new System.EventHandler(this.button189_Click);
            // 
            // pictureBox19
            // 
            this.pictureBox19.Image = global::dalrimex.Properties.Resources.gray;
            this.pictureBox19.Location = new System.Drawing.Point(888, 90);
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.Size = new System.Drawing.Size(30, 23);
            this.pictureBox19.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox19.TabIndex = 45;
            this.pictureBox19.TabStop = false;
            // 
            // button168
            // 
            this.button168.Location = new System.Drawing.Point(600, 135);
            this.button168.Name = "button168";
            this.button168.Size = new System.Drawing.Size(138, 23);
            this.button168.TabIndex = 46;
            this.button168.Text = "总压过高限流模式打开";
            this.button168.UseVisualStyleBackColor = true;
            this.button168.Click += new System.EventHandler(this.button168_Click);
            // 
            // button167
            // 
            this.button167.Location = new System.Drawing.Point(744, 135);
            this.button167.Name = "button167";
            this.button167.Size = new System.Drawing.Size(138, 23);
            this.button167.TabIndex = 47;
            this.button167.Text = "总压过高限流模式关闭";
            this.button167.UseVisualStyleBackColor = true;
            this.button167.Click += new System.EventHandler(this.button168_Click);
            // 
            // button169
            // 
            this.button169.Location = new System.Drawing.Point(600, 165);
            this.button169.Name = "button169";
            this.button169.Size = new System.Drawing.Size(138, 23);
            this.button169.TabIndex = 48;
            this.button169.Text = "读取总压过高限流模式";
            this.button169.UseVisualStyleBackColor = true;
            this.button169.Click += new System.EventHandler(this.button169_Click);
            // 
            // pictureBox14
            // 
            this.pictureBox14.Image = global::dalrimex.Properties.Resources.gray;
            this.pictureBox14.Location = new System.Drawing.Point(744, 165);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(30, 23);
            this.pictureBox14.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox14.TabIndex = 49;
            this.pictureBox14.TabStop = false;
            // 
            // butt_g1
            // 
            this.butt_g1.Location = new System.Drawing.Point(600, 210);
            this.butt_g1.Name = "butt_g1";
            this.butt_g1.Size = new System.Drawing.Size(84, 23);
            this.butt_g1.TabIndex = 50;
            this.butt_g1.Text = "干接点1闭合";
            this.butt_g1.UseVisualStyleBackColor = true;
            this.butt_g1.Click += new System.EventHandler(this.butt_g1_Click);
            // 
            // butt_g2
            // 
            this.butt_g2.Location = new System.Drawing.Point(690, 210);
            this.butt_g2.Name = "butt_g2";
            this.butt_g2.Size = new System.Drawing.Size(84, 23);
            this.butt_g2.TabIndex = 51;
            this.butt_g2.Text = "干接点1断开";
            this.butt_g2.UseVisualStyleBackColor = true;
            this.butt_g2.Click += new System.EventHandler(this.butt_g1_Click);
            // 
            // butt_g3
            // 
            this.butt_g3.Location = new System.Drawing.Point(780, 210);
            this.butt_g3.Name = "butt_g3";
            this.butt_g3.Size = new System.Drawing.Size(84, 23);
            this.butt_g3.TabIndex = 52;
            this.butt_g3.Text = "干接点2闭合";
            this.butt_g3.UseVisualStyleBackColor = true;
            this.butt_g3.Click += new System.EventHandler(this.butt_g1_Click);
            // 
            // butt_g4
            // 
            this.butt_g4.Location = new System.Drawing.Point(870, 210);
            this.butt_g4.Name = "butt_g4";
            this.butt_g4.Size = new System.Drawing.Size(84, 23);
            this.butt_g4.TabIndex = 53;
            this.butt_g4.Text = "干接点2断开";
            this.butt_g4.UseVisualStyleBackColor = true;
            this.butt_g4.Click += new System.EventHandler(this.butt_g1_Click);
            // 
            // label333
            // 
            this.label333.AutoSize = true;
            this.label333.Location = new System.Drawing.Point(15, 19);
            this.label333.Name = "label333";
            this.label333.Size = new System.Drawing.Size(71, 12);
            this.label333.TabIndex = 0;
            this.label333.Text = "X轴复原指标";
            // 
            // comboBox16
            // 
            this.comboBox16.FormattingEnabled = true;
            this.comboBox16.Location = new System.Drawing.Point(115, 16);
            this.comboBox16.Name = "comboBox16";
            this.comboBox16.Size = new System.Drawing.Size(80, 20);
            this.comboBox16.TabIndex = 1;
            // 
            // button152
            // 
            this.button152.Location = new System.Drawing.Point(201, 15);
            this.button152.Name = "button152";
            this.button152.Size = new System.Drawing.Size(108, 23);
            this.button152.TabIndex = 2;
            this.button152.Text = "读取X轴复原指标";
            this.button152.UseVisualStyleBackColor = true;
            this.button152.Click += new System.EventHandler(this.button152_Click);
            // 
            // button151
            // 
            this.button151.Location = new System.Drawing.Point(315, 15);
            this.button151.Name = "button151";
            this.button151.Size = new System.Drawing.Size(108, 23);
            this.button151.TabIndex = 3;
            this.button151.Text = "设置X轴复原指标";
            this.button151.UseVisualStyleBackColor = true;
            this.button151.Click += new System.EventHandler(this.button151_Click);
            // 
            // label334
            // 
            this.label334.AutoSize = true;
            this.label334.Location = new System.Drawing.Point(15, 49);
            this.label334.Name = "label334";
            this.label334.Size = new System.Drawing.Size(71, 12);
            this.label334.TabIndex = 4;
            this.label334.Text = "Y轴复原指标";
            // 
            // textBox35
            // 
            this.textBox35.Location = new System.Drawing.Point(115, 46);
            this.textBox35.Name = "textBox35";
            this.textBox35.Size = new System.Drawing.Size(80, 21);
            this.textBox35.TabIndex = 5;
            // 
            // button154
            // 
            this.button154.Location = new System.Drawing.Point(201, 45);
            this.button154.Name = "button154";
            this.button154.Size = new System.Drawing.Size(108, 23);
            this.button154.TabIndex = 6;
            this.button154.Text = "读取Y轴复原指标";
            this.button154.UseVisualStyleBackColor = true;
            this.button154.Click += new System.EventHandler(this.button154_Click);
            // 
            // button153
            // 
            this.button153.Location = new System.Drawing.Point(315, 45);
            this.button153.Name = "button153";
            this.button153.Size = new System.Drawing.Size(108, 23);
            this.button153.TabIndex = 7;
            this.button153.Text = "设置Y轴复原指标";
            this.button153.UseVisualStyleBackColor = true;
            this.button153.Click += new System.EventHandler(this.button153_Click);
            // 
            // label335
            // 
            this.label335.AutoSize = true;
            this.label335.Location = new System.Drawing.Point(15, 79);
            this.label335.Name = "label335";
            this.label335.Size = new System.Drawing.Size(53, 12);
            this.label335.TabIndex = 8;
            this.label335.Text = "安装方式";
            // 
            // comboBox11
            // 
            this.comboBox11.FormattingEnabled = true;
            this.comboBox11.Items.AddRange(new object[] {
            "水平",
            "垂直",
            "其他"});
            this.comboBox11.Location = new System.Drawing.Point(115, 76);
            this.comboBox11.Name = "comboBox11";
            this.comboBox11.Size = new System.Drawing.Size(80, 20);
            this.comboBox11.TabIndex = 9;
            // 
            // button157
            // 
            this.button157.Location = new System.Drawing.Point(201, 75);
            this.button157.Name = "button157";
            this.button157.Size = new System.Drawing.Size(90, 23);
            this.button157.TabIndex = 10;
            this.button157.Text = "读取安装方式";
            this.button157.UseVisualStyleBackColor = true;
            this.button157.Click += new System.EventHandler(this.button157_Click);
            // 
            // button156
            // 
            this.button156.Location = new System.Drawing.Point(297, 75);
            this.button156.Name = "button156";
            this.button156.Size = new System.Drawing.Size(90, 23);
            this.button156.TabIndex = 11;
            this.button156.Text = "设置安装方式";
            this.button156.UseVisualStyleBackColor = true;
            this.button156.Click += new System.EventHandler(this.button156_Click);
            // 
            // label336
            // 
            this.label336.AutoSize = true;
            this.label336.Location = new System.Drawing.Point(15, 109);
            this.label336.Name = "label336";
            this.label336.Size = new System.Drawing.Size(47, 12);
            this.label336.TabIndex = 12;
            this.label336.Text = "X轴坐标";
            // 
            // textBox37
            // 
            this.textBox37.Location = new System.Drawing.Point(115, 106);
            this.textBox37.Name = "textBox37";
            this.textBox37.ReadOnly = true;
            this.textBox37.Size = new System.Drawing.Size(80, 21);
            this.textBox37.TabIndex = 13;
            // 
            // button160
            // 
            this.button160.Location = new System.Drawing.Point(201, 105);
            this.button160.Name = "button160";
            this.button160.Size = new System.Drawing.Size(84, 23);
            this.button160.TabIndex = 14;
            this.button160.Text = "读取X轴坐标";
            this.button160.UseVisualStyleBackColor = true;
            this.button160.Click += new System.EventHandler(this.button160_Click);
            // 
            // label337
            // 
            this.label337.AutoSize = true;
            this.label337.Location = new System.Drawing.Point(15, 139);
            this.label337.Name = "label337";
            this.label337.Size = new System.Drawing.Size(47, 12);
            this.label337.TabIndex = 15;
            this.label337.Text = "Y轴坐标";
            // 
            // textBox38
            // 
            this.textBox38.Location = new System.Drawing.Point(115, 136);
            this.textBox38.Name = "textBox38";
            this.textBox38.ReadOnly = true;
            this.textBox38.Size = new System.Drawing.Size(80, 21);
            this.textBox38.TabIndex = 16;
            // 
            // button161
            // 
            this.button161.Location = new System.Drawing.Point(201, 135);
            this.button161.Name = "button161";
            this.button161.Size = new System.Drawing.Size(84, 23);
            this.button161.TabIndex = 17;
            this.button161.Text = "读取Y轴坐标";
            this.button161.UseVisualStyleBackColor = true;
            this.button161.Click += new System.EventHandler(this.button161_Click);
            // 
            // label338
            // 
            this.label338.AutoSize = true;
            this.label338.Location = new System.Drawing.Point(15, 169);
            this.label338.Name = "label338";
            this.label338.Size = new System.Drawing.Size(47, 12);
            this.label338.TabIndex = 18;
            this.label338.Text = "Z轴坐标";
            // 
            // textBox46
            // 
            this.textBox46.Location = new System.Drawing.Point(115, 166);
            this.textBox46.Name = "textBox46";
            this.textBox46.ReadOnly = true;
            this.textBox46.Size = new System.Drawing.Size(80, 21);
            this.textBox46.TabIndex = 19;
            // 
            // button162
            // 
            this.button162.Location = new System.Drawing.Point(201, 165);
            this.button162.Name = "button162";
            this.button162.Size = new System.Drawing.Size(84, 23);
            this.button162.TabIndex = 20;
            this.button162.Text = "读取Z轴坐标";
            this.button162.UseVisualStyleBackColor = true;
            this.button162.Click += new System.EventHandler(this.button162_Click);
            // 
            // button155
            // 
            this.button155.Location = new System.Drawing.Point(115, 195);
            this.button155.Name = "button155";
            this.button155.Size = new System.Drawing.Size(75, 23);
            this.button155.TabIndex = 21;
            this.button155.Text = "Z轴归零";
            this.button155.UseVisualStyleBackColor = true;
            this.button155.Click += new System.EventHandler(this.button155_Click);
            // 
            // label339
            // 
            this.label339.AutoSize = true;
            this.label339.Location = new System.Drawing.Point(15, 229);
            this.label339.Name = "label339";
            this.label339.Size = new System.Drawing.Size(41, 12);
            this.label339.TabIndex = 22;
            this.label339.Text = "轴参数";
            // 
            // numericUpDown38
            // 
            this.numericUpDown38.Location = new System.Drawing.Point(115, 226);
            this.numericUpDown38.Name = "numericUpDown38";
            this.numericUpDown38.Size = new System.Drawing.Size(80, 21);
            this.numericUpDown38.TabIndex = 23;
            // 
            // label340
            // 
            this.label340.AutoSize = true;
            this.label340.Location = new System.Drawing.Point(560, 19);
            this.label340.Name = "label340";
            this.label340.Size = new System.Drawing.Size(89, 12);
            this.label340.TabIndex = 24;
            this.label340.Text = "节电压补偿序号";
            // 
            // textBox48
            // 
            this.textBox48.Location = new System.Drawing.Point(690, 16);
            this.textBox48.Name = "textBox48";
            this.textBox48.Size = new System.Drawing.Size(70, 21);
            this.textBox48.TabIndex = 25;
            // 
            // button165
            // 
            this.button165.Location = new System.Drawing.Point(766, 15);
            this.button165.Name = "button165";
            this.button165.Size = new System.Drawing.Size(126, 23);
            this.button165.TabIndex = 26;
            this.button165.Text = "读取节电压补偿序号";
            this.button165.UseVisualStyleBackColor = true;
            this.button165.Click += new System.EventHandler(this.button165_Click);
            // 
            // button166
            // 
            this.button166.Location = new System.Drawing.Point(898, 15);
            this.button166.Name = "button166";
            this.button166.Size = new System.Drawing.Size(126, 23);
            this.button166.TabIndex = 27;
            this.button166.Text = "设置节电压补偿序号";
            this.button166.UseVisualStyleBackColor = true;
            this.button166.Click += new System.EventHandler(this.button166_Click);
            // 
            // label341
            // 
            this.label341.AutoSize = true;
            this.label341.Location = new System.Drawing.Point(560, 49);
            this.label341.Name = "label341";
            this.label341.Size = new System.Drawing.Size(89, 12);
            this.label341.TabIndex = 28;
            this.label341.Text = "节电压补偿比率";
            // 
            // textBox47
            // 
            this.textBox47.Location = new System.Drawing.Point(690, 46);
            this.textBox47.Name = "textBox47";
            this.textBox47.Size = new System.Drawing.Size(70, 21);
            this.textBox47.TabIndex = 29;
            // 
            // button163
            // 
            this.button163.Location = new System.Drawing.Point(766, 45);
            this.button163.Name = "button163";
            this.button163.Size = new System.Drawing.Size(126, 23);
            this.button163.TabIndex = 30;
            this.button163.Text = "读取节电压补偿比率";
            this.button163.UseVisualStyleBackColor = true;
            this.button163.Click += new System.EventHandler(this.button163_Click);
            // 
            // button164
            // 
            this.button164.Location = new System.Drawing.Point(898, 45);
            this.button164.Name = "button164";
            this.button164.Size = new System.Drawing.Size(126, 23);
            this.button164.TabIndex = 31;
            this.button164.Text = "设置节电压补偿比率";
            this.button164.UseVisualStyleBackColor = true;
            this.button164.Click += new System.EventHandler(this.button164_Click);
            // 
            // label342
            // 
            this.label342.AutoSize = true;
            this.label342.Location = new System.Drawing.Point(560, 79);
            this.label342.Name = "label342";
            this.label342.Size = new System.Drawing.Size(77, 12);
            this.label342.TabIndex = 32;
            this.label342.Text = "满充容量系数";
            // 
            // textBox8
            // 
            this.textBox8.Location = new System.Drawing.Point(690, 76);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(70, 21);
            this.textBox8.TabIndex = 33;
            // 
            // button147
            // 
            this.button147.Location = new System.Drawing.Point(766, 75);
            this.button147.Name = "button147";
            this.button147.Size = new System.Drawing.Size(114, 23);
            this.button147.TabIndex = 34;
            this.button147.Text = "读取满充容量系数";
            this.button147.UseVisualStyleBackColor = true;
            this.button147.Click += new System.EventHandler(this.button147_Click);
            // 
            // button148
            // 
            this.button148.Location = new System.Drawing.Point(886, 75);
            this.button148.Name = "button148";
            this.button148.Size = new System.Drawing.Size(114, 23);
            this.button148.TabIndex = 35;
            this.button148.Text = "设置满充容量系数";
            this.button148.UseVisualStyleBackColor = true;
            this.button148.Click += new System.EventHandler(this.button148_Click);
            // 
            // label343
            // 
            this.label343.AutoSize = true;
            this.label343.Location = new System.Drawing.Point(560, 109);
            this.label343.Name = "label343";
            this.label343.Size = new System.Drawing.Size(101, 12);
            this.label343.TabIndex = 36;
            this.label343.Text = "放电电流采样系数";
            // 
            // textBox10
            // 
            this.textBox10.Location = new System.Drawing.Point(690, 106);
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new System.Drawing.Size(70, 21);
            this.textBox10.TabIndex = 37;
            // 
            // button149
            // 
            this.button149.Location = new System.Drawing.Point(766, 105);
            this.button149.Name = "button149";
            this.button149.Size = new System.Drawing.Size(138, 23);
            this.button149.TabIndex = 38;
            this.button149.Text = "读取放电电流采样系数";
            this.button149.UseVisualStyleBackColor = true;
            this.button149.Click += new System.EventHandler(this.button149_Click);
            // 
            // button150
            // 
            this.button150.Location = new System.Drawing.Point(910, 105);
            this.button150.Name = "button150";
            this.button150.Size = new System.Drawing.Size(138, 23);
            this.button150.TabIndex = 39;
            this.button150.Text = "设置放电电流采样系数";
            this.button150.UseVisualStyleBackColor = true;
            this.button150.Click += new System.EventHandler(this.button150_Click);
            // 
            // label344
            // 
            this.label344.AutoSize = true;
            this.label344.Location = new System.Drawing.Point(560, 139);
            this.label344.Name = "label344";
            this.label344.Size = new System.Drawing.Size(101, 12);
            this.label344.TabIndex = 40;
            this.label344.Text = "充电电流采样系数";
            // 
            // textBox41
            // 
            this.textBox41.Location = new System.Drawing.Point(690, 136);
            this.textBox41.Name = "textBox41";
            this.textBox41.Size = new System.Drawing.Size(70, 21);
            this.textBox41.TabIndex = 41;
            // 
            // button196
            // 
            this.button196.Location = new System.Drawing.Point(766, 135);
            this.button196.Name = "button196";
            this.button196.Size = new System.Drawing.Size(138, 23);
            this.button196.TabIndex = 42;
            this.button196.Text = "读取充电电流采样系数";
            this.button196.UseVisualStyleBackColor = true;
            this.button196.Click += new System.EventHandler(this.button196_Click);
            // 
            // button197
            // 
            this.button197.Location = new System.Drawing.Point(910, 135);
            this.button197.Name = "button197";
            this.button197.Size = new System.Drawing.Size(138, 23);
            this.button197.TabIndex = 43;
            this.button197.Text = "设置充电电流采样系数";
            this.button197.UseVisualStyleBackColor = true;
            this.button197.Click += new System.EventHandler(this.button197_Click);
            // 
            // label345
            // 
            this.label345.AutoSize = true;
            this.label345.Location = new System.Drawing.Point(560, 169);
            this.label345.Name = "label345";
            this.label345.Size = new System.Drawing.Size(65, 12);
            this.label345.TabIndex = 44;
            this.label345.Text = "ML5238校准";
            // 
            // numericUpDown16
            // 
            this.numericUpDown16.Location = new System.Drawing.Point(690, 166);
            this.numericUpDown16.Name = "numericUpDown16";
            this.numericUpDown16.Size = new System.Drawing.Size(70, 21);
            this.numericUpDown16.TabIndex = 45;
            // 
            // button175
            // 
            this.button175.Location = new System.Drawing.Point(766, 165);
            this.button175.Name = "button175";
            this.button175.Size = new System.Drawing.Size(102, 23);
            this.button175.TabIndex = 46;
            this.button175.Text = "ML5238零点校准";
            this.button175.UseVisualStyleBackColor = true;
            this.button175.Click += new System.EventHandler(this.button175_Click);
            // 
            // but_pc0
            // 
            this.but_pc0.Location = new System.Drawing.Point(15, 15);
            this.but_pc0.Name = "but_pc0";
            this.but_pc0.Size = new System.Drawing.Size(60, 23);
            this.but_pc0.TabIndex = 0;
            this.but_pc0.Text = "包0";
            this.but_pc0.UseVisualStyleBackColor = false;
            this.but_pc0.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc1
            // 
            this.but_pc1.Location = new System.Drawing.Point(81, 15);
            this.but_pc1.Name = "but_pc1";
            this.but_pc1.Size = new System.Drawing.Size(60, 23);
            this.but_pc1.TabIndex = 1;
            this.but_pc1.Text = "包1";
            this.but_pc1.UseVisualStyleBackColor = false;
            this.but_pc1.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc2
            // 
            this.but_pc2.Location = new System.Drawing.Point(147, 15);
            this.but_pc2.Name = "but_pc2";
            this.but_pc2.Size = new System.Drawing.Size(60, 23);
            this.but_pc2.TabIndex = 2;
            this.but_pc2.Text = "包2";
            this.but_pc2.UseVisualStyleBackColor = false;
            this.but_pc2.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc3
            // 
            this.but_pc3.Location = new System.Drawing.Point(213, 15);
            this.but_pc3.Name = "but_pc3";
            this.but_pc3.Size = new System.Drawing.Size(60, 23);
            this.but_pc3.TabIndex = 3;
            this.but_pc3.Text = "包3";
            this.but_pc3.UseVisualStyleBackColor = false;
            this.but_pc3.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc4
            // 
            this.but_pc4.Location = new System.Drawing.Point(279, 15);
            this.but_pc4.Name = "but_pc4";
            this.but_pc4.Size = new System.Drawing.Size(60, 23);
            this.but_pc4.TabIndex = 4;
            this.but_pc4.Text = "包4";
            this.but_pc4.UseVisualStyleBackColor = false;
            this.but_pc4.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc5
            // 
            this.but_pc5.Location = new System.Drawing.Point(345, 15);
            this.but_pc5.Name = "but_pc5";
            this.but_pc5.Size = new System.Drawing.Size(60, 23);
            this.but_pc5.TabIndex = 5;
            this.but_pc5.Text = "包5";
            this.but_pc5.UseVisualStyleBackColor = false;
            this.but_pc5.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc6
            // 
            this.but_pc6.Location = new System.Drawing.Point(411, 15);
            this.but_pc6.Name = "but_pc6";
            this.but_pc6.Size = new System.Drawing.Size(60, 23);
            this.but_pc6.TabIndex = 6;
            this.but_pc6.Text = "包6";
            this.but_pc6.UseVisualStyleBackColor = false;
            this.but_pc6.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc7
            // 
            this.but_pc7.Location = new System.Drawing.Point(477, 15);
            this.but_pc7.Name = "but_pc7";
            this.but_pc7.Size = new System.Drawing.Size(60, 23);
            this.but_pc7.TabIndex = 7;
            this.but_pc7.Text = "包7";
            this.but_pc7.UseVisualStyleBackColor = false;
            this.but_pc7.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc8
            // 
            this.but_pc8.Location = new System.Drawing.Point(15, 44);
            this.but_pc8.Name = "but_pc8";
            this.but_pc8.Size = new System.Drawing.Size(60, 23);
            this.but_pc8.TabIndex = 8;
            this.but_pc8.Text = "包8";
            this.but_pc8.UseVisualStyleBackColor = false;
            this.but_pc8.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc9
            // 
            this.but_pc9.Location = new System.Drawing.Point(81, 44);
            this.but_pc9.Name = "but_pc9";
            this.but_pc9.Size = new System.Drawing.Size(60, 23);
            this.but_pc9.TabIndex = 9;
            this.but_pc9.Text = "包9";
            this.but_pc9.UseVisualStyleBackColor = false;
            this.but_pc9.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc10
            // 
            this.but_pc10.Location = new System.Drawing.Point(147, 44);
            this.but_pc10.Name = "but_pc10";
            this.but_pc10.Size = new System.Drawing.Size(60, 23);
            this.but_pc10.TabIndex = 10;
            this.but_pc10.Text = "包10";
            this.but_pc10.UseVisualStyleBackColor = false;
            this.but_pc10.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc11
            // 
            this.but_pc11.Location = new System.Drawing.Point(213, 44);
            this.but_pc11.Name = "but_pc11";
            this.but_pc11.Size = new System.Drawing.Size(60, 23);
            this.but_pc11.TabIndex = 11;
            this.but_pc11.Text = "包11";
            this.but_pc11.UseVisualStyleBackColor = false;
            this.but_pc11.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc12
            // 
            this.but_pc12.Location = new System.Drawing.Point(279, 44);
            this.but_pc12.Name = "but_pc12";
            this.but_pc12.Size = new System.Drawing.Size(60, 23);
            this.but_pc12.TabIndex = 12;
            this.but_pc12.Text = "包12";
            this.but_pc12.UseVisualStyleBackColor = false;
            this.but_pc12.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc13
            // 
            this.but_pc13.Location = new System.Drawing.Point(345, 44);
            this.but_pc13.Name = "but_pc13";
            this.but_pc13.Size = new System.Drawing.Size(60, 23);
            this.but_pc13.TabIndex = 13;
            this.but_pc13.Text = "包13";
            this.but_pc13.UseVisualStyleBackColor = false;
            this.but_pc13.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc14
            // 
            this.but_pc14.Location = new System.Drawing.Point(411, 44);
            this.but_pc14.Name = "but_pc14";
            this.but_pc14.Size = new System.Drawing.Size(60, 23);
            this.but_pc14.TabIndex = 14;
            this.but_pc14.Text = "包14";
            this.but_pc14.UseVisualStyleBackColor = false;
            this.but_pc14.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc15
            // 
            this.but_pc15.Location = new System.Drawing.Point(477, 44);
            this.but_pc15.Name = "but_pc15";
            this.but_pc15.Size = new System.Drawing.Size(60, 23);
            this.but_pc15.TabIndex = 15;
            this.but_pc15.Text = "包15";
            this.but_pc15.UseVisualStyleBackColor = false;
            this.but_pc15.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc16
            // 
            this.but_pc16.Location = new System.Drawing.Point(15, 73);
            this.but_pc16.Name = "but_pc16";
            this.but_pc16.Size = new System.Drawing.Size(60, 23);
            this.but_pc16.TabIndex = 16;
            this.but_pc16.Text = "包16";
            this.but_pc16.UseVisualStyleBackColor = false;
            this.but_pc16.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc17
            // 
            this.but_pc17.Location = new System.Drawing.Point(81, 73);
            this.but_pc17.Name = "but_pc17";
            this.but_pc17.Size = new System.Drawing.Size(60, 23);
            this.but_pc17.TabIndex = 17;
            this.but_pc17.Text = "包17";
            this.but_pc17.UseVisualStyleBackColor = false;
            this.but_pc17.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc18
            // 
            this.but_pc18.Location = new System.Drawing.Point(147, 73);
            this.but_pc18.Name = "but_pc18";
            this.but_pc18.Size = new System.Drawing.Size(60, 23);
            this.but_pc18.TabIndex = 18;
            this.but_pc18.Text = "包18";
            this.but_pc18.UseVisualStyleBackColor = false;
            this.but_pc18.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc19
            // 
            this.but_pc19.Location = new System.Drawing.Point(213, 73);
            this.but_pc19.Name = "but_pc19";
            this.but_pc19.Size = new System.Drawing.Size(60, 23);
            this.but_pc19.TabIndex = 19;
            this.but_pc19.Text = "包19";
            this.but_pc19.UseVisualStyleBackColor = false;
            this.but_pc19.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc20
            // 
            this.but_pc20.Location = new System.Drawing.Point(279, 73);
            this.but_pc20.Name = "but_pc20";
            this.but_pc20.Size = new System.Drawing.Size(60, 23);
            this.but_pc20.TabIndex = 20;
            this.but_pc20.Text = "包20";
            this.but_pc20.UseVisualStyleBackColor = false;
            this.but_pc20.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc21
            // 
            this.but_pc21.Location = new System.Drawing.Point(345, 73);
            this.but_pc21.Name = "but_pc21";
            this.but_pc21.Size = new System.Drawing.Size(60, 23);
            this.but_pc21.TabIndex = 21;
            this.but_pc21.Text = "包21";
            this.but_pc21.UseVisualStyleBackColor = false;
            this.but_pc21.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc22
            // 
            this.but_pc22.Location = new System.Drawing.Point(411, 73);
            this.but_pc22.Name = "but_pc22";
            this.but_pc22.Size = new System.Drawing.Size(60, 23);
            this.but_pc22.TabIndex = 22;
            this.but_pc22.Text = "包22";
            this.but_pc22.UseVisualStyleBackColor = false;
            this.but_pc22.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc23
            // 
            this.but_pc23.Location = new System.Drawing.Point(477, 73);
            this.but_pc23.Name = "but_pc23";
            this.but_pc23.Size = new System.Drawing.Size(60, 23);
            this.but_pc23.TabIndex = 23;
            this.but_pc23.Text = "包23";
            this.but_pc23.UseVisualStyleBackColor = false;
            this.but_pc23.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc24
            // 
            this.but_pc24.Location = new System.Drawing.Point(15, 102);
            this.but_pc24.Name = "but_pc24";
            this.but_pc24.Size = new System.Drawing.Size(60, 23);
            this.but_pc24.TabIndex = 24;
            this.but_pc24.Text = "包24";
            this.but_pc24.UseVisualStyleBackColor = false;
            this.but_pc24.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc25
            // 
            this.but_pc25.Location = new System.Drawing.Point(81, 102);
            this.but_pc25.Name = "but_pc25";
            this.but_pc25.Size = new System.Drawing.Size(60, 23);
            this.but_pc25.TabIndex = 25;
            this.but_pc25.Text = "包25";
            this.but_pc25.UseVisualStyleBackColor = false;
            this.but_pc25.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc26
            // 
            this.but_pc26.Location = new System.Drawing.Point(147, 102);
            this.but_pc26.Name = "but_pc26";
            this.but_pc26.Size = new System.Drawing.Size(60, 23);
            this.but_pc26.TabIndex = 26;
            this.but_pc26.Text = "包26";
            this.but_pc26.UseVisualStyleBackColor = false;
            this.but_pc26.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc27
            // 
            this.but_pc27.Location = new System.Drawing.Point(213, 102);
            this.but_pc27.Name = "but_pc27";
            this.but_pc27.Size = new System.Drawing.Size(60, 23);
            this.but_pc27.TabIndex = 27;
            this.but_pc27.Text = "包27";
            this.but_pc27.UseVisualStyleBackColor = false;
            this.but_pc27.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc28
            // 
            this.but_pc28.Location = new System.Drawing.Point(279, 102);
            this.but_pc28.Name = "but_pc28";
            this.but_pc28.Size = new System.Drawing.Size(60, 23);
            this.but_pc28.TabIndex = 28;
            this.but_pc28.Text = "包28";
            this.but_pc28.UseVisualStyleBackColor = false;
            this.but_pc28.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc29
            // 
            this.but_pc29.Location = new System.Drawing.Point(345, 102);
            this.but_pc29.Name = "but_pc29";
            this.but_pc29.Size = new System.Drawing.Size(60, 23);
            this.but_pc29.TabIndex = 29;
            this.but_pc29.Text = "包29";
            this.but_pc29.UseVisualStyleBackColor = false;
            this.but_pc29.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc30
            // 
            this.but_pc30.Location = new System.Drawing.Point(411, 102);
            this.but_pc30.Name = "but_pc30";
            this.but_pc30.Size = new System.Drawing.Size(60, 23);
            this.but_pc30.TabIndex = 30;
            this.but_pc30.Text = "包30";
            this.but_pc30.UseVisualStyleBackColor = false;
            this.but_pc30.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // but_pc31
            // 
            this.but_pc31.Location = new System.Drawing.Point(477, 102);
            this.but_pc31.Name = "but_pc31";
            this.but_pc31.Size = new System.Drawing.Size(60, 23);
            this.but_pc31.TabIndex = 31;
            this.but_pc31.Text = "包31";
            this.but_pc31.UseVisualStyleBackColor = false;
            this.but_pc31.Click += new System.EventHandler(this.but_pc0_Click);
            // 
            // label346
            // 
            this.label346.AutoSize = true;
            this.label346.Location = new System.Drawing.Point(15, 145);
            this.label346.Name = "label346";
            this.label346.Size = new System.Drawing.Size(53, 12);
            this.label346.TabIndex = 32;
            this.label346.Text = "巡检包数";
            // 
            // comp_1
            // 
            this.comp_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comp_1.FormattingEnabled = true;
            this.comp_1.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31",
            "32"});
            this.comp_1.Location = new System.Drawing.Point(95, 142);
            this.comp_1.Name = "comp_1";
            this.comp_1.Size = new System.Drawing.Size(60, 20);
            this.comp_1.TabIndex = 33;
            this.comp_1.SelectedIndexChanged += new System.EventHandler(this.comp_1_SelectedIndexChanged);
            // 
            // label347
            // 
            this.label347.AutoSize = true;
            this.label347.Location = new System.Drawing.Point(181, 145);
            this.label347.Name = "label347";
            this.label347.Size = new System.Drawing.Size(53, 12);
            this.label347.TabIndex = 34;
            this.label347.Text = "循环巡检";
            // 
            // comboBox9
            // 
            this.comboBox9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox9.FormattingEnabled = true;
            this.comboBox9.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31",
            "32"});
            this.comboBox9.Location = new System.Drawing.Point(261, 142);
            this.comboBox9.Name = "comboBox9";
            this.comboBox9.Size = new System.Drawing.Size(60, 20);
            this.comboBox9.TabIndex = 35;
            this.comboBox9.SelectedIndexChanged += new System.EventHandler(this.comboBox9_SelectedIndexChanged);
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(347, 141);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(75, 23);
            this.button15.TabIndex = 36;
            this.button15.Text = "清除列表";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // dvg
            // 
            this.dvg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvg.Location = new System.Drawing.Point(15, 176);
            this.dvg.Name = "dvg";
            this.dvg.RowTemplate.Height = 23;
            this.dvg.Size = new System.Drawing.Size(760, 419);
            this.dvg.TabIndex = 37;
            // 
            // label348
            // 
            this.label348.AutoSize = true;
            this.label348.Location = new System.Drawing.Point(820, 19);
            this.label348.Name = "label348";
            this.label348.Size = new System.Drawing.Size(77, 12);
            this.label348.TabIndex = 38;
            this.label348.Text = "并机电池数量";
            // 
            // text_bj1
            // 
            this.text_bj1.Location = new System.Drawing.Point(920, 16);
            this.text_bj1.Name = "text_bj1";
            this.text_bj1.ReadOnly = true;
            this.text_bj1.Size = new System.Drawing.Size(80, 21);
            this.text_bj1.TabIndex = 39;
            // 
            // lab_bj1
            // 
            this.lab_bj1.AutoSize = true;
            this.lab_bj1.Location = new System.Drawing.Point(1006, 20);
            this.lab_bj1.Name = "lab_bj1";
            this.lab_bj1.Size = new System.Drawing.Size(0, 12);
            this.lab_bj1.TabIndex = 40;
            // 
            // button23
            // 
            this.button23.Location = new System.Drawing.Point(920, 45);
            this.button23.Name = "button23";
            this.button23.Size = new System.Drawing.Size(90, 23);
            this.button23.TabIndex = 41;
            this.button23.Text = "查询电池数量";
            this.button23.UseVisualStyleBackColor = true;
            this.button23.Click += new System.EventHandler(this.button23_Click);
            // 
            // button22
            // 
            this.button22.Location = new System.Drawing.Point(1016, 45);
            this.button22.Name = "button22";
            this.button22.Size = new System.Drawing.Size(75, 23);
            this.button22.TabIndex = 42;
            this.button22.Text = "并机";
            this.button22.UseVisualStyleBackColor = true;
            this.button22.Click += new System.EventHandler(this.button22_Click);
            // 
            // label226
            // 
            this.label226.AutoSize = true;
            this.label226.Location = new System.Drawing.Point(15, 20);
            this.label226.Name = "label226";
            this.label226.Size = new System.Drawing.Size(35, 12);
            this.label226.TabIndex = 0;
            this.label226.Text = "设置1";
            // 
            // com_pc1
            // 
            this.com_pc1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.com_pc1.FormattingEnabled = true;
            this.com_pc1.Items.AddRange(new object[] {
            "0x01",
            "0x02",
            "0x05",
            "0x08",
            "0x11",
            "0x14"});
            this.com_pc1.Location = new System.Drawing.Point(75, 16);
            this.com_pc1.Name = "com_pc1";
            this.com_pc1.Size = new System.Drawing.Size(100, 20);
            this.com_pc1.TabIndex = 1;
            // 
            // button192
            // 
            this.button192.Location = new System.Drawing.Point(181, 15);
            this.button192.Name = "button192";
            this.button192.Size = new System.Drawing.Size(75, 23);
            this.button192.TabIndex = 2;
            this.button192.Text = "读取";
            this.button192.UseVisualStyleBackColor = true;
            this.button192.Click += new System.EventHandler(this.button192_Click);
            // 
            // button193
            // 
            this.button193.Location = new System.Drawing.Point(262, 15);
            this.button193.Name = "button193";
            this.button193.Size = new System.Drawing.Size(75, 23);
            this.button193.TabIndex = 3;
            this.button193.Text = "设置";
            this.button193.UseVisualStyleBackColor = true;
            this.button193.Click += new System.EventHandler(this.button193_Click);
            // 
            // label229
            // 
            this.label229.AutoSize = true;
            this.label229.Location = new System.Drawing.Point(15, 50);
            this.label229.Name = "label229";
            this.label229.Size = new System.Drawing.Size(35, 12);
            this.label229.TabIndex = 4;
            this.label229.Text = "设置2";
            // 
            // com_pc2
            // 
            this.com_pc2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.com_pc2.FormattingEnabled = true;
            this.com_pc2.Items.AddRange(new object[] {
            "0x08",
            "0x09"});
            this.com_pc2.Location = new System.Drawing.Point(75, 46);
            this.com_pc2.Name = "com_pc2";
            this.com_pc2.Size = new System.Drawing.Size(100, 20);
            this.com_pc2.TabIndex = 5;
            // 
            // button195
            // 
            this.button195.Location = new System.Drawing.Point(181, 45);
            this.button195.Name = "button195";
            this.button195.Size = new System.Drawing.Size(75, 23);
            this.button195.TabIndex = 6;
            this.button195.Text = "读取";
            this.button195.UseVisualStyleBackColor = true;
            this.button195.Click += new System.EventHandler(this.button195_Click);
            // 
            // button194
            // 
            this.button194.Location = new System.Drawing.Point(262, 45);
            this.button194.Name = "button194";
            this.button194.Size = new System.Drawing.Size(75, 23);
            this.button194.TabIndex = 7;
            this.button194.Text = "设置";
            this.button194.UseVisualStyleBackColor = true;
            this.button194.Click += new System.EventHandler(this.button194_Click);
            // 
            // labp_6
            // 
            this.labp_6.AutoSize = true;
            this.labp_6.Location = new System.Drawing.Point(15, 80);
            this.labp_6.Name = "labp_6";
            this.labp_6.Size = new System.Drawing.Size(0, 12);
            this.labp_6.TabIndex = 8;
            // 
            // label349
            // 
            this.label349.AutoSize = true;
            this.label349.Location = new System.Drawing.Point(15, 16);
            this.label349.Name = "label349";
            this.label349.Size = new System.Drawing.Size(29, 12);
            this.label349.TabIndex = 0;
            this.label349.Text = "产品";
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(55, 13);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(200, 20);
            this.comboBox2.TabIndex = 1;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBox2.Click += new System.EventHandler(this.comboBox2_Click);
            // 
            // but_tt16
            // 
            this.but_tt16.Location = new System.Drawing.Point(261, 12);
            this.but_tt16.Name = "but_tt16";
            this.but_tt16.Size = new System.Drawing.Size(102, 23);
            this.but_tt16.TabIndex = 2;
            this.but_tt16.Text = "读取设置包数据";
            this.but_tt16.UseVisualStyleBackColor = true;
            this.but_tt16.Click += new System.EventHandler(this.but_tt16_Click);
            // 
            // but_tt3
            // 
            this.but_tt3.Location = new System.Drawing.Point(369, 12);
            this.but_tt3.Name = "but_tt3";
            this.but_tt3.Size = new System.Drawing.Size(90, 23);
            this.but_tt3.TabIndex = 3;
            this.but_tt3.Text = "导入出厂参数";
            this.but_tt3.UseVisualStyleBackColor = true;
            // 
            // but_tt7
            // 
            this.but_tt7.Location = new System.Drawing.Point(465, 12);
            this.but_tt7.Name = "but_tt7";
            this.but_tt7.Size = new System.Drawing.Size(90, 23);
            this.but_tt7.TabIndex = 4;
            this.but_tt7.Text = "读取保护参数";
            this.but_tt7.UseVisualStyleBackColor = true;
            this.but_tt7.Click += new System.EventHandler(this.but_tt7_Click);
            // 
            // lab_tt2
            // 
            this.lab_tt2.AutoSize = true;
            this.lab_tt2.Location = new System.Drawing.Point(561, 17);
            this.lab_tt2.Name = "lab_tt2";
            this.lab_tt2.Size = new System.Drawing.Size(0, 12);
            this.lab_tt2.TabIndex = 5;
            // 
            // dvg6
            // 
            this.dvg6.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvg6.Location = new System.Drawing.Point(15, 45);
            this.dvg6.Name = "dvg6";
            this.dvg6.RowTemplate.Height = 23;
            this.dvg6.Size = new System.Drawing.Size(576, 200);
            this.dvg6.TabIndex = 6;
            // 
            // dvg16
            // 
            this.dvg16.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvg16.Location = new System.Drawing.Point(601, 45);
            this.dvg16.Name = "dvg16";
            this.dvg16.RowTemplate.Height = 23;
            this.dvg16.Size = new System.Drawing.Size(576, 200);
            this.dvg16.TabIndex = 7;
            // 
            // dvg_cs1
            // 
            this.dvg_cs1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvg_cs1.Location = new System.Drawing.Point(15, 255);
            this.dvg_cs1.Name = "dvg_cs1";
            this.dvg_cs1.RowTemplate.Height = 23;
            this.dvg_cs1.Size = new System.Drawing.Size(576, 150);
            this.dvg_cs1.TabIndex = 8;
            // 
            // dvg8
            // 
            this.dvg8.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvg8.Location = new System.Drawing.Point(601, 255);
            this.dvg8.Name = "dvg8";
            this.dvg8.RowTemplate.Height = 23;
            this.dvg8.Size = new System.Drawing.Size(576, 150);
            this.dvg8.TabIndex = 9;
            // 
            // rich_tt1
            // 
            this.rich_tt1.Location = new System.Drawing.Point(15, 415);
            this.rich_tt1.Name = "rich_tt1";
            this.rich_tt1.Size = new System.Drawing.Size(270, 217);
            this.rich_tt1.TabIndex = 10;
            this.rich_tt1.Text = "";
            // 
            // richTextBox3
            // 
            this.richTextBox3.Location = new System.Drawing.Point(295, 415);
            this.richTextBox3.Name = "richTextBox3";
            this.richTextBox3.Size = new System.Drawing.Size(296, 217);
            this.richTextBox3.TabIndex = 11;
            this.richTextBox3.Text = "";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label350);
            this.groupBox7.Controls.Add(this.textBox21);
            this.groupBox7.Controls.Add(this.label351);
            this.groupBox7.Controls.Add(this.numericUpDown33);
            this.groupBox7.Controls.Add(this.button113);
            this.groupBox7.Controls.Add(this.button129);
            this.groupBox7.Controls.Add(this.label352);
            this.groupBox7.Controls.Add(this.numericUpDown34);
            this.groupBox7.Controls.Add(this.radioButton5);
            this.groupBox7.Controls.Add(this.radioButton6);
            this.groupBox7.Controls.Add(this.label353);
            this.groupBox7.Controls.Add(this.textBox22);
            this.groupBox7.Controls.Add(this.label354);
            this.groupBox7.Controls.Add(this.textBox40);
            this.groupBox7.Controls.Add(this.button116);
            this.groupBox7.Controls.Add(this.button128);
            this.groupBox7.Controls.Add(this.richTextBox5);
            this.groupBox7.Location = new System.Drawing.Point(601, 412);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(576, 220);
            this.groupBox7.TabIndex = 12;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "单体电压校准";
            this.groupBox7.Enter += new System.EventHandler(this.groupBox7_Enter);
            // 
            // label350
            // 
            this.label350.AutoSize = true;
            this.label350.Location = new System.Drawing.Point(10, 24);
            this.label350.Name = "label350";
            this.label350.Size = new System.Drawing.Size(77, 12);
            this.label350.TabIndex = 0;
            this.label350.Text = "单体电压(mV)";
            // 
            // textBox21
            // 
            this.textBox21.Location = new System.Drawing.Point(100, 21);
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new System.Drawing.Size(70, 21);
            this.textBox21.TabIndex = 1;
            // 
            // label351
            // 
            this.label351.AutoSize = true;
            this.label351.Location = new System.Drawing.Point(180, 24);
            this.label351.Name = "label351";
            this.label351.Size = new System.Drawing.Size(53, 12);
            this.label351.TabIndex = 2;
            this.label351.Text = "电芯序号";
            // 
            // numericUpDown33
            // 
            this.numericUpDown33.Location = new System.Drawing.Point(240, 21);
            this.numericUpDown33.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericUpDown33.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown33.Name = "numericUpDown33";
            this.numericUpDown33.Size = new System.Drawing.Size(50, 21);
            this.numericUpDown33.TabIndex = 3;
            this.numericUpDown33.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // button113
            // 
            this.button113.Location = new System.Drawing.Point(296, 20);
            this.button113.Name = "button113";
            this.button113.Size = new System.Drawing.Size(75, 23);
            this.button113.TabIndex = 4;
            this.button113.Text = "A点校准";
            this.button113.UseVisualStyleBackColor = true;
            this.button113.Click += new System.EventHandler(this.button113_Click);
            // 
            // button129
            // 
            this.button129.Location = new System.Drawing.Point(377, 20);
            this.button129.Name = "button129";
            this.button129.Size = new System.Drawing.Size(75, 23);
            this.button129.TabIndex = 5;
            this.button129.Text = "B点校准";
            this.button129.UseVisualStyleBackColor = true;
            this.button129.Click += new System.EventHandler(this.button129_Click);
            // 
            // label352
            // 
            this.label352.AutoSize = true;
            this.label352.Location = new System.Drawing.Point(10, 54);
            this.label352.Name = "label352";
            this.label352.Size = new System.Drawing.Size(65, 12);
            this.label352.TabIndex = 6;
            this.label352.Text = "校准至CELL";
            // 
            // numericUpDown34
            // 
            this.numericUpDown34.Location = new System.Drawing.Point(100, 51);
            this.numericUpDown34.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericUpDown34.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown34.Name = "numericUpDown34";
            this.numericUpDown34.Size = new System.Drawing.Size(50, 21);
            this.numericUpDown34.TabIndex = 7;
            this.numericUpDown34.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(176, 53);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(42, 16);
            this.radioButton5.TabIndex = 8;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "A点";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.Click += new System.EventHandler(this.radioButton5_Click);
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(228, 53);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(42, 16);
            this.radioButton6.TabIndex = 9;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "B点";
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.Click += new System.EventHandler(this.radioButton6_Click);
            // 
            // label353
            // 
            this.label353.AutoSize = true;
            this.label353.Location = new System.Drawing.Point(10, 84);
            this.label353.Name = "label353";
            this.label353.Size = new System.Drawing.Size(71, 12);
            this.label353.TabIndex = 10;
            this.label353.Text = "A点电压(mV)";
            // 
            // textBox22
            // 
            this.textBox22.Location = new System.Drawing.Point(100, 81);
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new System.Drawing.Size(70, 21);
            this.textBox22.TabIndex = 11;
            // 
            // label354
            // 
            this.label354.AutoSize = true;
            this.label354.Location = new System.Drawing.Point(180, 84);
            this.label354.Name = "label354";
            this.label354.Size = new System.Drawing.Size(71, 12);
            this.label354.TabIndex = 12;
            this.label354.Text = "B点电压(mV)";
            // 
            // textBox40
            // 
            this.textBox40.Location = new System.Drawing.Point(260, 81);
            this.textBox40.Name = "textBox40";
            this.textBox40.Size = new System.Drawing.Size(70, 21);
            this.textBox40.TabIndex = 13;
            // 
            // button116
            // 
            this.button116.Location = new System.Drawing.Point(336, 80);
            this.button116.Name = "button116";
            this.button116.Size = new System.Drawing.Size(84, 23);
            this.button116.TabIndex = 14;
            this.button116.Text = "A点全部校准";
            this.button116.UseVisualStyleBackColor = true;
            this.button116.Click += new System.EventHandler(this.button116_Click);
            // 
            // button128
            // 
            this.button128.Location = new System.Drawing.Point(426, 80);
            this.button128.Name = "button128";
            this.button128.Size = new System.Drawing.Size(84, 23);
            this.button128.TabIndex = 15;
            this.button128.Text = "B点全部校准";
            this.button128.UseVisualStyleBackColor = true;
            this.button128.Click += new System.EventHandler(this.button128_Click);
            // 
            // richTextBox5
            // 
            this.richTextBox5.Location = new System.Drawing.Point(10, 110);
            this.richTextBox5.Name = "richTextBox5";
            this.richTextBox5.Size = new System.Drawing.Size(556, 100);
            this.richTextBox5.TabIndex = 16;
            this.richTextBox5.Text = "";
            // 
            // tabControl4
            // 
            this.tabControl4.Controls.Add(this.tabPage15);
            this.tabControl4.Controls.Add(this.tabPage16);
            this.tabControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl4.Location = new System.Drawing.Point(3, 3);
            this.tabControl4.Name = "tabControl4";
            this.tabControl4.SelectedIndex = 0;
            this.tabControl4.Size = new System.Drawing.Size(1186, 636);
            this.tabControl4.TabIndex = 0;
            this.tabControl4.SelectedIndexChanged += new System.EventHandler(this.tabControl4_SelectedIndexChanged);
            // 
            // tabPage15
            // 
            this.tabPage15.Controls.Add(this.button110);
            this.tabPage15.Controls.Add(this.button108);
            this.tabPage15.Controls.Add(this.button114);
            this.tabPage15.Controls.Add(this.button140);
            this.tabPage15.Controls.Add(this.button112);
            this.tabPage15.Controls.Add(this.button97);
            this.tabPage15.Controls.Add(this.button109);
            this.tabPage15.Controls.Add(this.checkBox14);
            this.tabPage15.Controls.Add(this.checkBox13);
            this.tabPage15.Controls.Add(this.label355);
            this.tabPage15.Controls.Add(this.numericUpDown9);
            this.tabPage15.Controls.Add(this.label356);
            this.tabPage15.Controls.Add(this.pictureBox8);
            this.tabPage15.Controls.Add(this.label357);
            this.tabPage15.Controls.Add(this.pictureBox9);
            this.tabPage15.Controls.Add(this.label358);
            this.tabPage15.Controls.Add(this.pictureBox10);
            this.tabPage15.Controls.Add(this.label359);
            this.tabPage15.Controls.Add(this.pictureBox11);
            this.tabPage15.Controls.Add(this.progressBar3);
            this.tabPage15.Controls.Add(this.label117);
            this.tabPage15.Controls.Add(this.label360);
            this.tabPage15.Controls.Add(this.textBox39);
            this.tabPage15.Controls.Add(this.label186);
            this.tabPage15.Controls.Add(this.label44);
            this.tabPage15.Controls.Add(this.label45);
            this.tabPage15.Controls.Add(this.label199);
            this.tabPage15.Location = new System.Drawing.Point(4, 22);
            this.tabPage15.Name = "tabPage15";
            this.tabPage15.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage15.Size = new System.Drawing.Size(1178, 610);
            this.tabPage15.TabIndex = 0;
            this.tabPage15.Text = "固件升级";
            this.tabPage15.UseVisualStyleBackColor = true;
            this.tabPage15.Click += new System.EventHandler(this.tabPage15_Click);
            // 
            // tabPage16
            // 
            this.tabPage16.Controls.Add(this.label361);
            this.tabPage16.Controls.Add(this.num_big2);
            this.tabPage16.Controls.Add(this.but_big5);
            this.tabPage16.Controls.Add(this.but_big6);
            this.tabPage16.Controls.Add(this.label362);
            this.tabPage16.Controls.Add(this.num_big3);
            this.tabPage16.Controls.Add(this.but_big8);
            this.tabPage16.Controls.Add(this.but_big9);
            this.tabPage16.Controls.Add(this.label363);
            this.tabPage16.Controls.Add(this.text_big2);
            this.tabPage16.Controls.Add(this.but_big7);
            this.tabPage16.Controls.Add(this.but_big2);
            this.tabPage16.Controls.Add(this.button131);
            this.tabPage16.Controls.Add(this.button198);
            this.tabPage16.Controls.Add(this.label364);
            this.tabPage16.Controls.Add(this.text_big1);
            this.tabPage16.Controls.Add(this.but_big3);
            this.tabPage16.Controls.Add(this.lab_big4);
            this.tabPage16.Controls.Add(this.dvg3);
            this.tabPage16.Controls.Add(this.dvg2);
            this.tabPage16.Location = new System.Drawing.Point(4, 22);
            this.tabPage16.Name = "tabPage16";
            this.tabPage16.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage16.Size = new System.Drawing.Size(1178, 610);
            this.tabPage16.TabIndex = 1;
            this.tabPage16.Text = "存储记录";
            this.tabPage16.UseVisualStyleBackColor = true;
            // 
            // button110
            // 
            this.button110.Location = new System.Drawing.Point(15, 15);
            this.button110.Name = "button110";
            this.button110.Size = new System.Drawing.Size(84, 23);
            this.button110.TabIndex = 0;
            this.button110.Text = "导入bin文件";
            this.button110.UseVisualStyleBackColor = true;
            this.button110.Click += new System.EventHandler(this.button110_Click);
            // 
            // button108
            // 
            this.button108.Location = new System.Drawing.Point(105, 15);
            this.button108.Name = "button108";
            this.button108.Size = new System.Drawing.Size(75, 23);
            this.button108.TabIndex = 1;
            this.button108.Text = "开始升级";
            this.button108.UseVisualStyleBackColor = true;
            this.button108.Click += new System.EventHandler(this.button108_Click);
            // 
            // button114
            // 
            this.button114.Location = new System.Drawing.Point(186, 15);
            this.button114.Name = "button114";
            this.button114.Size = new System.Drawing.Size(75, 23);
            this.button114.TabIndex = 2;
            this.button114.Text = "升级握手";
            this.button114.UseVisualStyleBackColor = true;
            this.button114.Click += new System.EventHandler(this.button114_Click);
            // 
            // button140
            // 
            this.button140.Location = new System.Drawing.Point(267, 15);
            this.button140.Name = "button140";
            this.button140.Size = new System.Drawing.Size(75, 23);
            this.button140.TabIndex = 3;
            this.button140.Text = "升级解锁";
            this.button140.UseVisualStyleBackColor = true;
            this.button140.Click += new System.EventHandler(this.button140_Click);
            // 
            // button112
            // 
            this.button112.Location = new System.Drawing.Point(348, 15);
            this.button112.Name = "button112";
            this.button112.Size = new System.Drawing.Size(90, 23);
            this.button112.TabIndex = 4;
            this.button112.Text = "发送升级数据";
            this.button112.UseVisualStyleBackColor = true;
            this.button112.Click += new System.EventHandler(this.button112_Click);
            // 
            // button97
            // 
            this.button97.Location = new System.Drawing.Point(444, 15);
            this.button97.Name = "button97";
            this.button97.Size = new System.Drawing.Size(75, 23);
            this.button97.TabIndex = 5;
            this.button97.Text = "复位";
            this.button97.UseVisualStyleBackColor = true;
            this.button97.Click += new System.EventHandler(this.button97_Click);
            // 
            // button109
            // 
            this.button109.Location = new System.Drawing.Point(525, 15);
            this.button109.Name = "button109";
            this.button109.Size = new System.Drawing.Size(75, 23);
            this.button109.TabIndex = 6;
            this.button109.Text = "BMS复位";
            this.button109.UseVisualStyleBackColor = true;
            this.button109.Click += new System.EventHandler(this.button109_Click);
            // 
            // checkBox14
            // 
            this.checkBox14.AutoSize = true;
            this.checkBox14.Location = new System.Drawing.Point(15, 49);
            this.checkBox14.Name = "checkBox14";
            this.checkBox14.Size = new System.Drawing.Size(126, 16);
            this.checkBox14.TabIndex = 7;
            this.checkBox14.Text = "跳入app后进入升级";
            this.checkBox14.UseVisualStyleBackColor = true;
            this.checkBox14.Click += new System.EventHandler(this.checkBox14_Click);
            this.checkBox14.CheckedChanged += new System.EventHandler(this.checkBox14_CheckedChanged);
            // 
            // checkBox13
            // 
            this.checkBox13.AutoSize = true;
            this.checkBox13.Location = new System.Drawing.Point(151, 49);
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.Size = new System.Drawing.Size(96, 16);
            this.checkBox13.TabIndex = 8;
            this.checkBox13.Text = "自动升级测试";
            this.checkBox13.UseVisualStyleBackColor = true;
            // 
            // label355
            // 
            this.label355.AutoSize = true;
            this.label355.Location = new System.Drawing.Point(267, 49);
            this.label355.Name = "label355";
            this.label355.Size = new System.Drawing.Size(65, 12);
            this.label355.TabIndex = 9;
            this.label355.Text = "帧超时(ms)";
            // 
            // numericUpDown9
            // 
            this.numericUpDown9.Location = new System.Drawing.Point(347, 46);
            this.numericUpDown9.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.numericUpDown9.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown9.Name = "numericUpDown9";
            this.numericUpDown9.Size = new System.Drawing.Size(80, 21);
            this.numericUpDown9.TabIndex = 10;
            this.numericUpDown9.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // label356
            // 
            this.label356.AutoSize = true;
            this.label356.Location = new System.Drawing.Point(15, 88);
            this.label356.Name = "label356";
            this.label356.Size = new System.Drawing.Size(29, 12);
            this.label356.TabIndex = 11;
            this.label356.Text = "复位";
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = global::dalrimex.Properties.Resources.gray;
            this.pictureBox8.Location = new System.Drawing.Point(47, 80);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(30, 30);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox8.TabIndex = 12;
            this.pictureBox8.TabStop = false;
            // 
            // label357
            // 
            this.label357.AutoSize = true;
            this.label357.Location = new System.Drawing.Point(103, 88);
            this.label357.Name = "label357";
            this.label357.Size = new System.Drawing.Size(29, 12);
            this.label357.TabIndex = 13;
            this.label357.Text = "握手";
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = global::dalrimex.Properties.Resources.gray;
            this.pictureBox9.Location = new System.Drawing.Point(135, 80);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(30, 30);
            this.pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox9.TabIndex = 14;
            this.pictureBox9.TabStop = false;
            // 
            // label358
            // 
            this.label358.AutoSize = true;
            this.label358.Location = new System.Drawing.Point(191, 88);
            this.label358.Name = "label358";
            this.label358.Size = new System.Drawing.Size(29, 12);
            this.label358.TabIndex = 15;
            this.label358.Text = "解锁";
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = global::dalrimex.Properties.Resources.gray;
            this.pictureBox10.Location = new System.Drawing.Point(223, 80);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(30, 30);
            this.pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox10.TabIndex = 16;
            this.pictureBox10.TabStop = false;
            // 
            // label359
            // 
            this.label359.AutoSize = true;
            this.label359.Location = new System.Drawing.Point(279, 88);
            this.label359.Name = "label359";
            this.label359.Size = new System.Drawing.Size(29, 12);
            this.label359.TabIndex = 17;
            this.label359.Text = "传输";
            // 
            // pictureBox11
            // 
            this.pictureBox11.Image = global::dalrimex.Properties.Resources.gray;
            this.pictureBox11.Location = new System.Drawing.Point(311, 80);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(30, 30);
            this.pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox11.TabIndex = 18;
            this.pictureBox11.TabStop = false;
            // 
            // progressBar3
            // 
            this.progressBar3.Location = new System.Drawing.Point(15, 125);
            this.progressBar3.Name = "progressBar3";
            this.progressBar3.Size = new System.Drawing.Size(600, 23);
            this.progressBar3.TabIndex = 19;
            // 
            // label117
            // 
            this.label117.AutoSize = true;
            this.label117.Location = new System.Drawing.Point(625, 130);
            this.label117.Name = "label117";
            this.label117.Size = new System.Drawing.Size(23, 12);
            this.label117.TabIndex = 20;
            this.label117.Text = "0 %";
            // 
            // label360
            // 
            this.label360.AutoSize = true;
            this.label360.Location = new System.Drawing.Point(15, 164);
            this.label360.Name = "label360";
            this.label360.Size = new System.Drawing.Size(53, 12);
            this.label360.TabIndex = 21;
            this.label360.Text = "Boot类型";
            // 
            // textBox39
            // 
            this.textBox39.Location = new System.Drawing.Point(85, 161);
            this.textBox39.Name = "textBox39";
            this.textBox39.ReadOnly = true;
            this.textBox39.Size = new System.Drawing.Size(100, 21);
            this.textBox39.TabIndex = 22;
            // 
            // label186
            // 
            this.label186.AutoSize = true;
            this.label186.Location = new System.Drawing.Point(201, 165);
            this.label186.Name = "label186";
            this.label186.Size = new System.Drawing.Size(65, 12);
            this.label186.TabIndex = 23;
            this.label186.Text = "Boot Ver：";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(15, 195);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(89, 12);
            this.label44.TabIndex = 24;
            this.label44.Text = "升级开始时间：";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(15, 225);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(89, 12);
            this.label45.TabIndex = 25;
            this.label45.Text = "升级结束时间：";
            // 
            // label199
            // 
            this.label199.AutoSize = true;
            this.label199.Location = new System.Drawing.Point(15, 255);
            this.label199.Name = "label199";
            this.label199.Size = new System.Drawing.Size(95, 12);
            this.label199.TabIndex = 26;
            this.label199.Text = "自动升级次数：0";
            // 
            // label361
            // 
            this.label361.AutoSize = true;
            this.label361.Location = new System.Drawing.Point(15, 19);
            this.label361.Name = "label361";
            this.label361.Size = new System.Drawing.Size(53, 12);
            this.label361.TabIndex = 0;
            this.label361.Text = "读取速度";
            // 
            // num_big2
            // 
            this.num_big2.Location = new System.Drawing.Point(85, 16);
            this.num_big2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_big2.Name = "num_big2";
            this.num_big2.Size = new System.Drawing.Size(90, 21);
            this.num_big2.TabIndex = 1;
            // 
            // but_big5
            // 
            this.but_big5.Location = new System.Drawing.Point(181, 15);
            this.but_big5.Name = "but_big5";
            this.but_big5.Size = new System.Drawing.Size(90, 23);
            this.but_big5.TabIndex = 2;
            this.but_big5.Text = "写入读取速度";
            this.but_big5.UseVisualStyleBackColor = true;
            this.but_big5.Click += new System.EventHandler(this.but_big5_Click);
            // 
            // but_big6
            // 
            this.but_big6.Location = new System.Drawing.Point(277, 15);
            this.but_big6.Name = "but_big6";
            this.but_big6.Size = new System.Drawing.Size(90, 23);
            this.but_big6.TabIndex = 3;
            this.but_big6.Text = "读取读取速度";
            this.but_big6.UseVisualStyleBackColor = true;
            this.but_big6.Click += new System.EventHandler(this.but_big6_Click);
            // 
            // label362
            // 
            this.label362.AutoSize = true;
            this.label362.Location = new System.Drawing.Point(15, 49);
            this.label362.Name = "label362";
            this.label362.Size = new System.Drawing.Size(53, 12);
            this.label362.TabIndex = 4;
            this.label362.Text = "间隔时间";
            // 
            // num_big3
            // 
            this.num_big3.Location = new System.Drawing.Point(85, 46);
            this.num_big3.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_big3.Name = "num_big3";
            this.num_big3.Size = new System.Drawing.Size(90, 21);
            this.num_big3.TabIndex = 5;
            // 
            // but_big8
            // 
            this.but_big8.Location = new System.Drawing.Point(181, 45);
            this.but_big8.Name = "but_big8";
            this.but_big8.Size = new System.Drawing.Size(90, 23);
            this.but_big8.TabIndex = 6;
            this.but_big8.Text = "写入间隔时间";
            this.but_big8.UseVisualStyleBackColor = true;
            this.but_big8.Click += new System.EventHandler(this.but_big8_Click);
            // 
            // but_big9
            // 
            this.but_big9.Location = new System.Drawing.Point(277, 45);
            this.but_big9.Name = "but_big9";
            this.but_big9.Size = new System.Drawing.Size(90, 23);
            this.but_big9.TabIndex = 7;
            this.but_big9.Text = "读取间隔时间";
            this.but_big9.UseVisualStyleBackColor = true;
            this.but_big9.Click += new System.EventHandler(this.but_big9_Click);
            // 
            // label363
            // 
            this.label363.AutoSize = true;
            this.label363.Location = new System.Drawing.Point(15, 79);
            this.label363.Name = "label363";
            this.label363.Size = new System.Drawing.Size(53, 12);
            this.label363.TabIndex = 8;
            this.label363.Text = "记录数量";
            // 
            // text_big2
            // 
            this.text_big2.Location = new System.Drawing.Point(85, 76);
            this.text_big2.Name = "text_big2";
            this.text_big2.ReadOnly = true;
            this.text_big2.Size = new System.Drawing.Size(90, 21);
            this.text_big2.TabIndex = 9;
            // 
            // but_big7
            // 
            this.but_big7.Location = new System.Drawing.Point(181, 75);
            this.but_big7.Name = "but_big7";
            this.but_big7.Size = new System.Drawing.Size(90, 23);
            this.but_big7.TabIndex = 10;
            this.but_big7.Text = "读取记录数量";
            this.but_big7.UseVisualStyleBackColor = true;
            this.but_big7.Click += new System.EventHandler(this.but_big7_Click);
            // 
            // but_big2
            // 
            this.but_big2.Location = new System.Drawing.Point(520, 15);
            this.but_big2.Name = "but_big2";
            this.but_big2.Size = new System.Drawing.Size(114, 23);
            this.but_big2.TabIndex = 11;
            this.but_big2.Text = "停止读取存储记录";
            this.but_big2.UseVisualStyleBackColor = true;
            this.but_big2.Click += new System.EventHandler(this.but_big2_Click);
            // 
            // button131
            // 
            this.button131.Location = new System.Drawing.Point(640, 15);
            this.button131.Name = "button131";
            this.button131.Size = new System.Drawing.Size(114, 23);
            this.button131.TabIndex = 12;
            this.button131.Text = "停止读取存储记录";
            this.button131.UseVisualStyleBackColor = true;
            this.button131.Click += new System.EventHandler(this.button131_Click);
            // 
            // button198
            // 
            this.button198.Location = new System.Drawing.Point(760, 15);
            this.button198.Name = "button198";
            this.button198.Size = new System.Drawing.Size(90, 23);
            this.button198.TabIndex = 13;
            this.button198.Text = "导出存储记录";
            this.button198.UseVisualStyleBackColor = true;
            this.button198.Click += new System.EventHandler(this.button198_Click);
            // 
            // label364
            // 
            this.label364.AutoSize = true;
            this.label364.Location = new System.Drawing.Point(520, 49);
            this.label364.Name = "label364";
            this.label364.Size = new System.Drawing.Size(29, 12);
            this.label364.TabIndex = 14;
            this.label364.Text = "密码";
            // 
            // text_big1
            // 
            this.text_big1.Location = new System.Drawing.Point(560, 46);
            this.text_big1.Name = "text_big1";
            this.text_big1.PasswordChar = '*';
            this.text_big1.Size = new System.Drawing.Size(100, 21);
            this.text_big1.TabIndex = 15;
            // 
            // but_big3
            // 
            this.but_big3.Location = new System.Drawing.Point(666, 45);
            this.but_big3.Name = "but_big3";
            this.but_big3.Size = new System.Drawing.Size(90, 23);
            this.but_big3.TabIndex = 16;
            this.but_big3.Text = "删除历史记录";
            this.but_big3.UseVisualStyleBackColor = true;
            this.but_big3.Click += new System.EventHandler(this.but_big3_Click);
            // 
            // lab_big4
            // 
            this.lab_big4.AutoSize = true;
            this.lab_big4.Location = new System.Drawing.Point(520, 80);
            this.lab_big4.Name = "lab_big4";
            this.lab_big4.Size = new System.Drawing.Size(0, 12);
            this.lab_big4.TabIndex = 17;
            // 
            // dvg3
            // 
            this.dvg3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvg3.Location = new System.Drawing.Point(15, 115);
            this.dvg3.Name = "dvg3";
            this.dvg3.RowTemplate.Height = 23;
            this.dvg3.Size = new System.Drawing.Size(569, 480);
            this.dvg3.TabIndex = 18;
            // 
            // dvg2
            // 
            this.dvg2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvg2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.dvg2.Location = new System.Drawing.Point(594, 115);
            this.dvg2.Name = "dvg2";
            this.dvg2.RowTemplate.Height = 23;
            this.dvg2.Size = new System.Drawing.Size(569, 480);
            this.dvg2.TabIndex = 19;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "序号";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "记录时间";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "总电压(V)";
            this.Column3.Name = "Column3";
            // 
            // Column4
            // 
            this.Column4.HeaderText = "电流(A)";
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            this.Column5.HeaderText = "SOC(%)";
            this.Column5.Name = "Column5";
            // 
            // timer_pack
            // 
            this.timer_pack.Interval = 500;
            this.timer_pack.Tick += new System.EventHandler(this.timer_pack_Tick);
            // 
            // timer_bms
            // 
            this.timer_bms.Interval = 500;
            this.timer_bms.Tick += new System.EventHandler(this.timer_bms_Tick);
            // 
            // timer_cap
            // 
            this.timer_cap.Interval = 500;
            this.timer_cap.Tick += new System.EventHandler(this.timer_cap_Tick);
            // 
            // timer_pack2
            // 
            this.timer_pack2.Interval = 500;
            this.timer_pack2.Tick += new System.EventHandler(this.timer_pack2_Tick);
            // 
            // timer_datetime
            // 
            this.timer_datetime.Interval = 1000;
            this.timer_datetime.Tick += new System.EventHandler(this.timer_datetime_Tick);
            // 
            // timer_data
            // 
            this.timer_data.Interval = 1000;
            // 
            // timer_data5
            // 
            this.timer_data5.Interval = 1000;
            // 
            // timer_pcb
            // 
            this.timer_pcb.Interval = 1000;
            // 
            // timer_cs
            // 
            this.timer_cs.Interval = 1000;
            // 
            // timer_start
            // 
            this.timer_start.Interval = 1000;
            // 
            // timer_com
            // 
            this.timer_com.Interval = 1000;
            this.timer_com.Tick += new System.EventHandler(this.timer_com_Tick);
            // 
            // timer_jiankong
            // 
            this.timer_jiankong.Interval = 1000;
            this.timer_jiankong.Tick += new System.EventHandler(this.timer_jiankong_Tick);
            // 
            // timer_save
            // 
            this.timer_save.Interval = 1000;
            // 
            // timer_Save2
            // 
            this.timer_Save2.Interval = 1000;
            // 
            // timer_sj
            // 
            this.timer_sj.Interval = 110;
            this.timer_sj.Tick += new System.EventHandler(this.timer_sj_Tick);
            // 
            // timer_sj_start
            // 
            this.timer_sj_start.Interval = 500;
            this.timer_sj_start.Tick += new System.EventHandler(this.timer_sj_start_Tick);
            // 
            // timer_sj2ws
            // 
            this.timer_sj2ws.Tick += new System.EventHandler(this.timer_sj2ws_Tick);
            // 
            // timer_sj3js
            // 
            this.timer_sj3js.Tick += new System.EventHandler(this.timer_sj3js_Tick);
            // 
            // timer_re
            // 
            this.timer_re.Tick += new System.EventHandler(this.timer_re_Tick);
            // 
            // timer_ws
            // 
            this.timer_ws.Tick += new System.EventHandler(this.timer_ws_Tick);
            // 
            // timer_ao
            // 
            this.timer_ao.Tick += new System.EventHandler(this.timer_ao_Tick);
            // 
            // timer_testsj
            // 
            this.timer_testsj.Interval = 3000;
            this.timer_testsj.Tick += new System.EventHandler(this.timer_testsj_Tick);
            // 
            // timer_jzA
            // 
            this.timer_jzA.Interval = 1000;
            this.timer_jzA.Tick += new System.EventHandler(this.timer_jzA_Tick);
            // 
            // timer_zjB
            // 
            this.timer_zjB.Interval = 1000;
            this.timer_zjB.Tick += new System.EventHandler(this.timer_zjB_Tick);
            // 
            // timer_dis
            // 
            this.timer_dis.Interval = 500;
            this.timer_dis.Tick += new System.EventHandler(this.timer_dis_Tick);
            // 
            // timer_dx
            // 
            this.timer_dx.Interval = 3000;
            this.timer_dx.Tick += new System.EventHandler(this.timer_dx_Tick);
            // 
            // timer_writebhcs
            // 
            this.timer_writebhcs.Interval = 1000;
            // 
            // timer_bccs
            // 
            this.timer_bccs.Tick += new System.EventHandler(this.timer_bccs_Tick);
            // 
            // timer_list
            // 
            this.timer_list.Tick += new System.EventHandler(this.timer_list_Tick);
            // 
            // timer_datasave
            // 
            this.timer_datasave.Tick += new System.EventHandler(this.timer_datasave_Tick);
            // 
            // timer_writegjcs2
            // 
            this.timer_writegjcs2.Tick += new System.EventHandler(this.timer_writegjcs2_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 760);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.label301);
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.button93);
            this.Controls.Add(this.label302);
            this.Controls.Add(this.comboBox10);
            this.Controls.Add(this.label303);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.checkBox4);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.label148);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.label143);
            this.Controls.Add(this.label98);
            this.Controls.Add(this.tabControl1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "BMS测试工具";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown32)).EndInit();
            this.tabControl2.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.tabPage23.ResumeLayout(false);
            this.tabPage23.PerformLayout();
            this.tabPage28.ResumeLayout(false);
            this.tabPage28.PerformLayout();
            this.tabPage29.ResumeLayout(false);
            this.tabPage29.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvg6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvg16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvg_cs1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvg8)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown34)).EndInit();
            this.tabControl4.ResumeLayout(false);
            this.tabPage15.ResumeLayout(false);
            this.tabPage15.PerformLayout();
            this.tabPage16.ResumeLayout(false);
            this.tabPage16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_big2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_big3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvg3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvg2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region 变量声明
        private int sj_js_2;
        private int jz_n;
        private int readbhcs_flog;
        private int readgjcs_flog;
        private int settime_flog;
        private System.Collections.Generic.LinkedList<RS232_DATA> rs232_data_list = new System.Collections.Generic.LinkedList<RS232_DATA>();
        private byte[] binbuf_sj;
        private int[] crc16_all;
        private int zongbao;
        private int file_len_sj;
        private int new_flog;
        private int start_sj;
        private int sj_flog;
        private int len_time;
        private int test_sj;
        private int no_data_flg;
        private int readcount1;
        private byte[] inbuff = new byte[300];
        private int[] send_cell = new int[70];
        private int[] recieve_cell = new int[70];
        private int xuhao;
        private int cux;
        private int com_sein;
        private int pack_send1;
        private int data_flog;
        private int cs_9_1;
        private int save_data;
        private string bms_viser = "";
        private string product_xh = "";
        private int[] prot_read = new int[60];
        private string[] prot_name = new string[60];
        private double[] prot_set_b = new double[148];
        private double[] pr_wr_dmin2 = new double[58];
        private double[] pr_wr_dmax2 = new double[58];
        private double[] al_wr_dmin2 = new double[48];
        private double[] al_wr_dmax2 = new double[48];
        private int protect_count;
        private int alarm_count;
        private int fail_fd;
        private int data_chg;
        private int data_dis_flog;
        private int[] now_data = new int[1];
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

            try
            {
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
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    System.Windows.Forms.MessageBox.Show("Incorrect data entry!", "Tips");
                else
                    System.Windows.Forms.MessageBox.Show("数据输入有误!", "提示信息");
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

            try
            {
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
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    System.Windows.Forms.MessageBox.Show("Incorrect data entry!", "Tips");
                else
                    System.Windows.Forms.MessageBox.Show("数据输入有误!", "提示信息");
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

            try
            {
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
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    System.Windows.Forms.MessageBox.Show("Incorrect data entry!", "Tips");
                else
                    System.Windows.Forms.MessageBox.Show("数据输入有误!", "提示信息");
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

            try
            {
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
            catch
            {
                if (comboBox3.Text.Trim() == "English")
                    System.Windows.Forms.MessageBox.Show("Incorrect data entry!", "Tips");
                else
                    System.Windows.Forms.MessageBox.Show("数据输入有误!", "提示信息");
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
                        label98.Text = "DisableFan Failed";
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
                                label98.Text = "DisableFan OK";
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

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 存储说明ToolStripMenuItem;
        private System.Windows.Forms.Label label301;
        private System.Windows.Forms.Button button93;
        private System.Windows.Forms.Label label302;
        private System.Windows.Forms.Label label303;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label148;
        private System.Windows.Forms.Button button118;
        private System.Windows.Forms.Button button138;
        private System.Windows.Forms.Button button137;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button134;
        private System.Windows.Forms.Button button133;
        private System.Windows.Forms.Label label304;
        private System.Windows.Forms.TextBox textBox27;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Label label305;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Label label306;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button87;
        private System.Windows.Forms.Button button95;
        private System.Windows.Forms.Button button88;
        private System.Windows.Forms.Label label307;
        private System.Windows.Forms.NumericUpDown numericUpDown14;
        private System.Windows.Forms.Button button24;
        private System.Windows.Forms.Label label308;
        private System.Windows.Forms.NumericUpDown numericUpDown15;
        private System.Windows.Forms.Button button94;
        private System.Windows.Forms.Label label309;
        private System.Windows.Forms.Button button185;
        private System.Windows.Forms.Button button130;
        private System.Windows.Forms.Label label310;
        private System.Windows.Forms.ComboBox comboBox12;
        private System.Windows.Forms.Button button27;
        private System.Windows.Forms.Label label311;
        private System.Windows.Forms.Label label312;
        private System.Windows.Forms.Label label313;
        private System.Windows.Forms.Label label314;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TextBox textBox49;
        private System.Windows.Forms.NumericUpDown numericUpDown12;
        private System.Windows.Forms.NumericUpDown numericUpDown17;
        private System.Windows.Forms.NumericUpDown numericUpDown32;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TabPage tabPage23;
        private System.Windows.Forms.TabPage tabPage28;
        private System.Windows.Forms.TabPage tabPage29;
        private System.Windows.Forms.Label label315;
        private System.Windows.Forms.TextBox textBox28;
        private System.Windows.Forms.Button button158;
        private System.Windows.Forms.Button button159;
        private System.Windows.Forms.Label label316;
        private System.Windows.Forms.TextBox textBox45;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label317;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.Button button105;
        private System.Windows.Forms.Label label318;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Button button135;
        private System.Windows.Forms.Label label319;
        private System.Windows.Forms.TextBox text_code1;
        private System.Windows.Forms.Label label320;
        private System.Windows.Forms.TextBox text_code2;
        private System.Windows.Forms.Label label321;
        private System.Windows.Forms.TextBox text_code3;
        private System.Windows.Forms.Label label322;
        private System.Windows.Forms.TextBox text_code4;
        private System.Windows.Forms.Label label323;
        private System.Windows.Forms.TextBox text_code5;
        private System.Windows.Forms.Label label324;
        private System.Windows.Forms.TextBox text_code6;
        private System.Windows.Forms.Button but_code6;
        private System.Windows.Forms.Button but_code8;
        private System.Windows.Forms.Label label325;
        private System.Windows.Forms.TextBox text_code7;
        private System.Windows.Forms.Button but_code10;
        private System.Windows.Forms.Label label326;
        private System.Windows.Forms.TextBox text_ip1;
        private System.Windows.Forms.TextBox text_ip2;
        private System.Windows.Forms.TextBox text_ip3;
        private System.Windows.Forms.TextBox text_ip4;
        private System.Windows.Forms.Button button85;
        private System.Windows.Forms.Button button84;
        private System.Windows.Forms.Label label327;
        private System.Windows.Forms.TextBox text_ip5;
        private System.Windows.Forms.Button button83;
        private System.Windows.Forms.Button button82;
        private System.Windows.Forms.Label label328;
        private System.Windows.Forms.TextBox textBox23;
        private System.Windows.Forms.Button button173;
        private System.Windows.Forms.Button button174;
        private System.Windows.Forms.Label label329;
        private System.Windows.Forms.Label label330;
        private System.Windows.Forms.Button button199;
        private System.Windows.Forms.Button button200;
        private System.Windows.Forms.Label label331;
        private System.Windows.Forms.Button button201;
        private System.Windows.Forms.Button button202;
        private System.Windows.Forms.Label label332;
        private System.Windows.Forms.CheckBox check_P01;
        private System.Windows.Forms.CheckBox check_P02;
        private System.Windows.Forms.CheckBox check_P03;
        private System.Windows.Forms.CheckBox check_P04;
        private System.Windows.Forms.CheckBox check_P05;
        private System.Windows.Forms.CheckBox check_P06;
        private System.Windows.Forms.CheckBox check_P07;
        private System.Windows.Forms.CheckBox check_P08;
        private System.Windows.Forms.CheckBox check_P09;
        private System.Windows.Forms.CheckBox check_P10;
        private System.Windows.Forms.CheckBox check_P11;
        private System.Windows.Forms.CheckBox check_P12;
        private System.Windows.Forms.CheckBox check_P13;
        private System.Windows.Forms.CheckBox check_P14;
        private System.Windows.Forms.CheckBox check_P15;
        private System.Windows.Forms.CheckBox check_P16;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Button button101;
        private System.Windows.Forms.Button button136;
        private System.Windows.Forms.CheckBox check_a01;
        private System.Windows.Forms.CheckBox check_a02;
        private System.Windows.Forms.CheckBox check_a03;
        private System.Windows.Forms.CheckBox check_a04;
        private System.Windows.Forms.CheckBox check_a05;
        private System.Windows.Forms.CheckBox check_a06;
        private System.Windows.Forms.CheckBox check_a07;
        private System.Windows.Forms.CheckBox check_a08;
        private System.Windows.Forms.CheckBox check_a09;
        private System.Windows.Forms.CheckBox check_a10;
        private System.Windows.Forms.CheckBox check_a11;
        private System.Windows.Forms.CheckBox check_a12;
        private System.Windows.Forms.CheckBox check_a13;
        private System.Windows.Forms.CheckBox check_a14;
        private System.Windows.Forms.CheckBox check_a15;
        private System.Windows.Forms.CheckBox check_a16;
        private System.Windows.Forms.CheckBox checkBox10;
        private System.Windows.Forms.Button button104;
        private System.Windows.Forms.Button button100;
        private System.Windows.Forms.CheckBox check_temp1;
        private System.Windows.Forms.CheckBox check_temp2;
        private System.Windows.Forms.Button button190;
        private System.Windows.Forms.Button button191;
        private System.Windows.Forms.Button button188;
        private System.Windows.Forms.Button button187;
        private System.Windows.Forms.Button button189;
        private System.Windows.Forms.PictureBox pictureBox19;
        private System.Windows.Forms.Button button169;
        private System.Windows.Forms.Button butt_g1;
        private System.Windows.Forms.Button butt_g2;
        private System.Windows.Forms.Button butt_g3;
        private System.Windows.Forms.Button butt_g4;
        private System.Windows.Forms.Label label333;
        private System.Windows.Forms.Button button152;
        private System.Windows.Forms.Button button151;
        private System.Windows.Forms.Label label334;
        private System.Windows.Forms.Button button154;
        private System.Windows.Forms.Button button153;
        private System.Windows.Forms.Label label335;
        private System.Windows.Forms.Button button157;
        private System.Windows.Forms.Button button156;
        private System.Windows.Forms.Label label336;
        private System.Windows.Forms.TextBox textBox37;
        private System.Windows.Forms.Button button160;
        private System.Windows.Forms.Label label337;
        private System.Windows.Forms.TextBox textBox38;
        private System.Windows.Forms.Button button161;
        private System.Windows.Forms.Label label338;
        private System.Windows.Forms.TextBox textBox46;
        private System.Windows.Forms.Button button162;
        private System.Windows.Forms.Button button155;
        private System.Windows.Forms.Label label339;
        private System.Windows.Forms.Label label340;
        private System.Windows.Forms.TextBox textBox48;
        private System.Windows.Forms.Button button165;
        private System.Windows.Forms.Button button166;
        private System.Windows.Forms.Label label341;
        private System.Windows.Forms.TextBox textBox47;
        private System.Windows.Forms.Button button163;
        private System.Windows.Forms.Button button164;
        private System.Windows.Forms.Label label342;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.Button button147;
        private System.Windows.Forms.Button button148;
        private System.Windows.Forms.Label label343;
        private System.Windows.Forms.TextBox textBox10;
        private System.Windows.Forms.Button button149;
        private System.Windows.Forms.Button button150;
        private System.Windows.Forms.Label label344;
        private System.Windows.Forms.Button button196;
        private System.Windows.Forms.Button button197;
        private System.Windows.Forms.Label label345;
        private System.Windows.Forms.NumericUpDown numericUpDown16;
        private System.Windows.Forms.Button button175;
        private System.Windows.Forms.Button but_pc0;
        private System.Windows.Forms.Button but_pc1;
        private System.Windows.Forms.Button but_pc2;
        private System.Windows.Forms.Button but_pc3;
        private System.Windows.Forms.Button but_pc4;
        private System.Windows.Forms.Button but_pc5;
        private System.Windows.Forms.Button but_pc6;
        private System.Windows.Forms.Button but_pc7;
        private System.Windows.Forms.Button but_pc8;
        private System.Windows.Forms.Button but_pc9;
        private System.Windows.Forms.Button but_pc10;
        private System.Windows.Forms.Button but_pc11;
        private System.Windows.Forms.Button but_pc12;
        private System.Windows.Forms.Button but_pc13;
        private System.Windows.Forms.Button but_pc14;
        private System.Windows.Forms.Button but_pc15;
        private System.Windows.Forms.Button but_pc16;
        private System.Windows.Forms.Button but_pc17;
        private System.Windows.Forms.Button but_pc18;
        private System.Windows.Forms.Button but_pc19;
        private System.Windows.Forms.Button but_pc20;
        private System.Windows.Forms.Button but_pc21;
        private System.Windows.Forms.Button but_pc22;
        private System.Windows.Forms.Button but_pc23;
        private System.Windows.Forms.Button but_pc24;
        private System.Windows.Forms.Button but_pc25;
        private System.Windows.Forms.Button but_pc26;
        private System.Windows.Forms.Button but_pc27;
        private System.Windows.Forms.Button but_pc28;
        private System.Windows.Forms.Button but_pc29;
        private System.Windows.Forms.Button but_pc30;
        private System.Windows.Forms.Button but_pc31;
        private System.Windows.Forms.Label label346;
        private System.Windows.Forms.ComboBox comp_1;
        private System.Windows.Forms.Label label347;
        private System.Windows.Forms.ComboBox comboBox9;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.DataGridView dvg;
        private System.Windows.Forms.Label label348;
        private System.Windows.Forms.TextBox text_bj1;
        private System.Windows.Forms.Label lab_bj1;
        private System.Windows.Forms.Button button23;
        private System.Windows.Forms.Button button22;
        private System.Windows.Forms.Label label226;
        private System.Windows.Forms.ComboBox com_pc1;
        private System.Windows.Forms.Button button192;
        private System.Windows.Forms.Button button193;
        private System.Windows.Forms.Label label229;
        private System.Windows.Forms.ComboBox com_pc2;
        private System.Windows.Forms.Button button195;
        private System.Windows.Forms.Button button194;
        private System.Windows.Forms.Label labp_6;
        private System.Windows.Forms.Label label349;
        private System.Windows.Forms.Button but_tt16;
        private System.Windows.Forms.Button but_tt7;
        private System.Windows.Forms.Label lab_tt2;
        private System.Windows.Forms.DataGridView dvg6;
        private System.Windows.Forms.DataGridView dvg16;
        private System.Windows.Forms.DataGridView dvg_cs1;
        private System.Windows.Forms.DataGridView dvg8;
        private System.Windows.Forms.RichTextBox rich_tt1;
        private System.Windows.Forms.RichTextBox richTextBox3;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label350;
        private System.Windows.Forms.Label label351;
        private System.Windows.Forms.Button button113;
        private System.Windows.Forms.Button button129;
        private System.Windows.Forms.Label label352;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.Label label353;
        private System.Windows.Forms.Label label354;
        private System.Windows.Forms.Button button116;
        private System.Windows.Forms.Button button128;
        private System.Windows.Forms.TabControl tabControl4;
        private System.Windows.Forms.TabPage tabPage15;
        private System.Windows.Forms.TabPage tabPage16;
        private System.Windows.Forms.Button button110;
        private System.Windows.Forms.Button button108;
        private System.Windows.Forms.Button button114;
        private System.Windows.Forms.Button button140;
        private System.Windows.Forms.Button button112;
        private System.Windows.Forms.Button button97;
        private System.Windows.Forms.Button button109;
        private System.Windows.Forms.CheckBox checkBox14;
        private System.Windows.Forms.CheckBox checkBox13;
        private System.Windows.Forms.Label label355;
        private System.Windows.Forms.NumericUpDown numericUpDown9;
        private System.Windows.Forms.Label label356;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.Label label357;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.Label label358;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.Label label359;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.ProgressBar progressBar3;
        private System.Windows.Forms.Label label117;
        private System.Windows.Forms.Label label360;
        private System.Windows.Forms.TextBox textBox39;
        private System.Windows.Forms.Label label186;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label199;
        private System.Windows.Forms.Label label361;
        private System.Windows.Forms.NumericUpDown num_big2;
        private System.Windows.Forms.Button but_big5;
        private System.Windows.Forms.Button but_big6;
        private System.Windows.Forms.Label label362;
        private System.Windows.Forms.NumericUpDown num_big3;
        private System.Windows.Forms.Button but_big8;
        private System.Windows.Forms.Button but_big9;
        private System.Windows.Forms.Label label363;
        private System.Windows.Forms.TextBox text_big2;
        private System.Windows.Forms.Button but_big7;
        private System.Windows.Forms.Button but_big2;
        private System.Windows.Forms.Button button131;
        private System.Windows.Forms.Button button198;
        private System.Windows.Forms.Label label364;
        private System.Windows.Forms.TextBox text_big1;
        private System.Windows.Forms.Button but_big3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.Timer timer_cap;
        private System.Windows.Forms.Timer timer_pack2;
        private System.Windows.Forms.Timer timer_ws;
        private System.Windows.Forms.Timer timer_ao;
        private System.Windows.Forms.Timer timer_testsj;
        private System.Windows.Forms.Timer timer_dis;
        private System.Windows.Forms.Timer timer_dx;
        private System.Windows.Forms.Timer timer_writebhcs;
        private System.Windows.Forms.Timer timer_bccs;
        private System.Windows.Forms.Timer timer_list;
        private System.Windows.Forms.Timer timer_datasave;
        private System.Windows.Forms.Timer timer_writegjcs2;
    }
}
