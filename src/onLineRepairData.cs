using Newtonsoft.Json;
using System.Collections.Generic;

/// <summary>
/// One class serves as both the response wrapper and each entry, since resultData holds instances
/// of this same type.
/// </summary>
public class onLineRepairData
{
    /// <summary>
    /// 生产批次
    /// </summary>
   public string lotNo { get; set; }
    /// <summary>
    /// 产品型号
    /// </summary>
    public string styleNo { get; set; }
    /// <summary>
    /// 数量
    /// </summary>
    public string num { get; set; }
    /// <summary>
    /// 返回状态 S:成功，E：失败
    /// </summary>
    public string resultCode { get; set; }
    /// <summary>
    /// 返回数据集合
    /// </summary>
    public List<onLineRepairData> resultData { get; set; }
    /// <summary>
    /// 返回信息
    /// </summary>
    public string resultMsg { get; set; }
}
