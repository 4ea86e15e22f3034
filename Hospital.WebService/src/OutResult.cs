using System;

namespace Hospital.WebService
{
    /// <summary>
    /// 统一的WebService返回类
    /// </summary>
    [Serializable]
    public class OutResult<T>
    {
        /// <summary>
        /// 是否有提示信息
        /// </summary>
        public bool HasMsg { get { return !string.IsNullOrEmpty(this.Message); } }
        /// <summary>
        /// 返回结果
        /// </summary>
        public string Message {get;set;}

        /// <summary>
        /// 是否出现异常
        /// </summary>
        public bool HasError { get { return !string.IsNullOrEmpty(this.Exception); } }
        /// <summary>
        /// 异常消息
        /// </summary>
        public string Exception { get; set; }
        /// <summary>
        /// 方法返回数据
        /// </summary>
        public T FunctionResult { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public object Data { get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        public OutResult()
        {
            // Starts empty rather than null so callers get a string, while HasMsg stays false
            // until a nonempty message is set.
            this.Message = "";
            // HasError is false until a nonempty exception text is assigned.
            this.Exception = "";
            // For OutResultBool this is false; for reference types, null.
            this.FunctionResult = default(T);
        }
    }

    /// <summary>
    /// 统一的bool返回类
    /// </summary>
    [Serializable]
    public class OutResultBool : OutResult<Boolean>
    {

    }
}
