/*
 * Dialog window that, once loaded, shows the file version of the running executable and a fixed
 * block of information text, and closes itself when OK is clicked.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace SQLiteSyntax
{
    /// <summary>
    /// About.xaml の相互作用ロジック
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Reads the version resource of the entry assembly, the executable that started the
            // process, and shows it as "ver." followed by FileVersion.
            FileVersionInfo ver = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);

            txtVersion.Text = "ver." + ver.FileVersion;

            txtInfo.Text = "2014/01/26" + "\r\n"
                         + "hyamada" + "\r\n"
                         + "hyamada@mail.example" + "\r\n"
                         + "http://www.mail.example/~hyamada/index.html";
        }
    }
}
