/*
 * Code-behind of a plug-in view: the constructor builds the XAML content, then makes a
 * CrdtSpecStkRiskInfoQryVM its DataContext through the plug-in base.
 */
using HSUF.Framework.Core.Plugin;
using OBLELIN.CrdtRisk.ViewModels;

namespace OBLELIN.CrdtRisk.Views
{
    /// <summary>
    /// CrdtSpecStkRiskInfoQryView.xaml 的交互逻辑
    /// </summary>
    public partial class CrdtSpecStkRiskInfoQryView : UfcPluginBase
    {
        public CrdtSpecStkRiskInfoQryView()
        {
            InitializeComponent();
            // 建立视图的ViewModel
            SetUfcViewModel<CrdtSpecStkRiskInfoQryVM>();
        }
    }
}
