namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 业务端的远程调用返回的数据Vo
    /// </summary>
    public class BizRemoteVo
    {
        /// <summary>
        /// 标志位，判断状态码是否是成功的状态
        /// </summary>
        public bool Flag { get { return this.Code == 1000; } }
        /// <summary>
        /// 状态码
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// 信息
        /// </summary>
        public string Mistake { get; set; }
    }
    /// <summary>
    /// 业务端的远程调用返回的数据Vo的泛型版本......泛型请求信息体
    /// </summary>
    public class BizVo<TDto> : BizRemoteVo
    {
        /// <summary>
        /// 泛型请求信息体数据
        /// </summary>
        public TDto Data { get; set; }
    }
    /// <summary>
    /// Non-generic shorthand for BizVo&lt;object&gt;. Its factories set Code to 1000 for success,
    /// which is the only value that makes Flag true, and to 5000 for failure unless the caller
    /// passes a code.
    /// </summary>
    public class BizVo : BizVo<object>
    {
        /// <summary>
        /// 返回 成功信息体
        /// </summary>
        /// <returns></returns>
        public static BizVo Success()
        {
            // Data and Mistake stay null, so a success result here carries no payload at all.
            return new BizVo { Code = 1000, };
        }
        /// <summary>
        /// 返回 成功信息体
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static BizVo Success(object data)
        {
            // Data is stored as object, so readers must cast it back to the type the caller put
            // in.
            return new BizVo { Code = 1000, Data = data, };
        }
        /// <summary>
        /// 返回 泛型成功信息体
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <returns></returns>
        public static BizVo<TResult> Success<TResult>()
        {
            return new BizVo<TResult> { Code = 1000, };
        }
        /// <summary>
        /// 返回 泛型成功信息体
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="data">返回的信息体的数据</param>
        /// <returns></returns>
        public static BizVo<TResult> Success<TResult>(TResult data)
        {
            return new BizVo<TResult> { Code = 1000, Data = data, };
        }
        /// <summary>
        ///  返回 失败信息体
        /// </summary>
        /// <param name="mistake"></param>
        /// <returns></returns>
        public static BizVo Failure(string mistake)
        {
            // Data is always left null on failure, so check Flag before reading Data.
            return new BizVo { Code = 5000, Mistake = mistake, };
        }
        /// <summary>
        /// 返回 失败信息体
        /// </summary>
        /// <param name="code"></param>
        /// <param name="mistake"></param>
        /// <returns></returns>
        public static BizVo Failure(int code, string mistake)
        {
            // Flag depends only on Code, so passing 1000 here gives a result that reads as success
            // even though Mistake is set.
            return new BizVo { Code = code, Mistake = mistake, };
        }
        /// <summary>
        /// 返回 失败信息体
        /// </summary>
        /// <returns></returns>
        public static BizVo Failure()
        {
            return new BizVo { Code = 5000, };
        }
        /// <summary>
        /// 返回 泛型失败信息体
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <returns></returns>
        public static BizVo<TResult> Failure<TResult>()
        {
            // For a value type TResult, Data holds default(TResult), such as 0 for int, not null.
            return new BizVo<TResult> { Code = 5000, };
        }
        /// <summary>
        /// 返回 泛型失败信息体
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="mistake"></param>
        /// <returns></returns>
        public static BizVo<TResult> Failure<TResult>(string mistake)
        {
            return new BizVo<TResult> { Code = 5000, Mistake = mistake, };
        }
        /// <summary>
        /// 返回 泛型失败信息体
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="code"></param>
        /// <param name="mistake"></param>
        /// <returns></returns>
        public static BizVo<TResult> Failure<TResult>(int code, string mistake)
        {
            // Same rule as the non-generic form: a code of 1000 makes Flag true whatever Mistake
            // says.
            return new BizVo<TResult> { Code = code, Mistake = mistake, };
        }
    }
}
