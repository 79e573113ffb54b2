// Stand-in for HSUF.Framework.Core.Plugin and HSUF.Framework.Models of the host framework.
using System;
using System.Windows;
using System.Windows.Controls;
using HSUCF.WPF.Core;

namespace HSUF.Framework.Core.Plugin
{
    /// <summary>
    /// The root of a plug-in view.
    /// </summary>
    public class UfcPluginBase : UserControl
    {
        /// <summary>
        /// True while the plug-in is shown.
        /// </summary>
        public bool IsActivated => IsVisible;

        protected void SetUfcViewModel<T>() where T : UfcViewModel, new()
        {
            var viewModel = new T();
            DataContext = viewModel;
            Loaded += (s, e) => viewModel.CurrentWindow = Window.GetWindow(this);
        }
    }

    public class UfcViewModel : ViewModelBase
    {
        /// <summary>
        /// The window that holds the plug-in.
        /// </summary>
        public Window CurrentWindow { get; set; }
    }

    public static class UcfContext
    {
        public static void LogError(string message)
        {
            Console.Error.WriteLine(message);
        }
    }
}

namespace HSUF.Framework.Models
{
    public class NameValue
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
