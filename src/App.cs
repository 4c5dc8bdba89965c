/*
 * Sets up the WPF application object: a single instance created on first access, whose constructor
 * applies app-wide font defaults, merges a shared resource dictionary and hooks the exception and
 * exit events. DoMain builds the ConfigService before the ShellView, because the window's
 * constructor reads App.Instance.ConfigService, then blocks in Run until the window closes.
 * ConfigPart sends a change of one config part first to the service, which writes it to disk, then
 * to the window, which reapplies device or image config to the device view.
 */
using MVVM;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using LanteRel.ConfigDef;
using LanteRel.ResourceDef;
using LanteRel.SDKDef;

namespace LanteRel
{
    internal class App : Application
    {
        /// <summary>
        /// The private constructor makes this getter the only way to obtain an App.
        /// </summary>
        public static App Instance
        {
            get
            {
                if (__instance == null)
                {
                    __instance = new App();
                }
                return __instance;
            }
        }
        public ConfigService ConfigService { get; private set; }
        public ShellView ShellView { get; private set; }

        private static App __instance;

        private App()
        {
            // FontFamily
            FontFamily fontFamily = new FontFamily("楷体");
            // OverrideMetadata can run only once per type and property in a process, so this
            // constructor must not run a second time.
            TextElement.FontFamilyProperty.OverrideMetadata(
                typeof(TextElement), new FrameworkPropertyMetadata(fontFamily));
            TextBlock.FontFamilyProperty.OverrideMetadata(
                typeof(TextBlock), new FrameworkPropertyMetadata(fontFamily));
            // FontSize
            double fontSize = 14.0;
            TextElement.FontSizeProperty.OverrideMetadata(
                typeof(TextElement), new FrameworkPropertyMetadata(fontSize));
            TextBlock.FontSizeProperty.OverrideMetadata(
                typeof(TextBlock), new FrameworkPropertyMetadata(fontSize));
            ResourceDictionary mergedData = new ResourceDictionary();
            mergedData.Source = new Uri("ResourceDef/common.xaml", UriKind.Relative);
            Resources.MergedDictionaries.Add(mergedData);
            // Run(ShellView) makes that window the main window, so closing it ends the
            // application.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            DispatcherUnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(
                this.App_DispatcherUnhandledException);
            Exit += new ExitEventHandler(App_Exit);
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // e.Handled stays false, so after logging, the exception still propagates out of Run
            // to the caller.
            LogUtil.Error(e.Exception.Message);
        }

        private void App_Exit(object sender, ExitEventArgs e)
        {
        }

        public void DoMain()
        {
            ConfigService = new ConfigService();
            ShellView = new ShellView();
            Run(ShellView);
        }

        public void ConfigPart(ConfigPartType type)
        {
            ConfigService.ConfigPart(type);
            ShellView.ConfigPart(type);
        }
    }
}
