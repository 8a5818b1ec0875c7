/*
 * Runs the setup application once per machine session. It checks a single-instance guard, starts
 * logging and loads settings. It then shows a license prompt, if the settings ask for one, before
 * the splash screen and main form. Settings are saved only after the main form closes, which is
 * what persists the accepted-license flag.
 */
using System;
using System.Windows.Forms;
using DalbeRen.Data;
using DalbeRen.Properties;

namespace DalbeRen
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
 
            // When IsLaunchable is false, Main returns before logging starts or any window
            // appears.
            var multipleLaunchLimit = new MultipleLaunchLimit("DalbeRen");
            if (!multipleLaunchLimit.IsLaunchable)
            {
                return;
            }

            JallaRia_Log.Initialize_DalbeRen();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            AppShared.LoadSettings();

            if (AppShared.Settings.AppSettings.IsViewLicense)
            {
                // The license text is shown in an 800×600 dialog. Any answer but OK returns before
                // settings are saved, so the prompt appears again on the next launch.
                var d = JallaRia_MsgBoxEdt.Show(null, new System.Drawing.Size(800, 600), Resources.License, "Bellerio Software License"
                                    , MessageBoxButtons.OKCancel);

                if (d != DialogResult.OK)
                {
                    // ライセンス同意画面で同意しなかった場合は終了する
                    return;
                }

                AppShared.Settings.AppSettings.IsViewLicense = false;
            }

            // The form is built first because the splash screen is given it.
            var jallaRiaSetup = new JallaRia_Setup();

            JallaRia_Splash.ShowSplash(jallaRiaSetup);

            //  スプラッシュ画面表示用
            System.Threading.Thread.Sleep(1500);

            // Blocks until the main form closes.
            Application.Run(jallaRiaSetup);

            //設定ファイル保存　これを入れていないと今までと同様、起動時には何度でもライセンスダイアログを表示してしまう
            AppShared.SaveSettings();
            // Released only after settings are saved, so a new instance can't start until they are
            // written.
            multipleLaunchLimit.ReleaseMutex();

            JallaRia_Log.Info("Application end");
        }

    }
}
