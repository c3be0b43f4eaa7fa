namespace Syrenix.Biz.Model.Remote
{
    /// <summary>
    /// 泛型版的网络请求数据体
    /// </summary>
    /// <typeparam name="TRemoteEntity"></typeparam>
    public class HttpRemote<TRemoteEntity>
    {
        /// <summary>
        /// 状态标识码
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// 信息
        /// </summary>
        public string Mistake { get; set; }

        /// <summary>
        /// 返回数据
        /// </summary>
        public TRemoteEntity Data { get; set; }

    }

    /// <summary>
    /// Non-generic form with untyped Data. Unlike BizRemoteVo there is no Flag, so callers must
    /// test Code themselves.
    /// </summary>
    public class HttpRemote : HttpRemote<object>
    {

    }
}
