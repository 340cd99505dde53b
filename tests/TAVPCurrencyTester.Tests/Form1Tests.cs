/*
 * Drives the currency tester form through its buttons and numeric fields, then checks the server
 * label, the three devices' labels and the history text. Tests run one at a time because the
 * assembly attribute turns off xUnit's parallel runs. xUnit builds a new test-class instance per
 * test, so each test gets its own Form1, shown in the constructor and closed in Dispose. After
 * Reset All the maximum is 30 coins and a coin regenerates every 30 minutes, and the worked
 * numbers in the tests rest on these defaults.
 */
using System;
using System.Windows.Forms;
using TAVPCurrencyTester;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TAVPCurrencyTester.Tests
{
    public class Form1Tests : IDisposable
    {
        private readonly Form1 form = new Form1();

        public Form1Tests()
        {
            // Shown as the program shows it, so Load clicks Reset All and PerformClick fires.
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Close ends the shown form and Dispose then frees it, so no window outlives its test.
            form.Close();
            form.Dispose();
        }

        /// <summary>
        /// Searches every nested control by name and takes the first match. A name that is not
        /// found gives an empty array, so indexing it throws IndexOutOfRangeException.
        /// </summary>
        private T Control<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private void Click(string name) { Control<Button>(name).PerformClick(); }

        private string Text(string name) { return Control<Control>(name).Text; }

        private string History { get { return Text("txtHistory"); } }

        /// <summary>
        /// Device numbers index the form's per-device arrays, 0 to 2, as the loop in AssertAllReset
        /// shows.
        /// </summary>
        private string Coins(int device) { return form.lblClientCurrency[device].Text; }

        private string TimeLeft(int device) { return form.lblTimeLeft[device].Text; }

        private void Spend(int device, int coins)
        {
            form.numCoins[device].Value = coins;
            form.btnSpend[device].PerformClick();
        }

        /// <summary>
        /// The button toggles, so the assertion also requires that the device was online before the
        /// call.
        /// </summary>
        private void Offline(int device)
        {
            form.btnOnlineOffline[device].PerformClick();
            Assert.Equal("OFFLINE", form.lblOnlineStatus[device].Text);
        }

        private void AssertAllReset()
        {
            Assert.Equal("30", Text("lblServerCurrency"));
            for (int i = 0; i < 3; ++i)
            {
                Assert.Equal("30", Coins(i));
                Assert.Equal("ONLINE", form.lblOnlineStatus[i].Text);
                Assert.Equal("RUNNING", form.lblRunning[i].Text);
            }
            Assert.Equal("", History);
        }

        [Fact]
        public void StartShowsServerAndThreeDevicesReset()
        {
            AssertAllReset();
        }

        [Fact]
        public void ResetAllRestoresDefaults()
        {
            // One change of each kind (a setting, a spend, an offline device, a stopped device),
            // so the reset is seen to restore every one of them.
            Control<NumericUpDown>("maximumCurrency").Value = 50;
            Spend(0, 4);
            Offline(1);
            form.btnRunning[2].PerformClick();

            Click("btnResetAll");

            Assert.Equal(30, Control<NumericUpDown>("maximumCurrency").Value);
            Assert.Equal(30, Control<NumericUpDown>("minutesPerCurrency").Value);
            AssertAllReset();
        }

        [Fact]
        public void AdvancingTimeMovesTheServerAndRegenerates()
        {
            Spend(0, 5);
            DateTime before = form.serverTime;

            Click("btn5Min");
            Click("btn15Min");
            Click("btn1Hour");
            // 80 minutes at 30 minutes per coin gives two whole coins, with 20 minutes left over,
            // so the server goes from 25 to 27 and device 0 shows the same.
            Assert.Equal(TimeSpan.FromMinutes(80), form.serverTime - before);
            Assert.Equal("27", Text("lblServerCurrency"));
            Assert.Equal("27", Coins(0));

            // A day is far more than the three missing coins need, so the balance stops at the
            // maximum of 30, as device 1 also shows.
            Click("btn1Day");
            Assert.Equal("30", Text("lblServerCurrency"));
            Assert.Equal("30", Coins(1));
        }

        [Fact]
        public void OfflineSpendIsKeptUntilTheDeviceComesBackOnline()
        {
            Offline(0);
            // The device sits at the maximum for an hour first; the spend restarts its reference.
            Click("btn1Hour");
            Spend(0, 3);
            // An offline spend changes only the device, so the server keeps its 30.
            Assert.Equal("27", Coins(0));
            Assert.Equal("30", Text("lblServerCurrency"));

            // Back online, the device's more recent state wins, and the server and device 1 take
            // its 27.
            form.btnOnlineOffline[0].PerformClick();

            Assert.Equal("ONLINE", form.lblOnlineStatus[0].Text);
            Assert.Contains("client too recent, using its currency", History);
            Assert.Equal("27", Text("lblServerCurrency"));
            Assert.Equal("27", Coins(1));
        }

        [Fact]
        public void StoppingDisablesSpendingAndRunningSynchronizes()
        {
            form.btnRunning[1].PerformClick();
            Assert.Equal("STOPPED", form.lblRunning[1].Text);
            Assert.False(form.btnSpend[1].Enabled);
            Assert.False(form.btnSpendAll[1].Enabled);

            // Running again synchronizes with the server. Nothing changed while stopped, so the
            // history reports a match.
            form.btnRunning[1].PerformClick();

            Assert.Equal("RUNNING", form.lblRunning[1].Text);
            Assert.True(form.btnSpend[1].Enabled);
            Assert.Contains("Online synchronization matches between client and server", History);
        }

        [Fact]
        public void OnlineSpendTakesCoinsFromTheServer()
        {
            Spend(2, 5);

            // The device is online, so the server itself takes the coins: 30 - 5 = 25.
            Assert.Contains("Server accepts spending 5 for a new total of 25.", History);
            Assert.Equal("25", Text("lblServerCurrency"));
            Assert.Equal("25", Coins(2));
        }

        [Fact]
        public void SpendAllEmptiesTheDevice()
        {
            Offline(1);
            // Spend All takes the whole 30 the offline device holds.
            form.btnSpendAll[1].PerformClick();

            Assert.Equal("0", Coins(1));
            Assert.Contains("Client accepts spending 30 for a new total of 0.", History);
        }

        [Fact]
        public void MaximumAndMinutesPerCoinChangeRegeneration()
        {
            // At the maximum, the server's reference follows its clock.
            Click("btn5Min");
            Control<NumericUpDown>("minutesPerCurrency").Value = 5;
            Control<NumericUpDown>("maximumCurrency").Value = 40;

            // With 5 minutes per coin and a maximum of 40, 15 minutes give three coins: 30 goes to
            // 33.
            Click("btn15Min");

            Assert.Equal("33", Text("lblServerCurrency"));
            Assert.Equal("33", Coins(0));
        }

        [Fact]
        public void OfflineRegenerationCarriesOverdueTimeAndStopsAtTheMaximum()
        {
            Offline(0);
            Spend(0, 3);
            Assert.Equal("1799", TimeLeft(0));

            Click("btn15Min");
            Click("btn1Hour");

            // An hour against 14:59 left: two coins, and the 15:01 overdue counts toward the third.
            Assert.Equal("29", Coins(0));
            Assert.Equal("899", TimeLeft(0));
            Assert.Contains("Client is adding 2 to the currency for a new local value of 29.", History);

            Click("btn1Day");
            Assert.Equal("30", Coins(0));
            // At the maximum there is no countdown, so the time left shows 0.
            Assert.Equal("0", TimeLeft(0));
        }

        [Fact]
        public void SynchronizationOfAClientBehindByWholeIntervals()
        {
            Offline(0);
            Spend(0, 5);
            // Stopped, the device neither regenerates nor syncs through the hour, so it comes back
            // online still at 25.
            form.btnRunning[0].PerformClick();
            Click("btn1Hour");
            form.btnOnlineOffline[0].PerformClick();
            Assert.Equal("25", Coins(0));

            // Running again, it asks for the two 30-minute intervals of that hour, and both the
            // server and the device end at 27.
            form.btnRunning[0].PerformClick();

            Assert.Contains("Online synchronization, client wants 2.", History);
            Assert.Contains("Online synchronization, client received 2.", History);
            Assert.Equal("27", Text("lblServerCurrency"));
            Assert.Equal("27", Coins(0));
        }

        [Fact]
        public void SpendingFromAFullBalanceRestartsTheCountdown()
        {
            Click("btn1Hour");
            // Both devices start full. Device 0 spends online and device 1 spends offline, and
            // both show the same restarted countdown.
            Offline(1);

            // A full interval from the spend, less the second that the spend itself advanced.
            Spend(0, 1);
            Assert.Equal("1799", TimeLeft(0));
            Spend(1, 1);
            Assert.Equal("1799", TimeLeft(1));
        }

        [Fact]
        public void AStoppedDeviceIsFrozenWhileTimeAdvances()
        {
            Offline(2);
            Spend(2, 2);
            form.btnRunning[2].PerformClick();
            string left = TimeLeft(2);

            // A day would otherwise refill the device to 30. Stopped, it keeps both its 28 coins
            // and its countdown.
            Click("btn1Day");

            Assert.Equal("28", Coins(2));
            Assert.Equal(left, TimeLeft(2));
        }

        [Fact]
        public void SpendingMoreThanHeldIsRejected()
        {
            // 31 is one more than the 30 held, so the server refuses the spend and keeps its
            // balance.
            Spend(0, 31);
            Assert.Contains("Server rejects spending 31.", History);
            Assert.Equal("30", Text("lblServerCurrency"));

            Offline(1);
            Spend(1, 31);
            Assert.Contains("Client rejects spending 31.", History);
            Assert.Equal("30", Coins(1));
            // The rejected spend leaves the device full, so it still has no countdown.
            Assert.Equal("0", TimeLeft(1));
        }
    }
}
