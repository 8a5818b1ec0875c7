/*
 * Checks whether another process already holds a named system mutex, so the caller can refuse a
 * second launch. The constructor opens or creates the mutex and tries to take it without waiting,
 * and IsLaunchable reports whether it did. ReleaseMutex gives up ownership and closes the handle,
 * while the finalizer only closes it.
 */
using System.Threading;

namespace DalbeRen
{
    /// <summary>
    /// 多重起動制御クラス
    /// </summary>
    public class MultipleLaunchLimit
    {
        /// <summary>
        /// Mutexオブジェクトを格納するクラスのメンバ
        /// </summary>
        private Mutex mutex;

        /// <summary>
        /// Mutexプロパティに初期所有権があるかどうかを示すフラグ
        ///  （プロセスが多重起動していない場合のみ初期所有権を取得します）
        /// </summary>
        private bool hasHandle;


        /// <summary>
        /// Mutexの初期所有権の状態を受け渡すためのプロパティ
        /// </summary>
        public bool IsLaunchable
        {
            get
            {
                return this.hasHandle;
            }
        }


        /// <summary>
        /// コンストラクタ
        /// 指定したMutex名のMutexを生成し、初期所有権を取得を試みます。
        /// </summary>
        /// <param name="MutexName"></param>
        public MultipleLaunchLimit(string MutexName)
        {
            // Mutexを生成する
            this.mutex = new System.Threading.Mutex(false, MutexName);
            try
            {
                // 生成したMutexの初期所有権を待機
                this.hasHandle = this.mutex.WaitOne(0, false);
            }
            catch (AbandonedMutexException)
            {
                // The wait that reports an abandoned mutex still acquires it, so ownership is
                // recorded as taken.
                this.hasHandle = true;
            }
        }


        /// <summary>
        /// デストラクタ
        /// </summary>
        ~MultipleLaunchLimit()
        {
            CloseMutex();
        }


        /// <summary>
        /// Mutexの所有権を破棄し、Mutexを開放します。
        /// </summary>
        public void ReleaseMutex()
        {
            if (this.mutex != null)
            {
                if (this.hasHandle)
                {
                    this.mutex.ReleaseMutex();
                }
                this.mutex.Close();             // Mutexを開放
                // Null marks the mutex closed, so a later ReleaseMutex or the finalizer does
                // nothing.
                this.mutex = null;
            }
        }


        /// <summary>
        /// Mutexを開放
        /// </summary>
        private void CloseMutex()
        {
            if (this.mutex != null)
            {
                this.mutex.Close();             // Mutexを開放
                this.mutex = null;
            }
        }
    }
}
