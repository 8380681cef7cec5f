/*
 * Ties the remoting interceptor chain to an attribute. Constructing a context-bound object whose
 * class carries AutoLoggingAttribute adds an AspectInterceptProperty<LoggingInterceptor> to its
 * new context, so every call into the object passes through LoggingInterceptor. That interceptor
 * writes START and END info lines only for methods that themselves carry the attribute.
 */
using System;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Messaging;
using log4net;
using System.Reflection;

namespace WAVESCommonLib.src.common.aop
{
    #region ■AutoLoggingAttribute：ログ出力クラスのベースクラス　DOA関連
    /* --使用方法--
     　１Mainクラスは　：MarshalByRefObjectを継承 必須  DOAの起動クラス
        ２行うクラスは   ：ContextBoundObjectを継承 必須   Mainクラスから呼ばれるクラス
        ３行う処理は　　 [AutoLogging]属性を付与する 必須 Public.Protectedはあったほうがいい場合もある
        ４返り値の記述   return msg;必須
        ５オブジェクトの使用Main（new Main()）でやる場合はInterface型にキャストしなければならない
      　非同期/別セッションは今の所実装したくない
     */
    /// <summary>
    /// ログ出力アトリビュート
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class AutoLoggingAttribute : ContextAttribute
    {
        private static readonly string name = typeof(AutoLoggingAttribute).FullName;

        /// <summary>
        /// The parameterless constructor lets the attribute be written as [AutoLogging] with no
        /// arguments.
        /// </summary>
        public AutoLoggingAttribute()
            : base(name)
        {
        }

        /// <summary>
        /// 新規ContextProeryの生成
        /// </summary>
        /// <param name="ccm"></param>
        public override void GetPropertiesForNewContext(IConstructionCallMessage ccm)
        {
            // Adds the property to the construction call; the remoting runtime later asks this
            // property for the LoggingInterceptor sink.
            ccm.ContextProperties.Add(new AspectInterceptProperty<LoggingInterceptor>());
        }
    }

    /// <summary>
    /// ログ処理横断的処理クラス
    /// </summary>
    public class LoggingInterceptor : AspectInterceptorBase
    {
        private static ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region ■メソッド前に割り込みNextSink前に行う処理　pre it
        /// <summary>
        /// メソッド呼出時のログ出力処理
        /// </summary>
        /// <param name="callMsg"></param>
        protected override void DoPreProcess(IMethodMessage callMsg)
        {
            // The class-level attribute is what brings interception, but this check looks only at
            // the called method's own attributes. Unmarked methods on a marked class pass through
            // without a log line.
            if (isAutoLoggingMethod(callMsg))
            {
                // For a method Run on type Ns.Worker, this logs "---------------Ns.Worker.Run
                // START ---------------".
                logger.Info("---------------" + callMsg.MethodBase.DeclaringType.FullName + "." + callMsg.MethodName + " START ---------------");
            }
        }
        #endregion

        #region ■メソッド後に割り込みNextSink呼出の後に行う処理　post it
        /// <summary>
        /// メソッド終了時のログ出力処理
        /// </summary>
        /// <param name="callMsg"></param>
        /// <param name="returnMsg"></param>
        protected override void DoPostProcess(IMethodMessage callMsg, IMethodReturnMessage returnMsg)
        {
            // Uses the same check as the pre-hook, so each START gets a matching END. END is
            // logged even when the target threw, before the base class logs the error.
            if (isAutoLoggingMethod(callMsg))
            {

                logger.Info("---------------" + callMsg.MethodBase.DeclaringType.FullName + "." + callMsg.MethodName + " END ---------------");
            }

        }
        #endregion

        #region ■属性チェック AutoLoggingAttribute属性のある方法のみ使用
        /// <summary>
        /// Returns true at the first AutoLoggingAttribute among the method's attributes, and false
        /// if there is none.
        /// </summary>
        private static Boolean isAutoLoggingMethod(IMethodMessage callMsg)
        {
            var attributes = callMsg.MethodBase.GetCustomAttributes();
            foreach (var attribute in attributes)
            {
                AutoLoggingAttribute auto = attribute as AutoLoggingAttribute;
                if (auto != null)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

    }

    #endregion
}
