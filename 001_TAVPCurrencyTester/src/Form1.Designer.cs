namespace TAVPCurrencyTester
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtHistory = new System.Windows.Forms.TextBox();
            this.lblOnlineStatus1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblServerTime = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.maximumCurrency = new System.Windows.Forms.NumericUpDown();
            this.minutesPerCurrency = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lblRunning1 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.btnRunning1 = new System.Windows.Forms.Button();
            this.btnSpendAll1 = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.lblTimeLeft1 = new System.Windows.Forms.Label();
            this.btnSpend1 = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.numCoins1 = new System.Windows.Forms.NumericUpDown();
            this.lblCurrencyTime1 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lblCurrency1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnOnlineOffline1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lblServerCurrencyTime = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblServerCurrency = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.btnResetAll = new System.Windows.Forms.Button();
            this.btn1Day = new System.Windows.Forms.Button();
            this.btn5Min = new System.Windows.Forms.Button();
            this.btn1Hour = new System.Windows.Forms.Button();
            this.btn15Min = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.btnRunning3 = new System.Windows.Forms.Button();
            this.lblRunning3 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.btnSpendAll3 = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.lblTimeLeft3 = new System.Windows.Forms.Label();
            this.btnSpend3 = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.numCoins3 = new System.Windows.Forms.NumericUpDown();
            this.lblCurrencyTime3 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.lblCurrency3 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.btnOnlineOffline3 = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.lblOnlineStatus3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.btnRunning2 = new System.Windows.Forms.Button();
            this.lblRunning2 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.btnSpendAll2 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTimeLeft2 = new System.Windows.Forms.Label();
            this.btnSpend2 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.numCoins2 = new System.Windows.Forms.NumericUpDown();
            this.lblCurrencyTime2 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblCurrency2 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.btnOnlineOffline2 = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.lblOnlineStatus2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maximumCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minutesPerCurrency)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCoins1)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCoins3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCoins2)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtHistory);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 282);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(792, 356);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "History";
            // 
            // txtHistory
            // 
            this.txtHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHistory.Location = new System.Drawing.Point(3, 16);
            this.txtHistory.Multiline = true;
            this.txtHistory.Name = "txtHistory";
            this.txtHistory.ReadOnly = true;
            this.txtHistory.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHistory.Size = new System.Drawing.Size(786, 337);
            this.txtHistory.TabIndex = 0;
            // 
            // lblOnlineStatus1
            // 
            this.lblOnlineStatus1.AutoSize = true;
            this.lblOnlineStatus1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOnlineStatus1.ForeColor = System.Drawing.Color.Green;
            this.lblOnlineStatus1.Location = new System.Drawing.Point(58, 96);
            this.lblOnlineStatus1.Name = "lblOnlineStatus1";
            this.lblOnlineStatus1.Size = new System.Drawing.Size(53, 13);
            this.lblOnlineStatus1.TabIndex = 2;
            this.lblOnlineStatus1.Text = "ONLINE";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Server current time : ";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // lblServerTime
            // 
            this.lblServerTime.AutoSize = true;
            this.lblServerTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServerTime.Location = new System.Drawing.Point(111, 71);
            this.lblServerTime.Name = "lblServerTime";
            this.lblServerTime.Size = new System.Drawing.Size(144, 13);
            this.lblServerTime.TabIndex = 5;
            this.lblServerTime.Text = "January 1st, 2013 19:13";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "MaximumCurrency : ";
            // 
            // maximumCurrency
            // 
            this.maximumCurrency.Location = new System.Drawing.Point(114, 18);
            this.maximumCurrency.Name = "maximumCurrency";
            this.maximumCurrency.Size = new System.Drawing.Size(45, 20);
            this.maximumCurrency.TabIndex = 7;
            this.maximumCurrency.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // minutesPerCurrency
            // 
            this.minutesPerCurrency.Location = new System.Drawing.Point(356, 18);
            this.minutesPerCurrency.Name = "minutesPerCurrency";
            this.minutesPerCurrency.Size = new System.Drawing.Size(45, 20);
            this.minutesPerCurrency.TabIndex = 9;
            this.minutesPerCurrency.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(239, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "MinutesPerCurrency : ";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.lblRunning1);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.btnRunning1);
            this.groupBox2.Controls.Add(this.btnSpendAll1);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.lblTimeLeft1);
            this.groupBox2.Controls.Add(this.btnSpend1);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.numCoins1);
            this.groupBox2.Controls.Add(this.lblCurrencyTime1);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.lblCurrency1);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.btnOnlineOffline1);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.lblOnlineStatus1);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(254, 174);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Device 1";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 49);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(94, 13);
            this.label12.TabIndex = 49;
            this.label12.Text = "Time to next coin :";
            // 
            // lblRunning1
            // 
            this.lblRunning1.AutoSize = true;
            this.lblRunning1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRunning1.ForeColor = System.Drawing.Color.Green;
            this.lblRunning1.Location = new System.Drawing.Point(185, 96);
            this.lblRunning1.Name = "lblRunning1";
            this.lblRunning1.Size = new System.Drawing.Size(65, 13);
            this.lblRunning1.TabIndex = 48;
            this.lblRunning1.Text = "RUNNING";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(126, 96);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 13);
            this.label14.TabIndex = 47;
            this.label14.Text = "Running :";
            // 
            // btnRunning1
            // 
            this.btnRunning1.Location = new System.Drawing.Point(185, 115);
            this.btnRunning1.Name = "btnRunning1";
            this.btnRunning1.Size = new System.Drawing.Size(63, 23);
            this.btnRunning1.TabIndex = 46;
            this.btnRunning1.Text = "Stop";
            this.btnRunning1.UseVisualStyleBackColor = true;
            this.btnRunning1.Click += new System.EventHandler(this.btnRunning1_Click);
            // 
            // btnSpendAll1
            // 
            this.btnSpendAll1.Location = new System.Drawing.Point(185, 144);
            this.btnSpendAll1.Name = "btnSpendAll1";
            this.btnSpendAll1.Size = new System.Drawing.Size(63, 23);
            this.btnSpendAll1.TabIndex = 45;
            this.btnSpendAll1.Text = "Spend all";
            this.btnSpendAll1.UseVisualStyleBackColor = true;
            this.btnSpendAll1.Click += new System.EventHandler(this.btnSpendAll1_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(154, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 13);
            this.label9.TabIndex = 44;
            this.label9.Text = "seconds";
            // 
            // lblTimeLeft1
            // 
            this.lblTimeLeft1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimeLeft1.Location = new System.Drawing.Point(108, 49);
            this.lblTimeLeft1.Name = "lblTimeLeft1";
            this.lblTimeLeft1.Size = new System.Drawing.Size(40, 14);
            this.lblTimeLeft1.TabIndex = 43;
            this.lblTimeLeft1.Text = "0";
            this.lblTimeLeft1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSpend1
            // 
            this.btnSpend1.Location = new System.Drawing.Point(92, 144);
            this.btnSpend1.Name = "btnSpend1";
            this.btnSpend1.Size = new System.Drawing.Size(56, 23);
            this.btnSpend1.TabIndex = 42;
            this.btnSpend1.Text = "Spend";
            this.btnSpend1.UseVisualStyleBackColor = true;
            this.btnSpend1.Click += new System.EventHandler(this.btnSpend1_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(53, 149);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(32, 13);
            this.label31.TabIndex = 41;
            this.label31.Text = "coins";
            // 
            // numCoins1
            // 
            this.numCoins1.Location = new System.Drawing.Point(11, 147);
            this.numCoins1.Name = "numCoins1";
            this.numCoins1.Size = new System.Drawing.Size(41, 20);
            this.numCoins1.TabIndex = 40;
            this.numCoins1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblCurrencyTime1
            // 
            this.lblCurrencyTime1.AutoSize = true;
            this.lblCurrencyTime1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrencyTime1.Location = new System.Drawing.Point(102, 72);
            this.lblCurrencyTime1.Name = "lblCurrencyTime1";
            this.lblCurrencyTime1.Size = new System.Drawing.Size(144, 13);
            this.lblCurrencyTime1.TabIndex = 34;
            this.lblCurrencyTime1.Text = "January 1st, 2013 19:13";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(8, 72);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(88, 13);
            this.label24.TabIndex = 33;
            this.label24.Text = "Reference time : ";
            // 
            // lblCurrency1
            // 
            this.lblCurrency1.AutoSize = true;
            this.lblCurrency1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrency1.Location = new System.Drawing.Point(108, 27);
            this.lblCurrency1.Name = "lblCurrency1";
            this.lblCurrency1.Size = new System.Drawing.Size(21, 13);
            this.lblCurrency1.TabIndex = 16;
            this.lblCurrency1.Text = "30";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Current coins : ";
            // 
            // btnOnlineOffline1
            // 
            this.btnOnlineOffline1.Location = new System.Drawing.Point(11, 115);
            this.btnOnlineOffline1.Name = "btnOnlineOffline1";
            this.btnOnlineOffline1.Size = new System.Drawing.Size(63, 23);
            this.btnOnlineOffline1.TabIndex = 15;
            this.btnOnlineOffline1.Text = "Go offline";
            this.btnOnlineOffline1.UseVisualStyleBackColor = true;
            this.btnOnlineOffline1.Click += new System.EventHandler(this.btnOnlineOffline1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Online :";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox5);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(792, 96);
            this.panel2.TabIndex = 17;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lblServerCurrencyTime);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.maximumCurrency);
            this.groupBox5.Controls.Add(this.lblServerCurrency);
            this.groupBox5.Controls.Add(this.lblServerTime);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.minutesPerCurrency);
            this.groupBox5.Location = new System.Drawing.Point(6, 3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(481, 89);
            this.groupBox5.TabIndex = 15;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Server";
            // 
            // lblServerCurrencyTime
            // 
            this.lblServerCurrencyTime.AutoSize = true;
            this.lblServerCurrencyTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServerCurrencyTime.Location = new System.Drawing.Point(284, 45);
            this.lblServerCurrencyTime.Name = "lblServerCurrencyTime";
            this.lblServerCurrencyTime.Size = new System.Drawing.Size(144, 13);
            this.lblServerCurrencyTime.TabIndex = 14;
            this.lblServerCurrencyTime.Text = "January 1st, 2013 19:13";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(150, 45);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(128, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "Currency reference time : ";
            // 
            // lblServerCurrency
            // 
            this.lblServerCurrency.AutoSize = true;
            this.lblServerCurrency.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServerCurrency.Location = new System.Drawing.Point(111, 45);
            this.lblServerCurrency.Name = "lblServerCurrency";
            this.lblServerCurrency.Size = new System.Drawing.Size(21, 13);
            this.lblServerCurrency.TabIndex = 12;
            this.lblServerCurrency.Text = "30";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Server currency : ";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.btnResetAll);
            this.panel4.Controls.Add(this.btn1Day);
            this.panel4.Controls.Add(this.btn5Min);
            this.panel4.Controls.Add(this.btn1Hour);
            this.panel4.Controls.Add(this.btn15Min);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(493, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(299, 96);
            this.panel4.TabIndex = 10;
            this.panel4.Paint += new System.Windows.Forms.PaintEventHandler(this.panel4_Paint);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(30, 49);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(257, 13);
            this.label8.TabIndex = 21;
            this.label8.Text = "Advance the time on the server and running devices.";
            // 
            // btnResetAll
            // 
            this.btnResetAll.Location = new System.Drawing.Point(224, 12);
            this.btnResetAll.Name = "btnResetAll";
            this.btnResetAll.Size = new System.Drawing.Size(63, 23);
            this.btnResetAll.TabIndex = 20;
            this.btnResetAll.Text = "Reset All";
            this.btnResetAll.UseVisualStyleBackColor = true;
            this.btnResetAll.Click += new System.EventHandler(this.btnResetAll_Click);
            // 
            // btn1Day
            // 
            this.btn1Day.Location = new System.Drawing.Point(231, 65);
            this.btn1Day.Name = "btn1Day";
            this.btn1Day.Size = new System.Drawing.Size(56, 23);
            this.btn1Day.TabIndex = 16;
            this.btn1Day.Text = "+1 day";
            this.btn1Day.UseVisualStyleBackColor = true;
            this.btn1Day.Click += new System.EventHandler(this.btn1Day_Click);
            // 
            // btn5Min
            // 
            this.btn5Min.Location = new System.Drawing.Point(45, 65);
            this.btn5Min.Name = "btn5Min";
            this.btn5Min.Size = new System.Drawing.Size(56, 23);
            this.btn5Min.TabIndex = 19;
            this.btn5Min.Text = "+5 min";
            this.btn5Min.UseVisualStyleBackColor = true;
            this.btn5Min.Click += new System.EventHandler(this.btn5Min_Click);
            // 
            // btn1Hour
            // 
            this.btn1Hour.Location = new System.Drawing.Point(169, 65);
            this.btn1Hour.Name = "btn1Hour";
            this.btn1Hour.Size = new System.Drawing.Size(56, 23);
            this.btn1Hour.TabIndex = 17;
            this.btn1Hour.Text = "+1 h";
            this.btn1Hour.UseVisualStyleBackColor = true;
            this.btn1Hour.Click += new System.EventHandler(this.btn1Hour_Click);
            // 
            // btn15Min
            // 
            this.btn15Min.Location = new System.Drawing.Point(107, 65);
            this.btn15Min.Name = "btn15Min";
            this.btn15Min.Size = new System.Drawing.Size(56, 23);
            this.btn15Min.TabIndex = 18;
            this.btn15Min.Text = "+15 min";
            this.btn15Min.UseVisualStyleBackColor = true;
            this.btn15Min.Click += new System.EventHandler(this.btn15Min_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox4);
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 96);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(792, 186);
            this.panel3.TabIndex = 18;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.btnRunning3);
            this.groupBox4.Controls.Add(this.lblRunning3);
            this.groupBox4.Controls.Add(this.label32);
            this.groupBox4.Controls.Add(this.btnSpendAll3);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.lblTimeLeft3);
            this.groupBox4.Controls.Add(this.btnSpend3);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.numCoins3);
            this.groupBox4.Controls.Add(this.lblCurrencyTime3);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.lblCurrency3);
            this.groupBox4.Controls.Add(this.label33);
            this.groupBox4.Controls.Add(this.btnOnlineOffline3);
            this.groupBox4.Controls.Add(this.label36);
            this.groupBox4.Controls.Add(this.lblOnlineStatus3);
            this.groupBox4.Location = new System.Drawing.Point(526, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(254, 174);
            this.groupBox4.TabIndex = 43;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Device 3";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 49);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(94, 13);
            this.label18.TabIndex = 53;
            this.label18.Text = "Time to next coin :";
            // 
            // btnRunning3
            // 
            this.btnRunning3.Location = new System.Drawing.Point(185, 115);
            this.btnRunning3.Name = "btnRunning3";
            this.btnRunning3.Size = new System.Drawing.Size(63, 23);
            this.btnRunning3.TabIndex = 51;
            this.btnRunning3.Text = "Stop";
            this.btnRunning3.UseVisualStyleBackColor = true;
            this.btnRunning3.Click += new System.EventHandler(this.btnRunning3_Click);
            // 
            // lblRunning3
            // 
            this.lblRunning3.AutoSize = true;
            this.lblRunning3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRunning3.ForeColor = System.Drawing.Color.Green;
            this.lblRunning3.Location = new System.Drawing.Point(182, 96);
            this.lblRunning3.Name = "lblRunning3";
            this.lblRunning3.Size = new System.Drawing.Size(65, 13);
            this.lblRunning3.TabIndex = 52;
            this.lblRunning3.Text = "RUNNING";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(123, 96);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(53, 13);
            this.label32.TabIndex = 51;
            this.label32.Text = "Running :";
            // 
            // btnSpendAll3
            // 
            this.btnSpendAll3.Location = new System.Drawing.Point(185, 144);
            this.btnSpendAll3.Name = "btnSpendAll3";
            this.btnSpendAll3.Size = new System.Drawing.Size(63, 23);
            this.btnSpendAll3.TabIndex = 47;
            this.btnSpendAll3.Text = "Spend all";
            this.btnSpendAll3.UseVisualStyleBackColor = true;
            this.btnSpendAll3.Click += new System.EventHandler(this.btnSpendAll3_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(154, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(47, 13);
            this.label16.TabIndex = 46;
            this.label16.Text = "seconds";
            // 
            // lblTimeLeft3
            // 
            this.lblTimeLeft3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimeLeft3.Location = new System.Drawing.Point(108, 48);
            this.lblTimeLeft3.Name = "lblTimeLeft3";
            this.lblTimeLeft3.Size = new System.Drawing.Size(40, 15);
            this.lblTimeLeft3.TabIndex = 45;
            this.lblTimeLeft3.Text = "0";
            this.lblTimeLeft3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSpend3
            // 
            this.btnSpend3.Location = new System.Drawing.Point(92, 144);
            this.btnSpend3.Name = "btnSpend3";
            this.btnSpend3.Size = new System.Drawing.Size(56, 23);
            this.btnSpend3.TabIndex = 42;
            this.btnSpend3.Text = "Spend";
            this.btnSpend3.UseVisualStyleBackColor = true;
            this.btnSpend3.Click += new System.EventHandler(this.btnSpend3_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(53, 149);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(32, 13);
            this.label22.TabIndex = 41;
            this.label22.Text = "coins";
            // 
            // numCoins3
            // 
            this.numCoins3.Location = new System.Drawing.Point(11, 147);
            this.numCoins3.Name = "numCoins3";
            this.numCoins3.Size = new System.Drawing.Size(41, 20);
            this.numCoins3.TabIndex = 40;
            this.numCoins3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblCurrencyTime3
            // 
            this.lblCurrencyTime3.AutoSize = true;
            this.lblCurrencyTime3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrencyTime3.Location = new System.Drawing.Point(102, 72);
            this.lblCurrencyTime3.Name = "lblCurrencyTime3";
            this.lblCurrencyTime3.Size = new System.Drawing.Size(144, 13);
            this.lblCurrencyTime3.TabIndex = 34;
            this.lblCurrencyTime3.Text = "January 1st, 2013 19:13";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(8, 72);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(88, 13);
            this.label28.TabIndex = 33;
            this.label28.Text = "Reference time : ";
            this.label28.Click += new System.EventHandler(this.label28_Click);
            // 
            // lblCurrency3
            // 
            this.lblCurrency3.AutoSize = true;
            this.lblCurrency3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrency3.Location = new System.Drawing.Point(108, 27);
            this.lblCurrency3.Name = "lblCurrency3";
            this.lblCurrency3.Size = new System.Drawing.Size(21, 13);
            this.lblCurrency3.TabIndex = 16;
            this.lblCurrency3.Text = "30";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(8, 27);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(78, 13);
            this.label33.TabIndex = 15;
            this.label33.Text = "Current coins : ";
            // 
            // btnOnlineOffline3
            // 
            this.btnOnlineOffline3.Location = new System.Drawing.Point(12, 115);
            this.btnOnlineOffline3.Name = "btnOnlineOffline3";
            this.btnOnlineOffline3.Size = new System.Drawing.Size(63, 23);
            this.btnOnlineOffline3.TabIndex = 15;
            this.btnOnlineOffline3.Text = "Go offline";
            this.btnOnlineOffline3.UseVisualStyleBackColor = true;
            this.btnOnlineOffline3.Click += new System.EventHandler(this.btnOnlineOffline3_Click);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(9, 96);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(46, 13);
            this.label36.TabIndex = 1;
            this.label36.Text = "Online : ";
            // 
            // lblOnlineStatus3
            // 
            this.lblOnlineStatus3.AutoSize = true;
            this.lblOnlineStatus3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOnlineStatus3.ForeColor = System.Drawing.Color.Green;
            this.lblOnlineStatus3.Location = new System.Drawing.Point(61, 96);
            this.lblOnlineStatus3.Name = "lblOnlineStatus3";
            this.lblOnlineStatus3.Size = new System.Drawing.Size(53, 13);
            this.lblOnlineStatus3.TabIndex = 2;
            this.lblOnlineStatus3.Text = "ONLINE";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.btnRunning2);
            this.groupBox3.Controls.Add(this.lblRunning2);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.btnSpendAll2);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.lblTimeLeft2);
            this.groupBox3.Controls.Add(this.btnSpend2);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.numCoins2);
            this.groupBox3.Controls.Add(this.lblCurrencyTime2);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.lblCurrency2);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.btnOnlineOffline2);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.lblOnlineStatus2);
            this.groupBox3.Location = new System.Drawing.Point(266, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(254, 174);
            this.groupBox3.TabIndex = 43;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Device 2";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 49);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(94, 13);
            this.label13.TabIndex = 51;
            this.label13.Text = "Time to next coin :";
            // 
            // btnRunning2
            // 
            this.btnRunning2.Location = new System.Drawing.Point(184, 115);
            this.btnRunning2.Name = "btnRunning2";
            this.btnRunning2.Size = new System.Drawing.Size(63, 23);
            this.btnRunning2.TabIndex = 49;
            this.btnRunning2.Text = "Stop";
            this.btnRunning2.UseVisualStyleBackColor = true;
            this.btnRunning2.Click += new System.EventHandler(this.btnRunning2_Click);
            // 
            // lblRunning2
            // 
            this.lblRunning2.AutoSize = true;
            this.lblRunning2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRunning2.ForeColor = System.Drawing.Color.Green;
            this.lblRunning2.Location = new System.Drawing.Point(182, 96);
            this.lblRunning2.Name = "lblRunning2";
            this.lblRunning2.Size = new System.Drawing.Size(65, 13);
            this.lblRunning2.TabIndex = 50;
            this.lblRunning2.Text = "RUNNING";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(123, 96);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 13);
            this.label23.TabIndex = 49;
            this.label23.Text = "Running :";
            // 
            // btnSpendAll2
            // 
            this.btnSpendAll2.Location = new System.Drawing.Point(185, 144);
            this.btnSpendAll2.Name = "btnSpendAll2";
            this.btnSpendAll2.Size = new System.Drawing.Size(63, 23);
            this.btnSpendAll2.TabIndex = 46;
            this.btnSpendAll2.Text = "Spend all";
            this.btnSpendAll2.UseVisualStyleBackColor = true;
            this.btnSpendAll2.Click += new System.EventHandler(this.btnSpendAll2_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(154, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 46;
            this.label2.Text = "seconds";
            // 
            // lblTimeLeft2
            // 
            this.lblTimeLeft2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimeLeft2.Location = new System.Drawing.Point(108, 49);
            this.lblTimeLeft2.Name = "lblTimeLeft2";
            this.lblTimeLeft2.Size = new System.Drawing.Size(40, 14);
            this.lblTimeLeft2.TabIndex = 45;
            this.lblTimeLeft2.Text = "0";
            this.lblTimeLeft2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSpend2
            // 
            this.btnSpend2.Location = new System.Drawing.Point(92, 144);
            this.btnSpend2.Name = "btnSpend2";
            this.btnSpend2.Size = new System.Drawing.Size(56, 23);
            this.btnSpend2.TabIndex = 42;
            this.btnSpend2.Text = "Spend";
            this.btnSpend2.UseVisualStyleBackColor = true;
            this.btnSpend2.Click += new System.EventHandler(this.btnSpend2_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(53, 149);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(32, 13);
            this.label11.TabIndex = 41;
            this.label11.Text = "coins";
            // 
            // numCoins2
            // 
            this.numCoins2.Location = new System.Drawing.Point(11, 147);
            this.numCoins2.Name = "numCoins2";
            this.numCoins2.Size = new System.Drawing.Size(41, 20);
            this.numCoins2.TabIndex = 40;
            this.numCoins2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblCurrencyTime2
            // 
            this.lblCurrencyTime2.AutoSize = true;
            this.lblCurrencyTime2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrencyTime2.Location = new System.Drawing.Point(102, 72);
            this.lblCurrencyTime2.Name = "lblCurrencyTime2";
            this.lblCurrencyTime2.Size = new System.Drawing.Size(144, 13);
            this.lblCurrencyTime2.TabIndex = 34;
            this.lblCurrencyTime2.Text = "January 1st, 2013 19:13";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 72);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(88, 13);
            this.label15.TabIndex = 33;
            this.label15.Text = "Reference time : ";
            // 
            // lblCurrency2
            // 
            this.lblCurrency2.AutoSize = true;
            this.lblCurrency2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrency2.Location = new System.Drawing.Point(108, 27);
            this.lblCurrency2.Name = "lblCurrency2";
            this.lblCurrency2.Size = new System.Drawing.Size(21, 13);
            this.lblCurrency2.TabIndex = 16;
            this.lblCurrency2.Text = "30";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 27);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(78, 13);
            this.label17.TabIndex = 15;
            this.label17.Text = "Current coins : ";
            // 
            // btnOnlineOffline2
            // 
            this.btnOnlineOffline2.Location = new System.Drawing.Point(11, 118);
            this.btnOnlineOffline2.Name = "btnOnlineOffline2";
            this.btnOnlineOffline2.Size = new System.Drawing.Size(63, 23);
            this.btnOnlineOffline2.TabIndex = 15;
            this.btnOnlineOffline2.Text = "Go offline";
            this.btnOnlineOffline2.UseVisualStyleBackColor = true;
            this.btnOnlineOffline2.Click += new System.EventHandler(this.btnOnlineOffline2_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 96);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(46, 13);
            this.label20.TabIndex = 1;
            this.label20.Text = "Online : ";
            // 
            // lblOnlineStatus2
            // 
            this.lblOnlineStatus2.AutoSize = true;
            this.lblOnlineStatus2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOnlineStatus2.ForeColor = System.Drawing.Color.Green;
            this.lblOnlineStatus2.Location = new System.Drawing.Point(60, 96);
            this.lblOnlineStatus2.Name = "lblOnlineStatus2";
            this.lblOnlineStatus2.Size = new System.Drawing.Size(53, 13);
            this.lblOnlineStatus2.TabIndex = 2;
            this.lblOnlineStatus2.Text = "ONLINE";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 638);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new System.Drawing.Size(808, 676);
            this.Name = "Form1";
            this.Text = "TAVP Currency Tester";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maximumCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minutesPerCurrency)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCoins1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCoins3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCoins2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtHistory;
        private System.Windows.Forms.Label lblOnlineStatus1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblServerTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown maximumCurrency;
        private System.Windows.Forms.NumericUpDown minutesPerCurrency;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblServerCurrency;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btn1Day;
        private System.Windows.Forms.Button btnOnlineOffline1;
        private System.Windows.Forms.Button btn5Min;
        private System.Windows.Forms.Button btn1Hour;
        private System.Windows.Forms.Button btn15Min;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblCurrency1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnResetAll;
        private System.Windows.Forms.Label lblServerCurrencyTime;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblCurrencyTime1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Button btnSpend1;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.NumericUpDown numCoins1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnSpend3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numCoins3;
        private System.Windows.Forms.Label lblCurrencyTime3;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label lblCurrency3;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnOnlineOffline3;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label lblOnlineStatus3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnSpend2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numCoins2;
        private System.Windows.Forms.Label lblCurrencyTime2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblCurrency2;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnOnlineOffline2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblOnlineStatus2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblTimeLeft1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblTimeLeft3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTimeLeft2;
        private System.Windows.Forms.Button btnSpendAll1;
        private System.Windows.Forms.Button btnSpendAll3;
        private System.Windows.Forms.Button btnSpendAll2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRunning1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnRunning1;
        private System.Windows.Forms.Button btnRunning3;
        private System.Windows.Forms.Label lblRunning3;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button btnRunning2;
        private System.Windows.Forms.Label lblRunning2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox5;
    }
}
