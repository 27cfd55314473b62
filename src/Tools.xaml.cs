/*
 * Code-behind for a tools window that edits a digit count shared through Var.currentSpinnerdigits.
 * Loading shows the stored value, each spin moves it by one with a floor of 1 and stores it back,
 * and OK closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;

namespace SeismoTank
{
    /// <summary>
    /// Interaction logic for Tools.xaml
    /// </summary>
    public partial class Tools : Window
    {
        public Tools()
        {
            InitializeComponent();
        }

        private void SpinButton_Spin(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {


            Xceed.Wpf.Toolkit.ButtonSpinner spinner = (Xceed.Wpf.Toolkit.ButtonSpinner)sender;

            string content = (string)spinner.Content;
            // Null or empty content counts as 0, so the first spin still gives at least 1.
            int value = string.IsNullOrEmpty(content) ? 0 : System.Convert.ToInt32(content);


            if (e.Direction == Xceed.Wpf.Toolkit.SpinDirection.Increase)
                value++;
            else
                value--;

            // Example: at 1, a decrease gives 0, which is raised back to 1.
            if (value < 1)
            {
                value = 1;
            }

            spinner.Content = value.ToString();

            Var.currentSpinnerdigits = value;


        }

        private void OK_Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
       
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            numdigits.Content = System.Convert.ToString(Var.currentSpinnerdigits);


        }
    }
}
