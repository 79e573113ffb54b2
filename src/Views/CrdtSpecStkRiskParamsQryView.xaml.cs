/*
 * Builds the XAML components, then passes CrdtSpecStkRiskParamsQryVM to SetUfcViewModel to attach
 * it as this plugin view's view model.
 */
using HSUCF.WPF.Controls;
using HSUF.Framework.Core.Plugin;
using OBLELIN.CrdtRisk.ViewModels;

namespace OBLELIN.CrdtRisk.Views
{
    /// <summary>
    /// CrdtSpecStkRiskParamsQryView.xaml 的交互逻辑
    /// </summary>
    public partial class CrdtSpecStkRiskParamsQryView : UfcPluginBase
    {
        public CrdtSpecStkRiskParamsQryView()
        {
            InitializeComponent();
            // 建立视图的ViewModel
            SetUfcViewModel<CrdtSpecStkRiskParamsQryVM>();
        }
    }
}
