/*
 * Carries one security's credit-risk parameter row as a model object: identity fields, risk type,
 * value and status, a fund account, a converted value, and several change or maintenance flags. As
 * in the other model, every accessor routes through the base class's GetValue and SetValue with a
 * lambda naming its own property, so the base holds all values. Coded fields are single chars
 * whose meanings appear in their summaries. Nothing here checks that an assigned char is one of
 * the listed codes.
 */
namespace OBLELIN.CrdtRisk.Sdk.Model
{
    using HSUCF.WPF.Core;
    using System.Runtime.CompilerServices;

    public class F11295_Info : ViewModelBase
    {
        /// <summary>
        /// 交易市场类型.
        /// </summary>
        public string ExchangeType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.GetValue<string>(() => this.ExchangeType);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.ExchangeType, value);
            }
        }

        /// <summary>
        /// 证券代码.
        /// </summary>
        public string StockCode
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.GetValue<string>(() => this.StockCode);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.StockCode, value);
            }
        }

        /// <summary>
        /// 信用风险参数序号.
        /// </summary>
        public int CrdtRiskParamNo
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.GetValue<int>(() => this.CrdtRiskParamNo);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.CrdtRiskParamNo, value);
            }
        }

        /// <summary>
        /// 信用风险类型
        /// 0-禁用
        /// 5-交易担保证券折扣率
        /// 6-交易担保证券价格
        /// 9-可充抵保证金证券折扣率.
        /// </summary>
        public char CrdtRiskType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // The codes are characters, so type 5 is stored and compared as '5' (char code
                // 53), not as the integer 5; assigning (char)5 would not match.
                return this.GetValue<char>(() => this.CrdtRiskType);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.CrdtRiskType, value);
            }
        }

        /// <summary>
        /// 信用风险度.
        /// </summary>
        public decimal CrdtRiskValue
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // Decimal stores base-ten fractions exactly, so a risk value such as 0.7 does not
                // pick up the binary rounding a double would.
                return this.GetValue<decimal>(() => this.CrdtRiskValue);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.CrdtRiskValue, value);
            }
        }

        /// <summary>
        /// 风险状态
        /// 0 正常 1 调低
        /// 2 抬高  3 禁用
        /// (目前券商方不支持，默认正常).
        /// </summary>
        public char CrdtRiskStatus
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // Status codes '0' to '3' share the char type with CrdtRiskType but form a
                // separate code list; do not compare one against the other's codes.
                return this.GetValue<char>(() => this.CrdtRiskStatus);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.CrdtRiskStatus, value);
            }
        }

        /// <summary>
        /// 资金账号.
        /// 
        /// 资金账号，上证会员上送资金账户时该字段为空，
        /// 深证会员只填深沪主板和创业（输出第一组资金账户号）.
        /// </summary>
        public string FundAccount
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // An empty string is a valid value here for some members, so empty does not by
                // itself mean the field was left unfilled.
                return this.GetValue<string>(() => this.FundAccount);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.FundAccount, value);
            }
        }

        /// <summary>
        /// 折算数值.
        /// </summary>
        public string ConvertValue
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // Stored as text although it holds a converted number, so any arithmetic needs the
                // caller to parse it first; this setter accepts strings that do not parse.
                return this.GetValue<string>(() => this.ConvertValue);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.ConvertValue, value);
            }
        }

        /// <summary>
        /// 人工维护标志
        /// ‘Y’-人工维护
        /// ‘N’-系统计算.
        /// </summary>
        public char IndexKind
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // Holds 'Y' or 'N' as a char; this setter does no validation, so a lowercase or
                // blank char is stored just the same.
                return this.GetValue<char>(() => this.IndexKind);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.IndexKind, value);
            }
        }

        /// <summary>
        /// 风险度变化标志
        /// ‘Y’-有变化
        /// ‘N’-无变化.
        /// </summary>
        public char ComponentFlag
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // ComponentFlag marks a change of the risk degree with 'Y' or 'N', while Changed
                // further down is a separate bool; no code here links the two.
                return this.GetValue<char>(() => this.ComponentFlag);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.ComponentFlag, value);
            }
        }
        
        /// <summary>
        /// 状态描述.
        /// </summary>
        public string RiskCaption
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // Free text; nothing here derives it from CrdtRiskStatus, so the two can disagree
                // if only one is set.
                return this.GetValue<string>(() => this.RiskCaption);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.RiskCaption, value);
            }
        }

        /// <summary>
        /// 变化标志.
        /// 
        /// "Y"-有变化
        /// "N"-无变化(默认).
        /// </summary>
        public bool Changed
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // A bool, although its summary speaks of 'Y' and 'N'; any conversion between the
                // letter form and true or false happens outside this class.
                return this.GetValue<bool>(() => this.Changed);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.Changed, value);
            }
        }

        /// <summary>
        /// Leaves every property unset, so a new instance shows the base's defaults until filled.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public F11295_Info()
        {
        }
    }
}
