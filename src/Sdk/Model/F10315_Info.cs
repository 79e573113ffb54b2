/*
 * Holds one row of per-security account totals as a model object: held, pledged, returned,
 * buy-entrusted and margin-bought quantities, plus two used quotas. Every accessor stores or
 * fetches its value through the base class's SetValue and GetValue. Each call passes a lambda that
 * names the property itself, so the class declares no backing fields and the base holds all state.
 * Nothing here computes, converts or checks the values that are assigned.
 */
namespace OBLELIN.CrdtRisk.Sdk.Model
{
    using HSUCF.WPF.Core;
    using System.Runtime.CompilerServices;

    public class F10315_Info : ViewModelBase
    {
        /// <summary>
        /// 证券代码.
        /// </summary>
        public string StockCode
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // The lambda points back at this same property, so GetValue can only use it to
                // identify the property; invoking it would call this getter again without end.
                return this.GetValue<string>(() => this.StockCode);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                // The setter's lambda must name the same property as the getter's, or the pair
                // would no longer refer to one value; keep them in step when copying a property to
                // add a new one.
                this.SetValue(() => this.StockCode, value);
            }
        }

        /// <summary>
        /// 交易市场类型.
        /// </summary>
        public string ExchangeType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // Nothing here ties any quantity to another, so relations such as buy or
                // margin-buy amounts against HolderAmount are up to whoever fills the object.
                return this.GetValue<string>(() => this.ExchangeType);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.ExchangeType, value);
            }
        }

        /// <summary>
        /// 账户总持股数量.
        /// </summary>
        public long HolderAmount
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // Quantities are long, so counts beyond the 32-bit limit of about 2.1 billion
                // still fit.
                return this.GetValue<long>(() => this.HolderAmount);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.HolderAmount, value);
            }
        }

        /// <summary>
        /// 账户总担保数量.
        /// </summary>
        public long TotalAssureAmount
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.GetValue<long>(() => this.TotalAssureAmount);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.TotalAssureAmount, value);
            }
        }

        /// <summary>
        /// 账户总券归还数量.
        /// </summary>
        public long TotalBackAmount
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.GetValue<long>(() => this.TotalBackAmount);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.TotalBackAmount, value);
            }
        }

        /// <summary>
        /// 账户总买入委托数量.
        /// </summary>
        public long TotalBuyEntrustAmount
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.GetValue<long>(() => this.TotalBuyEntrustAmount);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.TotalBuyEntrustAmount, value);
            }
        }

        /// <summary>
        /// 账户总融资买入数量.
        /// </summary>
        public long TotalFinBuyAmount
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.GetValue<long>(() => this.TotalFinBuyAmount);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.TotalFinBuyAmount, value);
            }
        }

        /// <summary>
        /// 账户融资已用额度 (折算).
        /// </summary>
        public double FinUsedQuota
        {
            // The two quota properties are double, not long, matching their summaries' note that
            // they are converted amounts, which can carry fractions.
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.GetValue<double>(() => this.FinUsedQuota);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.FinUsedQuota, value);
            }
        }

        /// <summary>
        /// 账户融券已用额度 (折算).
        /// </summary>
        public double SloUsedQuota
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.GetValue<double>(() => this.SloUsedQuota);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(() => this.SloUsedQuota, value);
            }
        }

        /// <summary>
        /// Sets nothing, so a fresh instance reports whatever defaults the base returns until each
        /// property is assigned.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public F10315_Info()
        {
        }
    }
}
