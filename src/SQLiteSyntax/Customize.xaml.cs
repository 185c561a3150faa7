/*
 * Dialog that previews editor settings. On load it has the owning main window set up a sample
 * editor and fills it with sample SQL. The font button applies a chosen font to that preview. The
 * chosen font stays in Font, where the caller can read it after OK.
 */
using System.Windows;
using System.Windows.Controls;
using melnolin.Wpf.Dialogs;

namespace SQLiteSyntax
{
    /// <summary>
    /// Customize.xaml の相互作用ロジック
    /// </summary>
    public partial class Customize : Window
    {
        public MainWindow MainWindow { get; set; }

        public ToolFont Font { get; set; }

        public Customize()
        {
            InitializeComponent();
            
            Font = new ToolFont();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // MainWindow must be assigned before the window is shown, or this line throws
            // NullReferenceException.
            MainWindow.InitializeEditor(txtSample);

            txtSample.Text = "select * from tbl;\r\ncreate table tbl('column1', 'column2');\r\nupdate tableName set column=value where expr;\r\n";
        }

        private void btnFont_Click(object sender, RoutedEventArgs e)
        {
            var objFont = new FontDialogEx
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Font = this.Font
            };
            if (objFont.ShowDialog() == true)
            {
                this.Font = objFont.Font;

                // The text is taken out and put back around the font change, and the whole swap
                // sits between BeginChange and EndChange as one grouped change.
                var str = txtSample.Document.Text;
                txtSample.BeginChange();
                txtSample.Document.Text = string.Empty;
                txtSample.FontFamily = this.Font.FontFamily;
                txtSample.FontSize = this.Font.FontSize;
                txtSample.Document.Text = str;
                txtSample.EndChange();
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and returns true from ShowDialog.
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
