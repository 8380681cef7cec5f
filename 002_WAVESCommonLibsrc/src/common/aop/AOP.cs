/*
 * Builds a .NET Remoting interception chain. When the runtime asks the context property for an
 * object sink, it creates a fresh interceptor of type T and links it in front of the next sink.
 * Each synchronous call then runs the pre-hook, goes down the chain, runs the post-hook on the
 * return message, and logs any exception that the return carries. Subclasses override only the two
 * hooks.
 */
using System;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Messaging;
using log4net;
using System.Reflection;

/// <summary>
/// AOP処理
/// </summary>
namespace WAVESCommonLib.src.common.aop
{
    #region ■AspectInterceptorBase：横断的処理を行うベースクラス　Mainから継承されたクラスが実行される
    /// <summary>
    /// チェーンオブリスポンシビリティパターンの構成単位の抽象クラス
    /// </summary>
    public abstract class AspectInterceptorBase : IMessageSink
    {
        /// <summary>
        /// This logger is named after AspectInterceptorBase, which declares the static initializer.
        /// Exception logs from every subclass therefore appear under this one name.
        /// </summary>
        private static ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 次処理が記載されているシンクを取得する
        /// </summary>
        public IMessageSink NextSink { get; internal set;}

        /// <summary>
        /// The constructor is internal, so only types in this assembly can derive from this class.
        /// AspectInterceptProperty&lt;T&gt; also needs each subclass to have a public parameterless
        /// constructor.
        /// </summary>
        internal AspectInterceptorBase()
        {

        }

        /// <summary>
        /// メソッド実行前に割り込む横断的処理を実装する
        /// </summary>
        /// <param name="callMsg">call message.</param>
        protected virtual void DoPreProcess(IMethodMessage callMsg)
        {

        }

        /// <summary>
        /// メソッド実行後に割り込む横断的処理を実装する
        /// </summary>
        /// <param name="callMsg">call message.</param>
        /// <param name="returnMsg">return message.</param>
        protected virtual void DoPostProcess(IMethodMessage callMsg, IMethodReturnMessage returnMsg)
        {

        }

        /// <summary>
        /// 同期呼び出しを行う
        /// </summary>
        /// <param name="msg">message.</param>
        /// <returns>message</returns>
        public IMessage SyncProcessMessage(IMessage msg)
        {

            // Messages that are not method messages skip the pre-hook but are still forwarded.
            var methodMsg = msg as IMethodMessage;

            // メソッド呼び出し前処理
            if (methodMsg != null)
            {
                DoPreProcess(methodMsg);
            }

            // メソッド実行
            IMessage outResponseMessage = NextSink.SyncProcessMessage(msg);
            // An exception thrown by the target comes back in this message's Exception property
            // instead of being thrown here.
            var methodOutMeg = outResponseMessage as IMethodReturnMessage;

            // メソッド呼び出し後処理
            if (methodOutMeg != null)
            {
                DoPostProcess(methodMsg, methodOutMeg);
            }

            // 例外をキャッチしたらエラーログ出力
            if (methodOutMeg.Exception != null)
            {
                string msgText = string.Format("予期せぬエラーが発生しました。\n ({0} {1})", methodOutMeg.Exception.GetType(), methodOutMeg.Exception.Message);
                logger.Error(msgText);
                logger.Error(methodOutMeg.Exception.StackTrace);
            }

            // The return message is passed back unchanged, so logging never alters the caller's
            // result or exception.
            return methodOutMeg;
        }

        /// <summary>
        /// 非同期呼び出しは行わない
        /// </summary>
        /// <param name="msg">message.</param>
        /// <param name="replySink">sink.</param>
        /// <returns>message</returns>
        public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
        {
            // Only synchronous dispatch is supported, so an asynchronous call through this sink
            // fails at once.
            throw new InvalidOperationException();
        }
    }

    public class AspectInterceptProperty<T> : IContextProperty, IContributeObjectSink where T : AspectInterceptorBase, new()
    {
        /// <summary>
        /// The runtime calls this while it builds an object's sink chain. Each call makes a new T,
        /// so objects do not share interceptors.
        /// </summary>
        public IMessageSink GetObjectSink(MarshalByRefObject obj, IMessageSink nextSink)
        {
            // チェーンオブリスポンシビリティパターンにおける具象オブジェクトを生成。
            // StackBuilderにおけるスタック構成を形成し、successor に次の処理を具象化したオブジェクトを渡す。
            T aopIsp = new T();
            // This must be set before the sink is used, because SyncProcessMessage forwards every
            // call to NextSink.
            aopIsp.NextSink = nextSink;

            // 次のオブジェクトをコールスタックチェーンにセットして返却する
            return aopIsp;
        }

        public void Freeze(Context newContext)
        {

        }

        public bool IsNewContextOK(Context newCtx)
        {
            return true;
        }

        /// <summary>
        /// プロパティ名取得
        /// </summary>
        public string Name
        {
            // Properties for different interceptor types get different names.
            get { return typeof(T).FullName; }
        }

    }
    #endregion
}
