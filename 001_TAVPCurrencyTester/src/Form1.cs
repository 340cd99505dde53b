/*
 * Simulates a server and three devices that each hold a coin balance which regenerates over time,
 * so the rules for earning, spending and reconciling coins can be tried by hand on a simulated
 * clock. All state lives in public fields on the form: the server's balance and reference time,
 * plus parallel three-element arrays for the devices, indexed 0 to 2 for Device 1 to 3. Each
 * button handler changes that state and then advances the clock through AddTimeToEveryone, which
 * refreshes every running device. Online devices copy the server after RefreshServerCurrency,
 * while offline devices count down locally. UpdateLabels redraws every control from the fields,
 * and AddToHistory logs each step.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TAVPCurrencyTester
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Month-day-year with a 24-hour clock, used for every time label.
        /// </summary>
        public string timeFormat = "MM-dd-yyyy HH:mm:ss";

        // Server
        public DateTime serverTime;
        /// <summary>
        /// Reference moment from which the server counts toward its next coin. While the balance is
        /// at maximumCurrency it is kept equal to serverTime.
        /// </summary>
        public DateTime serverCurrencyTime;
        public int serverCurrency;
        
        // Clients
        public DateTime[] clientCurrencyTime = new DateTime[3];
        /// <summary>
        /// These control arrays stay empty until Form1_Load fills them, so the handlers and
        /// UpdateLabels can reach any device by index.
        /// </summary>
        public Label[] lblClientCurrency = new Label[3];
        public Label[] lblClientCurrencyTime = new Label[3];
        public Label[] lblOnlineStatus = new Label[3];
        public Label[] lblRunning = new Label[3];
        public Label[] lblTimeLeft = new Label[3];
        public NumericUpDown[] numCoins = new NumericUpDown[3];
        public Button[] btnOnlineOffline = new Button[3];
        public Button[] btnRunning = new Button[3];
        public Button[] btnSpend = new Button[3];
        public Button[] btnSpendAll = new Button[3];
        /// <summary>
        /// Countdown to a device's next coin, shown in whole or fractional seconds. It is zero when
        /// the device is full.
        /// </summary>
        public TimeSpan[] timeRemaining = new TimeSpan[3];
        /// <summary>
        /// An online device mirrors the server on every refresh. An offline device accrues and
        /// spends only against its own fields.
        /// </summary>
        public bool[] clientOnlineStatus = new bool[3];
        /// <summary>
        /// A stopped device is skipped by AddTimeToEveryone, so its countdown and balance freeze
        /// until it runs again.
        /// </summary>
        public bool[] clientRunningStatus = new bool[3];
        public int[] clientCurrency = new int[3];

        /// <summary>
        /// The arrays must be filled before the reset runs, because UpdateLabels indexes every one
        /// of them.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // The labels pointer
            lblClientCurrency[0] = lblCurrency1;
            lblClientCurrency[1] = lblCurrency2;
            lblClientCurrency[2] = lblCurrency3;

            lblClientCurrencyTime[0] = lblCurrencyTime1;
            lblClientCurrencyTime[1] = lblCurrencyTime2;
            lblClientCurrencyTime[2] = lblCurrencyTime3;

            lblOnlineStatus[0] = lblOnlineStatus1;
            lblOnlineStatus[1] = lblOnlineStatus2;
            lblOnlineStatus[2] = lblOnlineStatus3;

            lblRunning[0] = lblRunning1;
            lblRunning[1] = lblRunning2;
            lblRunning[2] = lblRunning3;

            lblTimeLeft[0] = lblTimeLeft1;
            lblTimeLeft[1] = lblTimeLeft2;
            lblTimeLeft[2] = lblTimeLeft3;

            numCoins[0] = numCoins1;
            numCoins[1] = numCoins2;
            numCoins[2] = numCoins3;

            btnOnlineOffline[0] = btnOnlineOffline1;
            btnOnlineOffline[1] = btnOnlineOffline2;
            btnOnlineOffline[2] = btnOnlineOffline3;

            btnRunning[0] = btnRunning1;
            btnRunning[1] = btnRunning2;
            btnRunning[2] = btnRunning3;

            btnSpend[0] = btnSpend1;
            btnSpend[1] = btnSpend2;
            btnSpend[2] = btnSpend3;

            btnSpendAll[0] = btnSpendAll1;
            btnSpendAll[1] = btnSpendAll2;
            btnSpendAll[2] = btnSpendAll3;

            // Set all to defaults and update labels
            btnResetAll.PerformClick();
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void label29_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets minutesPerCurrency to 30, replacing the designer's 15. It then gives the server and
        /// all three devices a full balance of 30, reads the current time for every reference time,
        /// and sets each device to online and running with no countdown.
        /// </summary>
        private void btnResetAll_Click(object sender, EventArgs e)
        {
            // Set defaults
            maximumCurrency.Value = 30;
            minutesPerCurrency.Value = 30;

            serverCurrency = 30;
            serverTime = DateTime.Now;
            serverCurrencyTime = DateTime.Now;
            for ( int i = 0; i < 3; ++i )
            {
                clientCurrencyTime[i] = DateTime.Now;
                clientCurrency[i] = 30;
                clientOnlineStatus[i] = true;
                clientRunningStatus[i] = true;
                timeRemaining[i] = new TimeSpan();
            }
            // Labels are redrawn before the history is cleared, so nothing logged here survives
            // the reset.
            UpdateLabels();

            // Clear history
            txtHistory.Text = "";
        }

        /// <summary>
        /// Only reads the fields, so it can be called at any point to bring the screen in line with
        /// the state.
        /// </summary>
        private void UpdateLabels()
        {
            lblServerTime.Text = serverTime.ToString(timeFormat);
            lblServerCurrencyTime.Text = serverCurrencyTime.ToString(timeFormat);

            lblServerCurrency.Text = serverCurrency.ToString();

            for (int i = 0; i < 3; ++i )
            {
                lblClientCurrencyTime[i].Text = clientCurrencyTime[i].ToString( timeFormat );

                // Online status
                if (clientOnlineStatus[i])
                {
                    lblOnlineStatus[i].Text = "ONLINE";
                    // An online label is green when the device runs and orange when it is online
                    // but stopped.
                    if (clientRunningStatus[i])
                    {
                        lblOnlineStatus[i].ForeColor = Color.Green;
                    }
                    else
                    {
                        lblOnlineStatus[i].ForeColor = Color.Orange;
                    }
                    btnOnlineOffline[i].Text = "Go offline";
                }
                else
                {
                    lblOnlineStatus[i].Text = "OFFLINE";
                    lblOnlineStatus[i].ForeColor = Color.Red;
                    btnOnlineOffline[i].Text = "Go online";
                }

                // Running status
                if (clientRunningStatus[i])
                {
                    lblRunning[i].Text = "RUNNING";
                    lblRunning[i].ForeColor = Color.Green;
                    btnRunning[i].Text = "Stop";
                    // Spending is offered only on running devices.
                    btnSpend[i].Enabled = true;
                    btnSpendAll[i].Enabled = true;
                }
                else
                {
                    lblRunning[i].Text = "STOPPED";
                    lblRunning[i].ForeColor = Color.Red;
                    btnRunning[i].Text = "Run";
                    btnSpend[i].Enabled = false;
                    btnSpendAll[i].Enabled = false;
                }

                lblClientCurrency[i].Text = clientCurrency[i].ToString();
                lblTimeLeft[i].Text = timeRemaining[i].TotalSeconds.ToString();
            }
        }

        private void panel4_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Moving the caret to the end and scrolling keeps the newest line visible.
        /// </summary>
        private void AddToHistory( string in_text )
        {
            txtHistory.Text += in_text + "\r\n";
            txtHistory.SelectionStart = txtHistory.Text.Length;
            txtHistory.ScrollToCaret();
        }

        /// <summary>
        /// Reconciles a device that has just become both online and running with the server. If the
        /// device holds fewer coins than the server, the server is pulled down toward the device's
        /// balance plus whatever it could have earned since its own reference time. The device then
        /// copies the server.
        /// </summary>
        private void SynchronizeClient( int in_clientIndex )
        {
            TimeSpan currencyInterval = new TimeSpan(0,(int)minutesPerCurrency.Value,0);

            // Brings the server balance up to serverTime first, so the comparison uses its current
            // value.
            RefreshServerCurrency();

            if (clientCurrency[in_clientIndex] < serverCurrency)
            {
                AddToHistory("Online synchronization mismatch, calculating client update.");
                TimeSpan timeSinceClient = this.serverTime - this.clientCurrencyTime[in_clientIndex];
                if (timeSinceClient >= currencyInterval)
                {
                    //Original currency + timeElapsed / currencyDelay
                    int originalCurrency = clientCurrency[in_clientIndex];
                    // Example with a 30-minute interval: a device holding 10 coins with a
                    // reference 95 minutes before serverTime wants 5700 / 1800 = 3 coins. The
                    // server becomes min(server, 13). Its reference becomes the device's reference
                    // plus 90 minutes, carrying over the 5 unused minutes.
                    int coinsAdded = (int)(timeSinceClient.TotalSeconds / currencyInterval.TotalSeconds);
                    AddToHistory("  Online synchronization, client wants " + coinsAdded.ToString() + ".");
                    serverCurrency = Math.Min(serverCurrency, clientCurrency[in_clientIndex] + coinsAdded);
                    int changeInCoins = serverCurrency - originalCurrency;
                    AddToHistory("    Online synchronization, client received " + changeInCoins.ToString() + ".");

                    //Orig time + currencyDelay * timeElapsed / currencyDelay
                    serverCurrencyTime = clientCurrencyTime[in_clientIndex] + TimeSpan.FromTicks(currencyInterval.Ticks * coinsAdded);
                }
                else
                {
                    // If less than one interval has passed, the server simply adopts the device's
                    // lower balance and its reference time.
                    AddToHistory("  Online synchronization, client too recent, using its currency.");
                    this.serverCurrency = clientCurrency[in_clientIndex];
                    this.serverCurrencyTime = clientCurrencyTime[in_clientIndex];
                }
                AddToHistory("  New server currency is : " + serverCurrency.ToString());
            }
            else
            {
                AddToHistory("Online synchronization matches between client and server, nothing done.");
            }

            // Every path ends with the device copying the server, including the case where the
            // balances already matched.
            UpdateClientFromServer(in_clientIndex);

        }

        /// <summary>
        /// The first UpdateLabels refreshes the status label whose text the history line reads.
        /// Synchronization happens only when the device ends up both running and online.
        /// </summary>
        private void ToggleOnlineStatus( int in_clientIndex )
        {
            clientOnlineStatus[in_clientIndex] = !clientOnlineStatus[in_clientIndex];
            UpdateLabels();
            AddToHistory("Device " + (in_clientIndex + 1).ToString() + " went " + lblOnlineStatus[in_clientIndex].Text + ".");

            if ( clientRunningStatus[in_clientIndex] && clientOnlineStatus[in_clientIndex] )
            {
                // Online synchronization
                SynchronizeClient(in_clientIndex);
            }
            UpdateLabels();
            // Each action advances the clock by one second, which also refreshes every running
            // device.
            AddTimeToEveryone(0, 0, 0, 1);
        }

        private void btnOnlineOffline1_Click(object sender, EventArgs e)
        {
            ToggleOnlineStatus(0);
            
        }

        private void btnOnlineOffline2_Click(object sender, EventArgs e)
        {
            ToggleOnlineStatus(1);
        }

        private void btnOnlineOffline3_Click(object sender, EventArgs e)
        {
            ToggleOnlineStatus(2);
        }

        /// <summary>
        /// Moves serverTime forward by the given span and refreshes each running device. Stopped
        /// devices keep their countdown and balance unchanged.
        /// </summary>
        private void AddTimeToEveryone( int days, int hours, int minutes, int seconds )
        {
            int i;
            // Parts that are zero are omitted, so (0, 0, 0, 1) logs "Time advances by 1 seconds.".
            AddToHistory("Time advances by " 
                + (days > 0 ? days + " days " : "") 
                + (hours > 0 ? hours + " hours " : "") 
                + (minutes > 0 ? minutes + " minutes " : "") 
                + (seconds > 0 ? seconds + " seconds." : ""));

            serverTime = serverTime.Add(new TimeSpan(days, hours, minutes, seconds));

            for ( i = 0; i < 3; ++i )
            {
                if ( clientRunningStatus[i] )
                {
                    // The countdown only runs while the device is below the maximum. A full device
                    // keeps its zero countdown.
                    if (clientCurrency[i] < maximumCurrency.Value)
                    {
                        timeRemaining[i] = timeRemaining[i].Add(new TimeSpan(-days, -hours, -minutes, -seconds)); 
                    }
                    RefreshCurrency(i);
                }
            }            
        }

        private void btn5Min_Click(object sender, EventArgs e)
        {
            AddTimeToEveryone(0, 0, 5, 0);
        }

        private void btn15Min_Click(object sender, EventArgs e)
        {
            AddTimeToEveryone(0, 0, 15, 0);
        }

        private void btn1Hour_Click(object sender, EventArgs e)
        {
            AddTimeToEveryone(0, 1, 0, 0);
        }

        private void btn1Day_Click(object sender, EventArgs e)
        {
            AddTimeToEveryone(1, 0, 0, 0);
        }
        
        /// <summary>
        /// Copies the server balance and reference time into the device, then derives the
        /// countdown. Example with a 30-minute interval: a reference of 10:00 and a serverTime of
        /// 10:20 give 10:00 − 10:20 + 30 min = 10 minutes, shown as 600 seconds.
        /// </summary>
        private void UpdateClientFromServer( int in_deviceIndex )
        {            
            TimeSpan currencyInterval = new TimeSpan( 0, (int)minutesPerCurrency.Value, 0 );

            clientCurrency[in_deviceIndex] = serverCurrency;
            clientCurrencyTime[in_deviceIndex] = serverCurrencyTime;
            if (serverCurrency < maximumCurrency.Value)
            {
                timeRemaining[in_deviceIndex] = serverCurrencyTime - serverTime + currencyInterval;
            }
            else
            {
                timeRemaining[in_deviceIndex] = new TimeSpan();
            }
        }

        /// <summary>
        /// Credits the server with every full interval since its reference time, capped at
        /// maximumCurrency. Example with a 30-minute interval: 70 minutes elapsed at 25 coins adds
        /// 2 coins, giving 27. The reference then restarts at serverTime.
        /// </summary>
        private void RefreshServerCurrency()
        {
            TimeSpan currencyInterval = new TimeSpan( 0, (int)minutesPerCurrency.Value, 0 );
            TimeSpan timeElapsed = serverTime - serverCurrencyTime;
            if (serverCurrency < maximumCurrency.Value)
            {

                if (timeElapsed >= currencyInterval)
                {
                    int coinToAdd = (int)(timeElapsed.TotalSeconds / currencyInterval.TotalSeconds);
                    serverCurrency = Math.Min((int)maximumCurrency.Value, serverCurrency + coinToAdd);
                    serverCurrencyTime = serverTime;
                    AddToHistory("Server is adding " + coinToAdd.ToString() + " to the currency for a new value of " + serverCurrency.ToString() + ".");
                }
            }
            else
            {
                // Since it's already maxed out, avoid the ballooning of the difference in time
                serverCurrencyTime = serverTime;
            }
                
        }

        /// <summary>
        /// Online devices take the server's freshly accrued state. Offline devices turn an expired
        /// countdown into coins locally, and labels are redrawn in both cases.
        /// </summary>
        private void RefreshCurrency( int in_deviceIndex )
        {
            TimeSpan currencyInterval = new TimeSpan(0,(int)minutesPerCurrency.Value,0);
            if (clientOnlineStatus[in_deviceIndex])
            {                
                RefreshServerCurrency();
                UpdateClientFromServer(in_deviceIndex);
            } 
            else
            {
                // Coins are added only when the countdown has reached zero or below and the device
                // is below the maximum.
                if ( clientCurrency[in_deviceIndex] < maximumCurrency.Value
                    && timeRemaining[in_deviceIndex].TotalSeconds <= 0 )
                {
                    // Add the coins!
                    int coinsAdded = 0;
                    // Each pass grants one coin and adds one interval back to the countdown, until
                    // the countdown turns positive or the maximum is reached. Example with a
                    // 30-minute interval: a countdown of 5 minutes after a 1-hour advance is −55
                    // minutes. That yields 2 coins and leaves a countdown of 5 minutes.
                    while ( timeRemaining[in_deviceIndex].TotalSeconds <= 0 )
                    {
                        if (clientCurrency[in_deviceIndex] < (int)maximumCurrency.Value)
                        {
                            ++coinsAdded;
                            ++clientCurrency[in_deviceIndex];
                            clientCurrencyTime[in_deviceIndex] += currencyInterval;
                        }
                        if (clientCurrency[in_deviceIndex] < (int)maximumCurrency.Value)
                        {
                            timeRemaining[in_deviceIndex] += currencyInterval;
                        }
                        else
                        {
                            timeRemaining[in_deviceIndex] = new TimeSpan();
                            break;
                        }
                    }
                    AddToHistory("Client is adding " + coinsAdded.ToString() + " to the currency for a new local value of " + clientCurrency[in_deviceIndex].ToString() + ".");

                }
            }
            UpdateLabels();
        }

        /// <summary>
        /// Refreshes the device first, so the balance checked is current. An online device spends
        /// from the server and then copies the server back. An offline device spends from its own
        /// balance. A request larger than the balance is rejected and only logged.
        /// </summary>
        private void SpendCurrency(int in_deviceIndex, int in_coinsToSpend)
        {
            TimeSpan currencyInterval = new TimeSpan(0,(int)minutesPerCurrency.Value,0);
            
            RefreshCurrency( in_deviceIndex );
            if (clientOnlineStatus[in_deviceIndex])
            {
                // Check the server first
                // If enough on the server is available, subtract it from there
                if (in_coinsToSpend <= serverCurrency)
                {
                    // At maximumCurrency the reference time was pinned to serverTime. Resetting it
                    // here makes the first new coin come one full interval after the spend.
                    if (serverCurrency == (int)maximumCurrency.Value)
                        this.serverCurrencyTime = serverTime;
                    serverCurrency -= in_coinsToSpend;
                    AddToHistory("Server accepts spending " + in_coinsToSpend.ToString() + " for a new total of " + serverCurrency.ToString() + ".");
                }
                else
                {
                    AddToHistory("Server rejects spending " + in_coinsToSpend.ToString() + ".");
                }
                UpdateClientFromServer(in_deviceIndex);
            }
            else
            {
                if (in_coinsToSpend <= clientCurrency[in_deviceIndex])
                {
                    // As on the server, a spend from a full balance restarts the reference too.
                    if (clientCurrency[in_deviceIndex] == (int)maximumCurrency.Value )
                    {
                        // The offline path does the same for the device and starts a full
                        // countdown.
                        clientCurrencyTime[in_deviceIndex] = serverTime;
                        timeRemaining[in_deviceIndex] = currencyInterval;
                    }
                    clientCurrency[in_deviceIndex] -= in_coinsToSpend;
                    AddToHistory("Client accepts spending " + in_coinsToSpend.ToString() + " for a new total of " + clientCurrency[in_deviceIndex].ToString() + ".");
                }
                else
                {
                    AddToHistory("Client rejects spending " + in_coinsToSpend.ToString() + ".");
                }
            }
            UpdateLabels();
            // As with the toggles, every spend advances the clock by one second.
            AddTimeToEveryone(0, 0, 0, 1);
        }

        private void btnSpend1_Click(object sender, EventArgs e)
        {
            SpendCurrency(0, (int)numCoins[0].Value);
        }

        private void btnSpend2_Click(object sender, EventArgs e)
        {
            SpendCurrency(1, (int)numCoins[1].Value);
        }

        private void btnSpend3_Click(object sender, EventArgs e)
        {
            SpendCurrency(2, (int)numCoins[2].Value);
        }

        /// <summary>
        /// The amount is the device's balance as read before SpendCurrency refreshes. An online
        /// spend is therefore checked against the server balance, which may differ.
        /// </summary>
        private void btnSpendAll1_Click(object sender, EventArgs e)
        {
            if ( clientCurrency[0] > 0 )
                SpendCurrency(0, clientCurrency[0]);
        }

        private void btnSpendAll2_Click(object sender, EventArgs e)
        {
            if (clientCurrency[1] > 0)
                SpendCurrency(1, clientCurrency[1]);
        }

        private void btnSpendAll3_Click(object sender, EventArgs e)
        {
            if (clientCurrency[2] > 0)
                SpendCurrency(2, clientCurrency[2]);
        }

        /// <summary>
        /// Mirrors ToggleOnlineStatus for the running flag. A device that starts running while
        /// online is synchronized with the server right away.
        /// </summary>
        private void ToggleRunningStatus( int in_clientIndex )
        {
            clientRunningStatus[in_clientIndex] = !clientRunningStatus[in_clientIndex];
            UpdateLabels();
            AddToHistory("Device " + (in_clientIndex + 1).ToString() + " is now " + lblRunning[in_clientIndex].Text + ".");

            if ( clientRunningStatus[in_clientIndex] && clientOnlineStatus[in_clientIndex] )
            {
                // Online synchronization
                SynchronizeClient(in_clientIndex);
            }
            UpdateLabels();
            AddTimeToEveryone(0, 0, 0, 1);
        }
        
        private void btnRunning1_Click(object sender, EventArgs e)
        {
            ToggleRunningStatus(0);
        }

        private void btnRunning2_Click(object sender, EventArgs e)
        {
            ToggleRunningStatus(1);
        }

        private void btnRunning3_Click(object sender, EventArgs e)
        {
            ToggleRunningStatus(2);
        }

        private void label28_Click(object sender, EventArgs e)
        {

        }


    }
}
