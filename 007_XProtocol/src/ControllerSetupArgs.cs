/*
 * Holds one controller parameter entry: the target controller, a storage address, the stored
 * value, its display name, unit and coefficient. The class only stores these values and contains
 * no logic.
 */
using Common;

namespace XProtocol
{
    /// <summary>
    /// 控制器参数配置类
    /// </summary>
    public class ControllerSetupArgs
    {
        /// <summary>
        /// 控制器
        /// </summary>
        public Controller Controller { get; set; }

        /// <summary>
        /// 存储地址
        /// </summary>
        public ushort Address { get; set; }

        /// <summary>
        /// 存储的数值
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// 参数的显示名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 参数单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 参数系数
        /// </summary>
        public double Multiply { get; set; }

        /// <summary>
        /// Leaves every property at its default: the controller and strings are null, and the
        /// address, value and coefficient are zero.
        /// </summary>
        public ControllerSetupArgs() { }
        /// <summary>
        /// Copies each argument into its matching property without validation, so null names or a
        /// zero coefficient are stored as given.
        /// </summary>
        public ControllerSetupArgs(Controller controller, ushort address, double value, string itemName, string unit, double multiply)
        {
            Controller = controller;
            Address = address;
            Value = value;
            ItemName = itemName;
            Unit = unit;
            Multiply = multiply;
        }
    }
}
