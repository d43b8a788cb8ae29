namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 测量数据
    /// </summary>
    public class MeasurementItem
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public ushort Address { get; set; }
        /// <summary>
        /// 读取设置的地址
        /// </summary>
        public ushort SettingAddress { get; set; }
        /// <summary>
        /// 使用读取的设置值
        /// </summary>
        public bool UseSettingValue { get; set; }
        /// <summary>
        /// 读取数据后的数值处理
        /// </summary>
        public double Multiply { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 是否需要查询判定是否使用
        /// </summary>
        public bool CheckUsing { get; set; }
        /// <summary>
        /// 使用地址
        /// </summary>
        public ushort UseAddress { get; set; }
        /// <summary>
        /// 使用的值
        /// </summary>
        public int UseValue { get; set; }
        /// <summary>
        /// 使用值的掩码
        /// </summary>
        public int UseBitMask { get; set; }
        /// <summary>
        /// 替换地址
        /// </summary>
        public ushort ReplaceAddr { get; set; }
        /// <summary>
        /// 确认是否替换的地址
        /// </summary>
        public ushort ReplaceCheckAddr { get; set; }
        /// <summary>
        /// 替换的值
        /// </summary>
        public int ReplaceValue { get; set; }
        /// <summary>
        /// 使用替换
        /// </summary>
        public bool UseReplaceAddr { get; set; }
        /// <summary>
        /// 有效数的存储位置
        /// </summary>
        public int Round { get; set; }
        /// <summary>
        /// 部分截取
        /// </summary>
        public bool IsPartial { get; set; }
        /// <summary>
        /// 开始索引
        /// </summary>
        public int StartIndex { get; set; }
        /// <summary>
        /// 长度
        /// </summary>
        public int Length { get; set; }
    }
}
