// AvalonEdit の代用品 (stand-in)。本物の ICSharpCode.AvalonEdit は NuGet に無いため、
// SQLite Edit が使うメンバーだけを持つ。編集は WPF の TextBox が行い、
// 行番号と構文の色分けは値として保持するだけで描画しない。
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit
{
    /// <summary>
    /// 複数行のテキストエディタ
    /// </summary>
    public class TextEditor : TextBox
    {
        public TextDocument Document { get; private set; }

        /// <summary>
        /// 行番号の表示 (描画しない)
        /// </summary>
        public bool ShowLineNumbers { get; set; }

        /// <summary>
        /// 構文の色分けの名前 (描画しない)
        /// </summary>
        public string SyntaxHighlighting { get; set; }

        public TextEditor()
        {
            AcceptsReturn = true;
            AcceptsTab = true;
            Document = new TextDocument(this);
        }
    }
}

namespace ICSharpCode.AvalonEdit.Document
{
    /// <summary>
    /// エディタのテキスト
    /// </summary>
    public class TextDocument
    {
        private readonly TextEditor FEditor;

        public TextDocument(TextEditor editor)
        {
            FEditor = editor;
        }

        public string Text
        {
            get { return FEditor.Text; }
            set { FEditor.Text = value; }
        }
    }
}
