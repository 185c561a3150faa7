using System;

namespace SQLiteSyntax
{
    /// <summary>
    /// 定数等を定義したクラス
    /// </summary>
    public class SyntaxConstants
    {
        #region definition

        /// <summary>
        /// テーブル情報階層
        /// </summary>
        public class ColumnData
        {
            /// <summary>
            /// ColumnData has one entry per column.
            /// </summary>
            public int Index;
            public string ColumnName;
            public string DataType;
            public bool AcceptNull;
            public string Default;
            /// <summary>
            /// This is an int because SQLite reports the column's 1-based position in the primary
            /// key, and 0 when the column is not part of it.
            /// </summary>
            public int PrimaryKey;
        }

        /// <summary>
        /// テーブル情報階層
        /// </summary>
        public class TableData
        {
            /// <summary>
            /// These five fields follow the sqlite_master columns type, name, tbl_name, rootpage
            /// and sql. The four classes share this shape and differ only in the kind of object
            /// they hold.
            /// </summary>
            public string Type;         // CHAR
            public string ObjectName;   // CHAR
            public string TableName;    // CHAR
            public int RootPage;        // INTEGER
            public string Command;      // CHAR
        }

        /// <summary>
        /// インデックス情報階層
        /// </summary>
        public class IndexData
        {
            public string Type;         // CHAR
            public string ObjectName;   // CHAR
            public string TableName;    // CHAR
            public int RootPage;        // INTEGER
            /// <summary>
            /// SQLite stores no SQL text for indexes it creates itself for UNIQUE or PRIMARY KEY
            /// constraints, so this can be null.
            /// </summary>
            public string Command;      // CHAR
        }

        /// <summary>
        /// トリガー情報階層
        /// </summary>
        public class TriggerData
        {
            public string Type;         // CHAR
            public string ObjectName;   // CHAR
            public string TableName;    // CHAR
            /// <summary>
            /// Triggers have no b-tree, so rootpage is 0.
            /// </summary>
            public int RootPage;        // INTEGER
            public string Command;      // CHAR
        }

        /// <summary>
        /// ビュー情報階層
        /// </summary>
        public class ViewData
        {
            public string Type;         // CHAR
            public string ObjectName;   // CHAR
            public string TableName;    // CHAR
            /// <summary>
            /// Views have no b-tree, so rootpage is 0.
            /// </summary>
            public int RootPage;        // INTEGER
            public string Command;      // CHAR
        }

        /// <summary>
        /// DatabaseHeader mirrors the 100-byte SQLite file header, whose multi-byte fields are
        /// big-endian. On little-endian Windows, reading them needs the bytes reversed.
        /// </summary>
        public class DatabaseHeader
        {
            // サイズ 16バイト
            public char[] HeaderString;                 // The header string

            // サイズ 2バイト
            public short PageSize;                      // 値はデータベース先頭から16バイト目に保存されている。 値は 1024 から 65536 までの２の累乗バイトで指定する。

            // サイズ 1バイト
            public byte WriteVersion;                   // ファイル形式の書式バージョン 値は 1 もしくはファイルバージョン 2 で、この場合、ジャーナルの追加をデフォルトとして動作するWALモードを意図したもの。
            /// <summary>
            /// A ReadVersion above 2 means the file must not be read. A WriteVersion above 2 only
            /// makes it read-only.
            /// </summary>
            public byte ReadVersion;                    // ファイル形式の書式バージョン 値は 1 もしくはファイルバージョン 2 で、この場合、ジャーナルの追加をデフォルトとして動作するWALモードを意図したもの。
            /// <summary>
            /// The usable page size is PageSize minus this value. For example, 4096 - 0 gives 4096
            /// usable bytes.
            /// </summary>
            public byte ReservedSpace;                  // 各ページの最後に残される使用されないバイト数。拡張機能が必要とする拡張データを記録する。一般には、拡張機能はこのフィールドに書き込みを行わない。

            public byte MaximumEmbeddedPayloadFraction; // ファイル形式ブランチノードを探す為の最大局所ペイロード割合を2進数で記録する、一般的に「２５５」に設定される。
            public byte MinimumEmbeddedPayloadFraction; // ファイル形式ブランチノードを探す為の最小局所ペイロード割合を2進数で記録する、一般的に「３２」に設定される。
            public byte LeafPayloadFraction;            // ファイル形式リーフノードを探す為の最小ペイロード割合を2進数で記録する、一般的に「３２」に設定される。

            // サイズ 4バイト
            public int ChangeCounter;                   // データベース接続を行いデータを修正する毎にインクリメントされるファイル変更カウンタ。
            /// <summary>
            /// This value is trusted only when it is non-zero and ChangeCounter equals
            /// VersionValidForNumber.
            /// </summary>
            public int FileSizeInPages;                 // データベースファイルサイズをページ数で表わしたもの。データベースファイルサイズは「ファイル変更カウンタが、ファイルロックを保持する前の値と同じ場合のみ」有効である。　[バージョン 3.7.0 - 2010-07-21]から使用中
            public int PageNumberOfFirstFreeList;       // 先頭フリーリストページの番号。フリーページが存在しない場合はゼロを記録する。
            public int TotalNumberOfFreeListPages;      // 総フリーページ数。
            public int SchemaCookie;                    // スキーマ変更毎にインクリメントされるスキーマのデータベースファイルへの識別子。
            public int SchemaFormatNumber;              // ファイル書式番号

            public int DefaultPageCacheSize;            // The suggested cache size in pages for the database file.
            public int PageNumberOfLargestRootPage;     // The page number of the largest root page in the database file.
            public int TextEncoding;                    // UTF-8(1) or UTF-16LE(2) or UTF-16BE(3).
            public int UserVersion;                     // ユーザー値
            public int VacuumMode;                      // True (non-zero) for incremental-vacuum mode. False (zero) otherwise.
            public int ApplicationId;                   // アプリケーションID

            public byte[] Reserved;                     // Reserved for expansion. Must be zero.

            public int VersionValidForNumber;           // The version-valid-for number.
            /// <summary>
            /// The value is major*1000000 + minor*1000 + release.
            /// </summary>
            public int SQLITE_VERSION_NUMBER;           // SQLITE_VERSION_NUMBER.

            public DatabaseHeader()
            {
                // These lengths are fixed by the format: 16 magic bytes, and 20 reserved bytes at
                // offsets 72 to 91. Together with the two 4-byte fields that follow, they end at
                // byte 100.
                this.HeaderString = new char[16];
                this.Reserved = new byte[20];
            }
        }
        #endregion

        #region constant

        /// <summary>
        /// These section and key names are what the settings file stores. Renaming one leaves
        /// previously saved values unreadable.
        /// </summary>
        public const string GENERAL_SEC = "General";
        public const string BRUSH_SEC = "Brush";
        public const string HISTORY_SEC = "InputHistory";

        public const string MAIN_FORM_POS_KEY = "MainFormPosition";
        public const string HEIGHT_KEY = "SplitterHeight";
        public const string FILE_OPEN_KEY = "OpenFolder";

        /// <summary>
        /// This is static rather than const, so it can be reassigned at run time, and readers see
        /// the current value.
        /// </summary>
        public static string INI_FILE = "SQLiteSyntax.xmlini";

        public const string BACKGROUND_KEY = "Background";
        public const string FOREGROUND_KEY = "Foreground";
        public const string CARET_KEY = "Caret";
        public const string HYPERLINK_KEY = "HyperLink";
        public const string NONPRINTABLE_KEY = "NonPrintable";
        public const string LINENUMBER_KEY = "LineNumber";
        public const string SEARCH_KEY = "Search";
        public const string FONTFAMILY_KEY = "FontFamily";
        public const string FONTSIZE_KEY = "FontSize";
        public const string NEWLINE_KEY = "NewLine"; 
        #endregion
    }
}
