using System.Windows;

namespace SeismoTank
{
    /// <summary>
    /// Hosts the input and results pages in the Parent frame.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            App.ParentWindowRef = this;
            Parent.Navigate(new Page0());
        }

        private void Tools_Click(object sender, RoutedEventArgs e)
        {
            Tools tools = new Tools();
            tools.Owner = this;
            tools.ShowDialog();
        }
    }
}
