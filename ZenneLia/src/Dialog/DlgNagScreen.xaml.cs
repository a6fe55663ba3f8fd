/*
 * Shows a waiting screen whose continue button and window closing stay blocked until a background
 * worker has counted up to appData.MaxMillisecondsToNag in 50 ms steps, reporting each step to a
 * progress bar. The user can also open the purchase link, or open the activation dialog, whose
 * success event is forwarded through this window's own LicensingSucceeded event.
 */
using System;
using System.ComponentModel;
using System.Data.SqlTypes;

using System.Threading;
using System.Windows;
using System.Windows.Controls;



using ZenneLia.LicenceLogic;
using Org.BouncyCastle.Utilities;

namespace ZenneLia.Dialog
{
    /// <summary>
    /// Interaktionslogik für NagScreen.xaml
    /// </summary>

    public partial class DlgNagScreen : Window
    {
        private AppData appData;
        private BackgroundWorker backgroundWorker1 = null;
        /// <summary>
        /// True while the worker runs; it is written on the worker thread and read on the UI thread
        /// by Window_Closing and btnTestSoftware_Click.
        /// </summary>
        private bool isNagging;

        public delegate void NagScreeEventHandler(object sender, object e);   //ohne parater, um von aussen die Messages zu verarbeiten

        public event NagScreeEventHandler LicensingSucceeded;

        public AppData AppData
        {
            get { return appData; }
            set { appData = value; }
        }

        public DlgNagScreen(AppData appData)
        {
            InitializeComponent();
            this.appData = appData;
            // Bindings in the XAML resolve against appData.
            DataContext = this.appData;

            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            backgroundWorker1.RunWorkerAsync();
        }

        private void btnBayFullVersion_Click(object sender, RoutedEventArgs e)
        {
            if(!String.IsNullOrWhiteSpace(appData.PurchaseLink)) System.Diagnostics.Process.Start(appData.PurchaseLink);
        }

        #region Backgroundworker

        /// <summary>
        /// Reports the elapsed count before each 50 ms sleep. Example: with MaxMillisecondsToNag at
        /// 200, progress 0, 50, 100, 150 and 200 is reported, and the loop ends after five sleeps,
        /// about 250 ms.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            int aktuWerte = 0;
            int nagValues = 50;
            isNagging = true;

            // Wert in milisekunden
            while (aktuWerte <= appData.MaxMillisecondsToNag)
            {
                backgroundWorker1.ReportProgress(aktuWerte);
                Thread.Sleep(nagValues);
                aktuWerte = aktuWerte += nagValues;
            }
            isNagging = false;
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage carries milliseconds here, not a percentage.
            progressNagTime.Value = (double)e.ProgressPercentage;
        }

        #endregion

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (isNagging)
            {
                // Cancelling keeps the window open until the worker has finished.
                e.Cancel = true;
            }
        }

        private void btnTestSoftware_Click(object sender, RoutedEventArgs e)
        {
            if (!isNagging) Close();
        }

        private void btnActivateSoftware_Click(object sender, RoutedEventArgs e)
        {
            // Opened without blocking and owned by this window's owner, so the nag screen stays
            // open alongside it.
            var dlgActivate = new Dialog.DlgActivateSoftware(appData)
            {
                Owner = this.Owner
            };

            // delegate durchreichen: dlgAktiv--> NagDlg --> MainWindow
            dlgActivate.LicensingSucceeded += DlgActivate_LicensingSucceeded;

            dlgActivate.Show();

        }

        private void DlgActivate_LicensingSucceeded(object sender, object e)
        {
            // Re-raises the event with this window as sender and the original argument.
            LicensingSucceeded.Invoke(this, e);
        }
    }
}
