/*
 * Shows a splash screen, builds the main window, keeps the splash up for at least min_spl_time
 * milliseconds in total, then swaps it for the main window.
 */
using System.Windows;

namespace SeismoTank
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>

    public partial class  App : Application
    {
        public static MainWindow ParentWindowRef;
        /// <summary>
        /// Minimum splash time in milliseconds, measured from just after the splash is shown.
        /// </summary>
        private const int min_spl_time = 3000;

        protected override void OnStartup(StartupEventArgs e)
        {
           
            SplashScreen splashScreen = new SplashScreen();
            splashScreen.Show();
            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            base.OnStartup(e);

            MainWindow mainWindow = new MainWindow();
            timer.Stop();
            // For example, if MainWindow construction takes 1200 ms, Thread.Sleep blocks the UI
            // thread for another 1800 ms. If construction takes longer than 3000 ms, there is no
            // wait.
            int remainingTimeToShowSplashScreen = min_spl_time - (int)timer.ElapsedMilliseconds;
            if (remainingTimeToShowSplashScreen > 0)
                System.Threading.Thread.Sleep(remainingTimeToShowSplashScreen);
            splashScreen.Close();
            mainWindow.Show();
        }

        
    }
}
