/*
 * Builds the XAML components, then has SetUfcViewModel attach a CrdtTotalDataVM as this plugin
 * view's view model.
 */
using HSUCF.WPF.Controls;
using HSUF.Framework.Core.Plugin;
using OBLELIN.CrdtRisk.ViewModels;

namespace OBLELIN.CrdtRisk.Views
{
    /// <summary>
    /// CrdtTotalDataView.xaml 的交互逻辑
    /// </summary>
    public partial class CrdtTotalDataView : UfcPluginBase
    {
        public CrdtTotalDataView()
        {
            InitializeComponent();
            // 建立视图的ViewModel
            SetUfcViewModel<CrdtTotalDataVM>();
        }
    }
}
