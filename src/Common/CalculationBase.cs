/*
 * Shared engine for the calculations. SetActionInput recomputes resultValue whenever an input tag
 * changes. SetActionResult registers a callback on the result tag that pushes the stored
 * resultValue through a DataWrapper at most once per samplingTime. Computing and writing are
 * decoupled, and the string in resultValue is the only state they share.
 */
namespace QUADANIX.iLEANTools.Common
{
    using QUADANIX.ToolExtensions.Data;
    using QUADANIX.ToolExtensions.ExtensionMethods;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public abstract class CalculationBase
    {
        protected string resultValue;

        protected DateTime lastUpdateTime;

        protected DataWrapper resultWrapper;

        protected readonly Func<double, string> getOutput;

        protected bool isActive = true;

        protected uint samplingTime = 2000;

        public CalculationBase(uint samplingTime, Func<double, string> getOutput = null)
        {
            this.samplingTime = samplingTime;
            this.getOutput = getOutput;
        }

        public void SetActionInput(IEnumerable<ITag> tags)
        {
            if (tags == null)
                return;
            foreach (var item in tags)
            {
                // Each handler captures this instance, so the calculation stays reachable while
                // the tags hold it. The immediate Calculate below fills resultValue before any
                // change event arrives.
                item.TagValueChanged += (sender, e) => this.Calculate();
            }
            this.Calculate();
        }

        public void SetActionResult(ITag resultTag = null)
        {
            if (resultTag == null)
                return;
            resultWrapper = new DataWrapper(resultTag);
            resultTag.SetActionWithTaskActed(timeStamp =>
            {
                // lastUpdateTime starts at DateTime.MinValue, so the first callback passes. With
                // samplingTime 2000, a callback 1500 ms after the last write is skipped and one at
                // 2000 ms writes.
                if (this.IsAllowUpdate(timeStamp))
                {
                    this.lastUpdateTime = DateTime.Now;
                    this.Update();
                }
            });
        }

        protected bool IsAllowUpdate(DateTime timeStamp)
        {
            return (timeStamp - this.lastUpdateTime).TotalMilliseconds >= samplingTime;
        }

        protected virtual void Calculate()
        {

        }

        protected virtual void Update()
        {
            resultWrapper?.Update(this.resultValue);
        }
    }
}
