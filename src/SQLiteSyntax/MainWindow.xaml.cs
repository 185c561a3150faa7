using System.Windows;
using ICSharpCode.AvalonEdit;
using melnolin.Wpf.Dialogs;

namespace SQLiteSyntax
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        public ToolFont Font { get; set; }

        public MainWindow()
        {
            InitializeComponent();

            Font = new ToolFont();
        }

        /// <summary>
        /// エディタにフォントを設定する
        /// </summary>
        public void InitializeEditor(TextEditor editor)
        {
            editor.FontFamily = this.Font.FontFamily;
            editor.FontSize = this.Font.FontSize;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeEditor(txtEditor);
        }

        private void btnCustomize_Click(object sender, RoutedEventArgs e)
        {
            var objCustomize = new Customize
            {
                MainWindow = this,
                Font = this.Font,
                Owner = this
            };
            if (objCustomize.ShowDialog() == true)
            {
                this.Font = objCustomize.Font;
                InitializeEditor(txtEditor);
            }
        }

        private void btnAbout_Click(object sender, RoutedEventArgs e)
        {
            var objAbout = new About { Owner = this };
            objAbout.ShowDialog();
        }

        private void btnLineNumber_Click(object sender, RoutedEventArgs e)
        {
            txtEditor.ShowLineNumbers = btnLineNumber.IsChecked == true;
        }
    }
}
