namespace WAVESCommonLib.Properties {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直してください。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスによって使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WAVESCommonLib.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource lookup の現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   「通信に失敗しました。通信状態のよい環境で再度お試しください。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_API_CONNECT {
            get {
                return ResourceManager.GetString("ERROR_API_CONNECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「通信に失敗しました。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_API_ERROR {
            get {
                return ResourceManager.GetString("ERROR_API_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「通信環境が確認できませんでした。通信設定をご確認ください。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_API_INTERNETCONNECTED {
            get {
                return ResourceManager.GetString("ERROR_API_INTERNETCONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「通信の同期に失敗しました。通信状態のよい環境で再度お試しください。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_API_SYNC {
            get {
                return ResourceManager.GetString("ERROR_API_SYNC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「通信が時間切れになりました。通信状態のよい環境で再度お試しください。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_API_TIMEOVER {
            get {
                return ResourceManager.GetString("ERROR_API_TIMEOVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「半角英数字を入力してください。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_ASCII {
            get {
                return ResourceManager.GetString("ERROR_ASCII", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「{0}は不正な値です。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_CSV_FILE_INPUT {
            get {
                return ResourceManager.GetString("ERROR_CSV_FILE_INPUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「CSV読み込みデータがありません。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_CSV_FILE_NODATA {
            get {
                return ResourceManager.GetString("ERROR_CSV_FILE_NODATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「日付は正しくありません。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_DATE {
            get {
                return ResourceManager.GetString("ERROR_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「{0}バイトを超えています。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_KETA_OVER {
            get {
                return ResourceManager.GetString("ERROR_KETA_OVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「{0}バイトの文字列を入力してください。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_KETA_SIZE {
            get {
                return ResourceManager.GetString("ERROR_KETA_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「入力されたログインIDは受け付けられていません。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_LOGIN_ID {
            get {
                return ResourceManager.GetString("ERROR_LOGIN_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「入力されたログインIDとパスワードは受け付けられていません。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_LOGIN_ID_AND_PW {
            get {
                return ResourceManager.GetString("ERROR_LOGIN_ID_AND_PW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「入力されたパスワードは受け付けられていません。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_LOGIN_PW {
            get {
                return ResourceManager.GetString("ERROR_LOGIN_PW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「{0}が一致しません。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_MISMATCH {
            get {
                return ResourceManager.GetString("ERROR_MISMATCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「数値を入力してください。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_NUMBER {
            get {
                return ResourceManager.GetString("ERROR_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「{0}を入力してください。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_REQUIRE {
            get {
                return ResourceManager.GetString("ERROR_REQUIRE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「指定された生徒IDは存在しません。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_STUDENT_ID_NOT_EXISTS {
            get {
                return ResourceManager.GetString("ERROR_STUDENT_ID_NOT_EXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「システムエラーが発生しました。ログイン画面からやり直してください。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_SYSTEM_ERROR {
            get {
                return ResourceManager.GetString("ERROR_SYSTEM_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「{0}をいれるとき、{0}をおなじにしないで！」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_TEST_SET_COUNT {
            get {
                return ResourceManager.GetString("ERROR_TEST_SET_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「{0}文字を超えています。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_TEXTSIZE {
            get {
                return ResourceManager.GetString("ERROR_TEXTSIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「{0}は既に使われています。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_UNIQUE {
            get {
                return ResourceManager.GetString("ERROR_UNIQUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「登録が完了しました。」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string INFO_REGIST_COMPLETE {
            get {
                return ResourceManager.GetString("INFO_REGIST_COMPLETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「テストver02」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string TEST_APP_VERSION {
            get {
                return ResourceManager.GetString("TEST_APP_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「トレーニングver02」のアクセスに似た、ローカライズされた文字列を検索します。
        /// </summary>
        public static string TRAINING_APP_VERSION {
            get {
                return ResourceManager.GetString("TRAINING_APP_VERSION", resourceCulture);
            }
        }
    }
}
